/*
 * Shared editor types. They are a byte-sized character-class enum, where only Normal is named and
 * other values are cast from numbers, and flags for drawing options. There is a per-class
 * foreground and background colour table, and a font description that keeps the original style,
 * unit and character set. Fonts are rebuilt from that description by an explicit cast.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NtCom.NtControl.NtEditor
{
    /// <summary>
    /// 文字種。0～99 は組み込み、100 以降は予約語グループごとの利用者定義
    /// </summary>
    public enum CharClass : byte { Normal = 0 }

    /// <summary>
    /// 描画オプション
    /// </summary>
    [Flags]
    public enum DrawingOption { None = 0, ForeColor = 1, BackColor = 2, ShowsSpace = 4, ShowsFullWidthSpace = 8, ShowsTab = 16, ShowsEndOfFile = 32 }

    /// <summary>
    /// 文字種ごとの配色
    /// </summary>
    public class ColorScheme
    {
        readonly Dictionary<CharClass, Color[]> colors = new Dictionary<CharClass, Color[]>();

        /// <summary>
        /// 文字種の文字色と背景色を設定する
        /// </summary>
        public void SetColor(CharClass klass, Color fore, Color back)
        {
            // Setting a class again replaces its previous pair.
            colors[klass] = new[] { fore, back };
        }

        internal bool TryGet(CharClass klass, out Color fore, out Color back)
        {
            bool found = colors.TryGetValue(klass, out Color[] c);
            // Both colours are Color.Empty when the class has no entry.
            fore = found ? c[0] : Color.Empty;
            back = found ? c[1] : Color.Empty;
            return found;
        }
    }

    /// <summary>
    /// フォント情報（名前と大きさを変え、スタイル・単位・文字セットは元のフォントのまま）
    /// </summary>
    public class FontInfo
    {
        readonly string baseName;
        readonly FontStyle style;
        readonly GraphicsUnit unit;
        readonly byte charSet;

        /// <summary>
        /// 元のフォントから作成する
        /// </summary>
        public FontInfo(Font font)
        {
            Name = baseName = font.Name;
            // Math.Round rounds halves to even, so 10.5 becomes 10 and 11.5 becomes 12. Fractional
            // sizes are lost.
            Size = (int)Math.Round(font.Size);
            style = font.Style;
            unit = font.Unit;
            charSet = font.GdiCharSet;
        }

        /// <summary>フォント名</summary>
        public string Name { get; set; }

        /// <summary>フォントサイズ</summary>
        public int Size { get; set; }

        /// <summary>
        /// フォントを作成する（フォント名が空の時は元のフォント名）
        /// </summary>
        public static explicit operator Font(FontInfo fi)
        {
            // Each cast creates a new Font that the caller must dispose.
            return new Font(string.IsNullOrEmpty(fi.Name) ? fi.baseName : fi.Name, fi.Size, fi.style, fi.unit, fi.charSet);
        }
    }
}

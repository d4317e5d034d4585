/*
 * Holds the editor's text and two stacks of Edit records. Replace is the entry point for changes:
 * it records an Edit, which can extend the previous typed insertion, and clears redo. Undo and
 * Redo move the last Edit between the stacks and reapply it in the opposite direction. All three
 * go through Apply, the only place that changes Text, sets IsDirty and raises Changed. Pop indexes
 * the last element, so callers must check CanUndo or CanRedo first.
 */
using System;
using System.Collections.Generic;

namespace NtCom.NtControl.NtEditor.Document
{
    /// <summary>
    /// 改行コード（CRLF/CrLf などは同じ値の別名）
    /// </summary>
    public enum EnumEndOfLineCode { CRLF = 0, CR = 1, LF = 2, CrLf = CRLF, Cr = CR, Lf = LF }

    /// <summary>
    /// エディタの文書（テキスト本体と元に戻す/やり直しの履歴）
    /// </summary>
    public class TextDocument
    {
        /// <summary>
        /// Pos is the start offset, Old is the text removed and New is the text inserted. Merge
        /// marks a pure insertion that later typing may extend.
        /// </summary>
        class Edit { public int Pos; public string Old, New; public bool Merge; }

        readonly List<Edit> undo = new List<Edit>(), redo = new List<Edit>();

        /// <summary>テキスト全体</summary>
        internal string Text { get; private set; } = string.Empty;

        /// <summary>内容が変わった時</summary>
        internal event Action Changed;

        /// <summary>
        /// 内容が変更されたか
        /// </summary>
        public bool IsDirty { get; set; }

        internal bool CanUndo => undo.Count > 0;
        internal bool CanRedo => redo.Count > 0;

        /// <summary>
        /// 元に戻す/やり直しの履歴を消し、未変更の状態にする
        /// </summary>
        public void ClearHistory()
        {
            undo.Clear();
            redo.Clear();
            // Any later Apply sets IsDirty again, including an Undo back to the original text.
            IsDirty = false;
        }

        /// <summary>
        /// pos から len 文字を s に置き換える（履歴に記録）。merge は続けて入力した文字を1回分にまとめる
        /// </summary>
        internal void Replace(int pos, int len, string s, bool merge)
        {
            Edit last = undo.Count > 0 ? undo[undo.Count - 1] : null;
            // Example: typing "a" at 10 records {10, "", "a"}. Typing "b" at 11 matches 10 + 1, so
            // New becomes "ab". Replacements and deletions (len > 0) never merge.
            if (merge && len == 0 && redo.Count == 0 && last != null && last.Merge && last.Pos + last.New.Length == pos)
                last.New += s;
            else
                undo.Add(new Edit { Pos = pos, Old = Text.Substring(pos, len), New = s, Merge = merge && len == 0 });
            redo.Clear();
            Apply(pos, len, s);
        }

        /// <summary>元に戻す。戻り値は変更箇所の末尾位置</summary>
        internal int Undo()
        {
            Edit e = Pop(undo);
            Apply(e.Pos, e.New.Length, e.Old);
            redo.Add(e);
            // Example: undoing {10, "", "ab"} applies (10, 2, "") and returns 10.
            return e.Pos + e.Old.Length;
        }

        /// <summary>やり直す。戻り値は変更箇所の末尾位置</summary>
        internal int Redo()
        {
            Edit e = Pop(redo);
            Apply(e.Pos, e.Old.Length, e.New);
            undo.Add(e);
            return e.Pos + e.New.Length;
        }

        static Edit Pop(List<Edit> list)
        {
            Edit e = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            return e;
        }

        void Apply(int pos, int len, string s)
        {
            // Substring throws ArgumentOutOfRangeException when pos or pos + len lies outside
            // Text.
            Text = Text.Substring(0, pos) + s + Text.Substring(pos + len);
            IsDirty = true;
            Changed?.Invoke();
        }
    }
}

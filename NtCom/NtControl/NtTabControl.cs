/*
 * Implements an owner-drawn tab strip that paints each tab itself, with an optional image,
 * ellipsized text and an × closer, and handles tab closing and drag reordering with the mouse.
 * TabStyleProvider holds the drawing settings, and its Padding and ShowTabCloser setters push a
 * widened Padding to the owning control so tabs get room for the closer. OnMouseDown records
 * either a closer press or a drag source. OnMouseMove swaps tabs during a drag, and OnMouseUp
 * completes a close through the cancellable TabClosing event. hotIndex, written by the move and
 * leave handlers, is read by OnDrawItem to highlight the hovered tab.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NtCom.NtControl
{
    /// <summary>
    /// タブコントロール（オーナー描画、閉じるボタン、ドラッグによるタブ並べ替え）
    /// </summary>
    public class NtTabControl : TabControl
    {
        /// <summary>
        /// タブの表示スタイル
        /// </summary>
        public class TabStyleProvider
        {
            /// <summary>
            /// The provider only writes the control's Padding through this reference.
            /// </summary>
            private readonly NtTabControl owner;
            private Point padding = new Point(6, 3);
            private bool showTabCloser;

            internal TabStyleProvider(NtTabControl owner) { this.owner = owner; }

            /// <summary>枠線の色</summary>
            public Color BorderColor { get; set; } = SystemColors.ControlDark;
            /// <summary>マウスが乗ったタブの枠線の色</summary>
            public Color BorderColorHot { get; set; } = SystemColors.ControlDark;
            /// <summary>選択タブの枠線の色</summary>
            public Color BorderColorSelected { get; set; } = SystemColors.Highlight;
            /// <summary>閉じるボタン（×）の色</summary>
            public Color CloserColor { get; set; } = Color.DarkGray;
            /// <summary>フォーカスがあるとき選択タブを強調する</summary>
            public bool FocusTrack { get; set; } = true;
            /// <summary>マウスが乗ったタブを強調する</summary>
            public bool HotTrack { get; set; } = true;
            /// <summary>タブ画像の位置</summary>
            public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;
            /// <summary>タブ背景の不透明度（0～1）</summary>
            public float Opacity { get; set; } = 1F;
            /// <summary>タブの重なり（px）</summary>
            public int Overlap { get; set; }
            /// <summary>角の丸み（px）</summary>
            public int Radius { get; set; } = 2;
            /// <summary>文字色</summary>
            public Color TextColor { get; set; } = SystemColors.ControlText;
            /// <summary>無効タブの文字色</summary>
            public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;
            /// <summary>選択タブの文字色</summary>
            public Color TextColorSelected { get; set; } = SystemColors.ControlText;

            /// <summary>タブ内の余白</summary>
            public Point Padding
            {
                get { return padding; }
                set { padding = value; Apply(); }
            }

            /// <summary>タブに閉じるボタンを表示する</summary>
            public bool ShowTabCloser
            {
                get { return showTabCloser; }
                set { showTabCloser = value; Apply(); }
            }

            // 閉じるボタンの分だけ左右の余白を広げる
            private void Apply()
            {
                // Worked example: padding (6,3) with the closer shown gives the control Padding
                // (14,3), and (6,3) without it. Only the horizontal value grows.
                owner.Padding = new Point(padding.X + (showTabCloser ? CloserSize : 0), padding.Y);
            }
        }

        /// <summary>
        /// The closer is an 8×8 square inset 6 px from the tab's right edge. The text rectangle in
        /// OnDrawItem reserves the same 8 + 6 px.
        /// </summary>
        private const int CloserSize = 8;
        /// <summary>
        /// -1 means no tab is hovered.
        /// </summary>
        private int hotIndex = -1;
        /// <summary>
        /// The drag source is held as a page, not an index, because its index changes with every
        /// swap.
        /// </summary>
        private TabPage dragPage;
        /// <summary>
        /// Index of the tab whose closer was pressed, or -1. A close happens only if the release
        /// also lands on that closer.
        /// </summary>
        private int closerDownIndex = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NtTabControl()
        {
            // Without owner drawing, OnDrawItem would not be called for each tab.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            DisplayStyleProvider = new TabStyleProvider(this);
        }

        /// <summary>
        /// タブの表示スタイル
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider { get; }

        /// <summary>
        /// ドラッグでタブを並べ替える
        /// </summary>
        public bool SortTabDragDrop { get; set; } = true;

        /// <summary>
        /// 閉じるボタンでタブを閉じる前（e.Cancel で中止）
        /// </summary>
        public event TabControlCancelEventHandler TabClosing;

        /// <summary>
        /// 閉じるボタンでタブを閉じた後
        /// </summary>
        public event EventHandler TabClosed;

        /// <summary>
        /// 閉じるボタンの領域
        /// </summary>
        private Rectangle GetCloserRect(int index)
        {
            Rectangle r = GetTabRect(index);
            // Worked example: a tab at Left 100, Width 80, Top 0, Height 20 gives a closer at x =
            // 180-8-6 = 166, y = (20-8)/2 = 6, size 8×8.
            return new Rectangle(r.Right - CloserSize - 6, r.Top + (r.Height - CloserSize) / 2, CloserSize, CloserSize);
        }

        /// <summary>
        /// 座標にあるタブのインデックス（無ければ -1）
        /// </summary>
        private int TabIndexAt(Point pt)
        {
            // Returns the first tab whose rectangle contains the point.
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(pt)) return i;
            }
            return -1;
        }

        /// <summary>
        /// タブ描画
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabStyleProvider s = DisplayStyleProvider;
            TabPage page = TabPages[e.Index];
            Graphics g = e.Graphics;
            Rectangle r = GetTabRect(e.Index);
            // Extends the shape leftward under the previous tab by Overlap. The right edge stays
            // where it was.
            r.X -= s.Overlap;
            r.Width += s.Overlap;
            bool sel = e.Index == SelectedIndex;
            bool hot = s.HotTrack && e.Index == hotIndex;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // 背景と枠（上側の角を丸める）
            using (GraphicsPath gp = new GraphicsPath())
            {
                // d is the corner arc diameter. The arcs are added only when Radius > 0.
                int d = Math.Max(1, s.Radius * 2);
                // The figure starts at the bottom-left, runs up, over the top and down the right
                // side, and is left open. FillPath closes it for filling, but DrawPath leaves the
                // bottom edge unstroked.
                gp.AddLine(r.Left, r.Bottom, r.Left, r.Top + s.Radius);
                if (s.Radius > 0) gp.AddArc(r.Left, r.Top, d, d, 180, 90);
                if (s.Radius > 0) gp.AddArc(r.Right - d - 1, r.Top, d, d, 270, 90);
                else gp.AddLine(r.Left, r.Top, r.Right - 1, r.Top);
                gp.AddLine(r.Right - 1, r.Top + s.Radius, r.Right - 1, r.Bottom);
                Color back = sel ? SystemColors.Window : hot ? ControlPaint.Light(SystemColors.Control) : SystemColors.Control;
                // Opacity is clamped to 0–1 and scaled to alpha. For example, 0.5 gives 127.5,
                // which the cast truncates to 127.
                using (Brush b = new SolidBrush(Color.FromArgb((int)(Math.Max(0F, Math.Min(1F, s.Opacity)) * 255), back)))
                    g.FillPath(b, gp);
                using (Pen p = new Pen(sel ? s.BorderColorSelected : hot ? s.BorderColorHot : s.BorderColor))
                    g.DrawPath(p, gp);
            }
            // The 2 px top highlight appears only on the selected tab while FocusTrack is on and
            // the control has focus.
            if (sel && s.FocusTrack && Focused)
            {
                using (Pen p = new Pen(SystemColors.Highlight, 2))
                    g.DrawLine(p, r.Left + 1, r.Top + 1, r.Right - 2, r.Top + 1);
            }

            // 画像
            Rectangle rt = Rectangle.FromLTRB(r.Left + 2, r.Top, r.Right - 2 - (s.ShowTabCloser ? CloserSize + 6 : 0), r.Bottom);
            // ImageIndex wins when it is within range. Otherwise a non-empty ImageKey is used.
            // With no ImageList, no image is drawn.
            Image img = ImageList == null ? null
                : page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count ? ImageList.Images[page.ImageIndex]
                : !string.IsNullOrEmpty(page.ImageKey) ? ImageList.Images[page.ImageKey] : null;
            if (img != null)
            {
                // Only the three right-side alignments put the image at the right. Every other
                // value puts it at the left, and it is always centered vertically.
                bool right = s.ImageAlign == ContentAlignment.TopRight || s.ImageAlign == ContentAlignment.MiddleRight || s.ImageAlign == ContentAlignment.BottomRight;
                int x = right ? rt.Right - img.Width : rt.Left;
                g.DrawImage(img, x, r.Top + (r.Height - img.Height) / 2, img.Width, img.Height);
                // Shrinks the text rectangle so the text does not run under the image.
                if (right) rt.Width -= img.Width; else { rt.X += img.Width; rt.Width -= img.Width; }
            }

            // 文字
            Color fore = !page.Enabled ? s.TextColorDisabled : sel ? s.TextColorSelected : s.TextColor;
            TextRenderer.DrawText(g, page.Text, Font, rt, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);

            // 閉じるボタン
            if (s.ShowTabCloser)
            {
                // Draws the × inside the same rectangle that OnMouseDown and OnMouseUp hit-test.
                Rectangle c = GetCloserRect(e.Index);
                using (Pen p = new Pen(s.CloserColor, 2))
                {
                    g.DrawLine(p, c.Left, c.Top, c.Right, c.Bottom);
                    g.DrawLine(p, c.Right, c.Top, c.Left, c.Bottom);
                }
            }
            // Calling base raises the DrawItem event for any outside handlers after the custom
            // painting.
            base.OnDrawItem(e);
        }

        /// <summary>
        /// マウスダウン（閉じるボタン・ドラッグ開始）
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Both fields are cleared on every press so a previous gesture cannot leak into this
            // one.
            closerDownIndex = -1;
            dragPage = null;
            if (e.Button == MouseButtons.Left)
            {
                int i = TabIndexAt(e.Location);
                // A hit on the closer takes priority, so pressing the closer never starts a drag.
                if (i >= 0 && DisplayStyleProvider.ShowTabCloser && GetCloserRect(i).Contains(e.Location))
                {
                    closerDownIndex = i;
                }
                else if (i >= 0 && SortTabDragDrop)
                {
                    dragPage = TabPages[i];
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// マウス移動（ホット表示・ドラッグ中の並べ替え）
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repaints only when the hovered index actually changes.
            int i = TabIndexAt(e.Location);
            if (i != hotIndex)
            {
                hotIndex = i;
                Invalidate();
            }
            // Reordering runs only while the left button is held and the pointer is over a tab.
            if (dragPage != null && e.Button == MouseButtons.Left && i >= 0)
            {
                // The source index is looked up again on each move because earlier swaps shift it.
                int from = TabPages.IndexOf(dragPage);
                Rectangle t = GetTabRect(i);
                // Worked example: dragging a 60 px tab rightward onto a tab spanning 60–160 swaps
                // only once e.X >= 160-60 = 100. After the swap the pointer then lies inside the
                // dragged tab's new span, so the next move does not swap back.
                int w = from >= 0 ? GetTabRect(from).Width : 0;
                // 幅の違うタブで入れ替えが往復しないよう、移動後のタブにポインタが入るときだけ移す
                if (from >= 0 && from != i && (from < i ? e.X >= t.Right - w : e.X < t.Left + w))
                {
                    // ページを外さずに移す（ControlRemoved を起こさない）。Mono はコントロール順がタブ順
                    if (Type.GetType("Mono.Runtime") != null) Controls.SetChildIndex(dragPage, i);
                    else { TabPages[from] = TabPages[i]; TabPages[i] = dragPage; }
                    // Keeps the dragged page selected at its new position.
                    SelectedTab = dragPage;
                    Invalidate();
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// マウスアップ（閉じるボタンでタブを閉じる）
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release ends a drag.
            dragPage = null;
            int i = closerDownIndex;
            closerDownIndex = -1;
            // The i < TabCount check covers tabs removed between press and release. A release off
            // the closer cancels the close.
            if (e.Button == MouseButtons.Left && i >= 0 && i < TabCount && GetCloserRect(i).Contains(e.Location))
            {
                TabPage page = TabPages[i];
                // 閉じる処理は選択タブを対象にするため、先に選択する
                SelectedTab = page;
                // Cancel starts false, and handlers of TabClosing set it to stop the close.
                TabControlCancelEventArgs args = new TabControlCancelEventArgs(page, i, false, TabControlAction.Deselecting);
                TabClosing?.Invoke(this, args);
                // Contains is checked again because a TabClosing handler may already have removed
                // the page.
                if (!args.Cancel && TabPages.Contains(page))
                {
                    TabPages.Remove(page);
                    // TabClosed carries EventArgs.Empty, so the removed page is not passed to
                    // handlers.
                    TabClosed?.Invoke(this, EventArgs.Empty);
                }
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// フォーカスが来た時（Mono はタブを外す途中、選択位置を直す前にここへ来るので、その間は選択タブを扱わない）
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            // While SelectedIndex points past the last tab, the base handler is skipped.
            if (SelectedIndex < TabCount) base.OnEnter(e);
        }

        /// <summary>
        /// フォーカスが離れた時（OnEnter と同じ理由）
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (SelectedIndex < TabCount) base.OnLeave(e);
        }

        /// <summary>
        /// 選択タブが変わった時（Mono は SelectedIndex = -1 を経ると前のページを隠さないので、選択ページだけを表示する）
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Every page except SelectedTab is hidden before base notifies subscribers.
            foreach (Control page in TabPages) page.Visible = page == SelectedTab;
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// タブが外された時（Mono は選択の変更を通知しないので、ここでも選択ページだけを表示する）
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            // The base handler runs first, so the removal has already taken effect when TabCount
            // and SelectedIndex are checked.
            base.OnControlRemoved(e);
            // Page visibility is left unchanged while the selection is still out of range.
            if (SelectedIndex >= TabCount) return;
            foreach (Control page in TabPages) page.Visible = page == SelectedTab;
        }

        /// <summary>
        /// マウスが離れたらホット表示を消す
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Clearing hotIndex and repainting removes the hover highlight once the pointer leaves
            // the control.
            hotIndex = -1;
            Invalidate();
            base.OnMouseLeave(e);
        }
    }
}

/*
 * A DataGridView whose overrides, when running on Mono, recreate the .NET behaviour for row
 * validation on leave, validation on focus loss, and new-row adding and cancelling. They also
 * cover binary image columns, font propagation, select-all, and key handling. Enter-moves-right
 * (CI_EnterRightMove) works on both runtimes. The overrides cooperate through private state.
 * SetCurrentCellAddressCore records the target row and nesting depth, and OnRowLeave reads them. A
 * failed commit in ValidateRow throws CommitFailedException through the base grid, and
 * SetCurrentCellAddressCore or OnValidating catches it to abandon the move. The flags set by
 * OnCellEndEdit, OnUserAddedRow and ProcessKeyEventArgs are each consumed by the next relevant
 * call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NtCom.NtControl
{
    /// <summary>
    /// データ表示用 DataGridView
    /// </summary>
    public class NtDataGridView : DataGridView
    {
        /// <summary>表示データ（設定しても DataSource は変えない）</summary>
        public DataTable dtData { get; set; } = new DataTable();

        /// <summary>dtData を読み込んだ SQL</summary>
        public string SQL { get; set; }

        /// <summary>テーブル設計：新規テーブル（未作成）</summary>
        public bool blnIsNew { get; set; }

        /// <summary>Enter キーでフォーカスを右（次の表示列）へ移動する</summary>
        public bool CI_EnterRightMove { get; set; }

        /// <summary>
        /// The Mono.Runtime type exists only under Mono. This is evaluated once per process, and
        /// every Mono-only branch keys on it.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// 行を離れるとき RowValidating・RowValidated を通知する（Mono は通知しない）。行の編集は RowValidated の前に確定する。
        /// Mono は同じ行の中でセルを移っても RowLeave を通知し、新規行に入ると一覧の位置を追加した行へ移してから既に離れた行をもう一度離れるため、
        /// 移り先が同じ行のときと、一覧の位置が離れる行にないときは何もしない
        /// </summary>
        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(e);
            // rowTo equals the row index only when the move started in SetCurrentCellAddressCore
            // targets the same row, which means a cell change inside one row. Mono still raises
            // RowLeave for that, so it is ignored.
            if (!IsMono || e.RowIndex == NewRowIndex || e.RowIndex == rowTo) { return; }
            // A row the list has already moved away from is the duplicate leave Mono raises after
            // jumping to an added row. Validating it again would fire the events twice.
            if (DataSource != null && BindingContext != null && BindingContext[DataSource, DataMember].Position != e.RowIndex) { return; }
            ValidateRow(e);
        }

        /// <summary>
        /// RowValidating を通知し、取り消されなければ行の編集を一覧へ確定して RowValidated を通知する（Mono 用）。取り消されると false
        /// </summary>
        private bool ValidateRow(DataGridViewCellEventArgs e)
        {
            // The cancel arguments carry the same cell, so RowValidating handlers see the row
            // being left.
            DataGridViewCellCancelEventArgs ce = new DataGridViewCellCancelEventArgs(e.ColumnIndex, e.RowIndex);
            OnRowValidating(ce);
            if (ce.Cancel) { return false; }
            // EndCurrentEdit commits the pending edit into the bound row. Constraint failures
            // surface as DataException subclasses, such as NoNullAllowedException.
            try
            {
                //新規行（入力していない行）は確定しない
                if (DataSource != null && BindingContext != null && e.RowIndex != NewRowIndex) { BindingContext[DataSource, DataMember].EndCurrentEdit(); }
            }
            catch (Exception ex) when (ex is DataException)
            {
                //確定できない行は .NET と同じく DataError で通知し、行を移らない
                OnDataError(false, new DataGridViewDataErrorEventArgs(ex, e.ColumnIndex, e.RowIndex, DataGridViewDataErrorContexts.Commit));
                // Throwing, rather than returning false, unwinds through the base grid's move
                // logic. This lets the catch in SetCurrentCellAddressCore or OnValidating abandon
                // the move entirely.
                throw new CommitFailedException();
            }
            // Reached only after a successful commit, so RowValidated handlers see the committed
            // row.
            OnRowValidated(e);
            return true;
        }

        /// <summary>
        /// .NET と同じく、フォーカスを失うときはセルの編集を終えて現在の行を検証する（Mono はセルの編集を終えるだけ）。取り消されるか確定できなければフォーカスを保つ
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Nothing is done when another handler has already cancelled or no cell is current.
            if (!IsMono || e.Cancel || CurrentCell == null) { return; }
            // The || short-circuits, so the row is not validated when the cell edit cannot end. A
            // CommitFailedException keeps focus just as a cancelled validation does.
            try { e.Cancel = !EndEdit(DataGridViewDataErrorContexts.LeaveControl) || !ValidateRow(new DataGridViewCellEventArgs(CurrentCellAddress.X, CurrentCellAddress.Y)); }
            catch (CommitFailedException) { e.Cancel = true; }
        }

        /// <summary>行を確定できず、セルの移動を取り消す（Mono 用）</summary>
        private class CommitFailedException : Exception { }

        /// <summary>移り先の行と、セルを移している深さ（Mono 用）</summary>
        private int rowTo = -1, moving = 0;

        /// <summary>新規行の編集を終えた（Mono は続けて新しい新規行へ移る）</summary>
        private bool newRowEdited;

        /// <summary>新規行の編集を終えたかを覚える</summary>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            // Set on every end of editing, but true only on Mono for the new row. The next
            // SetCurrentCellAddressCore reads it once and clears it.
            newRowEdited = IsMono && e.RowIndex == NewRowIndex;
            base.OnCellEndEdit(e);
        }

        /// <summary>
        /// Mono は新規行の編集を終えるか取り消すと、新しく作った新規行へ移る（.NET は移らない）。その移動は止める
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            //前の行のない新規行を加えている間は、加え始めた列へ移る
            if (addColumn >= 0 && rowIndex == 0 && columnIndex >= 0) { columnIndex = addColumn; }
            //現在の行を除くと Mono は次の行へ移るため、それが新規行なら行を加え始める：一覧の位置と同じく前の行へ移る
            if (IsMono && moving == 0 && DataSource != null && IsUnboundNewRow(rowIndex) && CurrentCellAddress.Y == rowIndex - 1 && CurrentCellAddress.Y >= BindingContext[DataSource, DataMember].Count)
            {
                // Example: with the added row at index 3 and the new row at 4, moving to 4 is
                // redirected to row 2. When the added row is row 0, the target becomes -1 with
                // column -1, which removes the current cell.
                if (rowIndex < 2) { columnIndex = -1; }
                rowIndex -= 2;
            }
            //Mono は追加中の新規行の中でセルを移っても行を取り消し、取り消す前の移り先へ移ろうとして例外になる：先に前の行へ出てから移る。
            //前の行がなければ先に行を取り消す（Mono が取り消すと一覧の位置がなくなり、セルを外してから取り消しを続けて例外になる）
            if (IsMono && moving == 0 && DataSource != null && columnIndex != CurrentCellAddress.X && rowIndex == CurrentCellAddress.Y && rowIndex == NewRowIndex && !IsUnboundNewRow(rowIndex) && !IsCurrentCellInEditMode)
            {
                // The nested call starts at depth 0, but it targets a different row. It runs
                // without validation before the original move continues from the previous row.
                if (rowIndex > 0) { SetCurrentCellAddressCore(CurrentCellAddress.X, rowIndex - 1, true, false, false); }
                else { BindingContext[DataSource, DataMember].CancelCurrentEdit(); }
            }
            //Mono は一覧が変わると、行を作り直す前に一覧の位置へセルを移す。新規行しかない間に一覧へ行が戻ったとき（一致する行のないフィルタを外したとき）、
            //その新規行はもう一覧の先頭行（追加中の行ではない）なので、そこへは移らない（移ると行を加え始め、一覧の行を作り直せなくなる）
            if (IsMono && moving == 0 && DataSource != null && BindingContext != null && rowIndex == 0 && NewRowIndex == 0)
            {
                CurrencyManager list = (CurrencyManager)BindingContext[DataSource, DataMember];
                // Returning false refuses the move only when row 0 is now a real list row. An
                // IsNew current row means an add is still in progress, so the move goes ahead.
                if (list.Count > 0 && list.Position >= 0 && !(list.Current is DataRowView view && view.IsNew)) { return false; }
            }
            // A nested move (depth > 0), or the move immediately after a new-row edit ended, is
            // refused when it lands on the unbound new row. newRowEdited is cleared on every call,
            // so it affects just one move.
            bool stay = IsMono && (moving > 0 || newRowEdited) && IsUnboundNewRow(rowIndex);
            newRowEdited = false;
            if (stay) { return false; }
            // rowTo and moving are read by OnRowLeave and by the depth checks above. The finally
            // block lowers moving again even when the base call throws.
            rowTo = rowIndex;
            moving++;
            // OnRowLeave runs inside this base call, so its CommitFailedException is caught here
            // and the cell stays where it was.
            try { return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick); }
            catch (CommitFailedException) { return false; }
            catch (DataException ex) when (IsMono)
            {
                //編集中のセルを確定できない時も .NET と同じく DataError で通知し、セルを移らない（Mono は例外を投げる）
                OnDataError(false, new DataGridViewDataErrorEventArgs(ex, CurrentCellAddress.X, CurrentCellAddress.Y, DataGridViewDataErrorContexts.Commit));
                return false;
            }
            finally { moving--; }
        }

        /// <summary>
        /// Mono は新規行を一覧に加えるとき、新規行にあるセルを前の行へ移して追加中の行を取り消し、もう一度加える。先に前の行へ移ってから加える。
        /// 前の行がなければセルを外してから加え、Mono が一覧の位置へ移すセル（先頭の列）を元の列にする
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (IsMono && DataSource != null && IsUnboundNewRow(CurrentCellAddress.Y))
            {
                // addColumn is recorded only when the added row is row 0. While the base adds the
                // row, the redirect at the top of SetCurrentCellAddressCore uses it to restore the
                // column.
                if (e.Row.Index == 0) { addColumn = CurrentCellAddress.X; }
                // For row 0, the target is row -1 and column -1, which clears the current cell.
                // Otherwise the cell moves to the same column one row up.
                SetCurrentCellAddressCore(e.Row.Index > 0 ? CurrentCellAddress.X : -1, e.Row.Index - 1, true, false, false);
            }
            base.OnUserAddedRow(e);
            // Resetting after the base call limits the column redirect to the add itself.
            addColumn = -1;
        }

        /// <summary>前の行のない新規行を加えている間、移るセルの列（Mono 用）</summary>
        private int addColumn = -1;

        /// <summary>一覧にまだ加えていない新規行か</summary>
        private bool IsUnboundNewRow(int row)
        {
            // A grid with no DataSource or BindingContext treats any new row as unbound. Otherwise
            // the row must be at or past the list's Count, meaning no list item stands behind it
            // yet.
            return row >= 0 && row == NewRowIndex && (DataSource == null || BindingContext == null || row >= BindingContext[DataSource, DataMember].Count);
        }

        /// <summary>データに結び付けて列を作成した後に通知する（Mono は列の作成前に通知するか、通知しないため）</summary>
        public new event EventHandler BindingContextChanged;

        /// <summary>
        /// Mono では byte[] の列を画像列で作成し（自動生成しない）、一覧のリセットで描き直す。その後 BindingContextChanged を通知する
        /// </summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            if (IsMono && DataSource != null && BindingContext != null)
            {
                CurrencyManager cm = (CurrencyManager)BindingContext[DataSource, DataMember];
                // Removing before adding keeps exactly one handler, however often binding
                // completes.
                cm.ListChanged -= List_Changed;
                cm.ListChanged += List_Changed;
                PropertyDescriptorCollection props = cm.GetItemProperties();
                // Testing AutoGenerateColumns in the loop condition makes the whole replacement a
                // no-op when columns are defined by hand.
                for (int i = 0; AutoGenerateColumns && i < props.Count; i++)
                {
                    if (props[i].PropertyType != typeof(byte[])) { continue; }
                    foreach (DataGridViewColumn c in Columns)
                    {
                        // The break is required because removing a column invalidates the foreach
                        // enumeration.
                        if (c.DataPropertyName == props[i].Name) { Columns.Remove(c); break; }
                    }
                    DataGridViewImageColumn col = new DataGridViewImageColumn();
                    col.Name = props[i].Name;
                    col.DataPropertyName = props[i].Name;
                    col.ValueType = typeof(byte[]);
                    col.CellTemplate = new BinaryCell();
                    // Math.Min keeps the insert index within range. The column goes to the
                    // property's position, or to the end if fewer columns exist.
                    Columns.Insert(Math.Min(i, Columns.Count), col);
                }
            }
            base.OnDataBindingComplete(e);
            // Because the event is declared with new, only code subscribing through an
            // NtDataGridView reference receives this post-binding notification. Code holding a
            // DataGridView reference gets the base event instead.
            BindingContextChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 行を作り直したら描き直して表示中の行を確定する（Mono は描画時にしか Displayed を設定しない）。
        /// 追加した行を確定すると一覧は同じ行の ItemAdded をもう一度通知し、Mono はそれを別の行として加えるため、余分な行を除く
        /// </summary>
        private void List_Changed(object sender, ListChangedEventArgs e)
        {
            // Refresh is skipped until the handle exists and the grid is visible.
            if (e.ListChangedType == ListChangedType.Reset && IsHandleCreated && Visible) { Refresh(); }
            // Example: with a list Count of 5, the new row should be at index 5. If NewRowIndex is
            // 6, the row at index 5 is the duplicate and is removed.
            if (e.ListChangedType == ListChangedType.ItemAdded && NewRowIndex > ((CurrencyManager)sender).Count) { Rows.RemoveAt(NewRowIndex - 1); }
        }

        /// <summary>
        /// Font を既定のセル・ヘッダのスタイルへ移す（.NET は移す。Mono は作ったときのフォントのままで描く）。
        /// Mono は枠に収まらない文字を描かないため、列ヘッダと後から加わる行は Font に合う高さ（Mono の行の既定の高さと同じく Font.Height + 9）にする
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (!IsMono) { return; }
            DefaultCellStyle.Font = ColumnHeadersDefaultCellStyle.Font = RowHeadersDefaultCellStyle.Font = Font;
            // For example, Font.Height 12 gives 21. Max keeps a taller header height that was set
            // explicitly.
            ColumnHeadersHeight = Math.Max(ColumnHeadersHeight, Font.Height + 9);
            // Only rows created after the font change use RowTemplate. Existing rows keep their
            // height.
            RowTemplate.Height = Font.Height + 9;
        }

        /// <summary>
        /// 行の高さを内容に合わせる。Mono は文字の高さまで縮めるが、セルの文字は枠に収まらないと描かないため、Font に合う高さより低くしない
        /// </summary>
        public new void AutoResizeRows()
        {
            base.AutoResizeRows();
            if (!IsMono) { return; }
            // Because it is declared with new, this runs only when called through an
            // NtDataGridView reference.
            foreach (DataGridViewRow row in Rows) { row.Height = Math.Max(row.Height, DefaultCellStyle.Font.Height + 9); }
        }

        /// <summary>すべて選択（行ヘッダ選択では全行を選択する。Mono はセルだけを選択するため）</summary>
        public new void SelectAll()
        {
            if (!IsMono || SelectionMode != DataGridViewSelectionMode.RowHeaderSelect) { base.SelectAll(); return; }
            // On Mono with row-header selection, every row, including the new row, is selected.
            foreach (DataGridViewRow row in Rows) { row.Selected = true; }
        }

        /// <summary>画像として読めないバイナリは画像なしで表示する（.NET と同じく例外にしない）</summary>
        public class BinaryCell : DataGridViewImageCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Any exception while decoding yields null, so the cell draws without an image.
                try { return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context); }
                catch (Exception) { return null; }
            }
        }

        /// <summary>編集を始めないキー（Ctrl・Alt を押したキーと、キーを離したとき）</summary>
        private bool noEditKey;

        /// <summary>
        /// .NET と同じく、Ctrl・Alt を押したキーとキーを離したときは編集を始めない（Mono は編集を始めてキーを編集中のセルへ送るため、
        /// Ctrl+V でクリップボードの全文がセルへ入る）
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // The flag is true during a key-up message or while Ctrl or Alt is held. BeginEdit
            // consults it during the base call, and the finally block clears it.
            noEditKey = IsMono && (m.Msg == 0x101 || (ModifierKeys & (Keys.Control | Keys.Alt)) != 0);     // 0x101: WM_KEYUP
            try { return base.ProcessKeyEventArgs(ref m); }
            finally { noEditKey = false; }
        }

        public override bool BeginEdit(bool selectAll)
        {
            // The && short-circuits, so the base BeginEdit is never called while the flag is set.
            return !noEditKey && base.BeginEdit(selectAll);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter is intercepted in both key paths so it moves right whichever one receives it.
            if (keyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            //KeyDown で処理済みのキーはグリッドで処理しない（Mono の OnKeyDown は処理済みのキーも処理し、「いいえ」と答えた行を削除する）
            if (IsMono && e.Handled) { return true; }
            //一覧にまだ加わっていない行は Esc で取り消す（.NET と同じ。Mono は新規行を離れた後の行を取り消さない）
            if (IsMono && e.KeyData == Keys.Escape && !IsCurrentCellInEditMode && DataSource != null && BindingContext != null
                && BindingContext[DataSource, DataMember].Current is DataRowView view && view.IsNew)
            {
                // Cancelling the list's current edit removes the uncommitted row. Returning true
                // keeps the base grid from handling Esc again.
                BindingContext[DataSource, DataMember].CancelCurrentEdit();
                return true;
            }
            if (e.KeyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
            //セルのコピー（Mono の DataGridView はコピーしない）
            if (IsMono && !e.Handled && (e.KeyData == (Keys.Control | Keys.C) || e.KeyData == (Keys.Control | Keys.Insert)))
            {
                DataObject content = GetClipboardContent();
                if (content != null) { Clipboard.SetDataObject(content); }
                // Returns true even when there is nothing to copy, so the base grid does not also
                // handle the key.
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        /// <summary>次の表示列へ移動（最終列からは次の行の先頭の表示列へ）</summary>
        private bool MoveRight()
        {
            DataGridViewCell cell = CurrentCell;
            if (cell == null) { return false; }
            int row = cell.RowIndex;
            DataGridViewColumn col = null, first = null;
            // Hidden columns are skipped. first tracks the lowest DisplayIndex, and col the next
            // DisplayIndex above the current column.
            foreach (DataGridViewColumn c in Columns)
            {
                if (!c.Visible) { continue; }
                if (first == null || c.DisplayIndex < first.DisplayIndex) { first = c; }
                if (c.DisplayIndex > cell.OwningColumn.DisplayIndex && (col == null || c.DisplayIndex < col.DisplayIndex)) { col = c; }
            }
            if (col == null)
            {
                col = first;
                // Example: with visible display indexes 0, 1 and 3, the cell at 3 wraps to 0 on
                // the next row. On the last row, row becomes -1, so editing ends and the cell
                // stays.
                row = row + 1 < RowCount ? row + 1 : -1;
            }
            if (row < 0) { EndEdit(); }
            else { SetCurrentCellAddressCore(col.Index, row, true, false, false); }
            return true;
        }

        /// <summary>
        /// キーが押された時と同じ処理（KeyDown、続いてグリッドのキー処理）を行う。Mono の SendKeys はキーを
        /// 正しく送らないため、メニューからのキー送信の代わりに使う。
        /// </summary>
        public void PressKey(Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            //Mono の OnKeyDown はグリッドのキー処理まで行う
            OnKeyDown(e);
            // On .NET, OnKeyDown alone does not run the grid's key handling, so it is called here
            // unless a handler already handled the key.
            if (!IsMono && !e.Handled) { ProcessDataGridViewKey(e); }
        }
    }
}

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

        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// 行を離れるとき RowValidating・RowValidated を通知する（Mono は通知しない）。行の編集は RowValidated の前に確定する
        /// </summary>
        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(e);
            if (!IsMono || e.RowIndex == NewRowIndex) { return; }
            DataGridViewCellCancelEventArgs ce = new DataGridViewCellCancelEventArgs(e.ColumnIndex, e.RowIndex);
            OnRowValidating(ce);
            if (ce.Cancel) { return; }
            if (DataSource != null && BindingContext != null) { BindingContext[DataSource, DataMember].EndCurrentEdit(); }
            OnRowValidated(e);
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
                cm.ListChanged -= List_Reset;
                cm.ListChanged += List_Reset;
                PropertyDescriptorCollection props = cm.GetItemProperties();
                for (int i = 0; AutoGenerateColumns && i < props.Count; i++)
                {
                    if (props[i].PropertyType != typeof(byte[])) { continue; }
                    foreach (DataGridViewColumn c in Columns)
                    {
                        if (c.DataPropertyName == props[i].Name) { Columns.Remove(c); break; }
                    }
                    DataGridViewImageColumn col = new DataGridViewImageColumn();
                    col.Name = props[i].Name;
                    col.DataPropertyName = props[i].Name;
                    col.ValueType = typeof(byte[]);
                    col.CellTemplate = new BinaryCell();
                    Columns.Insert(Math.Min(i, Columns.Count), col);
                }
            }
            base.OnDataBindingComplete(e);
            BindingContextChanged?.Invoke(this, e);
        }

        /// <summary>行を作り直したら描き直して表示中の行を確定する（Mono は描画時にしか Displayed を設定しない）</summary>
        private void List_Reset(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset && IsHandleCreated && Visible) { Refresh(); }
        }

        /// <summary>すべて選択（行ヘッダ選択では全行を選択する。Mono はセルだけを選択するため）</summary>
        public new void SelectAll()
        {
            if (!IsMono || SelectionMode != DataGridViewSelectionMode.RowHeaderSelect) { base.SelectAll(); return; }
            foreach (DataGridViewRow row in Rows) { row.Selected = true; }
        }

        /// <summary>画像として読めないバイナリは画像なしで表示する（.NET と同じく例外にしない）</summary>
        public class BinaryCell : DataGridViewImageCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                try { return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context); }
                catch (Exception) { return null; }
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
            //セルのコピー（Mono の DataGridView はコピーしない）
            if (IsMono && !e.Handled && (e.KeyData == (Keys.Control | Keys.C) || e.KeyData == (Keys.Control | Keys.Insert)))
            {
                DataObject content = GetClipboardContent();
                if (content != null) { Clipboard.SetDataObject(content); }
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
            foreach (DataGridViewColumn c in Columns)
            {
                if (!c.Visible) { continue; }
                if (first == null || c.DisplayIndex < first.DisplayIndex) { first = c; }
                if (c.DisplayIndex > cell.OwningColumn.DisplayIndex && (col == null || c.DisplayIndex < col.DisplayIndex)) { col = c; }
            }
            if (col == null)
            {
                col = first;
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
            if (!IsMono && !e.Handled) { ProcessDataGridViewKey(e); }
        }
    }
}

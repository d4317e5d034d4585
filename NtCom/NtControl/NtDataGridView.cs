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

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && CI_EnterRightMove) { return MoveRight(); }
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
    }
}

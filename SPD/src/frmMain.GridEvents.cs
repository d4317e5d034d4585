/*
 * Handles the events of the form's grids and its query editor. Data-tab grids hide columns 0 and
 * 1, style columns by value type, stamp column 1 during RowValidating, then fill column 0 from
 * MAX(ROWID) and write the whole bound table to the tab's SQLite file during RowValidated. Result
 * grids are only styled and copied from. Table-design grids lock and gray the length, null,
 * initial and key cells according to the FLD_TYPE value, and their delete handlers turn row adding
 * off and back on around a user delete. Handlers that check blnEnd return at once when it is set,
 * and most log exceptions through NtLog.WriteErrLog instead of letting them escape.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using NtCom;
using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using NtCom.NtDataBase;
using NtCom.NtModule;


namespace SPD {
	public partial class frmMain : Form {

		#region TABページ データグリッド関連イベント

        /// <summary>
        /// Runs when a data-tab grid is bound. It hides the first two columns, makes the others
        /// sortable, grays read-only columns, aligns cells by value type and then resizes rows.
        /// With no DataSource it does nothing.
        /// </summary>
        private void dgvData_BindingContextChanged(object sender, EventArgs e) {

            if (blnEnd) { return; }

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (dgv.DataSource == null) {
                    return;
                }

                // When CheckSQLITE_SEQUENCE returns true for the bound table's name, column 2 is
                // made read-only. Because this runs before the column loop, the read-only test
                // below also gives that column the gray back color.
                if (CheckSQLITE_SEQUENCE(dgv.dtData.TableName)) {
                    dgv.Columns[2].ReadOnly = true;
                }

                try {
                    foreach (DataGridViewColumn dgvc in dgv.Columns) {
                        // Only columns whose runtime type name is exactly DataGridViewImageColumn
                        // get the null-value change; every other column type falls through the
                        // switch untouched.
                        switch (dgvc.GetType().Name) {
                            case "DataGridViewImageColumn":
                                dgvc.DefaultCellStyle.NullValue = null;      //画像列のみ、顔アイコンが表示されるため、nullに
                                break;
                        }

                        // Columns 0 and 1 hold the values that RowValidated and RowValidating
                        // write (the ROWID and a 0/1 stamp), so they are hidden and never made
                        // sortable.
                        if (dgvc.Index.Equals(0) || dgvc.Index.Equals(1)) {
                            dgvc.Visible = false;
                        }
                        else {
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                        }

                        // Any column already read-only at this point, whether from binding or from
                        // the SQLITE_SEQUENCE check above, gets the no-input back color.
                        if (dgvc.ReadOnly) {
                            dgvc.DefaultCellStyle.BackColor = SystemValue.NoInputBackColor;
                        }

                        // Type names are compared case-insensitively. For example, a String column
                        // is left-aligned, a Boolean column is centered, and an Int64 or Double
                        // column falls to the last branch and is right-aligned.
                        if (dgvc.ValueType.Name.ToUpper() == "String".ToUpper() ||
                            dgvc.ValueType.Name.ToUpper() == "DateTime".ToUpper() ||
                            dgvc.ValueType.Name.ToUpper() == "Guid".ToUpper() ||
                            dgvc.ValueType.Name.ToUpper() == "Binary".ToUpper())
                            dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        else if (dgvc.ValueType.Name.ToUpper() == "Boolean".ToUpper())
                            dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        else
                            dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        dgvc.HeaderCell.Style.WrapMode = DataGridViewTriState.False;    //ヘッダ文字列折り返し無し
                    }
                }
                catch (Exception ex) {
                    // This inner catch only logs, so an error on one column stops the styling loop
                    // but still lets AutoResizeRows run.
                    NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                }

                // Rows are resized after all column styles are set, so the heights follow the
                // final formatting.
                dgv.AutoResizeRows();

            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Before a data-tab row is committed, this handler writes 1 or 0 into hidden column 1
        /// according to FilterExecuteFlg. It skips the work while the form is ending or while a tab
        /// is being created.
        /// </summary>
        private void dgvData_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {

            if (blnEnd) { return; }
            if (TabCreateNoProc) return;        //タブ作成処理中は除く

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                // Both the new-row placeholder and rows the user has not edited are left alone, so
                // only rows with pending edits get the stamp.
                if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentRowDirty) {
                    return;
                }

                try {
                    // For example, when a row is edited while FilterExecuteFlg is set, column 1
                    // becomes 1, and when the flag is clear it becomes 0.
                    if (FilterExecuteFlg) {
                        dgv[1, e.RowIndex].Value = 1;
                    }
                    else {
                        dgv[1, e.RowIndex].Value = 0;
                    }
                }
                //  検証エラーもが発生した場合の例外は無視する。
                catch (ConstraintException Cex) {
                    // A ConstraintException raised by writing the stamp is only echoed to the
                    // console and not logged; any other exception goes to the error log.
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(Cex.Message);
                    Console.WriteLine(Cex.StackTrace);
                }
                catch (Exception ex) {
                    NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                }

            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// After a data-tab row is validated, this handler fills in any missing ROWID and flag
        /// values and then saves the grid's whole bound table to the database of the selected tab.
        /// </summary>
        private void dgvData_RowValidated(object sender, DataGridViewCellEventArgs e) {
            if (blnEnd) { return; }
            if (TabCreateNoProc) return;        //タブ作成処理中は除く

            try {
                NtDataGridView dgv = (NtDataGridView)sender;

                // Any error text left on the row from validation is cleared before the save
                // decision is made.
                dgv.Rows[e.RowIndex].ErrorText = null;

                // add 行が消える不具合対応
                if (e.RowIndex >= dgv.dtData.Rows.Count
                    || e.RowIndex == dgv.NewRowIndex
                    || dgv.CurrentRow == null
                    || dgv.CurrentRow.DataBoundItem == null
                    || ((DataRowView)dgv.CurrentRow.DataBoundItem).Row.RowState == DataRowState.Unchanged) {
                    // Saving goes ahead only for an index inside dtData that is not the
                    // placeholder row, and only when the current row is bound to a row in the
                    // Added or Modified state. The state checked is that of CurrentRow, not of the
                    // row at e.RowIndex.
                    return;
                }

                //ROWID項目のシーケンス制御を行う
                if (string.IsNullOrEmpty(dgv[0, e.RowIndex].Value.ToString())) {

                    // When column 0 is empty, a new ROWID is made from MAX(ROWID) over a copy of
                    // dtData. A DBNull result, as for a table with no ROWID values, gives 1; a
                    // maximum of 41 gives 42. The unboxing cast requires the computed value to be
                    // an Int64.
                    Int64 InputRowId = 0;
                    DataTable res;

                    res = dgv.dtData.Copy();
                    object maxvalue = res.Compute("MAX(ROWID)", null);

                    if (maxvalue.Equals(DBNull.Value)) {
                        InputRowId = 1;
                    }
                    else {
                        InputRowId = (Int64)maxvalue;
                        InputRowId++;
                    }
                    dgv[0, e.RowIndex].Value = InputRowId;
                }

                // If RowValidating did not stamp column 1, it defaults to 0 here, so the saved row
                // never has an empty flag.
                if (string.IsNullOrEmpty(dgv[1, e.RowIndex].Value.ToString())) {
                    dgv[1, e.RowIndex].Value = 0;
                }

                // データベースに反映
                NtTabPage tp = (NtTabPage)ntTabMain.SelectedTab;
                // The database handle is opened on the selected tab's DBFullPath and disposed by
                // the using block. dgv.SQL and the full dtData are written inside one transaction,
                // which is rolled back when SetDataTable returns true and committed otherwise.
                using (NtDataBase dbSQLite = new NtDataBase(tp.CI_TabPageInfo.DBFullPath)) {
                    dbSQLite.BeginTransaction();
                    if (dbSQLite.SetDataTable(dgv.SQL, dgv.dtData)) {
                        dbSQLite.Rollback();
                    }
                    else {
                        dbSQLite.Commit();
                    }
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Handles key presses on a data-tab grid: row or cell copy, paste, clearing a single cell,
        /// and confirmed row deletion. Each branch marks the key handled only when it acts.
        /// </summary>
        private void dgvData_KeyDown(object sender, KeyEventArgs e) {
            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                // Ctrl + Insert or Ctrl + C 行をコピー
                // Ctrl + Alt + Insert or  Ctrl + Alt + C セルをコピー
                if ((e.Control && e.KeyCode == Keys.Insert) || (e.Control && e.KeyCode == Keys.C)) {
                    // Copy needs at least one fully selected row; with cell selection alone the
                    // key is not handled here and the grid's default behavior applies. Holding Alt
                    // passes true, which is the cell-copy mode.
                    if (!dgv.SelectedRows.Count.Equals(0)) {
                        if (e.Alt) {
                            DataGridView_dgvData_LineCopy(dgv, true);             // セルをコピー
                        }
                        else {
                            DataGridView_dgvData_LineCopy(dgv, false);
                        }
                        e.Handled = true;
                    }
                }
                // Shift + Insert or Ctrl + V コピーした行を貼り付け
                else if ((e.Shift && e.KeyCode == Keys.Insert) || (e.Control && e.KeyCode == Keys.V)) {
                    // Paste needs at least one selected row to paste into, and
                    // DataGridView_dgvData_LinePaste works on that selection.
                    if (!dgv.SelectedRows.Count.Equals(0)) {
                        DataGridView_dgvData_LinePaste(dgv);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete) {
                    //選択行に“新規行”が“含まれない”？                 
                    var s = from dgvr in dgv.SelectedRows.Cast<DataGridViewRow>()
                            where dgvr.IsNewRow != true
                            select dgvr;

                    // s counts the selected rows that are not the placeholder. It is zero both
                    // when nothing but the new row is selected and when only cells are selected,
                    // and in either case Delete may clear a single cell instead of removing rows.
                    if (s.Count() == 0) {       //“新規行”のみ選択している？
                                                //一個のセルのみ選択している？       //注意選択行と選択セルは同時に使えない
                        if (dgv.SelectedCells.Count == 1) {
                            // Pressing Delete on a read-only cell is swallowed, so nothing is
                            // cleared.
                            if (dgv.SelectedCells[0].ReadOnly) {
                                e.Handled = true;
                            }
                            else {
                                // A checkbox cell ends its edit first so that the DBNull written
                                // next is not overwritten by the pending edit. BeginEdit then
                                // reopens the cell with the cleared value.
                                if (dgv.CurrentCell.GetType().Name.Equals("DataGridViewCheckBoxCell")) {
                                    dgv.EndEdit();
                                }
                                dgv.CurrentCell.Value = DBNull.Value;
                                dgv.BeginEdit(true);
                                e.Handled = true;
                            }
                        }
                    }
                    else {
                        // Row deletion needs AllowUserToDeleteRows, and the confirmation defaults
                        // to No. Answering Yes runs DataGridView_dgvData_LineDelete and marks the
                        // key handled, so the grid does not delete the rows a second time.
                        if (dgv.AllowUserToDeleteRows) {
                            if (MessageBox.Show("行の削除を行います。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                e.Handled = true;
                            }
                            else {
                                DataGridView_dgvData_LineDelete(dgv);
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
		#endregion

		#region フィルター条件 データグリッド関連イベント

		/// <summary>
		/// Shares the guards of dgvData_RowValidating for the filter-condition grid, but its inner
		/// try has no statements, so an edited row passes through unchanged.
		/// </summary>
		private void dgvCondition_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {

			if (blnEnd) { return; }
			if (TabCreateNoProc) return;        //タブ作成処理中は除く

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentRowDirty) {
                    return;
                }

                try {

                }
                //  検証エラーもが発生した場合の例外は無視する。
                catch (ConstraintException Cex) {
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(Cex.Message);
                    Console.WriteLine(Cex.StackTrace);
                }
                catch (Exception ex) {
                    NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                }

            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// For the filter-condition grid, this handler clears the row's error text and applies the
        /// same early-return checks as dgvData_RowValidated. Nothing is saved afterward.
        /// </summary>
        private void dgvCondition_RowValidated(object sender, DataGridViewCellEventArgs e) {

			if (blnEnd) { return; }
			if (TabCreateNoProc) return;        //タブ作成処理中は除く


            try {
                NtDataGridView dgv = (NtDataGridView)sender;

                dgv.Rows[e.RowIndex].ErrorText = null;

                // add 行が消える不具合対応
                if (e.RowIndex >= dgv.dtData.Rows.Count
                    || e.RowIndex == dgv.NewRowIndex
                    || dgv.CurrentRow == null
                    || dgv.CurrentRow.DataBoundItem == null
                    || ((DataRowView)dgv.CurrentRow.DataBoundItem).Row.RowState == DataRowState.Unchanged) {
                    return;
                }

            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        #endregion

        #region TABページ データグリッド(結果表示) 関連イベント

        /// <summary>
        /// Formats a result grid when it is bound. Unlike the data-tab grid, it hides no columns,
        /// does no read-only coloring and disables sorting.
        /// </summary>
        private void dgvResult_BindingContextChanged(object sender, EventArgs e) {

            if (blnEnd) { return; }

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (dgv.DataSource == null) {
                    return;
                }

                // Each column gets no header wrapping, no sorting, and the same type-based
                // alignment rule used for data-tab grids.
                foreach (DataGridViewColumn dgvc in dgv.Columns) {

                    dgvc.HeaderCell.Style.WrapMode = DataGridViewTriState.False;    //ヘッダ文字列折り返し無し
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;         //ソート不可

                    if (dgvc.ValueType.Name.ToUpper() == "String".ToUpper() ||
                        dgvc.ValueType.Name.ToUpper() == "DateTime".ToUpper() ||
                        dgvc.ValueType.Name.ToUpper() == "Guid".ToUpper() ||
                        dgvc.ValueType.Name.ToUpper() == "Binary".ToUpper())
                        dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (dgvc.ValueType.Name.ToUpper() == "Boolean".ToUpper())
                        dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else
                        dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                dgv.AutoResizeRows();
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// Result grids support only copy, through DataGridView_NodgvData_LineCopy; every other key
        /// keeps the grid's default handling.
        /// </summary>
        private void dgvResult_KeyDown(object sender, KeyEventArgs e) {
            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                // Ctrl + Insert or Ctrl + C 行をコピー
                // Ctrl + Alt + Insert or  Ctrl + Alt + C セルをコピー
                if ((e.Control && e.KeyCode == Keys.Insert) || (e.Control && e.KeyCode == Keys.C)) {
                    if (!dgv.SelectedRows.Count.Equals(0)) {
                        if (e.Alt) {
                            DataGridView_NodgvData_LineCopy(dgv, true);             // セルをコピー
                        }
                        else {
                            DataGridView_NodgvData_LineCopy(dgv, false);
                        }
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
		#endregion


        #region テーブル設計画面 TABページ データグリッド関連イベント

        /// <summary>
        /// Brings the design grid's per-row locks up to date when it is bound. AUTOINCREMENT rows
        /// lock four cells, and types that reject a size lock only the length cell; then headers
        /// are set not to wrap and rows are resized.
        /// </summary>
        private void dgv_BindingContextChanged(object sender, EventArgs e) {

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (dgv.DataSource == null) {
                    return;
                }

                //“DataType”セルで、AUTOINCREMENTが設定されているかチェック
                foreach (DataGridViewRow dgvr in dgv.Rows) {
                    // 新規行の追加時？
                    if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value == null) {
                    }
                    else {
                        // A null FLD_TYPE value, such as on the new-row placeholder, is skipped by
                        // the empty branch above, and DBNull also skips the row.
                        if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value == DBNull.Value) {
                            continue;
                        }
                        // This match is exact and case-sensitive, while dgv_CellValidated
                        // upper-cases the value before comparing.
                        if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value.ToString().Equals("AUTOINCREMENT")) {
                            // DBが初期化された場合、cellStyleのBindingContextChangedイベントがスルーされ
                            // Cells.Readonlyの値が変わらないままになってしまうため、各セルのReadonlyをTrueに設定し、色を変えておく
                            dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_NULL].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_INITI].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_KEY].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_NULL].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_INITI].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_KEY].Style.BackColor = SystemValue.NoInputBackColor;
                        }
                        else {
                            // Size値の入力可否をチェック
                            if (!chkDataTypeSizeInput(dgvr.Cells[(Int32)DESIGN.FLD_TYPE])) {
                                // Size値の入力不可の場合
                                dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].ReadOnly = true;
                                // This pass only locks cells and never unlocks them; unlocking
                                // happens in dgv_CellValidated when the type changes.
                                dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].Style.BackColor = SystemValue.NoInputBackColor;
                            }
                        }
                    }
                }

                // Header text wrapping is turned off for every column before the rows are resized.
                foreach (DataGridViewColumn dgvc in dgv.Columns)
                    dgvc.HeaderCell.Style.WrapMode = DataGridViewTriState.False;    //ヘッダ文字列折り返し無し     

                dgv.AutoResizeRows();
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Repeats the locking pass from dgv_BindingContextChanged when the data source changes, so
        /// the AUTOINCREMENT and size locks are also applied on this event.
        /// </summary>
        private void dgv_DataSourceChanged(object sender, EventArgs e) {

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (dgv.DataSource == null) {
                    return;
                }

                //“DataType”セルで、AUTOINCREMENTが設定されているかチェック
                foreach (DataGridViewRow dgvr in dgv.Rows) {
                    //新規行の追加時？
                    if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value == null) {
                    }
                    else {
                        if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value == DBNull.Value) {
                            continue;
                        }
                        if (dgvr.Cells[(Int32)DESIGN.FLD_TYPE].Value.ToString().Equals("AUTOINCREMENT")) {
                            // DBが初期化された場合、cellStyleのBindingContextChangedイベントがスルーされ
                            // Cells.Readonlyの値が変わらないままになってしまうため、各セルのReadonlyをTrueに設定し、色を変えておく
                            dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_NULL].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_INITI].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_KEY].ReadOnly = true;
                            dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_NULL].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_INITI].Style.BackColor = SystemValue.NoInputBackColor;
                            dgvr.Cells[(Int32)DESIGN.FLD_KEY].Style.BackColor = SystemValue.NoInputBackColor;
                        }
                        else {
                            // Size値の入力可否をチェック
                            if (!chkDataTypeSizeInput(dgvr.Cells[(Int32)DESIGN.FLD_TYPE])) {
                                // Size値の入力不可の場合
                                dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].ReadOnly = true;
                                dgvr.Cells[(Int32)DESIGN.FLD_LENGTH].Style.BackColor = SystemValue.NoInputBackColor;
                            }
                        }
                    }
                }

                foreach (DataGridViewColumn dgvc in dgv.Columns)
                    dgvc.HeaderCell.Style.WrapMode = DataGridViewTriState.False;    //ヘッダ文字列折り返し無し     

                dgv.AutoResizeRows();
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// When the FLD_TYPE cell of a design row is validated, this handler sets which of the
        /// length, null, initial and key cells may be edited. The placeholder row and an unbound
        /// grid are ignored.
        /// </summary>
        private void dgv_CellValidated(object sender, DataGridViewCellEventArgs e) {

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                if (dgv.DataSource == null) {
                    return;
                }

                if (e.RowIndex == dgv.NewRowIndex) {
                    return;
                }

                // All four dependent cells are unlocked first, so a lock left by an earlier type
                // does not remain after the type changes.
                if (e.ColumnIndex.Equals((Int32)DESIGN.FLD_TYPE)) {
                    dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].ReadOnly = false;
                    dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].ReadOnly = false;
                    dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].ReadOnly = false;
                    dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].ReadOnly = false;

                    // The AUTOINCREMENT test is case-insensitive. It forces an empty length, a
                    // null flag of false, an empty initial value and a key of true, then locks and
                    // grays those cells so the values cannot be edited.
                    if (dgv[e.ColumnIndex, e.RowIndex].Value != null && dgv[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper() == "AUTOINCREMENT") {
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].Value = string.Empty;
                        dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].Value = false;
                        dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].Value = string.Empty;
                        dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].Value = true;
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].ReadOnly = true;
                        dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].ReadOnly = true;
                        dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].ReadOnly = true;
                        dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].ReadOnly = true;
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                        dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                        dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                        dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                    }
                    else if (chkDataTypeSizeInput(dgv[e.ColumnIndex, e.RowIndex])) {
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].ReadOnly = false;
                        dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].ReadOnly = false;
                        dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].ReadOnly = false;
                        dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].ReadOnly = false;
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].Style.BackColor = System.Drawing.Color.White;
                        dgv[(Int32)DESIGN.FLD_NULL, e.RowIndex].Style.BackColor = System.Drawing.Color.White;
                        dgv[(Int32)DESIGN.FLD_INITI, e.RowIndex].Style.BackColor = System.Drawing.Color.White;
                        dgv[(Int32)DESIGN.FLD_KEY, e.RowIndex].Style.BackColor = System.Drawing.Color.White;
                    }
                    else {
                        // When the type takes no size, the length is cleared and locked. The null,
                        // initial and key cells stay writable from the unlock at the top.
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].Value = string.Empty;
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].ReadOnly = true;
                        dgv[(Int32)DESIGN.FLD_LENGTH, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                    }
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Starts a user row delete on a design grid. It moves the current cell onto the deleted
        /// row, selects the previously selected rows again and turns off row adding until
        /// dgv_UserDeletedRow turns it back on.
        /// </summary>
        private void dgv_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) {
            if (blnEnd) { return; }

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                ArrayList ai = new ArrayList();

                foreach (DataGridViewRow dgvr in dgv.SelectedRows) {
                    // The selected indices are captured before CurrentCell is moved, because
                    // moving the current cell can change the selection.
                    ai.Add(dgvr.Index);
                }
                //注意以下の2行無いと”行の削除”時に正しく動かない。
                dgv.CurrentCell = dgv[1, e.Row.Index];          // 削除行にフォーカスをセット
                // Every row that was selected is selected again, so the delete still covers the
                // user's full selection.
                foreach (int i in ai) {
                    dgv.Rows[i].Selected = true;        // 選択していた行を再度選択状態にする
                }
                // Row adding stays off only during the deletion; dgv_UserDeletedRow sets it back
                // to true.
                dgv.AllowUserToAddRows = false;     //行追加を不可にする
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Turns AllowUserToAddRows back on after a delete, undoing the change made in
        /// dgv_UserDeletingRow.
        /// </summary>
        private void dgv_UserDeletedRow(object sender, DataGridViewRowEventArgs e) {
            if (blnEnd) { return; }

            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                //デフォルトの表示に戻す
                dgv.AllowUserToAddRows = true;
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Handles keys on a design grid. Copy works as on result grids, and Delete either clears
        /// one cell or asks before letting the grid delete rows itself.
        /// </summary>
        private void dgv_KeyDown(object sender, KeyEventArgs e) {
            NtDataGridView dgv = (NtDataGridView)sender;

            try {
                // Ctrl + Insert or Ctrl + C 行をコピー
                // Ctrl + Alt + Insert or  Ctrl + Alt + C セルをコピー
                if ((e.Control && e.KeyCode == Keys.Insert) || (e.Control && e.KeyCode == Keys.C)) {
                    if (!dgv.SelectedRows.Count.Equals(0)) {
                        if (e.Alt) {
                            DataGridView_NodgvData_LineCopy(dgv, true);             // セルをコピー
                        }
                        else {
                            DataGridView_NodgvData_LineCopy(dgv, false);
                        }
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete) {
                    // On a grid that does not allow row deletion, the whole Delete branch is
                    // skipped, including single-cell clearing.
                    if (dgv.AllowUserToDeleteRows) {
                        //選択行に“新規行”が“含まれない”？                 
                        var s = from dgvr in dgv.SelectedRows.Cast<DataGridViewRow>()
                                where dgvr.IsNewRow != true
                                select dgvr;

                        if (s.Count() == 0) {       //“新規行”のみ選択している？
                                                    //一個のセルのみ選択している？       //注意選択行と選択セルは同時に使えない
                            if (dgv.SelectedCells.Count == 1) {
                                if (dgv.SelectedCells[0].ReadOnly) {
                                    e.Handled = true;
                                }
                                else {
                                    if (dgv.CurrentCell.GetType().Name.Equals("DataGridViewCheckBoxCell")) {
                                        dgv.EndEdit();
                                    }
                                    dgv.CurrentCell.Value = DBNull.Value;
                                    dgv.BeginEdit(true);
                                    e.Handled = true;
                                }
                            }
                        }
                        else {
                            // After Yes, e.Handled stays false, so the grid's own row deletion
                            // runs and raises dgv_UserDeletingRow and dgv_UserDeletedRow.
                            // Answering No suppresses the key.
                            if (MessageBox.Show("行の削除を行います。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion


        #region DataGridView_dgvData

        /// <summary>
        /// dgvData ( 新しい行が追加されるたびに発生)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {

            try {
                NtDataGridView dgv = (NtDataGridView)sender;

                // Only the placeholder row is changed: its column 2 cell is locked and grayed,
                // matching the column-2 lock that dgvData_BindingContextChanged applies when
                // CheckSQLITE_SEQUENCE returns true.
                if (e.RowIndex == dgv.NewRowIndex && dgv.Columns.Count >= 2) {

                    //最終行“2”の時だけ、入力不可色に変更。
                    dgv[2, e.RowIndex].ReadOnly = true;
                    dgv[2, e.RowIndex].Style.BackColor = SystemValue.NoInputBackColor;
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion



        #region NtQueryEditor

        /// <summary>
        /// Every text change passes the editor to ToolStripEnable_Query, which updates the query
        /// toolbar for that editor.
        /// </summary>
        private void nteQueryEditor_TextChanged(object sender, EventArgs e) {
            try {
                ToolStripEnable_Query((NtEditorControl)sender); 
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void nteQueryEditor_MouseDown(object sender, MouseEventArgs e) {
            try {
                // Only the right button moves focus to the editor; other buttons keep the
                // control's default mouse handling.
                if (e.Button == MouseButtons.Right) {
                    NtEditorControl nteQueryEditor = (NtEditorControl)sender;
                    nteQueryEditor.Focus();
                }
            }
            catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
    }
}

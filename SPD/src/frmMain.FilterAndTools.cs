/*
 * Applies and clears a filter and sort on the selected tab's data grid, and holds the menu actions
 * for a new table tab, the options dialog, help, version info and result copying. FilterExecute
 * reads the condition grid by column position: cell 0 names a column, cell 1 an operator, cell 2 a
 * value, cell 3 a sort number and cell 4 a sort order. It checks the rows, builds a row filter and
 * a sort string, and sets both on the grid's BindingSource, putting back the previous pair if that
 * throws. FilterExecute and FilterCancel both set the shared FilterExecuteFlg before calling
 * SetToolStripFilterIcon, and both hand the current cell to a first displayed row. The options
 * dialog replaces the shared XmlOptionInfo only when it is not cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using NtCom;
using NtCom.NtControl;
using NtCom.NtModule;

namespace SPD
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class frmMain : Form
    {

        #region メソッド_フィルター実行
        /// <summary>
        /// フィルター実行
        /// </summary>
        private void FilterExecute()
        {
            // タブページ参照
            NtTabPage ntp = (NtTabPage)ntTabMain.SelectedTab;

            // タブ情報参照
            NtTabPage.TAB_PAGE_INFO tpi = ntp.CI_TabPageInfo;

            // カレントセル参照
            DataGridViewCell tmpCell = tpi.dgvData.CurrentCell;

            // データグリッドビュー参照
            NtDataGridView tmp_dgvData = new NtDataGridView();

            // 変数宣言
            Color Default_ForeColor = new Color();

            // Any exception not handled by the inner blocks ends up here and is only written to
            // NtLog; the user sees no message and the grid may be left part-way through the steps
            // below.
            try
            {
                // カレントがあり、新規行でなく、編集状態ならEndEdit
                if (ntp.CI_TabPageInfo.dgvData.CurrentCell != null
                    && !ntp.CI_TabPageInfo.dgvData.Rows[ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsNewRow
                    && ntp.CI_TabPageInfo.dgvData[ntp.CI_TabPageInfo.dgvData.CurrentCell.ColumnIndex, ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsInEditMode)
                {
                    // Commits the cell being typed in so that the ErrorText check below sees the
                    // row's final state, not the state before this edit.
                    ntp.CI_TabPageInfo.dgvData.EndEdit();
                }

                // エラー有チェック
                IEnumerable<DataGridViewRow> DgvDataRow =
                    from DataGridViewRow dgvr in tpi.dgvData.Rows
                    where !string.IsNullOrEmpty(dgvr.ErrorText)
                    select dgvr;
                // A single data row with ErrorText blocks the whole filter; the grid keeps its
                // current filter and the user goes back to the cell they were on.
                if (!DgvDataRow.Count().Equals(0))
                {
                    // カレント戻し
                    tpi.dgvData.CurrentCell = tmpCell;

                    // メッセージ
                    MessageBox.Show("入力中のデータにエラーが有ります。\r\nエラーを訂正してから再度実行してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // 正常退出
                    return;
                }

                // ここまで来たら正常
                // 表示変更前パラメータを退避
                Default_ForeColor = tpi.dgvData.ColumnHeadersDefaultCellStyle.ForeColor;

                // 表示変更の為バックアップ
                tmp_dgvData = tpi.dgvData;

                // カレントがある場合、カレントNullセット
                // ※フィルター実行中にカレント変更を防ぐため
                // カレントNullしないと入力中のカレントセル変更扱いとなるため
                try
                {
                    // カレントセルNULLセット
                    tpi.dgvData.CurrentCell = null;
                }
                catch (Exception ex)
                {
                    // フォーカスセット
                    tpi.dgvData.Focus();

                    // カレント戻し
                    tpi.dgvData.CurrentCell = tmpCell;

                    // メッセージ
                    MessageBox.Show(
                        "入力中のデータにエラーが有ります。\r\nエラーを訂正してから再度実行してください。。",
                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // カレント戻し
                    tpi.dgvData.CurrentCell = tmpCell;

                    // フォーカスセット
                    tpi.dgvData.Focus();

                    // デバッグ出力
                    Console.WriteLine("デバッグメッセージ！");
                    // Only the console gets the exception details; the user sees just the message
                    // box above and the original current cell again.
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);

                    // 処理終了
                    return;
                }

                // カレントがあり、新規行でなく、編集状態ならEndEdit
                if (ntp.CI_TabPageInfo.dgvCondition.CurrentCell != null
                    && !ntp.CI_TabPageInfo.dgvCondition.Rows[ntp.CI_TabPageInfo.dgvCondition.CurrentCell.RowIndex].IsNewRow
                    && ntp.CI_TabPageInfo.dgvCondition[ntp.CI_TabPageInfo.dgvCondition.CurrentCell.ColumnIndex, ntp.CI_TabPageInfo.dgvCondition.CurrentCell.RowIndex].IsInEditMode)
                {
                    // Commits a half-typed condition cell, or the validation loop below would read
                    // the value from before the edit.
                    ntp.CI_TabPageInfo.dgvCondition.EndEdit();
                }

                // 抽出条件欄文字色Default(黒)セット
                tpi.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                // エラーフラグ
                bool ErrorFlg = false;

                // エラーチェック
                foreach (DataGridViewRow dgvr in tpi.dgvCondition.Rows)
                {
                    // The new row is the grid's empty placeholder for the next entry, so it is
                    // never validated or turned into a condition.
                    if (dgvr.IsNewRow) { continue; }
                    // These checks call ToString on every cell, so they expect each Value to be
                    // non-null, e.g. an empty string; a null Value throws and ends the method in
                    // the outer catch. A row with all five cells empty is rejected, and its first
                    // cell is selected.
                    if (string.IsNullOrEmpty(dgvr.Cells[0].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[4].Value.ToString()))
                    {
                        // The offending cell becomes current so the user lands on it when the
                        // message box closes.
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[0];
                        ErrorFlg = true;
                        // The loop stops at the first bad row, so only one error position is
                        // reported even if several rows are wrong.
                        break;
                    }
                    // Without a column name, any other filled cell is an error, because both the
                    // filter and the sort need cell 0.
                    if (string.IsNullOrEmpty(dgvr.Cells[0].Value.ToString()))
                    {
                        if (!string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString()))
                        {
                            tpi.dgvCondition.CurrentCell = dgvr.Cells[0];
                            ErrorFlg = true;
                            break;
                        }
                        if (!string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString()))
                        {
                            tpi.dgvCondition.CurrentCell = dgvr.Cells[0];
                            ErrorFlg = true;
                            break;
                        }
                        if (!string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString()))
                        {
                            tpi.dgvCondition.CurrentCell = dgvr.Cells[0];
                            ErrorFlg = true;
                            break;
                        }
                        if (!string.IsNullOrEmpty(dgvr.Cells[4].Value.ToString()))
                        {
                            tpi.dgvCondition.CurrentCell = dgvr.Cells[0];
                            ErrorFlg = true;
                            break;
                        }
                        // A row that reaches here has no column name and nothing else filled in,
                        // so it is skipped.
                        continue;
                    }
                    // A column name alone, with no condition and no sort, is rejected and cell 1
                    // is selected to prompt for an operator.
                    if (string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[4].Value.ToString()))
                    {
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[1];
                        ErrorFlg = true;
                        break;
                    }
                    // Operator and value must come as a pair; e.g. ("Name", "=", "", "", "") fails
                    // here with the value cell selected.
                    if (!string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString()))
                    {
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[2];
                        ErrorFlg = true;
                        break;
                    }
                    // A value with no operator is the mirror case, so the operator cell is
                    // selected.
                    if (string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString())
                        && !string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString()))
                    {
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[1];
                        ErrorFlg = true;
                        break;
                    }
                    // Sort number and sort order must also come as a pair; a number with no order
                    // selects the order cell.
                    if (!string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString())
                        && string.IsNullOrEmpty(dgvr.Cells[4].Value.ToString()))
                    {
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[4];
                        ErrorFlg = true;
                        break;
                    }
                    // An order with no number selects the number cell, since the number decides
                    // where the column falls in the sort.
                    if (string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString())
                        && !string.IsNullOrEmpty(dgvr.Cells[4].Value.ToString()))
                    {
                        tpi.dgvCondition.CurrentCell = dgvr.Cells[3];
                        ErrorFlg = true;
                        break;
                    }
                }

                // エラーがある場合
                if (ErrorFlg)
                {
                    // カレント戻し
                    tpi.dgvData.CurrentCell = tmpCell;

                    // メッセージ
                    MessageBox.Show("入力項目に誤りが有ります。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // 抽出条件欄文字色Default(黒)セット
                    tpi.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    // 正常退出
                    return;
                }

                // ここまで来たらチェック正常

                // チェック正常の為、文字色Blue
                tpi.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Blue;

                // 抽出条件欄が１行かつ新規行なら
                if (tpi.dgvCondition.Rows.Count == 1)
                {
                    // When the only row is the placeholder there are no conditions, so the header
                    // goes back to black; blue marks an active set of conditions.
                    if (tpi.dgvCondition.Rows[0].IsNewRow)
                    {
                        // 抽出条件欄文字色Default(黒)セット
                        tpi.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    }
                }

                // フィルター作成
                StringBuilder Filter_Where = new StringBuilder();

                // ソート作成
                ArrayList arrSort = new ArrayList();
                // Collects the sort terms comma-separated, in SortNo order, as a BindingSource
                // Sort string.
                StringBuilder Filter_OrderBy = new StringBuilder();

                // フィルター結構フラグ
                bool FilterSpritFlg = false;

                // Example: rows ("Name","=","abc","2","DESC") and ("Id","IN","1,2","1","ASC") give
                // a filter of "Name = 'abc'" then "AND Id IN (1,2)" on separate lines, and a sort
                // of "Id ASC, Name DESC".
                foreach (DataGridViewRow dgvr in tpi.dgvCondition.Rows)
                {
                    if (dgvr.IsNewRow) { continue; }

                    // フィルター作成
                    if (!string.IsNullOrEmpty(dgvr.Cells[1].Value.ToString())
                    || !string.IsNullOrEmpty(dgvr.Cells[2].Value.ToString()))
                    {
                        // The flag is set only after the first condition is written, so "AND "
                        // goes between conditions and never before the first one.
                        if (FilterSpritFlg)
                        {
                            Filter_Where.Append("AND ");
                        }
                        // IN puts the value in parentheses without quotes, so the user writes the
                        // list, e.g. Id IN (1,2). Any other operator quotes the value as text,
                        // e.g. Name = 'abc'; a quote in the value is doubled, so O'Neil stays one
                        // value.
                        if (dgvr.Cells[1].Value.ToString().ToUpper() == "IN")
                        {
                            Filter_Where.AppendLine(dgvr.Cells[0].Value.ToString()
                                + " " + dgvr.Cells[1].Value.ToString()
                                + " (" + dgvr.Cells[2].Value.ToString()
                                + ")");
                        }
                        else
                        {
                            Filter_Where.AppendLine(dgvr.Cells[0].Value.ToString()
                                + " " + dgvr.Cells[1].Value.ToString()
                                + " '" + EscapeSqlLiteral(dgvr.Cells[2].Value.ToString())
                                + "'");
                        }
                        // A row that only sorts (cells 1 and 2 empty) leaves the flag unchanged
                        // and adds nothing to the filter.
                        FilterSpritFlg = true;
                    }

                    // ソート作成
                    if (!string.IsNullOrEmpty(dgvr.Cells[3].Value.ToString()))
                    {
                        // One entry per row with a sort number; the column comes from cell 0 and
                        // the direction text from cell 4, taken as typed.
                        CONDITION_SORT cs = new CONDITION_SORT();
                        // The cast unboxes, so cell 3 must hold a boxed int; a value of any other
                        // type throws InvalidCastException and reaches the outer catch.
                        cs.SortNo = (int)dgvr.Cells[3].Value;
                        cs.SortColumn = dgvr.Cells[0].Value.ToString();
                        // The order text goes into the Sort string unchanged, so it must be
                        // something the data view accepts, such as ASC or DESC.
                        cs.SortOrder = dgvr.Cells[4].Value.ToString();
                        arrSort.Add(cs);
                    }

                }

                // With no sort rows, Filter_OrderBy stays empty and the Sort set below clears any
                // earlier sort.
                if (!arrSort.Count.Equals(0))
                {
                    bool SortSpritFlg = false;
                    // LINQ OrderBy is stable, so two rows with the same SortNo keep their order
                    // from the condition grid.
                    IOrderedEnumerable<CONDITION_SORT> SortOrder = arrSort.Cast<CONDITION_SORT>().OrderBy(Sort => Sort.SortNo);
                    foreach (CONDITION_SORT SortItem in SortOrder)
                    {
                        // The first term is written with no separator; every later term is
                        // preceded by ", ".
                        if (SortSpritFlg)
                        {
                            Filter_OrderBy.Append(", ");
                        }
                        else
                        {
                            SortSpritFlg = true;
                        }

                        // Each term is "column order", e.g. "Name DESC".
                        Filter_OrderBy.Append(SortItem.SortColumn + " " + SortItem.SortOrder);
                    }
                }

                // テーブル一覧ならFILTER_FLG
                if (tpi.NodeType == NtTreeView.NODE_TYPE.TABLE_NODE)
                {
                    // For the table list, rows with FILTER_FLG = 1 stay visible whatever the
                    // conditions. The OR is added with no parentheses, and AND binds tighter than
                    // OR in DataView expressions, so "A = 'x' AND B = 'y' OR FILTER_FLG = 1" reads
                    // as (A AND B) OR FILTER_FLG = 1.
                    if (!string.IsNullOrEmpty(Filter_Where.ToString()))
                    {
                        Filter_Where.Append("OR FILTER_FLG = 1");
                    }
                }

                // フィルター退避
                string oldFilter = string.Empty;
                // Both old values are kept so that the catch below can put back the filter and
                // sort that were in force before this run.
                string oldSort = string.Empty;

                // A failure while setting the filter, sorting, clearing marks or moving focus
                // sends the method to the rollback below rather than to the log.
                try
                {
                    // フィルター退避
                    oldFilter = ((BindingSource)tpi.dgvData.DataSource).Filter;
                    // DataSource must be a BindingSource; any other source throws
                    // InvalidCastException here and reaches the same rollback.
                    oldSort = ((BindingSource)tpi.dgvData.DataSource).Sort;

                    // フィルター設定
                    ((BindingSource)tpi.dgvData.DataSource).Filter = Filter_Where.ToString();

                    // ソート設定
                    ((BindingSource)tpi.dgvData.DataSource).Sort = Filter_OrderBy.ToString();

                    // テーブル一覧、ＳＱＬ検索結果処理
                    switch (tpi.NodeType)
                    {
                        // Setting Filter with an expression the data view cannot parse or evaluate
                        // throws before this point, so this branch runs only after both Filter and
                        // Sort were accepted.
                        case NtTreeView.NODE_TYPE.TABLE_NODE:
                            // Cell 1 is compared as text, so a mark stored as the int 1 or the
                            // string "1" both match. The grid is bound, so only rows that pass the
                            // new filter are listed here.
                            IEnumerable<DataGridViewRow> dgvrs =
                                from DataGridViewRow dgvr in tpi.dgvData.Rows
                                where !dgvr.IsNewRow
                                where dgvr.Cells[1].Value.ToString() == "1"
                                select dgvr;
                            // Clears the marks on the rows still shown after filtering, so no
                            // hidden choice from before the filter carries over.
                            foreach (DataGridViewRow dgvr in dgvrs)
                            {
                                // テーブル選択を外す。
                                dgvr.Cells[1].Value = 0;
                            }

                            // The current cell is set to column 2 of the first displayed row. With
                            // no row displayed but the new row (a filter that matches none) it is
                            // left alone.
                            int firstRow = tpi.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                            if (!firstRow.Equals(-1) && !tpi.dgvData.Rows[firstRow].IsNewRow)
                            {
                                tpi.dgvData.CurrentCell = tpi.dgvData.Rows[firstRow].Cells[2];
                            }
                            // Table rows start their focus at cell 2, matching the column
                            // FirstRowFocus picks for this node type.
                            break;

                        // ＳＱＬ検索結果
                        case NtTreeView.NODE_TYPE.VIEW_NODE:
                            // Results of an SQL search need no extra handling beyond the focus
                            // move that follows.
                            break;
                    }

                    // 最初にフォーカスを合わせる処理コールド
                    FirstRowFocus(ntp, false);
                }
                catch (Exception ex)
                {
                    // カレント戻し
                    ((BindingSource)tpi.dgvData.DataSource).Filter = oldFilter;
                    ((BindingSource)tpi.dgvData.DataSource).Sort = oldSort;

                    // マネッセージ
                    MessageBox.Show("構文エラーです。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // 表示変更の為バックアップ
                    tpi.dgvData = tmp_dgvData;

                    // カレント戻し
                    tpi.dgvData.CurrentCell = tmpCell;

                    // Writes the restored page info back to the tab so that later reads of
                    // CI_TabPageInfo see the rolled-back state.
                    ntp.CI_TabPageInfo = tpi;

                    // 抽出条件欄文字色Default(黒)セット
                    ntp.CI_TabPageInfo.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Default_ForeColor;

                    // デバッグ出力
                    Console.WriteLine("デバッグメッセージ！");
                    // The generated filter text is printed with the exception so that the
                    // expression that failed can be read on the console.
                    Console.WriteLine(Filter_Where.ToString());
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                }

                // フィルター実行フラグ
                // フィルター、ソートがNullならフィルターなしとする
                if (string.IsNullOrEmpty(((BindingSource)tpi.dgvData.DataSource).Filter)
                        && string.IsNullOrEmpty(((BindingSource)tpi.dgvData.DataSource).Sort))
                {
                    // The flag follows what the BindingSource finally holds, so after a rollback
                    // it reflects the restored old filter and sort, not the rejected ones.
                    FilterExecuteFlg = false;
                }
                else
                {
                    // A sort alone, with no filter, also counts as filtered, because either one
                    // changes what the grid shows.
                    FilterExecuteFlg = true;
                }

                // フィルターアイコン表示処理Call
                SetToolStripFilterIcon();
            }
            catch (Exception ex)
            {
                // エラーログ
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_最初にフォーカスを合わせる処理
        /// <summary>
        /// 最初にフォーカスを合わせる処理
        /// </summary>
        /// <param name="ntp">タブページ</param>
        /// <param name="Current">カレント判定(true:カレントからフォーカスを合わせる、false:最初の行からフォーカスを合わせる)</param>
        private void FirstRowFocus(NtTabPage ntp, bool Current)
        {
            // Exceptions are only logged, so a failed focus move leaves the current cell where it
            // was without telling the user.
            try
            {
                int FirstRow;
                if (Current)
                {
                    // With Current true the current cell's row is used, so a grid with no current
                    // cell throws here and the call ends in the log.
                    FirstRow = ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex;
                }
                else
                {
                    // With Current false, the first displayed row is used, i.e. the topmost row
                    // visible after filtering and scrolling.
                    FirstRow = ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                }

                // GetFirstRow returns -1 when no row is displayed, and then the current cell is
                // left alone; so it is when only the new row is displayed (a filter that matches
                // none).
                if (!FirstRow.Equals(-1) && !ntp.CI_TabPageInfo.dgvData.Rows[FirstRow].IsNewRow)
                {
                    // Table list rows get column 2 and SQL search results column 0; every other
                    // node type keeps the default of 0.
                    int CurrentCellIndex = 0;
                    switch (ntp.CI_TabPageInfo.NodeType)
                    {
                        // テーブル一覧
                        case NtTreeView.NODE_TYPE.TABLE_NODE:
                            CurrentCellIndex = 2;
                            break;

                        // ＳＱＬ検索結果
                        case NtTreeView.NODE_TYPE.VIEW_NODE:
                            CurrentCellIndex = 0;
                            break;
                    }

                    // 表示されている最初の行に
                    ntp.CI_TabPageInfo.dgvData.CurrentCell = ntp.CI_TabPageInfo.dgvData.Rows[FirstRow].Cells[CurrentCellIndex];
                }
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_フィルター解除
        /// <summary>
        /// フィルター解除
        /// </summary>
        private void FilterCancel()
        {
            // Exceptions are written to NtLog only, with no message shown.
            try
            {
                // タブページ参照
                NtTabPage ntp = (NtTabPage)ntTabMain.SelectedTab;

                // カレントがあり、新規行でなく、編集状態ならEndEdit
                if (ntp.CI_TabPageInfo.dgvData.CurrentCell != null
                    && !ntp.CI_TabPageInfo.dgvData.Rows[ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsNewRow
                    && ntp.CI_TabPageInfo.dgvData[ntp.CI_TabPageInfo.dgvData.CurrentCell.ColumnIndex, ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsInEditMode)
                {
                    // Commits a pending edit first so that the ErrorText check below judges the
                    // row as typed.
                    ntp.CI_TabPageInfo.dgvData.EndEdit();
                }

                // エラー有チェック
                IEnumerable<DataGridViewRow> DgvDataRow =
                    from DataGridViewRow dgvr in ntp.CI_TabPageInfo.dgvData.Rows
                    where !string.IsNullOrEmpty(dgvr.ErrorText)
                    select dgvr;
                // With row errors present nothing is reset and, unlike FilterExecute, the current
                // cell is left as it is.
                if (!DgvDataRow.Count().Equals(0))
                {
                    // メッセージ
                    MessageBox.Show("入力中のデータにエラーが有ります。\r\nエラーを訂正してから再度実行してください。。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // 正常退出
                    return;
                }

                // 抽出条件欄文字色Default(黒)セット
                ntp.CI_TabPageInfo.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                // カレントセルをNullに
                // カレントがある場合、カレントNullセット
                // ※フィルター実行中にカレント変更を防ぐため
                // カレントNullしないと入力中のカレントセル変更扱いとなるため
                ntp.CI_TabPageInfo.dgvData.CurrentCell = null;

                // フィルター実行フラグ解除
                FilterExecuteFlg = false;

                // フィルターアイコン表示処理Call
                SetToolStripFilterIcon();

                // フィルターなし
                ((BindingSource)ntp.CI_TabPageInfo.dgvData.DataSource).Filter = "";

                // ソートなし
                ((BindingSource)ntp.CI_TabPageInfo.dgvData.DataSource).Sort = "";

                // テーブル一覧、ＳＱＬ検索結果処理
                switch (ntp.CI_TabPageInfo.NodeType)
                {
                    // テーブル一覧
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                        // With the filter gone, this query sees every bound row, so marks are
                        // cleared across the whole table, not only the rows that were visible.
                        IEnumerable<DataGridViewRow> dgvrs =
                            from DataGridViewRow dgvr in ntp.CI_TabPageInfo.dgvData.Rows
                            where !dgvr.IsNewRow
                            where dgvr.Cells[1].Value.ToString() == "1"
                            select dgvr;
                        foreach (DataGridViewRow dgvr in dgvrs)
                        {
                            // テーブル選択を外す。
                            dgvr.Cells[1].Value = 0;
                        }

                        // Focus goes to column 2 of the first displayed row, the same column
                        // FilterExecute and FirstRowFocus use for table rows.
                        ntp.CI_TabPageInfo.dgvData.CurrentCell = ntp.CI_TabPageInfo.dgvData.Rows[ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed)].Cells[2];
                        break;

                    // ＳＱＬ検索結果
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                        // SQL search results get focus on their first column, as in FirstRowFocus.
                        ntp.CI_TabPageInfo.dgvData.CurrentCell = ntp.CI_TabPageInfo.dgvData.Rows[ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed)].Cells[0];
                        break;

                    // テーブル以外
                    default:
                        // Other node types get no current cell, so the grid has no focused cell
                        // after the reset.
                        ntp.CI_TabPageInfo.dgvData.CurrentCell = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログ
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_テーブル追加
        /// <summary>
        /// テーブル追加
        /// </summary>
        /// <remarks>
        /// テーブル一覧フォルダで、テーブルフォルダ選択時処理
        /// </remarks>
        private void TableAdd()
        {
            // Exceptions, including a missing selected node or parent, are only written to NtLog.
            try
            {
                // The parent node supplies the database alias and path; the selected node itself
                // must be a table group node, or nothing happens.
                NtTreeNode pNode = (NtTreeNode)this.treeView.SelectedNode.Parent;
                NtTreeNode nNode = (NtTreeNode)this.treeView.SelectedNode;

                // 表示名
                string DispName = pNode.CI_DBAlias + ":新しいテーブル";

                // テーブルフォルダの場合
                if (nNode.CI_NodeType.Equals(NtTreeView.NODE_TYPE.TABLE_GROUP))
                {
                    // テーブルタブを開いている場合
                    if (CheckSameTabName(DispName, NtTreeView.NODE_TYPE.TABLE_DESIGN, true))
                    {
                        // 既にタブが開けている場合は、何もしない

                        // 処理終了
                        return;
                    }

                    // ここまで来たらテーブル追加可能

                    // タブページ作成
                    NtTabPage ntp = new NtTabPage(DispName);

                    // アイコンセット
                    ntp.ImageIndex = 2;

                    // タブページ構成
                    NtTabPage.TAB_PAGE_INFO tpi = new NtTabPage.TAB_PAGE_INFO();

                    // Marking the page as a table design tab decides how the rest of the form
                    // treats it; the path and alias come from the parent node, e.g. alias Sales
                    // gives the tab name "Sales:新しいテーブル".
                    tpi.NodeType = NtTreeView.NODE_TYPE.TABLE_DESIGN; //テーブル追加選択時
                    tpi.DBFullPath = pNode.CI_DBFullPath; //DBファイルパス
                    tpi.DBAlias = pNode.CI_DBAlias; // 別名
                    tpi.NodeObjectName = nNode.CI_NodeObjectName;
                    // The tree node is kept on the page info so that the tab stays linked to the
                    // node it was opened from.
                    tpi.NtTreeNode = nNode;

                    // タブページ情報セット
                    ntp.CI_TabPageInfo = tpi;

                    // タブページにデザインを追加
                    AddTabDesign(ntp);

                    // 新規追加
                    ntp.CI_TabPageInfo.dgvData.blnIsNew = true;

                    // テーブルタブ追加
                    this.ntTabMain.TabPages.Add(ntp);

                    // 再度選択状態に
                    ntTabMain.SelectedIndex = -1;
                    // The selection is cleared first and then set to the added tab, which sits at
                    // the last index.
                    ntTabMain.SelectedIndex = ntTabMain.TabPages.Count - 1;

                    // テーブル名に初期フォーカス
                    if (ntp.CI_TabPageInfo.txtTableName != null)
                        ntp.CI_TabPageInfo.txtTableName.Focus();

                }
            }
            catch (Exception ex)
            {
                // Covers AddTabDesign and the tab insertion as well, so a half-built tab may
                // remain after a logged failure.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_オプションフォーム表示
        /// <summary>
        /// オプションフォーム表示
        /// </summary>
        private void OpenOptionForm()
        {
            // Exceptions from the dialog or from closing connections are only logged.
            try
            {
                // The dialog is disposed when the block ends, after its Option_Info and Cancel
                // have been read.
                using (frmOption frm = new frmOption())
                {
                    // オプション情報
                    frm.Option_Info = XmlOptionInfo;

                    // 表示位置
                    frm.StartPosition = FormStartPosition.CenterParent;

                    // アニメーション設定されているかチェック
                    if (ntString.StringToBool(XmlOptionInfo.Option_Info_Special.SpecialAnimation))
                    {
                        // アニメーション設定時は透明に
                        frm.Opacity = 0;
                    }

                    // 表示
                    frm.ShowDialog();

                    // キャンセルチェック
                    if (!frm.Cancel)
                    {
                        // オプション情報更新
                        XmlOptionInfo = frm.Option_Info;

                        // オプション値をセット
                        SetOptionValue(this.Controls);

                        // 「QUERY実行前にセッションを切り直す」設定に応じてセッション切る
                        if (!ntString.StringToBool(XmlOptionInfo.Option_Info_QueryExecute.ExecuteSessionConnect))
                        {
                            // クエリタブ参照
                            IEnumerable<NtTabPage> queryTab =
                                from NtTabPage ntp in ntTabMain.TabPages
                                where ntp.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY
                                select ntp;

                            // 参照したクエリタブに対して
                            foreach (NtTabPage ntp in queryTab)
                            {
                                // アクティブDBなければ処理なし
                                if (ntp.CI_TabPageInfo.ntDataBase == null) { continue; }

                                // 接続中でなければ処理なし
                                if (!(ntp.CI_TabPageInfo.ntDataBase.GetConnectStatus() == ConnectionState.Open)) { continue; }

                                // DB切断
                                ntp.CI_TabPageInfo.ntDataBase.CloseDataBase();
                                // Every query tab with an open connection is closed and disposed
                                // only when the option to reconnect before each query reads as
                                // false.
                                ntp.CI_TabPageInfo.ntDataBase.Dispose();

                            }   // 参照したクエリタブに対しての処理おしまい

                        }   // セッション切断処理おしまい

                        // セッション、実行ボタン状態更新
                        SetToolStripSessionIcon();

                        // セッション、実行ボタン状態更新
                        SetToolStripSessionVisible();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged with this method's name and nothing else is reported.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_ヘルプ表示
        /// <summary>
        /// ヘルプ表示
        /// </summary>
        private void HelpDisp()
        {
            // Any failure to open the help is only logged.
            try
            {
                // Opens a fixed topic page inside the compiled help file, found through a relative
                // path.
                Help.ShowHelp(this, "Help\\SPD.chm", HelpNavigator.Topic, "/_RESOURCE/HELP0010000.html");

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_バージョン情報
        /// <summary>
        /// バージョン情報
        /// </summary>
        private void VersionInfo()
        {
            // Any failure while showing the dialog or checking the serial is only logged.
            try
            {
                // CheckSerial runs after the dialog has closed, still inside the using block.
                using (frmVersionInfo frm = new frmVersionInfo())
                {
                    // 表示位置
                    frm.StartPosition = FormStartPosition.CenterParent;

                    // 表示
                    frm.ShowDialog();

                    // シリアルチェック
                    CheckSerial();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the form carries on.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド_主データグリッドビューの結果コピー
        /// <summary>
        /// 主データグリッドビューの結果コピー
        /// </summary>
        /// <param name="ndgv">データグリッドビュー参照</param>
        /// <param name="HeaderCopy">true:ヘッダー付きコピー、false:ヘッダーなしコピー</param>
        private void DgvDataResultCopy(NtDataGridView ndgv, Boolean HeaderCopy)
        {
            // Exceptions from either copy path are only logged.
            try
            {
                // With no whole rows selected, Ctrl+C is pressed on the grid so its own copy
                // handling runs; selected rows go through the row copy with or without headers.
                if (ndgv == null || ndgv.SelectedRows.Count.Equals(0))
                {
                    // キーでダイレクトにコピー
                    ndgv?.PressKey(Keys.Control | Keys.C);
                }
                else
                {
                    // 行コピー
                    DataGridView_NodgvData_LineCopy(ndgv, HeaderCopy);
                }
            }
            catch (Exception ex)
            {
                // The copy failure is logged and nothing is shown to the user.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}

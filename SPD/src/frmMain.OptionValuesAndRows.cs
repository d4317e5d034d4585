/*
 * Applies saved option values to the query editor, the result and message controls, and the
 * table-data and table-design grids. It also pastes, deletes and copies grid rows, and finds tabs
 * that are already open. The option setters read font, colour, line-ending and highlighting
 * settings from the option objects and push them onto each control. They log and swallow any
 * exception, so a bad value stops only the settings after it in that method. Copy writes selected
 * rows as tab-separated text without the first two columns; paste reads that layout back, putting
 * a ROWID and a 0 in front of each line so the fields land from the third column. Paste and delete
 * save through NtDataBase.SetDataTable with the grid's SQL inside a transaction, and a progress
 * bar and status text are shown while they run and cleared in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NtCom;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using NtCom.NtControl.NtEditor.Highlighter;
using NtCom.NtControl.NtEditor.Document;
using NtCom.NtModule;
using NtCom.NtDataBase;

namespace SPD
{
    public partial class frmMain : Form
    {
        #region SetOptionValueQuery_Editor

        /// <summary>
        /// ｸｴﾘｴﾃﾞｨﾀ(NtEditor)情報設定
        /// </summary>
        /// <param name="nec"></param>
        private void SetOptionValueQuery_Editor(NtEditorControl nec)
        {
            // Settings are applied in order inside one try, so an unparsable number or colour
            // throws, is logged in the catch, and leaves every later setting on this editor
            // unchanged.
            try
            {
                nec.ShowsLineNumber = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorRowNumber);
                nec.ShowsHRuler = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorRuler);
                nec.DrawsSpace = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorSpaceHan);
                nec.DrawsFullWidthSpace = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorSpaceZen);
                nec.DrawsTab = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorTab);
                // int.Parse needs a plain integer string; "4" gives a tab width of 4, while an
                // empty or non-numeric value throws FormatException here.
                nec.TabWidth = int.Parse(XmlOptionInfo.Option_Info_QueryEditor.EditorTabNum);
                nec.DrawsEofMark = ntString.StringToBool(XmlOptionInfo.Option_Info_QueryEditor.EditorEof);
                // A value other than the three listed matches no case and leaves the editor's
                // current end-of-line code as it is.
                switch (XmlOptionInfo.Option_Info_QueryEditor.EditorNewLineCode)
                {
                    case "CrLf": nec.EndOfLineCode = EnumEndOfLineCode.CrLf; break;
                    case "Cr": nec.EndOfLineCode = EnumEndOfLineCode.Cr; break;
                    case "Lf": nec.EndOfLineCode = EnumEndOfLineCode.Lf; break;
                }
                // Runs the text already in the editor through ConvertNewLineCode with the newly
                // chosen ending and stores the result back; this comes after EndOfLineCode is set
                // so the new value is the one passed.
                nec.Text = ConvertNewLineCode(nec.Text, nec.EndOfLineCode);
                // The FontInfo starts from the editor's current font, so only name and size are
                // replaced; the size goes through int.Parse, so a value like "10.5" throws and
                // stops the remaining settings.
                FontInfo FontTmp = new FontInfo(nec.Font);
                FontTmp.Name = XmlOptionInfo.Option_Info_QueryEditor.EditorFontType;
                FontTmp.Size = int.Parse(XmlOptionInfo.Option_Info_QueryEditor.EditorFontSize);
                nec.FontInfo = FontTmp;
                // FromHtml takes a colour string such as "#FFFFFF"; an unrecognised string throws,
                // and the colours and highlighting after it are not set.
                nec.BackColor = ColorTranslator.FromHtml(XmlOptionInfo.Option_Info_QueryEditor.EditorBackColor);
                nec.ForeColor = ColorTranslator.FromHtml(XmlOptionInfo.Option_Info_QueryEditor.EditorForeColor);
                // Cleared first so that, with reserved-word use off, the editor ends up with no
                // highlighter rather than keeping one from an earlier call.
                nec.Highlighter = null;
                if (ntString.StringToBool(XmlData.Option_Info.Option_Info_QueryEditor.ReservedWordUse))
                {
                    // A fresh highlighter is built on each call, so entries removed from the
                    // options no longer appear in the editor.
                    KeywordHighlighter hl = new KeywordHighlighter();
                    // Each entry gets its own character class numbered 100 plus its index, so
                    // entry 0 is class 100 and entry 3 is class 103; that number ties the
                    // highlight rule to the colour stored for it in ColorScheme.
                    for (int i = 0; i < XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info.Count(); i++)
                    {
                        if (XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordName == "コメント" &&
                           XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordKind == "System")
                        {
                            hl.AddLineHighlight("--", (CharClass)(100 + (byte)i));
                            hl.AddEnclosure("/*", "*/", (CharClass)(100 + (byte)i));
                            nec.ColorScheme.SetColor((CharClass)(100 + (byte)i),
                                ColorTranslator.FromHtml(XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordColor), nec.BackColor);
                        }
                        else if (XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordName == "文字列" &&
                           XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordKind == "System")
                        {
                            // A System entry with this name marks text between single quotes with
                            // its class and colour.
                            hl.AddEnclosure("'", "'", (CharClass)(100 + (byte)i), true);
                            nec.ColorScheme.SetColor((CharClass)(100 + (byte)i),
                                ColorTranslator.FromHtml(XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordColor), nec.BackColor);
                        }
                        else
                        {
                            // An empty word list (frmOption stores it as null) registers nothing, so
                            // the class for that index is left without a color.
                            if (XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWords?.Count() > 0)
                            {
                                // Any other entry with at least one word has its words registered
                                // as one keyword set under its class, coloured with its own colour
                                // on the editor background.
                                hl.AddKeywordSet(XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWords, (CharClass)(100 + (byte)i), true);
                                nec.ColorScheme.SetColor((CharClass)(100 + (byte)i),
                                    ColorTranslator.FromHtml(XmlData.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info[i].ReservedWordColor), nec.BackColor);
                            }
                        }
                    }
                    // Attached only after every entry has been added, and only when reserved-word
                    // use is on.
                    nec.Highlighter = hl;
                }
                //デフォルト文字色
                nec.ColorScheme.SetColor(CharClass.Normal, nec.ForeColor, nec.BackColor);
            }
            catch (Exception ex)
            {
                // The exception is logged with the class and method name taken by reflection and
                // not rethrown, so callers carry on with whatever settings were applied before the
                // failure.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ｸｴﾘｴﾃﾞｨﾀ(NtDataGridView)情報設定
        /// </summary>
        /// <param name="ndgv"></param>
        private void SetOptionValueQuery_Editor(NtDataGridView ndgv)
        {
            try
            {
                // The Enter-moves-right flag is set before the font, so a bad font size leaves the
                // flag applied but the old font in place.
                ndgv.CI_EnterRightMove = ntString.StringToBool(XmlOptionInfo.Option_Info_SQLResult_Result.DataGridVewEnterRightMove);
                FontInfo FontTmp = new FontInfo(ndgv.Font);
                FontTmp.Name = XmlOptionInfo.Option_Info_SQLResult_Result.EditorFontType;
                FontTmp.Size = int.Parse(XmlOptionInfo.Option_Info_SQLResult_Result.EditorFontSize);
                ndgv.Font = (Font)FontTmp;
                // Row heights are recalculated after the font change so rows fit the new font
                // size.
                ndgv.AutoResizeRows();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// One clipboard line fills one row, starting at the first selected row; once a target lies
        /// past the table's last row, every remaining line is appended as a new row. Example: with
        /// rows 3 and 5 of a ten-row table selected and four clipboard lines, lines one and two go
        /// into rows 3 and 5 and pasting stops at the third. If the new row is selected instead,
        /// every line is appended.
        /// </summary>
        private void DataGridView_dgvData_LinePaste(NtDataGridView dgv)
        {
            try
            {
                string copiedStr = Clipboard.GetText();
                // With nothing on the clipboard the method returns at once; the finally block
                // still runs and clears the status bar.
                if (string.IsNullOrEmpty(copiedStr)) return;
                int currentCell_ColumnIndex = 0;
                int currentCell_RowIndex = 0;
                // Without a current cell the saved position stays 0,0, which the end of the method
                // treats as nothing to restore.
                if (dgv.CurrentCell != null)
                {
                    currentCell_ColumnIndex = dgv.CurrentCell.ColumnIndex;
                    currentCell_RowIndex = dgv.CurrentCell.RowIndex;
                }
                // CRLF is turned into LF first so it does not become two breaks when bare CR is
                // replaced next; a trailing line break yields an empty last element, which the
                // loop skips.
                copiedStr = copiedStr.Replace("\r\n", "\n");
                copiedStr = copiedStr.Replace('\r', '\n');
                string[] copiedRow = copiedStr.Split('\n');
                int copyRowIndex = 0;
                int rowIndex = 0;
                // copyFlg switches the loop into append mode once a target row index reaches the
                // end of the table, and nothing switches it back.
                bool copyFlg = false;
                BindingSource bi = (BindingSource)dgv.DataSource;
                // Edits go into a copy of the bound table, so the grid's own table is untouched
                // until the save succeeds; the casts require the grid to be bound through a
                // BindingSource over a DataTable.
                DataTable dataTable = ((DataTable)bi.DataSource).Copy();
                ArrayList alIndex = new ArrayList();
                foreach (DataGridViewRow dr in dgv.SelectedRows)
                {
                    alIndex.Add(dr.Index);
                }
                // Mono's SelectedRows leaves out the new row even when it is selected, so it is taken in here.
                if (dgv.AllowUserToAddRows && dgv.Rows[dgv.NewRowIndex].Selected && !alIndex.Contains(dgv.NewRowIndex))
                    alIndex.Add(dgv.NewRowIndex);
                // Selected rows come back in selection order, so they are sorted to paste top to
                // bottom. Each grid row then stands for its row in the table, which differs once the
                // grid is sorted or filtered; the new row stands for the table's end.
                alIndex.Sort();
                // Example: with the grid sorted so that grid row 0 shows table row 7, the entry 0
                // becomes 7; a selected new row becomes the row count, for example 10 for a
                // ten-row table.
                for (int i = 0; i < alIndex.Count; i++)
                    alIndex[i] = dgv.Rows[(int)alIndex[i]].IsNewRow ? dataTable.Rows.Count : ((DataTable)bi.DataSource).Rows.IndexOf(((DataRowView)dgv.Rows[(int)alIndex[i]].DataBoundItem).Row);
                DataRow newRow = null;
                // The bar counts every clipboard line, including empty ones that are skipped
                // without advancing it.
                toolStripProgressBar.Maximum = copiedRow.Count();
                toolStripProgressBar.Value = 0;
                toolStripProgressBar.Visible = true;
                toolStripStatusLabel.Text = "データ貼り付け中...";
                // DoEvents lets the status bar paint before the loop runs on the UI thread.
                Application.DoEvents();
                try
                {
                    foreach (string text in copiedRow)
                    {
                        // Outside append mode, pasting stops once every selected row has taken a
                        // line, so surplus lines are dropped.
                        if (alIndex.Count <= copyRowIndex && copyFlg.Equals(false)) break;
                        if (copyFlg.Equals(true))
                            rowIndex = dataTable.Rows.Count;
                        else
                            rowIndex = (int)alIndex[copyRowIndex];
                        // A target at or past the end of the table, such as the new row's index,
                        // turns on append mode for this line and every line after it.
                        if (!(dataTable.Rows.Count > rowIndex))
                            copyFlg = true;
                        if (copyFlg.Equals(true))
                            newRow = dataTable.NewRow();
                        else
                            newRow = dataTable.Rows[rowIndex];
                        // Skipped lines do not advance copyRowIndex, so the next non-empty line
                        // goes to the same target row; in append mode the row just created here is
                        // never added.
                        if (string.IsNullOrEmpty(text))
                            //無処理
                            continue;
                        // An appended row gets one more than the table's largest ROWID, or 0 for
                        // an empty table; with ROWIDs 1, 4 and 9 it gets 10, and since earlier
                        // appends are already in dataTable, further lines get 11, 12 and so on.
                        int newRowId = 0;
                        if (copyFlg.Equals(true))
                        {
                            if (dataTable.Rows.Count.Equals(0))
                                newRowId = 0;
                            else
                                newRowId = int.Parse(dataTable.Compute("MAX(ROWID)", "").ToString()) + 1;
                        }
                        else
                        {
                            try
                            {
                                // An existing row keeps its own ROWID, read from the first column.
                                newRowId = int.Parse(newRow[0].ToString());
                            }
                            catch (Exception ex)
                            {
                                //コピー行が新しい行で貼り付け先が新規行になっており、ROWIDが NULL になるため例外処理を入れる。
                                Console.WriteLine("デバッグメッセージ！");
                                Console.WriteLine(ex.Message);
                                Console.WriteLine(ex.StackTrace);
                                // If the first column cannot be parsed, the row gets a fresh id
                                // the same way an appended row does.
                                if (dataTable.Rows.Count.Equals(0))
                                    newRowId = 0;
                                else
                                    newRowId = int.Parse(dataTable.Compute("MAX(ROWID)", "").ToString()) + 1;
                            }
                        }
                        // Example: id 12 and line "a\tb" give "12\t0\ta\tb", so column 0 gets 12,
                        // column 1 gets 0, and columns 2 and 3 get a and b, matching the layout
                        // written by DataGridView_dgvData_LineCopy.
                        string strTmp = newRowId + "\t" + "0" + "\t" + text;
                        string[] copiedCell = strTmp.Split('\t');
                        for (int i = 0; i < dataTable.Columns.Count; i++)
                        {
                            // A line with fewer fields than columns leaves the later columns of an
                            // existing row as they were and those of a new row at their defaults;
                            // fields past the last column are ignored.
                            if (copiedCell.Count() == i) break;
                            newRow[i] = copiedCell[i];
                        }
                        if (copyFlg.Equals(true))
                            dataTable.Rows.Add(newRow);
                        copyRowIndex++;
                        toolStripProgressBar.Value += 1;
                    }
                    // The database path comes from the selected tab, so the grid passed in is
                    // expected to belong to that tab.
                    NtTabPage nt = (NtTabPage)ntTabMain.SelectedTab;
                    using (NtCom.NtDataBase.NtDataBase nDB = new NtCom.NtDataBase.NtDataBase(nt.CI_TabPageInfo.DBFullPath))
                    {
                        nDB.BeginTransaction();
                        // SetDataTable returning true triggers a rollback, and false a commit. After
                        // a rollback the grid keeps the table it showed, as nothing was stored.
                        if (nDB.SetDataTable(dgv.SQL, dataTable))
                        {
                            nDB.Rollback();
                            dataTable = (DataTable)bi.DataSource;
                        }
                        else
                            nDB.Commit();
                    }
                    // The grid is rebound to a new BindingSource over the saved or original table,
                    // which resets the current cell; it is then restored by its old column and row
                    // numbers unless both were 0.
                    dgv.dtData = dataTable;
                    BindingSource source = new BindingSource(dgv.dtData, null);
                    dgv.DataSource = source;
                    //最終カレントセルにフォーカス
                    if (currentCell_ColumnIndex != 0 || currentCell_RowIndex != 0)
                        dgv.CurrentCell = dgv[currentCell_ColumnIndex, currentCell_RowIndex];
                }
                catch (Exception ex)
                {
                    // Errors while pasting or saving are shown to the user in a dialog, and one
                    // thrown before the rebind leaves the grid on its previous source; errors
                    // before the inner try are only logged by the outer catch.
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    MessageBox.Show(this, string.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", ex.Message), "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Runs on every exit, including the early return for an empty clipboard, so the
                // progress bar and status text are hidden again.
                toolStripProgressBar.Visible = false;
                toolStripStatusLabel.Text = "";
            }
        }

        /// <summary>
        /// 選択行削除
        /// </summary>
        /// <param name="dgv"></param>
        private void DataGridView_dgvData_LineDelete(NtDataGridView dgv)
        {
            // Validation handlers are detached so deleting rows does not fire them, and the
            // finally block attaches them again even when an error occurs.
            dgv.RowValidating -= dgvData_RowValidating;
            dgv.RowValidated -= dgvData_RowValidated;
            // Layout is suspended during the deletes and resumed in the finally block.
            dgv.SuspendLayout();
            try
            {
                // The maximum counts all selected rows, including a selected new row, which the
                // query below leaves out.
                toolStripProgressBar.Maximum = dgv.SelectedRows.Count;
                toolStripProgressBar.Value = 0;
                toolStripProgressBar.Visible = true;
                toolStripStatusLabel.Text = "データ削除中...";
                Application.DoEvents();
                // The query is deferred: it is evaluated while the loop runs, taking each selected
                // data row's DataRow from its DataRowView.
                IEnumerable<DataRow> qs = from dataGridViewControlRow in dgv.SelectedRows
                                          .Cast<DataGridViewRow>()
                                          .Where(dgvr => !dgvr.IsNewRow)
                                          select ((DataRowView)dataGridViewControlRow.DataBoundItem).Row;
                foreach (DataRow row in qs)
                {
                    toolStripProgressBar.Value += 1;
                    // Delete marks the row in the bound table itself, with no copy, so these
                    // changes are what SetDataTable sees.
                    row.Delete();
                }
                //更新
                NtTabPage nt = (NtTabPage)ntTabMain.SelectedTab;
                using (NtCom.NtDataBase.NtDataBase nDB = new NtCom.NtDataBase.NtDataBase(nt.CI_TabPageInfo.DBFullPath))
                {
                    nDB.BeginTransaction();
                    BindingSource bi = (BindingSource)dgv.DataSource;
                    DataTable dataTable = (DataTable)bi.DataSource;
                    // As in paste, true from SetDataTable leads to Rollback and false to Commit;
                    // either way dtData is then set to the bound table.
                    if (nDB.SetDataTable(dgv.SQL, dataTable))
                        nDB.Rollback();
                    else
                        nDB.Commit();
                    dgv.dtData = dataTable;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                toolStripProgressBar.Visible = false;
                toolStripStatusLabel.Text = "";
                dgv.RowValidating += dgvData_RowValidating;
                dgv.RowValidated += dgvData_RowValidated;
                dgv.ResumeLayout();
            }
        }

        /// <summary>
        /// 選択行コピー
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="HeaderCopy"></param>
        private void DataGridView_dgvData_LineCopy(NtDataGridView dgv, bool HeaderCopy)
        {
            // Progress and status are shown before the try, and the finally block clears them.
            toolStripProgressBar.Maximum = dgv.SelectedRows.Count;
            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Visible = true;
            toolStripStatusLabel.Text = "データコピー中...";
            Application.DoEvents();
            try
            {
                // The new row is left out and rows are ordered by grid index, so the text follows
                // on-screen order rather than the order rows were selected in.
                IEnumerable<DataGridViewRow> qs = from dataGridViewControlRow in dgv.SelectedRows
                                              .Cast<DataGridViewRow>()
                                              .Where(q_dgvr => !q_dgvr.IsNewRow)
                                                  orderby dataGridViewControlRow.Index ascending
                                                  select dataGridViewControlRow;
                StringBuilder sb = new StringBuilder();
                //列見出しコピー
                if (HeaderCopy)
                {
                    //列見出しコピー
                    foreach (DataGridViewColumn dgvc in dgv.Columns)
                    {
                        // The first two columns are left out of the header line; the third column
                        // starts the line and each later column is preceded by a tab.
                        if (dgvc.Index.Equals(0) || dgvc.Index.Equals(1)) continue;
                        if (!dgvc.Index.Equals(2))
                            sb.Append('\t');
                        sb.Append(dgvc.HeaderCell.Value.ToString());
                    }
                    // Within the header branch the line ends with CRLF even when no rows follow.
                    sb.Append("\r\n");
                }
                bool copyFlg = false;
                //行コピー
                foreach (DataGridViewRow dgvr in qs)
                {
                    // CRLF goes between rows, not after the last one, so two rows give
                    // "a\tb\r\nc\td".
                    if (copyFlg)
                        sb.Append("\r\n");
                    else
                        copyFlg = true;
                    foreach (DataGridViewCell dgvc in dgvr.Cells)
                    {
                        // Same rule as the header: columns 0 and 1 are dropped and tabs separate
                        // the rest, so a row 5, 0, "x", "y" copies as "x\ty", which
                        // DataGridView_dgvData_LinePaste reads back by putting an id and 0 in
                        // front.
                        if (dgvc.ColumnIndex.Equals(0) || dgvc.ColumnIndex.Equals(1)) continue;
                        if (!dgvc.ColumnIndex.Equals(2))
                            sb.Append('\t');
                        //画像列の場合
                        if (dgvc.FormattedValueType.Name.Equals("Image"))
                        {
                            sb.Append("【Binary Data】");
                            continue;
                        }
                        // Null and DBNull values are written as empty fields, so every line keeps
                        // the same number of tab-separated fields.
                        if (dgvc == null || dgvc.Value == null || dgvc.Value == DBNull.Value)
                            sb.Append("");
                        else
                            sb.Append(dgvc.Value.ToString());
                    }
                    toolStripProgressBar.Value += 1;
                }
                // The whole text is put on the clipboard in one call after all rows are built.
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                toolStripProgressBar.Visible = false;
                toolStripStatusLabel.Text = "";
            }
        }

        /// <summary>
        /// 選択行コピー
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="HeaderCopy"></param>
        private void DataGridView_NodgvData_LineCopy(NtDataGridView dgv, bool HeaderCopy)
        {
            toolStripProgressBar.Maximum = dgv.SelectedRows.Count;
            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Visible = true;
            toolStripStatusLabel.Text = "データコピー中...";
            Application.DoEvents();
            try
            {
                // Unlike DataGridView_dgvData_LineCopy, the selection is not filtered for the new
                // row, and every column from index 0 is copied.
                IEnumerable<DataGridViewRow> qs = from dataGridViewControlRow in dgv.SelectedRows
                                              .Cast<DataGridViewRow>()
                                                  orderby dataGridViewControlRow.Index ascending
                                                  select dataGridViewControlRow;
                StringBuilder sb = new StringBuilder();
                //列見出しコピー
                if (HeaderCopy)
                {
                    //列見出しコピー
                    foreach (DataGridViewColumn dgvc in dgv.Columns)
                    {
                        // Every column is written here, the first without a leading tab.
                        if (!dgvc.Index.Equals(0))
                            sb.Append('\t');
                        sb.Append(dgvc.HeaderCell.Value.ToString());
                    }
                    sb.Append("\r\n");
                }
                bool copyFlg = false;
                //行コピー
                foreach (DataGridViewRow dgvr in qs)
                {
                    if (copyFlg)
                        sb.Append("\r\n");
                    else
                        copyFlg = true;
                    foreach (DataGridViewCell dgvc in dgvr.Cells)
                    {
                        // Cells are taken by position without checking visibility, so hidden
                        // columns are copied too.
                        if (!dgvc.ColumnIndex.Equals(0))
                            sb.Append('\t');
                        //画像列の場合
                        if (dgvc.FormattedValueType.Name.Equals("Image"))
                        {
                            sb.Append("【Binary Data】");
                            continue;
                        }
                        sb.Append(dgvc.Value.ToString());
                    }
                    toolStripProgressBar.Value += 1;
                }
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                toolStripProgressBar.Visible = false;
                toolStripStatusLabel.Text = "";
            }
        }

        /// <summary>
        /// SQL結果ﾒｯｾｰｼﾞ(テキストボックス)情報設定
        /// </summary>
        /// <param name="tb"></param>
        private void SetOptionValueQuery_Editor(TextBox tb)
        {
            try
            {
                // Only the font of the message text box is set from the SQL-result message
                // options; a non-integer size throws and the font stays as it was.
                FontInfo FontTmp = new FontInfo(tb.Font);
                FontTmp.Name = XmlOptionInfo.Option_Info_SQLResult_Message.EditorFontType;
                FontTmp.Size = int.Parse(XmlOptionInfo.Option_Info_SQLResult_Message.EditorFontSize);
                tb.Font = (Font)FontTmp;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region SetOptionValueTable

        /// <summary>
        /// テーブル → テーブルデータ情報設定
        /// </summary>
        private void SetOptionValueTable()
        {
            try
            {
                //テーブルタブページを指定
                IEnumerable<NtTabPage> TablesTabpages = from NtTabPage ntp in ntTabMain.TabPages.Cast<NtTabPage>()
                                                        where ntp.CI_TabPageInfo.NodeType.Equals(NtTreeView.NODE_TYPE.TABLE_NODE) ||
                                                              ntp.CI_TabPageInfo.NodeType.Equals(NtTreeView.NODE_TYPE.VIEW_NODE)
                                                        select ntp;
                // Every tab whose node type is a table or a view gets the table-data options on
                // both its data grid and its condition grid.
                foreach (var tp in TablesTabpages)
                {
                    //テーブルデータ情報
                    SetOptionValueTable_TableData_TableData(tp.CI_TabPageInfo.dgvData);
                    //テーブルデータ情報(抽出条件)
                    SetOptionValueTable_TableData_TableData(tp.CI_TabPageInfo.dgvCondition);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// テーブル情報設定(ｸｴﾘｴﾃﾞｨﾀ(NtDataGridView))
        /// </summary>
        /// <param name="ndgv"></param>
        private void SetOptionValueTable_TableData_TableData(NtDataGridView ndgv)
        {
            try
            {
                // Same steps as the SQL result grid setter, but reading the table-data options.
                ndgv.CI_EnterRightMove = ntString.StringToBool(XmlOptionInfo.Option_Info_TableData.DataGridVewEnterRightMove);
                FontInfo FontTmp = new FontInfo(ndgv.Font);
                FontTmp.Name = XmlOptionInfo.Option_Info_TableData.EditorFontType;
                FontTmp.Size = int.Parse(XmlOptionInfo.Option_Info_TableData.EditorFontSize);
                ndgv.Font = (Font)FontTmp;
                ndgv.AutoResizeRows();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region SetOptionValueDesign

        /// <summary>
        /// テーブル →テーブル設計情報設定
        /// </summary>
        private void SetOptionValueDesign()
        {
            try
            {
                //テーブルタブページを指定
                IEnumerable<NtTabPage> TablesDesignPages = from NtTabPage ntp in ntTabMain.TabPages.Cast<NtTabPage>()
                                                           where ntp.CI_TabPageInfo.NodeType.Equals(NtTreeView.NODE_TYPE.TABLE_DESIGN)
                                                           select ntp;
                // Only table design tabs are picked, and each one's data grid gets the design
                // options.
                foreach (var tp in TablesDesignPages)
                {
                    //テーブル設計情報設定
                    SetOptionValueDesign(tp.CI_TabPageInfo.dgvData);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// テーブル設計情報設定(ｸｴﾘｴﾃﾞｨﾀ(NtDataGridView))
        /// </summary>
        /// <param name="ndgv"></param>
        private void SetOptionValueDesign(NtDataGridView ndgv)
        {
            try
            {
                // Uses the table-design options; otherwise the steps match the other grid setters.
                ndgv.CI_EnterRightMove = ntString.StringToBool(XmlOptionInfo.Option_Info_TableDesign.DataGridVewEnterRightMove);
                FontInfo FontTmp = new FontInfo(ndgv.Font);
                FontTmp.Name = XmlOptionInfo.Option_Info_TableDesign.EditorFontType;
                FontTmp.Size = int.Parse(XmlOptionInfo.Option_Info_TableDesign.EditorFontSize);
                ndgv.Font = (Font)FontTmp;
                ndgv.AutoResizeRows();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        /// <summary>
        /// 既に エクスプローラー に同じタブ名があるかチェック
        /// </summary>
        /// <param name="strTabName"></param>
        /// <param name="nt"></param>
        /// <param name="blnSelectTab">Fromでバインドしているタブの情報にフォーカス移動</param>
        /// <returns></returns>
        private bool CheckSameTabName(string strTabName, NtTreeView.NODE_TYPE nt, bool blnSelectTab)
        {
            // Starts false, so when the loop throws, the error is logged and the method reports
            // that no tab was found.
            bool blnWkRet = false;
            try
            {
                int intIndex = 0;
                foreach (NtTabPage ntp in ntTabMain.TabPages)
                {
                    // A tab matches only when both its caption and its node type equal the
                    // arguments, so the same name under another node type does not count; the
                    // first match ends the search.
                    if (ntp.Text.Equals(strTabName) && ntp.CI_TabPageInfo.NodeType.Equals(nt))
                    {
                        blnWkRet = true;
                        // intIndex counts the tabs walked so far, so it equals the matched tab's
                        // position when selection is requested.
                        if (blnSelectTab)
                            ntTabMain.SelectedIndex = intIndex;
                        break;
                    }
                    intIndex++;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            return blnWkRet;
        }

        /// <summary>
        /// 既に エクスプローラー に同じﾌﾙﾊﾟｽがあるかチェック
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="blnSelectTab"></param>
        /// <returns></returns>
        private bool CheckSameFullPath(string strFilePath, bool blnSelectTab)
        {
            // Starts false, so a logged failure reports that no tab was found.
            bool blnWkRet = false;
            try
            {
                int intIndex = 0;
                foreach (NtTabPage ntp in ntTabMain.TabPages)
                {
                    // Only query tabs are checked, and their SQL file path must equal the argument
                    // exactly as a string, with case and separators as written.
                    if (ntp.CI_TabPageInfo.NodeType.Equals(NtTreeView.NODE_TYPE.QUERY) && ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath.Equals(strFilePath))
                    {
                        blnWkRet = true;
                        // The tab is selected only when asked; otherwise the method just reports
                        // whether it is open.
                        if (blnSelectTab)
                            ntTabMain.SelectedIndex = intIndex;
                        break;
                    }
                    intIndex++;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            return blnWkRet;
        }
    }
}

/*
 * Runs SQL from the query tab that is selected, formats that tab's SQL text, and closes that tab's
 * database session, all on the main form. QueryExecute takes the editor's selected text, or all of
 * it, and runs it against the database chosen in the toolbar combo box. It then rebuilds the
 * result tabs: one grid per result set, then a message tab with the timing, the row count or the
 * errors. The tab's TAB_PAGE_INFO holds the connection, and the ExecuteSessionConnect option
 * decides whether that connection stays open between runs or is closed after each one.
 * QuerySessionCutting closes that same connection on request, and QueryIndent replaces the editor
 * text with a formatted version while most of the window is disabled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;

using NtCom;
using NtCom.NtModule;
using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtDataBase;

namespace SPD
{
    public partial class frmMain : Form
	{
		/// <summary>
		/// Stops quietly unless a query tab is selected, its SQL is not blank and a database is
		/// chosen. Failures inside the run are shown to the user and send focus back to the editor.
		/// Failures outside it are only logged.
		/// </summary>
		private void QueryExecute()
		{
            try
            {
                if (ntTabMain.SelectedTab == null) { return; }
                NtTabPage ntTabPage = (NtTabPage)ntTabMain.SelectedTab;
                if (ntTabPage.CI_TabPageInfo.NodeType != NtTreeView.NODE_TYPE.QUERY)
                { return; };

                // A non-empty selection wins over the whole editor text, so a user can run one
                // statement out of a longer script.
                string sqlText = ntTabPage.CI_TabPageInfo.nteQueryEditor.Text;
                if (!string.IsNullOrEmpty(ntTabPage.CI_TabPageInfo.nteQueryEditor.GetSelectedText()))
                {
                    sqlText = ntTabPage.CI_TabPageInfo.nteQueryEditor.GetSelectedText();
                }

                // Blank or whitespace-only SQL does nothing, and no result tabs are cleared.
                if (string.IsNullOrEmpty(sqlText.Trim()))
                { return; };

                // The combo box's SelectedValue is the database path that is compared with
                // conSqlPath and stored in DBFullPath below.
                if (this.toolStripQuery_Cmb.ComboBox.SelectedValue == null)
                {
                    MessageBox.Show("実行するデータベースが選択されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                NtTabPage.TAB_PAGE_INFO tabPageInfo = ntTabPage.CI_TabPageInfo;

                #region ---------- データベースへの接続 ----------

                // With session connect on, an open connection to the same path is kept and reused.
                // If the combo box now names another path, the old connection is closed and
                // disposed so that the check at the start of the run builds a new one.
                if (ntString.StringToBool(this.XmlData.Option_Info.Option_Info_QueryExecute.ExecuteSessionConnect))
                {
                    if (tabPageInfo.ntDataBase != null)
                    {
                        if (tabPageInfo.ntDataBase.GetConnectStatus() == ConnectionState.Open)
                        {
                            if (tabPageInfo.ntDataBase.conSqlPath != this.toolStripQuery_Cmb.ComboBox.SelectedValue.ToString())
                            {
                                tabPageInfo.ntDataBase.CloseDataBase();
                                tabPageInfo.ntDataBase.Dispose();
                            }
                        }
                    }
                }

                // The path is stored even when the connection is kept, so DBFullPath always
                // matches the database chosen for this run.
                tabPageInfo.DBFullPath = this.toolStripQuery_Cmb.ComboBox.SelectedValue.ToString();

                #endregion ---------- データベースへの接続 ----------

                bool isErrExecute = false;
                try
                {
                    #region ---------- 実行 ----------

                    // A new NtDataBase is built when the tab has none or its status is not Open.
                    // With session connect on, an open connection to the same path is reused here.
                    if (tabPageInfo.ntDataBase == null || tabPageInfo.ntDataBase.GetConnectStatus() != ConnectionState.Open)
                    {
                        tabPageInfo.ntDataBase = new NtDataBase(tabPageInfo.DBFullPath);
                    }
                    Exception exception = new Exception();
                    NtDataReader ntReader = new NtDataReader();
                    // Only the ExecuteReader call is timed. Loading the rows into grids later is
                    // not part of the time shown.
                    DateTime st = DateTime.Now;
                    ntReader = tabPageInfo.ntDataBase.ExecuteReader(sqlText, ref isErrExecute, ref exception);
                    TimeSpan ts = DateTime.Now - st;

                    // Results from the previous run are removed and disposed before any new tab
                    // is added, whether the run failed or succeeded.
                    TabPage[] oldPages = tabPageInfo.ntcResult.TabPages.Cast<TabPage>().ToArray();
                    tabPageInfo.ntcResult.TabPages.Clear();
                    foreach (TabPage oldPage in oldPages) { oldPage.Dispose(); }
                    // isErrExecute is set by ExecuteReader through ref, and exception then carries
                    // the message shown in red.
                    if (isErrExecute == true)
                    {
                        #region ---------- エラーメッセージ ----------

                        NtTabPage newNtTabPage = new NtTabPage();
                        newNtTabPage.Text = "メッセージ";
                        tabPageInfo.txtResult = new TextBox();
                        tabPageInfo.txtResult.ContextMenuStrip = this.menuTxtResult;
                        tabPageInfo.txtResult.MouseDown += this.txt_MouseDown;
                        tabPageInfo.txtResult.Enter += this.txtResult_Enter;
                        // txt and tabPageInfo.txtResult are the same TextBox, so the message text
                        // stays reachable from the tab info after this method returns.
                        TextBox txt = tabPageInfo.txtResult;
                        txt.ForeColor = Color.Red;
                        txt.BackColor = SystemValue.NoInputBackColor;
                        txt.Dock = DockStyle.Fill;
                        txt.Multiline = true;
                        txt.ReadOnly = true;
                        txt.ScrollBars = ScrollBars.Both;
                        txt.Text = exception.Message;
                        txt.SelectionStart = 0;
                        txt.SelectionLength = 0;
                        SetOptionValueQuery_Editor(txt);
                        newNtTabPage.Controls.Add(txt);
                        tabPageInfo.ntcResult.TabPages.Add(newNtTabPage);

                        #endregion ---------- エラーメッセージ ----------
                    }
                    else
                    {
                        // isErrorDataResult and errorMessage collect failures from single result
                        // sets, so one bad set does not stop the sets after it from showing.
                        bool isErrorDataResult = false;
                        int tabCounter = 0;
                        string errorMessage = string.Empty;
                        NtTabPage messageTabPage = null;

                        #region ---------- データ出力 ----------
                        // Walks every result set the SQL returns. DataTable.Load moves the reader
                        // on to the next set and closes it after the last one, which ends the loop
                        // at the IsClosed check. A set with no columns, such as one from an
                        // INSERT, is skipped with NextResult instead.
                        do
                        {
                            // A set counts as data when it has rows or at least one column, so a
                            // SELECT that matches nothing still gets an empty grid with its column
                            // headers.
                            if (ntReader.HasRows || !ntReader.SqlReader.FieldCount.Equals(0))
                            {
                                #region ---------- データ結果 ----------

                                NtDataGridView ntDataGridView = new NtDataGridView();
                                ntDataGridView.ReadOnly = true;
                                ntDataGridView.AllowUserToAddRows = false;
                                ntDataGridView.AllowUserToDeleteRows = false;
                                ntDataGridView.AllowUserToResizeColumns = true;
                                ntDataGridView.AllowUserToResizeRows = true;
                                ntDataGridView.Dock = DockStyle.Fill;
                                ntDataGridView.DefaultCellStyle.BackColor = SystemValue.NoInputBackColor;
                                ntDataGridView.ScrollBars = ScrollBars.Both;
                                ntDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                                ntDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                                ntDataGridView.ContextMenuStrip = this.menuDgvDataResult;
                                ntDataGridView.CellDoubleClick += this.dgvDataResult_CellDoubleClick;
                                ntDataGridView.CellPainting += this.dgvDataResult_CellPainting;
                                ntDataGridView.DataError += this.dgvDataResult_DataError;
                                ntDataGridView.CellFormatting += this.dgvDataResult_CellFormatting;
                                ntDataGridView.BindingContextChanged += this.dgvResult_BindingContextChanged;
                                ntDataGridView.KeyDown += this.dgvResult_KeyDown;
                                ntDataGridView.MouseDown += this.dgv_MouseDown;
                                ntDataGridView.Enter += this.dgvResult_Enter;
                                SetOptionValueQuery_Editor(ntDataGridView);

                                try
                                {
                                    DataSet ds = new DataSet();
                                    DataTable dt = new DataTable();
                                    ds.Tables.Add(dt);
                                    // Constraints are not enforced while loading, so rows that
                                    // break keys or uniqueness taken from the schema still load as
                                    // plain results.
                                    ds.EnforceConstraints = false;
                                    ds.Tables[0].Load(ntReader.SqlReader);
                                    BindingSource bs = new BindingSource(ds.Tables[0], null);

                                    ntDataGridView.DataSource = bs;
                                    messageTabPage = new NtTabPage();
                                    // Tabs are numbered from zero in the order the sets come back,
                                    // for example 結果[0] and 結果[1] for two SELECTs.
                                    messageTabPage.Text = "結果[" + tabCounter + "]";
                                    tabPageInfo.ntcResult.TabPages.Add(messageTabPage);
                                    messageTabPage.Controls.Add(ntDataGridView);

                                    // The counter only goes up after a set has loaded, so a set
                                    // that fails takes no number and the next grid gets the same
                                    // index.
                                    ++tabCounter;
                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine("デバッグメッセージ！");
                                    System.Console.WriteLine(ex.Message);
                                    System.Console.WriteLine(ex.StackTrace);
                                    // The error text is gathered rather than shown at once, so it
                                    // ends up in the message tab together with the timing.
                                    isErrorDataResult = true;
                                    errorMessage += ex.Message + "\r\n";
                                }

                                #endregion ---------- データ結果 ----------
                            }
                            else
                            {
                                // SQLの実行が挿入などの場合
                                if (!ntReader.SqlReader.NextResult()) { break; }
                            }

                            if (ntReader.SqlReader.IsClosed) { break; }
                        } while (true == true);

                        #endregion ---------- データ出力 ----------

                        #region ---------- メッセージ ----------

                        // The message tab is always added after the grids, so it is the last tab.
                        NtTabPage newNtTabPage = new NtTabPage();
                        newNtTabPage.Text = "メッセージ";
                        tabPageInfo.txtResult = new TextBox();
                        tabPageInfo.txtResult.ContextMenuStrip = this.menuTxtResult;
                        tabPageInfo.txtResult.MouseDown += this.txt_MouseDown;
                        tabPageInfo.txtResult.Enter += this.txtResult_Enter;
                        TextBox txt = tabPageInfo.txtResult;
                        txt.ForeColor = Color.Black;
                        txt.BackColor = SystemValue.NoInputBackColor;
                        txt.Dock = DockStyle.Fill;
                        txt.Multiline = true;
                        txt.ReadOnly = true;
                        SetOptionValueQuery_Editor(txt);
                        newNtTabPage.Controls.Add(txt);
                        tabPageInfo.ntcResult.TabPages.Add(newNtTabPage);

                        StringBuilder msg = new StringBuilder();
                        string MillisecondeName = string.Empty;

                        #region ---------- 実行時間 ----------

                        // The whole duration in milliseconds. A value of 0 is labelled as
                        // "or less" because the clock did not resolve it.
                        if ((int)ts.TotalMilliseconds == 0) { MillisecondeName = "以下"; }
                        msg.AppendLine("実行時間：" + (int)ts.TotalMilliseconds + "ミリ秒" + MillisecondeName);
                        msg.AppendLine("--------------------------------------------------");
                        #endregion ---------- 実行時間 ----------

                        #region ---------- メッセージ表示 ----------

                        if (isErrorDataResult)
                        {
                            // When any result set failed, the message tab, which is the last one,
                            // is selected so that the error text is seen first.
                            tabPageInfo.ntcResult.SelectedIndex = tabPageInfo.ntcResult.TabPages.Count - 1;
                            msg.AppendLine("エラー内容：");
                            msg.AppendLine(errorMessage);
                        }
                        else
                        {
                            // RecordsAffected is read after the loop, when the reader has moved
                            // past every result set. Zero (or -1 for a plain SELECT) prints no
                            // row-count line.
                            if (ntReader.SqlReader.RecordsAffected > 0)
                            {
                                msg.AppendLine("処理件数:" + ntReader.SqlReader.RecordsAffected + "件が処理されました。");
                                msg.AppendLine("--------------------------------------------------");
                            }
                        }
                        txt.Text = msg.ToString();
                        txt.SelectionStart = 0;
                        txt.SelectionLength = 0;

                        #endregion ---------- メッセージ表示 ----------

                        #endregion ---------- メッセージ ----------
                    }

                    #endregion ---------- 実行 ----------
                }
                catch (Exception e)
                {
                    NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, e);
                    // A connection or run that threw (a database file that cannot be opened) is
                    // reported, and the focus goes back to the editor as after a failed run.
                    MessageBox.Show(string.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", e.Message), "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting the flag here makes the focus step below go back to the editor, the
                    // same as when ExecuteReader reports an error.
                    isErrExecute = true;
                }
                finally
                {
                    #region ---------- データベースの切断 ----------

                    // With session connect off, the connection is closed after every run,
                    // including one that threw; one that could not be made is null.
                    if (!ntString.StringToBool(XmlData.Option_Info.Option_Info_QueryExecute.ExecuteSessionConnect))
                    {
                        if (tabPageInfo.ntDataBase != null && tabPageInfo.ntDataBase.GetConnectStatus() == ConnectionState.Open)
                        {
                            tabPageInfo.ntDataBase.CloseDataBase();
                            tabPageInfo.ntDataBase.Dispose();
                        }
                    }
                    #endregion ---------- データベースの切断 ----------
                }


                // The result panel is shown again in case it was collapsed, and then the split is
                // animated open.
                tabPageInfo.splitContainer.Panel2Collapsed = false;
                SplitContainerPanel2Animation(tabPageInfo.splitContainer);


                // Writes the working tabPageInfo, with its connection, path and new result
                // controls, back to the page.
                ntTabPage.CI_TabPageInfo = tabPageInfo;

                #region ---------- SQLエディタ または 実行結果にフォーカス ----------

                if (isErrExecute == true)
                {
                    tabPageInfo.nteQueryEditor.Focus();
                }
                else
                {
                    // Focus goes to the first control of the selected result tab, which is a grid
                    // or the message TextBox.
                    ntTabPage.CI_TabPageInfo.ntcResult.SelectedTab.Controls[0].Focus();
                }
                #endregion ---------- SQLエディタ または 実行結果にフォーカス ----------

                // Called after the connection may have been opened, kept or closed, so the toolbar
                // session icon can follow its state.
                this.SetToolStripSessionIcon();
            }
            catch (Exception e)
            {
                // Failures outside the run, such as a cast or a focus call, are only logged and
                // show nothing to the user.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }

        /// <summary>
        /// Replaces the whole editor text of the selected query tab with its formatted form. The
        /// window is locked while this runs and unlocked in finally.
        /// </summary>
        private void QueryIndent()
        {
            Control c = null;
            try
            {
                #region ---------- コントロールのロック ----------
                // Disables every control in the five tool strip panels except the one named
                // statusStrip, so the progress bar and status label passed to Format still update.
                foreach (Control ctrl in this.toolStripContainer1.ContentPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = false; } }
                foreach (Control ctrl in this.toolStripContainer1.TopToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = false; } }
                foreach (Control ctrl in this.toolStripContainer1.LeftToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = false; } }
                foreach (Control ctrl in this.toolStripContainer1.RightToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = false; } }
                foreach (Control ctrl in this.toolStripContainer1.BottomToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = false; } }
                #endregion ---------- コントロールのロック ----------

                // These returns come after the lock, and finally still runs on return, so the
                // window is always unlocked again.
                if (ntTabMain.SelectedTab == null) { return; }
                NtTabPage ntTabPage = (NtTabPage)ntTabMain.SelectedTab;
                if (ntTabPage.CI_TabPageInfo.NodeType != NtTreeView.NODE_TYPE.QUERY) { return; }

                // The format rule and the SqlFormat are rebuilt from the options on each call, so
                // changed option values take effect on the next format.
                this.sqlFormatRule = NtCom.NtModule.SqlFormatRuleSettings.XML_Option_Info_SqlIndentTOSqlFormatRule(this.XmlData.Option_Info);
                this.sqlFormat = new NtCom.NtModule.SqlFormat(sqlFormatRule, this.XmlData.Option_Info.Option_Info_QueryEditor);

                // The selection is ignored here, unlike in QueryExecute, and the whole text is
                // formatted and written back.
                ntTabPage.CI_TabPageInfo.nteQueryEditor.Text = sqlFormat.Format(ntTabPage.CI_TabPageInfo.nteQueryEditor.Text, this.toolStripProgressBar, this.toolStripStatusLabel);
            }
            catch (Exception e)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, e);
            }
            finally
            {
                #region ---------- コントロールのロック解除 ----------
                // Every control skipped earlier is now enabled as well, whatever state it had
                // before the lock.
                foreach (Control ctrl in this.toolStripContainer1.ContentPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = true; } }
                foreach (Control ctrl in this.toolStripContainer1.TopToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = true; } }
                foreach (Control ctrl in this.toolStripContainer1.LeftToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = true; } }
                foreach (Control ctrl in this.toolStripContainer1.RightToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = true; } }
                foreach (Control ctrl in this.toolStripContainer1.BottomToolStripPanel.Controls)
                { c = ctrl; if (c.Name != "statusStrip") { c.Enabled = true; } }
                #endregion ---------- コントロールのロック解除 ----------

                // Clears whatever Format left in the status label. DoEvents then lets the window
                // repaint its unlocked controls at once.
                this.toolStripStatusLabel.Text = "";
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Closes the selected query tab's connection after the user confirms, then refreshes the
        /// session icon.
        /// </summary>
        private void QuerySessionCutting()
        {
            try
            {
                // Button2 makes No the default, so pressing Enter does not cut the session. The
                // question comes before any tab check.
                DialogResult result = MessageBox.Show("セッションを切断します。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.No) { return; }

                if (ntTabMain.SelectedTab == null) { return; }
                NtTabPage ntTabPage = (NtTabPage)ntTabMain.SelectedTab;
                if (ntTabPage.CI_TabPageInfo.NodeType != NtTreeView.NODE_TYPE.QUERY) { return; }

                // Nothing happens when the tab has no connection or it is not open, and the icon
                // is not refreshed either.
                if (ntTabPage.CI_TabPageInfo.ntDataBase == null) { return; }
                if (ntTabPage.CI_TabPageInfo.ntDataBase.GetConnectStatus() != ConnectionState.Open) { return; }

                // The reference stays set after closing. The next QueryExecute then decides
                // through its null-or-not-Open check whether to build a new connection.
                ntTabPage.CI_TabPageInfo.ntDataBase.CloseDataBase();
                ntTabPage.CI_TabPageInfo.ntDataBase.Dispose();

                this.SetToolStripSessionIcon();
            }
            catch (Exception e)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }
	}
}

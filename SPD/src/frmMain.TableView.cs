/*
 * Handles tree-menu commands for tables and views in an SQLite database: opening data tabs,
 * opening a table design tab, dropping tables and views, and filling the query editor with a
 * CREATE VIEW template or a DROP-and-recreate script for an existing view. Most handlers follow
 * the same path. They start from treeView.SelectedNode and find the database-file node above it,
 * which supplies CI_DBFullPath and CI_DBAlias. They open an NtDataBase on that path, confirm the
 * object still exists, then build an NtTabPage whose TAB_PAGE_INFO carries the type, path, alias
 * and name before it is added to ntTabMain and selected. The handlers share toolStripStatusLabel,
 * which each sets and clears around its work, and AddTabViewInfo raises the shared TabCreateNoProc
 * flag while it builds controls. Exceptions are logged through NtLog and not shown to the user.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Data.SQLite;

using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtDataBase;
using NtCom.NtModule;
using System.Drawing.Imaging;

#pragma warning disable 1591

namespace SPD
{
    public partial class frmMain : Form
    {
        // ツリーメニュー処理
        #region テーブル関連処理

        /// <summary>
        /// テーブルデータ表示
        /// </summary>
        private void TableDataOpen()
        {
            // The status text is set and Application.DoEvents is called so the label repaints
            // before the open starts, because the work below runs on the UI thread and would
            // otherwise block the repaint.
            toolStripStatusLabel.Text = ""+ "テーブルデータを開いています...";
            Application.DoEvents();
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // テーブル名を取得する
                bool blnParam = false;
                // GetNodeUp climbs from the selected table node to its DBFILE ancestor; that
                // ancestor, not the table node, holds the file path and alias used for the
                // connection and the caption.
                NtTreeNode objNodeUp = GetNodeUp(objTreeNode, NtTreeView.NODE_TYPE.DBFILE, out blnParam);
                // テーブルが削除されていないか確認する
                using (NtDataBase objNtDataBase = new NtDataBase(objNodeUp.CI_DBFullPath))
                {
                    // The check runs against the database file rather than the tree, so a node
                    // whose table no longer exists ends here with an error box; the using block
                    // closes this connection before any tab is built.
                    if (objNtDataBase.chkTableExist(objTreeNode.CI_NodeObjectName) == false)
                    {
                        // テーブルなし終了
                        MessageBox.Show ("テーブルが存在しないため処理を終了します。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning inside try still runs the finally block, so the status label
                        // is cleared on this early exit too.
                        return;
                    }
                }
                // The caption is alias, colon, table name, for example alias main and table users
                // give "main:users". The data tab and the design tab of one table get the same
                // caption, so CheckSameTabName tells them apart by the node type passed with it.
                string strCaption = objNodeUp.CI_DBAlias + ":" + objTreeNode.CI_NodeObjectName;
                // テーブル名の場合
                if (objTreeNode.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_NODE)
                {


                    // 同名タブ有無を確認する
                    if (CheckSameTabName(strCaption, NtTreeView.NODE_TYPE.TABLE_NODE, true) == true)
                    {
                        // A matching tab already exists, so no second tab is created for the same
                        // table data.
                        return;
                    }
                    // タブページを作成（テーブルデータ）
                    NtTabPage objTab = new NtTabPage(strCaption);

                    // SQLITE_SEQUENCEだったら、違う種類のアイコンを特定する
                    if (CheckSQLITE_SEQUENCE(objTreeNode.CI_NodeObjectName) == true)
                    {
                        // Only the icon index differs for the sequence table (5 instead of 1); the
                        // rest of the tab is built the same way.
                        objTab.ImageIndex = 5;
                    }
                    else
                    {
                        objTab.ImageIndex = 1;
                    }
                    // 各タブの情報を作成し、保存する
                    NtTabPage.TAB_PAGE_INFO stuTPInfo = new NtTabPage.TAB_PAGE_INFO();
                    // The info records what the tab shows: node type TABLE_NODE, database path,
                    // alias and table name, all copied from the tree nodes found above.
                    stuTPInfo.NodeType = objTreeNode.CI_NodeType;
                    stuTPInfo.DBFullPath = objNodeUp.CI_DBFullPath;
                    stuTPInfo.DBAlias = objNodeUp.CI_DBAlias;
                    stuTPInfo.NodeObjectName = objTreeNode.CI_NodeObjectName;
                    // The info is attached before AddTabTableInfo because that method receives
                    // only the tab page and must read everything from it.
                    objTab.CI_TabPageInfo = stuTPInfo;
                    // テーブルデータ表示
                    AddTabTableInfo(objTab);

                    // The tab control is hidden while the page is inserted and shown again right
                    // after, so the insertion is not drawn step by step.
                    ntTabMain.Visible = false;
                    // テーブル追加
                    ntTabMain.TabPages.Add(objTab);
                    ntTabMain.Visible = true;

                    // 同じタブを選択した場合に、再度呼び出せるようにとりあえず -1 を代入して、tabpages の画面を初期化して再表示させる。
                    ntTabMain.SelectedIndex = -1;
                    // Add appends, so the new tab is always the last one; assigning -1 first makes
                    // this assignment a real change even when the last index was already selected.
                    ntTabMain.SelectedIndex = ntTabMain.TabPages.Count - 1;
                    // フォーカスを移す
                    if (objTab.CI_TabPageInfo.dgvData != null)
                    { objTab.CI_TabPageInfo.dgvData.Focus(); }
                }
            }
            catch (Exception ex)
            {
                // The class and method names come from reflection, so the log entry names frmMain
                // and TableDataOpen; the exception is swallowed after logging.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the status label never
                // keeps the "opening" message.
                toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        /// <summary>
        /// テーブル変更
        /// </summary>
        private void TableMod()
        {
            // Same status-then-DoEvents pattern as TableDataOpen, so the message shows before the
            // design tab is built.
            toolStripStatusLabel.Text = ""+ "テーブル変更画面を開いています...";
            Application.DoEvents();
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // テーブル名を取得する
                bool blnParam = false;
                // The DBFILE ancestor supplies the path and alias; its found flag is not consulted
                // in this method.
                NtTreeNode objNodeUp = GetNodeUp(objTreeNode, NtTreeView.NODE_TYPE.DBFILE, out blnParam);
                // テーブルが削除されていないか確認する
                using (NtDataBase objNtDataBase = new NtDataBase(objNodeUp.CI_DBFullPath))
                {
                    // The existence check comes before any tab work, so a table that is no longer
                    // in the file gets an error box and no design tab.
                    if (objNtDataBase.chkTableExist(objTreeNode.CI_NodeObjectName) == false)
                    {
                        // テーブルなし終了
                        MessageBox.Show ("テーブルが存在しないため処理を終了します。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Same "alias:table" caption as the data tab, for example "main:users".
                string strCaption = objNodeUp.CI_DBAlias + ":" + objTreeNode.CI_NodeObjectName;
                // テーブル名の場合
                if (objTreeNode.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_NODE)
                {
                    // 同名タブ有無を確認する
                    if (CheckSameTabName(strCaption, NtTreeView.NODE_TYPE.TABLE_DESIGN, true) == true)
                    {
                        return;
                    }
                    // タブページを作成（テーブルデザイン）
                    NtTabPage objTab = new NtTabPage(strCaption);
                    // Icon index 2 separates design tabs from table data tabs (1 or 5) and view
                    // data tabs (4).
                    objTab.ImageIndex = 2;

                    // 各タブの情報を作成し、保存する
                    NtTabPage.TAB_PAGE_INFO stuTPInfo = new NtTabPage.TAB_PAGE_INFO();
                    // The stored type is TABLE_DESIGN, not the node's own TABLE_NODE type, which
                    // marks this tab as a design tab rather than a data tab.
                    stuTPInfo.NodeType = NtTreeView.NODE_TYPE.TABLE_DESIGN;
                    stuTPInfo.DBFullPath = objNodeUp.CI_DBFullPath;
                    stuTPInfo.DBAlias = objNodeUp.CI_DBAlias;
                    stuTPInfo.NodeObjectName = objTreeNode.CI_NodeObjectName;
                    // Unlike the data tab, the design tab keeps a reference to its tree node as
                    // well as the name.
                    stuTPInfo.NtTreeNode = objTreeNode;

                    // Attached before AddTabDesign, which receives only the tab page.
                    objTab.CI_TabPageInfo = stuTPInfo;
                    // テーブルデザイン表示
                    AddTabDesign(objTab);
                    // blnIsNew is set to false after AddTabDesign has created dgvData, marking the
                    // grid as editing an existing table. If dgvData were null here, the exception
                    // would be caught and logged and the tab would not be added.
                    objTab.CI_TabPageInfo.dgvData.blnIsNew = false;

                    // テーブル追加
                    ntTabMain.TabPages.Add(objTab);
                    // 同じタブを選択した場合に、再度呼び出せるようにとりあえず -1 を代入して、tabpages の画面を初期化して再表示させる。
                    ntTabMain.SelectedIndex = -1;
                    // Forces a selection change onto the newly appended last tab, as in
                    // TableDataOpen.
                    ntTabMain.SelectedIndex = ntTabMain.TabPages.Count - 1;
                    // フォーカスを移す
                    if (objTab.CI_TabPageInfo.dgvData != null)
                    { objTab.CI_TabPageInfo.dgvData.Focus(); }
                }
            }
            catch (Exception ex)
            {
                // Logs with class and method name; no message is shown to the user.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Clears the status label on every exit, including the early returns.
                toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        /// <summary>
        /// テーブル削除
        /// </summary>
        private void TableDel()
        {
            // The status is shown before the node type check, so even a non-table selection
            // briefly sets it; the finally block clears it.
            toolStripStatusLabel.Text = ""+ "テーブルの削除中...";
            Application.DoEvents();
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // テーブルであるか確認する
                if (objTreeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE)
                {
                    // テーブルでない場合は終了
                    return;
                }
                // テーブル名を取得する
                bool blnParam = false;
                // The DBFILE ancestor gives the file path and is also the root searched below for
                // this table's index and trigger nodes.
                NtTreeNode objNodeUp = GetNodeUp(objTreeNode, NtTreeView.NODE_TYPE.DBFILE, out blnParam);
                // テーブルが削除されていないか確認する
                using (NtDataBase objNtDataBase = new NtDataBase(objNodeUp.CI_DBFullPath))
                {
                    // The existence check runs before the confirmation dialog, so the user is
                    // never asked to delete a table that is already gone.
                    if (objNtDataBase.chkTableExist(objTreeNode.CI_NodeObjectName) == false)
                    {
                        // テーブルなし終了
                        MessageBox.Show ("テーブルが存在しないため処理を終了します。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Early return; the finally block still clears the status.
                        return;
                    }
                }

                // 削除の確認を行う
                if (MessageBox.Show ("テーブルの削除を行います。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The status is set again after the modal dialog closes, so it repaints once
                    // the dialog is gone.
                    toolStripStatusLabel.Text = ""+ "テーブルの削除中...";
                    Application.DoEvents();
                    // A second connection is opened for the delete; the one used for the existence
                    // check was closed when its using block ended.
                    using (NtDataBase objNtDataBase = new NtDataBase(objNodeUp.CI_DBFullPath))
                    {
                        // 削除予定テーブルに存在するトリガーとインデックスを特定して、ノードを削除する
                        NtDataReader objReader = new NtDataReader();
                        // Both placeholders are overwritten by each GetNodeDown call; only the
                        // values from those calls are used.
                        NtTreeNode objNtTreeNodeIndex = new NtTreeNode();
                        NtTreeNode objNtTreeNodeTrigger = new NtTreeNode();
                        // SELECT * on sqlite_master returns type, name, tbl_name, rootpage and sql
                        // in that order, so column 0 is the type and column 1 is the object name.
                        // Excluding type 'table' leaves objects such as indexes and triggers
                        // attached to this table. Single quotes are doubled for the literal, so
                        // O'Neil becomes 'O''Neil'.
                        objReader = objNtDataBase.ExecuteReader("SELECT * FROM SQLITE_MASTER WHERE TBL_NAME = '" + objTreeNode.CI_NodeObjectName.Replace("'", "''") + "' AND TYPE <> 'table'");
                        // Each row is matched by its upper-cased type, so "index" and "trigger"
                        // compare equal to "INDEX" and "TRIGGER"; rows of any other type are
                        // skipped.
                        while (objReader.Read())
                        {
                            // インデックス
                            if (objReader.GetCnvString(0).ToUpper() == "INDEX")
                            {
                                // ノードを特定する
                                objNtTreeNodeIndex = GetNodeDown(objNodeUp, NtTreeView.NODE_TYPE.INDEX_NODE, objReader.GetCnvString(1), out blnParam);
                                // blnParam is true only when GetNodeDown found a node with this
                                // name under the database node; rows with no matching tree node
                                // leave the tree untouched.
                                if (blnParam == true)
                                {
                                    // ノードの削除
                                    objNtTreeNodeIndex.Remove();
                                }
                                // トリガー
                            }
                            else if (objReader.GetCnvString(0).ToUpper() == "TRIGGER")
                            {
                                // ノードを特定する
                                objNtTreeNodeTrigger = GetNodeDown(objNodeUp, NtTreeView.NODE_TYPE.TRIGGER_NODE, objReader.GetCnvString(1), out blnParam);
                                // Same rule for triggers: the node is removed only when a matching
                                // node was found.
                                if (blnParam == true)
                                {
                                    // ノードの削除
                                    objNtTreeNodeTrigger.Remove();
                                }
                            }
                        }
                        // The reader is released before the DROP runs on the same connection, so
                        // reading is finished before the schema changes.
                        objReader.Dispose();

                        // Double quotes in the name are doubled for the quoted identifier, so
                        // my"tbl becomes "my""tbl". SQLite's DROP TABLE also removes the table's
                        // indexes and triggers, which is why their tree nodes were removed above.
                        // The table node is removed only after the DROP returns; if it throws, the
                        // catch logs it and the node stays.
                        objNtDataBase.ExecuteNonQuery("DROP TABLE \"" + objTreeNode.CI_NodeObjectName.Replace("\"", "\"\"") + "\"");
                        // ノードを削除する
                        objTreeNode.Remove();
                    }
                    // ステータスバーのクリア
                    toolStripStatusLabel.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Failures in the query, the DROP or the node removal are logged and swallowed
                // here.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Clears the status on every path, including a "No" answer in the confirmation
                // dialog.
                toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        #endregion

        #region ビュー関連処理

        /// <summary>
        /// ビューデータ表示
        /// </summary>
        private void ViewDataOpen()
        {
            // ステータスバーに経過を表示したいので描画更新しながら進む
            toolStripStatusLabel.Text = "ビューデータを開いています...";
            // Repaints the status label before the slow view query runs on the UI thread.
            Application.DoEvents();
            // A selected node with fewer than two ancestors makes the Parent chain below throw,
            // and the catch logs it.
            try
            {
                // 選択ノードを取得する
                // ビューノード自体はデータベースの情報を持っていないので、２つ上のノードを参照する
                NtTreeNode objNtTreeNodeUp = (NtTreeNode)treeView.SelectedNode.Parent.Parent;
                // The node itself supplies the view name, and its grandparent supplies the path
                // and alias. Unlike the table handlers, no GetNodeUp search is done, so this
                // relies on the view node sitting exactly two levels below the database node.
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // Caption is "alias:view", for example "main:v_users", checked together with
                // VIEW_NODE for duplicates.
                string strCaption = objNtTreeNodeUp.CI_DBAlias + ":" + objTreeNode.CI_NodeObjectName;
                // ビュー名の場合
                if (objTreeNode.CI_NodeType == NtTreeView.NODE_TYPE.VIEW_NODE)
                {
                    // ビューDB再チェック
                    using (NtDataBase objNtDataBase = new NtDataBase(objNtTreeNodeUp.CI_DBFullPath))
                    {
                        // A false result from chkViewExist ends the method with an error box
                        // before any tab is created.
                        if (objNtDataBase.chkViewExist(objTreeNode.CI_NodeObjectName) == false)
                        {
                            // ビューエラー終了
                            MessageBox.Show ("ビューにエラーがあるため処理を終了します。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Early return; the finally block clears the status.
                            return;
                        }
                    }

                    // 同名タブ有無を確認する
                    if (CheckSameTabName(strCaption, NtTreeView.NODE_TYPE.VIEW_NODE, true) == true)
                    {
                        // A tab with this caption and type is already open, so no new one is made.
                        return;
                    }
                    // タブページを作成（ビューデータ）
                    NtTabPage objTab = new NtTabPage(strCaption);
                    // Icon index 4 marks view data tabs.
                    objTab.ImageIndex = 4;

                    // 各タブの情報を作成し、保存する
                    NtTabPage.TAB_PAGE_INFO stuTPInfo = new NtTabPage.TAB_PAGE_INFO();
                    // Records VIEW_NODE and the grandparent's path and alias, which AddTabViewInfo
                    // reads back from the tab page.
                    stuTPInfo.NodeType = objTreeNode.CI_NodeType;
                    stuTPInfo.DBFullPath = objNtTreeNodeUp.CI_DBFullPath;
                    stuTPInfo.DBAlias = objNtTreeNodeUp.CI_DBAlias;
                    stuTPInfo.NodeObjectName = objTreeNode.CI_NodeObjectName;

                    // Must be attached before AddTabViewInfo, which gets only the tab page.
                    objTab.CI_TabPageInfo = stuTPInfo;
                    // ビューデータ表示
                    AddTabViewInfo(objTab);

                    // Hidden during insertion and shown right after, as in TableDataOpen.
                    ntTabMain.Visible = false;
                    // タブ追加
                    ntTabMain.TabPages.Add(objTab);
                    ntTabMain.Visible = true;

                    // 同じタブを選択した場合に、再度呼び出せるようにとりあえず -1 を代入して、tabpages の画面を初期化して再表示させる。
                    ntTabMain.SelectedIndex = -1;
                    // Selects the newly appended last tab, forcing a change even if that index was
                    // already selected.
                    ntTabMain.SelectedIndex = ntTabMain.TabPages.Count - 1;
                    // フォーカスを移す
                    if (objTab.CI_TabPageInfo.dgvData != null)
                    { objTab.CI_TabPageInfo.dgvData.Focus(); }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the user sees no message.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Clears the status on every exit.
                toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        /// <summary>
        /// ビューデータ表示タブ作成
        /// </summary>
        private void AddTabViewInfo(NtTabPage ntp)
        {
            // Because the catch does not rethrow, the reset of TabCreateNoProc after the try/catch
            // runs both on success and after a logged exception.
            try
            {
                // The shared flag stays raised for the whole time the tab's controls are being
                // built and is lowered at the end of the method.
                TabCreateNoProc = true;
                // Changes go into this local and are written back to ntp.CI_TabPageInfo at the end
                // of the using block, which is how the new grids reach the tab page.
                NtTabPage.TAB_PAGE_INFO stuTPInfo = ntp.CI_TabPageInfo;
                using (NtDataBase objNtDataBase = new NtDataBase(stuTPInfo.DBFullPath))
                {
                    // 条件入力グリッドを作成する
                    stuTPInfo.dgvCondition = new NtDataGridView();
                    // The condition grid is editable, and users may add or delete rows, because
                    // each row is one filter or sort entry.
                    stuTPInfo.dgvCondition.AllowUserToAddRows = true;
                    stuTPInfo.dgvCondition.AllowUserToDeleteRows = true;
                    stuTPInfo.dgvCondition.AllowUserToResizeColumns = true;
                    stuTPInfo.dgvCondition.AllowUserToResizeRows = true;
                    stuTPInfo.dgvCondition.Dock = DockStyle.Fill;
                    stuTPInfo.dgvCondition.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    stuTPInfo.dgvCondition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    stuTPInfo.dgvCondition.EnableHeadersVisualStyles = false;
                    // The condition grid shares the painting, data-error and mouse handlers with
                    // the data grid, but row validation and the Enter handler are its own.
                    stuTPInfo.dgvCondition.ContextMenuStrip = menuDgvCondition;
                    stuTPInfo.dgvCondition.CellPainting += new DataGridViewCellPaintingEventHandler(dgvDataResult_CellPainting);
                    stuTPInfo.dgvCondition.DataError += new DataGridViewDataErrorEventHandler(dgvDataResult_DataError);
                    stuTPInfo.dgvCondition.RowValidating += new DataGridViewCellCancelEventHandler(dgvCondition_RowValidating);
                    stuTPInfo.dgvCondition.RowValidated += new DataGridViewCellEventHandler(dgvCondition_RowValidated);
                    stuTPInfo.dgvCondition.MouseDown += new MouseEventHandler(dgv_MouseDown);
                    stuTPInfo.dgvCondition.Enter += new EventHandler(dgvViewFilter_Enter);
                    // The same option routine is applied to the data grid later, after its events
                    // are wired.
                    SetOptionValueTable_TableData_TableData(stuTPInfo.dgvCondition);

                    // 条件データテーブル
                    DataTable dtCondition = new DataTable("条件");
                    dtCondition.Columns.Add(new DataColumn("項目", typeof(string)));
                    dtCondition.Columns.Add(new DataColumn("不等号", typeof(string)));
                    dtCondition.Columns.Add(new DataColumn("値", typeof(string)));
                    dtCondition.Columns.Add(new DataColumn("ソート順", typeof(int)));
                    dtCondition.Columns.Add(new DataColumn("昇順/降順", typeof(string)));

                    // 項目列
                    DataGridViewComboBoxColumn objColItem = new DataGridViewComboBoxColumn();
                    // Each grid column's Name and DataPropertyName match a DataTable column, so
                    // binding at the DataSource assignment maps to these columns instead of
                    // generating new ones.
                    objColItem.Name = "項目";
                    objColItem.HeaderText = "項目";
                    // The dropdown button is drawn only in the current cell; other cells show
                    // plain text.
                    objColItem.DisplayStyleForCurrentCellOnly = true;
                    objColItem.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    objColItem.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 不等号列
                    DataGridViewComboBoxColumn objColOperator = new DataGridViewComboBoxColumn();
                    objColOperator.Name = "不等号";
                    objColOperator.HeaderText = "不等号";
                    objColOperator.DisplayStyleForCurrentCellOnly = true;
                    objColOperator.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    objColOperator.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 値列
                    DataGridViewTextBoxColumn objColValue = new DataGridViewTextBoxColumn();
                    objColValue.Name = "値";
                    objColValue.HeaderText = "値";
                    objColValue.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    objColValue.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // ソート順列
                    DataGridViewTextBoxColumn objColSort = new DataGridViewTextBoxColumn();
                    objColSort.Name = "ソート順";
                    objColSort.HeaderText = "ソート順";
                    objColSort.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    objColSort.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 昇順/降順列
                    DataGridViewComboBoxColumn objColOrder = new DataGridViewComboBoxColumn();
                    objColOrder.Name = "昇順/降順";
                    objColOrder.HeaderText = "昇順/降順";
                    objColOrder.DisplayStyleForCurrentCellOnly = true;
                    objColOrder.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    objColOrder.SortMode = DataGridViewColumnSortMode.NotSortable;

                    // 項目の選択肢（ビューの列名）
                    NtDataReader objReader = objNtDataBase.ExecuteReader("PRAGMA TABLE_INFO(\"" + stuTPInfo.NodeObjectName.Replace("\"", "\"\"") + "\")");
                    ArrayList arrItems = new ArrayList();
                    while (objReader.Read())
                    {
                        arrItems.Add(objReader.GetCnvString(1));
                    }
                    // The reader is released before the next query runs on this connection.
                    objReader.Dispose();
                    objColItem.Items.AddRange(arrItems.ToArray());
                    // 不等号の選択肢
                    arrItems = new ArrayList();
                    // The leading empty entry lets a row have no comparison, for example a row
                    // used only for sorting.
                    arrItems.Add("");
                    arrItems.Add("=");
                    arrItems.Add("<>");
                    arrItems.Add("<");
                    arrItems.Add(">");
                    arrItems.Add("<=");
                    arrItems.Add(">=");
                    arrItems.Add("LIKE");
                    arrItems.Add("IN");
                    // Nine choices in total: empty, six comparison operators, LIKE and IN.
                    objColOperator.Items.AddRange(arrItems.ToArray());
                    // 昇順/降順の選択肢
                    arrItems = new ArrayList();
                    // The empty entry leaves the sort direction unset.
                    arrItems.Add("");
                    arrItems.Add("ASC");
                    arrItems.Add("DESC");
                    objColOrder.Items.AddRange(arrItems.ToArray());

                    // Columns are added in display order, and their DataPropertyName values are
                    // set before DataSource is assigned last.
                    stuTPInfo.dgvCondition.Columns.Add(objColItem);
                    stuTPInfo.dgvCondition.Columns.Add(objColOperator);
                    stuTPInfo.dgvCondition.Columns.Add(objColValue);
                    stuTPInfo.dgvCondition.Columns.Add(objColSort);
                    stuTPInfo.dgvCondition.Columns.Add(objColOrder);
                    stuTPInfo.dgvCondition.Columns["項目"].DataPropertyName = "項目";
                    stuTPInfo.dgvCondition.Columns["不等号"].DataPropertyName = "不等号";
                    stuTPInfo.dgvCondition.Columns["値"].DataPropertyName = "値";
                    stuTPInfo.dgvCondition.Columns["ソート順"].DataPropertyName = "ソート順";
                    stuTPInfo.dgvCondition.Columns["昇順/降順"].DataPropertyName = "昇順/降順";
                    stuTPInfo.dgvCondition.DataSource = dtCondition;

                    // データ表示グリッドを作成する
                    stuTPInfo.dgvData = new NtDataGridView();
                    // The view data grid is read-only, with no row adding or deleting; it only
                    // displays query results.
                    stuTPInfo.dgvData.ReadOnly = true;
                    stuTPInfo.dgvData.AllowUserToAddRows = false;
                    stuTPInfo.dgvData.AllowUserToDeleteRows = false;
                    stuTPInfo.dgvData.AllowUserToResizeColumns = true;
                    stuTPInfo.dgvData.AllowUserToResizeRows = true;
                    stuTPInfo.dgvData.Dock = DockStyle.Fill;
                    stuTPInfo.dgvData.DefaultCellStyle.BackColor = SystemValue.NoInputBackColor;
                    stuTPInfo.dgvData.ScrollBars = ScrollBars.Both;
                    stuTPInfo.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    stuTPInfo.dgvData.EnableHeadersVisualStyles = false;
                    // VirtualMode is turned on together with a bound DataSource.
                    stuTPInfo.dgvData.VirtualMode = true;
                    stuTPInfo.dgvData.ContextMenuStrip = menuDgvData;
                    stuTPInfo.dgvData.CellDoubleClick += new DataGridViewCellEventHandler(dgvDataResult_CellDoubleClick);
                    stuTPInfo.dgvData.CellPainting += new DataGridViewCellPaintingEventHandler(dgvDataResult_CellPainting);
                    stuTPInfo.dgvData.DataError += new DataGridViewDataErrorEventHandler(dgvDataResult_DataError);
                    stuTPInfo.dgvData.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvDataResult_CellFormatting);
                    stuTPInfo.dgvData.BindingContextChanged += new EventHandler(dgvResult_BindingContextChanged);
                    stuTPInfo.dgvData.KeyDown += new KeyEventHandler(dgvResult_KeyDown);
                    stuTPInfo.dgvData.MouseDown += new MouseEventHandler(dgv_MouseDown);
                    stuTPInfo.dgvData.Enter += new EventHandler(dgvViewDisp_Enter);
                    // Same shared option routine as the condition grid.
                    SetOptionValueTable_TableData_TableData(stuTPInfo.dgvData);

                    // ビューデータを取得する
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(" *");
                    // The view name is quoted with doubled inner double quotes, so view"x becomes
                    // "view""x".
                    strSQL.AppendLine("FROM \"" + stuTPInfo.NodeObjectName.Replace("\"", "\"\"") + "\"");
                    // The SELECT text is kept on the grid next to the data it produced.
                    stuTPInfo.dgvData.SQL = strSQL.ToString();
                    bool blnTableRead = false;
                    string strErrMsg = "";
                    // GetDataTable reports success and an error text through the two ref variables
                    // instead of throwing. The table it returns is bound below whether or not the
                    // read succeeded.
                    stuTPInfo.dgvData.dtData = objNtDataBase.GetDataTable(strSQL.ToString(), stuTPInfo.NodeObjectName, ref blnTableRead, ref strErrMsg);
                    if (blnTableRead == false)
                    {
                        MessageBox.Show("データの読込時に以下のエラーが発生しました。" + "\r\n" + strErrMsg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // ReadOnly is already true from grid creation; the failure path sets it
                        // again.
                        stuTPInfo.dgvData.ReadOnly = true;
                    }
                    // A null data member binds the BindingSource to the DataTable itself.
                    BindingSource objBindingSource = new BindingSource(stuTPInfo.dgvData.dtData, null);
                    stuTPInfo.dgvData.DataSource = objBindingSource;

                    // 上下分割（上：条件、下：データ）
                    SplitContainer objSplitContainer = new SplitContainer();
                    objSplitContainer.Dock = DockStyle.Fill;
                    objSplitContainer.Orientation = Orientation.Horizontal;
                    objSplitContainer.Panel1.Controls.Add(stuTPInfo.dgvCondition);
                    objSplitContainer.Panel1MinSize = 0;
                    // The condition panel starts collapsed, so the data grid fills the tab until
                    // the panel is expanded; the minimum sizes of 0 let either panel shrink fully.
                    objSplitContainer.Panel1Collapsed = true;
                    objSplitContainer.Panel2.Controls.Add(stuTPInfo.dgvData);
                    objSplitContainer.Panel2MinSize = 0;
                    objSplitContainer.ContextMenuStrip = menuNoRightClickMenu;
                    stuTPInfo.splitContainer = objSplitContainer;

                    // Existing controls on the page are removed, so the split container is its
                    // only child.
                    ntp.Controls.Clear();
                    ntp.Controls.Add(objSplitContainer);
                    // Writes the local info, now holding both grids and the split container, back
                    // onto the tab page.
                    ntp.CI_TabPageInfo = stuTPInfo;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            // Lowered after both the success path and a caught exception.
            TabCreateNoProc = false;
        }

        /// <summary>
        /// ビューデータ追加処理
        /// </summary>
        private void ViewAdd()
        {
            // Exceptions anywhere below, including from QueryNew, are logged and swallowed.
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // 新設ノードであるか確認する
                if (objTreeNode.CI_NodeType != NtTreeView.NODE_TYPE.VIEW_GROUP)
                {
                    // 新設ノードでない場合は終了
                    return;
                }
                // SelectedTab is read right after QueryNew, so this relies on QueryNew leaving the
                // new query tab selected.
                QueryNew();
                NtTabPage objTabPage = (NtTabPage)ntTabMain.SelectedTab;

                // 取得した名称を挿入する
                StringBuilder strSQL = new StringBuilder();
                // This is only a template put into the editor with a placeholder view name for the
                // user to replace; nothing is executed here.
                strSQL.AppendLine("CREATE VIEW ビュー名 ");
                strSQL.AppendLine("AS ");
                strSQL.AppendLine("SELECT ");
                // The editor's whole text is replaced with the three-line template.
                objTabPage.CI_TabPageInfo.nteQueryEditor.Text = strSQL.ToString();

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ビューデータ変更処理
        /// </summary>
        private void ViewMod()
        {
            // Exceptions in the lookup or the editor update are logged and swallowed.
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // ビューであるか確認する
                if (objTreeNode.CI_NodeType != NtTreeView.NODE_TYPE.VIEW_NODE)
                {
                    // ビューでない場合は終了
                    return;
                }
                // QueryNew runs before the database node is found, so if the lookup below fails,
                // the new query tab stays open and empty.
                QueryNew();
                NtTabPage objTabPage = (NtTabPage)ntTabMain.SelectedTab;

                // 対象データベースを特定
                bool blnParam = false;
                // Unlike ViewDataOpen, the database node is found by searching upward for DBFILE
                // rather than by a fixed two-level Parent chain.
                NtTreeNode objNtTreeNodeParent = GetNodeUp(objTreeNode, NtTreeView.NODE_TYPE.DBFILE, out blnParam);
                // No database ancestor means there is no path to query, so the method stops.
                if (blnParam == false)
                {
                    return;
                }

                // ビューのSQLを取得
                using (NtDataBase objNtDataBase = new NtDataBase(objNtTreeNodeParent.CI_DBFullPath))
                {
                    // This placeholder reader is replaced by the one that ExecuteReader returns.
                    NtDataReader objReader = new NtDataReader();

                    StringBuilder strSQL = new StringBuilder();
                    strSQL.AppendLine("    SELECT");
                    strSQL.AppendLine("     NAME");
                    strSQL.AppendLine("    ,SQL");
                    strSQL.AppendLine("    FROM sqlite_master");
                    strSQL.AppendLine("    WHERE");
                    // The view is looked up in both the main schema table and the temp schema
                    // table, so temporary views are found too; UNION removes duplicate name/SQL
                    // pairs. The name literal doubles single quotes.
                    strSQL.AppendLine("        NAME = '" + objTreeNode.CI_NodeObjectName.Replace("'", "''") + "'");
                    strSQL.AppendLine("    AND TYPE IN('view')");
                    strSQL.AppendLine("UNION");
                    strSQL.AppendLine("    SELECT");
                    strSQL.AppendLine("     NAME");
                    strSQL.AppendLine("    ,SQL");
                    strSQL.AppendLine("    FROM sqlite_temp_master");
                    strSQL.AppendLine("    WHERE");
                    strSQL.AppendLine("        NAME = '" + objTreeNode.CI_NodeObjectName.Replace("'", "''") + "'");
                    strSQL.AppendLine("    AND TYPE IN('view')");
                    // Column 0 of the result is the view name and column 1 is its stored CREATE
                    // VIEW text.
                    objReader = objNtDataBase.ExecuteReader(strSQL.ToString());
                    // VIEW再作成ＳＱＬ作成
                    objReader.Read();
                    // Builds a script that drops the view and recreates it from its stored
                    // definition. For view v1 it gives "DROP VIEW v1;", a blank line, then "CREATE
                    // VIEW v1 AS SELECT ...;". The name is appended without identifier quoting.
                    StringBuilder strQuery = new StringBuilder();
                    strQuery.Append("DROP VIEW ");
                    strQuery.Append(objReader.GetCnvString(0));
                    strQuery.AppendLine(";");
                    strQuery.AppendLine("");
                    strQuery.Append(objReader.GetCnvString(1));
                    strQuery.AppendLine(";");
                    // The script only goes into the editor of the new query tab; running it is
                    // left to the user.
                    objTabPage.CI_TabPageInfo.nteQueryEditor.Text = strQuery.ToString();
                    // The reader is released before the using block closes the connection.
                    objReader.Dispose();

                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// ビューデータ削除処理
        /// </summary>
        private void ViewDel()
        {
            // A database failure or a failure in removing the node is logged and swallowed.
            try
            {
                // 選択ノードを取得する
                NtTreeNode objTreeNode = (NtTreeNode)treeView.SelectedNode;
                // ビューであるか確認する
                if (objTreeNode.CI_NodeType != NtTreeView.NODE_TYPE.VIEW_NODE)
                {
                    // ビューでない場合は終了
                    return;
                }
                // 削除対象オブジェクトを特定
                bool blnParam = false;
                // The DBFILE ancestor provides the path of the file that holds the view.
                NtTreeNode objNtTreeNodeParent = GetNodeUp(objTreeNode, NtTreeView.NODE_TYPE.DBFILE , out blnParam);
                // Without a database node there is no file to drop from, so the method stops
                // before asking the user.
                if (blnParam == false)
                {
                    return;
                }

                // 削除の確認を行う
                if (MessageBox.Show ("ビューの削除を行います。" + "\r\n" + "よろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The status is shown only after the user answers Yes, and DoEvents repaints
                    // it once the dialog is gone.
                    toolStripStatusLabel.Text = ""+ "ビューの削除中...";
                    Application.DoEvents();
                    using (NtDataBase objNtDataBase = new NtDataBase(objNtTreeNodeParent.CI_DBFullPath))
                    {
                        // The view name is quoted with doubled inner double quotes. The tree node
                        // is removed only after the DROP returns; if the DROP throws, the node
                        // stays and the error is logged.
                        objNtDataBase.ExecuteNonQuery("DROP VIEW \"" + objTreeNode.CI_NodeObjectName.Replace("\"", "\"\"") + "\"");
                        // ノードを削除する
                        objTreeNode.Remove();
                    }
                    // ステータスバーのクリア
                    toolStripStatusLabel.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Logged with class and method name; no message is shown to the user.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Clears the status on every path, including a "No" answer.
                toolStripStatusLabel.Text = "";
            }
        }

        #endregion

    }
}

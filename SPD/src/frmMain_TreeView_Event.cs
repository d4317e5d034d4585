/*
 * Drives the database tree's right-click menu. Each time the menu opens, it is emptied and
 * refilled with only the commands that fit the selected node's type, and modify and delete are
 * greyed out for table or index names that the SQLite checks flag. Most command handlers forward
 * to a form method of the same name inside a try/catch that writes failures to the error log. The
 * three script handlers first confirm through TableExistsForQuery that the selected table exists
 * in its database file. They then send CreateSQL's text to a new query tab, the clipboard or a
 * Shift_JIS file.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using NtCom.NtControl;
using NtCom.NtModule;
using System.Reflection;

namespace SPD
{
    public partial class frmMain
    {

        /// <summary>
        /// Fills menuTreeView from the node selected in the control that opened the menu, taken
        /// from SourceControl. The script handlers further down read treeView.SelectedNode directly
        /// instead.
        /// </summary>
        private void menuTreeView_Opening(object sender, CancelEventArgs e)
        {
            // Items are reset to enabled before the switch because the same item objects are
            // re-added on every opening and the cases only ever disable. Without the reset,
            // entries greyed out once would stay greyed on every later node. If the source control
            // is not an NtTreeView or no node is selected, the casts or the CI_NodeType read throw
            // after Items.Clear, so the menu is left with no items and the error is logged.
            try
            {
                // 表示項目を使用可に設定
                menuTreeView_DBFileNew.Enabled = true;
                // This list covers every item any case below can add, although only TableMod,
                // TableDel, IndexMod and IndexDel are ever disabled by the switch. A new menu
                // entry belongs both here and in its case.
                menuTreeView_DBFileOpen.Enabled = true;
                menuTreeView_DBFileAliasChange.Enabled = true;
                menuTreeView_DBFileClose.Enabled = true;
                menuTreeView_DBFileOptimization.Enabled = true;
                menuTreeView_TableAdd.Enabled = true;
                menuTreeView_TableDataOpen.Enabled = true;
                menuTreeView_Separator1.Enabled = true;
                menuTreeView_TableMod.Enabled = true;
                menuTreeView_TableDel.Enabled = true;
                menuTreeView_TableNameCopy.Enabled = true;
                menuTreeView_Separator2.Enabled = true;
                menuTreeView_CreateScript.Enabled = true;
                menuTreeView_ViewDataOpen.Enabled = true;
                menuTreeView_Separator3.Enabled = true;
                menuTreeView_ViewAdd.Enabled = true;
                menuTreeView_ViewMod.Enabled = true;
                menuTreeView_ViewDel.Enabled = true;
                menuTreeView_ViewNameCopy.Enabled = true;
                menuTreeView_IndexAdd.Enabled = true;
                menuTreeView_IndexMod.Enabled = true;
                menuTreeView_IndexDel.Enabled = true;
                menuTreeView_IndexNameCopy.Enabled = true;
                menuTreeView_TriggerAdd.Enabled = true;
                menuTreeView_TriggerMod.Enabled = true;
                menuTreeView_TriggerDel.Enabled = true;
                menuTreeView_TriggerNameCopy.Enabled = true;
                menuTreeView_ColNameCopy.Enabled = true;
                menuTreeView_Separator4.Enabled = true;
                menuTreeView_NewDisp.Enabled = true;

                // メニューアイテムを消去
                menuTreeView.Items.Clear();

                // ContextMenuStrip からコントロールを取得
                ContextMenuStrip ctxtmenuTreeView = (ContextMenuStrip)sender;

                // SourceControl プロパティで sender から TreeView を取得
                NtTreeView nttreeView = (NtTreeView)ctxtmenuTreeView.SourceControl;

                // 選択されたノードを取得
                NtTreeNode nttreeViewNode = (NtTreeNode)nttreeView.SelectedNode;

                // メニューに項目を追加
                switch (nttreeViewNode.CI_NodeType)
                {
                    // コネクションノード
                    case NtTreeView.NODE_TYPE.SYSTEM:
                        // データベース作成を追加
                        menuTreeView.Items.Add(menuTreeView_DBFileNew);

                        // データベース登録を追加
                        menuTreeView.Items.Add(menuTreeView_DBFileOpen);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // Connection (SYSTEM) nodes get create and register database, then
                        // Separator4 and refresh. Most group nodes below follow this same shape of
                        // action, Separator4, refresh.
                        break;

                    // データベースファイルノード
                    case NtTreeView.NODE_TYPE.DBFILE:
                        // データベースの別名変更を追加
                        menuTreeView.Items.Add(menuTreeView_DBFileAliasChange);

                        // データベースの登録解除を追加
                        menuTreeView.Items.Add(menuTreeView_DBFileClose);

                        // 最適化を追加
                        menuTreeView.Items.Add(menuTreeView_DBFileOptimization);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // Database file nodes get alias change, unregister and optimization, with
                        // no per-node disabling.
                        break;

                    // テーブルノード
                    case NtTreeView.NODE_TYPE.TABLE_GROUP:
                        // テーブル作成を追加
                        menuTreeView.Items.Add(menuTreeView_TableAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // TABLE_GROUP uses the SYSTEM layout with table creation as its single
                        // action.
                        break;

                    // テーブルノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                        // テーブルデータドキュメント表示を追加
                        menuTreeView.Items.Add(menuTreeView_TableDataOpen);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator1);

                        // テーブル変更を追加
                        menuTreeView.Items.Add(menuTreeView_TableMod);

                        // テーブル削除を追加
                        menuTreeView.Items.Add(menuTreeView_TableDel);

                        // テーブル名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_TableNameCopy);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator2);

                        // スクリプト生成を追加
                        menuTreeView.Items.Add(menuTreeView_CreateScript);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);


                        // Table modify and delete are disabled when CheckSQLITE_SEQUENCE returns
                        // true for the node's object name. Data open, name copy and script
                        // generation stay enabled. Example: opening on a flagged table greys out
                        // both items, and opening next on another table enables them again through
                        // the reset at the top.
                        if (CheckSQLITE_SEQUENCE(nttreeViewNode.CI_NodeObjectName) == true)
                        {
                            menuTreeView_TableMod.Enabled = false;
                            menuTreeView_TableDel.Enabled = false;
                        }
                        break;

                    // テーブルフロートノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL:
                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // Column and key folder nodes offer only refresh, while their leaf nodes
                        // offer only column-name copy.
                        break;

                    // テーブルフロートノード（ダブルクリック）
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL_NODE:
                        // カラム名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_ColNameCopy);
                        break;


                    // テーブルフロートノード（データドキュメント）
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY:
                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        break;

                    // テーブルフロートノード（ダブルクリック）（データドキュメント）
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY_NODE:
                        // カラム名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_ColNameCopy);
                        // Key leaf nodes reuse the column-name copy item, so both kinds of leaf
                        // share menuTreeView_ColNameCopy.
                        break;

                    // インデックスノード
                    case NtTreeView.NODE_TYPE.INDEX_GROUP:
                        // インデックス作成を追加
                        menuTreeView.Items.Add(menuTreeView_IndexAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // INDEX_GROUP builds the same list as TABLE_NODE_CHILD_INDEX further down,
                        // so index folders at group level and under a table offer identical
                        // commands.
                        break;

                    // インデックスノード
                    case NtTreeView.NODE_TYPE.INDEX_NODE:
                        // インデックス変更を追加
                        menuTreeView.Items.Add(menuTreeView_IndexMod);

                        // インデックス削除を追加
                        menuTreeView.Items.Add(menuTreeView_IndexDel);

                        // インデックス名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_IndexNameCopy);

                        // SQLITEで予約されたインデックスの場合、変更・削除を無効化とする
                        if (chkSqlite_ReserveName(nttreeViewNode.CI_NodeObjectName) == true)
                        {
                            // When chkSqlite_ReserveName returns true for the index name, modify
                            // and delete are greyed out but name copy stays usable.
                            // TABLE_NODE_CHILD_INDEX_NODE applies the same check.
                            menuTreeView_IndexMod.Enabled = false;
                            menuTreeView_IndexDel.Enabled = false;
                        }
                        break;


                    // トリガーノード
                    case NtTreeView.NODE_TYPE.TRIGGER_GROUP:
                        // トリガー作成を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // TRIGGER_GROUP and TABLE_NODE_CHILD_TRIGGER both offer trigger creation,
                        // Separator4 and refresh.
                        break;

                    // トリガーノード
                    case NtTreeView.NODE_TYPE.TRIGGER_NODE:
                        // トリガー変更を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerMod);

                        // トリガー削除を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerDel);

                        // トリガー名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_TriggerNameCopy);
                        // Trigger nodes get modify, delete and name copy with no name check, so
                        // all three keep the enabled state the reset gave them.
                        break;

                    // ビューノード
                    case NtTreeView.NODE_TYPE.VIEW_GROUP:
                        // ビュー作成を追加
                        menuTreeView.Items.Add(menuTreeView_ViewAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // VIEW_GROUP follows the group pattern with view creation.
                        break;

                    // ビューノード
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                        // ビューデータドキュメント表示を追加
                        menuTreeView.Items.Add(menuTreeView_ViewDataOpen);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator3);

                        // ビュー変更を追加
                        menuTreeView.Items.Add(menuTreeView_ViewMod);

                        // ビュー削除を追加
                        menuTreeView.Items.Add(menuTreeView_ViewDel);

                        // ビュー名コピー
                        menuTreeView.Items.Add(menuTreeView_ViewNameCopy);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        // View nodes mirror table nodes but use Separator3 and have neither a
                        // script item nor a name check, so view modify and delete stay enabled.
                        break;

                    // ビューフロートノード
                    case NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL:
                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        break;

                    // ビューフロートノード（ダブルクリック）
                    case NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL_NODE:
                        // カラム名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_ColNameCopy);
                        // View column folders offer only refresh and their leaf nodes only
                        // column-name copy, the same as table columns.
                        break;

                    // インデックスノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX:
                        // インデックス作成を追加
                        menuTreeView.Items.Add(menuTreeView_IndexAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        break;

                    // インデックスノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE:
                        // インデックス変更を追加
                        menuTreeView.Items.Add(menuTreeView_IndexMod);

                        // インデックス削除を追加
                        menuTreeView.Items.Add(menuTreeView_IndexDel);

                        // インデックス名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_IndexNameCopy);

                        // SQLITEで予約されたインデックスの場合、変更・削除を無効化とする
                        if (chkSqlite_ReserveName(nttreeViewNode.CI_NodeObjectName) == true)
                        {
                            menuTreeView_IndexMod.Enabled = false;
                            menuTreeView_IndexDel.Enabled = false;
                        }
                        break;

                    // トリガーノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER:
                        // トリガー作成を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerAdd);

                        // セパレータを追加
                        menuTreeView.Items.Add(menuTreeView_Separator4);

                        // 最新情報に更新を追加
                        menuTreeView.Items.Add(menuTreeView_NewDisp);
                        break;

                    // トリガーノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE:
                        // トリガー変更を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerMod);

                        // トリガー削除を追加
                        menuTreeView.Items.Add(menuTreeView_TriggerDel);

                        // トリガー名コピーを追加
                        menuTreeView.Items.Add(menuTreeView_TriggerNameCopy);
                        // Any node type without a case leaves the menu with no items, since Items
                        // was cleared before the switch.
                        break;
                }

            }
            catch (Exception ex)
            {
                // Failures anywhere above, including the casts, are logged with the declaring
                // class and method name rather than shown to the user.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// menuTreeView_Opening adds this item only for SYSTEM (connection) nodes, and the work
        /// happens in DBFileNew.
        /// </summary>
        private void menuTreeView_DBFileNew_Click(object sender, EventArgs e)
        {
            try
            {
                DBFileNew();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This item is also offered only on SYSTEM nodes, next to database creation.
        /// </summary>
        private void menuTreeView_DBFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                DBFileOpen();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// The alias-change, unregister and optimization handlers below can be reached from the
        /// tree menu only on DBFILE nodes.
        /// </summary>
        private void menuTreeView_DBFileAliasChange_Click(object sender, EventArgs e)
        {
            try
            {
                DBFileAliasChange();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_DBFileClose_Click(object sender, EventArgs e)
        {
            try
            {
                DBFileClose();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_DBFileOptimization_Click(object sender, EventArgs e)
        {
            try
            {
                DBFileOptimization();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// TableAdd is listed only on TABLE_GROUP nodes.
        /// </summary>
        private void menuTreeView_TableAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TableAdd();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This item is listed first on TABLE_NODE entries, above Separator1.
        /// </summary>
        private void menuTreeView_TableDataOpen_Click(object sender, EventArgs e)
        {
            try
            {
                TableDataOpen();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// menuTreeView_Opening disables this item when CheckSQLITE_SEQUENCE is true for the table,
        /// and clicking a disabled item raises no Click. So for those tables, TableMod is not
        /// reached from this menu.
        /// </summary>
        private void menuTreeView_TableMod_Click(object sender, EventArgs e)
        {
            try
            {
                TableMod();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Table delete uses the same CheckSQLITE_SEQUENCE gating as TableMod.
        /// </summary>
        private void menuTreeView_TableDel_Click(object sender, EventArgs e)
        {
            try
            {
                TableDel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Returns true only when a DBFILE node is found for ntn and that database reports a table
        /// named ntn.Text. A missing table shows an error box and returns false. A missing DBFILE
        /// node, or any exception, returns false without a message, and the exception is only
        /// logged. Example: if ntn.Text names a table the file does not contain, chkTableExist
        /// returns false, the message box appears, and each CreateScript handler returns before
        /// calling CreateSQL.
        /// </summary>
        private bool TableExistsForQuery(NtTreeNode ntn)
        {
            // Starts as true so that only the failure paths below need to set it.
            bool result = true;
            try
            {
                // GetNodeUp is given ntn and the DBFILE type and reports success through bFind.
                // The returned node supplies CI_DBFullPath, the database file opened below.
                NtTreeNode nttreeViewNode;
                bool bFind = false;

                // DBファイルノードを取得
                nttreeViewNode = GetNodeUp(ntn, NtTreeView.NODE_TYPE.DBFILE, out bFind);

                // DBファイルノード取得成功
                if (bFind == true)
                {
                    // DB接続
                    using (NtCom.NtDataBase.NtDataBase cnDB = new NtCom.NtDataBase.NtDataBase(nttreeViewNode.CI_DBFullPath))
                    {
                        // The name checked is the node's display text, so ntn must be the table
                        // node itself and not one of its child folders.
                        if (!cnDB.chkTableExist(ntn.Text))
                        {
                            MessageBox.Show("テーブルが存在しないため処理を終了します。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            result = false;
                        }
                    }
                }
                else
                {
                    // No DBFILE node was found for ntn, so the check fails without a message box.
                    result = false;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// QueryNew must run first. The SQL is written to whatever ntTabMain.SelectedTab is after
        /// QueryNew returns, so this relies on QueryNew leaving the new query page selected.
        /// </summary>
        private void menuTreeView_CreateScript_NewQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // All three script handlers check treeView.SelectedNode, the form's own tree,
                // rather than the menu's source control used in menuTreeView_Opening.
                if (!TableExistsForQuery((NtTreeNode)treeView.SelectedNode)) return;

                // クエリー実行画面を登録
                QueryNew();

                // SQL文章をクエリー画面へセット
                NtTabPage ntTabPage = (NtTabPage)ntTabMain.SelectedTab;
                // CreateSQL is handed the clicked sub-item itself, the same argument that the
                // clipboard and file handlers pass.
                ntTabPage.CI_TabPageInfo.nteQueryEditor.Text = CreateSQL((ToolStripMenuItem)sender);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Clipboard.SetText throws ArgumentNullException for null or empty text. An empty result
        /// from CreateSQL therefore ends in the catch and is logged, and the clipboard is left
        /// unchanged.
        /// </summary>
        private void menuTreeView_CreateScript_Clipboard_Click(object sender, EventArgs e)
        {
            try
            {

                if (!TableExistsForQuery((NtTreeNode)treeView.SelectedNode)) return;

                // SQL文章をクリップボードへコピー
                Clipboard.SetText(CreateSQL((ToolStripMenuItem)sender));

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// The suggested file name joins the table name and the Tag of the clicked item's owner;
        /// for example, table Items with owner Tag X gives Items_X. The .sql filter is listed
        /// first, so it is the default type. The SQL is generated only after the user confirms the
        /// dialog.
        /// </summary>
        private void menuTreeView_CreateScript_File_Click(object sender, EventArgs e)
        {
            try
            {
                if (!TableExistsForQuery((NtTreeNode)treeView.SelectedNode)) return;

                // テーブル名を取得
                string sTableName = treeView.SelectedNode.Text;

                using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
                {
                    saveFileDialog1.Title = "名前を付けてSQLファイルの保存";
                    // [ファイルの種類] ボックスに表示される選択肢を設定する
                    saveFileDialog1.Filter = "SQLファイル(*.sql)|*.sql|すべてのファイル(*.*)|*.*";
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes, so browsing here does not change it for later relative paths.
                    saveFileDialog1.RestoreDirectory = true;

                    // ファイル名初期表示
                    saveFileDialog1.FileName = sTableName + "_" + (String)((ToolStripMenuItem)sender).OwnerItem.Tag;

                    //ダイアログを表示する
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Append is false, so an existing file is overwritten. The text is encoded
                        // as Shift_JIS rather than the StreamWriter default of UTF-8.
                        using (var objStreamWriter = new System.IO.StreamWriter(saveFileDialog1.FileName, false, System.Text.Encoding.GetEncoding("shift_jis")))
                        {
                            objStreamWriter.Write(CreateSQL((ToolStripMenuItem)sender));
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
 
        /// <summary>
        /// This item is listed first on VIEW_NODE entries, above Separator3.
        /// </summary>
        private void menuTreeView_ViewDataOpen_Click(object sender, EventArgs e)
        {
            try
            {
                ViewDataOpen();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ViewAdd is offered only on VIEW_GROUP nodes.
        /// </summary>
        private void menuTreeView_ViewAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAdd();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// View modify has no name check in menuTreeView_Opening, so unlike TableMod it is enabled
        /// on every view node.
        /// </summary>
        private void menuTreeView_ViewMod_Click(object sender, EventArgs e)
        {
            try
            {
                ViewMod();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_ViewDel_Click(object sender, EventArgs e)
        {
            try
            {
                ViewDel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// IndexAdd is offered on both INDEX_GROUP and TABLE_NODE_CHILD_INDEX nodes.
        /// </summary>
        private void menuTreeView_IndexAdd_Click(object sender, EventArgs e)
        {
            try
            {
                IndexAdd();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This item is greyed out when chkSqlite_ReserveName is true for the index name, on
        /// INDEX_NODE and TABLE_NODE_CHILD_INDEX_NODE alike.
        /// </summary>
        private void menuTreeView_IndexMod_Click(object sender, EventArgs e)
        {
            try
            {
                IndexMod();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Index delete is gated the same way as IndexMod.
        /// </summary>
        private void menuTreeView_IndexDel_Click(object sender, EventArgs e)
        {
            try
            {
                IndexDel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This item can be reached from TRIGGER_GROUP and TABLE_NODE_CHILD_TRIGGER nodes.
        /// </summary>
        private void menuTreeView_TriggerAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TriggerAdd();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Trigger modify and delete are enabled on every trigger node, since no name check applies
        /// to them.
        /// </summary>
        private void menuTreeView_TriggerMod_Click(object sender, EventArgs e)
        {
            try
            {
                TriggerMod();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_TriggerDel_Click(object sender, EventArgs e)
        {
            try
            {
                TriggerDel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// The four name-copy handlers below stay enabled even when modify and delete are greyed
        /// out for a reserved or flagged name.
        /// </summary>
        private void menuTreeView_TableNameCopy_Click(object sender, EventArgs e)
        {
            try
            {
                TableNameCopy();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_ViewNameCopy_Click(object sender, EventArgs e)
        {
            try
            {
                ViewNameCopy();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void menuTreeView_IndexNameCopy_Click(object sender, EventArgs e)
        {
            try
            {
                IndexNameCopy();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// This item is offered on TRIGGER_NODE and TABLE_NODE_CHILD_TRIGGER_NODE.
        /// </summary>
        private void menuTreeView_TriggerNameCopy_Click(object sender, EventArgs e)
        {
            try
            {
                TriggerNameCopy();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

    }
}

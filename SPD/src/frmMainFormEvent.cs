/*
 * Handlers for the schema tree's context menu and the query editor's context menu. Refreshing a
 * tree node first shows a status message. For a SYSTEM node it rebuilds the top of the tree from
 * XmlData. Otherwise it walks up to the owning DBFILE node, opens its database file and calls the
 * loader that matches the clicked node's type, so only that branch is re-read. The editor menu is
 * cleared and refilled on each opening, then undo, redo and directional search are disabled when
 * the editor reports it cannot do them. Each editor item forwards to a form method, several of
 * which the toolbar also calls, and every handler logs and swallows its exceptions.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Data.SQLite;

using NtCom.NtModule;//NT共通モジュール
using NtCom.NtControl;//コントロール
using NtCom.NtControl.NtEditor;//エディター
using NtCom.NtDataBase;//データベース


using Encoding = System.Text.Encoding;


namespace SPD
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// 列名コピー（ツリービュー）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuTreeView_ColNameCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // ColNameCopy takes no argument, so it works out by itself which tree node to copy
                // from, rather than using this menu's sender.
                ColNameCopy();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// 「ノードの最新情報に更新」のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuTreeView_NewDisp_Click(object sender, EventArgs e)
        {
            //★★★★★Sender作成Start★★★★★
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The node to refresh is the tree's SelectedNode at click time, found through the
            // item's owning strip and its SourceControl. These casts and the SelectedNode read run
            // before the try block, so a failure there is not logged here.
            ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
            NtTreeView ntTreeView = (NtTreeView)menuStrip.SourceControl;
            NtTreeNode ntTreeNode = (NtTreeNode)ntTreeView.SelectedNode;
            //★★★★★Sender作成end★★★★★

            toolStripStatusLabel.Text = "最新の情報に更新中...";
            // DoEvents lets the status label repaint before the refresh starts. The refresh runs
            // on the UI thread and would otherwise block painting until it finishes.
            Application.DoEvents();//終了処理を実行

            // blnResult only carries meaning after GetNodeUp sets it through its out parameter. It
            // stays false on the SYSTEM path.
            bool blnResult = false;

            try
            {
                // A SYSTEM node has no database above it, so CreateNodeTop rebuilds it from
                // XmlData. Any other node is first traced up by GetNodeUp to its DBFILE ancestor,
                // and that node's CI_DBFullPath opens the NtDataBase that the using block disposes
                // after the single loader call. If GetNodeUp reports failure through blnResult,
                // nothing is reloaded and no message is shown.
                if (ntTreeNode.CI_NodeType == NtTreeView.NODE_TYPE.SYSTEM)
                {
                    //ルートノードの再取得
                    CreateNodeTop(XmlData, ntTreeNode);
                }
                else
                {
                    //親のDBノードを取得
                    NtTreeNode parentNtTreeNode = GetNodeUp(ntTreeNode, NtTreeView.NODE_TYPE.DBFILE, out blnResult);

                    //エラーなし
                    if (blnResult)
                    {
                        //親DBノードからDB接続
                        using (NtDataBase DB = new NtDataBase(parentNtTreeNode.CI_DBFullPath))
                        {
                            //最新の情報に更新
                            switch (ntTreeNode.CI_NodeType)
                            {
                                //DB
                                case NtTreeView.NODE_TYPE.DBFILE:
                                    //取得処理-DB子ノード
                                    SetDBChildNode(DB, ntTreeNode);
                                    break;

                                //テーブル
                                case NtTreeView.NODE_TYPE.TABLE_GROUP:
                                    //「TABLE」ノード
                                    SetTableNode(DB, ntTreeNode);
                                    // Group and table nodes are refreshed by passing the open DB
                                    // and the clicked node to the loader for that level. For
                                    // example, TABLE_GROUP goes to SetTableNode, and a single
                                    // table goes to SetTableNodeChild.
                                    break;

                                //テーブル子
                                case NtTreeView.NODE_TYPE.TABLE_NODE:
                                    //取得処理-テーブル子ノード
                                    SetTableNodeChild(DB, ntTreeNode);
                                    break;

                                //テーブル子（列）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL:
                                    //取得処理-テーブル子（列）ノード
                                    SetTableNodeChildCol(DB, ntTreeNode);
                                    break;

                                //テーブル子（列）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL_NODE:
                                    //何もしない
                                    break;

                                //テーブル子（主キー）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY:
                                    //取得処理-テーブル子（主キー）ノード
                                    SetTableNodeChildKey(DB, ntTreeNode);
                                    // The single-entry types for a column, key, index or trigger
                                    // fall into empty cases. Refreshing one of them creates and
                                    // disposes the NtDataBase without loading anything.
                                    break;

                                //テーブル子（主キー）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY_NODE:
                                    //何もしない
                                    break;

                                //テーブル子（索引）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX:
                                    //取得処理-テーブル子（索引）ノード
                                    SetTableNodeChildIndex(DB, ntTreeNode);
                                    break;

                                //テーブル子（索引）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE:
                                    //何もしない
                                    break;

                                //テーブル子（トリガー）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER:
                                    //取得処理-テーブル子（トリガー）ノード
                                    SetTableNodeChildTrigger(DB, ntTreeNode);
                                    break;

                                //テーブル子（トリガー）
                                case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE:
                                    //何もしない
                                    break;

                                //「VIEW」ノード
                                case NtTreeView.NODE_TYPE.VIEW_GROUP:
                                    //取得処理-「VIEW」ノード
                                    SetViewNode(DB, ntTreeNode);
                                    break;

                                //ビュー子
                                case NtTreeView.NODE_TYPE.VIEW_NODE:
                                    //取得処理-ビュー子ノード
                                    SetViewNodeChild(DB, ntTreeNode);
                                    break;

                                //ビュー子（列）
                                case NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL:
                                    //取得処理-ビュー子（列）ノード
                                    SetViewNodeChildCol(DB, ntTreeNode);
                                    break;

                                //ビュー子（列）
                                case NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL_NODE:
                                    //何もしない
                                    break;

                                //「INDEX」ノード
                                case NtTreeView.NODE_TYPE.INDEX_GROUP:
                                    //取得処理-「INDEX」ノード
                                    SetIndexNode(DB, ntTreeNode);
                                    // INDEX_NODE and TRIGGER_NODE, like the other leaf types, are
                                    // matched but left unchanged. A node type with no case at all
                                    // is likewise passed over by the switch.
                                    break;

                                //索引ノード
                                case NtTreeView.NODE_TYPE.INDEX_NODE:
                                    //何もしない
                                    break;

                                //「TRIGER」ノード
                                case NtTreeView.NODE_TYPE.TRIGGER_GROUP:
                                    //取得処理-「TRIGER」ノード
                                    SetTriggerNode(DB, ntTreeNode);
                                    break;

                                //トリガーノード
                                case NtTreeView.NODE_TYPE.TRIGGER_NODE:
                                    //何もしない
                                    break;
                            }
                        }

                        //ガーベージコレクションを実行する。
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from GetNodeUp, the connection or any loader end here. The status
                // text is still cleared by the finally block.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //ガーベージコレクションを実行する。
                GC.Collect();

                // Clearing the status label and pumping messages again removes the progress text
                // on every path, including after an exception.
                toolStripStatusLabel.Text  = "";
                Application.DoEvents();//終了処理を実行
            }

        }

        /// <summary>
        /// 編集コンテキストメニューを開く前に行われるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_Opening(object sender, CancelEventArgs e)
        {
            // Every item is re-enabled before the rebuild, because an item disabled on an earlier
            // opening would otherwise stay disabled. The three checks after the rebuild then
            // switch off only what the current editor cannot do.
            try
            {
                //権限を全て有効にする
                menuNtEditorQuery_mnuUndo.Enabled = true;
                menuNtEditorQuery_mnuRedo.Enabled = true;
                menuNtEditorQuery_Separator1.Enabled = true;
                menuNtEditorQuery_mnuCut.Enabled = true;
                menuNtEditorQuery_mnuCopy.Enabled = true;
                menuNtEditorQuery_mnuPaste.Enabled = true;
                menuNtEditorQuery_mnuDel.Enabled = true;
                menuNtEditorQuery_Separator2.Enabled = true;
                menuNtEditorQuery_mnuAllSelect.Enabled = true;
                menuNtEditorQuery_Separator3.Enabled = true;
                menuNtEditorQuery_mnuSearch.Enabled = true;
                menuNtEditorQuery_mnuSearchDown.Enabled = true;
                menuNtEditorQuery_mnuSearchUp.Enabled = true;
                menuNtEditorQuery_Separator4.Enabled = true;
                menuNtEditorQuery_mnuSubstitution.Enabled = true;
                menuNtEditorQuery_Separator5.Enabled = true;
                menuNtEditorQuery_mnuQueryIndent.Enabled = true;

                //メニュークリア
                menuNtEditorQuery.Items.Clear();

                //★★★★★Sender作成Start★★★★★
                ContextMenuStrip menuStrip = (ContextMenuStrip)sender;
                // The editor is taken from the strip's SourceControl, so the checks below read the
                // state of the editor the menu was opened on. A control of another type makes the
                // cast throw, and the catch logs it.
                NtEditorControl ntEditor = (NtEditorControl)menuStrip.SourceControl;
                //★★★★★Sender作成end★★★★★

                //メニューの生成
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuUndo);
                // The items are re-added in one fixed order on every opening, with separators
                // between the undo/redo, clipboard, select-all, search, replace and indent groups.
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuRedo);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_Separator1);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuCut);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuCopy);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuPaste);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuDel);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_Separator2);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuAllSelect);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_Separator3);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuSearch);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuSearchDown);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuSearchUp);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_Separator4);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuSubstitution);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_Separator5);
                menuNtEditorQuery.Items.Add(menuNtEditorQuery_mnuQueryIndent);

                //権限を判定し、使用不可処理
                if(!ntEditor.CanUndo) {
                    // With nothing to undo, for example in an editor with no edits yet, CanUndo is
                    // false and the undo item appears greyed out.
                    menuNtEditorQuery_mnuUndo.Enabled = false;
                }
                if (!ntEditor.CanRedo) {
                    // Redo is disabled the same way whenever CanRedo is false, for instance when
                    // no undo has been performed since the last edit.
                    menuNtEditorQuery_mnuRedo.Enabled = false;
                }
                // CanSearch gates only the next and previous search items. The search item itself
                // stays enabled, so a new search can still be started while these two are off.
                if (!ntEditor.CanSearch()) {
                    menuNtEditorQuery_mnuSearchDown.Enabled = false;
                    menuNtEditorQuery_mnuSearchUp.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // A failure while building the menu is logged here. The menu then opens with
                // whatever items were added before the failure.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「取消」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Undo from this menu and from the toolbar both go through EditUndo.
                EditUndo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「やり直し」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Redo shares EditRedo with the toolbar redo button.
                EditRedo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// クエリーエディターメニューの「切取」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuCut_Click(object sender, EventArgs e)
        {
            try
            {
                // Cut shares EditCut with the toolbar. Here no menu item is disabled during the
                // call.
                EditCut();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「コピー」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy passes false to EditCopy, as the toolbar copy does.
                EditCopy(false);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「貼付」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuPaste_Click(object sender, EventArgs e)
        {
            try
            {
                EditPaste();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「削除」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete forwards to EditDel with no argument, so the text it acts on is decided
                // inside EditDel.
                EditDel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「すべて選択」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                EditAllSelect();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「検索」クリック実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // EditSearch handles the search item. Next and previous search use separate
                // methods, SearchDown and SearchUp, whose items the Opening handler disables when
                // CanSearch is false.
                EditSearch();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「次を検索」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuSearchDown_Click(object sender, EventArgs e)
        {
            try
            {
                // SearchDown is reached only when its item was left enabled at opening, that is,
                // when CanSearch returned true.
                SearchDown();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「前を検索」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuSearchUp_Click(object sender, EventArgs e)
        {
            try
            {
                // SearchUp has the same enabling rule as SearchDown.
                SearchUp();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「置換」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuSubstitution_Click(object sender, EventArgs e)
        {
            try
            {
                // Replace goes through EditSubstitution, and its item is never disabled by the
                // Opening handler.
                EditSubstitution();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// クエリーエディターメニューの「SQL整形機能」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNtEditorQuery_mnuQueryIndent_Click(object sender, EventArgs e)
        {
            try
            {
                // QueryIndent formats the query and, like the other editor items, is called
                // without arguments.
                QueryIndent();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

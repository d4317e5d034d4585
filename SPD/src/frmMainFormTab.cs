/*
 * Context menu for the main tab strip. Its contents depend on the kind of page selected. Data
 * pages for tables, views and table designs get close and close-others only, while a query page
 * also gets a save item whose caption carries the file name. Save, close and close-others forward
 * to QuerySave, TabMainClose and TabMainOtherTabClose.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Data.SQLite;


using NtCom.NtModule;//NT共通モジュール
using NtCom.NtControl;//コントロール
using NtCom.NtDataBase;//データベース


namespace SPD
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// タブコンテキストメニューを開く前に行われるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuTabMain_Opening(object sender, CancelEventArgs e)
        {
            // The menu is rebuilt on each opening from ntTabMain.SelectedTab. Every item is
            // re-enabled and the list is cleared before anything is added back.
            try
            {
                //権限を全て有効にする
                mnuTabMainSave.Enabled = true;
                mnuTabMainTabClose.Enabled = true;
                mnuTabMainOtherTabClose.Enabled = true;

                //メニュークリア
                menuTabMain.Items.Clear();

                //★★★★★Sender作成Start★★★★★
                NtTabPage ntTabPage = (NtTabPage)ntTabMain.SelectedTab;
                //★★★★★Sender作成end★★★★★

                // With no tab open there is nothing to offer, so the menu does not open.
                if (ntTabPage == null)
                {
                    e.Cancel = true;
                    return;
                }

                //データ参照（子ノード）の場合、「タブを閉じる」「他のタブを閉じる」のみ表示
                switch (ntTabPage.CI_TabPageInfo.NodeType) {
                    //データ参照（子ノード）
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                        // A table page gets no save item; the same two close items are used for
                        // view and table-design pages below.
                        menuTabMain.Items.Add(mnuTabMainTabClose);
                        menuTabMain.Items.Add(mnuTabMainOtherTabClose);
                        break;
                    //データ参照（VIEW子ノード）
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                        menuTabMain.Items.Add(mnuTabMainTabClose);
                        menuTabMain.Items.Add(mnuTabMainOtherTabClose);
                        break;
                    //データ参照（DB子ノード）
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        menuTabMain.Items.Add(mnuTabMainTabClose);
                        menuTabMain.Items.Add(mnuTabMainOtherTabClose);
                        break;
                    //クエリ編集
                    case NtTreeView.NODE_TYPE.QUERY:
                        //保存、タブを閉じる、他のタブを閉じるを表示
                        menuTabMain.Items.Add(mnuTabMainSave);
                        menuTabMain.Items.Add(mnuTabMainTabClose);
                        menuTabMain.Items.Add(mnuTabMainOtherTabClose);

                        //クエリエディターのファイルパスがnullの場合、ファイル名は「新しいファイル」だが
                        //クエリエディターのファイルパスがnull以外は、「ファイルパス」を\で分割した最後を設定する
                        string fileName;
                        // A saved query shows only the file name from CI_SQLFilePath, so a path
                        // ending in \sql\report.sql gives report.sql. A null or empty path marks
                        // an unsaved query, whose name is taken from the tab caption instead.
                        if (!string.IsNullOrEmpty(ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath))
                        {
                            //クエリエディターのファイルパスがnull以外は、「ファイルパス」を\で分割した最後を設定する
                            fileName = Path.GetFileName(ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath);
                        }
                        else 
                        {
                            //クエリエディターのファイルパスがnull場合、ファイル名は「新しいファイル」
                            //「タブ」から取得すればよし

                            //分割に「:」があれば「新しいファイル 」が存在しているので分割して２つ目
                            if (ntTabPage.Text.Split(':').Count() > 1)
                            {
                                // When the caption contains a colon, the text after the first
                                // colon is used. For example, "Query:new1" gives "new1", and
                                // anything after a second colon is dropped because only element 1
                                // of the split is taken.
                                fileName = ntTabPage.Text.Split(':')[1].ToString();
                            }
                            else
                            {
                                //分割に「:」がなければ「新しいファイル*」をそのまま設定
                                fileName = ntTabPage.Text;
                            }
                        }

                        // The save caption is the chosen name plus " の保存(&S)", so report.sql
                        // becomes "report.sql の保存(&S)", with S as the access key.
                        mnuTabMainSave.Text = fileName +" の保存(&S)";

                        // A page whose node type matches no case keeps the empty item list left by
                        // the Clear above.
                        break;
                }

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ファイル保存のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuTabMainSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Save from the tab menu calls the same QuerySave as the toolbar save button,
                // without disabling any item.
                QuerySave();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// タブを閉じる  のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuTabMainTabClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the tab goes through TabMainClose with the argument true.
                TabMainClose(true);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 他のタブを閉じる のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuTabMainOtherTabClose_Click(object sender, EventArgs e)
        {
            try
            {
                // TabMainOtherTabClose takes no argument, so it decides for itself which page to
                // keep open.
                TabMainOtherTabClose();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

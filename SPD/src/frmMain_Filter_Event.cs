/*
 * Builds the Filter drop-down each time it opens and sends clicks on its commands to FilterDisp,
 * FilterExecute and FilterCancel. The node type of the selected tab decides which commands appear
 * and which are usable. Opening only ever sets items to disabled, and closing sets all three back
 * to enabled, so an opening that follows a close starts from an all-enabled state and applies just
 * the limits it needs. Every handler catches its own exceptions and writes them to the error log
 * with the class and method name.
 */
using System;
using System.Windows.Forms;
using NtCom.NtControl;
using NtCom.NtModule;
using System.Reflection;


namespace SPD
{
    public partial class frmMain
    {

        /// <summary>
        /// The same three item objects are cleared and re-added on every opening. Tab node types
        /// other than the four handled below add nothing, so the drop-down is left empty.
        /// </summary>
        private void mnuFilter_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // ポップアップ・メニュー終了を初期化
                mnuFilter.DropDownItems.Clear();

                // With no tab open, all three commands are listed but disabled. The early return
                // skips reading the tab's info below, which needs a selected tab.
                if (ntTabMain.SelectedTab == null)
                {
                    // ポップアップ・メニュー（表示／非表示）
                    mnuFilter.DropDownItems.Add(mnuFilterOpenClose);

                    // ポップアップ・メニュー（実行）
                    mnuFilter.DropDownItems.Add(mnuFilterExecute);

                    // ポップアップ・メニュー（キャンセル）
                    mnuFilter.DropDownItems.Add(mnuFilterCancel);

                    // 表示／非表示：使用可／不可設定
                    mnuFilterOpenClose.Enabled = false;

                    // 実行：使用可／不可設定
                    mnuFilterExecute.Enabled = false;

                    // キャンセル：使用可／不可設定
                    mnuFilterCancel.Enabled = false;

                    return;
                }


                // タブページ取得
                NtTabPage TabPage = (NtTabPage)ntTabMain.SelectedTab;

                // ツリーノードタイプ取得
                switch (TabPage.CI_TabPageInfo.NodeType)
                {
                    // テーブル／ビューノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    // For table and view data tabs, Execute and Cancel are disabled while Panel1
                    // of the tab's split container is collapsed. When Panel1 is shown, only Cancel
                    // is disabled, and only while FilterExecuteFlg is false; Show/Hide keeps the
                    // enabled state the last close gave it.
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                        // ポップアップ・メニュー（表示／非表示）
                        mnuFilter.DropDownItems.Add(mnuFilterOpenClose);

                        // ポップアップ・メニュー（実行）
                        mnuFilter.DropDownItems.Add(mnuFilterExecute);

                        // ポップアップ・メニュー（キャンセル）
                        mnuFilter.DropDownItems.Add(mnuFilterCancel);

                        // 検索条件画面表示
                        if (TabPage.CI_TabPageInfo.splitContainer.Panel1Collapsed == true)
                        {
                            // 実行可否設定：使用不可
                            mnuFilterExecute.Enabled = false;

                            // キャンセル可否設定：使用不可
                            mnuFilterCancel.Enabled = false;
                        }
                        else
                        {
                            // Example: with the panel shown and FilterExecuteFlg true, nothing is
                            // disabled here, so all three items keep the enabled state set by the
                            // previous close.
                            if (FilterExecuteFlg == false)
                            {
                                // キャンセル可否設定：使用不可
                                mnuFilterCancel.Enabled = false;
                            }
                        }
                        break;

                    // ビューノード
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                    // Table design and query tabs list the commands but disable all three, so
                    // filtering cannot be reached from this menu on those tabs.
                    case NtTreeView.NODE_TYPE.QUERY:
                        // ポップアップ・メニュー（表示／非表示）
                        mnuFilter.DropDownItems.Add(mnuFilterOpenClose);

                        // ポップアップ・メニュー（実行）
                        mnuFilter.DropDownItems.Add(mnuFilterExecute);

                        // ポップアップ・メニュー（キャンセル）
                        mnuFilter.DropDownItems.Add(mnuFilterCancel);


                        // 表示／非表示：使用可／不可設定
                        mnuFilterOpenClose.Enabled = false;

                        // 実行：使用可／不可設定
                        mnuFilterExecute.Enabled = false;

                        // キャンセル：使用可／不可設定
                        mnuFilterCancel.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Resets all three items to enabled after the drop-down closes. DropDownOpening depends on
        /// this, because it only disables items and never turns them back on.
        /// </summary>
        private void mnuFilter_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // 表示／非表示：使用可／不可設定
                mnuFilterOpenClose.Enabled = true;

                // 実行：使用可／不可設定
                mnuFilterExecute.Enabled = true;

                // キャンセル：使用可／不可設定
                mnuFilterCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void mnuFilterOpenClose_Click(object sender, EventArgs e)
        {
            try
            {
                FilterDisp();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void mnuFilterExecute_Click(object sender, EventArgs e)
        {
            try
            {
                FilterExecute();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void mnuFilterCancel_Click(object sender, EventArgs e)
        {
            try
            {
                FilterCancel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

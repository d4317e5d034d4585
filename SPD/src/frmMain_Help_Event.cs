/*
 * Rebuilds the Help drop-down each time it opens and sends its two commands to HelpDisp and
 * VersionInfo. Any exception is logged with the class and method name instead of escaping the
 * handler. Unlike the Filter menu, opening never disables anything here, and closing sets both
 * items enabled.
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
        /// The help and version items are cleared and re-added on every opening. This happens when
        /// no tab is open, and for table, view, table-design and query tabs; any other node type on
        /// the selected tab leaves the drop-down empty.
        /// </summary>
        private void mnuHelp_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // ポップアップ・メニュー終了を初期化
                mnuHelp.DropDownItems.Clear();


                // The early return skips reading the tab's node info, which needs a selected tab.
                if (ntTabMain.SelectedTab == null)
                {
                    // ポップアップ・メニュー（ヘルプ表示）
                    mnuHelp.DropDownItems.Add(mnuHelpDisp);

                    // ポップアップ・メニュー（バージョン）
                    mnuHelp.DropDownItems.Add(mnuVersionInfo);
                    return;
                }


                // タブページ取得
                NtTabPage TabPage = (NtTabPage)ntTabMain.SelectedTab;

                // ツリーノードタイプ取得
                switch (TabPage.CI_TabPageInfo.NodeType)
                {
                    // テーブル／ビューノード
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                    // ビューノード
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                    case NtTreeView.NODE_TYPE.QUERY:
                        // ポップアップ・メニュー（ヘルプ表示）
                        mnuHelp.DropDownItems.Add(mnuHelpDisp);

                        // ポップアップ・メニュー（バージョン情報）
                        mnuHelp.DropDownItems.Add(mnuVersionInfo);
                        break;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Sets both items enabled after every close, in the same way as the Filter menu's close
        /// handler.
        /// </summary>
        private void mnuHelp_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // ヘルプ表示：使用可／不可設定
                mnuHelpDisp.Enabled = true;

                // バージョン情報表示：使用可／不可設定
                mnuVersionInfo.Enabled = true;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Like every handler here, this wrapper does no work itself. HelpDisp does the work, and a
        /// failure there is logged rather than shown to the user.
        /// </summary>
        private void mnuHelpDisp_Click(object sender, EventArgs e)
        {
            try
            {
                HelpDisp();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void mnuVersionInfo_Click(object sender, EventArgs e)
        {
            try
            {
                VersionInfo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

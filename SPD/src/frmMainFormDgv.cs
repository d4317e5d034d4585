/*
 * Context menu handling for the result data grids. Before the menu opens, its items are
 * re-enabled, removed and added back according to whether the grid it was opened on has selected
 * rows. The click handlers then find that same grid through the clicked item's owner strip and its
 * SourceControl. They pass it to DgvDataResultCopy with true from the with-column-names item and
 * false from the others, or they call EditAllSelect. No field holds the grid, so every lookup is
 * made fresh from the sender at click time.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;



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
        /// データグリッドビューを開く前に行われるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDgvDataResult_Opening(object sender, CancelEventArgs e)
        {
            // The items are re-enabled first, and the collection is then cleared and rebuilt on
            // every opening. As a result, the menu shows only the items chosen below for the
            // current selection, always in the same order.
            try
            {
                //権限を全て有効にする
                menuDgvDataResult_mnuCopyNoHead.Enabled = true;
                menuDgvDataResult_mnuCopyInHead.Enabled = true;
                menuDgvDataResult_mnuCopy.Enabled = true;
                menuDgvDataResult_Separator1.Enabled = true;
                menuDgvDataResult_mnuAllSelect.Enabled = true;

                //メニュークリア
                menuDgvDataResult.Items.Clear();

                //★★★★★Sender作成Start★★★★★
                ContextMenuStrip menuStrip = (ContextMenuStrip)sender;
                // SourceControl is the control the menu was opened over. The cast expects an
                // NtDataGridView, and any other control makes it throw an exception that the catch
                // below logs.
                NtDataGridView ntDGV = (NtDataGridView)menuStrip.SourceControl;
                //★★★★★Sender作成end★★★★★

                //行選択されているか
                if (ntDGV.SelectedRows.Count.Equals(0))
                {
                    //列名のみのコピー可能
                    menuDgvDataResult.Items.Add(menuDgvDataResult_mnuCopy);
                }
                else
                {
                    //それ以外
                    menuDgvDataResult.Items.Add(menuDgvDataResult_mnuCopyInHead);
                    // With at least one selected row, both copy variants are offered, with column
                    // names first. For example, a grid with 3 selected rows gets copy-with-names,
                    // copy-without-names, the separator and select all.
                    menuDgvDataResult.Items.Add(menuDgvDataResult_mnuCopyNoHead);
                }

                // The separator and select-all item are added in both branches, so they always end
                // the menu. A grid with 0 selected rows therefore shows menuDgvDataResult_mnuCopy
                // followed by these two.
                menuDgvDataResult.Items.Add(menuDgvDataResult_Separator1);
                menuDgvDataResult.Items.Add(menuDgvDataResult_mnuAllSelect);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// コピー（列名なし）のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDgvDataResult_mnuCopyNoHead_Click(object sender, EventArgs e)
        {
            //★★★★★Sender作成Start★★★★★
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The strip is reached through the clicked item's Owner, and the grid through the
            // strip's SourceControl. These casts sit before the try, so an unexpected sender type
            // is not logged by this handler.
            ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
            NtDataGridView ntDGV = (NtDataGridView)menuStrip.SourceControl;
            //★★★★★Sender作成end★★★★★

            try
            {
                // The no-column-name item passes false as the second argument of
                // DgvDataResultCopy.
                DgvDataResultCopy(ntDGV, false);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// コピー（列名あり）のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDgvDataResult_mnuCopyInHead_Click(object sender, EventArgs e)
        {
            //★★★★★Sender作成Start★★★★★
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
            NtDataGridView ntDGV = (NtDataGridView)menuStrip.SourceControl;
            //★★★★★Sender作成end★★★★★

            try
            {
                // The only difference from the no-column-name handler is the true passed here.
                DgvDataResultCopy(ntDGV, true);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// 列名のみコピーのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDgvDataResult_mnuCopy_Click(object sender, EventArgs e)
        {
            //★★★★★Sender作成Start★★★★★
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
            NtDataGridView ntDGV = (NtDataGridView)menuStrip.SourceControl;
            //★★★★★Sender作成end★★★★★

            try
            {
                // This item is added only when no rows are selected, and it calls
                // DgvDataResultCopy with false.
                DgvDataResultCopy(ntDGV, false);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// 「すべて選択」クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDgvDataResult_mnuAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Select all calls EditAllSelect without using the grid found from the sender. The
                // editor context menu's select-all item calls the same method.
                EditAllSelect();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

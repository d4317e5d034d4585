/*
 * Closes tabs of the main tab control and runs the Edit menu commands on the selected tab. The
 * close commands collect the tabs with unsaved changes, which are dirty query editors and
 * TABLE_DESIGN tabs that DesignDataTableModCheck reports as modified. They pass these to
 * TabPageSave and close pages only when it returns false. TabPageSave selects each page before
 * prompting and saving it, because QuerySave works on ntTabMain.SelectedTab. Each edit command
 * reads the node type of the selected tab and acts only on the control inside it that has focus.
 * Every method catches its own exceptions and writes them to the error log.
 */
namespace SPD
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmMain : Form
    {

        #region "Tab Close"

        /// <summary>
        /// 指定したタブたちを保存する
        /// </summary>
        private bool TabPageSave(IEnumerable<NtCom.NtControl.NtTabPage> ntps)
        {

            // ret true means the close must stop, because the user cancelled or a save failed. ret
            // false lets the caller close the tabs.
            var ret = false;
            // AllYN is the answer to the bulk question. It stays None when at most one tab is
            // listed.
            var AllYN = DialogResult.None;
            try
            {
                // ntps is a deferred LINQ query, so Count() here and the foreach below each run
                // its filter over the tab pages. The bulk question appears only for two or more
                // changed tabs. With one tab, that tab gets its own prompt.
                if (ntps.Count() > 1)
                {
                    AllYN = MessageBox.Show("複数の内容が変更されています。\r\n" +
                                            "すべて保存しますか？" + "\r\n" + "\r\n" +
                                            "※『いいえ』を選択した場合、変更があるタブごとに保存の確認を行います。", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (AllYN == DialogResult.Cancel)
                    {
                        // Cancel on the bulk question returns true before any tab is selected or
                        // saved, so the caller closes nothing.
                        return true;
                    }
                }

                foreach (NtCom.NtControl.NtTabPage ntp in ntps)
                {

                    // The page is selected before its prompt and save because QuerySave works on
                    // ntTabMain.SelectedTab, not on a page passed to it. Selecting it also shows
                    // the user which tab the prompt is about.
                    ntTabMain.SelectedTab = ntp;
                    var result = DialogResult.None;
                    // Yes to the bulk question saves every listed tab with no further prompts. No
                    // leaves AllYN as No, which falls into the per-tab prompts below.
                    if (AllYN == DialogResult.Yes)
                    {
                        result = DialogResult.Yes;
                    }
                    else
                    {
                        // For node types other than QUERY and TABLE_DESIGN no prompt is
                        // shown. The result stays None, matches no case below, and the tab is
                        // neither saved nor allowed to stop the loop.
                        switch (ntp.CI_TabPageInfo.NodeType)
                        {
                            case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                                // Query tabs are asked whether to save. TABLE_DESIGN tabs are
                                // asked whether to apply their changes. Both prompts offer Yes, No
                                // and Cancel.
                                result = MessageBox.Show("【" + ntp.Text + "】は変更されています。" + "\r\n" + "保存しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                break;
                            case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:
                                result = MessageBox.Show("【" + ntp.Text + "】は変更されています。" + "\r\n" + "反映しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                break;
                        }
                    }

                    switch (result)
                    {
                        case DialogResult.Yes: //保存する

                            var ret2 = false;
                            // The save routine is chosen by node type. ret2 holds its result for
                            // this tab.
                            switch (ntp.CI_TabPageInfo.NodeType)
                            {
                                case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                                    // QuerySave saves the selected tab, which is this page after
                                    // the selection above.
                                    ret2 = QuerySave();
                                    break;
                                case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:
                                    // For TABLE_DESIGN tabs the changes are applied through
                                    // DesignExecute.
                                    ret2 = DesignExecute();
                                    break;

                            }

                            // A failed save is handled like Cancel. For example, with three
                            // changed tabs where the second save returns false, ret becomes true.
                            // The third tab is never prompted, and the caller closes no tab.
                            if (ret2 == false)
                            {
                                ret = true;
                            }

                            break;
                        // No skips saving this tab and moves on. If no later tab stops the loop,
                        // the caller closes this tab with its changes unsaved.
                        case DialogResult.No: //保存しない
                            break;
                        case DialogResult.Cancel: //キャンセル
                            ret = true;
                            break;
                    }

                    // The first Cancel or failed save ends the loop, so later tabs are neither
                    // prompted nor saved.
                    if (ret == true)
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception is logged under the declaring class and method names read by
                // reflection and is not shown to the user. ret is returned as it stood when the
                // exception occurred.
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }
            // true means the close is abandoned. false, which is also the result for an empty
            // list, lets the caller close the tabs.
            return ret;
        }

        /// <summary>
        /// 他のタブを閉じる
        /// </summary>
        private void TabMainOtherTabClose()
        {

            try
            {
                // The current page is captured before TabPageSave runs, because TabPageSave
                // changes SelectedTab while it prompts for the other tabs.
                var tabpage = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                // When CheckDataGridViewErr reports true for the current page, the command ends
                // before any prompt and no tab is closed.
                if (CheckDataGridViewErr(tabpage))
                {
                    return;
                }

                // The other tabs with unsaved changes go through the save prompt, chosen as in
                // TabAllMainClose.
                var ntps = from NtCom.NtControl.NtTabPage ntp in ntTabMain.TabPages where ntp != tabpage && (ntp.CI_TabPageInfo.NodeType == NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY && ntp.CI_TabPageInfo.nteQueryEditor.Document.IsDirty || ntp.CI_TabPageInfo.NodeType == NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN && DesignDataTableModCheck(ntp)) select ntp;

                // Pages close only when TabPageSave returns false. A cancel or failed save leaves
                // every tab open, including tabs already saved in that run.
                if (TabPageSave(ntps) == false)
                {
                    // Clearing and re-adding the page keeps only the current tab open; the other
                    // pages are disposed once they are off the control.
                    TabPage[] closed = ntTabMain.TabPages.Cast<TabPage>().Where(p => p != tabpage).ToArray();
                    ntTabMain.TabPages.Clear();
                    ntTabMain.TabPages.Add(tabpage);
                    foreach (TabPage p in closed) p.Dispose();
                    // SelectedIndex is set to -1 and then to the last index, which is 0 with one
                    // page left. This selects the remaining page again after TabPageSave moved the
                    // selection to other tabs.
                    ntTabMain.SelectedIndex = -1;
                    ntTabMain.SelectedIndex = ntTabMain.TabPages.Count - 1;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// すべてのタブを閉じる
        /// </summary>
        private void TabAllMainClose()
        {

            try
            {
                // The selected page is read only for the CheckDataGridViewErr check. Every page,
                // this one included, is considered for saving and closing.
                var tabpage = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;
                // When CheckDataGridViewErr reports true for the selected page, nothing is
                // prompted and all tabs stay open.
                if (CheckDataGridViewErr(tabpage))
                {
                    return;
                }

                // Only tabs with unsaved changes are offered for saving. These are query editors
                // whose document is dirty and TABLE_DESIGN tabs that DesignDataTableModCheck reports
                // as modified. && binds tighter than ||, so each type keeps its own condition.
                var ntps = from NtCom.NtControl.NtTabPage ntp in ntTabMain.TabPages
                           where
                           (ntp.CI_TabPageInfo.NodeType == NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY &&
                            ntp.CI_TabPageInfo.nteQueryEditor.Document.IsDirty)
                           ||
                           ntp.CI_TabPageInfo.NodeType == NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN &&
                           DesignDataTableModCheck(ntp)
                           select ntp;

                // When every changed tab is saved or declined, all pages are removed and then
                // disposed. A cancel or failed save keeps them all.
                if (TabPageSave(ntps) == false)
                {
                    // The pages are copied to an array first, because Clear empties the collection
                    // that would otherwise supply them for Dispose.
                    TabPage[] closed = ntTabMain.TabPages.Cast<TabPage>().ToArray();
                    ntTabMain.TabPages.Clear();
                    foreach (TabPage p in closed) p.Dispose();
                    // With no tab left, focus moves to the tree view.
                    treeView.Focus();
                }
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region "File Edit"

        /// <summary>
        /// ファイルを保存
        /// </summary>
        private bool QuerySave()
        {

            // ret stays false unless SaveQueryFile reports success. TabPageSave treats false as a
            // failed save and stops closing.
            var ret = false;

            try
            {
                // Only a selected QUERY tab can be saved. Any other selection returns false.
                if (ntTabMain.SelectedTab == null ||
                    ((NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab).CI_TabPageInfo.NodeType != NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY)
                {
                    return false;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;
                var filename = string.Empty;
                var info = ntp.CI_TabPageInfo;

                // An editor that already has a file path saves to it. Otherwise the name is taken
                // from the tab caption. The alias is taken from the caption in both cases.
                if (!string.IsNullOrEmpty(ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath))
                {
                    filename = ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath;
                    // A caption such as "DB1:sample.sql" gives the alias "DB1", and a caption
                    // without a colon gives an empty alias. The file name still comes from the
                    // stored path.
                    info.DBAlias = ntp.Text.Split(':').Count() > 1 ? ntp.Text.Split(':')[0].ToString() : string.Empty;
                }
                else
                {
                    // With no stored path, the caption "DB1:sample.sql" gives the name
                    // "sample.sql" and the alias "DB1". With more than one colon only the first
                    // two parts are used, so "A:B:C" gives alias "A" and name "B". The caption
                    // "sample" is used whole, with an empty alias.
                    if (ntp.Text.Split(':').Count() > 1)
                    {
                        filename = ntp.Text.Split(':')[1].ToString();
                        info.DBAlias = ntp.Text.Split(':')[0].ToString();
                    }
                    else
                    {
                        filename = ntp.Text;
                        info.DBAlias = string.Empty;
                    }
                }

                // The updated info is assigned back to the page before saving, so the page holds
                // the alias just derived when SaveQueryFile runs.
                ntp.CI_TabPageInfo = info;


                // SaveQueryFile receives the page by ref, the editor's current path, which may be
                // empty, and the derived name. Its result becomes the return value.
                ret = SaveQueryFile(ref ntp, ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath, filename);

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                // A thrown exception counts as a failed save.
                ret = false;
            }

            return ret;

        }

        /// <summary>
        /// ファイルを名前を付けて保存
        /// </summary>
        private bool QueryNewSave()
        {

            var ret = false;

            try
            {
                // Save As uses the same guard as QuerySave, so only a selected QUERY tab goes on.
                if (ntTabMain.SelectedTab == null || ((NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab).CI_TabPageInfo.NodeType != NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY)
                {
                    return false;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;
                var filename = string.Empty;
                var info = ntp.CI_TabPageInfo;

                // The suggested name and alias follow the same rules as in QuerySave. The stored
                // file path is used when set. Otherwise the caption part after the first colon, or
                // the whole caption, is used.
                if (!string.IsNullOrEmpty(ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath))
                {
                    filename = ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath;
                    info.DBAlias = ntp.Text.Split(':').Count() > 1 ? ntp.Text.Split(':')[0].ToString() : string.Empty;
                }
                else
                {
                    if (ntp.Text.Split(':').Count() > 1)
                    {
                        filename = ntp.Text.Split(':')[1].ToString();
                        info.DBAlias = ntp.Text.Split(':')[0].ToString();
                    }
                    else
                    {
                        filename = ntp.Text;
                        info.DBAlias = string.Empty;
                    }
                }


                // The dialog is disposed when the using block ends, on every path out of it.
                using (var sf = new SaveFileDialog())
                {
                    sf.Title = "名前を付けてファイルの保存";
                    sf.Filter = "SQLファイル(*.sql)|*.sql|すべてのファイル(*.*)|*.*";
                    sf.RestoreDirectory = true;
                    // The dialog opens on the suggested name, which is a full path when the editor
                    // already has one.
                    sf.FileName = filename;
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        // The derived alias is stored on the page only after the user confirms, so
                        // cancelling leaves the page info unchanged.
                        ntp.CI_TabPageInfo = info;
                        // Unlike QuerySave, the path picked in the dialog is passed as the second
                        // argument and the third argument is empty.
                        ret = SaveQueryFile(ref ntp, sf.FileName, "");
                    }
                    else
                    {
                        // Cancelling the dialog returns false without saving.
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 直前の操作を元に戻す
        /// </summary>
        private void EditUndo()
        {
            try
            {
                // With no tab selected the command does nothing.
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Undo applies only to QUERY tabs. Other node types fall through the switch with
                // no action.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        // Undo runs only when the query editor itself has focus and reports
                        // something to undo. A menu command therefore never changes an editor the
                        // user is not in.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused && ntp.CI_TabPageInfo.nteQueryEditor.CanUndo)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Undo();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // As in each method here, the error is logged and not shown to the user.
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// 直前の操作をやり直す
        /// </summary>
        private void EditRedo()
        {
            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        // Redo follows the same rule as Undo: QUERY tabs only, a focused editor,
                        // and CanRedo true.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused && ntp.CI_TabPageInfo.nteQueryEditor.CanRedo)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Redo();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 選択範囲を切り取り、クリップボードにコピー
        /// </summary>
        private void EditCut()
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Cut is handled for TABLE_DESIGN and QUERY tabs. Other node types, such as
                // TABLE_NODE, do nothing.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        // On a TABLE_DESIGN tab only the table-name box supports cut. The structure
                        // grid is left unchanged.
                        if (ntp.CI_TabPageInfo.txtTableName.Focused)
                        {
                            ntp.CI_TabPageInfo.txtTableName.Cut();
                        }

                        break;

                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:

                        // The query editor cuts its selection only while it has focus.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Cut();
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }


        }

        /// <summary>
        /// 選択範囲をコピー
        /// </summary>
        private void EditCopy(bool HeaderCopy)
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Copy picks its target by node type and then by focus. When no listed control has
                // focus, nothing is copied.
                switch (nodetype)
                {
                    // On a table tab the two grids use different line-copy helpers. The data grid
                    // uses DataGridView_dgvData_LineCopy and the condition grid uses
                    // DataGridView_NodgvData_LineCopy.
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_NODE:

                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            var ndgv = ntp.CI_TabPageInfo.dgvData;
                            // With no whole rows selected, Ctrl+C is pressed on the focused grid so
                            // its own cell copy runs. With rows selected, whole lines are copied,
                            // with headers when HeaderCopy is true.
                            if (ndgv == null || ndgv.SelectedRows.Count.Equals(0))
                            {
                                ndgv.PressKey(Keys.Control | Keys.C);
                            }
                            else
                            {
                                DataGridView_dgvData_LineCopy(ndgv, HeaderCopy);
                            }
                        }
                        else if (ntp.CI_TabPageInfo.dgvCondition.Focused)
                        {
                            var ndgv = ntp.CI_TabPageInfo.dgvCondition;
                            if (ndgv == null || ndgv.SelectedRows.Count.Equals(0))
                            {
                                ndgv.PressKey(Keys.Control | Keys.C);
                            }
                            else
                            {
                                DataGridView_NodgvData_LineCopy(ndgv, HeaderCopy);
                            }
                        }
                        break;
                    // On a TABLE_DESIGN tab the structure grid copies with the NodgvData helper,
                    // like the condition grid. The table-name box copies its own selection.
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            if (ntp.CI_TabPageInfo.dgvData == null || ntp.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0))
                            {
                                ntp.CI_TabPageInfo.dgvData.PressKey(Keys.Control | Keys.C);
                            }
                            else
                            {
                                DataGridView_NodgvData_LineCopy(ntp.CI_TabPageInfo.dgvData, HeaderCopy);
                            }
                        }
                        else if (ntp.CI_TabPageInfo.txtTableName.Focused)
                        {
                            ntp.CI_TabPageInfo.txtTableName.Copy();
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:

                        // When the query editor lacks focus, the result area is searched for the
                        // focused control instead.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Copy();
                        }
                        else
                        {
                            // The result area is the first control in the split container's second
                            // panel, cast to NtTabControl. The focused control is looked for only
                            // among the direct children of its selected page.
                            var ntc = (NtCom.NtControl.NtTabControl)ntp.CI_TabPageInfo.splitContainer.Panel2.Controls[0];
                            var tabpage = ntc.SelectedTab;


                            var ctls = from ctl in tabpage.Controls.Cast<Control>() where ctl.Focused == true select ctl;
                            foreach (var item in ctls)
                            {
                                // Controls are matched by the exact name of their runtime type. A
                                // control whose type name differs, even a subclass, matches
                                // neither case and nothing is copied.
                                switch (item.GetType().Name)
                                {
                                    case "NtDataGridView":

                                        var ndgv = (NtCom.NtControl.NtDataGridView)item;
                                        if (ndgv == null || ndgv.SelectedRows.Count.Equals(0))
                                        {
                                            ndgv.PressKey(Keys.Control | Keys.C);
                                        }
                                        else
                                        {
                                            DataGridView_NodgvData_LineCopy(ndgv, HeaderCopy);
                                        }
                                        break;
                                    case "TextBox":

                                        // A focused TextBox copies from txtResult, whichever
                                        // TextBox on the page has focus.
                                        ntp.CI_TabPageInfo.txtResult.Copy();

                                        break;
                                }
                            }
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// クリップボードの内容を貼り付け
        /// </summary>
        private void EditPaste()
        {
            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Paste is handled for TABLE_NODE, TABLE_DESIGN and QUERY tabs only.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_NODE:

                        var ndgv = ntp.CI_TabPageInfo.dgvData;

                        // On a table tab only the focused data grid accepts paste. The condition
                        // grid is not handled.
                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            // Without whole selected rows, paste does nothing. Unlike copy, there
                            // is no cell-level key-press fallback. With rows selected,
                            // DataGridView_dgvData_LinePaste does the work.
                            if (ndgv == null || ndgv.SelectedRows.Count.Equals(0))
                            {
                                return;
                            }
                            else
                            {
                                DataGridView_dgvData_LinePaste(ndgv);
                            }
                        }
                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        // On a TABLE_DESIGN tab only the table-name box accepts paste. The
                        // structure grid is left unchanged.
                        if (ntp.CI_TabPageInfo.txtTableName.Focused)
                        {
                            ntp.CI_TabPageInfo.txtTableName.Paste();
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:

                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Paste();
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// 選択範囲を削除
        /// </summary>
        private void EditDel()
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Delete is handled per node type and, within each type, only for the control that
                // has focus.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_NODE:

                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            // The data grid runs its Delete key handling directly, since Mono's
                            // SendKeys does not send the Delete key.
                            dgvData_KeyDown(ntp.CI_TabPageInfo.dgvData, new KeyEventArgs(Keys.Delete));
                        }
                        else if (ntp.CI_TabPageInfo.dgvCondition.Focused)
                        {
                            // The Delete key is pressed on the focused grid so that its own key
                            // handling performs the delete.
                            ntp.CI_TabPageInfo.dgvCondition.PressKey(Keys.Delete);
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:

                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.Delete();
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        // The structure grid gets a Delete key press so that its own key handling
                        // performs the delete.
                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            ntp.CI_TabPageInfo.dgvData.PressKey(Keys.Delete);
                        }
                        else if (ntp.CI_TabPageInfo.txtTableName.Focused)
                        {
                            // The table-name box is cleared entirely, not only its selected text.
                            ntp.CI_TabPageInfo.txtTableName.Text = "";
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// すべて選択(エラー行考慮)
        /// </summary>
        private void DataGridView_AllSelect(NtCom.NtControl.NtDataGridView ndgv)
        {
            try
            {
                //フォーカスセル情報を保持	
                var currCell = ndgv.CurrentCell;

                // EndEdit commits any open cell edit before the rows' ErrorText is read.
                ndgv.EndEdit();
                // A row counts as an error row when its ErrorText is not empty.
                var errRows = from DataGridViewRow dgvr in ndgv.Rows where string.IsNullOrEmpty(dgvr.ErrorText) == false select dgvr;
                // Select-all runs only when no row has an error. With even one error row, the
                // selection is not widened and the cell that was current before EndEdit is made
                // current again.
                if (errRows.Count().Equals(0))
                {
                    ndgv.SelectAll();
                }
                else
                {
                    ndgv.CurrentCell = currCell;
                }

            }
            catch (Exception ex)
            {

                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 編集メニューすべて選択
        /// </summary>
        private void EditAllSelect()
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // Select-all works on the focused control: a data or condition grid, the
                // table-name box, the structure grid, the query editor, or a control in the query
                // result area.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_NODE:
                    // VIEW_NODE tabs are handled like TABLE tabs here. Other edit commands do
                    // not list them.
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.VIEW_NODE:

                        if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {
                            DataGridView_AllSelect(ntp.CI_TabPageInfo.dgvData);

                        }
                        else if (ntp.CI_TabPageInfo.dgvCondition.Focused)
                        {
                            DataGridView_AllSelect(ntp.CI_TabPageInfo.dgvCondition);
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        if (ntp.CI_TabPageInfo.txtTableName.Focused)
                        {
                            //テーブル名
                            ntp.CI_TabPageInfo.txtTableName.SelectAll();

                        }
                        else if (ntp.CI_TabPageInfo.dgvData.Focused)
                        {

                            //構造
                            DataGridView_AllSelect(ntp.CI_TabPageInfo.dgvData);
                        }

                        break;
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:

                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.SelectAll();
                        }
                        else
                        {
                            // As in EditCopy, the focused control is looked up among the direct
                            // children of the selected page of the result area's tab control.
                            var ntc = (NtCom.NtControl.NtTabControl)ntp.CI_TabPageInfo.splitContainer.Panel2.Controls[0];
                            var tabpage = ntc.SelectedTab;

                            var ctls = from ctl in tabpage.Controls.Cast<Control>() where ctl.Focused == true select ctl;
                            foreach (var item in ctls)
                            {
                                // Grids go through DataGridView_AllSelect, so error rows block
                                // select-all there too. Any focused TextBox selects all of
                                // txtResult.
                                switch (item.GetType().Name)
                                {
                                    case "NtDataGridView":

                                        DataGridView_AllSelect((NtCom.NtControl.NtDataGridView)item);
                                        break;
                                    case "TextBox":

                                        ntp.CI_TabPageInfo.txtResult.SelectAll();

                                        break;
                                }
                            }
                        }

                        break;
                }

            }
            catch (Exception ex)
            {

                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }
        }

        /// <summary>
        /// SQL分エリアの検索ダイアログを表示
        /// </summary>
        private void EditSearch()
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                // The search dialog opens only for a QUERY tab whose editor has focus. All other
                // cases do nothing.
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.ShowsSearch();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }


        }

        /// <summary>
        /// SQL分エリアの検索メニュー下で検索
        /// </summary>
        private void SearchDown()
        {
            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;
                var nodetype = ntp.CI_TabPageInfo.NodeType;
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        // Searching down needs a QUERY tab with a focused editor. The editor's
                        // SearchNext does the work.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.SearchNext();

                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }


        }

        /// <summary>
        /// SQL文のエリアの検索メニュー上で検索
        /// </summary>
        private void SearchUp()
        {
            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;
                var nodetype = ntp.CI_TabPageInfo.NodeType;
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        // Searching up calls the editor's SearchPrev under the same conditions.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.SearchPrev();

                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }


        }

        /// <summary>
        /// 文字列の置換
        /// </summary>
        private void EditSubstitution()
        {

            try
            {
                if (ntTabMain.SelectedTab == null)
                {
                    return;
                }

                var ntp = (NtCom.NtControl.NtTabPage)ntTabMain.SelectedTab;

                var nodetype = ntp.CI_TabPageInfo.NodeType;
                switch (nodetype)
                {
                    case NtCom.NtControl.NtTreeView.NODE_TYPE.QUERY:
                        // Replace opens only from a focused query editor on a QUERY tab, through
                        // the editor's ShowsReplace.
                        if (ntp.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            ntp.CI_TabPageInfo.nteQueryEditor.ShowsReplace();
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }


        }
        #endregion
    }
}

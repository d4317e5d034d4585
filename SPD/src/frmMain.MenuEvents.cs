/*
 * Rebuilds the Edit, Query, Design and Tool menus of the main form each time one drops down. It
 * picks which shared menu items appear, and which are greyed out, from the node type of the
 * selected main tab and, for the Edit menu, from which control has keyboard focus. The opening
 * handlers only clear the list, add items and set Enabled to false. The matching DropDownClosed
 * handlers set every item back to true, so each opening starts from an all-enabled state and the
 * two handlers must stay paired. The Click handlers do no work themselves: each forwards to one
 * form method such as EditCopy, QueryExecute or DesignExecute, and every handler catches its
 * exceptions and passes them to NtLog.WriteErrLog with the class and method name found by
 * reflection.
 */
namespace SPD
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using NtCom.NtControl;
    using NtCom.NtModule;

    /// <summary>
    /// フォーム：フォームメイン
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds the Edit drop-down just before it is shown. After clearing the list, it casts the
        /// selected main tab to NtTabPage and branches first on CI_TabPageInfo.NodeType, then on
        /// which control in that page is focused. The same item objects are added back each time,
        /// so the menu order is the order of the Add calls. Any item this method does not disable
        /// keeps the Enabled = true left by mnuEdit_DropDownClosed.
        /// </summary>
        private void mnuEdit_DropDownOpening(object sender, EventArgs e)
        {
            // An exception below, such as a failed cast, stops the build part way and is only
            // logged, so the menu opens with whatever items had been added by then.
            try
            {
                // メニューアイテムをクリア
                this.mnuEdit.DropDownItems.Clear();

                // リストタブが未選択の場合
                if (this.ntTabMain.SelectedTab == null)
                {
                    // With no tab open, the basic clipboard list is still shown so the menu is not
                    // empty, and all five commands are greyed out below; the separator is left as
                    // it is.
                    this.mnuEdit.DropDownItems.Add(this.mnuCut);
                    this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                    this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                    this.mnuEdit.DropDownItems.Add(this.mnuDel);
                    this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                    this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                    // 非活性にする
                    this.mnuCut.Enabled = false;
                    this.mnuCopy.Enabled = false;
                    this.mnuPaste.Enabled = false;
                    this.mnuDel.Enabled = false;
                    this.mnuAllSelect.Enabled = false;
                    // Returning here skips the NtTabPage cast below, which needs a selected tab.
                    return;
                }

                // NAME：リストタブページ
                NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                // ノード種別による振分け
                switch (ntTabPage.CI_TabPageInfo.NodeType)
                {
                    // テーブル・ビュー
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    // Table and view tabs share one layout; the VIEW_NODE test further down is the
                    // only place where the two differ.
                    case NtTreeView.NODE_TYPE.VIEW_NODE:

                        // データ一覧、抽出条件一覧のフォーカス状態
                        if (ntTabPage.CI_TabPageInfo.dgvData.Focused)
                        {
                            // When the data grid has focus, Cut is always listed but is disabled
                            // below for both tables and views.
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);

                            // 選択行がなしの場合
                            if (ntTabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0))
                            {
                                // When only cells are selected and no whole row is, one plain Copy
                                // is offered. Once full rows are selected it is replaced by the
                                // with-header and without-header pair, so only one form of copy
                                // shows at a time.
                                this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            }

                            // 選択行がありの場合
                            else
                            {
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyInHead);
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyNoHead);
                            }
                            // Paste, Delete, the separator and Select All close the list in every
                            // grid branch, in the same order as in the no-tab menu.
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                            // 非活性にする
                            this.mnuCut.Enabled = false;

                            // ノード種別がビューの場合
                            if (ntTabPage.CI_TabPageInfo.NodeType == (NtTreeView.NODE_TYPE.VIEW_NODE))
                            {
                                // 非活性にする
                                this.mnuPaste.Enabled = false;
                                // Together with Paste above, this disables Delete for a view
                                // whatever the selection, leaving only the copy items and Select
                                // All usable.
                                this.mnuDel.Enabled = false;
                            }

                            // ノード種別がテーブルの場合
                            else
                            {
                                // 選択行がなしの場合
                                if (ntTabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0))
                                {
                                    // 非活性にする
                                    this.mnuPaste.Enabled = false;

                                    // 単一選択の場合
                                    if (ntTabPage.CI_TabPageInfo.dgvData.SelectedCells.Count == 1)
                                    {
                                        // 選択セルが読取専用の場合
                                        if (ntTabPage.CI_TabPageInfo.dgvData.SelectedCells[0].ReadOnly == true)
                                        {
                                            // For a table with no whole row selected, Paste is
                                            // off. Delete stays on only when exactly one cell is
                                            // selected and it is not read-only: one editable cell
                                            // leaves Delete enabled, one read-only cell disables
                                            // it.
                                            this.mnuDel.Enabled = false;
                                        }
                                    }

                                    // 複数選択の場合
                                    else
                                    {
                                        // This else covers every cell count other than one,
                                        // including zero, so two or more selected cells disable
                                        // Delete. When whole rows are selected on a table, none of
                                        // these tests run and both Paste and Delete stay enabled.
                                        this.mnuDel.Enabled = false;
                                    }
                                }
                            }
                        }

                        // 抽出条件一覧の場合
                        else if (ntTabPage.CI_TabPageInfo.dgvCondition.Focused)
                        {
                            // When the condition grid has focus, it gets the same item layout as
                            // the data grid, decided by this grid's own selection.
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);

                            // 選択行がなしの場合
                            if (ntTabPage.CI_TabPageInfo.dgvCondition.SelectedRows.Count.Equals(0))
                            {
                                this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            }

                            // 選択行がありの場合
                            else
                            {
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyInHead);
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyNoHead);
                            }
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                            // 非活性にする
                            this.mnuCut.Enabled = false;
                            // Here Cut and Paste are always disabled, for tables and views alike.
                            this.mnuPaste.Enabled = false;

                            // 選択行がなしの場合
                            if (ntTabPage.CI_TabPageInfo.dgvCondition.SelectedRows.Count.Equals(0))
                            {
                                // 複数選択の場合
                                if (!(ntTabPage.CI_TabPageInfo.dgvCondition.SelectedCells.Count == 1))
                                {
                                    // Delete stays enabled when whole rows are selected or when
                                    // exactly one cell is selected. Unlike the data grid, the
                                    // cell's ReadOnly flag is not checked here. For example, three
                                    // loose cells with no full row disable Delete.
                                    this.mnuDel.Enabled = false;
                                }
                            }
                        }
                        // If neither grid has focus, no item is added and the Edit menu opens
                        // empty.
                        break;

                    // テーブル定義
                    case  NtTreeView.NODE_TYPE.TABLE_DESIGN:

                        // テーブル名
                        if (ntTabPage.CI_TabPageInfo.txtTableName.Focused)
                        {
                            // When the table-name text box has focus, the basic six-entry list is
                            // added and nothing is disabled, so every entry keeps the enabled
                            // state from the last close.
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);
                            this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);
                        }

                        // 定義一覧
                        else if (ntTabPage.CI_TabPageInfo.dgvData.Focused)
                        {
                            // When the definition grid has focus, the copy items are chosen from
                            // the row selection in the same way as on the table data grid.
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);

                            // 選択行がなしの場合
                            if (ntTabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0))
                            {
                                this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            }

                            // 選択行がありの場合
                            else
                            {
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyInHead);
                                this.mnuEdit.DropDownItems.Add(this.mnuCopyNoHead);
                            }
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                            // 非活性にする
                            this.mnuCut.Enabled = false;
                            // Unlike a table's data grid, Paste is off here even with whole rows
                            // selected. Delete follows the same rule as before when no row is
                            // selected: it stays enabled only for a single cell that is not
                            // read-only.
                            this.mnuPaste.Enabled = false;

                            // 選択行がなしの場合
                            if (ntTabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0))
                            {
                                // 単一選択の場合
                                if (ntTabPage.CI_TabPageInfo.dgvData.SelectedCells.Count == 1)
                                {
                                    // 選択セルが読取専用の場合
                                    if (ntTabPage.CI_TabPageInfo.dgvData.SelectedCells[0].ReadOnly == true)
                                    {
                                        this.mnuDel.Enabled = false;
                                    }
                                }

                                // 複数選択の場合
                                else
                                {
                                    this.mnuDel.Enabled = false;
                                }
                            }
                        }
                        // Any other focus in a definition tab leaves the Edit menu empty.
                        break;

                    // クエリ
                    case NtTreeView.NODE_TYPE.QUERY:

                        // ツリーのフォーカス状態
                        if (treeView.Focused)
                        {
                            // When the tree view has focus while a query tab is active, the full
                            // editor layout is listed: undo and redo, clipboard, Select All,
                            // search and replace.
                            this.mnuEdit.DropDownItems.Add(this.mnuUndo);
                            this.mnuEdit.DropDownItems.Add(this.mnuRedo);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator1);
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);
                            this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator3);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearch);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearchDown);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearchUp);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator4);
                            this.mnuEdit.DropDownItems.Add(this.mnuSubstitution);

                            // 非活性にする
                            this.mnuUndo.Enabled = false;
                            // Every entry, separators included, is disabled, so while focus is on
                            // the tree the list can be seen but none of its commands can be used.
                            this.mnuRedo.Enabled = false;
                            this.EditSeparator1.Enabled = false;
                            this.mnuCut.Enabled = false;
                            this.mnuCopy.Enabled = false;
                            this.mnuPaste.Enabled = false;
                            this.mnuDel.Enabled = false;
                            this.EditSeparator2.Enabled = false;
                            this.mnuAllSelect.Enabled = false;
                            this.EditSeparator3.Enabled = false;
                            this.mnuSearch.Enabled = false;
                            this.mnuSearchDown.Enabled = false;
                            this.mnuSearchUp.Enabled = false;
                            this.EditSeparator4.Enabled = false;
                            this.mnuSubstitution.Enabled = false;
                        }

                        // クエリエディタのフォーカス状態
                        else if (ntTabPage.CI_TabPageInfo.nteQueryEditor.Focused)
                        {
                            // When the query editor has focus, the same full list is shown. Only
                            // Undo, Redo and the two repeat-search items depend on editor state;
                            // all the other entries stay enabled.
                            this.mnuEdit.DropDownItems.Add(this.mnuUndo);
                            this.mnuEdit.DropDownItems.Add(this.mnuRedo);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator1);
                            this.mnuEdit.DropDownItems.Add(this.mnuCut);
                            this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                            this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                            this.mnuEdit.DropDownItems.Add(this.mnuDel);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                            this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator3);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearch);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearchDown);
                            this.mnuEdit.DropDownItems.Add(this.mnuSearchUp);
                            this.mnuEdit.DropDownItems.Add(this.EditSeparator4);
                            this.mnuEdit.DropDownItems.Add(this.mnuSubstitution);

                            // 非活性にする
                            if (!ntTabPage.CI_TabPageInfo.nteQueryEditor.CanUndo)
                            {
                                // CanUndo and CanRedo are read from the editor, so these two items
                                // follow the editor's own edit history each time the menu opens.
                                this.mnuUndo.Enabled = false;
                            }
                            if (!ntTabPage.CI_TabPageInfo.nteQueryEditor.CanRedo)
                            {
                                this.mnuRedo.Enabled = false;
                            }
                            if (!ntTabPage.CI_TabPageInfo.nteQueryEditor.CanSearch())
                            {
                                // When CanSearch() returns false, only the search-next items in
                                // both directions are disabled; mnuSearch itself stays enabled.
                                this.mnuSearchDown.Enabled = false;
                                this.mnuSearchUp.Enabled = false;
                            }
                        }

                        // 上記以外
                        else
                        {
                            // When neither the tree nor the editor has focus, the first control in
                            // the split container's Panel2 is cast to NtTabControl, and the
                            // control that has focus is looked for on its selected page.
                            NtTabControl aSubTabControl = (NtTabControl)(ntTabPage.CI_TabPageInfo.splitContainer.Panel2.Controls[0]);
                            TabPage aSubTabPage = aSubTabControl.SelectedTab;

                            // Only direct children of the selected result page that report Focused
                            // are examined. If the focused control is nested deeper, nothing
                            // matches and the menu stays empty.
                            foreach (Control aSubTabControlChilde in aSubTabPage.Controls.Cast<Control>().Where(ctl => ctl.Focused))
                            {
                                // The match is on the exact runtime type name, so any other
                                // control type, or a subclass with a different name, adds nothing.
                                switch (aSubTabControlChilde.GetType().Name)
                                {
                                    case "NtDataGridView":
                                        this.mnuEdit.DropDownItems.Add(this.mnuCut);

                                        NtDataGridView aNtDataGridView = (NtDataGridView)aSubTabControlChilde;

                                        // 選択行がなしの場合
                                        if (aNtDataGridView.SelectedRows.Count.Equals(0))
                                        {
                                            this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                                        }

                                        // 選択行がありの場合
                                        else
                                        {
                                            // On a result grid with whole rows selected, the
                                            // header and no-header copy pair replaces plain Copy,
                                            // as on the other grids.
                                            this.mnuEdit.DropDownItems.Add(this.mnuCopyInHead);
                                            this.mnuEdit.DropDownItems.Add(this.mnuCopyNoHead);
                                        }
                                        this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                                        this.mnuEdit.DropDownItems.Add(this.mnuDel);
                                        this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                                        this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                                        // 非活性にする
                                        this.mnuCut.Enabled = false;
                                        // On a result grid, Cut, Paste and Delete are disabled
                                        // whatever the selection, leaving only the copy items and
                                        // Select All.
                                        this.mnuPaste.Enabled = false;
                                        this.mnuDel.Enabled = false;
                                        break;

                                    // A focused TextBox on the result page gets the basic
                                    // six-entry list with Cut, Paste and Delete disabled, so only
                                    // Copy and Select All can be used.
                                    case "TextBox":
                                        this.mnuEdit.DropDownItems.Add(this.mnuCut);
                                        this.mnuEdit.DropDownItems.Add(this.mnuCopy);
                                        this.mnuEdit.DropDownItems.Add(this.mnuPaste);
                                        this.mnuEdit.DropDownItems.Add(this.mnuDel);
                                        this.mnuEdit.DropDownItems.Add(this.EditSeparator2);
                                        this.mnuEdit.DropDownItems.Add(this.mnuAllSelect);

                                        // 非活性にする
                                        this.mnuCut.Enabled = false;
                                        this.mnuPaste.Enabled = false;
                                        this.mnuDel.Enabled = false;
                                        break;
                                }
                            }
                        }
                        // Node types with no case in this switch also leave the Edit menu empty.
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞クローズ
        /// </summary>
        private void mnuEdit_DropDownClosed(object sender, EventArgs e)
        {
            // Sets every Edit item back to enabled, including any that the last opening did not
            // add, because the opening handler never enables anything. Without this reset, an item
            // disabled once would stay greyed out on later openings where no rule disables it.
            try
            {
                // 活性にする
                this.mnuUndo.Enabled            = true;
                this.mnuRedo.Enabled            = true;
                this.EditSeparator1.Enabled     = true;
                this.mnuCut.Enabled             = true;
                // The opening handler never disables the two header copy items; they are reset
                // here along with the rest.
                this.mnuCopyInHead.Enabled      = true;
                this.mnuCopyNoHead.Enabled      = true;
                this.mnuCopy.Enabled            = true;
                this.mnuPaste.Enabled           = true;
                this.mnuDel.Enabled             = true;
                this.EditSeparator2.Enabled     = true;
                this.mnuAllSelect.Enabled       = true;
                this.EditSeparator3.Enabled     = true;
                this.mnuSearch.Enabled          = true;
                this.mnuSearchDown.Enabled      = true;
                this.mnuSearchUp.Enabled        = true;
                this.EditSeparator4.Enabled     = true;
                this.mnuSubstitution.Enabled    = true;
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞元に戻す
        /// </summary>
        private void mnuUndo_Click(object sender, EventArgs e)
        {
            // This handler and the Click handlers below each forward to one form method. Any
            // exception that method throws is only logged and goes no further.
            try
            {
                // 元に戻す
                this.EditUndo();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞やり直し
        /// </summary>
        private void mnuRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // やり直し
                this.EditRedo();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞切取
        /// </summary>
        private void mnuCut_Click(object sender, EventArgs e)
        {
            try
            {
                // 切り取り
                this.EditCut();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞コピー
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Passes false, the same value passed by the no-header copy item.
            try
            {
                // コピー
                this.EditCopy(false);
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞見出しありコピー
        /// </summary>
        private void mnuCopyInHead_Click(object sender, EventArgs e)
        {
            // This is the only copy handler that passes true; whatever the flag changes happens
            // inside EditCopy.
            try
            {
                // コピー
                this.EditCopy(true);
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞見出し無しコピー
        /// </summary>
        private void mnuCopyNoHead_Click(object sender, EventArgs e)
        {
            // This call is identical to the one in mnuCopy_Click, so plain Copy and no-header Copy
            // run the same code.
            try
            {
                // コピー
                this.EditCopy(false);
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞貼付
        /// </summary>
        private void mnuPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // 貼付
                this.EditPaste();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞削除
        /// </summary>
        private void mnuDel_Click(object sender, EventArgs e)
        {
            try
            {
                // 削除
                this.EditDel();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞すべて選択
        /// </summary>
        private void mnuAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // すべて選択
                this.EditAllSelect();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞検索
        /// </summary>
        private void mnuSearch_Click(object sender, EventArgs e)
        {
            // EditSearch is separate from SearchDown and SearchUp. The opening handler can disable
            // those two when the editor's CanSearch() is false, but it never disables this one.
            try
            {
                // 検索
                this.EditSearch();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞下を検索
        /// </summary>
        private void mnuSearchDown_Click(object sender, EventArgs e)
        {
            // Calls SearchDown, the method behind the item that mnuEdit_DropDownOpening disables
            // together with mnuSearchUp.
            try
            {
                // 下を検索
                this.SearchDown();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞上を検索
        /// </summary>
        private void mnuSearchUp_Click(object sender, EventArgs e)
        {
            try
            {
                // 上を検索
                this.SearchUp();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：編集＞置換
        /// </summary>
        private void mnuSubstitution_Click(object sender, EventArgs e)
        {
            try
            {
                // 置換
                this.EditSubstitution();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：クエリ＞オープン
        /// </summary>
        private void mnuQuery_DropDownOpening(object sender, EventArgs e)
        {
            // Builds the Query drop-down. Execute and Indent are always listed for the handled
            // cases but are enabled only on a query tab. The session-cut item is added only on a
            // query tab when the option allows it.
            try
            {
                // メニューアイテムをクリア
                this.mnuQuery.DropDownItems.Clear();

                // リストタブが未選択の場合
                if (this.ntTabMain.SelectedTab == null)
                {
                    // With no tab open, both query commands are shown greyed out and the
                    // session-cut item is left out.
                    this.mnuQuery.DropDownItems.Add(this.mnuQueryExecute);
                    this.mnuQuery.DropDownItems.Add(this.mnuQueryIndent);

                    // 非活性にする
                    this.mnuQueryExecute.Enabled = false;
                    this.mnuQueryIndent.Enabled  = false;
                    return;
                }

                // NAME：リストタブページ
                NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                // ノード種別による振分け
                switch (ntTabPage.CI_TabPageInfo.NodeType)
                {
                    case NtTreeView.NODE_TYPE.QUERY:
                        // On a query tab, Execute and Indent keep the enabled state from the last
                        // close.
                        this.mnuQuery.DropDownItems.Add(this.mnuQueryExecute);
                        this.mnuQuery.DropDownItems.Add(this.mnuQueryIndent);

                        // セッション切断オプションが有効の場合
                        if (ntString.StringToBool(XmlData.Option_Info.Option_Info_QueryExecute.ExecuteSessionConnect))
                        {
                            // The session-cut item is listed only when the ExecuteSessionConnect
                            // option string converts to true through ntString.StringToBool. Within
                            // it, the null test comes first in the ||, so GetConnectStatus is
                            // never called on a missing database object. Any state other than
                            // Open, for example Closed, greys the item out.
                            this.mnuQuery.DropDownItems.Add(this.mnuQuerySessionCutting);

                            // データベースが未接続の場合
                            if (ntTabPage.CI_TabPageInfo.ntDataBase == null ||
                                ntTabPage.CI_TabPageInfo.ntDataBase.GetConnectStatus() != ConnectionState.Open)
                            {
                                // 非活性
                                this.mnuQuerySessionCutting.Enabled = false;
                            }
                        }
                        // With the option off, a query tab's menu holds just Execute and Indent.
                        break;

                    // TABLE_NODE and VIEW_NODE fall through to TABLE_DESIGN. Execute and Indent
                    // are shown but disabled for every non-query tab.
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    case NtTreeView.NODE_TYPE.VIEW_NODE:

                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        this.mnuQuery.DropDownItems.Add(this.mnuQueryExecute);
                        this.mnuQuery.DropDownItems.Add(this.mnuQueryIndent);

                        // 非活性にする
                        this.mnuQueryExecute.Enabled    = false;
                        this.mnuQueryIndent.Enabled     = false;
                        // Node types not listed in this switch leave the Query menu empty.
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：クエリ＞クローズ
        /// </summary>
        private void mnuQuery_DropDownClosed(object sender, EventArgs e)
        {
            // Resets all three query items, including the session-cut item when it was not added,
            // so the next opening starts from enabled.
            try
            {
                // 活性にする
                this.mnuQueryExecute.Enabled        = true;
                this.mnuQueryIndent.Enabled         = true;
                this.mnuQuerySessionCutting.Enabled = true;
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：クエリ＞クエリ実行
        /// </summary>
        private void mnuQueryExecute_Click(object sender, EventArgs e)
        {
            // Forwards to QueryExecute, which this menu offers in enabled form only on a query
            // tab.
            try
            {
                // クエリ実行
                this.QueryExecute();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：クエリ＞インデント
        /// </summary>
        private void mnuQueryIndent_Click(object sender, EventArgs e)
        {
            // Forwards to QueryIndent, which is enabled under the same query-tab rule as Execute.
            try
            {
                // インデント
                this.QueryIndent();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：クエリ＞セッション切断
        /// </summary>
        private void mnuQuerySessionCutting_Click(object sender, EventArgs e)
        {
            // From this menu, the item is enabled only when the opening handler found an open
            // connection on the current query tab.
            try
            {
                // セッション切断
                this.QuerySessionCutting();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：デザイン＞オープン
        /// </summary>
        private void mnuDesign_DropDownOpening(object sender, EventArgs e)
        {
            // Builds the single-item Design menu. Save appears for every handled node type but is
            // enabled only on a table-definition tab.
            try
            {
                // メニューアイテムをクリア
                this.mnuDesign.DropDownItems.Clear();

                // リストタブが未選択の場合
                if (this.ntTabMain.SelectedTab == null)
                {
                    // With no tab open, Save is shown but disabled, and the method returns before
                    // the cast below.
                    this.mnuDesign.DropDownItems.Add(this.mnuDesignSave);

                    // 非活性にする
                    this.mnuDesignSave.Enabled = false;
                    return;
                }

                // NAME：リストタブページ
                NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                // ノード種別による振分け
                switch (ntTabPage.CI_TabPageInfo.NodeType)
                {
                    // テーブル定義は保存処理があるので、非活性にはしない
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        // Nothing is disabled on this path, so Save keeps the enabled state left
                        // by mnuDesign_DropDownClosed.
                        this.mnuDesign.DropDownItems.Add(this.mnuDesignSave);
                        break;

                    // テーブル・統計情報・クエリ
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                    case NtTreeView.NODE_TYPE.QUERY:
                        // Table, view and query tabs show Save greyed out.
                        this.mnuDesign.DropDownItems.Add(this.mnuDesignSave);

                        // 非活性にする
                        this.mnuDesignSave.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：デザイン＞クローズ
        /// </summary>
        private void mnuDesign_DropDownClosed(object sender, EventArgs e)
        {
            // Re-enables Save, because the opening handler only ever disables it.
            try
            {
                // 活性にする
                this.mnuDesignSave.Enabled = true;
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：デザイン＞保存
        /// </summary>
        private void mnuDesignSave_Click(object sender, EventArgs e)
        {
            // Forwards to DesignExecute, which this menu offers in enabled form only on a
            // table-definition tab.
            try
            {
                // 実行
                this.DesignExecute();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：ツール＞オープン
        /// </summary>
        private void mnuTool_DropDownOpening(object sender, EventArgs e)
        {
            // Builds the Tool menu. The Option item is listed when no tab is open and for the four
            // node types below, and this handler never disables it.
            try
            {
                // メニューアイテムをクリア
                this.mnuTool.DropDownItems.Clear();

                // リストタブが未選択の場合
                if (this.ntTabMain.SelectedTab == null)
                {
                    // No tab is needed for options, so the item is added and the method returns
                    // before the tab cast.
                    this.mnuTool.DropDownItems.Add(this.mnuOption);
                    return;
                }

                // NAME：リストタブページ
                NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                // ノード種別による振分け
                switch (ntTabPage.CI_TabPageInfo.NodeType)
                {
                    // テーブル・統計情報・クエリ・テーブル定義
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    case NtTreeView.NODE_TYPE.VIEW_NODE:

                    case NtTreeView.NODE_TYPE.QUERY:

                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        // Every handled node type gets the same single item; other node types
                        // leave the menu empty.
                        this.mnuTool.DropDownItems.Add(this.mnuOption);
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：ツール＞クローズ
        /// </summary>
        private void mnuTool_DropDownClosed(object sender, EventArgs e)
        {
            // mnuOption is never disabled by the opening handler, but it is reset here in the same
            // way as the other menus.
            try
            {
                // 活性にする
                this.mnuOption.Enabled = true;
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }

        /// <summary>
        /// メニュー：ツール＞オプション
        /// </summary>
        private void mnuOption_Click(object sender, EventArgs e)
        {
            // Forwards to OpenOptionForm; as with the other handlers, any exception it throws is
            // only logged.
            try
            {
                // オプションフォーム表示
                this.OpenOptionForm();
            }
            catch (Exception ex)
            {
                // エラーログ出力
                NtCom.NtModule.NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex);
            }
        }
    }
}

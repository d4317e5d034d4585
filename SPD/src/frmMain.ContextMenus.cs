/*
 * Builds and handles the right-click menus for the main form's grids and text boxes, and disposes
 * the form's components. The grid menus' Opening handlers follow the same order: enable every
 * item, clear the strip, re-add items in a fixed order, then disable items that the current
 * selection, tab type or filter state rules out. Each grid menu shows either one plain Copy item
 * or a with-header/without-header pair, depending on whether whole rows are selected. Click
 * handlers pass straight to shared form methods such as EditCopy, EditDel, FilterExecute and the
 * reload methods. Every handler catches its own exceptions and logs them through NtLog.WriteErrLog
 * with the class and method name, so errors never reach the message loop. One dummy menu cancels
 * its own opening so its control shows no menu.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using NtCom.NtControl;
using NtCom.NtModule;


namespace SPD
{
    /// <summary>
    /// SQL_PerfectEditor Development画面クラス
    /// </summary>
    public partial class frmMain : Form
    {
        #region データ設計用メニュー

        /// <summary>
        /// 『データ設計用メニュー』メニュー表示直前処理
        /// </summary>
        private void menuDgvDataDesign_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Any exception here is logged and not rethrown, so opening goes on with whatever
            // items were added and enabled before the failure.
            try {
                //--- コントローラ取得
                ContextMenuStrip strip = (ContextMenuStrip)sender;
                // SourceControl is the control that was right-clicked; the cast assumes this strip
                // is attached only to NtDataGridView controls, and any other source throws
                // InvalidCastException, which the catch logs.
                NtDataGridView dgv = (NtDataGridView)strip.SourceControl;

                //--- メニュー初期化
                this.menuDgvDataDesign_mnuDesignIns.Enabled = true;
                this.menuDgvDataDesign_Separator1.Enabled = true;
                this.menuDgvDataDesign_mnuCopyInHead.Enabled = true;
                this.menuDgvDataDesign_mnuCopyNoHead.Enabled = true;
                this.menuDgvDataDesign_mnuDesignCopy.Enabled = true;
                this.menuDgvDataDesign_mnuDesignDel.Enabled = true;
                this.menuDgvDataDesign_Separator2.Enabled = true;
                this.menuDgvDataDesign_mnuDesignSave.Enabled = true;
                this.menuDgvDataDesign_Separator3.Enabled = true;
                this.menuDgvDataDesign_mnuAllSelect.Enabled = true;
                this.menuDgvDataDesign_Separator4.Enabled = true;
                this.menuDgvDataDesign_mnuDesignNewDisp.Enabled = true;

                //--- メニュー表示初期化
                this.menuDgvDataDesign.Items.Clear();

                //--- メニュー項目設定
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuDesignIns);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_Separator1);
                // With no whole rows selected (cell selection), only the single Copy item is
                // added; with one or more whole rows selected, the header and no-header copy pair
                // replaces it. For example, selecting two full rows shows both header variants and
                // hides the plain Copy.
                if (dgv.SelectedRows.Count.Equals(0)) {
                    this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuDesignCopy);
                } else {
                    this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuCopyInHead);
                    this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuCopyNoHead);
                }
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuDesignDel);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_Separator2);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuDesignSave);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_Separator3);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuAllSelect);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_Separator4);
                this.menuDgvDataDesign.Items.Add(this.menuDgvDataDesign_mnuDesignNewDisp);

                //--- メニュー項目編集可否判定
                if (dgv.SelectedRows.Count.Equals(0)) {
                    this.menuDgvDataDesign_mnuDesignIns.Enabled = false;
                    if (dgv.SelectedCells.Count == 1) {
                        if (dgv.SelectedCells[0].ReadOnly) {
                            this.menuDgvDataDesign_mnuDesignDel.Enabled = false;
                        }
                    } else {
                        this.menuDgvDataDesign_mnuDesignDel.Enabled = false;
                    }
                }

            } catch (Exception ex) {
                // The class and method names come from reflection on the running method, so the
                // log entry names this handler without a hard-coded string.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『設計確定』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuDesignSave_Click(object sender, EventArgs e) {
            try {
                // DesignExecute does the commit; this item appears in every variant of the design
                // menu and is never disabled by the Opening handler.
                this.DesignExecute();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『挿入』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuDesignIns_Click(object sender, EventArgs e) {
            try {
                // Reached only when whole rows are selected, because the Opening handler disables
                // Insert for a cell selection.
                this.EditIns();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダあり)』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuCopyInHead_Click(object sender, EventArgs e) {
            try {
                // true asks EditCopy to include the header; this item is added only when whole
                // rows are selected.
                this.EditCopy(true);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダなし)』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuCopyNoHead_Click(object sender, EventArgs e) {
            try {
                // Same call as the plain Copy item below; the two items differ only in which
                // selection state makes the Opening handler show them.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuDesignCopy_Click(object sender, EventArgs e) {
            try {
                // Shown instead of the header pair when no whole rows are selected, and it uses
                // the same EditCopy(false) path.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『削除』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuDesignDel_Click(object sender, EventArgs e) {
            try {
                // EditDel is also called from the data, condition and table-name menus with no
                // argument, so the target it acts on is decided inside EditDel and not here.
                this.EditDel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『全て選択』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuAllSelect_Click(object sender, EventArgs e) {
            try {
                // EditAllSelect is shared by every menu in this file; no argument is passed, so
                // the selected control is chosen inside it.
                this.EditAllSelect();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『最新の状態に表示』メニュー選択処理
        /// </summary>
        private void menuDgvDataDesign_mnuDesignNewDisp_Click(object sender, EventArgs e) {
            try {
                // Goes through TableMod_NewDisp, which adds the status-bar message around the
                // reload; the data and condition menus call the reload method directly.
                this.TableMod_NewDisp();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 改造用タブにデータ表示を行う
        /// </summary>
        private void TableMod_NewDisp() {
            // DoEvents lets the status label repaint before the reload blocks the UI thread;
            // without it the message would not appear until the work was done.
            this.toolStripStatusLabel.Text = "最新の状態に更新中...";
            Application.DoEvents();
            try {

                //--- アクティブタブページ取得
                NtTabPage tabPage = (NtTabPage)ntTabMain.SelectedTab;
                // Only table-design tabs are rebuilt; on any other node type the method only shows
                // and clears the status text.
                if (tabPage.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.TABLE_DESIGN) {

                    //--- 最新の状態でタブ追加
                    this.AddTabDesign(tabPage);

                    //--- フォーカス移動
                    if(tabPage.CI_TabPageInfo.dgvData != null) {
                        tabPage.CI_TabPageInfo.dgvData.Focus();
                    }
                }

            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            } finally {
                // Clearing in finally removes the status text even when the reload throws, and
                // DoEvents repaints the cleared label at once.
                this.toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        #endregion

        #region ダミー用のメニュー

        /// <summary>
        /// 何も表示しない右クリックメニュー表示直前処理
        /// </summary>
        private void menuNoRightClickMenu_Opening(object sender, CancelEventArgs e) {
            try {
                // Cancelling here stops the strip from showing, so any control given this menu
                // shows no right-click menu at all.
                e.Cancel = true;
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        #endregion

        #region データ用メニュー

        /// <summary>
        /// 『データ用メニュー』メニュー表示直前処理
        /// </summary>
        private void menuDgvData_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            try {

                //--- コントローラ取得
                ContextMenuStrip strip = (ContextMenuStrip)sender;
                // The clicked grid (dgv) is used only for the single-cell read-only check below;
                // the row-selection tests read the active tab's dgvData, so the two agree only
                // when the menu was opened on that tab's data grid.
                NtDataGridView dgv = (NtDataGridView)strip.SourceControl;
                // The cast assumes the selected tab is an NtTabPage; if no tab is selected,
                // SelectedTab is null and the next use of tabPage throws, which the catch logs.
                NtTabPage tabPage = (NtTabPage)ntTabMain.SelectedTab;

                //--- メニュー初期化
                this.menuDgvData_mnuFilter.Enabled = true;
                this.menuDgvData_mnuExecute.Enabled = true;
                this.menuDgvData_mnuCancel.Enabled = true;
                this.menuDgvData_Separator1.Enabled = true;
                this.menuDgvData_mnuCopyInHead.Enabled = true;
                this.menuDgvData_mnuCopyNoHead.Enabled = true;
                this.menuDgvData_mnuCopy.Enabled = true;
                this.menuDgvData_mnuPaste.Enabled = true;
                this.menuDgvData_mnuDel.Enabled = true;
                this.menuDgvData_Separator2.Enabled = true;
                this.menuDgvData_mnuAllSelect.Enabled = true;
                this.menuDgvData_Separator3.Enabled = true;
                this.menuDgvData_mnuNewDisp.Enabled = true;

                //--- メニュー表示初期化
                this.menuDgvData.Items.Clear();

                //--- メニュー項目設定
                this.menuDgvData.Items.Add(this.menuDgvData_mnuFilter);
                // Execute and Cancel are added only while Panel1 of the tab's split container is
                // expanded; when it is collapsed the menu goes straight from Filter to the first
                // separator.
                if (!tabPage.CI_TabPageInfo.splitContainer.Panel1Collapsed) {
                    this.menuDgvData.Items.Add(this.menuDgvData_mnuExecute);
                    this.menuDgvData.Items.Add(this.menuDgvData_mnuCancel);
                }
                this.menuDgvData.Items.Add(this.menuDgvData_Separator1);
                // Whole rows selected in the tab's data grid add the header and no-header pair; a
                // cell selection adds the single Copy item.
                if (tabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0)) {
                    this.menuDgvData.Items.Add(this.menuDgvData_mnuCopy);
                } else {
                    this.menuDgvData.Items.Add(this.menuDgvData_mnuCopyInHead);
                    this.menuDgvData.Items.Add(this.menuDgvData_mnuCopyNoHead);
                }
                this.menuDgvData.Items.Add(this.menuDgvData_mnuPaste);
                this.menuDgvData.Items.Add(this.menuDgvData_mnuDel);
                this.menuDgvData.Items.Add(this.menuDgvData_Separator2);
                this.menuDgvData.Items.Add(this.menuDgvData_mnuAllSelect);
                this.menuDgvData.Items.Add(this.menuDgvData_Separator3);
                this.menuDgvData.Items.Add(this.menuDgvData_mnuNewDisp);

                //--- メニュー項目編集可否判定
                if (tabPage.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.VIEW_NODE) {
                    this.menuDgvData_mnuPaste.Enabled = false;
                    this.menuDgvData_mnuDel.Enabled = false;
                } else {
                    if (tabPage.CI_TabPageInfo.dgvData.SelectedRows.Count.Equals(0)) {
                        this.menuDgvData_mnuPaste.Enabled = false;
                        if (dgv.SelectedCells.Count == 1) {
                            if (dgv.SelectedCells[0].ReadOnly) {
                                this.menuDgvData_mnuDel.Enabled = false;
                            }
                        } else {
                            this.menuDgvData_mnuDel.Enabled = false;
                        }
                    }
                }
                // Cancel is enabled only while FilterExecuteFlg is set. The flag is applied even
                // when Cancel was not added because Panel1 is collapsed, which does no harm.
                if (!this.FilterExecuteFlg) {
                    this.menuDgvData_mnuCancel.Enabled = false;
                }

            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『絞込』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuFilter_Click(object sender, EventArgs e) {
            try {
                // FilterDisp is shared with the condition menu's Filter item, and the Opening
                // handler never disables this item.
                this.FilterDisp();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『実行』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuExecute_Click(object sender, EventArgs e) {
            try {
                // FilterExecute is shared with the condition menu's Execute item; this item exists
                // in the data menu only while Panel1 is expanded.
                this.FilterExecute();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『取消』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuCancel_Click(object sender, EventArgs e) {
            try {
                // Reachable only while FilterExecuteFlg is true, because the Opening handler
                // disables Cancel otherwise.
                this.FilterCancel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダなし)』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuCopyNoHead_Click(object sender, EventArgs e) {
            try {
                // false leaves out the header; this item is shown only when whole rows are
                // selected in the tab's data grid.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダあり)』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuCopyInHead_Click(object sender, EventArgs e) {
            try {
                // Header copy, shown under the same whole-row condition as the no-header copy.
                this.EditCopy(true);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuCopy_Click(object sender, EventArgs e) {
            try {
                // The plain Copy item for a cell selection, using the same EditCopy(false) call as
                // the no-header variant.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『貼り付け』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuPaste_Click(object sender, EventArgs e) {
            try {
                // Disabled on view nodes and for cell selections, so Paste runs only with whole
                // rows selected on a non-view tab.
                this.EditPaste();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『削除』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuDel_Click(object sender, EventArgs e) {
            try {
                // Enabled for whole rows on non-view tabs, or for exactly one editable cell.
                this.EditDel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『全て選択』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuAllSelect_Click(object sender, EventArgs e) {
            try {
                // Never disabled by the Opening handler.
                this.EditAllSelect();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『最新の状態に表示』メニュー選択処理
        /// </summary>
        private void menuDgvData_mnuNewDisp_Click(object sender, EventArgs e) {
            try {
                // Reloads the selected tab directly through AddTabTableInfo_NewDisp, without the
                // status-bar message that the design menu's reload shows.
                this.AddTabTableInfo_NewDisp((NtTabPage)ntTabMain.SelectedTab);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }
        #endregion

        #region 条件設定用メニュー

        /// <summary>
        ///『条件用メニュー』メニュー表示直前処理
        /// </summary>
        private void menuDgvCondition_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            try {

                //--- コントローラ取得
                ContextMenuStrip strip = (ContextMenuStrip)sender;
                // Here too, the clicked grid is used only for the cell count, while the
                // row-selection tests read the tab's dgvCondition.
                NtDataGridView dgv = (NtDataGridView)strip.SourceControl;
                NtTabPage tabPage = (NtTabPage)ntTabMain.SelectedTab;

                //--- メニュー初期化
                this.menuDgvCondition_mnuFilter.Enabled = true;
                // Every item is reset to enabled before the strip is rebuilt, for the same reuse
                // reason as the other grid menus.
                this.menuDgvCondition_mnuExecute.Enabled = true;
                this.menuDgvCondition_mnuCancel.Enabled = true;
                this.menuDgvCondition_Separator1.Enabled = true;
                this.menuDgvCondition_mnuCopy.Enabled = true;
                this.menuDgvCondition_mnuCopyInHead.Enabled = true;
                this.menuDgvCondition_mnuCopyNoHead.Enabled = true;
                this.menuDgvCondition_mnuDel.Enabled = true;
                this.menuDgvCondition_Separator2.Enabled = true;
                this.menuDgvCondition_mnuAllSelect.Enabled = true;
                this.menuDgvCondition_Separator3.Enabled = true;
                this.menuDgvCondition_mnuNewDisp.Enabled = true;

                //--- メニュー表示初期化
                this.menuDgvCondition.Items.Clear();

                //--- メニュー項目設定
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuFilter);
                // Unlike the data menu, Execute and Cancel are always added here, with no check on
                // the split container.
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuExecute);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuCancel);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_Separator1);
                // The copy items depend on whole-row selection in the tab's condition grid: rows
                // give the header pair, cells give the plain Copy.
                if (tabPage.CI_TabPageInfo.dgvCondition.SelectedRows.Count.Equals(0)) {
                    this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuCopy);
                } else {
                    this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuCopyInHead);
                    this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuCopyNoHead);
                }
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuDel);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_Separator2);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuAllSelect);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_Separator3);
                this.menuDgvCondition.Items.Add(this.menuDgvCondition_mnuNewDisp);

                //--- メニュー項目編集可否判定
                if (tabPage.CI_TabPageInfo.dgvCondition.SelectedRows.Count.Equals(0)) {
                    if (!(dgv.SelectedCells.Count == 1)) {
                        this.menuDgvCondition_mnuDel.Enabled = false;
                    }
                }
                // Cancel follows the same FilterExecuteFlg rule as the data menu, so both menus
                // agree on whether a filter can be cancelled.
                if (!this.FilterExecuteFlg) {
                    this.menuDgvCondition_mnuCancel.Enabled = false;
                }

            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
       }

        /// <summary>
        /// 『実行』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuExecute_Click(object sender, EventArgs e) {
            try {
                // Same FilterExecute call as the data menu's Execute item.
                this.FilterExecute();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『絞込』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuFilter_Click(object sender, EventArgs e) {
            try {
                // Same FilterDisp call as the data menu's Filter item.
                this.FilterDisp();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『取消』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuCancel_Click(object sender, EventArgs e) {
            try {
                // Enabled only while FilterExecuteFlg is true.
                this.FilterCancel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダあり)』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuCopyInHead_Click(object sender, EventArgs e) {
            try {
                // Shown only when whole rows of the condition grid are selected.
                this.EditCopy(true);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー(ヘッダなし)』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuCopyNoHead_Click(object sender, EventArgs e) {
            try {
                // Shown only when whole rows of the condition grid are selected.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuCopy_Click(object sender, EventArgs e) {
            try {
                // Shown for a cell selection in the condition grid.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『削除』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuDel_Click(object sender, EventArgs e) {
            try {
                // Enabled for whole rows, or for exactly one selected cell of any kind.
                this.EditDel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『全て選択』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuAllSelect_Click(object sender, EventArgs e) {
            try {
                // Never disabled by the Opening handler.
                this.EditAllSelect();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『最新の状態に表示』メニュー選択処理
        /// </summary>
        private void menuDgvCondition_mnuNewDisp_Click(object sender, EventArgs e) {
            try {
                // Same direct reload as the data menu's item, applied to the selected tab.
                this.AddTabTableInfo_NewDisp((NtTabPage)ntTabMain.SelectedTab);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }
        #endregion

        #region 実行結果用メニュー

        /// <summary>
        /// 『実行結果用メニュー』メニュー表示直前処理
        /// </summary>
        private void menuTxtResult_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // This menu has a fixed content of Copy, a separator and Select All; nothing is
            // disabled after the reset, so both actions are always available.
            try {

                //--- メニュー初期化
                this.menuTxtResult_mnuCopy.Enabled = true;
                this.menuTxtResult_Separator1.Enabled = true;
                this.menuTxtResult_mnuAllSelect.Enabled = true;

                //--- メニュー表示初期化
                this.menuTxtResult.Items.Clear();

                //--- メニュー項目設定
                this.menuTxtResult.Items.Add(this.menuTxtResult_mnuCopy);
                this.menuTxtResult.Items.Add(this.menuTxtResult_Separator1);
                this.menuTxtResult.Items.Add(this.menuTxtResult_mnuAllSelect);

            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー』メニュー選択処理
        /// </summary>
        private void menuTxtResult_mnuCopy_Click(object sender, EventArgs e) {
            try {
                // The same EditCopy(false) used for grid copies without a header is called for the
                // result text.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『全て選択』メニュー選択処理
        /// </summary>
        private void menuTxtResult_mnuAllSelect_Click(object sender, EventArgs e) {
            try {
                // Never disabled by the Opening handler.
                this.EditAllSelect();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }
        #endregion

        #region テーブル名入力用メニュー

        /// <summary>
        /// 『テーブル名入力用メニュー』メニュー表示直前処理
        /// </summary>
        private void menuTxtTableName_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Fixed content of Cut, Copy, Paste, Delete, a separator and Select All, all
            // re-enabled and re-added on each opening, with no selection checks.
            try {

                //--- メニュー初期化
                this.menuTxtTableName_mnuCut.Enabled = true;
                this.menuTxtTableName_mnuCopy.Enabled = true;
                this.menuTxtTableName_mnuPaste.Enabled = true;
                this.menuTxtTableName_mnuDel.Enabled = true;
                this.menuTxtTableName_Separator1.Enabled = true;
                this.menuTxtTableName_mnuAllSelect.Enabled = true;

                //--- メニュー表示初期化
                this.menuTxtTableName.Items.Clear();

                //--- メニュー項目設定
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_mnuCut);
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_mnuCopy);
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_mnuPaste);
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_mnuDel);
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_Separator1);
                this.menuTxtTableName.Items.Add(this.menuTxtTableName_mnuAllSelect);

            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『カット』メニュー選択処理
        /// </summary>
        private void menuTxtTableName_mnuCut_Click(object sender, EventArgs e) {
            try {
                // Within this file, EditCut is reached only from this table-name menu.
                this.EditCut();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『コピー』メニュー選択処理
        /// </summary>
        private void menuTxtTableName_mnuCopy_Click(object sender, EventArgs e) {
            try {
                // Shares EditCopy(false) with the grid and result menus.
                this.EditCopy(false);
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『貼り付け』メニュー選択処理
        /// </summary>
        private void menuTxtTableName_mnuPaste_Click(object sender, EventArgs e) {
            try {
                // Shares EditPaste with the data menu's Paste item, and is never disabled here.
                this.EditPaste();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『削除』メニュー選択処理
        /// </summary>
        private void menuTxtTableName_mnuDel_Click(object sender, EventArgs e) {
            try {
                // Shares EditDel with the grid menus, with no read-only or selection check in this
                // menu.
                this.EditDel();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 『全て選択』メニュー選択処理
        /// </summary>
        private void menuTxtTableName_mnuAllSelect_Click(object sender, EventArgs e) {
            try {
                // Never disabled by the Opening handler.
                this.EditAllSelect();
            } catch (Exception ex) {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Components are disposed only on an explicit Dispose (disposing is true); on the
            // finalizer path managed objects are left alone. base.Dispose runs in both cases.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

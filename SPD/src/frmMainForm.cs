/*
 * Toolbar click handlers of the main form, each of which only forwards to a form method of the
 * partial class, such as DBFileNew, OpenSQLFile, QuerySave or QueryExecute. The handlers come in
 * two shapes. Those that start a longer operation switch their own toolbar item off before the
 * call and back on in a finally block. The undo, redo, filter and session handlers call straight
 * through. In every handler an exception is caught, written to the error log with the class and
 * handler name, and not rethrown, so the failure does not reach the WinForms message loop and the
 * form stays usable.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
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
        /// データベースファイルを新規作成のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripDB_FileNew_Click(object sender, EventArgs e)
        {
            // The button is switched off before DBFileNew runs so that the same item cannot start
            // a second run while the first is still in progress. The finally block turns it back
            // on whether DBFileNew returns or throws, so a failure never leaves the button
            // disabled.
            try
            {
                //多重起動防止処理 Start
                toolStripDB_FileNew.Enabled = false;
                //多重起動防止処理 End

                DBFileNew();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod is evaluated inside this handler, so the log entry records the
                // class frmMain and the handler name toolStripDB_FileNew_Click rather than
                // DBFileNew. After logging, the exception is swallowed and the handler simply
                // returns.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripDB_FileNew.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// データベースファイルを開くボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripDB_FileOpen_Click(object sender, EventArgs e)
        {
            // This is the same guard as the new-file handler: toolStripDB_FileOpen stays disabled
            // only while DBFileOpen runs, and finally restores it even after an exception.
            try
            {
                //多重起動防止処理 Start
                toolStripDB_FileOpen.Enabled = false;
                //多重起動防止処理 End

                DBFileOpen();
            }
            catch (Exception ex)
            {
                // As in every handler of the form, only logging happens here, and execution
                // continues with the finally block.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripDB_FileOpen.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// SQLファイルを開くボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Open_Click(object sender, EventArgs e)
        {
            // OpenSQLFile is wrapped in the same disable/restore pair around toolStripQuery_Open.
            try
            {
                //多重起動防止処理 Start
                toolStripQuery_Open.Enabled = false;
                //多重起動防止処理 End

                OpenSQLFile();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripQuery_Open.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// SQLファイル保存ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Save_Click(object sender, EventArgs e)
        {
            // QuerySave is also reached from the tab context menu's save item. Only this toolbar
            // route disables its button while the save runs.
            try
            {
                //多重起動防止処理 Start
                toolStripQuery_Save.Enabled = false;
                //多重起動防止処理 End

                QuerySave();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripQuery_Save.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// 取消ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Undo_Click(object sender, EventArgs e)
        {
            // Undo has no disable/restore guard, so the button stays enabled and each click calls
            // EditUndo once. The editor context menu's undo item calls the same method.
            try
            {
                EditUndo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// やり直しボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Redo_Click(object sender, EventArgs e)
        {
            // Like undo, redo calls straight through with no button guard. EditRedo is shared with
            // the editor context menu's redo item.
            try
            {
                EditRedo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// コピーボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripCommon_Copy_Click(object sender, EventArgs e)
        {
            // The toolbar copy passes false to EditCopy, the same argument the editor context
            // menu's copy item passes, so both routes take the same path inside EditCopy.
            try
            {
                //多重起動防止処理 Start
                toolStripCommon_Copy.Enabled = false;
                //多重起動防止処理 End

                EditCopy(false);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripCommon_Copy.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// 切り取りボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripCommon_Cut_Click(object sender, EventArgs e)
        {
            // EditCut is shared with the editor context menu, which calls it without disabling
            // anything. Only this toolbar route switches its button off during the cut.
            try
            {
                //多重起動防止処理 Start
                toolStripCommon_Cut.Enabled = false;
                //多重起動防止処理 End

                EditCut();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripCommon_Cut.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// 貼り付けボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripCommon_Paste_Click(object sender, EventArgs e)
        {
            // EditPaste is likewise shared with the editor context menu. Here
            // toolStripCommon_Paste is off for the duration of the call and restored in finally.
            try
            {
                //多重起動防止処理 Start
                toolStripCommon_Paste.Enabled = false;
                //多重起動防止処理 End

                EditPaste();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripCommon_Paste.Enabled = true;
                //多重起動防止処理 End
            }
        }

        /// <summary>
        /// フィルター入力ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripFilter_OpenClose_Click(object sender, EventArgs e)
        {
            // The open/close button calls FilterDisp on every click without disabling itself.
            // Whether that click opens or closes the filter input is left to FilterDisp.
            try
            {
                FilterDisp();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// フィルター入力「実行」ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripFilter_Execute_Click(object sender, EventArgs e)
        {
            // Execute and cancel for the filter input are separate handlers, FilterExecute and
            // FilterCancel. Neither is guarded against repeated clicks.
            try
            {
                FilterExecute();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// フィルター入力「キャンセル」ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripFilter_Cancel_Click(object sender, EventArgs e)
        {
            // FilterCancel is called directly. An exception from it is logged under this handler's
            // name.
            try
            {
                FilterCancel();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// 新規クエリーのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_New_Click(object sender, EventArgs e)
        {
            // QueryNew runs with toolStripQuery_New switched off, and the button is restored in
            // finally.
            try
            {
                //多重起動防止処理 Start
                toolStripQuery_New.Enabled = false;
                //多重起動防止処理 End

                QueryNew();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripQuery_New.Enabled = true;
                //多重起動防止処理 End
            }
        }


        /// <summary>
        /// 実行ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Run_Click(object sender, EventArgs e)
        {
            // toolStripQuery_Run stays disabled for as long as QueryExecute runs on the UI thread.
            // A long query cannot be started again from this button until the call returns or
            // throws.
            try
            {
                //多重起動防止処理 Start
                toolStripQuery_Run.Enabled = false;
                //多重起動防止処理 End

                QueryExecute();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripQuery_Run.Enabled = true;
                //多重起動防止処理 End
            }
        }


        /// <summary>
        /// ボタン「セッション切断（強制）」のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_Session_Click(object sender, EventArgs e)
        {
            // The session button is left enabled while QuerySessionCutting runs, so it can be
            // pressed again at any time.
            try
            {
                QuerySessionCutting();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// 設計書実行ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripQuery_DesignExecute_Click(object sender, EventArgs e)
        {
            // DesignExecute runs with its own button disabled and restored afterwards, the same
            // pattern as query execution.
            try
            {
                //多重起動防止処理 Start
                toolStripQuery_DesignExecute.Enabled = false;
                //多重起動防止処理 End

                DesignExecute();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripQuery_DesignExecute.Enabled = true;
                //多重起動防止処理 End
            }
        }


        /// <summary>
        /// ツールボタン「SQLPEアップデータ」のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripVersion_Open_Click(object sender, EventArgs e)
        {
            // VersionInfo is guarded the same way, so the button cannot be triggered again while
            // the call is in progress.
            try
            {
                //多重起動防止処理 Start
                toolStripVersion_Open.Enabled = false;
                //多重起動防止処理 End

                VersionInfo();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //多重起動防止処理 Start
                toolStripVersion_Open.Enabled = true;
                //多重起動防止処理 End
            }
        }

    }
}

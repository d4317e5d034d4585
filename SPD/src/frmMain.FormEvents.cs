/*
 * Runs the main window's lifecycle and UI events: setup behind a splash progress form, a fade-in
 * on first show, opening files given on the command line or dropped on the tab control, saving or
 * cancelling on close, and moving focus among the tree view, tab pages, grids and query editor.
 * Load does the setup with InitProcFlg set, then Shown fades the window in, closes the same splash
 * form frmstart and enables the window. Tab events keep the query combo box and the design
 * commands in step with the selected tab's node type. Grid handlers draw row numbers, show images
 * for binary cells and turn data errors into row error text, skipping work while blnEnd or
 * TabCreateNoProc is set. Each handler logs exceptions thrown inside its try block through NtLog
 * and swallows them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtModule;

namespace SPD
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// InitProcFlg is set for the whole setup and cleared only at the end of the try block, so
        /// an exception logged by the catch leaves it set.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                SystemValue.InitProcFlg = true;
                // The window is kept invisible until frmMain_Shown disables it and fades it in.
                // DoEvents lets the splash paint before the blocking setup work starts.
                base.Opacity = 0.0;
                Application.DoEvents();
                this.frmstart.pbRead.Value = 0;
                // The splash bar gets a 0 to 6 range, and this method advances it by one step
                // after the first status text.
                this.frmstart.pbRead.Maximum = 6;
                this.frmstart.Show();
                // Three separate random values are built from the same character set, one for each
                // SystemValue slot, before any setup work runs.
                SystemValue.XML_RANDOM_DATA_SPD_NT = this.ntString.CreateRandomData("0123456789abcdefghijklmnopqrstuvwxyz!#$%&'()=<>+*`{}[]:;");
                SystemValue.XML_RANDOM_DATA_USER_INFO_NT = this.ntString.CreateRandomData("0123456789abcdefghijklmnopqrstuvwxyz!#$%&'()=<>+*`{}[]:;");
                SystemValue.XML_RANDOM_DATA_USER_INFO_MANAGER_CONF_DLL = this.ntString.CreateRandomData("0123456789abcdefghijklmnopqrstuvwxyz!#$%&'()=<>+*`{}[]:;");
                // Each status update is followed by a progress step and DoEvents so the splash
                // repaints before the next blocking call.
                this.frmstart.UpdateStartStatus("読込中：", "基本情報");
                this.frmstart.pbRead.Value += 1;
                Application.DoEvents();
                // Random header bytes are created for two slots, each sized by its matching _BYTES
                // value.
                SystemValue.XML_HEAD_DATA_SPD_NT = this.ntBytes.CreateRandomBytes(SystemValue.XML_HEAD_DATA_SPD_NT_BYTES);
                SystemValue.XML_HEAD_DATA_USER_INFO_NT = this.ntBytes.CreateRandomBytes(SystemValue.XML_HEAD_DATA_USER_INFO_NT_BYTES);
                // General form setup runs first, then the serial check.
                this.FormLoadInit();
                this.CheckSerial();
                // Selects the first query target when the combo has items; with none, index -1
                // leaves it empty.
                if (this.toolStripQuery_Cmb.ComboBox.Items.Count.Equals(0))
                {
                    this.toolStripQuery_Cmb.ComboBox.SelectedIndex = -1;
                }
                else
                {
                    this.toolStripQuery_Cmb.ComboBox.SelectedIndex = 0;
                }
                // Only when the first root node has children is a node selected. NextVisibleNode
                // of the root is its first child if the root is expanded, or otherwise the next
                // visible node after it. With no root node at all, Nodes[0] throws and the catch
                // logs it.
                if (!this.treeView.Nodes[0].Nodes.Count.Equals(0))
                {
                    this.treeView.SelectedNode = this.treeView.Nodes[0].NextVisibleNode;
                }
                SystemValue.InitProcFlg = false;
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Disabled only once the window exists: Mono leaves the child windows disabled
                // when the form is disabled before it is shown.
                base.Enabled = false;
                // Element 0 of GetCommandLineArgs is the program path, so at least two entries
                // mean at least one file was given. For example {"spd.exe", "a.sql", "b.sql"} is
                // copied from index 1 into {"a.sql", "b.sql"}, and both files are opened before
                // the fade-in.
                string[] commandLineArgs = Environment.GetCommandLineArgs();
                if (commandLineArgs.Count<string>() >= 2)
                {
                    string[] array = new string[commandLineArgs.Count<string>() - 1];
                    Array.Copy(commandLineArgs, 1, array, 0, commandLineArgs.Count<string>() - 1);
                    this.OpenFileQuery(array);
                }
                // num runs 0, 10, ..., 90, so opacity steps from 0.0 to 0.9 in ten steps with a 30
                // ms pause each, about 300 ms in all. The loop stops before reaching 100, so the
                // check below sets the final 1.0.
                for (double num = 0.0; num < 100.0; num += 10.0)
                {
                    base.Opacity = num / 100.0;
                    Application.DoEvents();
                    Thread.Sleep(30);
                }
                if (!base.Opacity.Equals(1.0))
                {
                    base.Opacity = 1.0;
                }
                // The splash is closed only after the fade-in, and the window is enabled after
                // that.
                this.frmstart.Close();
                base.Enabled = true;
                // Switching TopMost on, activating, then switching it off brings the window to the
                // front without leaving it always on top.
                base.TopMost = true;
                base.Activate();
                base.TopMost = false;
                this.treeView.Focus();
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// A save prompt that reports true cancels the close and keeps the program running.
        /// Otherwise blnEnd is set, XML data is saved and Environment.Exit ends the process inside
        /// this handler.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {     try
            {
                NtTabPage selectedTab = (NtTabPage)this.ntTabMain.SelectedTab;
                // Collects tabs with unsaved work: query tabs whose editor document is dirty, and
                // table design tabs for which DesignDataTableModCheck returns true. Because &&
                // binds tighter than ||, these are two alternative conditions. The LINQ query is
                // deferred, so the tabs are checked when TabPageSave enumerates it, and Cast
                // throws if any page is not an NtTabPage.
                IEnumerable<NtTabPage> source = from ntp in this.ntTabMain.TabPages.Cast<NtTabPage>()
                    where ntp.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY && ntp.CI_TabPageInfo.nteQueryEditor.Document.IsDirty ||
                          ntp.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.TABLE_DESIGN &&
                          this.DesignDataTableModCheck(ntp)
                    select ntp;
                if (this.TabPageSave(source))
                {
                    // File > Exit set blnEnd before Close; the program goes on, so it is cleared.
                    this.blnEnd = false;
                    e.Cancel = true;
                    return;
                }
                // blnEnd is set before saving so that dgvDataResult_DataError returns at once
                // during shutdown.
                this.blnEnd = true;
                this.XmlDataSave();
                Environment.Exit(0);
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// F5 moves focus to the tree. F8 moves it to the selected tab's main area, either the grid
        /// or the query editor. F9 moves it to the secondary area, which is the condition grid, the
        /// table name box or the selected result page. These three keys set SuppressKeyPress
        /// whether or not focus moved, and all other keys pass through untouched.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        if (!this.treeView.Focused)
                        {
                            this.treeView.Focus();
                        }
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.F8:
                    {
                        if (this.ntTabMain.SelectedTab != null)
                        {
                            NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;
                            NtTreeView.NODE_TYPE nodeType = ntTabPage.CI_TabPageInfo.NodeType;
                            switch (nodeType)
                            {
                                case NtTreeView.NODE_TYPE.TABLE_NODE:
                                case NtTreeView.NODE_TYPE.VIEW_NODE:
                                    if (ntTabPage.CI_TabPageInfo.dgvData != null)
                                    {
                                        ntTabPage.CI_TabPageInfo.dgvData.Focus();
                                    }
                                    break;
                                case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                                    if (ntTabPage.CI_TabPageInfo.dgvData != null)
                                    {
                                        ntTabPage.CI_TabPageInfo.dgvData.Focus();
                                    }
                                    break;
                                case NtTreeView.NODE_TYPE.QUERY:
                                    if (ntTabPage.CI_TabPageInfo.nteQueryEditor != null)
                                    {
                                        ntTabPage.CI_TabPageInfo.nteQueryEditor.Focus();
                                    }
                                    break;
                            }
                        }
                        e.SuppressKeyPress = true;
                        break;
                    }
                    case Keys.F9:
                        if (this.ntTabMain.SelectedTab != null)
                        {
                            NtTabPage ntTabPage2 = (NtTabPage)this.ntTabMain.SelectedTab;
                            NtTreeView.NODE_TYPE nodeType2 = ntTabPage2.CI_TabPageInfo.NodeType;
                            switch (nodeType2)
                            {
                                case NtTreeView.NODE_TYPE.TABLE_NODE:
                                case NtTreeView.NODE_TYPE.VIEW_NODE:
                                    // The condition grid gets focus only while its panel is shown.
                                    if (!ntTabPage2.CI_TabPageInfo.splitContainer.Panel1Collapsed)
                                    {
                                        ntTabPage2.CI_TabPageInfo.dgvCondition.Focus();
                                    }
                                    break;
                                case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                                    if (ntTabPage2.CI_TabPageInfo.dgvData != null)
                                    {
                                        ntTabPage2.CI_TabPageInfo.txtTableName.Focus();
                                    }
                                    break;
                                case NtTreeView.NODE_TYPE.QUERY:
                                    // Focus goes to the first control of the selected result page,
                                    // and only while the result panel is shown. If ntcResult has
                                    // no selected tab, the cast gives null, and the resulting
                                    // exception is logged.
                                    if (ntTabPage2.CI_TabPageInfo.nteQueryEditor != null && !ntTabPage2.CI_TabPageInfo.splitContainer.Panel2Collapsed)
                                    {
                                        NtTabPage ntTabPage3 = (NtTabPage)ntTabPage2.CI_TabPageInfo.ntcResult.SelectedTab;
                                        ntTabPage3.Controls[0].Focus();
                                    }
                                    break;
                            }
                        }
                        e.SuppressKeyPress = true;
                        break;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// On a right-click, the node under the pointer becomes the selected node, which a TreeView
        /// does not do by default. Clicking empty space leaves the selection unchanged.
        /// </summary>
        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right && this.treeView.GetNodeAt(e.X, e.Y) != null)
                {
                    this.treeView.SelectedNode = this.treeView.GetNodeAt(e.X, e.Y);
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// A right-click focuses the text box. The sender must be a TextBox, or the cast throws and
        /// the error is logged.
        /// </summary>
        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    TextBox textBox = (TextBox)sender;
                    textBox.Focus();
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// After a click on the result tab strip, focus goes to the first child control of the
        /// selected result page. A page with no controls throws, and the catch logs it.
        /// </summary>
        private void ntcResult_MouseUp(object sender, MouseEventArgs e)
        {
            NtTabControl ntTabControl = (NtTabControl)sender;
            if (ntTabControl.SelectedTab == null)
            {
                return;
            }
            NtTabPage ntTabPage = (NtTabPage)ntTabControl.SelectedTab;
            try
            {
                ntTabPage.Controls[0].Focus();
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// The tab stays open whenever TabMainClose(false) returns false.
        /// </summary>
        private void ntTabMain_TabClosing(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                if (!this.TabMainClose(false))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// After a tab closes, focus returns to the tree if no tabs remain; otherwise it goes to
        /// the newly selected tab.
        /// </summary>
        private void ntTabMain_TabClosed(object sender, EventArgs e)
        {
            try
            {
                if (this.ntTabMain.TabCount < 1)
                {
                    this.treeView.Focus();
                }
                else
                {
                    this.ntTabMain.SelectedTab.Focus();
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Right and middle clicks select the tab under the pointer by hit-testing each tab
        /// rectangle in turn, stopping at the first match. Left clicks are left to the control.
        /// </summary>
        private void NtTabMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                TabControl tabControl = (TabControl)sender;
                MouseButtons button = e.Button;
                if (button == MouseButtons.Right || button == MouseButtons.Middle)
                {
                    for (int i = 0; i < tabControl.TabCount; i++)
                    {
                        if (tabControl.GetTabRect(i).Contains(e.X, e.Y))
                        {
                            tabControl.SelectedTab = tabControl.TabPages[i];
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Dropped files go through the same OpenFileQuery path as command-line files. Drops that
        /// carry no file list are ignored.
        /// </summary>
        private void NtTabMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetData(DataFormats.FileDrop) == null)
                {
                    return;
                }
                string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
                this.OpenFileQuery(array);
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// The Copy effect is offered only for file lists, so other drag data shows the no-drop
        /// cursor.
        /// </summary>
        private void NtTabMain_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Focus follows the same targets as F8, except that a click with no selected tab sends
        /// focus back to the tree.
        /// </summary>
        private void ntTabMain_MouseUp(object sender, MouseEventArgs e)
        {
            NtTabControl ntTabControl = (NtTabControl)sender;
            if (ntTabControl.SelectedTab == null)
            {
                this.treeView.Focus();
                return;
            }
            NtTabPage ntTabPage = (NtTabPage)ntTabControl.SelectedTab;
            try
            {
                NtTreeView.NODE_TYPE nodeType = ntTabPage.CI_TabPageInfo.NodeType;
                switch (nodeType)
                {
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        if (ntTabPage.CI_TabPageInfo.dgvData != null)
                        {
                            ntTabPage.CI_TabPageInfo.dgvData.Focus();
                        }
                        break;
                    case NtTreeView.NODE_TYPE.QUERY:
                        if (ntTabPage.CI_TabPageInfo.nteQueryEditor != null)
                        {
                            ntTabPage.CI_TabPageInfo.nteQueryEditor.Focus();
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// The design save and design execute commands are enabled only for TABLE_DESIGN tabs. A
        /// QUERY tab selects the combo item whose ValueMember equals the tab's DBFullPath. For
        /// example, with items for a.db and b.db, a tab on b.db selects index 1. Every other node
        /// type, or a query with no match, leaves flag false, and the combo is cleared to -1.
        /// </summary>
        private void ntTabMain_Selected(object sender, TabControlEventArgs e)
        {
            // With no page selected, both design commands are disabled and the combo box is left
            // unchanged.
            if (e.TabPage == null)
            {
                this.mnuDesignSave.Enabled = false;
                this.toolStripQuery_DesignExecute.Enabled = false;
                return;
            }
            NtTabPage tabPage = (NtTabPage)e.TabPage;
            bool flag = false;
            try
            {
                NtTreeView.NODE_TYPE nodeType = tabPage.CI_TabPageInfo.NodeType;
                switch (nodeType)
                {
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                        this.mnuDesignSave.Enabled = false;
                        this.toolStripQuery_DesignExecute.Enabled = false;
                        break;
                    case NtTreeView.NODE_TYPE.VIEW_NODE:
                        this.mnuDesignSave.Enabled = false;
                        this.toolStripQuery_DesignExecute.Enabled = false;
                        break;
                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        this.mnuDesignSave.Enabled = true;
                        this.toolStripQuery_DesignExecute.Enabled = true;
                        break;
                    case NtTreeView.NODE_TYPE.QUERY:
                    {
                        int num = 0;
                        foreach (ComboBoxItem comboBoxItem in this.toolStripQuery_Cmb.ComboBox.Items)
                        {
                            if (tabPage.CI_TabPageInfo.DBFullPath.Equals(comboBoxItem.ValueMember))
                            {
                                this.toolStripQuery_Cmb.ComboBox.SelectedIndex = num;
                                flag = true;
                                break;
                            }
                            num++;
                        }
                        this.mnuDesignSave.Enabled = false;
                        this.toolStripQuery_DesignExecute.Enabled = false;
                        break;
                    }
                }
                if (!flag)
                {
                    this.toolStripQuery_Cmb.ComboBox.SelectedIndex = -1;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// When a query tab page leaves the control, its editor's CI_FS stream is closed, disposed
        /// and set to null, so the same stream is not closed twice. The type check compares the
        /// exact type name, so a subclass of NtTabPage would not match.
        /// </summary>
        private void ntTabMain_ControlRemoved(object sender, ControlEventArgs e)
        {
            try
            {
                if (e.Control.GetType().Name.Equals("NtTabPage"))
                {
                    NtTabPage ntTabPage = (NtTabPage)e.Control;
                    if (ntTabPage.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY && ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_FS != null)
                    {
                        ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_FS.Close();
                        ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_FS.Dispose();
                        ntTabPage.CI_TabPageInfo.nteQueryEditor.CI_FS = null;
                    }
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// A right-click focuses the grid before any context menu acts on it.
        /// </summary>
        private void dgv_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    NtDataGridView ntDataGridView = (NtDataGridView)sender;
                    ntDataGridView.Focus();
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// A click on a row header first commits the pending cell edit. If EndEdit rejects the
        /// value, the selection is cleared and the form is not validated; otherwise Validate runs
        /// the form's validation.
        /// </summary>
        private void dgv_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                NtDataGridView ntDataGridView = (NtDataGridView)sender;
                if (!ntDataGridView.EndEdit())
                {
                    ntDataGridView.ClearSelection();
                    return;
                }
                base.Validate();
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Double-clicking a data cell in an image column opens frmBinaryIO with that cell's value.
        /// Header cells have index -1 and are skipped. The column type is matched by its exact type
        /// name.
        /// </summary>
        private void dgvDataResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NtDataGridView ntDataGridView = (NtDataGridView)sender;
            NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && ntDataGridView.Columns[e.ColumnIndex].GetType().Name == "DataGridViewImageColumn")
                {
                    using (frmBinaryIO frmBinaryIO = new frmBinaryIO())
                    {
                        // TABLE_NODE uses DispType 0, while VIEW_NODE and QUERY use 1. Any
                        // other node type leaves the dialog's own default in place.
                        switch (ntTabPage.CI_TabPageInfo.NodeType)
                        {
                            case NtTreeView.NODE_TYPE.TABLE_NODE:
                                frmBinaryIO.DispType = 0;
                                break;
                            case NtTreeView.NODE_TYPE.VIEW_NODE:
                                frmBinaryIO.DispType = 1;
                                break;
                            case NtTreeView.NODE_TYPE.QUERY:
                                frmBinaryIO.DispType = 1;
                                break;
                        }
                        frmBinaryIO.CellData = ntDataGridView[e.ColumnIndex, e.RowIndex].Value;
                        frmBinaryIO.ShowDialog();
                        // The edited value is written back only for TABLE_NODE tabs, and only when
                        // the dialog was not cancelled. The dialog is still shown for the other
                        // node types.
                        if (!frmBinaryIO.Cancel && ntTabPage.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.TABLE_NODE)
                        {
                            // The new-row placeholder has no DataTable row behind it. So the table
                            // is copied, a row holding the value is appended, and the grid is
                            // rebound through a new BindingSource with the same current cell. For
                            // example, with three data rows NewRowIndex is 3; double-clicking row
                            // 3 adds table row 3, and the placeholder moves to index 4. The grid
                            // column index is used directly as the DataTable column index.
                            if (e.RowIndex == ntDataGridView.NewRowIndex)
                            {
                                DataTable dataTable = ntDataGridView.dtData.Copy();
                                DataRow dataRow = dataTable.NewRow();
                                dataRow[e.ColumnIndex] = frmBinaryIO.CellData;
                                dataTable.Rows.Add(dataRow);
                                ntDataGridView.dtData = dataTable;
                                BindingSource bindingSource = new BindingSource(ntDataGridView.dtData, null);
                                ntDataGridView.DataSource = bindingSource;
                                ntDataGridView.CurrentCell = ntDataGridView[e.ColumnIndex, e.RowIndex];
                            }
                            else
                            {
                                // An existing row is updated in place through the cell value.
                                ntDataGridView[e.ColumnIndex, e.RowIndex].Value = frmBinaryIO.CellData;
                            }
                        }
                    }
                }
            }
            catch (ConstraintException ex)
            {
                // A constraint violation raised while the row is added or the cell is set is shown
                // as the row's error text.
                Console.WriteLine("デバッグメッセージ！");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                ntDataGridView.Rows[e.RowIndex].ErrorText = ex.Message;
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Only row header cells are drawn here, where ColumnIndex is -1 and RowIndex is 0 or more.
        /// The cell is painted normally, then a 1-based row number is drawn right-aligned inside a
        /// 2-pixel inset; RowIndex 0 shows "1". Handled stops the default header painting from
        /// running on top of it.
        /// </summary>
        private void dgvDataResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            try
            {
                if (e.ColumnIndex < 0 && e.RowIndex >= 0)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    Rectangle cellBounds = e.CellBounds;
                    cellBounds.Inflate(-2, -2);
                    TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font, cellBounds, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Formatting is skipped entirely while TabCreateNoProc is set.
        /// </summary>
        private void dgvDataResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.TabCreateNoProc)
            {
                return;
            }
            try
            {
                NtDataGridView ntDataGridView = (NtDataGridView)sender;
                // For image columns, NullValue is set to null so the column's default image is not
                // shown. A cell holding data shows BinaryData and an empty cell or new row shows
                // BinaryNoData, in the White version for the current cell and Black otherwise. For
                // example, with the current cell at column 2, row 5 holding bytes, that cell gets
                // BinaryData_White, while a DBNull cell at row 6 gets BinaryNoData_Black. With no
                // current cell or a null value, the method returns before setting
                // FormattingApplied.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && ntDataGridView.Columns[e.ColumnIndex].GetType().Name == "DataGridViewImageColumn")
                {
                    DataGridViewImageColumn dataGridViewImageColumn = (DataGridViewImageColumn)ntDataGridView.Columns[e.ColumnIndex];
                    dataGridViewImageColumn.DefaultCellStyle.NullValue = null;
                    if (ntDataGridView.CurrentCell == null || ntDataGridView[e.ColumnIndex, e.RowIndex].Value == null)
                    {
                        return;
                    }
                    if (!ntDataGridView[e.ColumnIndex, e.RowIndex].Value.Equals(DBNull.Value) && !ntDataGridView.Rows[e.RowIndex].IsNewRow)
                    {
                        if (e.RowIndex == ntDataGridView.CurrentCell.RowIndex && e.ColumnIndex == ntDataGridView.CurrentCell.ColumnIndex)
                        {
                            e.Value = this.pDGV_Pic.BinaryData_White;
                        }
                        else
                        {
                            e.Value = this.pDGV_Pic.BinaryData_Black;
                        }
                    }
                    else if (e.RowIndex == ntDataGridView.CurrentCell.RowIndex && e.ColumnIndex == ntDataGridView.CurrentCell.ColumnIndex)
                    {
                        e.Value = this.pDGV_Pic.BinaryNoData_White;
                    }
                    else
                    {
                        e.Value = this.pDGV_Pic.BinaryNoData_Black;
                    }
                    e.FormattingApplied = true;
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Errors are ignored during shutdown (blnEnd), during tab creation (TabCreateNoProc) and
        /// on the new-row placeholder.
        /// </summary>
        private void dgvDataResult_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.blnEnd)
            {
                return;
            }
            if (this.TabCreateNoProc)
            {
                return;
            }
            NtDataGridView ntDataGridView = (NtDataGridView)sender;
            if (e.RowIndex == ntDataGridView.NewRowIndex)
            {
                return;
            }
            try
            {
                if (e.Exception != null)
                {
                    e.Cancel = true;
                    // Messages are matched by exact text. The first one gets a message naming the
                    // column header and a 1-based row number, so header "Age" at RowIndex 4 reads
                    // "[Age]列、5行目…". The second one sets no error text at all. Any other message
                    // is copied as is.
                    if (e.Exception.Message.Equals("入力文字列の形式が正しくありません。"))
                    {
                        ntDataGridView.Rows[e.RowIndex].ErrorText = string.Format("[{0}]列、{1}行目のセルでエラーが発生しました。\n\n説明: {2}", ntDataGridView.Columns[e.ColumnIndex].HeaderText, e.RowIndex + 1, e.Exception.Message);
                    }
                    else if (!e.Exception.Message.Equals("使用されたパラメータが有効ではありません。"))
                    {
                        ntDataGridView.Rows[e.RowIndex].ErrorText = e.Exception.Message;
                    }
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// With a focused TABLE_NODE grid, Paste is enabled when at least one row is selected and
        /// disabled when none are.
        /// </summary>
        private void dgvData_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;
                NtTreeView.NODE_TYPE nodeType = ntTabPage.CI_TabPageInfo.NodeType;
                // Paste is toggled only for a TABLE_NODE grid that has focus. In every other case
                // its enabled state is left unchanged.
                if (nodeType == NtTreeView.NODE_TYPE.TABLE_NODE && ntTabPage.CI_TabPageInfo.dgvData.Focused)
                {
                    NtDataGridView ntDataGridView = (NtDataGridView)sender;
                    if (ntDataGridView.SelectedRows.Count.Equals(0))
                    {
                        this.toolStripCommon_Paste.Enabled = false;
                    }
                    else
                    {
                        this.toolStripCommon_Paste.Enabled = true;
                    }
                }
            }
            catch (Exception exception)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }
    }
}

/*
 * Builds the main form's five tool strips (database, query, common edit, filter, version) and
 * keeps their buttons, icons and menu items in step with the selected tab. CreateToolStrip reads
 * saved strip coordinates and sides from XmlData.Window_Info, creates each button and wires it to
 * its click handler, then sorts the strips and docks each into a side panel of
 * toolStripContainer1, shifting a strip past one already at its point. SetToolStripFilterIcon,
 * SetToolStripSessionIcon and ToolStripEnable_Query read the selected NtTabPage's CI_TabPageInfo
 * or an editor's undo/redo state and flip icons, tooltips, visibility and enabled flags.
 * AddTabTableInfo_NewDisp reloads a table or view tab and puts back its splitter, filter panel and
 * filter conditions. Each method catches exceptions and logs them through NtLog instead of
 * rethrowing.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NtCom;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using static NtCom.NtControl.NtTreeView;
using NtCom.NtModule;
using SPD;

namespace SPD
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Creates and places all five tool strips. Saved coordinates are parsed first because they
        /// are used twice: once as each strip's starting Location and again as sort keys when the
        /// strips are docked. Most buttons start disabled; other code enables them when a matching
        /// tab or state exists.
        /// </summary>
        private void CreateToolStrip()
        {
            // A single try covers the whole build, so an exception part way through leaves the
            // later strips unbuilt or undocked; it is only logged.
            try
            {
                // ツールストリップの配置を取得してソートする。
                ToolStrip_Info tsInfo = new ToolStrip_Info();
                // Gets one ToolStrip_Info per strip below, so the strips can be sorted by saved
                // side and coordinates before they are docked.
                ArrayList tsiArrayList = new ArrayList();
                // Each coordinate defaults to 0. TryParse also writes 0 when the saved text is
                // null or not a number, so "abc" becomes 0, while "-1" parses to -1 and later
                // stops that strip's Location from being set.
                int toolStripDBPosX = 0;
                int toolStripDBPosY = 0;
                int toolStripQueryPosX = 0;
                int toolStripQueryPosY = 0;
                int toolStripCommonPosX = 0;
                int toolStripCommonPosY = 0;
                int toolStripFilterPosX = 0;
                int toolStripFilterPosY = 0;
                int toolStripVersionPosX = 0;
                int toolStripVersionPosY = 0;
                // Reads each saved X/Y pair as text from the window settings. A failed parse does
                // not stop the build.
                Int32.TryParse(XmlData.Window_Info.ToolStripDbPosX, out toolStripDBPosX);
                Int32.TryParse(XmlData.Window_Info.ToolStripDbPosY, out toolStripDBPosY);
                Int32.TryParse(XmlData.Window_Info.ToolStripQueryPosX, out toolStripQueryPosX);
                Int32.TryParse(XmlData.Window_Info.ToolStripQueryPosY, out toolStripQueryPosY);
                Int32.TryParse(XmlData.Window_Info.ToolStripCommonPosX, out toolStripCommonPosX);
                Int32.TryParse(XmlData.Window_Info.ToolStripCommonPosY, out toolStripCommonPosY);
                Int32.TryParse(XmlData.Window_Info.ToolStripFilterPosX, out toolStripFilterPosX);
                Int32.TryParse(XmlData.Window_Info.ToolStripFilterPosY, out toolStripFilterPosY);
                Int32.TryParse(XmlData.Window_Info.ToolStripVersionPosX, out toolStripVersionPosX);
                Int32.TryParse(XmlData.Window_Info.ToolStripVersionPosY, out toolStripVersionPosY);

                #region DB用ToolStrip

                // Database strip. Unlike the other strips, its two buttons are never disabled
                // here, so new and open work before any database is loaded.
                this.toolStripDB_FileNew = new System.Windows.Forms.ToolStripButton();
                this.toolStripDB_FileOpen = new System.Windows.Forms.ToolStripButton();

                // 
                // toolStripDB_FileNew
                // 
                this.toolStripDB_FileNew.Name = "toolStripDB_FileNew";
                // Only the image is drawn. Text stays as the accessible name, and the tooltip
                // shows the keyboard shortcut that the menus also offer.
                this.toolStripDB_FileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripDB_FileNew.Image = global::SPD.Properties.Resources.APP_016_データベースの新規作成;
                this.toolStripDB_FileNew.Text = "データベースの新規作成";
                this.toolStripDB_FileNew.ToolTipText = "データベースの新規作成 (Ctrl+Shift+N)";
                // Clicks are routed to handlers defined elsewhere in this partial class.
                this.toolStripDB_FileNew.Click += new System.EventHandler(this.toolStripDB_FileNew_Click);
                // 
                // toolStripDB_FileOpen
                // 
                this.toolStripDB_FileOpen.Name = "toolStripDB_FileOpen";
                this.toolStripDB_FileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripDB_FileOpen.Image = global::SPD.Properties.Resources.APP_018_データベースを開く;
                this.toolStripDB_FileOpen.Text = "データベースを開く";
                this.toolStripDB_FileOpen.ToolTipText = "データベースを開く (Ctrl+Shift+O)";
                this.toolStripDB_FileOpen.Click += new System.EventHandler(this.toolStripDB_FileOpen_Click);

                // The order of Items.Add sets the left-to-right order of buttons on the strip.
                this.pToolStripDb.Items.Add(this.toolStripDB_FileNew);
                this.pToolStripDb.Items.Add(this.toolStripDB_FileOpen);
                this.pToolStripDb.Name = "pToolStripDb";
                // The saved Location is applied only when both coordinates are non-negative. For
                // example, (-1, 25) keeps the strip's default Location, and that default is also
                // what the panel hit test below uses.
                if (toolStripDBPosX >= 0 && toolStripDBPosY >= 0)
                {
                    this.pToolStripDb.Location = new System.Drawing.Point(toolStripDBPosX, toolStripDBPosY);
                }

                #endregion

                #region Query用ToolStrip

                // Query strip. Every item starts disabled, including the connection combo box,
                // because a query action needs an open query tab.
                this.toolStripQuery_New = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Open = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Save = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Undo = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Redo = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Run = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_Cmb = new System.Windows.Forms.ToolStripComboBox();
                this.toolStripQuery_Session = new System.Windows.Forms.ToolStripButton();
                this.toolStripQuery_DesignExecute = new System.Windows.Forms.ToolStripButton();
                // 
                // toolStripQuery_New
                // 
                this.toolStripQuery_New.Name = "toolStripQuery_New";
                this.toolStripQuery_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_New.Image = global::SPD.Properties.Resources.APP_032_新しいクエリ;
                this.toolStripQuery_New.Text = "新しいクエリ";
                this.toolStripQuery_New.ToolTipText = "新しいクエリ (Ctrl+N)";
                this.toolStripQuery_New.Click += new System.EventHandler(this.toolStripQuery_New_Click);
                this.toolStripQuery_New.Enabled = false;
                // 
                // toolStripQuery_Open
                // 
                this.toolStripQuery_Open.Name = "toolStripQuery_Open";
                this.toolStripQuery_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Open.Image = global::SPD.Properties.Resources.APP_033_SQLファイルを開く;
                this.toolStripQuery_Open.Text = "SQLファイルを開く";
                this.toolStripQuery_Open.ToolTipText = "SQLファイルを開く (Ctrl+O)";
                this.toolStripQuery_Open.Click += new System.EventHandler(this.toolStripQuery_Open_Click);
                this.toolStripQuery_Open.Enabled = false;
                // 
                // toolStripQuery_Save
                // 
                this.toolStripQuery_Save.Name = "toolStripQuery_Save";
                this.toolStripQuery_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Save.Image = global::SPD.Properties.Resources.APP_035_の保存;
                this.toolStripQuery_Save.Text = "SQLファイルの保存";
                this.toolStripQuery_Save.ToolTipText = "SQLファイルの保存 (Ctrl+S)";
                this.toolStripQuery_Save.Click += new System.EventHandler(this.toolStripQuery_Save_Click);
                this.toolStripQuery_Save.Enabled = false;
                // 
                // toolStripQuery_Undo
                // 
                this.toolStripQuery_Undo.Name = "toolStripQuery_Undo";
                this.toolStripQuery_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Undo.Image = global::SPD.Properties.Resources.APP_003_元に戻す;
                this.toolStripQuery_Undo.Text = "元に戻す";
                this.toolStripQuery_Undo.ToolTipText = "元に戻す (Ctrl+Z)";
                this.toolStripQuery_Undo.Click += new System.EventHandler(this.toolStripQuery_Undo_Click);
                this.toolStripQuery_Undo.Enabled = false;
                // 
                // toolStripQuery_Redo
                // 
                this.toolStripQuery_Redo.Name = "toolStripQuery_Redo";
                this.toolStripQuery_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Redo.Image = global::SPD.Properties.Resources.APP_004_やり直し;
                this.toolStripQuery_Redo.Text = "やり直し";
                this.toolStripQuery_Redo.ToolTipText = "やり直し (Ctrl+Y)";
                this.toolStripQuery_Redo.Click += new System.EventHandler(this.toolStripQuery_Redo_Click);
                this.toolStripQuery_Redo.Enabled = false;
                // 
                // toolStripQuery_Run
                // 
                this.toolStripQuery_Run.Name = "toolStripQuery_Run";
                this.toolStripQuery_Run.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Run.Image = global::SPD.Properties.Resources.APP_036_実行;
                this.toolStripQuery_Run.Text = "実行";
                this.toolStripQuery_Run.ToolTipText = "実行 (Ctrl+E)";
                this.toolStripQuery_Run.Click += new System.EventHandler(this.toolStripQuery_Run_Click);
                this.toolStripQuery_Run.Enabled = false;

                this.toolStripQuery_Cmb.Name = "toolStripQuery_Cmb";
                // The combo box is reached through its inner ComboBox. TabStop is false so Tab
                // does not stop on it, and DropDownList lets the user pick only from listed items,
                // never type free text.
                this.toolStripQuery_Cmb.ComboBox.TabStop = false;
                this.toolStripQuery_Cmb.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.toolStripQuery_Cmb.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                this.toolStripQuery_Cmb.IntegralHeight = false;
                // The handler is attached to the inner ComboBox's SelectedIndexChanged, so it
                // fires on every selection change, including changes made by code.
                this.toolStripQuery_Cmb.ComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripQuery_Cmb_ComboBox_SelectedIndexChanged);
                this.toolStripQuery_Cmb.Enabled = false;

                // 
                // toolStripQuery_Session
                // 
                this.toolStripQuery_Session.Name = "toolStripQuery_Session";
                this.toolStripQuery_Session.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_Session.Image = global::SPD.Properties.Resources.APP_047_セッションの切断;
                // Starts in the "not connected" state. SetToolStripSessionIcon updates the tooltip
                // and enabled flag once a query tab with a live connection is selected.
                this.toolStripQuery_Session.Text = "セッションが接続されていません";
                this.toolStripQuery_Session.ToolTipText = "セッションが接続されていません";
                this.toolStripQuery_Session.Click += new System.EventHandler(this.toolStripQuery_Session_Click);
                this.toolStripQuery_Session.Enabled = false;
                // At this point the strip is not docked yet. SetToolStripSessionIcon returns at
                // once if no tab is selected, so this call only matters when a tab already exists.
                SetToolStripSessionIcon();

                // 
                // toolStripQuery_DesignExecute
                // 
                this.toolStripQuery_DesignExecute.Name = "toolStripQuery_DesignExecute";
                this.toolStripQuery_DesignExecute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripQuery_DesignExecute.Image = global::SPD.Properties.Resources.APP_054_デザインの反映;
                this.toolStripQuery_DesignExecute.Text = "テーブルデザインを反映します";
                this.toolStripQuery_DesignExecute.ToolTipText = "テーブルデザインを反映します (Ctrl+W)";
                this.toolStripQuery_DesignExecute.Click += new System.EventHandler(this.toolStripQuery_DesignExecute_Click);
                this.toolStripQuery_DesignExecute.Enabled = false;

                // These names are set before the combo box is filled. Any bound item must
                // therefore expose properties named DisplayMember and ValueMember, or the shown
                // text and value are not taken from them.
                this.toolStripQuery_Cmb.ComboBox.DisplayMember = "DisplayMember";
                this.toolStripQuery_Cmb.ComboBox.ValueMember = "ValueMember";

                // Fills the connection combo box, using the binding names set just above.
                this.toolStripQuery_Cmb_CreateComboBox();

                // The connection combo box and the session button sit between Redo and Run, so the
                // target connection is chosen next to the Run button.
                this.pToolStripQuery.Items.Add(this.toolStripQuery_New);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Open);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Save);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Undo);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Redo);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Cmb);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Session);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_Run);
                this.pToolStripQuery.Items.Add(this.toolStripQuery_DesignExecute);
                this.pToolStripQuery.Name = "pToolStripQuery";
                // The same non-negative rule applies as for the database strip.
                if (toolStripQueryPosX >= 0 && toolStripQueryPosY >= 0)
                {
                    this.pToolStripQuery.Location = new System.Drawing.Point(toolStripQueryPosX, toolStripQueryPosY);
                }

                #endregion

                #region 共通ツールバー

                // Common edit strip. Copy, cut and paste start disabled until a control that
                // supports them has focus.
                this.toolStripCommon_Copy = new System.Windows.Forms.ToolStripButton();
                this.toolStripCommon_Cut = new System.Windows.Forms.ToolStripButton();
                this.toolStripCommon_Paste = new System.Windows.Forms.ToolStripButton();
                // 
                // toolStripCommon_Copy
                // 
                this.toolStripCommon_Copy.Name = "toolStripCommon_Copy";
                this.toolStripCommon_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripCommon_Copy.Image = global::SPD.Properties.Resources.APP_006_コピー;
                this.toolStripCommon_Copy.Text = "コピー";
                this.toolStripCommon_Copy.ToolTipText = "コピー (Ctrl+C)";
                this.toolStripCommon_Copy.Click += new System.EventHandler(this.toolStripCommon_Copy_Click);
                this.toolStripCommon_Copy.Enabled = false;

                // 
                // toolStripCommon_Cut
                // 
                this.toolStripCommon_Cut.Name = "toolStripCommon_Cut";
                this.toolStripCommon_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripCommon_Cut.Image = global::SPD.Properties.Resources.APP_005_切り取り;
                this.toolStripCommon_Cut.Text = "切り取り";
                this.toolStripCommon_Cut.ToolTipText = "切り取り (Ctrl+X)";
                this.toolStripCommon_Cut.Click += new System.EventHandler(this.toolStripCommon_Cut_Click);
                this.toolStripCommon_Cut.Enabled = false;

                // 
                // toolStripCommon_Paste
                // 
                this.toolStripCommon_Paste.Name = "toolStripCommon_Paste";
                this.toolStripCommon_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripCommon_Paste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
                this.toolStripCommon_Paste.Text = "貼り付け";
                this.toolStripCommon_Paste.ToolTipText = "貼り付け (Ctrl+V)";
                this.toolStripCommon_Paste.Click += new System.EventHandler(this.toolStripCommon_Paste_Click);
                this.toolStripCommon_Paste.Enabled = false;

                this.pToolStripCommon.Items.Add(this.toolStripCommon_Copy);
                this.pToolStripCommon.Items.Add(this.toolStripCommon_Cut);
                this.pToolStripCommon.Items.Add(this.toolStripCommon_Paste);
                this.pToolStripCommon.Name = "pToolStripCommon";
                // The same non-negative rule applies as for the database strip.
                if (toolStripCommonPosX >= 0 && toolStripCommonPosY >= 0)
                {
                    this.pToolStripCommon.Location = new System.Drawing.Point(toolStripCommonPosX, toolStripCommonPosY);
                }

                #endregion

                #region フィルタ用ツールバー
                // Filter strip. SetToolStripFilterIcon later toggles the OpenClose image and the
                // Execute/Cancel enabled flags to match the filter panel of the selected tab.
                this.toolStripFilter_OpenClose = new System.Windows.Forms.ToolStripButton();
                this.toolStripFilter_Execute = new System.Windows.Forms.ToolStripButton();
                this.toolStripFilter_Cancel = new System.Windows.Forms.ToolStripButton();
                // 
                // toolStripFilter_OpenClose
                // 
                this.toolStripFilter_OpenClose.Name = "toolStripFilter_OpenClose";
                this.toolStripFilter_OpenClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripFilter_OpenClose.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
                this.toolStripFilter_OpenClose.Text = "フィルタの表示";
                this.toolStripFilter_OpenClose.ToolTipText = "フィルタの表示";
                this.toolStripFilter_OpenClose.Click += new System.EventHandler(this.toolStripFilter_OpenClose_Click);
                this.toolStripFilter_OpenClose.Enabled = false;
                // 
                // toolStripFilter_Execute
                // 
                this.toolStripFilter_Execute.Name = "toolStripFilter_Execute";
                this.toolStripFilter_Execute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripFilter_Execute.Image = global::SPD.Properties.Resources.APP_052_フィルタの実行;
                this.toolStripFilter_Execute.Text = "フィルタの実行";
                this.toolStripFilter_Execute.ToolTipText = "フィルタの実行";
                this.toolStripFilter_Execute.Click += new System.EventHandler(this.toolStripFilter_Execute_Click);
                this.toolStripFilter_Execute.Enabled = false;
                // 
                // toolStripFilter_Cancel
                // 
                this.toolStripFilter_Cancel.Name = "toolStripFilter_Cancel";
                this.toolStripFilter_Cancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripFilter_Cancel.Image = global::SPD.Properties.Resources.APP_053_フィルタの解除;
                this.toolStripFilter_Cancel.Text = "フィルタの解除";
                this.toolStripFilter_Cancel.ToolTipText = "フィルタの解除";
                this.toolStripFilter_Cancel.Click += new System.EventHandler(this.toolStripFilter_Cancel_Click);
                this.toolStripFilter_Cancel.Enabled = false;

                this.pToolStripFilter.Items.Add(this.toolStripFilter_OpenClose);
                this.pToolStripFilter.Items.Add(this.toolStripFilter_Execute);
                this.pToolStripFilter.Items.Add(this.toolStripFilter_Cancel);
                this.pToolStripFilter.Name = "pToolStripFilter";
                // The same non-negative rule applies as for the database strip.
                if (toolStripFilterPosX >= 0 && toolStripFilterPosY >= 0)
                {
                    this.pToolStripFilter.Location = new System.Drawing.Point(toolStripFilterPosX, toolStripFilterPosY);
                }

                #endregion

                #region バージョン情報
                // Version strip, with a single button that starts disabled.
                this.toolStripVersion_Open = new System.Windows.Forms.ToolStripButton();
                // 
                // toolStripVersion_Open
                // 
                this.toolStripVersion_Open.Name = "toolStripVersion_Open";
                this.toolStripVersion_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                this.toolStripVersion_Open.Image = global::SPD.Properties.Resources.APP_001_バージョン情報;
                this.toolStripVersion_Open.Text = "バージョン情報";
                this.toolStripVersion_Open.ToolTipText = "バージョン情報";
                this.toolStripVersion_Open.Click += new System.EventHandler(this.toolStripVersion_Open_Click);
                this.toolStripVersion_Open.Enabled = false;

                this.pToolStripVersion.Items.Add(this.toolStripVersion_Open);
                this.pToolStripVersion.Name = "pToolStripVersion";
                // The same non-negative rule applies as for the database strip.
                if (toolStripVersionPosX >= 0 && toolStripVersionPosY >= 0)
                {
                    this.pToolStripVersion.Location = new System.Drawing.Point(toolStripVersionPosX, toolStripVersionPosY);
                }
                #endregion

                //ツールストリップの配置を取得してソートする。
                tsInfo = new ToolStrip_Info();
                // Each entry pairs the saved side text (TOP/RIGHT/LEFT/BOTTOM) with the parsed
                // coordinates and the strip itself. The entries feed the sort below.
                tsInfo.toolStrip_Pos = XmlData.Window_Info.ToolStripDbPos;
                tsInfo.toolStrip_PosX = toolStripDBPosX;
                tsInfo.toolStrip_PosY = toolStripDBPosY;
                tsInfo.ts = this.pToolStripDb;
                tsiArrayList.Add(tsInfo);
                tsInfo = new ToolStrip_Info();
                tsInfo.toolStrip_Pos = XmlData.Window_Info.ToolStripQueryPos;
                tsInfo.toolStrip_PosX = toolStripQueryPosX;
                tsInfo.toolStrip_PosY = toolStripQueryPosY;
                tsInfo.ts = this.pToolStripQuery;
                tsiArrayList.Add(tsInfo);
                tsInfo = new ToolStrip_Info();
                tsInfo.toolStrip_Pos = XmlData.Window_Info.ToolStripCommonPos;
                tsInfo.toolStrip_PosX = toolStripCommonPosX;
                tsInfo.toolStrip_PosY = toolStripCommonPosY;
                tsInfo.ts = this.pToolStripCommon;
                tsiArrayList.Add(tsInfo);
                tsInfo = new ToolStrip_Info();
                tsInfo.toolStrip_Pos = XmlData.Window_Info.ToolStripFilterPos;
                tsInfo.toolStrip_PosX = toolStripFilterPosX;
                tsInfo.toolStrip_PosY = toolStripFilterPosY;
                tsInfo.ts = this.pToolStripFilter;
                tsiArrayList.Add(tsInfo);
                tsInfo = new ToolStrip_Info();
                tsInfo.toolStrip_Pos = XmlData.Window_Info.ToolStripVersionPos;
                tsInfo.toolStrip_PosX = toolStripVersionPosX;
                tsInfo.toolStrip_PosY = toolStripVersionPosY;
                tsInfo.ts = this.pToolStripVersion;
                tsiArrayList.Add(tsInfo);

                // Sorts by side text, then X, then Y, so strips on one side are docked from left
                // or top first. Example: TOP strips saved at X=120 and X=0 are docked X=0 first,
                // so the later one can be pushed past it. A null side text sorts first and is
                // docked on TOP.
                var sortedList = tsiArrayList.Cast<ToolStrip_Info>().OrderBy(tsi => tsi.toolStrip_Pos).ThenBy(tsi => tsi.toolStrip_PosX).ThenBy(tsi => tsi.toolStrip_PosY);
                Control hitControl = null;
                ToolStripPanel addToolStripPanel = null;
                foreach (var item in sortedList)
                {
                    #region サブルーチン
                    //ToolStripContainerのサイドを決定
                    //配置場所が不明な時は「TOP」扱いにする
                    addToolStripPanel = new ToolStripPanel();
                    // Picks the container panel for the saved side. An unknown or missing value
                    // falls back to the top panel.
                    switch (item.toolStrip_Pos)
                    {
                        case "TOP":
                            addToolStripPanel = this.toolStripContainer1.TopToolStripPanel;
                            break;
                        case "RIGHT":
                            addToolStripPanel = this.toolStripContainer1.RightToolStripPanel;
                            break;
                        case "LEFT":
                            addToolStripPanel = this.toolStripContainer1.LeftToolStripPanel;
                            break;
                        case "BOTTOM":
                            addToolStripPanel = this.toolStripContainer1.BottomToolStripPanel;
                            break;
                        default:
                            addToolStripPanel = this.toolStripContainer1.TopToolStripPanel;
                            break;
                    }

                    // Looks for a control already docked in this panel at the strip's intended
                    // Location, in the panel's own coordinates. Earlier iterations may have docked
                    // a strip there.
                    hitControl = addToolStripPanel.GetChildAtPoint(item.ts.Location);

                    if (hitControl != null)
                    {
                        // A MenuStrip or StatusStrip at that point leaves the Location unchanged.
                        // The check compares the exact type name, so a subclass with another name
                        // counts as an ordinary strip and causes a shift.
                        if (hitControl.GetType().Name.Equals("MenuStrip") || hitControl.GetType().Name.Equals("StatusStrip"))
                        {
                        }
                        else
                        {
                            // On vertical sides the strip goes directly below the hit control; on
                            // horizontal sides it goes directly to its right. Example: a hit strip
                            // at (0,0) that is 80 wide moves a TOP strip to (80,0); one 100 high
                            // moves a LEFT strip to (0,100).
                            switch (item.toolStrip_Pos)
                            {
                                case "RIGHT":
                                case "LEFT":
                                    item.ts.Location = new Point(hitControl.Location.X, hitControl.Location.Y + hitControl.Height);
                                    break;
                                case "TOP":
                                case "BOTTOM":
                                default:
                                    item.ts.Location = new Point(hitControl.Location.X + hitControl.Width, hitControl.Location.Y);
                                    break;
                            }
                        }
                    }
                    // Docks the strip. Later strips in the loop can hit-test against it.
                    addToolStripPanel.Controls.Add(item.ts);
                    #endregion
                }

                // Runs once the strips are docked. SetToolStripSessionVisible runs last and sets
                // the session button's visibility from the option alone, which replaces any
                // per-tab visibility the icon update just set.
                SetToolStripSessionIcon();
                SetToolStripSessionVisible();
            }
            catch (Exception ex)
            {
                // Logs the class and method name with the exception. The form is left with
                // whatever strips were built so far.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// フィルタ用ツールストリップアイコン設定
        /// </summary>
        private void SetToolStripFilterIcon()
        {
            // With no selected tab there is no filter panel to read, so nothing changes.
            if (ntTabMain.SelectedTab == null)
            {
                return;
            }

            try
            {
                // The cast assumes the selected tab is an NtTabPage. Any other tab type throws,
                // and the exception is caught and logged below.
                NtTabPage ntp = (NtTabPage)ntTabMain.SelectedTab;
                // フィルタ非表示の時
                if (ntp.CI_TabPageInfo.splitContainer.Panel1Collapsed)
                {
                    // Panel1Collapsed means the filter panel is hidden. The button and menus then
                    // offer "show filter", and Execute and Cancel are disabled because no filter
                    // can be edited.
                    SplitContainerPanel1Animation(ntp.CI_TabPageInfo.splitContainer, false);
                    this.toolStripFilter_OpenClose.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
                    this.toolStripFilter_OpenClose.ToolTipText = "フィルタの表示";
                    this.toolStripFilter_Execute.Enabled = false;
                    this.toolStripFilter_Cancel.Enabled = false;

                    // メニュー制御
                    //ブラウザタブ メニュー
                    this.mnuFilterOpenClose.Text = "フィルタの表示(&P)";
                    this.mnuFilterOpenClose.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
                    //データ表示フィルタタブ メニュー
                    this.menuDgvData_mnuFilter.Text = "フィルタの表示(&P)";
                    this.menuDgvData_mnuFilter.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
                    //データ条件フィルタタブ メニュー
                    this.menuDgvCondition_mnuFilter.Text = "フィルタの表示(&P)";
                    this.menuDgvCondition_mnuFilter.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
                }
                else
                {
                    // Filter panel shown: Execute is enabled, and Cancel only while
                    // FilterExecuteFlg says a filter is currently applied.
                    SplitContainerPanel1Animation(ntp.CI_TabPageInfo.splitContainer, true);
                    this.toolStripFilter_OpenClose.Image = global::SPD.Properties.Resources.APP_051_フィルタの非表示;
                    this.toolStripFilter_OpenClose.ToolTipText = "フィルタの非表示";
                    this.toolStripFilter_Execute.Enabled = true;
                    if (FilterExecuteFlg)
                    {
                        this.toolStripFilter_Cancel.Enabled = true;
                    }
                    else
                    {
                        this.toolStripFilter_Cancel.Enabled = false;
                    }
                    // メニュー制御
                    //ブラウザタブ メニュー
                    this.mnuFilterOpenClose.Text = "フィルタの非表示(&P)";
                    this.mnuFilterOpenClose.Image = global::SPD.Properties.Resources.APP_051_フィルタの非表示;
                    //データ表示フィルタタブ メニュー
                    this.menuDgvData_mnuFilter.Text = "フィルタの非表示(&P)";
                    this.menuDgvData_mnuFilter.Image = global::SPD.Properties.Resources.APP_051_フィルタの非表示;
                    //データ条件フィルタタブ メニュー
                    this.menuDgvCondition_mnuFilter.Text = "フィルタの非表示(&P)";
                    this.menuDgvCondition_mnuFilter.Image = global::SPD.Properties.Resources.APP_051_フィルタの非表示;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// セッション用ツールストリップアイコン設定
        /// </summary>
        private void SetToolStripSessionIcon()
        {

            // With no selected tab there is no node type to check, so nothing changes.
            if (ntTabMain.SelectedTab == null)
            {
                return;
            }

            try
            {
                // Acts only when the session-connect option parses to true. Otherwise the session
                // button keeps its current state.
                if (ntString.StringToBool(XmlData.Option_Info.Option_Info_QueryExecute.ExecuteSessionConnect))
                {
                    NtTabPage ntp = (NtTabPage)ntTabMain.SelectedTab;
                    // Node types not listed here leave the session button unchanged. The icon
                    // image is never changed here, only visibility, enabled flag and tooltip.
                    switch (ntp.CI_TabPageInfo.NodeType)
                    {
                        case NODE_TYPE.TABLE_NODE: //ブラウザタブ
                            this.toolStripQuery_Session.Visible = false;
                            break;
                        case NODE_TYPE.TABLE_DESIGN:
                            this.toolStripQuery_Session.Visible = false;
                            break;
                        case NODE_TYPE.QUERY: //クエリタブ
                            this.toolStripQuery_Session.Visible = true;
                            // The null check runs first so GetConnectStatus is never called on a
                            // missing database. Any state other than Open, such as Closed or
                            // Connecting, disables the button.
                            if (ntp.CI_TabPageInfo.ntDataBase == null || ntp.CI_TabPageInfo.ntDataBase.GetConnectStatus() != ConnectionState.Open)
                            {
                                this.toolStripQuery_Session.Enabled = false;
                                this.toolStripQuery_Session.ToolTipText = "セッションが接続されていません";
                            }
                            else
                            {
                                this.toolStripQuery_Session.Enabled = true;
                                this.toolStripQuery_Session.ToolTipText = "セッションが接続されています";
                            }
                            break;
                        case NODE_TYPE.VIEW_NODE: //デザインタブ
                            this.toolStripQuery_Session.Visible = false;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// Mirrors the editor's CanUndo and CanRedo onto the query strip buttons. Call it after
        /// each edit or tab change so the buttons match the focused editor. A null editor throws;
        /// the exception is logged and the buttons keep their old state.
        /// </summary>
        private void ToolStripEnable_Query(NtEditorControl nec)
        {
            try
            {
                if (nec.CanUndo)
                {
                    this.toolStripQuery_Undo.Enabled = true;
                }
                else {
                    this.toolStripQuery_Undo.Enabled = false;
                }
                if (nec.CanRedo)
                {
                    this.toolStripQuery_Redo.Enabled = true;
                }
                else
                {
                    this.toolStripQuery_Redo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ツールストリップ内のコントロール表示制御
        /// </summary>
        private void SetToolStripSessionVisible()
        {
            // Shows or hides the session button only from the session-connect option, whatever tab
            // is selected.
            try
            {
                {
                    this.toolStripQuery_Session.Visible = ntString.StringToBool(XmlData.Option_Info.Option_Info_QueryExecute.ExecuteSessionConnect);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// ツールストリップ内の接続先コンボボックス表示制御
        /// </summary>
        private void toolStripQuery_Cmb_Enabled(bool Enable)
        {
            // Enables or disables only the connection combo box. The other query buttons are set
            // elsewhere.
            try
            {
                this.toolStripQuery_Cmb.Enabled = Enable;

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }
        }

        /// <summary>
        /// 再表示をする前に現在の編集状況を保持しておき、再表示する
        /// </summary>
        /// <param name="ntp"></param>
        private void AddTabTableInfo_NewDisp(NtTabPage ntp)
        {
            // DoEvents lets the status text paint before the reload, which runs on the UI thread
            // and can block it.
            toolStripStatusLabel.Text = "最新の状態に更新中...";
            Application.DoEvents();
            // The splitter distance, collapse flag and condition grid DataSource are read before
            // the reload and written back after it, so the saved values replace whatever the
            // reload sets. A non-DataTable DataSource throws on the cast and is logged; null is
            // kept as null.
            try
            {
                //Window情報を取っておく
                int splitterDistance = ntp.CI_TabPageInfo.splitContainer.SplitterDistance;

                //パネルを閉じているか
                bool panel1Collapsed = ntp.CI_TabPageInfo.splitContainer.Panel1Collapsed;

                //フィルタ条件を取っておく
                DataTable filterDataTable = (DataTable)ntp.CI_TabPageInfo.dgvCondition.DataSource;

                //対象のテーブル or ビューを開く
                switch (ntp.CI_TabPageInfo.NodeType)
                {
                    // Only table and view tabs are reloaded. For other node types the saved values
                    // are still written back unchanged.
                    case NODE_TYPE.TABLE_NODE://ブラウザタブ
                        AddTabTableInfo(ntp);
                        break;
                    case NODE_TYPE.VIEW_NODE://デザインタブ
                        AddTabViewInfo(ntp);
                        break;
                }

                //パネルを元の状態に戻す
                ntp.CI_TabPageInfo.splitContainer.SplitterDistance = splitterDistance;

                //パネルの状態を元に戻す
                ntp.CI_TabPageInfo.splitContainer.Panel1Collapsed = panel1Collapsed;

                //フィルタ条件を元に戻す
                ntp.CI_TabPageInfo.dgvCondition.DataSource = filterDataTable;

                //フィルタを実行中だったら、現在表示している情報にフィルタをかける。
                if (FilterExecuteFlg)
                {
                    // Runs the filter again so an active filter applies to the freshly loaded
                    // rows.
                    FilterExecute();
                }

                //一番上のレコードを表示する
                int firstDisplayedRow = ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                // GetFirstRow returns -1 when no row is displayed, and then no current cell is
                // set. Table tabs select the third cell of that row and view tabs the first, so a
                // table grid needs at least three columns or the index throws and is logged.
                switch (ntp.CI_TabPageInfo.NodeType)
                {
                    case NODE_TYPE.TABLE_NODE://ブラウザタブ
                        if (firstDisplayedRow >= 0)
                        {
                            ntp.CI_TabPageInfo.dgvData.CurrentCell = ntp.CI_TabPageInfo.dgvData.Rows[firstDisplayedRow].Cells[2];
                        }
                        break;
                    case NODE_TYPE.VIEW_NODE://デザインタブ
                        if (firstDisplayedRow >= 0)
                        {
                            ntp.CI_TabPageInfo.dgvData.CurrentCell = ntp.CI_TabPageInfo.dgvData.Rows[firstDisplayedRow].Cells[0];
                        }
                        break;
                }

                // Moves focus to the data grid so the keyboard acts on the row just made current.
                ntp.CI_TabPageInfo.dgvData.Focus();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Runs even after an exception, so the "updating" status text is always cleared
                // and repainted.
                toolStripStatusLabel.Text = "";
                Application.DoEvents();
            }
        }
    }
}

namespace SPD
{
    partial class frmMain
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// ツールバー項目(toolStrip*)は CreateToolStrip で生成するため、ここでは生成しません。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new NtCom.NtControl.NtTreeView();
            this.menuTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ilTreeView = new System.Windows.Forms.ImageList(this.components);
            this.ntTabMain = new NtCom.NtControl.NtTabControl();
            this.menuTabMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ilNtTabMain = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTabMainClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAllTabMainClose = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQueryNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQueryOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuerySave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuerySaveNew = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.EditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyInHead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyNoHead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.EditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.EditSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchUp = new System.Windows.Forms.ToolStripMenuItem();
            this.EditSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubstitution = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQueryExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQueryIndent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuerySessionCutting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesignSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterOpenClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_DBFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_DBFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_DBFileAliasChange = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_DBFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_DBFileOptimization = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TableAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TableDataOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeView_TableMod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TableDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TableNameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeView_CreateScript = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Select = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Select_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Select_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Select_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Insert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Insert_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Insert_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Insert_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Update = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Update_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Update_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Update_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Delete_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Delete_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Delete_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeView_CreateScript_Create = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Create_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Create_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Create_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Drop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Drop_NewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Drop_Clipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_CreateScript_Drop_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_ViewDataOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeView_ViewAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_ViewMod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_ViewDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_ViewNameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_IndexAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_IndexMod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_IndexDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_IndexNameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TriggerAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TriggerMod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TriggerDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_TriggerNameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_ColNameCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeView_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeView_NewDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuNtEditorQuery_mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNtEditorQuery_mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNtEditorQuery_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNtEditorQuery_mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuSearchDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_mnuSearchUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNtEditorQuery_mnuSubstitution = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNtEditorQuery_Separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNtEditorQuery_mnuQueryIndent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTabMainSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTabMainTabClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTabMainOtherTabClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDgvDataResult_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataResult_mnuCopyInHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataResult_mnuCopyNoHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataResult_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvDataResult_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuNoRightClickMenu_Dummy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDgvDataDesign_mnuDesignIns = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvDataDesign_mnuDesignCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_mnuCopyInHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_mnuCopyNoHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_mnuDesignDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvDataDesign_mnuDesignSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvDataDesign_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvDataDesign_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvDataDesign_mnuDesignNewDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDgvData_mnuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvData_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuCopyInHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuCopyNoHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvData_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvData_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvData_mnuNewDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDgvCondition_mnuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_mnuExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvCondition_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_mnuCopyInHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_mnuCopyNoHead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvCondition_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDgvCondition_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDgvCondition_mnuNewDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTxtResult_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtResult_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTxtResult_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtTableName = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTxtTableName_mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtTableName_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtTableName_mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtTableName_mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTxtTableName_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTxtTableName_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.menuTreeView.SuspendLayout();
            this.menuNtEditorQuery.SuspendLayout();
            this.menuTabMain.SuspendLayout();
            this.menuDgvDataResult.SuspendLayout();
            this.menuNoRightClickMenu.SuspendLayout();
            this.menuDgvDataDesign.SuspendLayout();
            this.menuDgvData.SuspendLayout();
            this.menuDgvCondition.SuspendLayout();
            this.menuTxtResult.SuspendLayout();
            this.menuTxtTableName.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(800, 554);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(800, 600);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(800, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel2.Controls.Add(this.ntTabMain);
            this.splitContainer1.Size = new System.Drawing.Size(800, 554);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.menuTreeView;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.ilTreeView;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(260, 554);
            this.treeView.TabIndex = 0;
            this.treeView.Enter += new System.EventHandler(this.treeView_Enter);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // ilTreeView
            // 
            this.ilTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.ilTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 画像番号 = (int)NODE_TYPE (0-19)、20:主キー列、21:sqlite_インデックス、22:sqlite_sequence (画像未作成のため空白)
            for (int i = 0; i < 23; i++)
            {
                this.ilTreeView.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            // 
            // ntTabMain
            // 
            this.ntTabMain.AllowDrop = true;
            this.ntTabMain.ContextMenuStrip = this.menuTabMain;
            this.ntTabMain.DisplayStyleProvider.ShowTabCloser = true;
            this.ntTabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntTabMain.HotTrack = true;
            this.ntTabMain.ImageList = this.ilNtTabMain;
            this.ntTabMain.Location = new System.Drawing.Point(0, 0);
            this.ntTabMain.Name = "ntTabMain";
            this.ntTabMain.SelectedIndex = 0;
            this.ntTabMain.Size = new System.Drawing.Size(536, 554);
            this.ntTabMain.TabIndex = 0;
            this.ntTabMain.TabClosing += new System.Windows.Forms.TabControlCancelEventHandler(this.ntTabMain_TabClosing);
            this.ntTabMain.TabClosed += new System.EventHandler(this.ntTabMain_TabClosed);
            this.ntTabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.ntTabMain_Selected);
            this.ntTabMain.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ntTabMain_ControlRemoved);
            this.ntTabMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.NtTabMain_DragDrop);
            this.ntTabMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.NtTabMain_DragEnter);
            this.ntTabMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NtTabMain_MouseDown);
            this.ntTabMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ntTabMain_MouseUp);
            // 
            // ilNtTabMain
            // 
            this.ilNtTabMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilNtTabMain.ImageSize = new System.Drawing.Size(16, 16);
            this.ilNtTabMain.TransparentColor = System.Drawing.Color.Transparent;
            // 1:テーブルデータ 2:テーブルデザイン 3:クエリ 4:ビューデータ 5:sqlite_sequence (0は未使用)
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_032_新しいクエリ);
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_019_テーブルデータを開く);
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_021_テーブルの変更);
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_044_クエリ);
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_063_ビューデータを開く);
            this.ilNtTabMain.Images.Add(global::SPD.Properties.Resources.APP_019_テーブルデータを開く);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuQuery,
            this.mnuDesign,
            this.mnuTool,
            this.mnuFilter,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDBFileNew,
            this.mnuDBFileOpen,
            this.FileSeparator1,
            this.mnuTabMainClose,
            this.mnuAllTabMainClose,
            this.FileSeparator2,
            this.mnuQueryNew,
            this.mnuQueryOpen,
            this.mnuQuerySave,
            this.mnuQuerySaveNew,
            this.FileSeparator3,
            this.mnuEnd});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "ファイル(&F)";
            this.mnuFile.DropDownOpening += new System.EventHandler(this.mnuFile_DropDownOpening);
            this.mnuFile.DropDownClosed += new System.EventHandler(this.mnuFile_DropDownClosed);
            // 
            // mnuDBFileNew
            // 
            this.mnuDBFileNew.Image = global::SPD.Properties.Resources.APP_016_データベースの新規作成;
            this.mnuDBFileNew.Name = "mnuDBFileNew";
            this.mnuDBFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N)));
            this.mnuDBFileNew.Text = "データベースの新規作成";
            this.mnuDBFileNew.Click += new System.EventHandler(this.mnuDBFileNew_Click);
            // 
            // mnuDBFileOpen
            // 
            this.mnuDBFileOpen.Image = global::SPD.Properties.Resources.APP_018_データベースを開く;
            this.mnuDBFileOpen.Name = "mnuDBFileOpen";
            this.mnuDBFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.O)));
            this.mnuDBFileOpen.Text = "データベースを開く";
            this.mnuDBFileOpen.Click += new System.EventHandler(this.mnuDBFileOpen_Click);
            // 
            // FileSeparator1
            // 
            this.FileSeparator1.Name = "FileSeparator1";
            // 
            // mnuTabMainClose
            // 
            this.mnuTabMainClose.Image = global::SPD.Properties.Resources.APP_049_タブを閉じる;
            this.mnuTabMainClose.Name = "mnuTabMainClose";
            this.mnuTabMainClose.Text = "タブを閉じる";
            this.mnuTabMainClose.Click += new System.EventHandler(this.mnuTabMainClose_Click);
            // 
            // mnuAllTabMainClose
            // 
            this.mnuAllTabMainClose.Image = global::SPD.Properties.Resources.APP_061_全てのタブを閉じる;
            this.mnuAllTabMainClose.Name = "mnuAllTabMainClose";
            this.mnuAllTabMainClose.Text = "全てのタブを閉じる";
            this.mnuAllTabMainClose.Click += new System.EventHandler(this.mnuTabAllMainClose_Click);
            // 
            // FileSeparator2
            // 
            this.FileSeparator2.Name = "FileSeparator2";
            // 
            // mnuQueryNew
            // 
            this.mnuQueryNew.Image = global::SPD.Properties.Resources.APP_032_新しいクエリ;
            this.mnuQueryNew.Name = "mnuQueryNew";
            this.mnuQueryNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuQueryNew.Text = "新しいクエリ";
            this.mnuQueryNew.Click += new System.EventHandler(this.mnuQueryNew_Click);
            // 
            // mnuQueryOpen
            // 
            this.mnuQueryOpen.Image = global::SPD.Properties.Resources.APP_033_SQLファイルを開く;
            this.mnuQueryOpen.Name = "mnuQueryOpen";
            this.mnuQueryOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuQueryOpen.Text = "SQLファイルを開く";
            this.mnuQueryOpen.Click += new System.EventHandler(this.mnuOpenSQLFile_Click);
            // 
            // mnuQuerySave
            // 
            this.mnuQuerySave.Image = global::SPD.Properties.Resources.APP_035_の保存;
            this.mnuQuerySave.Name = "mnuQuerySave";
            this.mnuQuerySave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuQuerySave.Text = "SQLファイルの保存(&S)";
            this.mnuQuerySave.Click += new System.EventHandler(this.mnuQuerySave_Click);
            // 
            // mnuQuerySaveNew
            // 
            this.mnuQuerySaveNew.Image = global::SPD.Properties.Resources.APP_034_名前をつけて保存;
            this.mnuQuerySaveNew.Name = "mnuQuerySaveNew";
            this.mnuQuerySaveNew.Text = "名前を付けて保存(&A)";
            this.mnuQuerySaveNew.Click += new System.EventHandler(this.mnuQueryNewSave_Click);
            // 
            // FileSeparator3
            // 
            this.FileSeparator3.Name = "FileSeparator3";
            // 
            // mnuEnd
            // 
            this.mnuEnd.Image = global::SPD.Properties.Resources.APP_999_終了;
            this.mnuEnd.Name = "mnuEnd";
            this.mnuEnd.Text = "終了(&X)";
            this.mnuEnd.Click += new System.EventHandler(this.mnuEnd_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.EditSeparator1,
            this.mnuCut,
            this.mnuCopyInHead,
            this.mnuCopyNoHead,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuDel,
            this.EditSeparator2,
            this.mnuAllSelect,
            this.EditSeparator3,
            this.mnuSearch,
            this.mnuSearchDown,
            this.mnuSearchUp,
            this.EditSeparator4,
            this.mnuSubstitution});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "編集(&E)";
            this.mnuEdit.DropDownOpening += new System.EventHandler(this.mnuEdit_DropDownOpening);
            this.mnuEdit.DropDownClosed += new System.EventHandler(this.mnuEdit_DropDownClosed);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Image = global::SPD.Properties.Resources.APP_003_元に戻す;
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.mnuUndo.Text = "元に戻す(&U)";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Image = global::SPD.Properties.Resources.APP_004_やり直し;
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.mnuRedo.Text = "やり直し(&R)";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // EditSeparator1
            // 
            this.EditSeparator1.Name = "EditSeparator1";
            // 
            // mnuCut
            // 
            this.mnuCut.Image = global::SPD.Properties.Resources.APP_005_切り取り;
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuCut.Text = "切り取り(&T)";
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuCopyInHead
            // 
            this.mnuCopyInHead.Image = global::SPD.Properties.Resources.APP_064_コピー_ヘッダを含む;
            this.mnuCopyInHead.Name = "mnuCopyInHead";
            this.mnuCopyInHead.Text = "コピー(列名あり)";
            this.mnuCopyInHead.Click += new System.EventHandler(this.mnuCopyInHead_Click);
            // 
            // mnuCopyNoHead
            // 
            this.mnuCopyNoHead.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.mnuCopyNoHead.Name = "mnuCopyNoHead";
            this.mnuCopyNoHead.Text = "コピー(列名なし)";
            this.mnuCopyNoHead.Click += new System.EventHandler(this.mnuCopyNoHead_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuCopy.Text = "コピー(&C)";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPaste.Text = "貼り付け(&V)";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuDel
            // 
            this.mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.mnuDel.Name = "mnuDel";
            this.mnuDel.Text = "削除(&D)";
            this.mnuDel.Click += new System.EventHandler(this.mnuDel_Click);
            // 
            // EditSeparator2
            // 
            this.EditSeparator2.Name = "EditSeparator2";
            // 
            // mnuAllSelect
            // 
            this.mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.mnuAllSelect.Name = "mnuAllSelect";
            this.mnuAllSelect.Text = "すべて選択(&A)";
            this.mnuAllSelect.Click += new System.EventHandler(this.mnuAllSelect_Click);
            // 
            // EditSeparator3
            // 
            this.EditSeparator3.Name = "EditSeparator3";
            // 
            // mnuSearch
            // 
            this.mnuSearch.Image = global::SPD.Properties.Resources.APP_010_検索;
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Text = "検索";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // mnuSearchDown
            // 
            this.mnuSearchDown.Image = global::SPD.Properties.Resources.APP_011_下候補;
            this.mnuSearchDown.Name = "mnuSearchDown";
            this.mnuSearchDown.Text = "下を検索";
            this.mnuSearchDown.Click += new System.EventHandler(this.mnuSearchDown_Click);
            // 
            // mnuSearchUp
            // 
            this.mnuSearchUp.Image = global::SPD.Properties.Resources.APP_012_上候補;
            this.mnuSearchUp.Name = "mnuSearchUp";
            this.mnuSearchUp.Text = "上を検索";
            this.mnuSearchUp.Click += new System.EventHandler(this.mnuSearchUp_Click);
            // 
            // EditSeparator4
            // 
            this.EditSeparator4.Name = "EditSeparator4";
            // 
            // mnuSubstitution
            // 
            this.mnuSubstitution.Image = global::SPD.Properties.Resources.APP_013_置換;
            this.mnuSubstitution.Name = "mnuSubstitution";
            this.mnuSubstitution.Text = "置換";
            this.mnuSubstitution.Click += new System.EventHandler(this.mnuSubstitution_Click);
            // 
            // mnuQuery
            // 
            this.mnuQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQueryExecute,
            this.mnuQueryIndent,
            this.mnuQuerySessionCutting});
            this.mnuQuery.Name = "mnuQuery";
            this.mnuQuery.Text = "クエリ(&Q)";
            this.mnuQuery.DropDownOpening += new System.EventHandler(this.mnuQuery_DropDownOpening);
            this.mnuQuery.DropDownClosed += new System.EventHandler(this.mnuQuery_DropDownClosed);
            // 
            // mnuQueryExecute
            // 
            this.mnuQueryExecute.Image = global::SPD.Properties.Resources.APP_036_実行;
            this.mnuQueryExecute.Name = "mnuQueryExecute";
            this.mnuQueryExecute.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.mnuQueryExecute.Text = "実行";
            this.mnuQueryExecute.Click += new System.EventHandler(this.mnuQueryExecute_Click);
            // 
            // mnuQueryIndent
            // 
            this.mnuQueryIndent.Image = global::SPD.Properties.Resources.APP_065_クエリ整形;
            this.mnuQueryIndent.Name = "mnuQueryIndent";
            this.mnuQueryIndent.Text = "クエリ整形";
            this.mnuQueryIndent.Click += new System.EventHandler(this.mnuQueryIndent_Click);
            // 
            // mnuQuerySessionCutting
            // 
            this.mnuQuerySessionCutting.Image = global::SPD.Properties.Resources.APP_047_セッションの切断;
            this.mnuQuerySessionCutting.Name = "mnuQuerySessionCutting";
            this.mnuQuerySessionCutting.Text = "セッションの切断";
            this.mnuQuerySessionCutting.Click += new System.EventHandler(this.mnuQuerySessionCutting_Click);
            // 
            // mnuDesign
            // 
            this.mnuDesign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDesignSave});
            this.mnuDesign.Name = "mnuDesign";
            this.mnuDesign.Text = "デザイン(&D)";
            this.mnuDesign.DropDownOpening += new System.EventHandler(this.mnuDesign_DropDownOpening);
            this.mnuDesign.DropDownClosed += new System.EventHandler(this.mnuDesign_DropDownClosed);
            // 
            // mnuDesignSave
            // 
            this.mnuDesignSave.Image = global::SPD.Properties.Resources.APP_054_デザインの反映;
            this.mnuDesignSave.Name = "mnuDesignSave";
            this.mnuDesignSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnuDesignSave.Text = "デザインの反映";
            this.mnuDesignSave.Click += new System.EventHandler(this.mnuDesignSave_Click);
            // 
            // mnuTool
            // 
            this.mnuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOption});
            this.mnuTool.Name = "mnuTool";
            this.mnuTool.Text = "ツール(&T)";
            this.mnuTool.DropDownOpening += new System.EventHandler(this.mnuTool_DropDownOpening);
            this.mnuTool.DropDownClosed += new System.EventHandler(this.mnuTool_DropDownClosed);
            // 
            // mnuOption
            // 
            this.mnuOption.Image = global::SPD.Properties.Resources.APP_002_オプション;
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Text = "オプション(&O)";
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuFilter
            // 
            this.mnuFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFilterOpenClose,
            this.mnuFilterExecute,
            this.mnuFilterCancel});
            this.mnuFilter.Name = "mnuFilter";
            this.mnuFilter.Text = "フィルタ(&L)";
            this.mnuFilter.DropDownOpening += new System.EventHandler(this.mnuFilter_DropDownOpening);
            this.mnuFilter.DropDownClosed += new System.EventHandler(this.mnuFilter_DropDownClosed);
            // 
            // mnuFilterOpenClose
            // 
            this.mnuFilterOpenClose.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
            this.mnuFilterOpenClose.Name = "mnuFilterOpenClose";
            this.mnuFilterOpenClose.Text = "フィルタの表示(&P)";
            this.mnuFilterOpenClose.Click += new System.EventHandler(this.mnuFilterOpenClose_Click);
            // 
            // mnuFilterExecute
            // 
            this.mnuFilterExecute.Image = global::SPD.Properties.Resources.APP_052_フィルタの実行;
            this.mnuFilterExecute.Name = "mnuFilterExecute";
            this.mnuFilterExecute.Text = "フィルタの実行";
            this.mnuFilterExecute.Click += new System.EventHandler(this.mnuFilterExecute_Click);
            // 
            // mnuFilterCancel
            // 
            this.mnuFilterCancel.Image = global::SPD.Properties.Resources.APP_053_フィルタの解除;
            this.mnuFilterCancel.Name = "mnuFilterCancel";
            this.mnuFilterCancel.Text = "フィルタの解除";
            this.mnuFilterCancel.Click += new System.EventHandler(this.mnuFilterCancel_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpDisp,
            this.mnuVersionInfo});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "ヘルプ(&H)";
            this.mnuHelp.DropDownOpening += new System.EventHandler(this.mnuHelp_DropDownOpening);
            this.mnuHelp.DropDownClosed += new System.EventHandler(this.mnuHelp_DropDownClosed);
            // 
            // mnuHelpDisp
            // 
            this.mnuHelpDisp.Image = global::SPD.Properties.Resources.APP_066_ヘルプ;
            this.mnuHelpDisp.Name = "mnuHelpDisp";
            this.mnuHelpDisp.Text = "ヘルプ";
            this.mnuHelpDisp.Click += new System.EventHandler(this.mnuHelpDisp_Click);
            // 
            // mnuVersionInfo
            // 
            this.mnuVersionInfo.Image = global::SPD.Properties.Resources.APP_001_バージョン情報;
            this.mnuVersionInfo.Name = "mnuVersionInfo";
            this.mnuVersionInfo.Text = "バージョン情報";
            this.mnuVersionInfo.Click += new System.EventHandler(this.mnuVersionInfo_Click);
            // 
            // menuTreeView
            // 
            this.menuTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_DBFileNew,
            this.menuTreeView_DBFileOpen,
            this.menuTreeView_DBFileAliasChange,
            this.menuTreeView_DBFileClose,
            this.menuTreeView_DBFileOptimization,
            this.menuTreeView_TableAdd,
            this.menuTreeView_TableDataOpen,
            this.menuTreeView_Separator1,
            this.menuTreeView_TableMod,
            this.menuTreeView_TableDel,
            this.menuTreeView_TableNameCopy,
            this.menuTreeView_Separator2,
            this.menuTreeView_CreateScript,
            this.menuTreeView_ViewDataOpen,
            this.menuTreeView_Separator3,
            this.menuTreeView_ViewAdd,
            this.menuTreeView_ViewMod,
            this.menuTreeView_ViewDel,
            this.menuTreeView_ViewNameCopy,
            this.menuTreeView_IndexAdd,
            this.menuTreeView_IndexMod,
            this.menuTreeView_IndexDel,
            this.menuTreeView_IndexNameCopy,
            this.menuTreeView_TriggerAdd,
            this.menuTreeView_TriggerMod,
            this.menuTreeView_TriggerDel,
            this.menuTreeView_TriggerNameCopy,
            this.menuTreeView_ColNameCopy,
            this.menuTreeView_Separator4,
            this.menuTreeView_NewDisp});
            this.menuTreeView.Name = "menuTreeView";
            this.menuTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.menuTreeView_Opening);
            // 
            // menuTreeView_DBFileNew
            // 
            this.menuTreeView_DBFileNew.Image = global::SPD.Properties.Resources.APP_016_データベースの新規作成;
            this.menuTreeView_DBFileNew.Name = "menuTreeView_DBFileNew";
            this.menuTreeView_DBFileNew.Text = "データベースの新規作成";
            this.menuTreeView_DBFileNew.Click += new System.EventHandler(this.menuTreeView_DBFileNew_Click);
            // 
            // menuTreeView_DBFileOpen
            // 
            this.menuTreeView_DBFileOpen.Image = global::SPD.Properties.Resources.APP_018_データベースを開く;
            this.menuTreeView_DBFileOpen.Name = "menuTreeView_DBFileOpen";
            this.menuTreeView_DBFileOpen.Text = "データベースを開く";
            this.menuTreeView_DBFileOpen.Click += new System.EventHandler(this.menuTreeView_DBFileOpen_Click);
            // 
            // menuTreeView_DBFileAliasChange
            // 
            this.menuTreeView_DBFileAliasChange.Image = global::SPD.Properties.Resources.APP_017_データベース名の変更;
            this.menuTreeView_DBFileAliasChange.Name = "menuTreeView_DBFileAliasChange";
            this.menuTreeView_DBFileAliasChange.Text = "データベース名の変更";
            this.menuTreeView_DBFileAliasChange.Click += new System.EventHandler(this.menuTreeView_DBFileAliasChange_Click);
            // 
            // menuTreeView_DBFileClose
            // 
            this.menuTreeView_DBFileClose.Image = global::SPD.Properties.Resources.APP_014_データベースの解放;
            this.menuTreeView_DBFileClose.Name = "menuTreeView_DBFileClose";
            this.menuTreeView_DBFileClose.Text = "データベースの解放";
            this.menuTreeView_DBFileClose.Click += new System.EventHandler(this.menuTreeView_DBFileClose_Click);
            // 
            // menuTreeView_DBFileOptimization
            // 
            this.menuTreeView_DBFileOptimization.Image = global::SPD.Properties.Resources.APP_015_データベースの最適化;
            this.menuTreeView_DBFileOptimization.Name = "menuTreeView_DBFileOptimization";
            this.menuTreeView_DBFileOptimization.Text = "データベースの最適化";
            this.menuTreeView_DBFileOptimization.Click += new System.EventHandler(this.menuTreeView_DBFileOptimization_Click);
            // 
            // menuTreeView_TableAdd
            // 
            this.menuTreeView_TableAdd.Image = global::SPD.Properties.Resources.APP_020_テーブルの追加;
            this.menuTreeView_TableAdd.Name = "menuTreeView_TableAdd";
            this.menuTreeView_TableAdd.Text = "テーブルの追加";
            this.menuTreeView_TableAdd.Click += new System.EventHandler(this.menuTreeView_TableAdd_Click);
            // 
            // menuTreeView_TableDataOpen
            // 
            this.menuTreeView_TableDataOpen.Image = global::SPD.Properties.Resources.APP_019_テーブルデータを開く;
            this.menuTreeView_TableDataOpen.Name = "menuTreeView_TableDataOpen";
            this.menuTreeView_TableDataOpen.Text = "テーブルデータを開く";
            this.menuTreeView_TableDataOpen.Click += new System.EventHandler(this.menuTreeView_TableDataOpen_Click);
            // 
            // menuTreeView_Separator1
            // 
            this.menuTreeView_Separator1.Name = "menuTreeView_Separator1";
            // 
            // menuTreeView_TableMod
            // 
            this.menuTreeView_TableMod.Image = global::SPD.Properties.Resources.APP_021_テーブルの変更;
            this.menuTreeView_TableMod.Name = "menuTreeView_TableMod";
            this.menuTreeView_TableMod.Text = "テーブルの変更";
            this.menuTreeView_TableMod.Click += new System.EventHandler(this.menuTreeView_TableMod_Click);
            // 
            // menuTreeView_TableDel
            // 
            this.menuTreeView_TableDel.Image = global::SPD.Properties.Resources.APP_022_テーブルの削除;
            this.menuTreeView_TableDel.Name = "menuTreeView_TableDel";
            this.menuTreeView_TableDel.Text = "テーブルの削除";
            this.menuTreeView_TableDel.Click += new System.EventHandler(this.menuTreeView_TableDel_Click);
            // 
            // menuTreeView_TableNameCopy
            // 
            this.menuTreeView_TableNameCopy.Image = global::SPD.Properties.Resources.APP_056_テーブル名のコピー;
            this.menuTreeView_TableNameCopy.Name = "menuTreeView_TableNameCopy";
            this.menuTreeView_TableNameCopy.Text = "テーブル名のコピー";
            this.menuTreeView_TableNameCopy.Click += new System.EventHandler(this.menuTreeView_TableNameCopy_Click);
            // 
            // menuTreeView_Separator2
            // 
            this.menuTreeView_Separator2.Name = "menuTreeView_Separator2";
            // 
            // menuTreeView_CreateScript
            // 
            this.menuTreeView_CreateScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Select,
            this.menuTreeView_CreateScript_Insert,
            this.menuTreeView_CreateScript_Update,
            this.menuTreeView_CreateScript_Delete,
            this.menuTreeView_CreateScript_Separator1,
            this.menuTreeView_CreateScript_Create,
            this.menuTreeView_CreateScript_Drop});
            this.menuTreeView_CreateScript.Image = global::SPD.Properties.Resources.APP_037_スクリプト作成;
            this.menuTreeView_CreateScript.Name = "menuTreeView_CreateScript";
            this.menuTreeView_CreateScript.Text = "スクリプト作成";
            // 
            // menuTreeView_CreateScript_Select
            // 
            this.menuTreeView_CreateScript_Select.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Select_NewQuery,
            this.menuTreeView_CreateScript_Select_Clipboard,
            this.menuTreeView_CreateScript_Select_File});
            this.menuTreeView_CreateScript_Select.Image = global::SPD.Properties.Resources.APP_038_SELECT;
            this.menuTreeView_CreateScript_Select.Name = "menuTreeView_CreateScript_Select";
            this.menuTreeView_CreateScript_Select.Tag = "SELECT";
            this.menuTreeView_CreateScript_Select.Text = "SELECT";
            // 
            // menuTreeView_CreateScript_Select_NewQuery
            // 
            this.menuTreeView_CreateScript_Select_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Select_NewQuery.Name = "menuTreeView_CreateScript_Select_NewQuery";
            this.menuTreeView_CreateScript_Select_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Select_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Select_Clipboard
            // 
            this.menuTreeView_CreateScript_Select_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Select_Clipboard.Name = "menuTreeView_CreateScript_Select_Clipboard";
            this.menuTreeView_CreateScript_Select_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Select_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Select_File
            // 
            this.menuTreeView_CreateScript_Select_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Select_File.Name = "menuTreeView_CreateScript_Select_File";
            this.menuTreeView_CreateScript_Select_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Select_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_CreateScript_Insert
            // 
            this.menuTreeView_CreateScript_Insert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Insert_NewQuery,
            this.menuTreeView_CreateScript_Insert_Clipboard,
            this.menuTreeView_CreateScript_Insert_File});
            this.menuTreeView_CreateScript_Insert.Image = global::SPD.Properties.Resources.APP_040_INSERT;
            this.menuTreeView_CreateScript_Insert.Name = "menuTreeView_CreateScript_Insert";
            this.menuTreeView_CreateScript_Insert.Tag = "INSERT";
            this.menuTreeView_CreateScript_Insert.Text = "INSERT";
            // 
            // menuTreeView_CreateScript_Insert_NewQuery
            // 
            this.menuTreeView_CreateScript_Insert_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Insert_NewQuery.Name = "menuTreeView_CreateScript_Insert_NewQuery";
            this.menuTreeView_CreateScript_Insert_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Insert_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Insert_Clipboard
            // 
            this.menuTreeView_CreateScript_Insert_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Insert_Clipboard.Name = "menuTreeView_CreateScript_Insert_Clipboard";
            this.menuTreeView_CreateScript_Insert_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Insert_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Insert_File
            // 
            this.menuTreeView_CreateScript_Insert_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Insert_File.Name = "menuTreeView_CreateScript_Insert_File";
            this.menuTreeView_CreateScript_Insert_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Insert_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_CreateScript_Update
            // 
            this.menuTreeView_CreateScript_Update.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Update_NewQuery,
            this.menuTreeView_CreateScript_Update_Clipboard,
            this.menuTreeView_CreateScript_Update_File});
            this.menuTreeView_CreateScript_Update.Image = global::SPD.Properties.Resources.APP_039_UPDATE;
            this.menuTreeView_CreateScript_Update.Name = "menuTreeView_CreateScript_Update";
            this.menuTreeView_CreateScript_Update.Tag = "UPDATE";
            this.menuTreeView_CreateScript_Update.Text = "UPDATE";
            // 
            // menuTreeView_CreateScript_Update_NewQuery
            // 
            this.menuTreeView_CreateScript_Update_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Update_NewQuery.Name = "menuTreeView_CreateScript_Update_NewQuery";
            this.menuTreeView_CreateScript_Update_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Update_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Update_Clipboard
            // 
            this.menuTreeView_CreateScript_Update_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Update_Clipboard.Name = "menuTreeView_CreateScript_Update_Clipboard";
            this.menuTreeView_CreateScript_Update_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Update_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Update_File
            // 
            this.menuTreeView_CreateScript_Update_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Update_File.Name = "menuTreeView_CreateScript_Update_File";
            this.menuTreeView_CreateScript_Update_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Update_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_CreateScript_Delete
            // 
            this.menuTreeView_CreateScript_Delete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Delete_NewQuery,
            this.menuTreeView_CreateScript_Delete_Clipboard,
            this.menuTreeView_CreateScript_Delete_File});
            this.menuTreeView_CreateScript_Delete.Image = global::SPD.Properties.Resources.APP_041_DELETE;
            this.menuTreeView_CreateScript_Delete.Name = "menuTreeView_CreateScript_Delete";
            this.menuTreeView_CreateScript_Delete.Tag = "DELETE";
            this.menuTreeView_CreateScript_Delete.Text = "DELETE";
            // 
            // menuTreeView_CreateScript_Delete_NewQuery
            // 
            this.menuTreeView_CreateScript_Delete_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Delete_NewQuery.Name = "menuTreeView_CreateScript_Delete_NewQuery";
            this.menuTreeView_CreateScript_Delete_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Delete_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Delete_Clipboard
            // 
            this.menuTreeView_CreateScript_Delete_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Delete_Clipboard.Name = "menuTreeView_CreateScript_Delete_Clipboard";
            this.menuTreeView_CreateScript_Delete_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Delete_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Delete_File
            // 
            this.menuTreeView_CreateScript_Delete_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Delete_File.Name = "menuTreeView_CreateScript_Delete_File";
            this.menuTreeView_CreateScript_Delete_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Delete_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_CreateScript_Separator1
            // 
            this.menuTreeView_CreateScript_Separator1.Name = "menuTreeView_CreateScript_Separator1";
            // 
            // menuTreeView_CreateScript_Create
            // 
            this.menuTreeView_CreateScript_Create.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Create_NewQuery,
            this.menuTreeView_CreateScript_Create_Clipboard,
            this.menuTreeView_CreateScript_Create_File});
            this.menuTreeView_CreateScript_Create.Image = global::SPD.Properties.Resources.APP_042_CREATE;
            this.menuTreeView_CreateScript_Create.Name = "menuTreeView_CreateScript_Create";
            this.menuTreeView_CreateScript_Create.Tag = "CREATE";
            this.menuTreeView_CreateScript_Create.Text = "CREATE";
            // 
            // menuTreeView_CreateScript_Create_NewQuery
            // 
            this.menuTreeView_CreateScript_Create_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Create_NewQuery.Name = "menuTreeView_CreateScript_Create_NewQuery";
            this.menuTreeView_CreateScript_Create_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Create_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Create_Clipboard
            // 
            this.menuTreeView_CreateScript_Create_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Create_Clipboard.Name = "menuTreeView_CreateScript_Create_Clipboard";
            this.menuTreeView_CreateScript_Create_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Create_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Create_File
            // 
            this.menuTreeView_CreateScript_Create_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Create_File.Name = "menuTreeView_CreateScript_Create_File";
            this.menuTreeView_CreateScript_Create_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Create_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_CreateScript_Drop
            // 
            this.menuTreeView_CreateScript_Drop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeView_CreateScript_Drop_NewQuery,
            this.menuTreeView_CreateScript_Drop_Clipboard,
            this.menuTreeView_CreateScript_Drop_File});
            this.menuTreeView_CreateScript_Drop.Image = global::SPD.Properties.Resources.APP_043_DROP;
            this.menuTreeView_CreateScript_Drop.Name = "menuTreeView_CreateScript_Drop";
            this.menuTreeView_CreateScript_Drop.Tag = "DROP";
            this.menuTreeView_CreateScript_Drop.Text = "DROP";
            // 
            // menuTreeView_CreateScript_Drop_NewQuery
            // 
            this.menuTreeView_CreateScript_Drop_NewQuery.Image = global::SPD.Properties.Resources.APP_044_クエリ;
            this.menuTreeView_CreateScript_Drop_NewQuery.Name = "menuTreeView_CreateScript_Drop_NewQuery";
            this.menuTreeView_CreateScript_Drop_NewQuery.Text = "クエリ";
            this.menuTreeView_CreateScript_Drop_NewQuery.Click += new System.EventHandler(this.menuTreeView_CreateScript_NewQuery_Click);
            // 
            // menuTreeView_CreateScript_Drop_Clipboard
            // 
            this.menuTreeView_CreateScript_Drop_Clipboard.Image = global::SPD.Properties.Resources.APP_046_クリップボード;
            this.menuTreeView_CreateScript_Drop_Clipboard.Name = "menuTreeView_CreateScript_Drop_Clipboard";
            this.menuTreeView_CreateScript_Drop_Clipboard.Text = "クリップボード";
            this.menuTreeView_CreateScript_Drop_Clipboard.Click += new System.EventHandler(this.menuTreeView_CreateScript_Clipboard_Click);
            // 
            // menuTreeView_CreateScript_Drop_File
            // 
            this.menuTreeView_CreateScript_Drop_File.Image = global::SPD.Properties.Resources.APP_045_ファイル;
            this.menuTreeView_CreateScript_Drop_File.Name = "menuTreeView_CreateScript_Drop_File";
            this.menuTreeView_CreateScript_Drop_File.Text = "ファイル";
            this.menuTreeView_CreateScript_Drop_File.Click += new System.EventHandler(this.menuTreeView_CreateScript_File_Click);
            // 
            // menuTreeView_ViewDataOpen
            // 
            this.menuTreeView_ViewDataOpen.Image = global::SPD.Properties.Resources.APP_063_ビューデータを開く;
            this.menuTreeView_ViewDataOpen.Name = "menuTreeView_ViewDataOpen";
            this.menuTreeView_ViewDataOpen.Text = "ビューデータを開く";
            this.menuTreeView_ViewDataOpen.Click += new System.EventHandler(this.menuTreeView_ViewDataOpen_Click);
            // 
            // menuTreeView_Separator3
            // 
            this.menuTreeView_Separator3.Name = "menuTreeView_Separator3";
            // 
            // menuTreeView_ViewAdd
            // 
            this.menuTreeView_ViewAdd.Image = global::SPD.Properties.Resources.APP_023_ビューの追加;
            this.menuTreeView_ViewAdd.Name = "menuTreeView_ViewAdd";
            this.menuTreeView_ViewAdd.Text = "ビューの追加";
            this.menuTreeView_ViewAdd.Click += new System.EventHandler(this.menuTreeView_ViewAdd_Click);
            // 
            // menuTreeView_ViewMod
            // 
            this.menuTreeView_ViewMod.Image = global::SPD.Properties.Resources.APP_024_ビューの変更;
            this.menuTreeView_ViewMod.Name = "menuTreeView_ViewMod";
            this.menuTreeView_ViewMod.Text = "ビューの変更";
            this.menuTreeView_ViewMod.Click += new System.EventHandler(this.menuTreeView_ViewMod_Click);
            // 
            // menuTreeView_ViewDel
            // 
            this.menuTreeView_ViewDel.Image = global::SPD.Properties.Resources.APP_025_ビューの削除;
            this.menuTreeView_ViewDel.Name = "menuTreeView_ViewDel";
            this.menuTreeView_ViewDel.Text = "ビューの削除";
            this.menuTreeView_ViewDel.Click += new System.EventHandler(this.menuTreeView_ViewDel_Click);
            // 
            // menuTreeView_ViewNameCopy
            // 
            this.menuTreeView_ViewNameCopy.Image = global::SPD.Properties.Resources.APP_057_ビュー名のコピー;
            this.menuTreeView_ViewNameCopy.Name = "menuTreeView_ViewNameCopy";
            this.menuTreeView_ViewNameCopy.Text = "ビュー名のコピー";
            this.menuTreeView_ViewNameCopy.Click += new System.EventHandler(this.menuTreeView_ViewNameCopy_Click);
            // 
            // menuTreeView_IndexAdd
            // 
            this.menuTreeView_IndexAdd.Image = global::SPD.Properties.Resources.APP_026_インデックスの追加;
            this.menuTreeView_IndexAdd.Name = "menuTreeView_IndexAdd";
            this.menuTreeView_IndexAdd.Text = "インデックスの追加";
            this.menuTreeView_IndexAdd.Click += new System.EventHandler(this.menuTreeView_IndexAdd_Click);
            // 
            // menuTreeView_IndexMod
            // 
            this.menuTreeView_IndexMod.Image = global::SPD.Properties.Resources.APP_027_インデックスの変更;
            this.menuTreeView_IndexMod.Name = "menuTreeView_IndexMod";
            this.menuTreeView_IndexMod.Text = "インデックスの変更";
            this.menuTreeView_IndexMod.Click += new System.EventHandler(this.menuTreeView_IndexMod_Click);
            // 
            // menuTreeView_IndexDel
            // 
            this.menuTreeView_IndexDel.Image = global::SPD.Properties.Resources.APP_028_インデックスの削除;
            this.menuTreeView_IndexDel.Name = "menuTreeView_IndexDel";
            this.menuTreeView_IndexDel.Text = "インデックスの削除";
            this.menuTreeView_IndexDel.Click += new System.EventHandler(this.menuTreeView_IndexDel_Click);
            // 
            // menuTreeView_IndexNameCopy
            // 
            this.menuTreeView_IndexNameCopy.Image = global::SPD.Properties.Resources.APP_058_インデックス名のコピー;
            this.menuTreeView_IndexNameCopy.Name = "menuTreeView_IndexNameCopy";
            this.menuTreeView_IndexNameCopy.Text = "インデックス名のコピー";
            this.menuTreeView_IndexNameCopy.Click += new System.EventHandler(this.menuTreeView_IndexNameCopy_Click);
            // 
            // menuTreeView_TriggerAdd
            // 
            this.menuTreeView_TriggerAdd.Image = global::SPD.Properties.Resources.APP_029_トリガーの追加;
            this.menuTreeView_TriggerAdd.Name = "menuTreeView_TriggerAdd";
            this.menuTreeView_TriggerAdd.Text = "トリガーの追加";
            this.menuTreeView_TriggerAdd.Click += new System.EventHandler(this.menuTreeView_TriggerAdd_Click);
            // 
            // menuTreeView_TriggerMod
            // 
            this.menuTreeView_TriggerMod.Image = global::SPD.Properties.Resources.APP_030_トリガーの変更;
            this.menuTreeView_TriggerMod.Name = "menuTreeView_TriggerMod";
            this.menuTreeView_TriggerMod.Text = "トリガーの変更";
            this.menuTreeView_TriggerMod.Click += new System.EventHandler(this.menuTreeView_TriggerMod_Click);
            // 
            // menuTreeView_TriggerDel
            // 
            this.menuTreeView_TriggerDel.Image = global::SPD.Properties.Resources.APP_031_トリガーの削除;
            this.menuTreeView_TriggerDel.Name = "menuTreeView_TriggerDel";
            this.menuTreeView_TriggerDel.Text = "トリガーの削除";
            this.menuTreeView_TriggerDel.Click += new System.EventHandler(this.menuTreeView_TriggerDel_Click);
            // 
            // menuTreeView_TriggerNameCopy
            // 
            this.menuTreeView_TriggerNameCopy.Image = global::SPD.Properties.Resources.APP_059_トリガー名のコピー;
            this.menuTreeView_TriggerNameCopy.Name = "menuTreeView_TriggerNameCopy";
            this.menuTreeView_TriggerNameCopy.Text = "トリガー名のコピー";
            this.menuTreeView_TriggerNameCopy.Click += new System.EventHandler(this.menuTreeView_TriggerNameCopy_Click);
            // 
            // menuTreeView_ColNameCopy
            // 
            this.menuTreeView_ColNameCopy.Image = global::SPD.Properties.Resources.APP_060_列名のコピー;
            this.menuTreeView_ColNameCopy.Name = "menuTreeView_ColNameCopy";
            this.menuTreeView_ColNameCopy.Text = "列名のコピー";
            this.menuTreeView_ColNameCopy.Click += new System.EventHandler(this.menuTreeView_ColNameCopy_Click);
            // 
            // menuTreeView_Separator4
            // 
            this.menuTreeView_Separator4.Name = "menuTreeView_Separator4";
            // 
            // menuTreeView_NewDisp
            // 
            this.menuTreeView_NewDisp.Image = global::SPD.Properties.Resources.APP_055_最新の状態に更新;
            this.menuTreeView_NewDisp.Name = "menuTreeView_NewDisp";
            this.menuTreeView_NewDisp.Text = "最新の状態に更新";
            this.menuTreeView_NewDisp.Click += new System.EventHandler(this.menuTreeView_NewDisp_Click);
            // 
            // menuNtEditorQuery
            // 
            this.menuNtEditorQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNtEditorQuery_mnuUndo,
            this.menuNtEditorQuery_mnuRedo,
            this.menuNtEditorQuery_Separator1,
            this.menuNtEditorQuery_mnuCut,
            this.menuNtEditorQuery_mnuCopy,
            this.menuNtEditorQuery_mnuPaste,
            this.menuNtEditorQuery_mnuDel,
            this.menuNtEditorQuery_Separator2,
            this.menuNtEditorQuery_mnuAllSelect,
            this.menuNtEditorQuery_Separator3,
            this.menuNtEditorQuery_mnuSearch,
            this.menuNtEditorQuery_mnuSearchDown,
            this.menuNtEditorQuery_mnuSearchUp,
            this.menuNtEditorQuery_Separator4,
            this.menuNtEditorQuery_mnuSubstitution,
            this.menuNtEditorQuery_Separator5,
            this.menuNtEditorQuery_mnuQueryIndent});
            this.menuNtEditorQuery.Name = "menuNtEditorQuery";
            this.menuNtEditorQuery.Opening += new System.ComponentModel.CancelEventHandler(this.menuNtEditorQuery_Opening);
            // 
            // menuNtEditorQuery_mnuUndo
            // 
            this.menuNtEditorQuery_mnuUndo.Image = global::SPD.Properties.Resources.APP_003_元に戻す;
            this.menuNtEditorQuery_mnuUndo.Name = "menuNtEditorQuery_mnuUndo";
            this.menuNtEditorQuery_mnuUndo.Text = "元に戻す(&U)";
            this.menuNtEditorQuery_mnuUndo.Click += new System.EventHandler(this.menuNtEditorQuery_mnuUndo_Click);
            // 
            // menuNtEditorQuery_mnuRedo
            // 
            this.menuNtEditorQuery_mnuRedo.Image = global::SPD.Properties.Resources.APP_004_やり直し;
            this.menuNtEditorQuery_mnuRedo.Name = "menuNtEditorQuery_mnuRedo";
            this.menuNtEditorQuery_mnuRedo.Text = "やり直し(&R)";
            this.menuNtEditorQuery_mnuRedo.Click += new System.EventHandler(this.menuNtEditorQuery_mnuRedo_Click);
            // 
            // menuNtEditorQuery_Separator1
            // 
            this.menuNtEditorQuery_Separator1.Name = "menuNtEditorQuery_Separator1";
            // 
            // menuNtEditorQuery_mnuCut
            // 
            this.menuNtEditorQuery_mnuCut.Image = global::SPD.Properties.Resources.APP_005_切り取り;
            this.menuNtEditorQuery_mnuCut.Name = "menuNtEditorQuery_mnuCut";
            this.menuNtEditorQuery_mnuCut.Text = "切り取り(&T)";
            this.menuNtEditorQuery_mnuCut.Click += new System.EventHandler(this.menuNtEditorQuery_mnuCut_Click);
            // 
            // menuNtEditorQuery_mnuCopy
            // 
            this.menuNtEditorQuery_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuNtEditorQuery_mnuCopy.Name = "menuNtEditorQuery_mnuCopy";
            this.menuNtEditorQuery_mnuCopy.Text = "コピー(&C)";
            this.menuNtEditorQuery_mnuCopy.Click += new System.EventHandler(this.menuNtEditorQuery_mnuCopy_Click);
            // 
            // menuNtEditorQuery_mnuPaste
            // 
            this.menuNtEditorQuery_mnuPaste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
            this.menuNtEditorQuery_mnuPaste.Name = "menuNtEditorQuery_mnuPaste";
            this.menuNtEditorQuery_mnuPaste.Text = "貼り付け(&V)";
            this.menuNtEditorQuery_mnuPaste.Click += new System.EventHandler(this.menuNtEditorQuery_mnuPaste_Click);
            // 
            // menuNtEditorQuery_mnuDel
            // 
            this.menuNtEditorQuery_mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuNtEditorQuery_mnuDel.Name = "menuNtEditorQuery_mnuDel";
            this.menuNtEditorQuery_mnuDel.Text = "削除(&D)";
            this.menuNtEditorQuery_mnuDel.Click += new System.EventHandler(this.menuNtEditorQuery_mnuDel_Click);
            // 
            // menuNtEditorQuery_Separator2
            // 
            this.menuNtEditorQuery_Separator2.Name = "menuNtEditorQuery_Separator2";
            // 
            // menuNtEditorQuery_mnuAllSelect
            // 
            this.menuNtEditorQuery_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuNtEditorQuery_mnuAllSelect.Name = "menuNtEditorQuery_mnuAllSelect";
            this.menuNtEditorQuery_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuNtEditorQuery_mnuAllSelect.Click += new System.EventHandler(this.menuNtEditorQuery_mnuAllSelect_Click);
            // 
            // menuNtEditorQuery_Separator3
            // 
            this.menuNtEditorQuery_Separator3.Name = "menuNtEditorQuery_Separator3";
            // 
            // menuNtEditorQuery_mnuSearch
            // 
            this.menuNtEditorQuery_mnuSearch.Image = global::SPD.Properties.Resources.APP_010_検索;
            this.menuNtEditorQuery_mnuSearch.Name = "menuNtEditorQuery_mnuSearch";
            this.menuNtEditorQuery_mnuSearch.Text = "検索";
            this.menuNtEditorQuery_mnuSearch.Click += new System.EventHandler(this.menuNtEditorQuery_mnuSearch_Click);
            // 
            // menuNtEditorQuery_mnuSearchDown
            // 
            this.menuNtEditorQuery_mnuSearchDown.Image = global::SPD.Properties.Resources.APP_011_下候補;
            this.menuNtEditorQuery_mnuSearchDown.Name = "menuNtEditorQuery_mnuSearchDown";
            this.menuNtEditorQuery_mnuSearchDown.Text = "下を検索";
            this.menuNtEditorQuery_mnuSearchDown.Click += new System.EventHandler(this.menuNtEditorQuery_mnuSearchDown_Click);
            // 
            // menuNtEditorQuery_mnuSearchUp
            // 
            this.menuNtEditorQuery_mnuSearchUp.Image = global::SPD.Properties.Resources.APP_012_上候補;
            this.menuNtEditorQuery_mnuSearchUp.Name = "menuNtEditorQuery_mnuSearchUp";
            this.menuNtEditorQuery_mnuSearchUp.Text = "上を検索";
            this.menuNtEditorQuery_mnuSearchUp.Click += new System.EventHandler(this.menuNtEditorQuery_mnuSearchUp_Click);
            // 
            // menuNtEditorQuery_Separator4
            // 
            this.menuNtEditorQuery_Separator4.Name = "menuNtEditorQuery_Separator4";
            // 
            // menuNtEditorQuery_mnuSubstitution
            // 
            this.menuNtEditorQuery_mnuSubstitution.Image = global::SPD.Properties.Resources.APP_013_置換;
            this.menuNtEditorQuery_mnuSubstitution.Name = "menuNtEditorQuery_mnuSubstitution";
            this.menuNtEditorQuery_mnuSubstitution.Text = "置換";
            this.menuNtEditorQuery_mnuSubstitution.Click += new System.EventHandler(this.menuNtEditorQuery_mnuSubstitution_Click);
            // 
            // menuNtEditorQuery_Separator5
            // 
            this.menuNtEditorQuery_Separator5.Name = "menuNtEditorQuery_Separator5";
            // 
            // menuNtEditorQuery_mnuQueryIndent
            // 
            this.menuNtEditorQuery_mnuQueryIndent.Image = global::SPD.Properties.Resources.APP_065_クエリ整形;
            this.menuNtEditorQuery_mnuQueryIndent.Name = "menuNtEditorQuery_mnuQueryIndent";
            this.menuNtEditorQuery_mnuQueryIndent.Text = "クエリ整形";
            this.menuNtEditorQuery_mnuQueryIndent.Click += new System.EventHandler(this.menuNtEditorQuery_mnuQueryIndent_Click);
            // 
            // menuTabMain
            // 
            this.menuTabMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTabMainSave,
            this.mnuTabMainTabClose,
            this.mnuTabMainOtherTabClose});
            this.menuTabMain.Name = "menuTabMain";
            this.menuTabMain.Opening += new System.ComponentModel.CancelEventHandler(this.menuTabMain_Opening);
            // 
            // mnuTabMainSave
            // 
            this.mnuTabMainSave.Image = global::SPD.Properties.Resources.APP_035_の保存;
            this.mnuTabMainSave.Name = "mnuTabMainSave";
            this.mnuTabMainSave.Text = "保存(&S)";
            this.mnuTabMainSave.Click += new System.EventHandler(this.mnuTabMainSave_Click);
            // 
            // mnuTabMainTabClose
            // 
            this.mnuTabMainTabClose.Image = global::SPD.Properties.Resources.APP_049_タブを閉じる;
            this.mnuTabMainTabClose.Name = "mnuTabMainTabClose";
            this.mnuTabMainTabClose.Text = "タブを閉じる";
            this.mnuTabMainTabClose.Click += new System.EventHandler(this.mnuTabMainTabClose_Click);
            // 
            // mnuTabMainOtherTabClose
            // 
            this.mnuTabMainOtherTabClose.Image = global::SPD.Properties.Resources.APP_062_他のタブを閉じる;
            this.mnuTabMainOtherTabClose.Name = "mnuTabMainOtherTabClose";
            this.mnuTabMainOtherTabClose.Text = "他のタブを閉じる";
            this.mnuTabMainOtherTabClose.Click += new System.EventHandler(this.mnuTabMainOtherTabClose_Click);
            // 
            // menuDgvDataResult
            // 
            this.menuDgvDataResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDgvDataResult_mnuCopy,
            this.menuDgvDataResult_mnuCopyInHead,
            this.menuDgvDataResult_mnuCopyNoHead,
            this.menuDgvDataResult_Separator1,
            this.menuDgvDataResult_mnuAllSelect});
            this.menuDgvDataResult.Name = "menuDgvDataResult";
            this.menuDgvDataResult.Opening += new System.ComponentModel.CancelEventHandler(this.menuDgvDataResult_Opening);
            // 
            // menuDgvDataResult_mnuCopy
            // 
            this.menuDgvDataResult_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvDataResult_mnuCopy.Name = "menuDgvDataResult_mnuCopy";
            this.menuDgvDataResult_mnuCopy.Text = "コピー(&C)";
            this.menuDgvDataResult_mnuCopy.Click += new System.EventHandler(this.menuDgvDataResult_mnuCopy_Click);
            // 
            // menuDgvDataResult_mnuCopyInHead
            // 
            this.menuDgvDataResult_mnuCopyInHead.Image = global::SPD.Properties.Resources.APP_064_コピー_ヘッダを含む;
            this.menuDgvDataResult_mnuCopyInHead.Name = "menuDgvDataResult_mnuCopyInHead";
            this.menuDgvDataResult_mnuCopyInHead.Text = "コピー(列名あり)";
            this.menuDgvDataResult_mnuCopyInHead.Click += new System.EventHandler(this.menuDgvDataResult_mnuCopyInHead_Click);
            // 
            // menuDgvDataResult_mnuCopyNoHead
            // 
            this.menuDgvDataResult_mnuCopyNoHead.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvDataResult_mnuCopyNoHead.Name = "menuDgvDataResult_mnuCopyNoHead";
            this.menuDgvDataResult_mnuCopyNoHead.Text = "コピー(列名なし)";
            this.menuDgvDataResult_mnuCopyNoHead.Click += new System.EventHandler(this.menuDgvDataResult_mnuCopyNoHead_Click);
            // 
            // menuDgvDataResult_Separator1
            // 
            this.menuDgvDataResult_Separator1.Name = "menuDgvDataResult_Separator1";
            // 
            // menuDgvDataResult_mnuAllSelect
            // 
            this.menuDgvDataResult_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuDgvDataResult_mnuAllSelect.Name = "menuDgvDataResult_mnuAllSelect";
            this.menuDgvDataResult_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuDgvDataResult_mnuAllSelect.Click += new System.EventHandler(this.menuDgvDataResult_mnuAllSelect_Click);
            // 
            // menuNoRightClickMenu
            // 
            this.menuNoRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNoRightClickMenu_Dummy});
            this.menuNoRightClickMenu.Name = "menuNoRightClickMenu";
            this.menuNoRightClickMenu.Opening += new System.ComponentModel.CancelEventHandler(this.menuNoRightClickMenu_Opening);
            // 
            // menuNoRightClickMenu_Dummy
            // 
            this.menuNoRightClickMenu_Dummy.Name = "menuNoRightClickMenu_Dummy";
            this.menuNoRightClickMenu_Dummy.Text = "Dummy";
            // 
            // menuDgvDataDesign
            // 
            this.menuDgvDataDesign.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDgvDataDesign_mnuDesignIns,
            this.menuDgvDataDesign_Separator1,
            this.menuDgvDataDesign_mnuDesignCopy,
            this.menuDgvDataDesign_mnuCopyInHead,
            this.menuDgvDataDesign_mnuCopyNoHead,
            this.menuDgvDataDesign_mnuDesignDel,
            this.menuDgvDataDesign_Separator2,
            this.menuDgvDataDesign_mnuDesignSave,
            this.menuDgvDataDesign_Separator3,
            this.menuDgvDataDesign_mnuAllSelect,
            this.menuDgvDataDesign_Separator4,
            this.menuDgvDataDesign_mnuDesignNewDisp});
            this.menuDgvDataDesign.Name = "menuDgvDataDesign";
            this.menuDgvDataDesign.Opening += new System.ComponentModel.CancelEventHandler(this.menuDgvDataDesign_Opening);
            // 
            // menuDgvDataDesign_mnuDesignIns
            // 
            this.menuDgvDataDesign_mnuDesignIns.Image = global::SPD.Properties.Resources.APP_048_挿入;
            this.menuDgvDataDesign_mnuDesignIns.Name = "menuDgvDataDesign_mnuDesignIns";
            this.menuDgvDataDesign_mnuDesignIns.Text = "挿入(&I)";
            this.menuDgvDataDesign_mnuDesignIns.Click += new System.EventHandler(this.menuDgvDataDesign_mnuDesignIns_Click);
            // 
            // menuDgvDataDesign_Separator1
            // 
            this.menuDgvDataDesign_Separator1.Name = "menuDgvDataDesign_Separator1";
            // 
            // menuDgvDataDesign_mnuDesignCopy
            // 
            this.menuDgvDataDesign_mnuDesignCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvDataDesign_mnuDesignCopy.Name = "menuDgvDataDesign_mnuDesignCopy";
            this.menuDgvDataDesign_mnuDesignCopy.Text = "コピー(&C)";
            this.menuDgvDataDesign_mnuDesignCopy.Click += new System.EventHandler(this.menuDgvDataDesign_mnuDesignCopy_Click);
            // 
            // menuDgvDataDesign_mnuCopyInHead
            // 
            this.menuDgvDataDesign_mnuCopyInHead.Image = global::SPD.Properties.Resources.APP_064_コピー_ヘッダを含む;
            this.menuDgvDataDesign_mnuCopyInHead.Name = "menuDgvDataDesign_mnuCopyInHead";
            this.menuDgvDataDesign_mnuCopyInHead.Text = "コピー(列名あり)";
            this.menuDgvDataDesign_mnuCopyInHead.Click += new System.EventHandler(this.menuDgvDataDesign_mnuCopyInHead_Click);
            // 
            // menuDgvDataDesign_mnuCopyNoHead
            // 
            this.menuDgvDataDesign_mnuCopyNoHead.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvDataDesign_mnuCopyNoHead.Name = "menuDgvDataDesign_mnuCopyNoHead";
            this.menuDgvDataDesign_mnuCopyNoHead.Text = "コピー(列名なし)";
            this.menuDgvDataDesign_mnuCopyNoHead.Click += new System.EventHandler(this.menuDgvDataDesign_mnuCopyNoHead_Click);
            // 
            // menuDgvDataDesign_mnuDesignDel
            // 
            this.menuDgvDataDesign_mnuDesignDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuDgvDataDesign_mnuDesignDel.Name = "menuDgvDataDesign_mnuDesignDel";
            this.menuDgvDataDesign_mnuDesignDel.Text = "削除(&D)";
            this.menuDgvDataDesign_mnuDesignDel.Click += new System.EventHandler(this.menuDgvDataDesign_mnuDesignDel_Click);
            // 
            // menuDgvDataDesign_Separator2
            // 
            this.menuDgvDataDesign_Separator2.Name = "menuDgvDataDesign_Separator2";
            // 
            // menuDgvDataDesign_mnuDesignSave
            // 
            this.menuDgvDataDesign_mnuDesignSave.Image = global::SPD.Properties.Resources.APP_054_デザインの反映;
            this.menuDgvDataDesign_mnuDesignSave.Name = "menuDgvDataDesign_mnuDesignSave";
            this.menuDgvDataDesign_mnuDesignSave.Text = "デザインの反映";
            this.menuDgvDataDesign_mnuDesignSave.Click += new System.EventHandler(this.menuDgvDataDesign_mnuDesignSave_Click);
            // 
            // menuDgvDataDesign_Separator3
            // 
            this.menuDgvDataDesign_Separator3.Name = "menuDgvDataDesign_Separator3";
            // 
            // menuDgvDataDesign_mnuAllSelect
            // 
            this.menuDgvDataDesign_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuDgvDataDesign_mnuAllSelect.Name = "menuDgvDataDesign_mnuAllSelect";
            this.menuDgvDataDesign_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuDgvDataDesign_mnuAllSelect.Click += new System.EventHandler(this.menuDgvDataDesign_mnuAllSelect_Click);
            // 
            // menuDgvDataDesign_Separator4
            // 
            this.menuDgvDataDesign_Separator4.Name = "menuDgvDataDesign_Separator4";
            // 
            // menuDgvDataDesign_mnuDesignNewDisp
            // 
            this.menuDgvDataDesign_mnuDesignNewDisp.Image = global::SPD.Properties.Resources.APP_055_最新の状態に更新;
            this.menuDgvDataDesign_mnuDesignNewDisp.Name = "menuDgvDataDesign_mnuDesignNewDisp";
            this.menuDgvDataDesign_mnuDesignNewDisp.Text = "最新の状態に更新";
            this.menuDgvDataDesign_mnuDesignNewDisp.Click += new System.EventHandler(this.menuDgvDataDesign_mnuDesignNewDisp_Click);
            // 
            // menuDgvData
            // 
            this.menuDgvData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDgvData_mnuFilter,
            this.menuDgvData_mnuExecute,
            this.menuDgvData_mnuCancel,
            this.menuDgvData_Separator1,
            this.menuDgvData_mnuCopy,
            this.menuDgvData_mnuCopyInHead,
            this.menuDgvData_mnuCopyNoHead,
            this.menuDgvData_mnuPaste,
            this.menuDgvData_mnuDel,
            this.menuDgvData_Separator2,
            this.menuDgvData_mnuAllSelect,
            this.menuDgvData_Separator3,
            this.menuDgvData_mnuNewDisp});
            this.menuDgvData.Name = "menuDgvData";
            this.menuDgvData.Opening += new System.ComponentModel.CancelEventHandler(this.menuDgvData_Opening);
            // 
            // menuDgvData_mnuFilter
            // 
            this.menuDgvData_mnuFilter.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
            this.menuDgvData_mnuFilter.Name = "menuDgvData_mnuFilter";
            this.menuDgvData_mnuFilter.Text = "フィルタの表示(&P)";
            this.menuDgvData_mnuFilter.Click += new System.EventHandler(this.menuDgvData_mnuFilter_Click);
            // 
            // menuDgvData_mnuExecute
            // 
            this.menuDgvData_mnuExecute.Image = global::SPD.Properties.Resources.APP_052_フィルタの実行;
            this.menuDgvData_mnuExecute.Name = "menuDgvData_mnuExecute";
            this.menuDgvData_mnuExecute.Text = "フィルタの実行";
            this.menuDgvData_mnuExecute.Click += new System.EventHandler(this.menuDgvData_mnuExecute_Click);
            // 
            // menuDgvData_mnuCancel
            // 
            this.menuDgvData_mnuCancel.Image = global::SPD.Properties.Resources.APP_053_フィルタの解除;
            this.menuDgvData_mnuCancel.Name = "menuDgvData_mnuCancel";
            this.menuDgvData_mnuCancel.Text = "フィルタの解除";
            this.menuDgvData_mnuCancel.Click += new System.EventHandler(this.menuDgvData_mnuCancel_Click);
            // 
            // menuDgvData_Separator1
            // 
            this.menuDgvData_Separator1.Name = "menuDgvData_Separator1";
            // 
            // menuDgvData_mnuCopy
            // 
            this.menuDgvData_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvData_mnuCopy.Name = "menuDgvData_mnuCopy";
            this.menuDgvData_mnuCopy.Text = "コピー(&C)";
            this.menuDgvData_mnuCopy.Click += new System.EventHandler(this.menuDgvData_mnuCopy_Click);
            // 
            // menuDgvData_mnuCopyInHead
            // 
            this.menuDgvData_mnuCopyInHead.Image = global::SPD.Properties.Resources.APP_064_コピー_ヘッダを含む;
            this.menuDgvData_mnuCopyInHead.Name = "menuDgvData_mnuCopyInHead";
            this.menuDgvData_mnuCopyInHead.Text = "コピー(列名あり)";
            this.menuDgvData_mnuCopyInHead.Click += new System.EventHandler(this.menuDgvData_mnuCopyInHead_Click);
            // 
            // menuDgvData_mnuCopyNoHead
            // 
            this.menuDgvData_mnuCopyNoHead.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvData_mnuCopyNoHead.Name = "menuDgvData_mnuCopyNoHead";
            this.menuDgvData_mnuCopyNoHead.Text = "コピー(列名なし)";
            this.menuDgvData_mnuCopyNoHead.Click += new System.EventHandler(this.menuDgvData_mnuCopyNoHead_Click);
            // 
            // menuDgvData_mnuPaste
            // 
            this.menuDgvData_mnuPaste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
            this.menuDgvData_mnuPaste.Name = "menuDgvData_mnuPaste";
            this.menuDgvData_mnuPaste.Text = "貼り付け(&V)";
            this.menuDgvData_mnuPaste.Click += new System.EventHandler(this.menuDgvData_mnuPaste_Click);
            // 
            // menuDgvData_mnuDel
            // 
            this.menuDgvData_mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuDgvData_mnuDel.Name = "menuDgvData_mnuDel";
            this.menuDgvData_mnuDel.Text = "削除(&D)";
            this.menuDgvData_mnuDel.Click += new System.EventHandler(this.menuDgvData_mnuDel_Click);
            // 
            // menuDgvData_Separator2
            // 
            this.menuDgvData_Separator2.Name = "menuDgvData_Separator2";
            // 
            // menuDgvData_mnuAllSelect
            // 
            this.menuDgvData_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuDgvData_mnuAllSelect.Name = "menuDgvData_mnuAllSelect";
            this.menuDgvData_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuDgvData_mnuAllSelect.Click += new System.EventHandler(this.menuDgvData_mnuAllSelect_Click);
            // 
            // menuDgvData_Separator3
            // 
            this.menuDgvData_Separator3.Name = "menuDgvData_Separator3";
            // 
            // menuDgvData_mnuNewDisp
            // 
            this.menuDgvData_mnuNewDisp.Image = global::SPD.Properties.Resources.APP_055_最新の状態に更新;
            this.menuDgvData_mnuNewDisp.Name = "menuDgvData_mnuNewDisp";
            this.menuDgvData_mnuNewDisp.Text = "最新の状態に更新";
            this.menuDgvData_mnuNewDisp.Click += new System.EventHandler(this.menuDgvData_mnuNewDisp_Click);
            // 
            // menuDgvCondition
            // 
            this.menuDgvCondition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDgvCondition_mnuFilter,
            this.menuDgvCondition_mnuExecute,
            this.menuDgvCondition_mnuCancel,
            this.menuDgvCondition_Separator1,
            this.menuDgvCondition_mnuCopy,
            this.menuDgvCondition_mnuCopyInHead,
            this.menuDgvCondition_mnuCopyNoHead,
            this.menuDgvCondition_mnuDel,
            this.menuDgvCondition_Separator2,
            this.menuDgvCondition_mnuAllSelect,
            this.menuDgvCondition_Separator3,
            this.menuDgvCondition_mnuNewDisp});
            this.menuDgvCondition.Name = "menuDgvCondition";
            this.menuDgvCondition.Opening += new System.ComponentModel.CancelEventHandler(this.menuDgvCondition_Opening);
            // 
            // menuDgvCondition_mnuFilter
            // 
            this.menuDgvCondition_mnuFilter.Image = global::SPD.Properties.Resources.APP_050_フィルタの表示;
            this.menuDgvCondition_mnuFilter.Name = "menuDgvCondition_mnuFilter";
            this.menuDgvCondition_mnuFilter.Text = "フィルタの表示(&P)";
            this.menuDgvCondition_mnuFilter.Click += new System.EventHandler(this.menuDgvCondition_mnuFilter_Click);
            // 
            // menuDgvCondition_mnuExecute
            // 
            this.menuDgvCondition_mnuExecute.Image = global::SPD.Properties.Resources.APP_052_フィルタの実行;
            this.menuDgvCondition_mnuExecute.Name = "menuDgvCondition_mnuExecute";
            this.menuDgvCondition_mnuExecute.Text = "フィルタの実行";
            this.menuDgvCondition_mnuExecute.Click += new System.EventHandler(this.menuDgvCondition_mnuExecute_Click);
            // 
            // menuDgvCondition_mnuCancel
            // 
            this.menuDgvCondition_mnuCancel.Image = global::SPD.Properties.Resources.APP_053_フィルタの解除;
            this.menuDgvCondition_mnuCancel.Name = "menuDgvCondition_mnuCancel";
            this.menuDgvCondition_mnuCancel.Text = "フィルタの解除";
            this.menuDgvCondition_mnuCancel.Click += new System.EventHandler(this.menuDgvCondition_mnuCancel_Click);
            // 
            // menuDgvCondition_Separator1
            // 
            this.menuDgvCondition_Separator1.Name = "menuDgvCondition_Separator1";
            // 
            // menuDgvCondition_mnuCopy
            // 
            this.menuDgvCondition_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvCondition_mnuCopy.Name = "menuDgvCondition_mnuCopy";
            this.menuDgvCondition_mnuCopy.Text = "コピー(&C)";
            this.menuDgvCondition_mnuCopy.Click += new System.EventHandler(this.menuDgvCondition_mnuCopy_Click);
            // 
            // menuDgvCondition_mnuCopyInHead
            // 
            this.menuDgvCondition_mnuCopyInHead.Image = global::SPD.Properties.Resources.APP_064_コピー_ヘッダを含む;
            this.menuDgvCondition_mnuCopyInHead.Name = "menuDgvCondition_mnuCopyInHead";
            this.menuDgvCondition_mnuCopyInHead.Text = "コピー(列名あり)";
            this.menuDgvCondition_mnuCopyInHead.Click += new System.EventHandler(this.menuDgvCondition_mnuCopyInHead_Click);
            // 
            // menuDgvCondition_mnuCopyNoHead
            // 
            this.menuDgvCondition_mnuCopyNoHead.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuDgvCondition_mnuCopyNoHead.Name = "menuDgvCondition_mnuCopyNoHead";
            this.menuDgvCondition_mnuCopyNoHead.Text = "コピー(列名なし)";
            this.menuDgvCondition_mnuCopyNoHead.Click += new System.EventHandler(this.menuDgvCondition_mnuCopyNoHead_Click);
            // 
            // menuDgvCondition_mnuDel
            // 
            this.menuDgvCondition_mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuDgvCondition_mnuDel.Name = "menuDgvCondition_mnuDel";
            this.menuDgvCondition_mnuDel.Text = "削除(&D)";
            this.menuDgvCondition_mnuDel.Click += new System.EventHandler(this.menuDgvCondition_mnuDel_Click);
            // 
            // menuDgvCondition_Separator2
            // 
            this.menuDgvCondition_Separator2.Name = "menuDgvCondition_Separator2";
            // 
            // menuDgvCondition_mnuAllSelect
            // 
            this.menuDgvCondition_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuDgvCondition_mnuAllSelect.Name = "menuDgvCondition_mnuAllSelect";
            this.menuDgvCondition_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuDgvCondition_mnuAllSelect.Click += new System.EventHandler(this.menuDgvCondition_mnuAllSelect_Click);
            // 
            // menuDgvCondition_Separator3
            // 
            this.menuDgvCondition_Separator3.Name = "menuDgvCondition_Separator3";
            // 
            // menuDgvCondition_mnuNewDisp
            // 
            this.menuDgvCondition_mnuNewDisp.Image = global::SPD.Properties.Resources.APP_055_最新の状態に更新;
            this.menuDgvCondition_mnuNewDisp.Name = "menuDgvCondition_mnuNewDisp";
            this.menuDgvCondition_mnuNewDisp.Text = "最新の状態に更新";
            this.menuDgvCondition_mnuNewDisp.Click += new System.EventHandler(this.menuDgvCondition_mnuNewDisp_Click);
            // 
            // menuTxtResult
            // 
            this.menuTxtResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTxtResult_mnuCopy,
            this.menuTxtResult_Separator1,
            this.menuTxtResult_mnuAllSelect});
            this.menuTxtResult.Name = "menuTxtResult";
            this.menuTxtResult.Opening += new System.ComponentModel.CancelEventHandler(this.menuTxtResult_Opening);
            // 
            // menuTxtResult_mnuCopy
            // 
            this.menuTxtResult_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuTxtResult_mnuCopy.Name = "menuTxtResult_mnuCopy";
            this.menuTxtResult_mnuCopy.Text = "コピー(&C)";
            this.menuTxtResult_mnuCopy.Click += new System.EventHandler(this.menuTxtResult_mnuCopy_Click);
            // 
            // menuTxtResult_Separator1
            // 
            this.menuTxtResult_Separator1.Name = "menuTxtResult_Separator1";
            // 
            // menuTxtResult_mnuAllSelect
            // 
            this.menuTxtResult_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuTxtResult_mnuAllSelect.Name = "menuTxtResult_mnuAllSelect";
            this.menuTxtResult_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuTxtResult_mnuAllSelect.Click += new System.EventHandler(this.menuTxtResult_mnuAllSelect_Click);
            // 
            // menuTxtTableName
            // 
            this.menuTxtTableName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTxtTableName_mnuCut,
            this.menuTxtTableName_mnuCopy,
            this.menuTxtTableName_mnuPaste,
            this.menuTxtTableName_mnuDel,
            this.menuTxtTableName_Separator1,
            this.menuTxtTableName_mnuAllSelect});
            this.menuTxtTableName.Name = "menuTxtTableName";
            this.menuTxtTableName.Opening += new System.ComponentModel.CancelEventHandler(this.menuTxtTableName_Opening);
            // 
            // menuTxtTableName_mnuCut
            // 
            this.menuTxtTableName_mnuCut.Image = global::SPD.Properties.Resources.APP_005_切り取り;
            this.menuTxtTableName_mnuCut.Name = "menuTxtTableName_mnuCut";
            this.menuTxtTableName_mnuCut.Text = "切り取り(&T)";
            this.menuTxtTableName_mnuCut.Click += new System.EventHandler(this.menuTxtTableName_mnuCut_Click);
            // 
            // menuTxtTableName_mnuCopy
            // 
            this.menuTxtTableName_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuTxtTableName_mnuCopy.Name = "menuTxtTableName_mnuCopy";
            this.menuTxtTableName_mnuCopy.Text = "コピー(&C)";
            this.menuTxtTableName_mnuCopy.Click += new System.EventHandler(this.menuTxtTableName_mnuCopy_Click);
            // 
            // menuTxtTableName_mnuPaste
            // 
            this.menuTxtTableName_mnuPaste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
            this.menuTxtTableName_mnuPaste.Name = "menuTxtTableName_mnuPaste";
            this.menuTxtTableName_mnuPaste.Text = "貼り付け(&V)";
            this.menuTxtTableName_mnuPaste.Click += new System.EventHandler(this.menuTxtTableName_mnuPaste_Click);
            // 
            // menuTxtTableName_mnuDel
            // 
            this.menuTxtTableName_mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuTxtTableName_mnuDel.Name = "menuTxtTableName_mnuDel";
            this.menuTxtTableName_mnuDel.Text = "削除(&D)";
            this.menuTxtTableName_mnuDel.Click += new System.EventHandler(this.menuTxtTableName_mnuDel_Click);
            // 
            // menuTxtTableName_Separator1
            // 
            this.menuTxtTableName_Separator1.Name = "menuTxtTableName_Separator1";
            // 
            // menuTxtTableName_mnuAllSelect
            // 
            this.menuTxtTableName_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuTxtTableName_mnuAllSelect.Name = "menuTxtTableName_mnuAllSelect";
            this.menuTxtTableName_mnuAllSelect.Text = "すべて選択(&A)";
            this.menuTxtTableName_mnuAllSelect.Click += new System.EventHandler(this.menuTxtTableName_mnuAllSelect_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStripContainer1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.menuTxtTableName.ResumeLayout(false);
            this.menuTxtResult.ResumeLayout(false);
            this.menuDgvCondition.ResumeLayout(false);
            this.menuDgvData.ResumeLayout(false);
            this.menuDgvDataDesign.ResumeLayout(false);
            this.menuNoRightClickMenu.ResumeLayout(false);
            this.menuDgvDataResult.ResumeLayout(false);
            this.menuTabMain.ResumeLayout(false);
            this.menuNtEditorQuery.ResumeLayout(false);
            this.menuTreeView.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SPD
{
    public partial class frmOption
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var treeNode1 = new System.Windows.Forms.TreeNode("テーブルデータ");
            var treeNode2 = new System.Windows.Forms.TreeNode("テーブルデザイン");
            var treeNode3 = new System.Windows.Forms.TreeNode("エディタ");
            var treeNode4 = new System.Windows.Forms.TreeNode("クエリ整形");
            var treeNode5 = new System.Windows.Forms.TreeNode("実行");
            var treeNode6 = new System.Windows.Forms.TreeNode("クエリ", new[] { treeNode3, treeNode4, treeNode5 });
            var treeNode7 = new System.Windows.Forms.TreeNode("SQL結果");
            var treeNode8 = new System.Windows.Forms.TreeNode("コントロール全般", new[] { treeNode1, treeNode2, treeNode6, treeNode7 });
            var treeNode9 = new System.Windows.Forms.TreeNode("関連付け");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOption));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tvOption = new System.Windows.Forms.TreeView();
            this.grpOptControl_TableData = new System.Windows.Forms.GroupBox();
            this.DataGrid_groupConfirmationMessage = new System.Windows.Forms.GroupBox();
            this.TableData_chkAutoIncrement = new System.Windows.Forms.CheckBox();
            this.DataGrid_groupForcus = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TableData_chkEnterRightMove = new System.Windows.Forms.CheckBox();
            this.DataGrid_groupFont = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.TableData_ddlFontSize = new System.Windows.Forms.NumericUpDown();
            this.TableData_ddlFontName = new System.Windows.Forms.ComboBox();
            this.grpOptControl_QueryEditor = new System.Windows.Forms.GroupBox();
            this.QueryEditor_edtPreview = new NtCom.NtControl.NtEditor.NtEditorControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.QueryEditor_rdoNewLineCdLf = new System.Windows.Forms.RadioButton();
            this.QueryEditor_rdoNewLineCdCr = new System.Windows.Forms.RadioButton();
            this.QueryEditor_rdoNewLineCdCrLf = new System.Windows.Forms.RadioButton();
            this.groupAll = new System.Windows.Forms.GroupBox();
            this.QueryEditor_chkSpaceZen = new System.Windows.Forms.CheckBox();
            this.QueryEditor_chkTabDisp = new System.Windows.Forms.CheckBox();
            this.QueryEditor_chkEofDisp = new System.Windows.Forms.CheckBox();
            this.QueryEditor_chkRowNumber = new System.Windows.Forms.CheckBox();
            this.QueryEditor_chkRuler = new System.Windows.Forms.CheckBox();
            this.QueryEditor_chkSpaceHan = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.QueryEditor_nudTabNum = new System.Windows.Forms.NumericUpDown();
            this.QueryEditor_rdoTabNumInput = new System.Windows.Forms.RadioButton();
            this.QueryEditor_rdoTabNum8 = new System.Windows.Forms.RadioButton();
            this.QueryEditor_rdoTabNum4 = new System.Windows.Forms.RadioButton();
            this.QueryEditor_rdoTabNum2 = new System.Windows.Forms.RadioButton();
            this.groupFont = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.QueryEditor_ddlFontSize = new System.Windows.Forms.NumericUpDown();
            this.QueryEditor_ddlFontName = new System.Windows.Forms.ComboBox();
            this.groupColor = new System.Windows.Forms.GroupBox();
            this.QueryEditor_lblForeColor = new System.Windows.Forms.Label();
            this.QueryEditor_lblBackColor = new System.Windows.Forms.Label();
            this.QueryEditor_btnForeColor = new System.Windows.Forms.Button();
            this.QueryEditor_btnBackColor = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpReservedWordSetting = new System.Windows.Forms.GroupBox();
            this.QueryEditor_btnClrInitialization = new System.Windows.Forms.Button();
            this.QueryEditor_pnlDispArea = new System.Windows.Forms.Panel();
            this.QueryEditor_btnInitialization = new System.Windows.Forms.Button();
            this.QueryEditor_btnUserSettingDel = new System.Windows.Forms.Button();
            this.QueryEditor_chkUseSetting = new System.Windows.Forms.CheckBox();
            this.QueryEditor_btnUserSetting = new System.Windows.Forms.Button();
            this.QueryEditor_dgvSetting = new System.Windows.Forms.DataGridView();
            this.grpOptControl_TableDesign = new System.Windows.Forms.GroupBox();
            this.TableDesign_groupForcus = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TableDesign_chkEnterRightMove = new System.Windows.Forms.CheckBox();
            this.TableDesign_groupFont = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TableDesign_ddlFontSize = new System.Windows.Forms.NumericUpDown();
            this.TableDesign_ddlFontName = new System.Windows.Forms.ComboBox();
            this.grpOptControl_SQLResult = new System.Windows.Forms.GroupBox();
            this.tabSQLResult = new System.Windows.Forms.TabControl();
            this.tpDataGrid = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SQLResult_Result_chkEnterRightMove = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.SQLResult_Result_ddlFontSize = new System.Windows.Forms.NumericUpDown();
            this.SQLResult_Result_ddlFontName = new System.Windows.Forms.ComboBox();
            this.tpMessage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.SQLResult_Message_ddlFontSize = new System.Windows.Forms.NumericUpDown();
            this.SQLResult_Message_ddlFontName = new System.Windows.Forms.ComboBox();
            this.grpOptControl_QueryExecute = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.QueryExecute_chkSessionConnect = new System.Windows.Forms.CheckBox();
            this.grpOptControl_SQLIndent = new System.Windows.Forms.GroupBox();
            this.SQLIndent_edtPreview = new NtCom.NtControl.NtEditor.NtEditorControl();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.SQLIndent_NoReservedConvStringLower = new System.Windows.Forms.RadioButton();
            this.SQLIndent_NoReservedConvStringUpper = new System.Windows.Forms.RadioButton();
            this.SQLIndent_NoReservedConvStringTopUpper = new System.Windows.Forms.RadioButton();
            this.SQLIndent_NoReservedConvStringNo = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.SQLIndent_ReservedConvStringLower = new System.Windows.Forms.RadioButton();
            this.SQLIndent_ReservedConvStringUpper = new System.Windows.Forms.RadioButton();
            this.SQLIndent_ReservedConvStringTopUpper = new System.Windows.Forms.RadioButton();
            this.SQLIndent_ReservedConvStringNo = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.SQLIndent_nudIndentStringSpace = new System.Windows.Forms.NumericUpDown();
            this.SQLIndent_rdoIndentStringSpaceInput = new System.Windows.Forms.RadioButton();
            this.SQLIndent_rdoIndentStringSpace4 = new System.Windows.Forms.RadioButton();
            this.SQLIndent_rdoIndentStringTab = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SQLIndent_rdoCommaPosAfter = new System.Windows.Forms.RadioButton();
            this.SQLIndent_rdoCommaPosBefore = new System.Windows.Forms.RadioButton();
            this.grpOptControl_FileExtension = new System.Windows.Forms.GroupBox();
            this.btnFileExtensionCls = new System.Windows.Forms.Button();
            this.btnFileExtensionSet = new System.Windows.Forms.Button();
            this.grpOptControl_TableData.SuspendLayout();
            this.DataGrid_groupConfirmationMessage.SuspendLayout();
            this.DataGrid_groupForcus.SuspendLayout();
            this.DataGrid_groupFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableData_ddlFontSize)).BeginInit();
            this.grpOptControl_QueryEditor.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupAll.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_nudTabNum)).BeginInit();
            this.groupFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_ddlFontSize)).BeginInit();
            this.groupColor.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpReservedWordSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_dgvSetting)).BeginInit();
            this.grpOptControl_TableDesign.SuspendLayout();
            this.TableDesign_groupForcus.SuspendLayout();
            this.TableDesign_groupFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableDesign_ddlFontSize)).BeginInit();
            this.grpOptControl_SQLResult.SuspendLayout();
            this.tabSQLResult.SuspendLayout();
            this.tpDataGrid.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLResult_Result_ddlFontSize)).BeginInit();
            this.tpMessage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLResult_Message_ddlFontSize)).BeginInit();
            this.grpOptControl_QueryExecute.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.grpOptControl_SQLIndent.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLIndent_nudIndentStringSpace)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.grpOptControl_FileExtension.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(613, 598);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 26);
            this.btnOK.TabIndex = 100;
            this.btnOK.Text = "OK(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(715, 598);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 26);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "CANCEL(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tvOption
            // 
            this.tvOption.HideSelection = false;
            this.tvOption.Location = new System.Drawing.Point(12, 12);
            this.tvOption.Name = "tvOption";
            treeNode1.Name = "OptControl_TableData";
            treeNode1.Text = "テーブルデータ";
            treeNode2.Name = "OptControl_TableDesign";
            treeNode2.Text = "テーブルデザイン";
            treeNode3.Name = "OptControl_QueryEditor";
            treeNode3.Text = "エディタ";
            treeNode4.Name = "OptControl_SQLIndent";
            treeNode4.Text = "クエリ整形";
            treeNode5.Name = "OptControl_QueryExecute";
            treeNode5.Text = "実行";
            treeNode6.Name = "OptControl_Query";
            treeNode6.Text = "クエリ";
            treeNode7.Name = "OptControl_SQLResult";
            treeNode7.Text = "SQL結果";
            treeNode8.Name = "OptControl";
            treeNode8.Text = "コントロール全般";
            treeNode9.Name = "OptControl_FileExtension";
            treeNode9.Text = "関連付け";
            this.tvOption.Nodes.AddRange(new[] { treeNode8, treeNode9 });
            this.tvOption.Size = new System.Drawing.Size(234, 580);
            this.tvOption.TabIndex = 0;
            this.tvOption.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // grpOptControl_TableData
            // 
            this.grpOptControl_TableData.Controls.Add(this.DataGrid_groupConfirmationMessage);
            this.grpOptControl_TableData.Controls.Add(this.DataGrid_groupForcus);
            this.grpOptControl_TableData.Controls.Add(this.DataGrid_groupFont);
            this.grpOptControl_TableData.Location = new System.Drawing.Point(511, 12);
            this.grpOptControl_TableData.Name = "grpOptControl_TableData";
            this.grpOptControl_TableData.Size = new System.Drawing.Size(411, 456);
            this.grpOptControl_TableData.TabIndex = 2;
            this.grpOptControl_TableData.TabStop = false;
            this.grpOptControl_TableData.Text = "テーブルデータ";
            // 
            // DataGrid_groupConfirmationMessage
            // 
            this.DataGrid_groupConfirmationMessage.Controls.Add(this.TableData_chkAutoIncrement);
            this.DataGrid_groupConfirmationMessage.Location = new System.Drawing.Point(6, 203);
            this.DataGrid_groupConfirmationMessage.Name = "DataGrid_groupConfirmationMessage";
            this.DataGrid_groupConfirmationMessage.Size = new System.Drawing.Size(324, 53);
            this.DataGrid_groupConfirmationMessage.TabIndex = 3;
            this.DataGrid_groupConfirmationMessage.TabStop = false;
            this.DataGrid_groupConfirmationMessage.Text = "確認メッセージ";
            // 
            // TableData_chkAutoIncrement
            // 
            this.TableData_chkAutoIncrement.AutoSize = true;
            this.TableData_chkAutoIncrement.Location = new System.Drawing.Point(12, 22);
            this.TableData_chkAutoIncrement.Name = "TableData_chkAutoIncrement";
            this.TableData_chkAutoIncrement.Size = new System.Drawing.Size(290, 16);
            this.TableData_chkAutoIncrement.TabIndex = 4;
            this.TableData_chkAutoIncrement.Text = "オートインクリメント型存在時に確認メッセージを表示";
            this.TableData_chkAutoIncrement.UseVisualStyleBackColor = true;
            // 
            // DataGrid_groupForcus
            // 
            this.DataGrid_groupForcus.Controls.Add(this.label1);
            this.DataGrid_groupForcus.Controls.Add(this.TableData_chkEnterRightMove);
            this.DataGrid_groupForcus.Location = new System.Drawing.Point(6, 22);
            this.DataGrid_groupForcus.Name = "DataGrid_groupForcus";
            this.DataGrid_groupForcus.Size = new System.Drawing.Size(324, 89);
            this.DataGrid_groupForcus.TabIndex = 1;
            this.DataGrid_groupForcus.TabStop = false;
            this.DataGrid_groupForcus.Text = "フォーカス";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(291, 36);
            this.label1.TabIndex = 3;
            this.label1.Text = "※表でEnterキーを押下した場合移動方法を変更します。\r\n   チェックON：右移動\r\n   チェックOFF：下移動";
            // 
            // TableData_chkEnterRightMove
            // 
            this.TableData_chkEnterRightMove.AutoSize = true;
            this.TableData_chkEnterRightMove.Location = new System.Drawing.Point(12, 22);
            this.TableData_chkEnterRightMove.Name = "TableData_chkEnterRightMove";
            this.TableData_chkEnterRightMove.Size = new System.Drawing.Size(156, 16);
            this.TableData_chkEnterRightMove.TabIndex = 1;
            this.TableData_chkEnterRightMove.Text = "フォーカスを右移動にする";
            this.TableData_chkEnterRightMove.UseVisualStyleBackColor = true;
            // 
            // DataGrid_groupFont
            // 
            this.DataGrid_groupFont.Controls.Add(this.label5);
            this.DataGrid_groupFont.Controls.Add(this.label6);
            this.DataGrid_groupFont.Controls.Add(this.TableData_ddlFontSize);
            this.DataGrid_groupFont.Controls.Add(this.TableData_ddlFontName);
            this.DataGrid_groupFont.Location = new System.Drawing.Point(6, 117);
            this.DataGrid_groupFont.Name = "DataGrid_groupFont";
            this.DataGrid_groupFont.Size = new System.Drawing.Size(324, 80);
            this.DataGrid_groupFont.TabIndex = 2;
            this.DataGrid_groupFont.TabStop = false;
            this.DataGrid_groupFont.Text = "フォント";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "フォントサイズ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "フォント名";
            // 
            // TableData_ddlFontSize
            // 
            this.TableData_ddlFontSize.Location = new System.Drawing.Point(88, 44);
            this.TableData_ddlFontSize.Maximum = new decimal(new[] { 1000, 0, 0, 0 });
            this.TableData_ddlFontSize.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.TableData_ddlFontSize.Name = "TableData_ddlFontSize";
            this.TableData_ddlFontSize.Size = new System.Drawing.Size(67, 23);
            this.TableData_ddlFontSize.TabIndex = 3;
            this.TableData_ddlFontSize.Value = new decimal(new[] { 6, 0, 0, 0 });
            // 
            // TableData_ddlFontName
            // 
            this.TableData_ddlFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TableData_ddlFontName.Location = new System.Drawing.Point(88, 18);
            this.TableData_ddlFontName.Name = "TableData_ddlFontName";
            this.TableData_ddlFontName.Size = new System.Drawing.Size(212, 20);
            this.TableData_ddlFontName.TabIndex = 2;
            // 
            // grpOptControl_QueryEditor
            // 
            this.grpOptControl_QueryEditor.Controls.Add(this.QueryEditor_edtPreview);
            this.grpOptControl_QueryEditor.Controls.Add(this.tabControl1);
            this.grpOptControl_QueryEditor.Location = new System.Drawing.Point(23, 610);
            this.grpOptControl_QueryEditor.Name = "grpOptControl_QueryEditor";
            this.grpOptControl_QueryEditor.Size = new System.Drawing.Size(555, 580);
            this.grpOptControl_QueryEditor.TabIndex = 1;
            this.grpOptControl_QueryEditor.TabStop = false;
            this.grpOptControl_QueryEditor.Text = "クエリエディタ";
            // 
            // QueryEditor_edtPreview
            // 
            this.QueryEditor_edtPreview.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.QueryEditor_edtPreview.DrawingOption = ((NtCom.NtControl.NtEditor.DrawingOption)((((NtCom.NtControl.NtEditor.DrawingOption.ForeColor | NtCom.NtControl.NtEditor.DrawingOption.BackColor) | NtCom.NtControl.NtEditor.DrawingOption.ShowsSpace) | NtCom.NtControl.NtEditor.DrawingOption.ShowsEndOfFile)));
            this.QueryEditor_edtPreview.FirstVisibleLine = 0;
            this.QueryEditor_edtPreview.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.QueryEditor_edtPreview.HighlightsCurrentLine = false;
            this.QueryEditor_edtPreview.IsReadOnly = true;
            this.QueryEditor_edtPreview.Location = new System.Drawing.Point(6, 325);
            this.QueryEditor_edtPreview.Name = "QueryEditor_edtPreview";
            this.QueryEditor_edtPreview.ScrollsBeyondLastLine = false;
            this.QueryEditor_edtPreview.ShowsDirtBar = false;
            this.QueryEditor_edtPreview.ShowsHScrollBar = false;
            this.QueryEditor_edtPreview.ShowsVScrollBar = false;
            this.QueryEditor_edtPreview.Size = new System.Drawing.Size(543, 250);
            this.QueryEditor_edtPreview.TabIndex = 5;
            this.QueryEditor_edtPreview.TabStop = false;
            this.QueryEditor_edtPreview.ViewWidth = 4126;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(6, 22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(543, 303);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox11);
            this.tabPage1.Controls.Add(this.groupAll);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupFont);
            this.tabPage1.Controls.Add(this.groupColor);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(535, 278);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "全般";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.QueryEditor_rdoNewLineCdLf);
            this.groupBox11.Controls.Add(this.QueryEditor_rdoNewLineCdCr);
            this.groupBox11.Controls.Add(this.QueryEditor_rdoNewLineCdCrLf);
            this.groupBox11.Location = new System.Drawing.Point(210, 204);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(317, 50);
            this.groupBox11.TabIndex = 6;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "改行コード";
            // 
            // QueryEditor_rdoNewLineCdLf
            // 
            this.QueryEditor_rdoNewLineCdLf.AutoSize = true;
            this.QueryEditor_rdoNewLineCdLf.Location = new System.Drawing.Point(122, 22);
            this.QueryEditor_rdoNewLineCdLf.Name = "QueryEditor_rdoNewLineCdLf";
            this.QueryEditor_rdoNewLineCdLf.Size = new System.Drawing.Size(33, 16);
            this.QueryEditor_rdoNewLineCdLf.TabIndex = 2;
            this.QueryEditor_rdoNewLineCdLf.TabStop = true;
            this.QueryEditor_rdoNewLineCdLf.Text = "Lf";
            this.QueryEditor_rdoNewLineCdLf.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoNewLineCdLf.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoNewLineCd_CheckedChanged);
            // 
            // QueryEditor_rdoNewLineCdCr
            // 
            this.QueryEditor_rdoNewLineCdCr.AutoSize = true;
            this.QueryEditor_rdoNewLineCdCr.Location = new System.Drawing.Point(67, 22);
            this.QueryEditor_rdoNewLineCdCr.Name = "QueryEditor_rdoNewLineCdCr";
            this.QueryEditor_rdoNewLineCdCr.Size = new System.Drawing.Size(35, 16);
            this.QueryEditor_rdoNewLineCdCr.TabIndex = 1;
            this.QueryEditor_rdoNewLineCdCr.TabStop = true;
            this.QueryEditor_rdoNewLineCdCr.Text = "Cr";
            this.QueryEditor_rdoNewLineCdCr.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoNewLineCdCr.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoNewLineCd_CheckedChanged);
            // 
            // QueryEditor_rdoNewLineCdCrLf
            // 
            this.QueryEditor_rdoNewLineCdCrLf.AutoSize = true;
            this.QueryEditor_rdoNewLineCdCrLf.Location = new System.Drawing.Point(12, 22);
            this.QueryEditor_rdoNewLineCdCrLf.Name = "QueryEditor_rdoNewLineCdCrLf";
            this.QueryEditor_rdoNewLineCdCrLf.Size = new System.Drawing.Size(45, 16);
            this.QueryEditor_rdoNewLineCdCrLf.TabIndex = 0;
            this.QueryEditor_rdoNewLineCdCrLf.TabStop = true;
            this.QueryEditor_rdoNewLineCdCrLf.Text = "CrLf";
            this.QueryEditor_rdoNewLineCdCrLf.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoNewLineCdCrLf.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoNewLineCd_CheckedChanged);
            // 
            // groupAll
            // 
            this.groupAll.Controls.Add(this.QueryEditor_chkSpaceZen);
            this.groupAll.Controls.Add(this.QueryEditor_chkTabDisp);
            this.groupAll.Controls.Add(this.QueryEditor_chkEofDisp);
            this.groupAll.Controls.Add(this.QueryEditor_chkRowNumber);
            this.groupAll.Controls.Add(this.QueryEditor_chkRuler);
            this.groupAll.Controls.Add(this.QueryEditor_chkSpaceHan);
            this.groupAll.Location = new System.Drawing.Point(6, 6);
            this.groupAll.Name = "groupAll";
            this.groupAll.Size = new System.Drawing.Size(180, 248);
            this.groupAll.TabIndex = 0;
            this.groupAll.TabStop = false;
            this.groupAll.Text = "全般";
            // 
            // QueryEditor_chkSpaceZen
            // 
            this.QueryEditor_chkSpaceZen.AutoSize = true;
            this.QueryEditor_chkSpaceZen.Location = new System.Drawing.Point(29, 86);
            this.QueryEditor_chkSpaceZen.Name = "QueryEditor_chkSpaceZen";
            this.QueryEditor_chkSpaceZen.Size = new System.Drawing.Size(117, 16);
            this.QueryEditor_chkSpaceZen.TabIndex = 3;
            this.QueryEditor_chkSpaceZen.Text = "全角スペース表示";
            this.QueryEditor_chkSpaceZen.UseVisualStyleBackColor = true;
            this.QueryEditor_chkSpaceZen.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // QueryEditor_chkTabDisp
            // 
            this.QueryEditor_chkTabDisp.AutoSize = true;
            this.QueryEditor_chkTabDisp.Location = new System.Drawing.Point(29, 108);
            this.QueryEditor_chkTabDisp.Name = "QueryEditor_chkTabDisp";
            this.QueryEditor_chkTabDisp.Size = new System.Drawing.Size(68, 16);
            this.QueryEditor_chkTabDisp.TabIndex = 4;
            this.QueryEditor_chkTabDisp.Text = "タブ表示";
            this.QueryEditor_chkTabDisp.UseVisualStyleBackColor = true;
            this.QueryEditor_chkTabDisp.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // QueryEditor_chkEofDisp
            // 
            this.QueryEditor_chkEofDisp.AutoSize = true;
            this.QueryEditor_chkEofDisp.Location = new System.Drawing.Point(29, 130);
            this.QueryEditor_chkEofDisp.Name = "QueryEditor_chkEofDisp";
            this.QueryEditor_chkEofDisp.Size = new System.Drawing.Size(70, 16);
            this.QueryEditor_chkEofDisp.TabIndex = 5;
            this.QueryEditor_chkEofDisp.Text = "EOF表示";
            this.QueryEditor_chkEofDisp.UseVisualStyleBackColor = true;
            this.QueryEditor_chkEofDisp.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // QueryEditor_chkRowNumber
            // 
            this.QueryEditor_chkRowNumber.AutoSize = true;
            this.QueryEditor_chkRowNumber.Location = new System.Drawing.Point(29, 20);
            this.QueryEditor_chkRowNumber.Name = "QueryEditor_chkRowNumber";
            this.QueryEditor_chkRowNumber.Size = new System.Drawing.Size(84, 16);
            this.QueryEditor_chkRowNumber.TabIndex = 0;
            this.QueryEditor_chkRowNumber.Text = "行番号表示";
            this.QueryEditor_chkRowNumber.UseVisualStyleBackColor = true;
            this.QueryEditor_chkRowNumber.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // QueryEditor_chkRuler
            // 
            this.QueryEditor_chkRuler.AutoSize = true;
            this.QueryEditor_chkRuler.Location = new System.Drawing.Point(29, 42);
            this.QueryEditor_chkRuler.Name = "QueryEditor_chkRuler";
            this.QueryEditor_chkRuler.Size = new System.Drawing.Size(94, 16);
            this.QueryEditor_chkRuler.TabIndex = 1;
            this.QueryEditor_chkRuler.Text = "ルーラー表示";
            this.QueryEditor_chkRuler.UseVisualStyleBackColor = true;
            this.QueryEditor_chkRuler.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // QueryEditor_chkSpaceHan
            // 
            this.QueryEditor_chkSpaceHan.AutoSize = true;
            this.QueryEditor_chkSpaceHan.Location = new System.Drawing.Point(29, 64);
            this.QueryEditor_chkSpaceHan.Name = "QueryEditor_chkSpaceHan";
            this.QueryEditor_chkSpaceHan.Size = new System.Drawing.Size(117, 16);
            this.QueryEditor_chkSpaceHan.TabIndex = 2;
            this.QueryEditor_chkSpaceHan.Text = "半角スペース表示";
            this.QueryEditor_chkSpaceHan.UseVisualStyleBackColor = true;
            this.QueryEditor_chkSpaceHan.CheckedChanged += new System.EventHandler(this.QueryEditor_chk_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.QueryEditor_nudTabNum);
            this.groupBox1.Controls.Add(this.QueryEditor_rdoTabNumInput);
            this.groupBox1.Controls.Add(this.QueryEditor_rdoTabNum8);
            this.groupBox1.Controls.Add(this.QueryEditor_rdoTabNum4);
            this.groupBox1.Controls.Add(this.QueryEditor_rdoTabNum2);
            this.groupBox1.Location = new System.Drawing.Point(210, 148);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(317, 50);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "タブの文字数";
            // 
            // QueryEditor_nudTabNum
            // 
            this.QueryEditor_nudTabNum.Location = new System.Drawing.Point(170, 18);
            this.QueryEditor_nudTabNum.Maximum = new decimal(new[] { 64, 0, 0, 0 });
            this.QueryEditor_nudTabNum.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.QueryEditor_nudTabNum.Name = "QueryEditor_nudTabNum";
            this.QueryEditor_nudTabNum.Size = new System.Drawing.Size(40, 23);
            this.QueryEditor_nudTabNum.TabIndex = 4;
            this.QueryEditor_nudTabNum.Value = new decimal(new[] { 16, 0, 0, 0 });
            this.QueryEditor_nudTabNum.ValueChanged += new System.EventHandler(this.QueryEditor_nudTabNum_ValueChanged);
            // 
            // QueryEditor_rdoTabNumInput
            // 
            this.QueryEditor_rdoTabNumInput.AutoSize = true;
            this.QueryEditor_rdoTabNumInput.Location = new System.Drawing.Point(117, 22);
            this.QueryEditor_rdoTabNumInput.Name = "QueryEditor_rdoTabNumInput";
            this.QueryEditor_rdoTabNumInput.Size = new System.Drawing.Size(47, 16);
            this.QueryEditor_rdoTabNumInput.TabIndex = 3;
            this.QueryEditor_rdoTabNumInput.TabStop = true;
            this.QueryEditor_rdoTabNumInput.Text = "指定";
            this.QueryEditor_rdoTabNumInput.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoTabNumInput.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoTabNum_CheckedChanged);
            // 
            // QueryEditor_rdoTabNum8
            // 
            this.QueryEditor_rdoTabNum8.AutoSize = true;
            this.QueryEditor_rdoTabNum8.Location = new System.Drawing.Point(82, 22);
            this.QueryEditor_rdoTabNum8.Name = "QueryEditor_rdoTabNum8";
            this.QueryEditor_rdoTabNum8.Size = new System.Drawing.Size(29, 16);
            this.QueryEditor_rdoTabNum8.TabIndex = 2;
            this.QueryEditor_rdoTabNum8.TabStop = true;
            this.QueryEditor_rdoTabNum8.Text = "8";
            this.QueryEditor_rdoTabNum8.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoTabNum8.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoTabNum_CheckedChanged);
            // 
            // QueryEditor_rdoTabNum4
            // 
            this.QueryEditor_rdoTabNum4.AutoSize = true;
            this.QueryEditor_rdoTabNum4.Location = new System.Drawing.Point(47, 22);
            this.QueryEditor_rdoTabNum4.Name = "QueryEditor_rdoTabNum4";
            this.QueryEditor_rdoTabNum4.Size = new System.Drawing.Size(29, 16);
            this.QueryEditor_rdoTabNum4.TabIndex = 1;
            this.QueryEditor_rdoTabNum4.TabStop = true;
            this.QueryEditor_rdoTabNum4.Text = "4";
            this.QueryEditor_rdoTabNum4.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoTabNum4.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoTabNum_CheckedChanged);
            // 
            // QueryEditor_rdoTabNum2
            // 
            this.QueryEditor_rdoTabNum2.AutoSize = true;
            this.QueryEditor_rdoTabNum2.Location = new System.Drawing.Point(12, 22);
            this.QueryEditor_rdoTabNum2.Name = "QueryEditor_rdoTabNum2";
            this.QueryEditor_rdoTabNum2.Size = new System.Drawing.Size(29, 16);
            this.QueryEditor_rdoTabNum2.TabIndex = 0;
            this.QueryEditor_rdoTabNum2.TabStop = true;
            this.QueryEditor_rdoTabNum2.Text = "2";
            this.QueryEditor_rdoTabNum2.UseVisualStyleBackColor = true;
            this.QueryEditor_rdoTabNum2.CheckedChanged += new System.EventHandler(this.QueryEditor_rdoTabNum_CheckedChanged);
            // 
            // groupFont
            // 
            this.groupFont.Controls.Add(this.label2);
            this.groupFont.Controls.Add(this.label3);
            this.groupFont.Controls.Add(this.QueryEditor_ddlFontSize);
            this.groupFont.Controls.Add(this.QueryEditor_ddlFontName);
            this.groupFont.Location = new System.Drawing.Point(210, 6);
            this.groupFont.Name = "groupFont";
            this.groupFont.Size = new System.Drawing.Size(317, 80);
            this.groupFont.TabIndex = 1;
            this.groupFont.TabStop = false;
            this.groupFont.Text = "フォント";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "フォントサイズ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "フォント名";
            // 
            // QueryEditor_ddlFontSize
            // 
            this.QueryEditor_ddlFontSize.Location = new System.Drawing.Point(88, 44);
            this.QueryEditor_ddlFontSize.Maximum = new decimal(new[] { 1000, 0, 0, 0 });
            this.QueryEditor_ddlFontSize.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.QueryEditor_ddlFontSize.Name = "QueryEditor_ddlFontSize";
            this.QueryEditor_ddlFontSize.Size = new System.Drawing.Size(67, 23);
            this.QueryEditor_ddlFontSize.TabIndex = 3;
            this.QueryEditor_ddlFontSize.Value = new decimal(new[] { 6, 0, 0, 0 });
            this.QueryEditor_ddlFontSize.ValueChanged += new System.EventHandler(this.QueryEditor_ddlFontSize_ValueChanged);
            // 
            // QueryEditor_ddlFontName
            // 
            this.QueryEditor_ddlFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.QueryEditor_ddlFontName.Location = new System.Drawing.Point(88, 18);
            this.QueryEditor_ddlFontName.Name = "QueryEditor_ddlFontName";
            this.QueryEditor_ddlFontName.Size = new System.Drawing.Size(205, 20);
            this.QueryEditor_ddlFontName.TabIndex = 1;
            this.QueryEditor_ddlFontName.SelectedIndexChanged += new System.EventHandler(this.QueryEditor_ddlFontName_SelectedIndexChanged);
            // 
            // groupColor
            // 
            this.groupColor.Controls.Add(this.QueryEditor_lblForeColor);
            this.groupColor.Controls.Add(this.QueryEditor_lblBackColor);
            this.groupColor.Controls.Add(this.QueryEditor_btnForeColor);
            this.groupColor.Controls.Add(this.QueryEditor_btnBackColor);
            this.groupColor.Location = new System.Drawing.Point(210, 92);
            this.groupColor.Name = "groupColor";
            this.groupColor.Size = new System.Drawing.Size(317, 50);
            this.groupColor.TabIndex = 2;
            this.groupColor.TabStop = false;
            this.groupColor.Text = "色の設定";
            // 
            // QueryEditor_lblForeColor
            // 
            this.QueryEditor_lblForeColor.BackColor = System.Drawing.Color.Black;
            this.QueryEditor_lblForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QueryEditor_lblForeColor.Location = new System.Drawing.Point(119, 26);
            this.QueryEditor_lblForeColor.Name = "QueryEditor_lblForeColor";
            this.QueryEditor_lblForeColor.Size = new System.Drawing.Size(10, 10);
            this.QueryEditor_lblForeColor.TabIndex = 3;
            this.QueryEditor_lblForeColor.Click += new System.EventHandler(this.QueryEditor_lblForeColor_Click);
            // 
            // QueryEditor_lblBackColor
            // 
            this.QueryEditor_lblBackColor.BackColor = System.Drawing.Color.White;
            this.QueryEditor_lblBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QueryEditor_lblBackColor.Location = new System.Drawing.Point(25, 26);
            this.QueryEditor_lblBackColor.Name = "QueryEditor_lblBackColor";
            this.QueryEditor_lblBackColor.Size = new System.Drawing.Size(10, 10);
            this.QueryEditor_lblBackColor.TabIndex = 1;
            this.QueryEditor_lblBackColor.Click += new System.EventHandler(this.QueryEditor_lblBackColor_Click);
            // 
            // QueryEditor_btnForeColor
            // 
            this.QueryEditor_btnForeColor.Location = new System.Drawing.Point(105, 18);
            this.QueryEditor_btnForeColor.Name = "QueryEditor_btnForeColor";
            this.QueryEditor_btnForeColor.Size = new System.Drawing.Size(87, 26);
            this.QueryEditor_btnForeColor.TabIndex = 2;
            this.QueryEditor_btnForeColor.Text = "　文字色";
            this.QueryEditor_btnForeColor.UseVisualStyleBackColor = true;
            this.QueryEditor_btnForeColor.Click += new System.EventHandler(this.QueryEditor_btnForeColor_Click);
            // 
            // QueryEditor_btnBackColor
            // 
            this.QueryEditor_btnBackColor.Location = new System.Drawing.Point(12, 18);
            this.QueryEditor_btnBackColor.Name = "QueryEditor_btnBackColor";
            this.QueryEditor_btnBackColor.Size = new System.Drawing.Size(87, 26);
            this.QueryEditor_btnBackColor.TabIndex = 0;
            this.QueryEditor_btnBackColor.Text = "　背景色";
            this.QueryEditor_btnBackColor.UseVisualStyleBackColor = true;
            this.QueryEditor_btnBackColor.Click += new System.EventHandler(this.QueryEditor_btnBackColor_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpReservedWordSetting);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(535, 278);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "予約語";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpReservedWordSetting
            // 
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_btnClrInitialization);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_pnlDispArea);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_btnInitialization);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_btnUserSettingDel);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_chkUseSetting);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_btnUserSetting);
            this.grpReservedWordSetting.Controls.Add(this.QueryEditor_dgvSetting);
            this.grpReservedWordSetting.Location = new System.Drawing.Point(7, 7);
            this.grpReservedWordSetting.Name = "grpReservedWordSetting";
            this.grpReservedWordSetting.Size = new System.Drawing.Size(518, 265);
            this.grpReservedWordSetting.TabIndex = 0;
            this.grpReservedWordSetting.TabStop = false;
            this.grpReservedWordSetting.Text = "予約語";
            // 
            // QueryEditor_btnClrInitialization
            // 
            this.QueryEditor_btnClrInitialization.Location = new System.Drawing.Point(263, 211);
            this.QueryEditor_btnClrInitialization.Name = "QueryEditor_btnClrInitialization";
            this.QueryEditor_btnClrInitialization.Size = new System.Drawing.Size(120, 26);
            this.QueryEditor_btnClrInitialization.TabIndex = 7;
            this.QueryEditor_btnClrInitialization.Text = "予約語色の初期化";
            this.QueryEditor_btnClrInitialization.UseVisualStyleBackColor = true;
            this.QueryEditor_btnClrInitialization.Click += new System.EventHandler(this.QueryEditor_btnClrInitialization_Click);
            // 
            // QueryEditor_pnlDispArea
            // 
            this.QueryEditor_pnlDispArea.Location = new System.Drawing.Point(263, 41);
            this.QueryEditor_pnlDispArea.Name = "QueryEditor_pnlDispArea";
            this.QueryEditor_pnlDispArea.Size = new System.Drawing.Size(249, 164);
            this.QueryEditor_pnlDispArea.TabIndex = 3;
            // 
            // QueryEditor_btnInitialization
            // 
            this.QueryEditor_btnInitialization.Location = new System.Drawing.Point(392, 211);
            this.QueryEditor_btnInitialization.Name = "QueryEditor_btnInitialization";
            this.QueryEditor_btnInitialization.Size = new System.Drawing.Size(120, 26);
            this.QueryEditor_btnInitialization.TabIndex = 6;
            this.QueryEditor_btnInitialization.Text = "予約語の初期化";
            this.QueryEditor_btnInitialization.UseVisualStyleBackColor = true;
            this.QueryEditor_btnInitialization.Click += new System.EventHandler(this.QueryEditor_btnInitialization_Click);
            // 
            // QueryEditor_btnUserSettingDel
            // 
            this.QueryEditor_btnUserSettingDel.Location = new System.Drawing.Point(136, 236);
            this.QueryEditor_btnUserSettingDel.Name = "QueryEditor_btnUserSettingDel";
            this.QueryEditor_btnUserSettingDel.Size = new System.Drawing.Size(120, 26);
            this.QueryEditor_btnUserSettingDel.TabIndex = 5;
            this.QueryEditor_btnUserSettingDel.Text = "ユーザー定義削除";
            this.QueryEditor_btnUserSettingDel.UseVisualStyleBackColor = true;
            this.QueryEditor_btnUserSettingDel.Click += new System.EventHandler(this.QueryEditor_btnUserSettingDel_Click);
            // 
            // QueryEditor_chkUseSetting
            // 
            this.QueryEditor_chkUseSetting.AutoSize = true;
            this.QueryEditor_chkUseSetting.BackColor = System.Drawing.Color.Transparent;
            this.QueryEditor_chkUseSetting.Location = new System.Drawing.Point(6, 17);
            this.QueryEditor_chkUseSetting.Name = "QueryEditor_chkUseSetting";
            this.QueryEditor_chkUseSetting.Size = new System.Drawing.Size(127, 16);
            this.QueryEditor_chkUseSetting.TabIndex = 1;
            this.QueryEditor_chkUseSetting.Text = "設定値を有効にする";
            this.QueryEditor_chkUseSetting.UseVisualStyleBackColor = false;
            this.QueryEditor_chkUseSetting.CheckedChanged += new System.EventHandler(this.QueryEditor_chkUseSetting_CheckedChanged);
            // 
            // QueryEditor_btnUserSetting
            // 
            this.QueryEditor_btnUserSetting.Location = new System.Drawing.Point(6, 236);
            this.QueryEditor_btnUserSetting.Name = "QueryEditor_btnUserSetting";
            this.QueryEditor_btnUserSetting.Size = new System.Drawing.Size(120, 26);
            this.QueryEditor_btnUserSetting.TabIndex = 4;
            this.QueryEditor_btnUserSetting.Text = "ユーザー定義追加";
            this.QueryEditor_btnUserSetting.UseVisualStyleBackColor = true;
            this.QueryEditor_btnUserSetting.Click += new System.EventHandler(this.QueryEditor_btnUserSetting_Click);
            // 
            // QueryEditor_dgvSetting
            // 
            this.QueryEditor_dgvSetting.AllowUserToAddRows = false;
            this.QueryEditor_dgvSetting.AllowUserToResizeRows = false;
            this.QueryEditor_dgvSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.QueryEditor_dgvSetting.Location = new System.Drawing.Point(6, 39);
            this.QueryEditor_dgvSetting.MultiSelect = false;
            this.QueryEditor_dgvSetting.Name = "QueryEditor_dgvSetting";
            this.QueryEditor_dgvSetting.RowHeadersVisible = false;
            this.QueryEditor_dgvSetting.RowTemplate.Height = 21;
            this.QueryEditor_dgvSetting.Size = new System.Drawing.Size(250, 191);
            this.QueryEditor_dgvSetting.TabIndex = 2;
            this.QueryEditor_dgvSetting.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.QueryEditor_dgvSetting_RowEnter);
            this.QueryEditor_dgvSetting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.QueryEditor_dgvSetting_CellDoubleClick);
            // 
            // grpOptControl_TableDesign
            // 
            this.grpOptControl_TableDesign.Controls.Add(this.TableDesign_groupForcus);
            this.grpOptControl_TableDesign.Controls.Add(this.TableDesign_groupFont);
            this.grpOptControl_TableDesign.Location = new System.Drawing.Point(417, 18);
            this.grpOptControl_TableDesign.Name = "grpOptControl_TableDesign";
            this.grpOptControl_TableDesign.Size = new System.Drawing.Size(336, 218);
            this.grpOptControl_TableDesign.TabIndex = 4;
            this.grpOptControl_TableDesign.TabStop = false;
            this.grpOptControl_TableDesign.Text = "テーブルデザイン";
            // 
            // TableDesign_groupForcus
            // 
            this.TableDesign_groupForcus.Controls.Add(this.label4);
            this.TableDesign_groupForcus.Controls.Add(this.TableDesign_chkEnterRightMove);
            this.TableDesign_groupForcus.Location = new System.Drawing.Point(6, 22);
            this.TableDesign_groupForcus.Name = "TableDesign_groupForcus";
            this.TableDesign_groupForcus.Size = new System.Drawing.Size(324, 89);
            this.TableDesign_groupForcus.TabIndex = 1;
            this.TableDesign_groupForcus.TabStop = false;
            this.TableDesign_groupForcus.Text = "フォーカス";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(291, 36);
            this.label4.TabIndex = 3;
            this.label4.Text = "※表でEnterキーを押下した場合移動方法を変更します。\r\n   チェックON：右移動\r\n   チェックOFF：下移動";
            // 
            // TableDesign_chkEnterRightMove
            // 
            this.TableDesign_chkEnterRightMove.AutoSize = true;
            this.TableDesign_chkEnterRightMove.Location = new System.Drawing.Point(12, 22);
            this.TableDesign_chkEnterRightMove.Name = "TableDesign_chkEnterRightMove";
            this.TableDesign_chkEnterRightMove.Size = new System.Drawing.Size(156, 16);
            this.TableDesign_chkEnterRightMove.TabIndex = 1;
            this.TableDesign_chkEnterRightMove.Text = "フォーカスを右移動にする";
            this.TableDesign_chkEnterRightMove.UseVisualStyleBackColor = true;
            // 
            // TableDesign_groupFont
            // 
            this.TableDesign_groupFont.Controls.Add(this.label7);
            this.TableDesign_groupFont.Controls.Add(this.label8);
            this.TableDesign_groupFont.Controls.Add(this.TableDesign_ddlFontSize);
            this.TableDesign_groupFont.Controls.Add(this.TableDesign_ddlFontName);
            this.TableDesign_groupFont.Location = new System.Drawing.Point(6, 117);
            this.TableDesign_groupFont.Name = "TableDesign_groupFont";
            this.TableDesign_groupFont.Size = new System.Drawing.Size(324, 80);
            this.TableDesign_groupFont.TabIndex = 2;
            this.TableDesign_groupFont.TabStop = false;
            this.TableDesign_groupFont.Text = "フォント";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "フォントサイズ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "フォント名";
            // 
            // TableDesign_ddlFontSize
            // 
            this.TableDesign_ddlFontSize.Location = new System.Drawing.Point(88, 44);
            this.TableDesign_ddlFontSize.Maximum = new decimal(new[] { 1000, 0, 0, 0 });
            this.TableDesign_ddlFontSize.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.TableDesign_ddlFontSize.Name = "TableDesign_ddlFontSize";
            this.TableDesign_ddlFontSize.Size = new System.Drawing.Size(67, 23);
            this.TableDesign_ddlFontSize.TabIndex = 3;
            this.TableDesign_ddlFontSize.Value = new decimal(new[] { 6, 0, 0, 0 });
            // 
            // TableDesign_ddlFontName
            // 
            this.TableDesign_ddlFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TableDesign_ddlFontName.Location = new System.Drawing.Point(88, 18);
            this.TableDesign_ddlFontName.Name = "TableDesign_ddlFontName";
            this.TableDesign_ddlFontName.Size = new System.Drawing.Size(212, 20);
            this.TableDesign_ddlFontName.TabIndex = 2;
            // 
            // grpOptControl_SQLResult
            // 
            this.grpOptControl_SQLResult.Controls.Add(this.tabSQLResult);
            this.grpOptControl_SQLResult.Location = new System.Drawing.Point(609, 12);
            this.grpOptControl_SQLResult.Name = "grpOptControl_SQLResult";
            this.grpOptControl_SQLResult.Size = new System.Drawing.Size(555, 580);
            this.grpOptControl_SQLResult.TabIndex = 5;
            this.grpOptControl_SQLResult.TabStop = false;
            this.grpOptControl_SQLResult.Text = "SQL結果";
            // 
            // tabSQLResult
            // 
            this.tabSQLResult.Controls.Add(this.tpDataGrid);
            this.tabSQLResult.Controls.Add(this.tpMessage);
            this.tabSQLResult.Location = new System.Drawing.Point(6, 22);
            this.tabSQLResult.Name = "tabSQLResult";
            this.tabSQLResult.SelectedIndex = 0;
            this.tabSQLResult.Size = new System.Drawing.Size(543, 552);
            this.tabSQLResult.TabIndex = 4;
            // 
            // tpDataGrid
            // 
            this.tpDataGrid.Controls.Add(this.groupBox4);
            this.tpDataGrid.Controls.Add(this.groupBox5);
            this.tpDataGrid.Location = new System.Drawing.Point(4, 21);
            this.tpDataGrid.Name = "tpDataGrid";
            this.tpDataGrid.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataGrid.Size = new System.Drawing.Size(535, 527);
            this.tpDataGrid.TabIndex = 0;
            this.tpDataGrid.Text = "結果";
            this.tpDataGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.SQLResult_Result_chkEnterRightMove);
            this.groupBox4.Location = new System.Drawing.Point(3, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(324, 89);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "フォーカス";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(291, 36);
            this.label9.TabIndex = 3;
            this.label9.Text = "※表でEnterキーを押下した場合移動方法を変更します。\r\n   チェックON：右移動\r\n   チェックOFF：下移動";
            // 
            // SQLResult_Result_chkEnterRightMove
            // 
            this.SQLResult_Result_chkEnterRightMove.AutoSize = true;
            this.SQLResult_Result_chkEnterRightMove.Location = new System.Drawing.Point(12, 22);
            this.SQLResult_Result_chkEnterRightMove.Name = "SQLResult_Result_chkEnterRightMove";
            this.SQLResult_Result_chkEnterRightMove.Size = new System.Drawing.Size(156, 16);
            this.SQLResult_Result_chkEnterRightMove.TabIndex = 1;
            this.SQLResult_Result_chkEnterRightMove.Text = "フォーカスを右移動にする";
            this.SQLResult_Result_chkEnterRightMove.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.SQLResult_Result_ddlFontSize);
            this.groupBox5.Controls.Add(this.SQLResult_Result_ddlFontName);
            this.groupBox5.Location = new System.Drawing.Point(3, 101);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(324, 80);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "フォント";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "フォントサイズ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "フォント名";
            // 
            // SQLResult_Result_ddlFontSize
            // 
            this.SQLResult_Result_ddlFontSize.Location = new System.Drawing.Point(88, 44);
            this.SQLResult_Result_ddlFontSize.Maximum = new decimal(new[] { 1000, 0, 0, 0 });
            this.SQLResult_Result_ddlFontSize.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.SQLResult_Result_ddlFontSize.Name = "SQLResult_Result_ddlFontSize";
            this.SQLResult_Result_ddlFontSize.Size = new System.Drawing.Size(67, 23);
            this.SQLResult_Result_ddlFontSize.TabIndex = 3;
            this.SQLResult_Result_ddlFontSize.Value = new decimal(new[] { 6, 0, 0, 0 });
            // 
            // SQLResult_Result_ddlFontName
            // 
            this.SQLResult_Result_ddlFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SQLResult_Result_ddlFontName.Location = new System.Drawing.Point(88, 18);
            this.SQLResult_Result_ddlFontName.Name = "SQLResult_Result_ddlFontName";
            this.SQLResult_Result_ddlFontName.Size = new System.Drawing.Size(212, 20);
            this.SQLResult_Result_ddlFontName.TabIndex = 2;
            // 
            // tpMessage
            // 
            this.tpMessage.Controls.Add(this.groupBox3);
            this.tpMessage.Location = new System.Drawing.Point(4, 21);
            this.tpMessage.Name = "tpMessage";
            this.tpMessage.Padding = new System.Windows.Forms.Padding(3);
            this.tpMessage.Size = new System.Drawing.Size(535, 527);
            this.tpMessage.TabIndex = 1;
            this.tpMessage.Text = "メッセージ";
            this.tpMessage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.SQLResult_Message_ddlFontSize);
            this.groupBox3.Controls.Add(this.SQLResult_Message_ddlFontName);
            this.groupBox3.Location = new System.Drawing.Point(3, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(324, 80);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "フォント";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "フォントサイズ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "フォント名";
            // 
            // SQLResult_Message_ddlFontSize
            // 
            this.SQLResult_Message_ddlFontSize.Location = new System.Drawing.Point(88, 44);
            this.SQLResult_Message_ddlFontSize.Maximum = new decimal(new[] { 1000, 0, 0, 0 });
            this.SQLResult_Message_ddlFontSize.Minimum = new decimal(new[] { 1, 0, 0, 0 });
            this.SQLResult_Message_ddlFontSize.Name = "SQLResult_Message_ddlFontSize";
            this.SQLResult_Message_ddlFontSize.Size = new System.Drawing.Size(67, 23);
            this.SQLResult_Message_ddlFontSize.TabIndex = 2;
            this.SQLResult_Message_ddlFontSize.Value = new decimal(new[] { 6, 0, 0, 0 });
            // 
            // SQLResult_Message_ddlFontName
            // 
            this.SQLResult_Message_ddlFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SQLResult_Message_ddlFontName.Location = new System.Drawing.Point(88, 18);
            this.SQLResult_Message_ddlFontName.Name = "SQLResult_Message_ddlFontName";
            this.SQLResult_Message_ddlFontName.Size = new System.Drawing.Size(212, 20);
            this.SQLResult_Message_ddlFontName.TabIndex = 1;
            // 
            // grpOptControl_QueryExecute
            // 
            this.grpOptControl_QueryExecute.Controls.Add(this.groupBox6);
            this.grpOptControl_QueryExecute.Location = new System.Drawing.Point(252, 12);
            this.grpOptControl_QueryExecute.Name = "grpOptControl_QueryExecute";
            this.grpOptControl_QueryExecute.Size = new System.Drawing.Size(497, 218);
            this.grpOptControl_QueryExecute.TabIndex = 7;
            this.grpOptControl_QueryExecute.TabStop = false;
            this.grpOptControl_QueryExecute.Text = "クエリ実行";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.QueryExecute_chkSessionConnect);
            this.groupBox6.Location = new System.Drawing.Point(6, 22);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(447, 89);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "接続";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 41);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(407, 24);
            this.label14.TabIndex = 3;
            this.label14.Text = "※セッションを切断しない場合、\r\n　 トランザクション中等で、データベースが他から接続できない場合が有ります。";
            // 
            // QueryExecute_chkSessionConnect
            // 
            this.QueryExecute_chkSessionConnect.AutoSize = true;
            this.QueryExecute_chkSessionConnect.Location = new System.Drawing.Point(12, 22);
            this.QueryExecute_chkSessionConnect.Name = "QueryExecute_chkSessionConnect";
            this.QueryExecute_chkSessionConnect.Size = new System.Drawing.Size(215, 16);
            this.QueryExecute_chkSessionConnect.TabIndex = 2;
            this.QueryExecute_chkSessionConnect.Text = "クエリ発行後にセッションを切断しない";
            this.QueryExecute_chkSessionConnect.UseVisualStyleBackColor = true;
            // 
            // grpOptControl_SQLIndent
            // 
            this.grpOptControl_SQLIndent.Controls.Add(this.SQLIndent_edtPreview);
            this.grpOptControl_SQLIndent.Controls.Add(this.groupBox10);
            this.grpOptControl_SQLIndent.Controls.Add(this.groupBox9);
            this.grpOptControl_SQLIndent.Controls.Add(this.groupBox8);
            this.grpOptControl_SQLIndent.Controls.Add(this.groupBox2);
            this.grpOptControl_SQLIndent.Location = new System.Drawing.Point(777, 12);
            this.grpOptControl_SQLIndent.Name = "grpOptControl_SQLIndent";
            this.grpOptControl_SQLIndent.Size = new System.Drawing.Size(555, 580);
            this.grpOptControl_SQLIndent.TabIndex = 6;
            this.grpOptControl_SQLIndent.TabStop = false;
            this.grpOptControl_SQLIndent.Text = "クエリ整形";
            // 
            // SQLIndent_edtPreview
            // 
            this.SQLIndent_edtPreview.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SQLIndent_edtPreview.DrawingOption = ((NtCom.NtControl.NtEditor.DrawingOption)((NtCom.NtControl.NtEditor.DrawingOption.ForeColor | NtCom.NtControl.NtEditor.DrawingOption.BackColor)));
            this.SQLIndent_edtPreview.FirstVisibleLine = 0;
            this.SQLIndent_edtPreview.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SQLIndent_edtPreview.HighlightsCurrentLine = false;
            this.SQLIndent_edtPreview.IsReadOnly = true;
            this.SQLIndent_edtPreview.Location = new System.Drawing.Point(6, 246);
            this.SQLIndent_edtPreview.Name = "SQLIndent_edtPreview";
            this.SQLIndent_edtPreview.ShowsDirtBar = false;
            this.SQLIndent_edtPreview.ShowsHScrollBar = false;
            this.SQLIndent_edtPreview.ShowsLineNumber = false;
            this.SQLIndent_edtPreview.ShowsVScrollBar = false;
            this.SQLIndent_edtPreview.Size = new System.Drawing.Size(543, 328);
            this.SQLIndent_edtPreview.TabIndex = 9;
            this.SQLIndent_edtPreview.TabStop = false;
            this.SQLIndent_edtPreview.ViewWidth = 4097;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.SQLIndent_NoReservedConvStringLower);
            this.groupBox10.Controls.Add(this.SQLIndent_NoReservedConvStringUpper);
            this.groupBox10.Controls.Add(this.SQLIndent_NoReservedConvStringTopUpper);
            this.groupBox10.Controls.Add(this.SQLIndent_NoReservedConvStringNo);
            this.groupBox10.Location = new System.Drawing.Point(20, 190);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(342, 50);
            this.groupBox10.TabIndex = 8;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "非予約語の文字変換";
            // 
            // SQLIndent_NoReservedConvStringLower
            // 
            this.SQLIndent_NoReservedConvStringLower.AutoSize = true;
            this.SQLIndent_NoReservedConvStringLower.Location = new System.Drawing.Point(281, 22);
            this.SQLIndent_NoReservedConvStringLower.Name = "SQLIndent_NoReservedConvStringLower";
            this.SQLIndent_NoReservedConvStringLower.Size = new System.Drawing.Size(59, 16);
            this.SQLIndent_NoReservedConvStringLower.TabIndex = 4;
            this.SQLIndent_NoReservedConvStringLower.TabStop = true;
            this.SQLIndent_NoReservedConvStringLower.Text = "小文字";
            this.SQLIndent_NoReservedConvStringLower.UseVisualStyleBackColor = true;
            this.SQLIndent_NoReservedConvStringLower.CheckedChanged += new System.EventHandler(this.SQLIndent_NoReservedConvString_CheckedChanged);
            // 
            // SQLIndent_NoReservedConvStringUpper
            // 
            this.SQLIndent_NoReservedConvStringUpper.AutoSize = true;
            this.SQLIndent_NoReservedConvStringUpper.Location = new System.Drawing.Point(218, 22);
            this.SQLIndent_NoReservedConvStringUpper.Name = "SQLIndent_NoReservedConvStringUpper";
            this.SQLIndent_NoReservedConvStringUpper.Size = new System.Drawing.Size(59, 16);
            this.SQLIndent_NoReservedConvStringUpper.TabIndex = 3;
            this.SQLIndent_NoReservedConvStringUpper.TabStop = true;
            this.SQLIndent_NoReservedConvStringUpper.Text = "大文字";
            this.SQLIndent_NoReservedConvStringUpper.UseVisualStyleBackColor = true;
            this.SQLIndent_NoReservedConvStringUpper.CheckedChanged += new System.EventHandler(this.SQLIndent_NoReservedConvString_CheckedChanged);
            // 
            // SQLIndent_NoReservedConvStringTopUpper
            // 
            this.SQLIndent_NoReservedConvStringTopUpper.AutoSize = true;
            this.SQLIndent_NoReservedConvStringTopUpper.Location = new System.Drawing.Point(94, 22);
            this.SQLIndent_NoReservedConvStringTopUpper.Name = "SQLIndent_NoReservedConvStringTopUpper";
            this.SQLIndent_NoReservedConvStringTopUpper.Size = new System.Drawing.Size(119, 16);
            this.SQLIndent_NoReservedConvStringTopUpper.TabIndex = 1;
            this.SQLIndent_NoReservedConvStringTopUpper.TabStop = true;
            this.SQLIndent_NoReservedConvStringTopUpper.Text = "先頭1バイト大文字";
            this.SQLIndent_NoReservedConvStringTopUpper.UseVisualStyleBackColor = true;
            this.SQLIndent_NoReservedConvStringTopUpper.CheckedChanged += new System.EventHandler(this.SQLIndent_NoReservedConvString_CheckedChanged);
            // 
            // SQLIndent_NoReservedConvStringNo
            // 
            this.SQLIndent_NoReservedConvStringNo.AutoSize = true;
            this.SQLIndent_NoReservedConvStringNo.Location = new System.Drawing.Point(12, 22);
            this.SQLIndent_NoReservedConvStringNo.Name = "SQLIndent_NoReservedConvStringNo";
            this.SQLIndent_NoReservedConvStringNo.Size = new System.Drawing.Size(78, 16);
            this.SQLIndent_NoReservedConvStringNo.TabIndex = 0;
            this.SQLIndent_NoReservedConvStringNo.TabStop = true;
            this.SQLIndent_NoReservedConvStringNo.Text = "変換しない";
            this.SQLIndent_NoReservedConvStringNo.UseVisualStyleBackColor = true;
            this.SQLIndent_NoReservedConvStringNo.CheckedChanged += new System.EventHandler(this.SQLIndent_NoReservedConvString_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.SQLIndent_ReservedConvStringLower);
            this.groupBox9.Controls.Add(this.SQLIndent_ReservedConvStringUpper);
            this.groupBox9.Controls.Add(this.SQLIndent_ReservedConvStringTopUpper);
            this.groupBox9.Controls.Add(this.SQLIndent_ReservedConvStringNo);
            this.groupBox9.Location = new System.Drawing.Point(20, 134);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(342, 50);
            this.groupBox9.TabIndex = 7;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "予約語の文字変換";
            // 
            // SQLIndent_ReservedConvStringLower
            // 
            this.SQLIndent_ReservedConvStringLower.AutoSize = true;
            this.SQLIndent_ReservedConvStringLower.Location = new System.Drawing.Point(281, 22);
            this.SQLIndent_ReservedConvStringLower.Name = "SQLIndent_ReservedConvStringLower";
            this.SQLIndent_ReservedConvStringLower.Size = new System.Drawing.Size(59, 16);
            this.SQLIndent_ReservedConvStringLower.TabIndex = 4;
            this.SQLIndent_ReservedConvStringLower.TabStop = true;
            this.SQLIndent_ReservedConvStringLower.Text = "小文字";
            this.SQLIndent_ReservedConvStringLower.UseVisualStyleBackColor = true;
            this.SQLIndent_ReservedConvStringLower.CheckedChanged += new System.EventHandler(this.SQLIndent_ReservedConvString_CheckedChanged);
            // 
            // SQLIndent_ReservedConvStringUpper
            // 
            this.SQLIndent_ReservedConvStringUpper.AutoSize = true;
            this.SQLIndent_ReservedConvStringUpper.Location = new System.Drawing.Point(218, 22);
            this.SQLIndent_ReservedConvStringUpper.Name = "SQLIndent_ReservedConvStringUpper";
            this.SQLIndent_ReservedConvStringUpper.Size = new System.Drawing.Size(59, 16);
            this.SQLIndent_ReservedConvStringUpper.TabIndex = 3;
            this.SQLIndent_ReservedConvStringUpper.TabStop = true;
            this.SQLIndent_ReservedConvStringUpper.Text = "大文字";
            this.SQLIndent_ReservedConvStringUpper.UseVisualStyleBackColor = true;
            this.SQLIndent_ReservedConvStringUpper.CheckedChanged += new System.EventHandler(this.SQLIndent_ReservedConvString_CheckedChanged);
            // 
            // SQLIndent_ReservedConvStringTopUpper
            // 
            this.SQLIndent_ReservedConvStringTopUpper.AutoSize = true;
            this.SQLIndent_ReservedConvStringTopUpper.Location = new System.Drawing.Point(94, 22);
            this.SQLIndent_ReservedConvStringTopUpper.Name = "SQLIndent_ReservedConvStringTopUpper";
            this.SQLIndent_ReservedConvStringTopUpper.Size = new System.Drawing.Size(119, 16);
            this.SQLIndent_ReservedConvStringTopUpper.TabIndex = 1;
            this.SQLIndent_ReservedConvStringTopUpper.TabStop = true;
            this.SQLIndent_ReservedConvStringTopUpper.Text = "先頭1バイト大文字";
            this.SQLIndent_ReservedConvStringTopUpper.UseVisualStyleBackColor = true;
            this.SQLIndent_ReservedConvStringTopUpper.CheckedChanged += new System.EventHandler(this.SQLIndent_ReservedConvString_CheckedChanged);
            // 
            // SQLIndent_ReservedConvStringNo
            // 
            this.SQLIndent_ReservedConvStringNo.AutoSize = true;
            this.SQLIndent_ReservedConvStringNo.Location = new System.Drawing.Point(12, 22);
            this.SQLIndent_ReservedConvStringNo.Name = "SQLIndent_ReservedConvStringNo";
            this.SQLIndent_ReservedConvStringNo.Size = new System.Drawing.Size(78, 16);
            this.SQLIndent_ReservedConvStringNo.TabIndex = 0;
            this.SQLIndent_ReservedConvStringNo.TabStop = true;
            this.SQLIndent_ReservedConvStringNo.Text = "変換しない";
            this.SQLIndent_ReservedConvStringNo.UseVisualStyleBackColor = true;
            this.SQLIndent_ReservedConvStringNo.CheckedChanged += new System.EventHandler(this.SQLIndent_ReservedConvString_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.SQLIndent_nudIndentStringSpace);
            this.groupBox8.Controls.Add(this.SQLIndent_rdoIndentStringSpaceInput);
            this.groupBox8.Controls.Add(this.SQLIndent_rdoIndentStringSpace4);
            this.groupBox8.Controls.Add(this.SQLIndent_rdoIndentStringTab);
            this.groupBox8.Location = new System.Drawing.Point(20, 78);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(342, 50);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "インデントの文字種別";
            // 
            // SQLIndent_nudIndentStringSpace
            // 
            this.SQLIndent_nudIndentStringSpace.Location = new System.Drawing.Point(243, 19);
            this.SQLIndent_nudIndentStringSpace.Maximum = new decimal(new[] { 64, 0, 0, 0 });
            this.SQLIndent_nudIndentStringSpace.Name = "SQLIndent_nudIndentStringSpace";
            this.SQLIndent_nudIndentStringSpace.Size = new System.Drawing.Size(40, 23);
            this.SQLIndent_nudIndentStringSpace.TabIndex = 4;
            this.SQLIndent_nudIndentStringSpace.Value = new decimal(new[] { 4, 0, 0, 0 });
            this.SQLIndent_nudIndentStringSpace.ValueChanged += new System.EventHandler(this.SQLIndent_nudIndentStringSpace_ValueChanged);
            // 
            // SQLIndent_rdoIndentStringSpaceInput
            // 
            this.SQLIndent_rdoIndentStringSpaceInput.AutoSize = true;
            this.SQLIndent_rdoIndentStringSpaceInput.Location = new System.Drawing.Point(154, 22);
            this.SQLIndent_rdoIndentStringSpaceInput.Name = "SQLIndent_rdoIndentStringSpaceInput";
            this.SQLIndent_rdoIndentStringSpaceInput.Size = new System.Drawing.Size(92, 16);
            this.SQLIndent_rdoIndentStringSpaceInput.TabIndex = 3;
            this.SQLIndent_rdoIndentStringSpaceInput.TabStop = true;
            this.SQLIndent_rdoIndentStringSpaceInput.Text = "スペース指定";
            this.SQLIndent_rdoIndentStringSpaceInput.UseVisualStyleBackColor = true;
            this.SQLIndent_rdoIndentStringSpaceInput.CheckedChanged += new System.EventHandler(this.SQLIndent_rdoIndentString_CheckedChanged);
            // 
            // SQLIndent_rdoIndentStringSpace4
            // 
            this.SQLIndent_rdoIndentStringSpace4.AutoSize = true;
            this.SQLIndent_rdoIndentStringSpace4.Location = new System.Drawing.Point(67, 22);
            this.SQLIndent_rdoIndentStringSpace4.Name = "SQLIndent_rdoIndentStringSpace4";
            this.SQLIndent_rdoIndentStringSpace4.Size = new System.Drawing.Size(82, 16);
            this.SQLIndent_rdoIndentStringSpace4.TabIndex = 1;
            this.SQLIndent_rdoIndentStringSpace4.TabStop = true;
            this.SQLIndent_rdoIndentStringSpace4.Text = "スペース(4)";
            this.SQLIndent_rdoIndentStringSpace4.UseVisualStyleBackColor = true;
            this.SQLIndent_rdoIndentStringSpace4.CheckedChanged += new System.EventHandler(this.SQLIndent_rdoIndentString_CheckedChanged);
            // 
            // SQLIndent_rdoIndentStringTab
            // 
            this.SQLIndent_rdoIndentStringTab.AutoSize = true;
            this.SQLIndent_rdoIndentStringTab.Location = new System.Drawing.Point(12, 22);
            this.SQLIndent_rdoIndentStringTab.Name = "SQLIndent_rdoIndentStringTab";
            this.SQLIndent_rdoIndentStringTab.Size = new System.Drawing.Size(43, 16);
            this.SQLIndent_rdoIndentStringTab.TabIndex = 0;
            this.SQLIndent_rdoIndentStringTab.TabStop = true;
            this.SQLIndent_rdoIndentStringTab.Text = "タブ";
            this.SQLIndent_rdoIndentStringTab.UseVisualStyleBackColor = true;
            this.SQLIndent_rdoIndentStringTab.CheckedChanged += new System.EventHandler(this.SQLIndent_rdoIndentString_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SQLIndent_rdoCommaPosAfter);
            this.groupBox2.Controls.Add(this.SQLIndent_rdoCommaPosBefore);
            this.groupBox2.Location = new System.Drawing.Point(20, 22);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(342, 50);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "カンマの位置";
            // 
            // SQLIndent_rdoCommaPosAfter
            // 
            this.SQLIndent_rdoCommaPosAfter.AutoSize = true;
            this.SQLIndent_rdoCommaPosAfter.Location = new System.Drawing.Point(67, 22);
            this.SQLIndent_rdoCommaPosAfter.Name = "SQLIndent_rdoCommaPosAfter";
            this.SQLIndent_rdoCommaPosAfter.Size = new System.Drawing.Size(45, 16);
            this.SQLIndent_rdoCommaPosAfter.TabIndex = 1;
            this.SQLIndent_rdoCommaPosAfter.TabStop = true;
            this.SQLIndent_rdoCommaPosAfter.Text = "後ろ";
            this.SQLIndent_rdoCommaPosAfter.UseVisualStyleBackColor = true;
            this.SQLIndent_rdoCommaPosAfter.CheckedChanged += new System.EventHandler(this.SQLIndent_rdoCommaPos_CheckedChanged);
            // 
            // SQLIndent_rdoCommaPosBefore
            // 
            this.SQLIndent_rdoCommaPosBefore.AutoSize = true;
            this.SQLIndent_rdoCommaPosBefore.Location = new System.Drawing.Point(12, 22);
            this.SQLIndent_rdoCommaPosBefore.Name = "SQLIndent_rdoCommaPosBefore";
            this.SQLIndent_rdoCommaPosBefore.Size = new System.Drawing.Size(35, 16);
            this.SQLIndent_rdoCommaPosBefore.TabIndex = 0;
            this.SQLIndent_rdoCommaPosBefore.TabStop = true;
            this.SQLIndent_rdoCommaPosBefore.Text = "前";
            this.SQLIndent_rdoCommaPosBefore.UseVisualStyleBackColor = true;
            this.SQLIndent_rdoCommaPosBefore.CheckedChanged += new System.EventHandler(this.SQLIndent_rdoCommaPos_CheckedChanged);
            // 
            // grpOptControl_FileExtension
            // 
            this.grpOptControl_FileExtension.Controls.Add(this.btnFileExtensionCls);
            this.grpOptControl_FileExtension.Controls.Add(this.btnFileExtensionSet);
            this.grpOptControl_FileExtension.Location = new System.Drawing.Point(268, 274);
            this.grpOptControl_FileExtension.Name = "grpOptControl_FileExtension";
            this.grpOptControl_FileExtension.Size = new System.Drawing.Size(497, 218);
            this.grpOptControl_FileExtension.TabIndex = 8;
            this.grpOptControl_FileExtension.TabStop = false;
            this.grpOptControl_FileExtension.Text = "関連付け";
            // 
            // btnFileExtensionCls
            // 
            this.btnFileExtensionCls.Location = new System.Drawing.Point(18, 64);
            this.btnFileExtensionCls.Name = "btnFileExtensionCls";
            this.btnFileExtensionCls.Size = new System.Drawing.Size(219, 26);
            this.btnFileExtensionCls.TabIndex = 3;
            this.btnFileExtensionCls.Text = "  拡張子【.sql】の関連付けの解除(&R)";
            this.btnFileExtensionCls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFileExtensionCls.UseVisualStyleBackColor = true;
            this.btnFileExtensionCls.Click += new System.EventHandler(this.btnFileExtensionCls_Click);
            // 
            // btnFileExtensionSet
            // 
            this.btnFileExtensionSet.Location = new System.Drawing.Point(18, 32);
            this.btnFileExtensionSet.Name = "btnFileExtensionSet";
            this.btnFileExtensionSet.Size = new System.Drawing.Size(219, 26);
            this.btnFileExtensionSet.TabIndex = 2;
            this.btnFileExtensionSet.Text = "  拡張子【.sql】の関連付け(&H)";
            this.btnFileExtensionSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFileExtensionSet.UseVisualStyleBackColor = true;
            this.btnFileExtensionSet.Click += new System.EventHandler(this.btnFileExtensionSet_Click);
            // 
            // frmOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 631);
            this.Controls.Add(this.grpOptControl_FileExtension);
            this.Controls.Add(this.grpOptControl_QueryEditor);
            this.Controls.Add(this.grpOptControl_TableDesign);
            this.Controls.Add(this.tvOption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpOptControl_SQLResult);
            this.Controls.Add(this.grpOptControl_TableData);
            this.Controls.Add(this.grpOptControl_QueryExecute);
            this.Controls.Add(this.grpOptControl_SQLIndent);
            this.Font = new System.Drawing.Font("Elephant", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.frmOption_Load);
            this.Shown += new System.EventHandler(this.frmOption_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOption_KeyDown);
            this.grpOptControl_TableData.ResumeLayout(false);
            this.DataGrid_groupConfirmationMessage.ResumeLayout(false);
            this.DataGrid_groupConfirmationMessage.PerformLayout();
            this.DataGrid_groupForcus.ResumeLayout(false);
            this.DataGrid_groupForcus.PerformLayout();
            this.DataGrid_groupFont.ResumeLayout(false);
            this.DataGrid_groupFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableData_ddlFontSize)).EndInit();
            this.grpOptControl_QueryEditor.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupAll.ResumeLayout(false);
            this.groupAll.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_nudTabNum)).EndInit();
            this.groupFont.ResumeLayout(false);
            this.groupFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_ddlFontSize)).EndInit();
            this.groupColor.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.grpReservedWordSetting.ResumeLayout(false);
            this.grpReservedWordSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryEditor_dgvSetting)).EndInit();
            this.grpOptControl_TableDesign.ResumeLayout(false);
            this.TableDesign_groupForcus.ResumeLayout(false);
            this.TableDesign_groupForcus.PerformLayout();
            this.TableDesign_groupFont.ResumeLayout(false);
            this.TableDesign_groupFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableDesign_ddlFontSize)).EndInit();
            this.grpOptControl_SQLResult.ResumeLayout(false);
            this.tabSQLResult.ResumeLayout(false);
            this.tpDataGrid.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLResult_Result_ddlFontSize)).EndInit();
            this.tpMessage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLResult_Message_ddlFontSize)).EndInit();
            this.grpOptControl_QueryExecute.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.grpOptControl_SQLIndent.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SQLIndent_nudIndentStringSpace)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpOptControl_FileExtension.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

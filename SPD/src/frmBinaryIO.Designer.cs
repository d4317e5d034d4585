namespace SPD
{
    partial class frmBinaryIO
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private NtCom.NtControl.NtTabControl ntTabOption;
        private System.Windows.Forms.TabPage tpFileIo;
        private System.Windows.Forms.Button btnDeleteData;
        private System.Windows.Forms.Button btnLoadFile;
        private System.Windows.Forms.Button btnSaveFile;
        private System.Windows.Forms.TabPage tpFileContents;
        private NtCom.NtControl.NtHexBox ntHexBox;
        private System.Windows.Forms.ContextMenuStrip menuHexBox;
        private System.Windows.Forms.ToolStripMenuItem menuHexBox_mnuCut;
        private System.Windows.Forms.ToolStripMenuItem menuHexBox_mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuHexBox_mnuPaste;
        private System.Windows.Forms.ToolStripMenuItem menuHexBox_mnuDel;
        private System.Windows.Forms.ToolStripSeparator menuHexBox_Separator1;
        private System.Windows.Forms.ToolStripMenuItem menuHexBox_mnuAllSelect;


        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBinaryIO));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ntTabOption = new NtCom.NtControl.NtTabControl();
            this.tpFileIo = new System.Windows.Forms.TabPage();
            this.btnDeleteData = new System.Windows.Forms.Button();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.tpFileContents = new System.Windows.Forms.TabPage();
            this.ntHexBox = new NtCom.NtControl.NtHexBox();
            this.menuHexBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuHexBox_mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHexBox_mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHexBox_mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHexBox_mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHexBox_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHexBox_mnuAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.ntTabOption.SuspendLayout();
            this.tpFileIo.SuspendLayout();
            this.tpFileContents.SuspendLayout();
            this.menuHexBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(536, 532);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 26);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(620, 532);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ntTabOption
            // 
            this.ntTabOption.AllowDrop = true;
            this.ntTabOption.Controls.Add(this.tpFileIo);
            this.ntTabOption.Controls.Add(this.tpFileContents);
            // 
            // 
            // 
            this.ntTabOption.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.ntTabOption.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.ntTabOption.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.ntTabOption.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.ntTabOption.DisplayStyleProvider.FocusTrack = true;
            this.ntTabOption.DisplayStyleProvider.HotTrack = true;
            this.ntTabOption.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ntTabOption.DisplayStyleProvider.Opacity = 1F;
            this.ntTabOption.DisplayStyleProvider.Overlap = 0;
            this.ntTabOption.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.ntTabOption.DisplayStyleProvider.Radius = 2;
            this.ntTabOption.DisplayStyleProvider.ShowTabCloser = false;
            this.ntTabOption.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.ntTabOption.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.ntTabOption.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.ntTabOption.HotTrack = true;
            this.ntTabOption.Location = new System.Drawing.Point(12, 12);
            this.ntTabOption.Name = "ntTabOption";
            this.ntTabOption.SelectedIndex = 0;
            this.ntTabOption.Size = new System.Drawing.Size(688, 514);
            this.ntTabOption.TabIndex = 11;
            this.ntTabOption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ntTabOption_MouseUp);
            // 
            // tpFileIo
            // 
            this.tpFileIo.Controls.Add(this.btnDeleteData);
            this.tpFileIo.Controls.Add(this.btnLoadFile);
            this.tpFileIo.Controls.Add(this.btnSaveFile);
            this.tpFileIo.Location = new System.Drawing.Point(4, 22);
            this.tpFileIo.Name = "tpFileIo";
            this.tpFileIo.Padding = new System.Windows.Forms.Padding(3);
            this.tpFileIo.Size = new System.Drawing.Size(680, 488);
            this.tpFileIo.TabIndex = 0;
            this.tpFileIo.Text = "ファイル入出力　";
            this.tpFileIo.UseVisualStyleBackColor = true;
            // 
            // btnDeleteData
            // 
            this.btnDeleteData.Location = new System.Drawing.Point(196, 160);
            this.btnDeleteData.Name = "btnDeleteData";
            this.btnDeleteData.Size = new System.Drawing.Size(268, 32);
            this.btnDeleteData.TabIndex = 13;
            this.btnDeleteData.Text = "設定されているデータを削除(&D)";
            this.btnDeleteData.UseVisualStyleBackColor = true;
            this.btnDeleteData.Click += new System.EventHandler(this.btnDeleteData_Click);
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Location = new System.Drawing.Point(196, 94);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(268, 32);
            this.btnLoadFile.TabIndex = 12;
            this.btnLoadFile.Text = "ファイルからデータを取得(&G)";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Location = new System.Drawing.Point(196, 28);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(268, 32);
            this.btnSaveFile.TabIndex = 11;
            this.btnSaveFile.Text = "データをファイルに保存(&S)";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // tpFileContents
            // 
            this.tpFileContents.Controls.Add(this.ntHexBox);
            this.tpFileContents.Location = new System.Drawing.Point(4, 22);
            this.tpFileContents.Name = "tpFileContents";
            this.tpFileContents.Padding = new System.Windows.Forms.Padding(3);
            this.tpFileContents.Size = new System.Drawing.Size(680, 488);
            this.tpFileContents.TabIndex = 1;
            this.tpFileContents.Text = "ファイル内容　";
            this.tpFileContents.UseVisualStyleBackColor = true;
            // 
            // ntHexBox
            // 
            this.ntHexBox.AllowDrop = true;
            this.ntHexBox.ContextMenuStrip = this.menuHexBox;
            this.ntHexBox.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ntHexBox.HexCasing = NtCom.NtControl.HexCasing.Upper;
            this.ntHexBox.LineInfoForeColor = System.Drawing.Color.Gray;
            this.ntHexBox.LineInfoVisible = true;
            this.ntHexBox.Location = new System.Drawing.Point(0, 0);
            this.ntHexBox.Name = "ntHexBox";
            this.ntHexBox.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.ntHexBox.Size = new System.Drawing.Size(682, 488);
            this.ntHexBox.StringViewVisible = true;
            this.ntHexBox.TabIndex = 0;
            this.ntHexBox.UseFixedBytesPerLine = true;
            this.ntHexBox.VScrollBarVisible = true;
            // 
            // menuHexBox
            // 
            this.menuHexBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHexBox_mnuCut,
            this.menuHexBox_mnuCopy,
            this.menuHexBox_mnuPaste,
            this.menuHexBox_mnuDel,
            this.menuHexBox_Separator1,
            this.menuHexBox_mnuAllSelect});
            this.menuHexBox.Name = "TreeViewMenuScript";
            this.menuHexBox.Size = new System.Drawing.Size(153, 142);
            this.menuHexBox.Opening += new System.ComponentModel.CancelEventHandler(this.menuHexBox_Opening);
            // 
            // menuHexBox_mnuCut
            // 
            this.menuHexBox_mnuCut.Image = global::SPD.Properties.Resources.APP_005_切り取り;
            this.menuHexBox_mnuCut.Name = "menuHexBox_mnuCut";
            this.menuHexBox_mnuCut.Size = new System.Drawing.Size(152, 22);
            this.menuHexBox_mnuCut.Text = "切り取り(&T)";
            this.menuHexBox_mnuCut.Click += new System.EventHandler(this.menuHexBox_mnuCut_Click);
            // 
            // menuHexBox_mnuCopy
            // 
            this.menuHexBox_mnuCopy.Image = global::SPD.Properties.Resources.APP_006_コピー;
            this.menuHexBox_mnuCopy.Name = "menuHexBox_mnuCopy";
            this.menuHexBox_mnuCopy.Size = new System.Drawing.Size(152, 22);
            this.menuHexBox_mnuCopy.Text = "コピー(&C)";
            this.menuHexBox_mnuCopy.Click += new System.EventHandler(this.menuHexBox_mnuCopy_Click);
            // 
            // menuHexBox_mnuPaste
            // 
            this.menuHexBox_mnuPaste.Image = global::SPD.Properties.Resources.APP_007_貼り付け;
            this.menuHexBox_mnuPaste.Name = "menuHexBox_mnuPaste";
            this.menuHexBox_mnuPaste.Size = new System.Drawing.Size(152, 22);
            this.menuHexBox_mnuPaste.Text = "貼り付け(&V)";
            this.menuHexBox_mnuPaste.Click += new System.EventHandler(this.menuHexBox_mnuPaste_Click);
            // 
            // menuHexBox_mnuDel
            // 
            this.menuHexBox_mnuDel.Image = global::SPD.Properties.Resources.APP_008_削除;
            this.menuHexBox_mnuDel.Name = "menuHexBox_mnuDel";
            this.menuHexBox_mnuDel.Size = new System.Drawing.Size(152, 22);
            this.menuHexBox_mnuDel.Text = "削除(&D)";
            this.menuHexBox_mnuDel.Click += new System.EventHandler(this.menuHexBox_mnuDel_Click);
            // 
            // menuHexBox_Separator1
            // 
            this.menuHexBox_Separator1.Name = "menuHexBox_Separator1";
            this.menuHexBox_Separator1.Size = new System.Drawing.Size(149, 6);
            // 
            // menuHexBox_mnuAllSelect
            // 
            this.menuHexBox_mnuAllSelect.Image = global::SPD.Properties.Resources.APP_009_すべて選択;
            this.menuHexBox_mnuAllSelect.Name = "menuHexBox_mnuAllSelect";
            this.menuHexBox_mnuAllSelect.Size = new System.Drawing.Size(152, 22);
            this.menuHexBox_mnuAllSelect.Text = "全て選択(&A)";
            this.menuHexBox_mnuAllSelect.Click += new System.EventHandler(this.menuHexBox_mnuAllSelect_Click);
            // 
            // frmBinaryIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 566);
            this.Controls.Add(this.ntTabOption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Elephant", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBinaryIO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "値の入出力";
            this.Load += new System.EventHandler(this.frmBinaryIO_Load);
            this.Shown += new System.EventHandler(this.frmBinaryIO_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBinaryIO_KeyDown);
            this.ntTabOption.ResumeLayout(false);
            this.tpFileIo.ResumeLayout(false);
            this.tpFileContents.ResumeLayout(false);
            this.menuHexBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * The form shows one binary value from a caller in a hex editor on its second tab, and lets the
 * user edit it, load it from a file, save it to a file or clear it. The caller sets CellData and
 * DispType and then shows the form. Shown copies CellData into the hex box, and the load, delete,
 * save and OK handlers each rewrite the same objCellData field. When the form closes, the caller
 * reads Cancel and CellData: OK copies the hex box contents back and clears Cancel, while Cancel,
 * Esc or the close box leave it true. Because saving and loading also replace objCellData,
 * CellData can differ from the caller's value even when Cancel is true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace SPD
{
    /// <summary>
    /// バイナリ入出力用フォーム
    /// </summary>
    public partial class frmBinaryIO : Form
    {
        // メソッド
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmBinaryIO()
        {
            // This must run before any DispType assignment, because the DispType setter changes
            // controls that this call creates.
            InitializeComponent();
        }
        #endregion

        // プロパティ
        #region フォーム終了状態プロパティ 【Cencel】
        // Starts true, so closing with the window's close box counts as Cancel; only OK clears it.
        private bool blnCancel = true;
        /// <summary>
        /// フォーム終了状態プロパティ
        /// </summary>
        [System.ComponentModel.Description("キャンセル")]
        public bool Cancel
        {
            get { return this.blnCancel; }
            set { this.blnCancel = value; }
        }
        #endregion

        #region セルデータ 【CellData】
        /// <summary>
        /// The code treats this value as either DBNull.Value (no data) or a byte array. It stays
        /// null until the caller sets it, and Shown passes it to the hex box unchanged.
        /// </summary>
        private object objCellData = null;
        /// <summary>
        /// セルデータ
        /// </summary>
        [System.ComponentModel.Description("セルデータ")]
        public object CellData
        {
            get { return this.objCellData; }
            set { this.objCellData = value; }
        }
        #endregion

        #region 表示タイプ 【DispType】
        /// <summary>
        /// The field starts at 0, but the switch below runs only when the property is assigned. If
        /// DispType is never set, the designer state stays: OK is hidden, load and delete are
        /// enabled, and the hex box follows its default.
        /// </summary>
        private int intDispType = 0;
        /// <summary>
        /// ファイル入出力タブ
        /// </summary>
        [System.ComponentModel.Description("ファイル入出力タブ")]
        public int DispType
        {
            get { return this.intDispType; }
            set
            {
                // The value is stored before the switch because menuHexBox_Opening reads this
                // field, not the controls, to decide which menu items to disable.
                intDispType = value;
                // Values other than 0 and 1 are stored but change no control. The context menu
                // then treats them like 0 and leaves every item enabled.
                switch (this.intDispType)
                {
                    // Edit mode: OK is shown so edits can be returned, and load, delete and typing
                    // in the hex box are allowed.
                    case 0:
                        this.btnOK.Visible = true;
                        this.btnLoadFile.Enabled = true;
                        this.btnDeleteData.Enabled = true;
                        this.ntHexBox.ReadOnly = false;
                        break;
                    // View mode: only save and Cancel stay useful. With OK hidden, the form can
                    // only close with Cancel left true.
                    case 1:
                        this.btnOK.Visible = false;
                        this.btnLoadFile.Enabled = false;
                        this.btnDeleteData.Enabled = false;
                        this.ntHexBox.ReadOnly = true;
                        break;
                }
            }
        }
        #endregion

        // メソッド
        #region フォームロード 【frmBinaryIO_Load】
        /// <summary>
        /// フォームロード
        /// </summary>
        private void frmBinaryIO_Load(object sender, EventArgs e)
        {
            // The handler is empty, so all initial display work happens in the Shown handler.
            try
            {
                // ルーチン無し
            }
            catch (Exception ex)
            {
                // Every handler here but the file save only logs exceptions. The user sees no
                // message, and the form stays open in whatever state it reached.
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }
        #endregion

        #region フォーム描画後 【frmBinaryIO_Shown】
        /// <summary>
        /// フォーム表示
        /// </summary>
        private void frmBinaryIO_Shown(object sender, EventArgs e)
        {
            try
            {
                // The hex box is filled here from the caller's CellData, after the caller has set
                // the properties and the form is on screen.
                this.ntHexBox.SetHexBoxData(this.objCellData);
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }
        #endregion

      #region キー押下 【frmBinaryIO_KeyDown】
      /// <summary>
      /// キー押下（Escでキャンセル）
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void frmBinaryIO_KeyDown(object sender, KeyEventArgs e)
      {
          try
          {
              // The designer sets KeyPreview, so the form gets Esc before the focused control
              // does, including while the hex box has focus.
              if (e.KeyCode == Keys.Escape)
              {
                  // Esc goes through the Cancel button's handler, so it sets Cancel and closes in
                  // exactly the same way as clicking the button.
                  this.btnCancel.PerformClick();
              }
          }
          catch (Exception ex)
          {
              NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                               System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

          }
      }
      #endregion

        #region ファイル保存ボタン押下 【btnSaveFile_Click】
        /// <summary>
        /// ファイル保存ボタン押下
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog whichever branch is taken, including the
                // early return.
                using (SaveFileDialog sfDlg = new SaveFileDialog()) 
                {
                    sfDlg.Title = "名前を付けてファイルの保存";
                    sfDlg.Filter = "すべてのファイル(*.*)|*.*";
                    sfDlg.RestoreDirectory = true;

                    if (sfDlg.ShowDialog() == DialogResult.OK)
                    {
                        // FileMode.Create creates the file, or empties it if it exists, before the
                        // data is read. A file chosen while the hex box holds no data therefore
                        // ends up with zero bytes.
                        using (FileStream fs = new FileStream(sfDlg.FileName, FileMode.Create, FileAccess.Write))
                        {
                            // Saving also stores the hex box contents in CellData. Edits made
                            // before a save stay in CellData even if the user later presses
                            // Cancel.
                            this.objCellData = this.ntHexBox.GetHexBoxData();
                            //データが設定されている場合下記処理を行う
                            if (!this.objCellData.Equals(DBNull.Value))
                            {
                                //ntHexBoxから取得したデータをbyte配列に変換
                                byte[] byteBuffer = (byte[])this.objCellData;

                                //fsに書き込む
                                fs.Write(byteBuffer, 0, byteBuffer.Count());
                            }
                        }
                    }
                    else
                    {
                        //キャンセルボタンが押された場合処理を抜ける
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // A file that could not be written is reported, so it is not taken as saved.
                MessageBox.Show(this, string.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", ex.Message), "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region ファイル呼出しボタン押下 【btnLoadFile_Click】
        /// <summary>
        /// ファイル呼出しボタン押下
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofDlg = new OpenFileDialog())
                {
                    ofDlg.Title = "データの選択";
                    ofDlg.Filter = "すべてのファイル(*.*)|*.*";
                    ofDlg.RestoreDirectory = true;

                    if (ofDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The stream is opened for reading only. The dialog's result is a file the
                        // user picked, which is normally an existing file.
                        using (FileStream fs = new FileStream(ofDlg.FileName, FileMode.OpenOrCreate, FileAccess.Read))
                        {
                            // The buffer is sized to the whole file: a 1,024-byte file gives a
                            // 1,024-element array. Files too large for a single array fail here,
                            // and that failure is only logged.
                            byte[] byteBuffer = new byte[fs.Length];

                            // A single Read call is made for the full length, and its return value
                            // is not checked.
                            fs.Read(byteBuffer, 0, Convert.ToInt32(fs.Length));

                            // The bytes replace CellData at once and then go to the hex box. As
                            // with saving, they remain in CellData even if the user cancels
                            // afterwards.
                            this.objCellData = byteBuffer;

                            this.ntHexBox.SetHexBoxData(this.objCellData);
                        }
                    }
                    else
                    {
                        //キャンセルボタンが押された場合処理を抜ける
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }
        #endregion

        #region 値データ削除ボタン押下 【btnDeleteData_Click】
        /// <summary>
        /// 値データ削除ボタン押下
        /// </summary>
        private void btnDeleteData_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2 makes No the default, so pressing Enter on the prompt does not delete
                // the data.
                if (MessageBox.Show("データ削除を行います。\r\nよろしいですか？", "確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // DBNull.Value is the marker for no data. The save handler checks for it and
                    // writes an empty file instead of casting it.
                    this.objCellData = DBNull.Value;
                    this.ntHexBox.SetHexBoxData(this.objCellData);
                }
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }
        #endregion

        #region キャンセルボタン押下 【btnCancel_Click】
        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting this again restores true even if the caller set Cancel to false before
                // showing the form.
                this.blnCancel = true;

                this.Close();
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }
        #endregion

        #region OKボタン押下 【btnOK_Click】
        /// <summary>
        /// OKボタン押下
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The data is read back before Cancel is cleared. If GetHexBoxData throws, Cancel
                // stays true, the form stays open and the error is only logged.
                this.objCellData = this.ntHexBox.GetHexBoxData();
                this.blnCancel = false;
                this.Close();
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// This handler moves focus to the hex box when the user clicks the contents tab. Tab
        /// changes made with the keyboard do not pass through here.
        /// </summary>
        private void ntTabOption_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                switch (this.ntTabOption.SelectedTab.Text.Trim())
                {
                    // Nothing is done for the file tab; the case only keeps known texts explicit.
                    case "ファイル入出力":
                        break;
                    case "ファイル内容":
                        this.ntHexBox.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);

            }
        }

        /// <summary>
        /// ContextMenuStrip Opening【menuHexBox_Opening
        /// </summary>
        private void menuHexBox_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every item is re-enabled on each opening, so items disabled by an earlier view-mode
            // opening do not stay disabled if DispType has since changed.
            try
            {
                // 全てON
                this.menuHexBox_mnuCut.Enabled = true;
                this.menuHexBox_mnuCopy.Enabled = true;
                this.menuHexBox_mnuPaste.Enabled = true;
                this.menuHexBox_mnuDel.Enabled = true;
                this.menuHexBox_Separator1.Enabled = true;
                this.menuHexBox_mnuAllSelect.Enabled = true;

                // メニュー項目クリア
                this.menuHexBox.Items.Clear();

                // The items are cleared and added back in one fixed order, so the menu always
                // shows Cut, Copy, Paste, Delete, a separator and Select All.
                this.menuHexBox.Items.Add(this.menuHexBox_mnuCut);
                this.menuHexBox.Items.Add(this.menuHexBox_mnuCopy);
                this.menuHexBox.Items.Add(this.menuHexBox_mnuPaste);
                this.menuHexBox.Items.Add(this.menuHexBox_mnuDel);
                this.menuHexBox.Items.Add(this.menuHexBox_Separator1);
                this.menuHexBox.Items.Add(this.menuHexBox_mnuAllSelect);

                // The mode is read from the field that the DispType setter stores.
                switch (this.intDispType)
                {
                    // Edit mode keeps every item enabled.
                    case 0: // 編集
                        break;
                    // View mode disables only the commands that change data. Copy and Select All
                    // stay usable alongside the read-only hex box.
                    case 1: // 参照
                        this.menuHexBox_mnuCut.Enabled = false;
                        this.menuHexBox_mnuPaste.Enabled = false;
                        this.menuHexBox_mnuDel.Enabled = false;
                        break;
                }
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ContextMenuStrip 切り取り【menuHexBox_mnuCut_Click】
        /// </summary>
        private void menuHexBox_mnuCut_Click(object sender, EventArgs e)
        {
            try
            {
                // Cut, Paste and Delete act on the hex box, which the DispType setter also marks
                // read-only in view mode.
                this.ntHexBox.Cut();
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ContextMenuStrip コピー【menuHexBox_mnuCopy_Click】
        /// </summary>
        private void menuHexBox_mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy and Select All change no data, so they work in both modes.
                this.ntHexBox.Copy();
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ContextMenuStrip 貼り付け【menuHexBox_mnuPaste_Click】
        /// </summary>
        private void menuHexBox_mnuPaste_Click(object sender, EventArgs e)
        {
            try
            {
                this.ntHexBox.Paste();
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ContextMenuStrip 削除【menuHexBox_mnuDel_Click】
        /// </summary>
        private void menuHexBox_mnuDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion here removes the bytes selected in the hex box. It does not set
                // CellData to DBNull.Value the way the delete button does.
                this.ntHexBox.Del();
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ContextMenuStrip 全て選択【menuHexBox_mnuAllSelect_Click】
        /// </summary>
        private void menuHexBox_mnuAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // This selects every byte in the hex box, so a following Copy or Cut acts on the
                // whole value.
                this.ntHexBox.SelectAll();
            }
            catch ( Exception ex )
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

/*
 * A modal registration dialog with four serial-number boxes and Register and Cancel buttons.
 * Register validates each box with the matching Serial check, then asks Serial for the
 * registration status. It closes with OK only when that status is Registered. LicencedSuccess
 * reports the outcome to the caller after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoManager
{
    /// <summary>
    /// シリアル番号入力画面。4つの入力欄を Serial.CheckInputSerial1～4 で確認する。
    /// </summary>
    public class frmSerialNoInput : Form
    {
        /// <summary>
        /// One Serial instance serves both the four input checks and the later status query, so any
        /// state those checks leave behind is visible to CheckSerialStatus.
        /// </summary>
        private readonly Serial serial = new Serial();
        private readonly TextBox[] txtSerial = new TextBox[4];

        /// <summary>
        /// シリアル番号が正しく、製品登録済みになった場合に true。
        /// </summary>
        public bool LicencedSuccess { get; private set; }

        public frmSerialNoInput()
        {
            Text = "ユーザ登録";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 110);

            Controls.Add(new Label { Text = "シリアル番号を入力してください。", Location = new Point(12, 12), AutoSize = true });
            for (int i = 0; i < txtSerial.Length; i++)
            {
                // Each box takes up to 8 characters and sits 95 pixels to the right of the
                // previous one, at x = 12, 107, 202 and 297.
                txtSerial[i] = new TextBox { MaxLength = 8, Location = new Point(12 + i * 95, 38), Width = 85 };
                Controls.Add(txtSerial[i]);
            }

            // The Register button has no DialogResult, so clicking it leaves the dialog open until
            // btnOK_Click sets one. A failed check therefore keeps the typed values in place.
            Button btnOK = new Button { Text = "登録", Location = new Point(226, 74), Width = 75 };
            Button btnCancel = new Button { Text = "キャンセル", Location = new Point(312, 74), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 入力されたシリアル番号を確認し、登録状態を再確認する。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The && chain short-circuits: once a box fails, the later boxes are not checked.
            if (!(serial.CheckInputSerial1(txtSerial[0].Text) && serial.CheckInputSerial2(txtSerial[1].Text)
                && serial.CheckInputSerial3(txtSerial[2].Text) && serial.CheckInputSerial4(txtSerial[3].Text)))
            {
                MessageBox.Show(this, "シリアル番号が正しくありません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 登録済みかどうかは Serial 自身の判定に従う
            LicencedSuccess = serial.CheckSerialStatus() == Serial.RegistryStatus.Registered;
            if (!LicencedSuccess)
            {
                MessageBox.Show(this, "製品登録を完了できませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal dialog. It is reached only after
            // LicencedSuccess has become true.
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * An About box that shows the product name, the three-part version and the registration state from
 * Serial. The state is filled in on Load, and a failure while reading it is logged without closing
 * the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoManager;

namespace SPD
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public class frmVersionInfo : Form
    {
        private PictureBox picTitle;
        private Label lblVersion;
        private Label lblStatus;
        private Button btnOK;

        public frmVersionInfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.picTitle = new PictureBox { Left = 12, Top = 12, Size = new Size(360, 120), SizeMode = PictureBoxSizeMode.Zoom, Image = Properties.Resources.SPD_TITLE };
            this.lblVersion = new Label { Left = 12, Top = 140, AutoSize = true };
            this.lblStatus = new Label { Left = 12, Top = 162, AutoSize = true };
            this.btnOK = new Button { Text = "OK", Left = 297, Top = 190, DialogResult = DialogResult.OK };
            this.Controls.AddRange(new Control[] { this.picTitle, this.lblVersion, this.lblStatus, this.btnOK });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;     // Escで閉じる
            this.ClientSize = new Size(384, 225);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "バージョン情報";
            this.Load += new EventHandler(this.frmVersionInfo_Load);
        }

        private void frmVersionInfo_Load(object sender, EventArgs e)
        {
            this.lblVersion.Text = Application.ProductName + "  Ver" + GetType().Assembly.GetName().Version.ToString(3);
            ShowSerialStatus();
        }

        /// <summary>
        /// 登録状態を表示
        /// </summary>
        private void ShowSerialStatus()
        {
            try
            {
                Serial serial = new Serial();
                // Registered and NoRegisterLimit have their own texts. Every other status falls to
                // the default expired message.
                switch (serial.CheckSerialStatus())
                {
                    case Serial.RegistryStatus.Registered:
                        this.lblStatus.Text = "ユーザ登録済み";
                        break;
                    case Serial.RegistryStatus.NoRegisterLimit:
                        // During the trial, CI_RemainDate gives the number of days left, for
                        // example "試用中 残り12日".
                        this.lblStatus.Text = "試用中 残り" + serial.CI_RemainDate.ToString() + "日";
                        break;
                    default:
                        this.lblStatus.Text = "使用期限切れ";
                        break;
                }
            }
            catch (Exception ex)
            {
                // When Serial throws, the error is logged and the status label keeps whatever it
                // held.
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

/*
 * A dialog for the hidden special settings, which holds a single animation check box. Load reads
 * the box's state from Option_Info_Special, and the box starts unchecked when that object is null.
 * OK replaces the property with a new object rather than editing the caller's one.
 */
using System;
using System.Windows.Forms;
using NtCom.NtModule;
using static NtCom.NtModule.NtXML.XML_DATA;

namespace SPD
{
    /// <summary>
    /// 特殊設定（frmOption で Ctrl+Shift+Alt+S）
    /// </summary>
    public class frmSpecialOption : Form
    {
        private CheckBox chkAnimation;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>特殊設定（OK時は編集後の新しいインスタンスを返す）</summary>
        public OPTION_INFO.OPTION_INFO_SPECIAL Option_Info_Special { get; set; }
        /// <summary>キャンセル（OK押下時のみ false）</summary>
        public bool Cancel { get; private set; } = true;

        public frmSpecialOption()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.chkAnimation = new CheckBox { Text = "アニメーション", AutoSize = true, Left = 12, Top = 12 };
            this.btnOK = new Button { Text = "OK", Left = 42, Top = 44 };
            this.btnCancel = new Button { Text = "キャンセル", Left = 123, Top = 44, DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { this.chkAnimation, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(210, 79);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "特殊設定";
            this.Load += new EventHandler(this.frmSpecialOption_Load);
        }

        private void frmSpecialOption_Load(object sender, EventArgs e)
        {
            // The stored value is a string, which NtString.StringToBool turns into the check box
            // state.
            this.chkAnimation.Checked = this.Option_Info_Special != null
                && new NtString().StringToBool(this.Option_Info_Special.SpecialAnimation);
        }

        /// <summary>
        /// OK：呼出し元の設定は書き換えず、コピーを返す
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // bool.ToString stores "True" or "False". Only SpecialAnimation is set on the new
            // instance, so the caller's original object stays untouched.
            this.Option_Info_Special = new OPTION_INFO.OPTION_INFO_SPECIAL { SpecialAnimation = this.chkAnimation.Checked.ToString() };
            this.Cancel = false;
            this.Close();
        }
    }
}

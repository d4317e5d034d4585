/*
 * A modal dialog for entering a database alias. The caller sets CI_DBName, and optionally
 * CI_DBTreeNodes and CI_MyNodeName, before showing it. Load puts the current name in the box. OK
 * checks the trimmed text, and on a rejection it shows an error and keeps the dialog open. Only an
 * accepted name is written back to CI_DBName, with Cancel turned false. Closing any other way
 * leaves both values as they were.
 */
using System;
using System.Windows.Forms;
using NtCom.NtControl;

namespace SPD
{
    /// <summary>
    /// データベース名（エイリアス）の変更
    /// </summary>
    public class frmRename : Form
    {
        private Label lblDBName;
        private TextBox txtDBName;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>重複チェック対象のDBノード</summary>
        public TreeNodeCollection CI_DBTreeNodes { get; set; }
        /// <summary>変更対象ノードの表示名（新規は空文字）</summary>
        public string CI_MyNodeName { get; set; }
        /// <summary>データベース名（入力：初期値、出力：決定値）</summary>
        public string CI_DBName { get; set; }
        /// <summary>キャンセル（OK押下時のみ false）</summary>
        public bool Cancel { get; private set; } = true;

        public frmRename()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblDBName = new Label { Text = "データベース名", AutoSize = true, Left = 12, Top = 12 };
            this.txtDBName = new TextBox { Left = 12, Top = 32, Width = 300 };
            this.btnOK = new Button { Text = "OK", Left = 156, Top = 64 };
            this.btnCancel = new Button { Text = "キャンセル", Left = 237, Top = 64, DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { this.lblDBName, this.txtDBName, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 99);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "データベース名の変更";
            this.Load += new EventHandler(this.frmRename_Load);
        }

        private void frmRename_Load(object sender, EventArgs e)
        {
            this.txtDBName.Text = this.CI_DBName;
            // Selecting the whole initial text means the first keystroke replaces it rather than
            // appending to it.
            this.txtDBName.SelectAll();
        }

        /// <summary>
        /// OK：空・「:」を含む・他のDBと重複する名前は受け付けない
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is trimmed before every check and before it is stored, so "  sales " is
                // tested and saved as "sales", and input of only spaces counts as empty.
                string name = this.txtDBName.Text.Trim();
                string msg = null;
                if (name.Length == 0)
                {
                    msg = "データベース名を入力してください。";
                }
                else if (name.Contains(":"))
                {
                    // タブ名は「DB名:オブジェクト名」で分割されるため
                    msg = "データベース名に「:」は使用できません。";
                }
                else if (this.CI_DBTreeNodes != null)
                {
                    // The duplicate check runs only when a node collection was supplied, and it
                    // looks only at the direct entries of that collection.
                    foreach (TreeNode tn in this.CI_DBTreeNodes)
                    {
                        NtTreeNode ntn = tn as NtTreeNode;
                        // The node whose Text equals CI_MyNodeName is skipped, so keeping the
                        // node's own alias is allowed. With aliases "A" and "B" and CI_MyNodeName
                        // "A", typing "A" passes and typing "B" is refused. Entries that are not
                        // NtTreeNode are ignored, and the comparison is case-sensitive.
                        if (ntn != null && tn.Text != this.CI_MyNodeName && name.Equals(ntn.CI_DBAlias))
                        {
                            msg = "同じデータベース名が既に登録されています。";
                            break;
                        }
                    }
                }
                // The first failing rule decides the message, in this order: empty, then colon,
                // then duplicate.
                if (msg != null)
                {
                    MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtDBName.Focus();
                    return;
                }
                // Only this path sets Cancel to false. The Cancel button and the close box leave
                // it true and CI_DBName unchanged.
                this.CI_DBName = name;
                this.Cancel = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception is logged and the dialog stays open, with CI_DBName and Cancel not
                // yet changed.
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                 System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

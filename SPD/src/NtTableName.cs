/*
 * Builds a 22-pixel strip with a caption docked left and the public txtTableName filling the
 * remaining width.
 */
using System.Windows.Forms;

namespace SPD
{
    /// <summary>
    /// テーブル名入力欄（テーブルデザインタブ上部）
    /// </summary>
    public class NtTableName : UserControl
    {
        /// <summary>テーブル名テキストボックス</summary>
        public TextBox txtTableName;
        private Label lblTableName;

        public NtTableName()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtTableName = new TextBox { Dock = DockStyle.Fill };
            this.lblTableName = new Label { Text = "テーブル名", AutoSize = true, Dock = DockStyle.Left, Padding = new Padding(0, 4, 4, 0) };
            // Fill は先に追加（ドッキングは後から追加したものが優先）
            this.Controls.Add(this.txtTableName);
            this.Controls.Add(this.lblTableName);
            this.Height = 22;
        }
    }
}

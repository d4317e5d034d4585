/*
 * A borderless startup window showing the title image, a status line and a progress bar. frmMain
 * drives the bar through the internal pbRead and sets the text with UpdateStartStatus while it
 * loads.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SPD
{
    /// <summary>
    /// 起動画面
    /// </summary>
    public class frmStart : Form
    {
        /// <summary>読込進捗バー（frmMain が Maximum/Value を操作）</summary>
        internal ProgressBar pbRead;
        private PictureBox picTitle;
        private Label lblStatus;

        public frmStart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.picTitle = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = Properties.Resources.SPD_TITLE };
            this.lblStatus = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            this.pbRead = new ProgressBar { Dock = DockStyle.Bottom, Height = 12 };
            this.Controls.Add(this.picTitle);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbRead);
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 220);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "起動中";
        }

        /// <summary>
        /// 起動状況表示を更新（即時再描画）
        /// </summary>
        /// <param name="caption">見出し（"読込中："など）</param>
        /// <param name="item">読込中の項目</param>
        public void UpdateStartStatus(string caption, string item)
        {
            this.lblStatus.Text = caption + item;
            // Refresh repaints at once, so the new status shows even while loading keeps the UI
            // thread busy.
            this.Refresh();
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InfoManager;
using NtCom.NtControl;
using NtCom.NtModule;
using Xunit;

namespace SPD.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsMainWindowWithMenusToolbarsRootAndThirtyTrialDays()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                Assert.EndsWith("試用中(残り30日)", form.Text);
                Assert.True(Ui.Get<MenuStrip>(form, "menuStrip1").Visible);
                foreach (string bar in new[] { "pToolStripDb", "pToolStripQuery", "pToolStripCommon", "pToolStripFilter", "pToolStripVersion" })
                    Assert.True(Ui.Get<ToolStrip>(form, bar).Visible, bar);
                NtTreeView tree = Ui.Get<NtTreeView>(form, "treeView");
                Assert.Equal(NtTreeView.NODE_TYPE.SYSTEM, ((NtTreeNode)tree.Nodes.Cast<TreeNode>().Single()).CI_NodeType);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void ExitSavesWindowAndToolbarsAndNextStartRestoresThem()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            ToolStrip bar = Ui.Get<ToolStrip>(form, "pToolStripVersion");
            try
            {
                form.Bounds = new Rectangle(40, 30, 900, 640);
                Ui.Get<SplitContainer>(form, "splitContainer1").SplitterDistance = 321;
                Ui.Get<ToolStripContainer>(form, "toolStripContainer1").BottomToolStripPanel.Controls.Add(bar);
                // frmMain_FormClosing saves through XmlDataSave and then ends the process.
                Ui.Call(form, "XmlDataSave");
            }
            finally { Ui.Stop(form); }

            form = Ui.StartMain();
            try
            {
                Assert.Equal(new Size(900, 640), form.Size);
                Assert.Equal(new Point(40, 30), form.Location);
                Assert.Equal(321, Ui.Get<SplitContainer>(form, "splitContainer1").SplitterDistance);
                Assert.Equal("BOTTOM", Ui.Get<ToolStrip>(form, "pToolStripVersion").Parent.Name);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void EndedTrialAsksForRegistrationRefusesMadeUpSerialAndEnds()
        {
            Ui.ResetStores();
            new Serial().CheckSerialStatus();
            new Xml().WriteXml_IMC_DLL("DATE", DateTime.Today.AddDays(-31).ToString("yyyy/MM/dd"));

            frmMain form = new frmMain();
            using (var dialogs = new Ui.Dialogs((f, text) =>
            {
                if (f is frmSerialNoInput input)
                {
                    if (input.Tag != null) return DialogResult.Cancel;
                    input.Tag = "typed";
                    foreach (TextBox box in input.Controls.OfType<TextBox>()) box.Text = "ABCD1234";
                    input.BeginInvoke((Action)input.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.None).PerformClick);
                    return null;
                }
                return text.StartsWith("使用期限が切れました") ? DialogResult.Yes : DialogResult.OK;
            }))
            {
                Ui.Call(form, "CheckSerial");
                Assert.Equal(new[] { "使用期限が切れました。\r\nユーザ登録を行ってください。", "シリアル番号が正しくありません。", "ユーザ登録", "プログラムを終了します。" },
                    dialogs.Seen);
            }
            Assert.True(form.IsDisposed);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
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

        /// <summary>
        /// Starts the program as its own process, as a user does, and clicks ファイル(F) with the real pointer
        /// (xdotool): its menu opens as a window of its own. Then types into a new query with real keys.
        /// </summary>
        [Fact]
        public void StartedProgramTakesRealClicksAndKeys()
        {
            Ui.ResetStores();
            using (Process spd = Start())
            {
                try
                {
                    string main = null;
                    Ui.Pump(() => (main = Windows().FirstOrDefault(w => w.Value.StartsWith("SQLite Perform")).Key) != null, 60);
                    Thread.Sleep(3000);
                    int shown = Windows().Count;
                    Ui.XDo("mousemove --window " + main + " 30 10 mousedown 1 sleep 0.2 mouseup 1");
                    Ui.Pump(() => Windows().Count > shown);
                    // Letters typed into a new query go into its text: none opens a menu by its mnemonic.
                    Ui.XDo("key Escape sleep 0.5 key ctrl+n sleep 2");
                    shown = Windows().Count;
                    Ui.XDo("type --delay 100 edit");
                    Thread.Sleep(1500);
                    Assert.Equal(shown, Windows().Count);
                }
                finally { spd.Kill(); }
            }
        }

        /// <summary>
        /// Starts the program as its own process on a trial that ended 40 days ago and answers its dialogs with real
        /// keys: いいえ, and then はい followed by キャンセル in ユーザ登録. Each time the program must end after
        /// プログラムを終了します。 without opening its main window.
        /// </summary>
        [Fact]
        public void EndedTrialEndsTheProgramWhenRegistrationIsDeclinedOrCancelled()
        {
            foreach (string[] steps in new[] { new[] { "確認", "Return", "終了", "Return" }, new[] { "確認", "Tab Return", "ユーザ登録", "Escape", "終了", "Return" } })
            {
                Ui.ResetStores();
                new Serial().CheckSerialStatus();
                new Xml().WriteXml_IMC_DLL("DATE", DateTime.Today.AddDays(-40).ToString("yyyy/MM/dd"));
                using (Process spd = Start())
                {
                    try
                    {
                        for (int i = 0; i < steps.Length; i += 2)
                        {
                            string window = null;
                            Ui.Pump(() => (window = Windows().FirstOrDefault(w => w.Value == steps[i]).Key) != null, 60);
                            Assert.DoesNotContain(Windows().Values, w => w.StartsWith("SQLite Perform"));
                            Thread.Sleep(500);
                            Ui.XDo("windowfocus " + window + " key " + steps[i + 1]);
                        }
                        Assert.True(spd.WaitForExit(20000), "the program goes on after プログラムを終了します。");
                    }
                    finally { if (!spd.HasExited) spd.Kill(); }
                }
            }
        }

        /// <summary>Starts SPD.exe as its own process with the current user's stores and a temporary folder of its own.</summary>
        static Process Start()
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SPD.exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N"))).FullName;
            Process spd = Process.Start(start);
            spd.BeginOutputReadLine();
            spd.BeginErrorReadLine();
            return spd;
        }

        /// <summary>The visible windows of the display, by id, with their titles.</summary>
        static Dictionary<string, string> Windows()
        {
            var found = new Dictionary<string, string>();
            string ids;
            while ((ids = Ui.XDo("search --onlyvisible --name ^")) == null) { }
            foreach (string id in ids.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = Ui.XDo("getwindowname " + id);
                if (name != null) found[id] = name.Trim();
            }
            return found;
        }
    }
}

/*
 * Drives the main window's options dialog and checks that its edits reach the stored option
 * object, an open query tab, the saved options after a restart, and the registry. RunOptions goes
 * through the Option menu, applies an edit once the dialog's tree pages are linked, and clicks OK.
 * ShowOptions opens the dialog without a modal loop, so a test can click and read it directly and
 * then dispose of it itself. Further tests cover the reserved-word group grid, the special-options
 * dialog reached by a key combination, the .sql association under HKEY_CLASSES_ROOT, and the
 * version dialog's trial text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using NtCom.NtModule;
using Xunit;
using static NtCom.NtModule.NtXML.XML_DATA;

namespace SPD.Tests
{
    /// <summary>Options, special options, the .sql association and version information, from the main window.</summary>
    public class OptionTests
    {
        /// <summary>
        /// Reads the main form's XmlOptionInfo member, which is the option object the tests compare
        /// against after OK.
        /// </summary>
        static OPTION_INFO Options(frmMain form) { return Ui.Get<OPTION_INFO>(form, "XmlOptionInfo"); }

        /// <summary>
        /// Yields every node depth-first, each parent before its children, so page lists follow the
        /// tree's display order.
        /// </summary>
        static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes) { yield return n; foreach (TreeNode c in Flatten(n.Nodes)) yield return c; }
        }

        /// <summary>Runs Tool → オプション; once the dialog has linked its pages, edit(dialog) runs and OK is clicked.</summary>
        static void RunOptions(frmMain form, Action<frmOption> edit, Func<Form, string, DialogResult?> others = null)
        {
            using (new Ui.Dialogs((f, text) =>
            {
                // Forms other than frmOption get OK, unless an others handler is passed, in which
                // case that handler decides the answer.
                if (!(f is frmOption opt)) return others == null ? DialogResult.OK : others(f, text);
                // The edit waits until some tree node has a Tag, which shows that the pages are
                // linked; setting opt.Tag keeps the edit to a single run.
                if (opt.Tag != null || !Flatten(Ui.Get<TreeView>(opt, "tvOption").Nodes).Any(n => n.Tag != null)) return null;
                opt.Tag = "edited";
                // BeginInvoke runs the edit and the OK click later, on the dialog's own message
                // loop, after this handler has returned.
                opt.BeginInvoke((Action)(() => { edit(opt); Ui.Get<Button>(opt, "btnOK").PerformClick(); }));
                return null;
            }))
                Ui.Click(form, "mnuOption");
        }

        /// <summary>Opens the options dialog as OpenOptionForm does, without a modal loop, and picks a page in its tree.</summary>
        static frmOption ShowOptions(frmMain form, string page)
        {
            var opt = new frmOption { Option_Info = Options(form) };
            opt.Show(form);
            TreeView tree = Ui.Get<TreeView>(opt, "tvOption");
            // Pages can be selected only after they are linked, and a node with a Tag shows that
            // they are, so the test pumps messages until one exists.
            Ui.Pump(() => Flatten(tree.Nodes).Any(n => n.Tag != null));
            // Single throws unless exactly one node carries the requested name.
            tree.SelectedNode = Flatten(tree.Nodes).Single(n => n.Name == page);
            // One more pump lets the page switch take effect before the caller uses the dialog.
            Ui.Pump(() => true);
            return opt;
        }

        [Fact]
        public void EveryOptionsPageOpensFromTheTreeAndOkReachesSettingsAndOpenQueryTab()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                Ui.Click(form, "toolStripQuery_New");
                NtEditorControl editor = ((NtTabPage)Ui.Get<TabControl>(form, "ntTabMain").SelectedTab).CI_TabPageInfo.nteQueryEditor;
                // Defaults before the dialog: line numbers are shown and a highlighter is set.
                Assert.True(editor.ShowsLineNumber);
                Assert.NotNull(editor.Highlighter);
                string[] pages = null;
                RunOptions(form, opt =>
                {
                    TreeView tree = Ui.Get<TreeView>(opt, "tvOption");
                    // Selecting each node in turn records the name of the one visible GroupBox, or
                    // null when none is visible; the expected list has null at two positions.
                    pages = Flatten(tree.Nodes).Select(n => { tree.SelectedNode = n; return opt.Controls.OfType<GroupBox>().SingleOrDefault(g => g.Visible)?.Name; }).ToArray();
                    // Three edits are made: row numbers off, font size 15, and reserved-word use
                    // off.
                    Ui.Get<CheckBox>(opt, "QueryEditor_chkRowNumber").Checked = false;
                    Ui.Get<NumericUpDown>(opt, "QueryEditor_ddlFontSize").Value = 15;
                    Ui.Get<CheckBox>(opt, "QueryEditor_chkUseSetting").Checked = false;
                });
                Assert.Equal(new[] { null, "grpOptControl_TableData", "grpOptControl_TableDesign", null, "grpOptControl_QueryEditor",
                    "grpOptControl_SQLIndent", "grpOptControl_QueryExecute", "grpOptControl_SQLResult", "grpOptControl_FileExtension" }, pages);
                OPTION_INFO.OPTION_INFO_QUERY_EDITOR saved = Options(form).Option_Info_QueryEditor;
                // The saved options hold all three values as strings.
                Assert.Equal(new[] { "False", "15", "False" }, new[] { saved.EditorRowNumber, saved.EditorFontSize, saved.ReservedWordUse });
                // The tab that was already open follows the new settings: no line numbers, size
                // 15, and no highlighter once reserved-word use is off.
                Assert.False(editor.ShowsLineNumber);
                Assert.Equal(15, (int)editor.Font.Size);
                Assert.Null(editor.Highlighter);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void ReservedWordGroupsAreAddedColouredDeletedResetAndNeedAName()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            frmOption opt = ShowOptions(form, "OptControl_QueryEditor");
            // A DialogForm is answered by setting Orange on its ColorDialog and returning OK;
            // messages ending in the confirmation phrase get Yes, and all others get OK.
            var seen = new Ui.Dialogs((f, text) =>
            {
                if (f.GetType().Name == "DialogForm")
                {
                    Ui.Get<ColorDialog>(f, "owner").Color = Color.Orange;
                    return DialogResult.OK;
                }
                return text.EndsWith("よろしいですか？") ? DialogResult.Yes : DialogResult.OK;
            });
            try
            {
                // The grid is on the second page of tabControl1.
                Ui.Get<TabControl>(opt, "tabControl1").SelectedIndex = 1;
                DataGridView grid = Ui.Get<DataGridView>(opt, "QueryEditor_dgvSetting");
                // Each row's Tag is the control that holds that row's txtReservedWords box.
                Func<int, TextBox> words = row => Ui.Get<TextBox>(grid.Rows[row].Tag, "txtReservedWords");
                // Five built-in groups come first, and column 1 holds each group's name.
                Assert.Equal(new object[] { "命令", "結合", "関数", "コメント", "文字列" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

                // Three user groups: the last is deleted again, the first gets words and a colour from its swatch's dialog.
                for (int i = 0; i < 3; i++) Ui.Click(opt, "QueryEditor_btnUserSetting");
                // The new groups are appended as rows 5 to 7, each with User in column 2.
                Assert.Equal(new object[] { "User", "User", "User" }, new[] { grid[2, 5].Value, grid[2, 6].Value, grid[2, 7].Value });
                // The current cell decides which row the delete button removes; its confirmation
                // prompt is answered Yes above.
                grid.CurrentCell = grid[1, 7];
                Ui.Click(opt, "QueryEditor_btnUserSettingDel");
                Assert.Equal(7, grid.Rows.Count);
                // Words go one per line, and the trailing line break adds no empty word, since the
                // saved list holds only FOO and BAR.
                words(5).Text = "FOO\r\nBAR\r\n";
                // Double-clicking column 0 opens the colour dialog for that row's swatch.
                Ui.Call(opt, "QueryEditor_dgvSetting_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 5));
                Assert.Equal(Color.Orange, grid[0, 5].Style.BackColor);

                // The defaults buttons put back row 0's colour and word list.
                Ui.Call(opt, "QueryEditor_dgvSetting_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                // Row 0 is first given Orange and an empty word list, so the two buttons that
                // follow visibly restore its colour and words.
                words(0).Text = "";
                grid.CurrentCell = grid[1, 0];
                Ui.Click(opt, "QueryEditor_btnClrInitialization");
                Ui.Click(opt, "QueryEditor_btnInitialization");
                Assert.Equal(Color.Blue, grid[0, 0].Style.BackColor);

                // OK refuses a group without a name, also one whose name cell holds no value at all.
                Ui.Click(opt, "btnOK");
                // Rows 5 and 6 still have no name, so OK leaves the dialog open and shows the
                // missing-entry message.
                Assert.True(opt.Visible);
                grid[1, 5].Value = "自作";
                // A null cell value is the second kind of missing name: the cell holds no value at
                // all rather than an empty string.
                grid[1, 6].Value = null;
                Ui.Click(opt, "btnOK");
                Assert.True(opt.Visible);
                grid[1, 6].Value = "空";
                Ui.Click(opt, "btnOK");
                // Once every group is named, OK hides the dialog and Cancel stays false.
                Assert.False(opt.Visible);
                Assert.False(opt.Cancel);

                var info = opt.Option_Info.Option_Info_QueryEditor.Reserved_Word_Info;
                // The colour is stored by its name.
                Assert.Equal(new[] { "自作", "User", "Orange" }, new[] { info[5].ReservedWordName, info[5].ReservedWordKind, info[5].ReservedWordColor });
                Assert.Equal(new[] { "FOO", "BAR" }, info[5].ReservedWords);
                Assert.Equal("Blue", info[0].ReservedWordColor);
                Assert.Equal(SystemValue.strInstructionArray, info[0].ReservedWords);
                // Seen keeps dialog texts in order: the delete confirmation comes first, then the
                // two colour dialogs.
                Assert.Equal(new[] { "データ削除を行います。\r\nよろしいですか？", "Color", "Color" }, seen.Seen.Take(3));
                // Two refused OK clicks give two missing-entry messages.
                Assert.Equal(2, seen.Seen.Count(t => t == "クエリエディタ 予約語分類グリッドに未入力の項目があります。"));
                // XmlDataSave writes the options, and the form started next loads them.
                Ui.Call(form, "XmlDataSave");
            }
            finally { seen.Dispose(); opt.Dispose(); Ui.Stop(form); }

            // After a restart a new query tab colours the group's words, the empty group notwithstanding.
            form = Ui.StartMain();
            try
            {
                Ui.Click(form, "toolStripQuery_New");
                // One class slot for each character of FOO.
                var classes = new CharClass[3];
                ((NtTabPage)Ui.Get<TabControl>(form, "ntTabMain").SelectedTab).CI_TabPageInfo.nteQueryEditor.Highlighter.Highlight("FOO", classes);
                Assert.Equal((CharClass)105, classes[0]);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void SpecialOptionFromCtrlShiftAltSTurnsOnTheSplitterAnimation()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                // The key-down handler is called directly with Ctrl+Shift+Alt+S. The others
                // handler then ticks chkAnimation on frmSpecialOption and clicks its OK later
                // through BeginInvoke.
                RunOptions(form, opt => Ui.Call(opt, "frmOption_KeyDown", opt, new KeyEventArgs(Keys.S | Keys.Control | Keys.Shift | Keys.Alt)), (f, text) =>
                {
                    if (!(f is frmSpecialOption special)) return DialogResult.OK;
                    Ui.Get<CheckBox>(special, "chkAnimation").Checked = true;
                    special.BeginInvoke((Action)Ui.Get<Button>(special, "btnOK").PerformClick);
                    return null;
                });
                Assert.Equal("True", Options(form).Option_Info_Special.SpecialAnimation);

                // A separate SplitContainer with its splitter at 40 is used. After the animation
                // call its distance is back at 40, and the main form has moved at least once.
                var sc = new SplitContainer { Panel1MinSize = 0, Height = 200, SplitterDistance = 40 };
                int moves = 0;
                form.LocationChanged += (s, e) => moves++;
                Ui.Call(form, "SplitContainerPanel1Animation", sc, false);
                Assert.True(moves > 0);
                Assert.Equal(40, sc.SplitterDistance);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void SqlAssociationIsWrittenAndCleared()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            frmOption opt = ShowOptions(form, "OptControl_FileExtension");
            var seen = new Ui.Dialogs((f, text) => text.Contains("よろしいですか？") ? DialogResult.Yes : DialogResult.OK);
            // The ProgId written to the registry is the main assembly's name.
            string prog = typeof(frmMain).Assembly.GetName().Name;
            try
            {
                Ui.Click(opt, "btnFileExtensionSet");
                // The default value of .sql names the ProgId, and that key's shell\open\command
                // runs this executable with the quoted file path as %1.
                Assert.Equal(prog, Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".sql").GetValue(""));
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"",
                    Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(prog + @"\shell\open\command").GetValue(""));
                Ui.Click(opt, "btnFileExtensionCls");
                // Clearing deletes both keys entirely, not only their values.
                Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".sql"));
                Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(prog));
                Assert.Equal(new[] { "拡張子の関連付けが完了しました。", "拡張子の関連付けの解除が完了しました。" }, seen.Seen.Where(t => t.EndsWith("完了しました。")));
            }
            finally { seen.Dispose(); opt.Dispose(); Ui.Stop(form); }
        }

        [Fact]
        public void VersionInfoShowsTrialDaysAndTheSerialIsCheckedAgainAfterIt()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                string status = null;
                // Stores a date 27 days back under DATE; the version dialog and the window title
                // are then expected to report 3 days left.
                new Xml().WriteXml_IMC_DLL("DATE", DateTime.Today.AddDays(-27).ToString("yyyy/MM/dd"));
                using (var d = new Ui.Dialogs((f, text) =>
                {
                    // The label texts are captured while the dialog is shown and joined with "|".
                    if (f is frmVersionInfo v) status = Ui.Get<Label>(v, "lblVersion").Text + "|" + Ui.Get<Label>(v, "lblStatus").Text;
                    return DialogResult.OK;
                }))
                {
                    Ui.Click(form, "toolStripVersion_Open");
                    // Two dialogs appear in order: the version dialog first, then the
                    // remaining-days message.
                    Assert.Equal(new[] { "バージョン情報", "使用期間が残り3日です。" }, d.Seen);
                }
                // The version is three dot-separated numbers after two spaces, and the status
                // shows the trial with its remaining days.
                Assert.Matches(@"^SPD  Ver\d+\.\d+\.\d+\|試用中 残り3日$", status);
                // The main window title also carries the remaining days.
                Assert.EndsWith("試用中(残り3日)", form.Text);
            }
            finally { Ui.Stop(form); }
        }
    }
}

/*
 * Exercises the main form's query tabs end to end. Each test starts the form, may change option
 * values before anything else, then drives menus, toolbar buttons, mouse and key handlers and
 * private methods by their string names through Ui. It checks tab captions, editor text, result
 * pages, dialog texts, saved files and connection state. StartWithDb, NewQuery and Sql build the
 * shared setup: a two-row SQLite table behind a selected tree node, a focused new query tab, and
 * Shift_JIS query files. Every test ends with Ui.Stop in a finally block, so a failing assertion
 * still closes the form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using NtCom.NtModule;
using Xunit;

namespace SPD.Tests
{
    public class QueryTabTests
    {
        /// <summary>
        /// The same encoding writes the fixture files and reads saved files back, so the Japanese
        /// comment in b.sql and the line endings compare exactly with what the program loads and
        /// writes.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");

        // Starts the program and registers a fresh database file the way DBFileOpen does after its dialogs.
        static frmMain StartWithDb(Action<NtXML.XML_DATA.OPTION_INFO> options = null)
        {
            // Runs before StartMain, as in every test that starts its own form.
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            // The callback edits the form's live option object before any query tab exists, so
            // editors and runs created later see the changed values; a null callback leaves the
            // defaults.
            options?.Invoke(Ui.Get<NtXML.XML_DATA.OPTION_INFO>(form, "XmlOptionInfo"));
            // A new GUID per call keeps each test's database file apart inside the shared scratch
            // folder.
            string path = Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N") + ".db");
            using (var con = new SQLiteConnection("Data Source=" + path))
            {
                con.Open();
                // Table t holds the rows (1,'a') and (2,'b') that the query tests read. The using
                // block disposes this connection before the program opens the file.
                new SQLiteCommand("CREATE TABLE t(id INTEGER, name TEXT); INSERT INTO t VALUES(1,'a'),(2,'b');", con).ExecuteNonQuery();
            }
            var tree = Ui.Get<NtTreeView>(form, "treeView");
            // The node built by SetDBNode is named "db"; with it selected, new query tabs carry
            // that name as caption prefix, e.g. "db:クエリ[0].sql".
            tree.SelectedNode = (TreeNode)Ui.Call(form, "SetDBNode", "db", path, (NtTreeNode)tree.Nodes[0]);
            Ui.Call(form, "toolStripQuery_Cmb_CreateComboBox");
            return form;
        }

        static TabControl Tabs(frmMain form) => Ui.Get<TabControl>(form, "ntTabMain");
        /// <summary>
        /// The selected page, which after NewQuery or OpenFileQuery is the tab just opened.
        /// </summary>
        static NtTabPage Tab(frmMain form) => (NtTabPage)Tabs(form).SelectedTab;
        static NtEditorControl Editor(frmMain form) => Tab(form).CI_TabPageInfo.nteQueryEditor;

        static NtEditorControl NewQuery(frmMain form, string text)
        {
            // New tabs are captioned クエリ[n].sql, with n counting up from 0 within one form (see
            // the close tests, which reach クエリ[3].sql).
            Ui.Click(form, "mnuQueryNew");
            NtEditorControl ed = Editor(form);
            ed.Text = text;
            ed.Focus();
            // Waits until the editor really has focus, because the edit menu, search commands and
            // key handlers act on the focused editor.
            Ui.Pump(() => ed.Focused);
            return ed;
        }

        static string Sql(string name, string text)
        {
            // Each file gets its own new directory, so tests that reuse a name such as a.sql do
            // not collide and a save-as target can sit beside its source.
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N"))).FullName, name);
            File.WriteAllText(path, text, Sjis);
            return path;
        }

        // Reads a file the program still holds open (it locks its query files against writers).
        static string Read(string path)
        {
            using (var r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Sjis)) return r.ReadToEnd();
        }

        /// <summary>
        /// Captions of the selected tab's result pages, in page order.
        /// </summary>
        static string[] ResultTabs(frmMain form) => Tab(form).CI_TabPageInfo.ntcResult.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();

        [Fact]
        public void NewQueryRunsAndShowsResultGridsAndMessage()
        {
            frmMain form = StartWithDb();
            try
            {
                // Two statements separated by CRLF give two result pages plus the message page.
                NewQuery(form, "SELECT id, name FROM t ORDER BY id;\r\nSELECT 7 AS x;");
                Assert.Equal("db:クエリ[0].sql", Tab(form).Text);
                Ui.Click(form, "toolStripQuery_Run");
                NtTabPage.TAB_PAGE_INFO info = Tab(form).CI_TabPageInfo;
                Assert.Equal(new[] { "結果[0]", "結果[1]", "メッセージ" }, ResultTabs(form));
                var grid = (DataGridView)info.ntcResult.TabPages[0].Controls[0];
                // Row index 1 is (2,'b') because of ORDER BY id; the id arrives as a long (2L),
                // the type SQLite's INTEGER column reads as.
                Assert.Equal(new object[] { 2L, "b" }, new[] { grid.Rows[1].Cells[0].Value, grid.Rows[1].Cells[1].Value });
                Assert.False(info.splitContainer.Panel2Collapsed);
                // A run of SELECTs only reports the elapsed time; the row-count text appears only
                // for statements that change rows (see the INSERT case below).
                Assert.StartsWith("実行時間：", info.txtResult.Text);
                Assert.DoesNotContain("処理件数", info.txtResult.Text);
                // Without the session option the connection is closed after the run.
                Assert.Equal(ConnectionState.Closed, info.ntDataBase.GetConnectStatus());

                // The result grid's menu copies whole rows with or without the header; the message menu selects all.
                grid.Rows[0].Selected = true;
                var menu = Ui.Get<ContextMenuStrip>(form, "menuDgvDataResult");
                Ui.Call(menu, "SetSourceControl", grid); // as Mono does on a right click
                menu.Show(grid, new Point(5, 5));
                Ui.Click(form, "menuDgvDataResult_mnuCopyInHead");
                // Copy with header puts a tab between cells and CRLF between the header line and
                // the row; copy without header gives only the row.
                Assert.Equal("id\tname\r\n1\ta", Clipboard.GetText());
                Ui.Click(form, "menuDgvDataResult_mnuCopyNoHead");
                Assert.Equal("1\ta", Clipboard.GetText());
                menu.Close();
                // Page 2 is the message page, the last of the three.
                info.ntcResult.SelectedIndex = 2;
                info.txtResult.Focus();
                Ui.Pump(() => info.txtResult.Focused);
                Ui.Click(form, "menuTxtResult_mnuAllSelect");
                // Carriage returns are stripped from both sides so a difference in how Text and
                // SelectedText report line breaks does not fail the comparison.
                Assert.Equal(info.txtResult.Text.Replace("\r", ""), info.txtResult.SelectedText.Replace("\r", ""));
                // The next run takes the first run's result pages away and disposes them with their grids.
                Ui.Click(form, "toolStripQuery_Run");
                // The disposed old grid and the identical captions show that the second run
                // rebuilt the pages rather than reusing them.
                Assert.True(grid.IsDisposed);
                Assert.Equal(new[] { "結果[0]", "結果[1]", "メッセージ" }, ResultTabs(form));
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Cases: an error leaves only the message page in red; a two-row INSERT leaves only the
        /// message page with its count; three SELECTs give three pages; a SELECT matching no rows
        /// still gets a page.
        /// </summary>
        [Theory]
        [InlineData("SELECT * FROM nosuch", new[] { "メッセージ" }, "no such table: nosuch")]
        [InlineData("INSERT INTO t VALUES(3,'c'),(4,'d')", new[] { "メッセージ" }, "処理件数:2件が処理されました。")]
        [InlineData("SELECT 1; SELECT 2; SELECT 3", new[] { "結果[0]", "結果[1]", "結果[2]", "メッセージ" }, "実行時間：")]
        [InlineData("SELECT * FROM t WHERE 0", new[] { "結果[0]", "メッセージ" }, "実行時間：")]
        public void RunShowsOneGridPerResultSetAndTheErrorOrRowCount(string sql, string[] tabs, string message)
        {
            frmMain form = StartWithDb();
            try
            {
                NewQuery(form, sql);
                Ui.Click(form, "mnuQueryExecute");
                Assert.Equal(tabs, ResultTabs(form));
                Assert.Contains(message, Tab(form).CI_TabPageInfo.txtResult.Text);
                // Red is expected only for the error case; every other message is black.
                Assert.Equal(message.StartsWith("no such") ? Color.Red : Color.Black, Tab(form).CI_TabPageInfo.txtResult.ForeColor);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void RunWithoutADatabaseSaysNoneIsSelected()
        {
            Ui.ResetStores();
            // No StartWithDb here, so no database node is selected when the query runs.
            frmMain form = Ui.StartMain();
            try
            {
                NewQuery(form, "SELECT 1");
                // Every dialog is answered OK; the only one shown is the no-database message, and
                // no result page is created.
                using (var d = new Ui.Dialogs((f, text) => DialogResult.OK))
                {
                    Ui.Click(form, "toolStripQuery_Run");
                    Assert.Equal(new[] { "実行するデータベースが選択されていません。" }, d.Seen);
                }
                Assert.Empty(ResultTabs(form));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void SessionOptionKeepsTheConnectionUntilItIsCut()
        {
            // Option values are strings, so the session switch is turned on with "True".
            frmMain form = StartWithDb(o => o.Option_Info_QueryExecute.ExecuteSessionConnect = "True");
            try
            {
                NewQuery(form, "SELECT 1");
                Ui.Click(form, "toolStripQuery_Run");
                var db = Tab(form).CI_TabPageInfo.ntDataBase;
                Ui.Click(form, "toolStripQuery_Run");
                // With the session option the tab keeps the same database object across runs and
                // leaves it open.
                Assert.Same(db, Tab(form).CI_TabPageInfo.ntDataBase);
                Assert.Equal(ConnectionState.Open, db.GetConnectStatus());
                var button = Ui.Get<ToolStripButton>(form, "toolStripQuery_Session");
                Assert.True(button.Visible && button.Enabled);

                // Answering Yes to the disconnect prompt closes the connection and disables the
                // session button.
                using (var d = new Ui.Dialogs((f, text) => DialogResult.Yes))
                {
                    Ui.Click(form, "toolStripQuery_Session");
                    Assert.Equal(new[] { "セッションを切断します。\r\nよろしいですか？" }, d.Seen);
                }
                Assert.Equal(ConnectionState.Closed, db.GetConnectStatus());
                Assert.False(button.Enabled);
                // The next run connects again.
                Ui.Click(form, "toolStripQuery_Run");
                Assert.Equal(ConnectionState.Open, Tab(form).CI_TabPageInfo.ntDataBase.GetConnectStatus());
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void CommandLineAndDroppedFilesOpenEachInItsOwnTab()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                // File a uses bare LF breaks and b has a CRLF break and a Japanese comment, to
                // check line-break handling and Shift_JIS decoding.
                string a = Sql("a.sql", "SELECT 1;\nSELECT 2;"), b = Sql("b.sql", "-- 日本語\r\nSELECT 3;"), c = Sql("c.sql", "SELECT 4;");
                // Path a is passed twice, yet only three tabs exist in the end (a, b, then the
                // dropped c), so the repeated path does not open a second tab.
                Ui.Call(form, "OpenFileQuery", (object)new[] { a, b, a });
                // The drop event carries the path of c in FileDrop format, as Explorer would hand
                // it over.
                Ui.Call(form, "NtTabMain_DragDrop", Tabs(form), new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { c }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                var pages = Tabs(form).TabPages.Cast<NtTabPage>().ToList();
                Assert.Equal(new[] { "a.sql", "b.sql", "c.sql" }, pages.Select(p => p.Text));
                // The LF-only file comes back with CRLF in the editor, so loading normalizes line
                // breaks.
                Assert.Equal(new[] { "SELECT 1;\r\nSELECT 2;", "-- 日本語\r\nSELECT 3;", "SELECT 4;" }, pages.Select(p => p.CI_TabPageInfo.nteQueryEditor.Text));
                // A file just loaded counts as unchanged.
                Assert.All(pages, p => Assert.False(p.CI_TabPageInfo.nteQueryEditor.Document.IsDirty));
                // The editor keeps the full path of its file, which Save writes back to.
                Assert.Equal(b, pages[1].CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath);
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData("Cr", "\r")]
        [InlineData("Lf", "\n")]
        public void SaveAndSaveAsWriteTheLineEndingFromTheOptions(string code, string eol)
        {
            // EditorNewLineCode is set to "Cr" or "Lf" and the expected break in eol follows from
            // it.
            frmMain form = StartWithDb(o => o.Option_Info_QueryEditor.EditorNewLineCode = code);
            try
            {
                NewQuery(form, ""); // as a user opens one first to pick the database; the file's tab then has it in its caption only
                string a = Sql("eol.sql", "SELECT 1;\r\nSELECT 2;");
                Ui.Call(form, "OpenFileQuery", (object)new[] { a });
                NtEditorControl ed = Editor(form);
                ed.Focus();
                Ui.Pump(() => ed.Focused);
                // Ctrl+End puts the caret at the end of the text; Enter then 'x' add a new last
                // line "x" and mark the document dirty.
                Ui.Call(ed, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.End));
                Ui.Call(ed, "OnKeyPress", new KeyPressEventArgs('\r'));
                Ui.Call(ed, "OnKeyPress", new KeyPressEventArgs('x'));
                Assert.True(ed.Document.IsDirty);
                Ui.Click(form, "mnuQuerySave");
                // Every break is written with the option's code, including the CRLF that was in
                // the file before it was opened.
                Assert.Equal("SELECT 1;" + eol + "SELECT 2;" + eol + "x", Read(a));
                Assert.False(ed.Document.IsDirty);
                // Saving clears the dirty flag and leaves the caption with the database prefix.
                Assert.Equal("db:eol.sql", Tab(form).Text);

                // Save as of another opened file through its dialog: the file is written and the caption follows it, keeping the database.
                string c = Sql("eol-c.sql", "SELECT 1;\r\nSELECT 2;"), b = Path.Combine(Path.GetDirectoryName(c), "eol-as.sql");
                Ui.Call(form, "OpenFileQuery", (object)new[] { c });
                // Only forms with a null Tag and an AcceptButton are answered, through
                // DataTabTests.FileDialog with the target path b; any other dialog gets null.
                using (new Ui.Dialogs((f, text) => f.Tag == null && f.AcceptButton != null ? DataTabTests.FileDialog(f, b) : null))
                    Ui.Click(form, "mnuQuerySaveNew");
                // Save-as writes file c's unchanged text to b, with the option's line break.
                Assert.Equal("SELECT 1;" + eol + "SELECT 2;", Read(b));
                Assert.Equal("db:eol-as.sql", Tab(form).Text);
                Assert.Equal(b, Editor(form).CI_SQLFilePath);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void EditMenuUndoesRedoesCutsCopiesPastesDeletesAndSelectsAll()
        {
            frmMain form = StartWithDb();
            try
            {
                // Undo and redo below depend on the order: select all and copy, then cut, undo,
                // redo.
                NtEditorControl ed = NewQuery(form, "SELECT 1");
                Ui.Click(form, "mnuAllSelect");
                Assert.Equal("SELECT 1", ed.GetSelectedText());
                Ui.Click(form, "mnuCopy");
                Assert.Equal("SELECT 1", Clipboard.GetText());
                Ui.Click(form, "mnuCut");
                Assert.Equal("", ed.Text);
                Ui.Click(form, "mnuUndo");
                Assert.Equal("SELECT 1", ed.Text);
                Ui.Click(form, "mnuRedo");
                Assert.Equal("", ed.Text);
                // Both the context-menu paste and the toolbar paste insert the clipboard text, so
                // it appears twice with nothing between.
                Ui.Click(form, "menuNtEditorQuery_mnuPaste");
                Ui.Click(form, "toolStripCommon_Paste");
                Assert.Equal("SELECT 1SELECT 1", ed.Text);
                Ui.Click(form, "menuNtEditorQuery_mnuAllSelect");
                Ui.Click(form, "menuNtEditorQuery_mnuDel");
                Assert.Equal("", ed.Text);
            }
            finally { Ui.Stop(form); }
        }

        static Form SearchDialog() => Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "SearchDialog");

        [Fact]
        public void SearchDownUpAndReplace()
        {
            frmMain form = StartWithDb();
            try
            {
                NtEditorControl ed = NewQuery(form, "select a from b; SELECT c");
                Ui.Click(form, "mnuSearch");
                Form dlg = SearchDialog();
                Ui.Get<TextBox>(dlg, "txtFind").Text = "select";
                ((Button)dlg.AcceptButton).PerformClick();
                // The dialog search for "select" selects the match at offset 0.
                Assert.Equal(0, Ui.Get<int>(ed, "anchor"));
                dlg.Close();
                ed.Focus();
                Ui.Pump(() => ed.Focused);
                Ui.Click(form, "mnuSearchDown");
                // Searching down from that match finds "SELECT" at offset 17 ("select a from b; "
                // is 17 characters), so the saved search term ignores case.
                Assert.Equal((17, "SELECT"), (Ui.Get<int>(ed, "anchor"), ed.GetSelectedText()));
                Ui.Click(form, "mnuSearchUp");
                // Searching up from offset 17 goes back to the lower-case match at 0.
                Assert.Equal((0, "select"), (Ui.Get<int>(ed, "anchor"), ed.GetSelectedText()));

                Ui.Click(form, "mnuSubstitution");
                dlg = SearchDialog();
                Ui.Get<TextBox>(dlg, "txtFind").Text = "SELECT";
                Ui.Get<TextBox>(dlg, "txtReplace").Text = "sel";
                // Replace all is found by its caption prefix; the result shows both the upper- and
                // lower-case matches replaced.
                dlg.Controls.OfType<Button>().Single(x => x.Text.StartsWith("すべて置換")).PerformClick();
                dlg.Close();
                Assert.Equal("sel a from b; sel c", ed.Text);
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData("True")]
        [InlineData("False")]
        public void EditorShowsTheOptions(string reservedWords)
        {
            frmMain form = StartWithDb(o =>
            {
                o.Option_Info_QueryEditor.ReservedWordUse = reservedWords;
                // Tab width 8, no line numbers, an EOF mark and font size 14, all given as strings
                // and checked on the editor below.
                o.Option_Info_QueryEditor.EditorTabNum = "8";
                o.Option_Info_QueryEditor.EditorRowNumber = "False";
                o.Option_Info_QueryEditor.EditorEof = "True";
                o.Option_Info_QueryEditor.EditorFontSize = "14";
            });
            try
            {
                NtEditorControl ed = NewQuery(form, "SELECT x -- c\r\n'str'");
                Assert.Equal((8, false, true, 14f), (ed.TabWidth, ed.ShowsLineNumber, ed.DrawsEofMark, ed.Font.Size));
                var words = Ui.Get<NtXML.XML_DATA.OPTION_INFO>(form, "XmlOptionInfo").Option_Info_QueryEditor.Reserved_Word_Info.ToList();
                // With reserved words on, a character's class is 100 plus the index of its word
                // group in Reserved_Word_Info; with them off, every class is 0.
                int Group(string name) => reservedWords == "True" ? 100 + words.FindIndex(w => w.ReservedWordName == name) : 0;
                CharClass[] cls = Ui.Get<CharClass[]>(ed, "classes");
                // In "SELECT x -- c\r\n'str'", offset 0 is in SELECT, 7 is the plain identifier x,
                // 9 starts the comment and 16 lies inside the string literal.
                Assert.Equal(new[] { Group("命令"), 0, Group("コメント"), Group("文字列") }, new[] { cls[0], cls[7], cls[9], cls[16] }.Select(c => (int)c));
                if (reservedWords == "True")
                {
                    var colors = Ui.Get<Dictionary<CharClass, Color[]>>(ed.ColorScheme, "colors");
                    // Colors are compared through ToArgb because Color equality also compares how
                    // the color was made, not only its value.
                    Assert.Equal(ColorTranslator.FromHtml(words.First(w => w.ReservedWordName == "命令").ReservedWordColor).ToArgb(), colors[cls[0]][0].ToArgb());
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Cancel keeps both tabs and the file; No closes the tab without saving; Yes writes
        /// "changed" to the file and closes it.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Cancel, 2, "SELECT 1;")]
        [InlineData(DialogResult.No, 1, "SELECT 1;")]
        [InlineData(DialogResult.Yes, 1, "changed")]
        public void CloseAChangedQueryAsksToSave(DialogResult answer, int tabsLeft, string fileText)
        {
            frmMain form = StartWithDb();
            try
            {
                NewQuery(form, "SELECT 0");
                // Marking the new query clean leaves the file tab as the only changed one, so
                // exactly one prompt is expected.
                Editor(form).Document.IsDirty = false;
                string a = Sql("close.sql", "SELECT 1;");
                Ui.Call(form, "OpenFileQuery", (object)new[] { a });
                Editor(form).Text = "changed";
                using (var d = new Ui.Dialogs((f, text) => answer))
                {
                    Ui.Click(form, "mnuTabMainClose");
                    Assert.Equal(new[] { "【db:close.sql】は変更されています。\r\n保存しますか？" }, d.Seen);
                }
                Assert.Equal(tabsLeft, Tabs(form).TabCount);
                // The tab still at index 0 is the new query opened first.
                Assert.Equal("db:クエリ[0].sql", Tabs(form).TabPages[0].Text);
                Assert.Equal(fileText, Read(a));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void CloseOthersAndCloseAllPromptOnlyForChangedTabs()
        {
            frmMain form = StartWithDb();
            try
            {
                // Tabs 0 and 2 are changed, tab 1 is marked clean and tab 3, the selected one, is
                // the tab kept.
                NewQuery(form, "changed 0");
                NewQuery(form, "SELECT 1").Document.IsDirty = false;
                NewQuery(form, "changed 2");
                NewQuery(form, "kept");
                using (var d = new Ui.Dialogs((f, text) => DialogResult.No))
                {
                    Ui.Click(form, "mnuTabMainOtherTabClose");
                    // Three dialogs: one first, then one for each changed tab being closed;
                    // Skip(1) checks the bracketed captions of the latter two.
                    Assert.Equal(3, d.Seen.Count);
                    Assert.Equal(new[] { "【db:クエリ[0].sql】", "【db:クエリ[2].sql】" }, d.Seen.Skip(1).Select(s => s.Substring(0, s.IndexOf('】') + 1)));
                }
                Assert.Equal(new[] { "db:クエリ[3].sql" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));

                NewQuery(form, "more");
                using (var d = new Ui.Dialogs((f, text) => DialogResult.Cancel))
                {
                    Ui.Click(form, "mnuAllTabMainClose");
                    // With two changed tabs left, closing all shows one dialog starting with 複数,
                    // and Cancel there stops before any tab closes.
                    Assert.Single(d.Seen, s => s.StartsWith("複数"));
                }
                Assert.Equal(2, Tabs(form).TabCount);
                using (var d = new Ui.Dialogs((f, text) => DialogResult.No))
                    Ui.Click(form, "mnuAllTabMainClose");
                Assert.Equal(0, Tabs(form).TabCount);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void TabsReorderByDragAndCloseByTheirCloser()
        {
            frmMain form = StartWithDb();
            try
            {
                NewQuery(form, "");
                NewQuery(form, "");
                var tabs = (NtTabControl)Tabs(form);
                TabPage first = tabs.TabPages[0];
                Rectangle r0 = tabs.GetTabRect(0), r1 = tabs.GetTabRect(1);
                // Pressing on the first tab, moving to the far edge of the second and releasing
                // moves the first tab to index 1.
                Ui.Call(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r0.Left + 4, r0.Top + 4, 0));
                Ui.Call(tabs, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, r1.Right - 4, r1.Top + 4, 0));
                Ui.Call(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, r1.Right - 4, r1.Top + 4, 0));
                Assert.Same(first, tabs.TabPages[1]);

                // The closer of a changed tab asks first; Cancel keeps it.
                ((NtTabPage)first).CI_TabPageInfo.nteQueryEditor.Text = "x";
                // GetCloserRect gives the closer box of tab 1, now the first page; the click goes
                // to its center.
                Rectangle c = (Rectangle)Ui.Call(tabs, "GetCloserRect", 1);
                Point p = new Point(c.Left + c.Width / 2, c.Top + c.Height / 2);
                using (var d = new Ui.Dialogs((f, text) => DialogResult.Cancel))
                {
                    Ui.Call(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                    Ui.Call(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                    // Cancel answers the single prompt and both tabs stay.
                    Assert.Single(d.Seen);
                }
                Assert.Equal(2, tabs.TabCount);
                using (var d = new Ui.Dialogs((f, text) => DialogResult.No))
                {
                    Ui.Call(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                    Ui.Call(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                }
                Assert.Equal(new[] { tabs.TabPages[0] }, tabs.TabPages.Cast<TabPage>());
                // The one tab left is not the changed page, so No closed that page without saving.
                Assert.NotSame(first, tabs.TabPages[0]);

                // Closing the selected tab shows the page of the tab selected after it.
                NewQuery(form, "");
                // Selects tab 0 before its closer is clicked, so the closed tab is the selected
                // one.
                tabs.SelectedIndex = 0;
                c = (Rectangle)Ui.Call(tabs, "GetCloserRect", 0);
                Ui.Call(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, c.Left + 2, c.Top + 2, 0));
                Ui.Call(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, c.Left + 2, c.Top + 2, 0));
                Assert.Equal(1, tabs.TabCount);
                // The page selected after the close must be visible, not just selected.
                Assert.True(((Control)tabs.SelectedTab).Visible);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void ExitWithChangedQueriesAsksToSaveAndCancelKeepsThem()
        {
            frmMain form = StartWithDb();
            try
            {
                NewQuery(form, "SELECT 1");
                var changed = new List<NtTabPage> { Tab(form) };
                // frmMain_FormClosing hands the changed query and design tabs to TabPageSave; true cancels the exit.
                using (var d = new Ui.Dialogs((f, text) => DialogResult.Cancel))
                {
                    // A single changed tab gives a single prompt; Cancel makes TabPageSave return
                    // true.
                    Assert.True((bool)Ui.Call(form, "TabPageSave", changed));
                    Assert.Equal(new[] { "【db:クエリ[0].sql】は変更されています。\r\n保存しますか？" }, d.Seen);
                }
                NewQuery(form, "SELECT 2");
                changed.Add(Tab(form));
                // With two changed tabs the 複数 dialog comes first, and Cancel there returns true
                // after that one dialog.
                using (var d = new Ui.Dialogs((f, text) => text.StartsWith("複数") ? DialogResult.Cancel : DialogResult.No))
                {
                    Assert.True((bool)Ui.Call(form, "TabPageSave", changed));
                    Assert.Single(d.Seen);
                }
                using (var d = new Ui.Dialogs((f, text) => DialogResult.No))
                {
                    Assert.False((bool)Ui.Call(form, "TabPageSave", changed));
                    // Answering No gives the 複数 dialog plus one prompt per tab, and the method
                    // returns false.
                    Assert.Equal(3, d.Seen.Count);
                }
                // No saves nothing, so every tab is still dirty.
                Assert.True(changed.All(p => p.CI_TabPageInfo.nteQueryEditor.Document.IsDirty));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void F5F8F9MoveTheFocusToTreeEditorAndResult()
        {
            frmMain form = StartWithDb();
            try
            {
                NtEditorControl ed = NewQuery(form, "SELECT 1");
                Ui.Click(form, "toolStripQuery_Run");
                // Calls the form's key handler directly and pumps once so the focus change lands
                // before the check.
                void Key(Keys k) { Ui.Call(form, "frmMain_KeyDown", form, new KeyEventArgs(k)); Ui.Pump(() => true); }
                Key(Keys.F5);
                Assert.True(Ui.Get<NtTreeView>(form, "treeView").Focused);
                Key(Keys.F8);
                Assert.True(ed.Focused);
                Key(Keys.F9);
                // F9 focuses the first result grid, which exists only because of the run above.
                Assert.True(Tab(form).CI_TabPageInfo.ntcResult.TabPages[0].Controls[0].Focused);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void SecondStartOpensItsFilesInTabsInOrder()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                string[] files = { Sql("b.sql", "SELECT 2;"), Sql("a.sql", "SELECT 1;") };
                // The program object is created by reflection and given this form as its main form
                // before the next-instance event is raised.
                object program = Activator.CreateInstance(typeof(frmMain).Assembly.GetType("SPD.Program"));
                Ui.Call(program, "set_MainForm", form);
                Ui.Call(program, "Program_StartupNextInstance", program, new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(files), true));
                // Files open in the order they were passed, b before a, and each editor holds its
                // file's full path.
                Assert.Equal(files, Tabs(form).TabPages.Cast<NtTabPage>().Select(p => p.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath));
            }
            finally { Ui.Stop(form); }
        }
    }
}

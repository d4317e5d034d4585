/*
 * Drives the main window through its tree, menus and dialogs to check how database files are
 * created, opened, renamed, released, optimised and refreshed, and then reads the result back from
 * the tree, the open tabs, the file itself and the saved list. Each test first resets the stores
 * and builds its own scratch file with MakeDb. It then starts the form, acts through Open and
 * RightClick with an Answer handler, and always stops the form in a finally block. Answer keeps
 * its own flags, so each handler should serve one action only. The last test uses NtDataBase
 * directly, with no window.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtControl;
using NtCom.NtDataBase;
using NtCom.NtModule;
using Xunit;

namespace SPD.Tests
{
    public class DatabaseTests
    {
        /// <summary>A database with two tables, a view, an index and a trigger, made afresh under Ui.Scratch.</summary>
        static string MakeDb(string name, string extraSql = "")
        {
            // Each call deletes and rebuilds the file, so a name used twice in one test gives a
            // fresh file with the same path. AUTOINCREMENT makes SQLite add sqlite_sequence, and
            // the UNIQUE column makes it add sqlite_autoindex_tags_1. Tests that list tables or
            // indexes expect both.
            string path = Path.Combine(Ui.Scratch, name);
            if (File.Exists(path)) File.Delete(path);
            Exec(path, "CREATE TABLE items(id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, price REAL);"
                + "CREATE TABLE tags(tag TEXT UNIQUE);"
                + "CREATE VIEW cheap AS SELECT id, name FROM items WHERE price < 10;"
                + "CREATE INDEX ix_items_name ON items(name);"
                + "CREATE TRIGGER tr_items AFTER INSERT ON items BEGIN INSERT INTO tags VALUES (NEW.name); END;" + extraSql);
            return path;
        }

        static void Exec(string path, string sql)
        {
            // Pooling is off so the file is released when the connection is disposed, and the
            // window or a later Exec can then use it.
            using (var c = new SQLiteConnection("Data Source=" + path + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Depth-first list of every descendant control, each parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Answers the file dialog with a path, the alias dialog with an alias (cancelling it once the alias has been
        /// refused, or at once without one), and every message box with OK (Yes for a question).
        /// </summary>
        static Ui.Dialogs Answer(string path = null, string alias = null)
        {
            // Both flags are captured by the closure and live as long as the handler, so one
            // Answer covers one flow of dialogs.
            bool typed = false, refused = false;
            return new Ui.Dialogs((f, text) =>
            {
                if (f is frmRename)
                {
                    // A null alias cancels the rename dialog at once. After a refusal it cancels
                    // the dialog that comes back, which ends the retry loop; otherwise the test
                    // would hang.
                    if (alias == null || refused) return DialogResult.Cancel;
                    // The handler can be called again for the same rename window, so the alias is
                    // typed only once.
                    if (typed) return null;
                    typed = true;
                    Ui.Get<TextBox>(f, "txtDBName").Text = alias;
                    // The OK click is queued with BeginInvoke rather than run inline, so it
                    // happens after this callback has returned.
                    f.BeginInvoke((Action)Ui.Get<Button>(f, "btnOK").PerformClick);
                    return null;
                }
                // A window with a plain editable ComboBox and an accept button is taken to be the
                // file dialog; derived ComboBox types are skipped by the exact type check.
                ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null && f.AcceptButton != null)
                {
                    // The window's Tag marks that the path has been typed, so a repeated call for
                    // the same file dialog does nothing more.
                    if (f.Tag != null) return null;
                    f.Tag = "typed";
                    name.Text = path;
                    f.BeginInvoke((Action)((Button)f.AcceptButton).PerformClick);
                    return null;
                }
                // Any message box after the alias was typed is read as a refusal. In the alias
                // tests this makes the handler cancel the next rename dialog, which is why Seen
                // ends with the rename title.
                refused = typed;
                // Questions end in the "よろしいですか？" suffix and get Yes; every other message box gets
                // OK.
                return text.EndsWith("よろしいですか？") ? DialogResult.Yes : DialogResult.OK;
            });
        }

        static NtTreeView Tree(frmMain form) => Ui.Get<NtTreeView>(form, "treeView");

        /// <summary>
        /// Database nodes sit one level under the root. SingleOrDefault gives null when the alias
        /// is gone, as the release test checks, and throws if two nodes share an alias.
        /// </summary>
        static NtTreeNode DbNode(frmMain form, string alias) =>
            Tree(form).Nodes[0].Nodes.Cast<NtTreeNode>().SingleOrDefault(n => n.CI_DBAlias == alias);

        static NtTreeNode Node(TreeNode from, params string[] texts)
        {
            // Each text must match exactly one child, or Single throws, which fails the test on a
            // missing or duplicated node.
            foreach (string t in texts) from = from.Nodes.Cast<TreeNode>().Single(n => n.Text == t);
            return (NtTreeNode)from;
        }

        static string[] Texts(TreeNode n) => n.Nodes.Cast<TreeNode>().Select(x => x.Text).ToArray();

        /// <summary>Registers a database through the File menu, answering the dialogs.</summary>
        static NtTreeNode Open(frmMain form, string path, string alias)
        {
            using (Answer(path, alias)) Ui.Click(form, "mnuDBFileOpen");
            return DbNode(form, alias);
        }

        /// <summary>Opens the tree menu over a node as a right-click does, and clicks one of its items.</summary>
        static string[] RightClick(frmMain form, TreeNode node, string item = null)
        {
            NtTreeView tree = Tree(form);
            tree.SelectedNode = node;
            var menu = Ui.Get<ContextMenuStrip>(form, "menuTreeView");
            // Under Mono only the control's WM_CONTEXTMENU sets the menu's SourceControl.
            var at = tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
            // 0x7B is WM_CONTEXTMENU. Its lParam packs the screen point with Y in the high word
            // and X in the low word, so (300, 200) gives (200 << 16) | 300. The point lies two
            // pixels inside the node, so the hit lands on that node.
            var m = Message.Create(tree.Handle, 0x7B, tree.Handle, (IntPtr)((at.Y << 16) | at.X));
            Ui.Call(tree, "WndProc", m);
            Ui.Pump(() => menu.Visible);
            // Every item is listed by its short name, with "!" before a disabled one, so TableMod
            // greyed out reads "!TableMod".
            string[] shown = menu.Items.Cast<ToolStripItem>().Select(i => (i.Enabled ? "" : "!") + i.Name.Replace("menuTreeView_", "")).ToArray();
            if (item != null) Ui.Get<ToolStripMenuItem>(form, item).PerformClick();
            // The menu is closed and the queue pumped before returning, so the next RightClick
            // starts with no menu open.
            menu.Close();
            Ui.Pump(() => true);
            return shown;
        }

        [Fact]
        public void NewDatabaseFileAddsEmptyNodeAndSavesList()
        {
            Ui.ResetStores();
            string path = Path.Combine(Ui.Scratch, "new.db");
            File.Delete(path);
            frmMain form = Ui.StartMain();
            try
            {
                // The alias dialog gets "fresh"; the path goes into the file dialog of the
                // new-file command.
                using (Answer(path, "fresh")) Ui.Click(form, "toolStripDB_FileNew");
                NtTreeNode db = DbNode(form, "fresh");
                Assert.Equal("fresh(" + path + ")", db.Text);
                // A new file still gets all four folder nodes; the next line checks that none of
                // them has children.
                Assert.Equal(new[] { "テーブル", "ビュー", "インデックス", "トリガー" }, Texts(db));
                Assert.All(db.Nodes.Cast<TreeNode>(), g => Assert.Empty(g.Nodes));
                // NtDataBase opening the file proves a real database file was written at the path.
                using (var file = new NtDataBase(path)) Assert.Equal(System.Data.ConnectionState.Open, file.GetConnectStatus());
                var saved = new NtXML().ReadXML().DataBase_Info.Single();
                Assert.Equal(new[] { "fresh", path }, new[] { saved.DB_ALIAS, saved.DB_NAME });
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void OpenDatabaseFileFillsItsFourFolders()
        {
            Ui.ResetStores();
            string path = MakeDb("shop.db", "CREATE TABLE line(order_id INTEGER, line_no INTEGER, qty INTEGER, PRIMARY KEY(order_id, line_no));");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "shop");
                // Tables are listed in name order, including sqlite_sequence, which the
                // AUTOINCREMENT column adds.
                Assert.Equal(new[] { "items", "line", "sqlite_sequence", "tags" }, Texts(Node(db, "テーブル")));
                NtTreeNode items = Node(db, "テーブル", "items");
                Assert.Equal(new[] { "列", "キー", "インデックス", "トリガー" }, Texts(items));
                // id is shown as not NULL, with AUTOINCREMENT in the type, even though the CREATE
                // statement gives it no NOT NULL.
                Assert.Equal(new[] { "id 【INTEGER(AUTOINCREMENT), NULL 以外】", "name 【TEXT, NULL 以外】", "price 【REAL, NULL】" }, Texts(Node(items, "列")));
                Assert.Equal(new[] { "id" }, Texts(Node(items, "キー")));
                Assert.Equal(new[] { "ix_items_name" }, Texts(Node(items, "インデックス")));
                Assert.Equal(new[] { "tr_items" }, Texts(Node(items, "トリガー")));
                // Every column of a composite key is a key, with the key image and not NULL.
                NtTreeNode line = Node(db, "テーブル", "line");
                Assert.Equal(new[] { "order_id", "line_no" }, Texts(Node(line, "キー")));
                Assert.Equal(new[] { "order_id 【INTEGER, NULL 以外】", "line_no 【INTEGER, NULL 以外】", "qty 【INTEGER, NULL】" }, Texts(Node(line, "列")));
                // Image index 20 marks the key columns; only qty, which is outside the primary
                // key, lacks it.
                Assert.Equal(new[] { true, true, false }, Node(line, "列").Nodes.Cast<TreeNode>().Select(n => n.ImageIndex == 20));
                Assert.Equal(new[] { "id 【INTEGER】", "name 【TEXT】" }, Texts(Node(db, "ビュー", "cheap", "列")));
                // The index folder keeps creation order, not name order: tags' automatic index
                // comes first, then ix_items_name, then line's index from the extra SQL.
                Assert.Equal(new[] { "sqlite_autoindex_tags_1", "ix_items_name", "sqlite_autoindex_line_1" }, Texts(Node(db, "インデックス")));
                Assert.Equal(new[] { "tr_items" }, Texts(Node(db, "トリガー")));
                Assert.Equal("shop", new NtXML().ReadXML().DataBase_Info.Single().DB_ALIAS);
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData(false, "指定されたファイルは、データベースとして認識できません。")]
        [InlineData(true, "同じデータベースが既に登録されています。")]
        public void OpenRefusesTextFileAndDatabaseAlreadyRegistered(bool registered, string message)
        {
            Ui.ResetStores();
            string path = Path.Combine(Ui.Scratch, "refused.db");
            // In the unregistered case the path holds plain text, so opening it must be refused as
            // not a database.
            if (registered) MakeDb("refused.db"); else File.WriteAllText(path, "only some text, long enough to fill a database file header and more");
            frmMain form = Ui.StartMain();
            try
            {
                if (registered) Open(form, path, "first");
                using (var d = Answer(path, "second"))
                {
                    Ui.Click(form, "toolStripDB_FileOpen");
                    // Exactly one message box is expected: either the not-a-database refusal or
                    // the duplicate-registration refusal.
                    Assert.Equal(new[] { message }, d.Seen);
                }
                // A refused open adds no node; only the first registration, if there was one,
                // stays under the root.
                Assert.Equal(registered ? new[] { "first(" + path + ")" } : new string[0], Texts(Tree(form).Nodes[0]));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void NewDatabaseCancelledAtAliasRemovesTheFile()
        {
            Ui.ResetStores();
            string path = Path.Combine(Ui.Scratch, "dropped.db");
            File.Delete(path);
            frmMain form = Ui.StartMain();
            try
            {
                // No alias is given, so the rename dialog is cancelled at once and the new file
                // must be rolled back.
                using (var d = Answer(path))
                {
                    Ui.Click(form, "mnuDBFileNew");
                    Assert.Equal(new[] { "データベース名の変更", "操作はキャンセルされました。" }, d.Seen);
                }
                // Cancelling at the alias step deletes the file that was just created and adds no
                // node.
                Assert.False(File.Exists(path));
                Assert.Empty(Tree(form).Nodes[0].Nodes);
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData("", "データベース名を入力してください。")]
        [InlineData("a:b", "データベース名に「:」は使用できません。")]
        [InlineData("other", "同じデータベース名が既に登録されています。")]
        public void AliasChangeRefusesEmptyColonAndTakenNames(string alias, string message)
        {
            Ui.ResetStores();
            string path = MakeDb("named.db");
            frmMain form = Ui.StartMain();
            try
            {
                // A second database called "other" is registered so that the taken-name case has a
                // name to clash with.
                Open(form, MakeDb("other.db"), "other");
                NtTreeNode db = Open(form, path, "named");
                using (var d = Answer(alias: alias))
                {
                    RightClick(form, db, "menuTreeView_DBFileAliasChange");
                    // The refusal comes first, then the rename dialog shows again and the handler
                    // cancels it.
                    Assert.Equal(new[] { message, "データベース名の変更" }, d.Seen);
                }
                // After any refusal the node keeps its old alias.
                Assert.Equal("named(" + path + ")", db.Text);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void NextStartReopensSavedDatabasesAndNamesOneThatHasGone()
        {
            Ui.ResetStores();
            string keep = MakeDb("keep.db"), gone = MakeDb("gone.db");
            frmMain form = Ui.StartMain();
            try
            {
                Open(form, keep, "keep");
                Open(form, gone, "gone");
            }
            finally { Ui.Stop(form); }
            // The file is deleted only after the form has stopped, so the saved list still names
            // it at the next start.
            File.Delete(gone);

            using (var d = Answer())
            {
                form = Ui.StartMain();
                try
                {
                    // Only one message is expected. It lists each missing file as alias(path)
                    // followed by a newline, and its fixed lines use \r\n.
                    Assert.Equal("以下のデータベースファイルが見つかりませんでした。\r\n見つからなかったデータベースファイルはリストから削除されます。\r\ngone(" + gone + ")" + Environment.NewLine, d.Seen.Single());
                    Assert.Equal(new[] { "keep(" + keep + ")" }, Texts(Tree(form).Nodes[0]));
                    // The remaining database is opened and filled at start; it has no "line" table
                    // because MakeDb was given no extra SQL.
                    Assert.Equal(new[] { "items", "sqlite_sequence", "tags" }, Texts(Node(DbNode(form, "keep"), "テーブル")));
                }
                finally { Ui.Stop(form); }
            }
        }

        [Fact]
        public void AliasChangeRenamesNodeAndOpenTabs()
        {
            Ui.ResetStores();
            string path = MakeDb("alias.db");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "before");
                using (Answer()) RightClick(form, Node(db, "テーブル", "items"), "menuTreeView_TableDataOpen");
                var tabs = Ui.Get<TabControl>(form, "ntTabMain");
                // Data tabs are titled alias:table, which is why a rename has to retitle them.
                Assert.Equal(new[] { "before:items" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                using (Answer(alias: "after")) RightClick(form, db, "menuTreeView_DBFileAliasChange");
                Assert.Equal("after(" + path + ")", db.Text);
                Assert.Equal(new[] { "after:items" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // The new alias is also written to the saved list.
                Assert.Equal("after", new NtXML().ReadXML().DataBase_Info.Single().DB_ALIAS);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void ReleaseRemovesNodeAndClosesItsTabs()
        {
            Ui.ResetStores();
            string path = MakeDb("release.db");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "rel"), other = Open(form, MakeDb("other.db"), "other");
                using (Answer()) RightClick(form, Node(other, "テーブル", "items"), "menuTreeView_TableDataOpen");
                using (Answer()) RightClick(form, Node(db, "テーブル", "items"), "menuTreeView_TableDataOpen");
                // No Answer here: opening a second table of the same database shows no dialog.
                RightClick(form, Node(db, "テーブル", "tags"), "menuTreeView_TableDataOpen");
                // The second query tab of the database keeps an empty alias.
                Ui.Click(form, "mnuQueryNew");
                Ui.Click(form, "mnuQueryNew");
                // The tabs still close after the database has been renamed; untouched tabs ask nothing.
                using (Answer(alias: "renamed")) RightClick(form, db, "menuTreeView_DBFileAliasChange");
                using (var d = Answer())
                {
                    RightClick(form, db, "menuTreeView_DBFileClose");
                    Assert.Equal(new[] { "データベースを解放します。\r\nよろしいですか？" }, d.Seen);
                }
                Assert.Null(DbNode(form, "renamed"));
                var tabs = Ui.Get<TabControl>(form, "ntTabMain");
                // Every tab of the released database goes, including both query tabs, and the
                // other database's tab stays.
                Assert.Equal(new[] { "other:items" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal("other", new NtXML().ReadXML().DataBase_Info.Single().DB_ALIAS);
                // A changed query tab is offered for saving, and キャンセル keeps the database and its tabs.
                db = Open(form, path, "rel");
                Ui.Click(form, "mnuQueryNew");
                ((NtTabPage)tabs.SelectedTab).CI_TabPageInfo.nteQueryEditor.Text = "SELECT 1";
                // This handler answers Yes only to the release question, and Cancel to everything
                // else, including the offer to save the changed query.
                using (var d = new Ui.Dialogs((f, text) => text.EndsWith("よろしいですか？") ? DialogResult.Yes : DialogResult.Cancel))
                {
                    RightClick(form, db, "menuTreeView_DBFileClose");
                    Assert.Equal(new[] { "データベースを解放します。\r\nよろしいですか？", "【rel:クエリ[2].sql】は変更されています。\r\n保存しますか？" }, d.Seen);
                }
                Assert.NotNull(DbNode(form, "rel"));
                // Cancel at the save question stops the release: the node stays, and so do the
                // other database's tab and the new query tab.
                Assert.Equal(2, tabs.TabPages.Count);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void OptimiseVacuumsTheFileAndReports()
        {
            Ui.ResetStores();
            // Two hundred 4000-byte zero blobs make the file a little under a megabyte, so freeing
            // them leaves many empty pages for VACUUM to reclaim.
            string path = MakeDb("big.db", "CREATE TABLE junk(b BLOB); WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 200) INSERT INTO junk SELECT zeroblob(4000) FROM n;");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "big");
                // The rows are deleted from outside the program; the file does not shrink until it
                // is vacuumed.
                Exec(path, "DELETE FROM junk");
                long before = new FileInfo(path).Length;
                using (var d = Answer())
                {
                    RightClick(form, db, "menuTreeView_DBFileOptimization");
                    Assert.Equal(new[] { "データベースの最適化が完了しました。" }, d.Seen);
                }
                // After optimisation the file must be under a tenth of its size with the empty
                // pages still in it.
                Assert.True(new FileInfo(path).Length < before / 10);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void RefreshShowsTableMadeOutsideTheProgram()
        {
            Ui.ResetStores();
            string path = MakeDb("refresh.db");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "ref");
                // The table is added behind the program's back, so only a refresh can show it.
                Exec(path, "CREATE TABLE added(x INTEGER NOT NULL)");
                RightClick(form, Node(db, "テーブル"), "menuTreeView_NewDisp");
                Assert.Equal(new[] { "added", "items", "sqlite_sequence", "tags" }, Texts(Node(db, "テーブル")));
                Assert.Equal(new[] { "x 【INTEGER, NULL 以外】" }, Texts(Node(db, "テーブル", "added", "列")));
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData("menuTreeView_TableNameCopy", "items", new[] { "テーブル", "items" })]
        [InlineData("menuTreeView_ViewNameCopy", "cheap", new[] { "ビュー", "cheap" })]
        [InlineData("menuTreeView_IndexNameCopy", "ix_items_name", new[] { "インデックス", "ix_items_name" })]
        [InlineData("menuTreeView_TriggerNameCopy", "tr_items", new[] { "テーブル", "items", "トリガー", "tr_items" })]
        [InlineData("menuTreeView_ColNameCopy", "price", new[] { "テーブル", "items", "列", "price 【REAL, NULL】" })]
        public void CopyNamePutsObjectNameOnClipboard(string item, string expected, string[] path)
        {
            Ui.ResetStores();
            string file = MakeDb("copy.db");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, file, "copy");
                // A known placeholder goes on the clipboard first, so text left over from an
                // earlier run cannot pass the check.
                Clipboard.SetText("-");
                RightClick(form, Node(db, path), item);
                Assert.Equal(expected, Clipboard.GetText());
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void TreeMenuOffersTheItemsOfEachNodeKind()
        {
            Ui.ResetStores();
            string path = MakeDb("menu.db");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode db = Open(form, path, "menu");
                // Table is a format string whose {0} is either "" or "!". sqlite_sequence gets
                // "!", so its TableMod and TableDel items must show as disabled.
                const string Refresh = " Separator4 NewDisp", Table = "TableDataOpen Separator1 {0}TableMod {0}TableDel TableNameCopy Separator2 CreateScript" + Refresh;
                var cases = new Dictionary<string, string>
                {
                    [""] = "DBFileNew DBFileOpen" + Refresh,
                    ["menu"] = "DBFileAliasChange DBFileClose DBFileOptimization" + Refresh,
                    ["menu/テーブル"] = "TableAdd" + Refresh,
                    ["menu/テーブル/items"] = string.Format(Table, ""),
                    ["menu/テーブル/sqlite_sequence"] = string.Format(Table, "!"),
                    ["menu/テーブル/items/列"] = "NewDisp",
                    ["menu/テーブル/items/列/price 【REAL, NULL】"] = "ColNameCopy",
                    ["menu/テーブル/items/キー"] = "NewDisp",
                    ["menu/テーブル/items/キー/id"] = "ColNameCopy",
                    ["menu/テーブル/items/インデックス"] = "IndexAdd" + Refresh,
                    ["menu/テーブル/items/インデックス/ix_items_name"] = "IndexMod IndexDel IndexNameCopy",
                    ["menu/テーブル/tags/インデックス/sqlite_autoindex_tags_1"] = "!IndexMod !IndexDel IndexNameCopy",
                    ["menu/テーブル/items/トリガー"] = "TriggerAdd" + Refresh,
                    ["menu/テーブル/items/トリガー/tr_items"] = "TriggerMod TriggerDel TriggerNameCopy",
                    ["menu/ビュー"] = "ViewAdd" + Refresh,
                    ["menu/ビュー/cheap"] = "ViewDataOpen Separator3 ViewMod ViewDel ViewNameCopy" + Refresh,
                    ["menu/ビュー/cheap/列"] = "NewDisp",
                    ["menu/ビュー/cheap/列/id 【INTEGER】"] = "ColNameCopy",
                    ["menu/インデックス"] = "IndexAdd" + Refresh,
                    ["menu/インデックス/sqlite_autoindex_tags_1"] = "!IndexMod !IndexDel IndexNameCopy",
                    ["menu/トリガー"] = "TriggerAdd" + Refresh,
                    ["menu/トリガー/tr_items"] = "TriggerMod TriggerDel TriggerNameCopy",
                };
                foreach (var c in cases)
                {
                    // Keys are slash paths from the root: an empty key is the root itself, and the
                    // first step is the database alias.
                    string[] steps = c.Key.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    // The alias step is skipped because Node starts at the database node.
                    TreeNode node = steps.Length == 0 ? Tree(form).Nodes[0] : Node(db, steps.Skip(1).ToArray());
                    // The node's key is put before both sides, so a failed check names the node
                    // whose menu differed.
                    Assert.Equal(c.Key + ": " + c.Value, c.Key + ": " + string.Join(" ", RightClick(form, node)));
                }
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void DataBaseKeepsSeveralReadersOpenRefusesMissingFileAndReleasesOnClose()
        {
            string path = MakeDb("readers.db");
            var db = new NtDataBase(path);
            // cols is reopened for each table while names is still being read, which checks that
            // several readers can stay open on one connection.
            NtDataReader names = db.GetTableNameList(), cols = null;
            var seen = new List<string>();
            while (names.Read())
            {
                cols = db.ExecuteReader("PRAGMA TABLE_INFO(\"" + names.GetCnvString(0) + "\")");
                while (cols.Read()) seen.Add(names.GetCnvString(0) + "." + cols.GetCnvString(1));
            }
            Assert.Equal(new[] { "cheap.id", "cheap.name", "items.id", "items.name", "items.price", "sqlite_sequence.name", "sqlite_sequence.seq", "tags.tag" }, seen);
            db.CloseDataBase();
            // An exclusive lock and DROP TABLE from a new connection succeed only if CloseDataBase
            // has released the file.
            Exec(path, "BEGIN EXCLUSIVE; DROP TABLE tags; COMMIT;");

            string missing = Path.Combine(Ui.Scratch, "missing.db");
            // Opening a missing path must throw and must not leave a new empty file behind.
            Assert.ThrowsAny<Exception>(() => new NtDataBase(missing));
            Assert.False(File.Exists(missing));
        }
    }
}

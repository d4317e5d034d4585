/*
 * Checks the table designer and the object scripts reached from the tree menu. It builds scratch
 * SQLite files, registers each one under the alias "db" through the form's SetDBNode, and opens
 * designs or queries with TreeMenu. Fields are typed into the design table with Fill, and each
 * test saves or runs the result. Results are read back from the file with Rows, and from the tree
 * with Find and All. Design rows hold name, type, size, not-NULL, default and key, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtControl;
using Xunit;
using NT = NtCom.NtControl.NtTreeView.NODE_TYPE;

namespace SPD.Tests
{
    public class DesignTests
    {
        // A database file in the scratch folder, registered in the tree the way DBFileOpen does.
        static string MakeDb(params string[] sql)
        {
            // A GUID file name gives each call its own new file, so tests never share or delete
            // each other's databases.
            string path = Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N") + ".db");
            using (var c = new SQLiteConnection("Data Source=" + path + ";Pooling=False"))
            {
                c.Open();
                // Statements run one by one in the given order, so later ones can use tables made
                // by earlier ones.
                foreach (string s in sql) using (var cmd = new SQLiteCommand(s, c)) cmd.ExecuteNonQuery();
            }
            return path;
        }

        static List<string> Rows(string path, string sql)
        {
            var list = new List<string>();
            using (var c = new SQLiteConnection("Data Source=" + path + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) list.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r.IsDBNull(i) ? "NULL" : Convert.ToString(r.GetValue(i)))));
            }
            return list;
        }

        static NtTreeNode Register(frmMain f, string path)
        {
            var root = (NtTreeNode)Ui.Get<NtTreeView>(f, "treeView").Nodes[0];
            // The private SetDBNode registers the file under alias "db" without going through the
            // file dialogs, and the tests use the node it returns.
            return (NtTreeNode)Ui.Call(f, "SetDBNode", "db", path, root);
        }

        static NtTreeNode Find(TreeNode under, NT type, string text = null)
        {
            // Depth-first search in tree order that returns the first node of the kind, and of the
            // exact text if one is given; null if none.
            foreach (TreeNode n in under.Nodes)
            {
                if (((NtTreeNode)n).CI_NodeType == type && (text == null || n.Text == text)) return (NtTreeNode)n;
                NtTreeNode d = Find(n, type, text);
                if (d != null) return d;
            }
            return null;
        }

        // Right-click on the node: the tree menu is shown over the tree and the item clicked.
        static void TreeMenu(frmMain f, TreeNode node, string item)
        {
            var tree = Ui.Get<NtTreeView>(f, "treeView");
            tree.SelectedNode = node;
            var menu = Ui.Get<ContextMenuStrip>(f, "menuTreeView");
            // Mono's Show(control, point) leaves SourceControl unset; a right-click sets it so.
            Ui.Call(menu, "SetSourceControl", tree);
            // Showing at (5, 5) puts the menu over the tree, the way the handlers expect when they
            // read the menu's source.
            menu.Show(tree, new Point(5, 5));
            Ui.Pump(() => true);
            // The item must be on the menu, either at the top or two submenus down (script kind,
            // then target), before it is clicked by name.
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), i => i.Name == item || (i is ToolStripMenuItem m && m.DropDownItems.Cast<ToolStripItem>().Any(s => s is ToolStripMenuItem sm && sm.DropDownItems.Cast<ToolStripItem>().Any(x => x.Name == item))));
            menu.Close();
            Ui.Click(f, item);
        }

        static NtTabPage Tab(frmMain f) => (NtTabPage)Ui.Get<TabControl>(f, "ntTabMain").SelectedTab;

        static DataTable Design(frmMain f) => (DataTable)Tab(f).CI_TabPageInfo.dgvData.DataSource;

        // Field rows as typed into the design grid (Mono's grid shows rows added to its table only once rebound).
        static void Fill(frmMain f, params object[][] rows)
        {
            DataTable dt = Design(f);
            foreach (object[] r in rows) dt.Rows.Add(r);
            // Setting DataSource to null and back rebinds the grid, so it shows the rows just
            // added to its table.
            Tab(f).CI_TabPageInfo.dgvData.DataSource = null;
            Tab(f).CI_TabPageInfo.dgvData.DataSource = dt;
        }

        [Fact]
        public void AddTableFromTreeCreatesItWithColumnsAndKeyAndShowsItInTree()
        {
            Ui.ResetStores();
            string db = MakeDb();
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                TreeMenu(form, Find(dbNode, NT.TABLE_GROUP), "menuTreeView_TableAdd");
                Assert.Equal("db:新しいテーブル", Tab(form).Text);
                Tab(form).CI_TabPageInfo.txtTableName.Text = "items";
                // Rows are name, type, size, not-NULL, default, key: id is a NOT NULL key, and
                // name is VARCHAR of size 20 with default 'x'.
                Fill(form, new object[] { "id", "INTEGER", null, true, null, true }, new object[] { "name", "VARCHAR", "20", false, "'x'", false },
                    new object[] { "price", "REAL", null, false, null, false });
                // Only the confirmation to apply the fields gets Yes; any other dialog gets null
                // from the handler.
                using (var d = new Ui.Dialogs((w, t) => t.StartsWith("フィールド情報を反映します") ? DialogResult.Yes : (DialogResult?)null))
                {
                    Ui.Click(form, "mnuDesignSave");
                    Assert.Single(d.Seen);
                }
                // Size 20 becomes VARCHAR(20), and the ticked not-NULL and key boxes become
                // notnull 1 and pk 1 in table_info.
                Assert.Equal(new[] { "0|id|INTEGER|1|NULL|1", "1|name|VARCHAR(20)|0|'x'|0", "2|price|REAL|0|NULL|0" }, Rows(db, "PRAGMA table_info(items)"));
                Assert.NotNull(Find(Find(dbNode, NT.TABLE_GROUP), NT.TABLE_NODE, "items"));
                // After saving, the tab is retitled from the new-table caption to the table's
                // name.
                Assert.Equal("db:items", Tab(form).Text);
            }
            finally { Ui.Stop(form); }
        }

        const string Shop = "CREATE TABLE t(id INTEGER PRIMARY KEY, name TEXT NOT NULL)";
        /// <summary>
        /// One table with two rows (ids 1 and 5), plus an index, a trigger and a view on it; with
        /// the table that makes four objects in sqlite_master.
        /// </summary>
        static readonly string[] ShopAll = { Shop, "INSERT INTO t(name) VALUES ('a')", "INSERT INTO t(id, name) VALUES (5, 'b')",
            "CREATE INDEX ix ON t(name)", "CREATE TRIGGER tg AFTER INSERT ON t BEGIN SELECT 1; END", "CREATE VIEW v AS SELECT name FROM t" };

        static string Editor(frmMain f) => Tab(f).CI_TabPageInfo.nteQueryEditor.Text;

        [Fact]
        public void ModifyTableAddsColumnAndKeepsRowsIndexAndTrigger()
        {
            Ui.ResetStores();
            // The added memo column and the index name with a space test that the rebuild keeps
            // later columns and quoted names.
            string db = MakeDb(ShopAll.Concat(new[] { "ALTER TABLE t ADD COLUMN memo varchar(20)", "CREATE INDEX \"my ix\" ON t(id)" }).ToArray());
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                TreeMenu(form, Find(dbNode, NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                DataTable dt = Design(form);
                // memo's declared varchar(20) reads back as type VARCHAR and size 20. name shows
                // not-NULL False even though its CREATE says NOT NULL.
                Assert.Equal(new[] { "id|INTEGER||False||True", "name|TEXT||True||False", "memo|VARCHAR|20|False||False" },
                    dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
                // New NOT NULL columns with no default take the type's initial value in the rows already there.
                Fill(form, new object[] { "note", "VARCHAR", "10", true, null, false }, new object[] { "d", "DATETIME", null, true, null, false },
                    new object[] { "g", "GUID", null, true, null, false });
                // A field typed into the new row through the grid's editing joins the table when the grid loses focus.
                var grid = Tab(form).CI_TabPageInfo.dgvData;
                grid.Focus();
                int row = grid.NewRowIndex;
                // Each cell of the new row is typed through the editing control, with the queue
                // pumped so the grid takes the value.
                foreach (var (col, text) in new[] { (0, "qty"), (1, "INTEGER") })
                {
                    grid.CurrentCell = grid[col, row];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    Ui.Pump(() => true);
                }
                // Moving to the size cell moves off the type cell that was just typed.
                grid.CurrentCell = grid[2, row];
                using (var d = new Ui.Dialogs((w, t) => DialogResult.Yes))
                {
                    Ui.Click(form, "toolStripQuery_DesignExecute");
                    Assert.Single(d.Seen);
                }
                // Existing rows keep NULL in memo, and take '' for the VARCHAR note, 0001-01-01
                // for the DATETIME d, and a GUID-shaped text for g, as the LIKE pattern checks.
                Assert.Equal(new[] { "1|a|NULL||0001-01-01|1", "5|b|NULL||0001-01-01|1" },
                    Rows(db, "SELECT id, name, memo, note, d || '', g LIKE '________-____-____-____-____________' FROM t ORDER BY id"));
                Assert.Equal(new[] { "id|INTEGER", "name|TEXT", "memo|VARCHAR(20)", "note|VARCHAR(10)", "d|DATETIME", "g|GUID", "qty|INTEGER" }, Rows(db, "SELECT name, type FROM pragma_table_info('t')"));
                // Rebuilding the table keeps every other object, including the index whose name
                // has a space.
                Assert.Equal(new[] { "index|ix", "index|my ix", "table|t", "trigger|tg", "view|v" }, Rows(db, "SELECT type, name FROM sqlite_master ORDER BY name"));
                Assert.NotNull(Find(Find(dbNode, NT.TABLE_NODE, "t"), NT.TABLE_NODE_CHILD_COL_NODE, "note 【VARCHAR(10), NULL 以外】"));
                // The rows written so read back: the table's data and its design, opened anew, show with no message.
                using (var d = new Ui.Dialogs((w, t) => DialogResult.OK))
                {
                    Ui.Click(form, "mnuTabMainClose");
                    TreeMenu(form, Find(dbNode, NT.TABLE_NODE, "t"), "menuTreeView_TableDataOpen");
                    // Row 1 is id 5; its DATETIME written as 0001-01-01 reads back as DateTime(1,
                    // 1, 1) rather than failing to convert.
                    Assert.Equal(new DateTime(1, 1, 1), Tab(form).CI_TabPageInfo.dgvData["d", 1].Value);
                    TreeMenu(form, Find(dbNode, NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                    // Seven design rows: the three first columns, three filled in and qty typed
                    // in.
                    Assert.Equal(7, Design(form).Rows.Count);
                    Assert.Empty(d.Seen);
                }
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void DesignGridInsertsBlankRowsAboveSelectionDeletesRowsAndRefreshReloadsTable()
        {
            Ui.ResetStores();
            string db = MakeDb(Shop);
            frmMain form = Ui.StartMain();
            try
            {
                TreeMenu(form, Find(Register(form, db), NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                NtDataGridView grid = Tab(form).CI_TabPageInfo.dgvData;
                DataTable dt = Design(form);
                // With row 1 (name) selected, the insert command puts a blank row above it,
                // between id and name.
                grid.Rows[1].Selected = true;
                Ui.Click(form, "menuDgvDataDesign_mnuDesignIns");
                Assert.Equal(new[] { "id", "", "name" }, dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Focus();
                // The grid must have focus before mnuDel, so the pump waits until it does.
                Ui.Pump(() => grid.Focused);
                using (var d = new Ui.Dialogs((w, t) => DialogResult.Yes))
                {
                    Ui.Click(form, "mnuDel");
                    Assert.Equal(new[] { "行の削除を行います。\r\nよろしいですか？" }, d.Seen);
                }
                // Rows come from the grid here; the grid's new-row placeholder is skipped.
                Assert.Equal(new[] { "", "name" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value.ToString()));

                // Rows is used only to run the ALTER; its result is not needed.
                Rows(db, "ALTER TABLE t ADD COLUMN extra BLOB");
                Ui.Click(form, "menuDgvDataDesign_mnuDesignNewDisp");
                // Refresh reads the table again from the file: the unsaved blank row is dropped
                // and the extra column appears.
                Assert.Equal(new[] { "id", "name", "extra" }, Design(form).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData(NT.TABLE_NODE, "t", "menuTreeView_TableDel")]
        [InlineData(NT.VIEW_NODE, "v", "menuTreeView_ViewDel")]
        [InlineData(NT.INDEX_NODE, "ix", "menuTreeView_IndexDel")]
        [InlineData(NT.TABLE_NODE_CHILD_INDEX_NODE, "ix", "menuTreeView_IndexDel")]
        [InlineData(NT.TRIGGER_NODE, "tg", "menuTreeView_TriggerDel")]
        [InlineData(NT.TABLE_NODE_CHILD_TRIGGER_NODE, "tg", "menuTreeView_TriggerDel")]
        public void DeleteDropsObjectAfterPromptAndItsNodesLeaveTheTree(NT type, string name, string item)
        {
            Ui.ResetStores();
            string db = MakeDb(ShopAll);
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                using (var d = new Ui.Dialogs((w, t) => DialogResult.Yes))
                {
                    TreeMenu(form, Find(dbNode, type, name), item);
                    Assert.Single(d.Seen);
                }
                // Names are test literals, so building the query by concatenation is enough here.
                Assert.Empty(Rows(db, "SELECT name FROM sqlite_master WHERE name = '" + name + "'"));
                // Every object node left in the tree still names an object of the file, and the others are all there.
                var left = new[] { NT.TABLE_NODE, NT.VIEW_NODE, NT.INDEX_NODE, NT.TRIGGER_NODE, NT.TABLE_NODE_CHILD_INDEX_NODE, NT.TABLE_NODE_CHILD_TRIGGER_NODE }
                    .SelectMany(k => All(dbNode).Where(n => n.CI_NodeType == k)).Select(n => n.CI_NodeObjectName).Distinct().OrderBy(n => n);
                // Indexes and triggers show both in their groups and under their table, so names
                // are made distinct and sorted before they are compared with the file.
                Assert.Equal(Rows(db, "SELECT name FROM sqlite_master ORDER BY name"), left);
            }
            finally { Ui.Stop(form); }
        }

        static IEnumerable<NtTreeNode> All(TreeNode under) => under.Nodes.Cast<NtTreeNode>().SelectMany(n => new[] { n }.Concat(All(n)));

        static IEnumerable<Control> All(Control under) => under.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        [Theory]
        [InlineData(NT.VIEW_GROUP, null, "menuTreeView_ViewAdd", "CREATE VIEW ビュー名 \nAS \nSELECT \n")]
        [InlineData(NT.INDEX_GROUP, null, "menuTreeView_IndexAdd", "CREATE INDEX インデックス名 \nON テーブル名\n( \n\n)\n")]
        [InlineData(NT.TABLE_NODE_CHILD_INDEX, null, "menuTreeView_IndexAdd", "CREATE INDEX インデックス名 \nON t\n( \n\n)\n")]
        [InlineData(NT.TRIGGER_GROUP, null, "menuTreeView_TriggerAdd", "CREATE TRIGGER トリガー名 \nデータベースイベント \nON テーブル名\nBEGIN\n\t;\nEND\n")]
        [InlineData(NT.TABLE_NODE_CHILD_TRIGGER, null, "menuTreeView_TriggerAdd", "CREATE TRIGGER トリガー名 \nデータベースイベント \nON t\nBEGIN\n\t;\nEND\n")]
        [InlineData(NT.VIEW_NODE, "v", "menuTreeView_ViewMod", "DROP VIEW v;\n\nCREATE VIEW v AS SELECT name FROM t;\n")]
        [InlineData(NT.INDEX_NODE, "ix", "menuTreeView_IndexMod", "DROP INDEX \"ix\";\n\nCREATE INDEX ix ON t(name);\n")]
        [InlineData(NT.TABLE_NODE_CHILD_TRIGGER_NODE, "tg", "menuTreeView_TriggerMod", "DROP TRIGGER \"tg\";\n\nCREATE TRIGGER tg AFTER INSERT ON t BEGIN SELECT 1; END;\n")]
        public void AddAndModifyOpenNewQueryWithTemplateOrDropAndCreate(NT type, string name, string item, string sql)
        {
            Ui.ResetStores();
            string db = MakeDb(ShopAll);
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                TreeMenu(form, Find(dbNode, type, name), item);
                Assert.Equal(NT.QUERY, Tab(form).CI_TabPageInfo.NodeType);
                // Expected scripts use \n and are compared with Environment.NewLine.
                Assert.Equal(sql.Replace("\n", Environment.NewLine), Editor(form));
                // Opening a template or a DROP-and-CREATE script runs nothing, so all four objects
                // stay.
                Assert.Equal(4, Rows(db, "SELECT name FROM sqlite_master").Count);
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData("Select", "SELECT\n     id\n,    name\nFROM\n     t\n")]
        [InlineData("Insert", "INSERT INTO t\n(\n     id\n,    name\n) VALUES (\n \n,\n)\n")]
        [InlineData("Update", "UPDATE t SET\n     id = \n,    name = \n--WHERE\n")]
        [InlineData("Delete", "DELETE FROM t\n--WHERE\n")]
        [InlineData("Create", "CREATE TABLE t(id INTEGER PRIMARY KEY, name TEXT NOT NULL)")]
        [InlineData("Drop", "DROP TABLE t\n")]
        public void ScriptForTableGoesToNewQueryClipboardAndFile(string kind, string sql)
        {
            Ui.ResetStores();
            string db = MakeDb(ShopAll);
            frmMain form = Ui.StartMain();
            sql = sql.Replace("\n", Environment.NewLine);
            try
            {
                NtTreeNode table = Find(Register(form, db), NT.TABLE_NODE, "t");
                TreeMenu(form, table, "menuTreeView_CreateScript_" + kind + "_NewQuery");
                Assert.Equal(sql, Editor(form));

                Clipboard.Clear();
                TreeMenu(form, table, "menuTreeView_CreateScript_" + kind + "_Clipboard");
                Assert.Equal(sql, Clipboard.GetText());

                // The save dialog offers "t_KIND"; it is given the full path of that file in the scratch folder.
                string file = Path.Combine(Ui.Scratch, "t_" + kind.ToUpper() + ".sql");
                File.Delete(file);
                bool saved = false;
                using (var d = new Ui.Dialogs((w, t) =>
                {
                    if (t != "名前を付けてSQLファイルの保存") return DialogResult.OK;
                    ComboBox name = All(w).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // The assignment inside the condition sets saved, so the path is typed and
                    // accepted only the first time this dialog is seen.
                    if (!saved && (saved = true))
                    {
                        name.Text = file;
                        w.BeginInvoke((Action)((Button)w.AcceptButton).PerformClick);
                    }
                    return null;
                }))
                    TreeMenu(form, table, "menuTreeView_CreateScript_" + kind + "_File");
                // The script file is written in Shift_JIS, so it is read back with that encoding.
                Assert.Equal(sql, File.ReadAllText(file, System.Text.Encoding.GetEncoding("shift_jis")));
            }
            finally { Ui.Stop(form); }
        }

        // Adds a table named name with the given field rows (name, type, size) and applies it; returns the messages seen.
        static List<string> ApplyNew(frmMain f, NtTreeNode dbNode, string name, params string[][] fields)
        {
            TreeMenu(f, Find(dbNode, NT.TABLE_GROUP), "menuTreeView_TableAdd");
            Tab(f).CI_TabPageInfo.txtTableName.Text = name;
            // Every field is added with not-NULL, default and key left empty, so only name, type
            // and size are tested.
            Fill(f, fields.Select(fld => new object[] { fld[0], fld[1], fld[2], false, null, false }).ToArray());
            using (var d = new Ui.Dialogs((w, t) => t.StartsWith("フィールド情報を反映します") ? DialogResult.Yes : DialogResult.OK))
            {
                Ui.Click(f, "menuDgvDataDesign_mnuDesignSave");
                return d.Seen;
            }
        }

        [Theory]
        [InlineData("", "a", "TEXT", "", "テーブル名が入力されていません。")]
        [InlineData("n", null, null, null, "フィールドが登録されていません。")]
        [InlineData("n", " ", "TEXT", "", "フィールド項目は必須入力です。")]
        [InlineData("n", "a b", "TEXT", "", "フィールド項目に半角スペースは入力できません。")]
        [InlineData("m", "a", "VARCHAR", "x", "サイズの入力が不正です。")]
        [InlineData("m", "a", "VARCHAR", "10,", "サイズの入力が不正です。")]
        [InlineData("N", "a", "TEXT", "", "テーブル名が重複しています。")]
        [InlineData("my table", "a", "TEXT", "", "以下のエラーが発生したため、処理を中断しました。")]
        public void BadDesignIsRefusedWithItsMessageAndNothingIsCreated(string table, string field, string type, string size, string message)
        {
            Ui.ResetStores();
            string db = MakeDb("CREATE TABLE n(x)");
            frmMain form = Ui.StartMain();
            try
            {
                var fields = field == null ? new string[0][] : new[] { new[] { field, type, size } };
                List<string> seen = ApplyNew(form, Register(form, db), table, fields);
                // Only the last message is checked, and only its start, since the SQL error text
                // after it can vary.
                Assert.StartsWith(message, seen.Last());
                // Nothing new may be created, and the existing table n must keep its single column
                // x.
                Assert.Equal(new[] { "n" }, Rows(db, "SELECT name FROM sqlite_master"));
                Assert.Equal(new[] { "x" }, Rows(db, "SELECT name FROM pragma_table_info('n')"));
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData(new[] { "a", "a" }, new[] { "TEXT", "INT" }, null, "フィールド名が重複しています。")]
        [InlineData(new[] { "a", "b" }, new[] { "AUTOINCREMENT", "AUTOINCREMENT" }, null, "AUTOINCREMENT型は１テーブルに複数設定できません。")]
        [InlineData(new[] { "a", "b" }, new[] { "VARCHAR", "VARCHAR" }, new[] { "", "x" }, "サイズの入力が不正です。")]
        public void FieldRulesAcrossRowsAreChecked(string[] names, string[] types, string[] sizes, string message)
        {
            Ui.ResetStores();
            string db = MakeDb();
            frmMain form = Ui.StartMain();
            try
            {
                List<string> seen = ApplyNew(form, Register(form, db), "n", new[] { names[0], types[0], sizes?[0] }, new[] { names[1], types[1], sizes?[1] });
                // Each cross-row rule fails with just its own message, so the check comes before
                // the apply confirmation.
                Assert.Equal(new[] { message }, seen);
                Assert.Empty(Rows(db, "SELECT name FROM sqlite_master"));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void NotNullAndKeyTickedOnColumnsWithNullsFillTheTypesInitialValue()
        {
            Ui.ResetStores();
            string db = MakeDb("CREATE TABLE t(n INTEGER, s TEXT, d DECIMAL)", "INSERT INTO t VALUES (NULL, NULL, NULL)", "INSERT INTO t VALUES (2, 'b', 1.5)");
            frmMain form = Ui.StartMain();
            try
            {
                TreeMenu(form, Find(Register(form, db), NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                DataTable dt = Design(form);
                // Index 0 is column n and 2 is d; both hold NULL in the first row and get not-NULL
                // ticked, while s gets key ticked.
                dt.Rows[0][(int)DESIGN.FLD_NULL] = true;
                dt.Rows[1][(int)DESIGN.FLD_KEY] = true;
                dt.Rows[2][(int)DESIGN.FLD_NULL] = true;
                using (var d = new Ui.Dialogs((w, t) => DialogResult.Yes))
                    Ui.Click(form, "mnuDesignSave");
                // The NULLs become 0, '' and 0, so ordered by n the filled row now comes first
                // with empty s.
                Assert.Equal(new[] { "0||0", "2|b|1.5" }, Rows(db, "SELECT * FROM t ORDER BY n"));
                // s becomes the key but still reads notnull 0, while n and d read notnull 1.
                Assert.Equal(new[] { "n|1|0", "s|0|1", "d|1|0" }, Rows(db, "SELECT name, \"notnull\", pk FROM pragma_table_info('t')"));
            }
            finally { Ui.Stop(form); }
        }

        [Theory]
        [InlineData(DialogResult.Yes)]
        [InlineData(DialogResult.No)]
        public void FailedDataMoveAsksWhetherToKeepTheOldTable(DialogResult keep)
        {
            Ui.ResetStores();
            // The two rows share the value 'x', so making a the key must make the data move fail.
            string db = MakeDb("CREATE TABLE t(a TEXT)", "INSERT INTO t VALUES ('x')", "INSERT INTO t VALUES ('x')");
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                TreeMenu(form, Find(dbNode, NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                Design(form).Rows[0][(int)DESIGN.FLD_KEY] = true;
                // Only the keep-old-table question gets the answer under test; every other dialog
                // gets Yes.
                using (var d = new Ui.Dialogs((w, t) => t.StartsWith("データの移行") ? keep : DialogResult.Yes))
                {
                    Ui.Click(form, "mnuDesignSave");
                    Assert.StartsWith("データの移行でエラーが有りました。", d.Seen.Last());
                }
                // The rebuilt t is left empty after the failed move.
                Assert.Empty(Rows(db, "SELECT * FROM t"));
                // The old table is kept under a name starting with "t_"; the escape makes the
                // underscore literal in LIKE.
                List<string> backup = Rows(db, "SELECT name FROM sqlite_master WHERE name LIKE 't\\_%' ESCAPE '\\'");
                Assert.Equal(keep == DialogResult.Yes ? 1 : 0, backup.Count);
                // A kept old table also shows in the tree, and a dropped one leaves no node.
                Assert.Equal(backup, All(dbNode).Where(n => n.CI_NodeType == NT.TABLE_NODE && n.Text != "t").Select(n => n.Text));
                // The kept table still holds both original rows.
                if (backup.Count == 1) Assert.Equal(new[] { "x", "x" }, Rows(db, "SELECT a FROM " + backup[0]));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void RenameTheFileRefusesIsReportedAndTheTableKeepsItsNameAndRows()
        {
            Ui.ResetStores();
            string db = MakeDb(ShopAll);
            frmMain form = Ui.StartMain();
            try
            {
                TreeMenu(form, Find(Register(form, db), NT.TABLE_NODE, "t"), "menuTreeView_TableMod");
                // The name of the index passes the program's own checks, but the file refuses a table of that name.
                Tab(form).CI_TabPageInfo.txtTableName.Text = "ix";
                using (var d = new Ui.Dialogs((w, t) => t.StartsWith("フィールド情報を反映します") ? DialogResult.Yes : DialogResult.OK))
                {
                    Ui.Click(form, "mnuDesignSave");
                    Assert.StartsWith("以下のエラーが発生したため、処理を中断しました。", d.Seen.Last());
                }
                // After the refused rename every object is still there under its old name, and t
                // keeps its rows.
                Assert.Equal(new[] { "index|ix", "table|t", "trigger|tg", "view|v" }, Rows(db, "SELECT type, name FROM sqlite_master ORDER BY name"));
                Assert.Equal(new[] { "1|a", "5|b" }, Rows(db, "SELECT * FROM t ORDER BY id"));
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void AutoincrementFieldIsTheOnlyKeyAndShowsAgainInTheDesign()
        {
            Ui.ResetStores();
            string db = MakeDb();
            frmMain form = Ui.StartMain();
            try
            {
                NtTreeNode dbNode = Register(form, db);
                TreeMenu(form, Find(dbNode, NT.TABLE_GROUP), "menuTreeView_TableAdd");
                Tab(form).CI_TabPageInfo.txtTableName.Text = "a";
                // Both fields are ticked as key, but one of them is AUTOINCREMENT.
                Fill(form, new object[] { "id", "AUTOINCREMENT", null, false, null, true }, new object[] { "code", "TEXT", null, false, null, true });
                using (var d = new Ui.Dialogs((w, t) => DialogResult.Yes))
                {
                    Ui.Click(form, "mnuDesignSave");
                    // The note that only the AUTOINCREMENT field becomes the key is the only
                    // message shown.
                    Assert.Contains("AUTOINCREMENT型の項目のみがキーになります。", d.Seen.Single());
                }
                Assert.Equal(new[] { "id|1", "code|0" }, Rows(db, "SELECT name, pk FROM pragma_table_info('a')"));
                // The stored CREATE statement keeps the AUTOINCREMENT keyword, which lets the
                // design read that type back.
                Assert.Contains("AUTOINCREMENT", Rows(db, "SELECT sql FROM sqlite_master WHERE name = 'a'").Single());
                // The tab now designs table a; refreshing reads it back.
                Ui.Click(form, "menuDgvDataDesign_mnuDesignNewDisp");
                // Refreshing shows the AUTOINCREMENT type again, not INTEGER.
                Assert.Equal(new[] { "AUTOINCREMENT", "TEXT" }, Design(form).Rows.Cast<DataRow>().Select(r => r[(int)DESIGN.FLD_TYPE].ToString()));
            }
            finally { Ui.Stop(form); }
        }
    }
}

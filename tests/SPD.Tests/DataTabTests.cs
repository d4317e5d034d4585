/*
 * UI tests that drive frmMain's table and view data tabs against scratch SQLite files. Each test
 * resets the stores, starts the main form, and opens an object through the tree menu. It then
 * types, selects, clicks menus or sends keys, and checks both the grid and the file as read back
 * on a separate connection. Ui.Dialogs answers each dialog through a callback and records the
 * texts it sees. Ui.Stop in finally closes the form even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtControl;
using Xunit;

namespace SPD.Tests
{
    public class DataTabTests
    {
        /// <summary>
        /// Builds a fresh database with a unique name. Table item has an autoincrement id, a CHECK
        /// that refuses the name 'bad', a BLOB column and three rows (banana's data is NULL). It
        /// also has a view over item and a table memo with no declared key.
        /// </summary>
        static string MakeDb()
        {
            string path = Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N") + ".db");
            // On a table tab the grid shows two hidden columns first, so name is column 3 and data
            // column 4. On the view tab name is column 1, and on memo the note is column 2.
            Sql(path, "CREATE TABLE item (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT CHECK (name <> 'bad'), data BLOB);"
                + "INSERT INTO item (name, data) VALUES ('apple', x'0102'), ('banana', NULL), ('cherry', x'FF');"
                + "CREATE VIEW v_item AS SELECT id, name, data FROM item;"
                + "CREATE TABLE memo (note TEXT); INSERT INTO memo VALUES ('a'), ('b');");
            return path;
        }

        /// <summary>
        /// Runs SQL on its own connection. Pooling=False releases the file after each call, so the
        /// form's connection and the test read the same file. Each row returned comes back as an
        /// object array, and scripts with no SELECT give an empty list.
        /// </summary>
        static List<object[]> Sql(string path, string sql)
        {
            var rows = new List<object[]>();
            using (var con = new SQLiteConnection("Data Source=" + path + ";Pooling=False"))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(sql, con))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); rows.Add(v); }
            }
            return rows;
        }

        /// <summary>
        /// Gives the item names in id order joined by commas, e.g. "apple,banana,cherry" for a
        /// fresh file, or "" once every row is deleted.
        /// </summary>
        static string Names(string path) { return string.Join(",", Sql(path, "SELECT name FROM item ORDER BY id").Select(r => r[0])); }

        /// <summary>Registers the file as DBFileOpen does after its dialogs and opens the object's data tab from the tree menu.</summary>
        static NtTabPage Open(frmMain form, string path, string name = "item", string menu = "menuTreeView_TableDataOpen")
        {
            var tree = Ui.Get<NtTreeView>(form, "treeView");
            // Reuses the database node already registered for this path, so a second Open on the
            // same file adds no second node. Otherwise the private SetDBNode registers it under
            // the root with the alias "test".
            var db = tree.Nodes[0].Nodes.Cast<NtTreeNode>().FirstOrDefault(n => n.CI_DBFullPath == path)
                ?? (NtTreeNode)Ui.Call(form, "SetDBNode", "test", path, (NtTreeNode)tree.Nodes[0]);
            // Find returns null when no table or view has that name, so the menu then acts with no
            // object selected.
            tree.SelectedNode = Find(db, name);
            Ui.Click(form, menu);
            var tab = (NtTabPage)Ui.Get<TabControl>(form, "ntTabMain").SelectedTab;
            // The new tab is taken as the selected one, and its grid gets the focus before queued
            // messages run once.
            tab.CI_TabPageInfo.dgvData.Focus();
            Ui.Pump(() => true);
            return tab;
        }

        /// <summary>
        /// A depth-first search that returns the first table or view node with this object name.
        /// Other node types with the same name are passed over.
        /// </summary>
        static NtTreeNode Find(TreeNode n, string name)
        {
            if (n is NtTreeNode t && t.CI_NodeObjectName == name && (t.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_NODE || t.CI_NodeType == NtTreeView.NODE_TYPE.VIEW_NODE)) return t;
            foreach (TreeNode c in n.Nodes) { var f = Find(c, name); if (f != null) return f; }
            return null;
        }

        /// <summary>
        /// Counts the data rows, leaving out the placeholder row for new entries.
        /// </summary>
        static int Count(DataGridView dgv) { return dgv.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow); }

        /// <summary>
        /// This only puts the text into the editor. The value reaches the row, and through it the
        /// file, once the current cell moves, which is why the tests move CurrentCell afterwards.
        /// </summary>
        static void Type(DataGridView dgv, int col, int row, string text)
        {
            dgv.CurrentCell = dgv[col, row];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            Ui.Pump(() => true);
        }

        /// <summary>
        /// The selection is cleared first, so only the listed rows end up selected.
        /// </summary>
        static void SelectRows(DataGridView dgv, params int[] rows)
        {
            dgv.ClearSelection();
            foreach (int r in rows) dgv.Rows[r].Selected = true;
        }

        /// <summary>
        /// With AutoIncrementConfirmationMessage set to "True", opening the table shows the
        /// autoincrement notice once. With "False" it shows none. Both cases show all three rows,
        /// with the first two columns hidden and the BLOB shown as an image column.
        /// </summary>
        [Theory]
        [InlineData("True", 1)]
        [InlineData("False", 0)]
        public void OpenTableDataShowsEveryRowHidesRowidAndFlagAndNotesAutoincrementWhenAsked(string notice, int notices)
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    // The option is read from the live option object while the table is being
                    // opened, so it is set before Open.
                    Ui.Get<NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO>(form, "XmlOptionInfo").Option_Info_TableData.AutoIncrementConfirmationMessage = notice;
                    var dgv = Open(form, MakeDb()).CI_TabPageInfo.dgvData;
                    Assert.Equal(3, Count(dgv));
                    // Of the five columns, the first two are hidden and id, name and data are
                    // shown.
                    Assert.Equal(new[] { false, false, true, true, true }, dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                    Assert.Equal("banana", dgv[3, 1].Value);
                    Assert.IsType<DataGridViewImageColumn>(dgv.Columns[4]);
                    Assert.Equal(notices, d.Seen.Count(t => t.StartsWith("フィールドの型にオートインクリメントを発見しました。")));
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Each step is checked against the file. An edited cell is written once the row is left,
        /// and a row typed into the new row is inserted. Delete goes through a confirmation, where
        /// No keeps the rows and Yes removes them.
        /// </summary>
        [Fact]
        public void EditAddAndDeleteRowsAreWrittenToTheFile()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            try
            {
                // The lambda captures this variable, so changing it to Yes later changes the
                // answer to the next delete prompt.
                DialogResult answer = DialogResult.No;
                using (var d = new Ui.Dialogs((f, t) => t.StartsWith("行の削除") ? answer : DialogResult.OK))
                {
                    var dgv = Open(form, path).CI_TabPageInfo.dgvData;
                    Type(dgv, 3, 0, "avocado");
                    dgv.CurrentCell = dgv[3, 1];
                    Ui.Pump(() => true);
                    Assert.Equal("avocado,banana,cherry", Names(path));
                    // With three rows, index 3 is the new row, so typing there and leaving it
                    // inserts "damson".
                    Type(dgv, 3, 3, "damson");
                    dgv.CurrentCell = dgv[3, 0];
                    Ui.Pump(() => true);
                    Assert.Equal("avocado,banana,cherry,damson", Names(path));
                    // いいえ keeps the rows, in the grid too.
                    SelectRows(dgv, 1, 2);
                    // The protected OnKeyDown is called directly, so the grid handles Delete as if
                    // the key had been pressed.
                    Ui.Call(dgv, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                    Assert.Equal(4, Count(dgv));
                    answer = DialogResult.Yes;
                    SelectRows(dgv, 1, 2);
                    Ui.Call(dgv, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                    // Yes removes the selected banana and cherry from both the file and the grid.
                    Assert.Equal("avocado,damson", Names(path));
                    Assert.Equal(2, Count(dgv));
                    // Deleting the last row while it holds the current cell leaves a current cell the grid can move from.
                    dgv.CurrentCell = dgv[3, 1];
                    SelectRows(dgv, 1);
                    Ui.Call(dgv, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                    dgv.CurrentCell = dgv[3, 0];
                    Assert.Equal("avocado", Names(path));
                    Type(dgv, 3, 1, "elder");
                    dgv.CurrentCell = dgv[3, 0];
                    Ui.Pump(() => true);
                    // The Edit menu's and the grid menu's Delete ask and delete the selected rows as the key does
                    // (the grid takes the focus back, which Xvfb without a window manager leaves after a dialog).
                    dgv.Focus();
                    SelectRows(dgv, 1);
                    // The Edit menu's Delete removes the selected row 1 ("elder").
                    Ui.Click(form, "mnuDel");
                    Assert.Equal("avocado", Names(path));
                    dgv.Focus();
                    SelectRows(dgv, 0);
                    Ui.Click(form, "menuDgvData_mnuDel");
                    Assert.Equal("", Names(path));
                    // Five prompts are counted: the No and Yes presses, the last-row delete,
                    // mnuDel and menuDgvData_mnuDel.
                    Assert.Equal(5, d.Seen.Count(t => t.StartsWith("行の削除を行います。")));
                    // Passing through the new row adds nothing; a row typed into it is written once.
                    var memo = Open(form, path, "memo").CI_TabPageInfo.dgvData;
                    // Moving into the empty new row and back out inserts nothing, so memo still
                    // has two rows.
                    memo.CurrentCell = memo[2, 2];
                    memo.CurrentCell = memo[2, 1];
                    Assert.Equal(2, Count(memo));
                    Type(memo, 2, 2, "c");
                    memo.CurrentCell = memo[2, 0];
                    Ui.Pump(() => true);
                    // ROWID order shows that "c" was appended once after "a" and "b".
                    Assert.Equal(new object[] { "a", "b", "c" }, Sql(path, "SELECT note FROM memo ORDER BY ROWID").Select(r => r[0]));
                    Assert.Equal(3, Count(memo));
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Table k has a NOT NULL code. A new row given only a city is not written and gets an
        /// ErrorText. A non-numeric code is refused during editing. Two Escapes drop the unfinished
        /// row, and a complete row typed afterwards is inserted.
        /// </summary>
        [Fact]
        public void LeavingANewRowThatBreaksNotNullMarksItAndKeepsItUntilMended()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = Path.Combine(Ui.Scratch, Guid.NewGuid().ToString("N") + ".db");
            Sql(path, "CREATE TABLE k (code INTEGER NOT NULL, city TEXT); INSERT INTO k VALUES (1, 'x');");
            try
            {
                var dgv = Open(form, path, "k").CI_TabPageInfo.dgvData;
                // Moving between cells of the new row before typing adds nothing.
                dgv.CurrentCell = dgv[2, 1];
                dgv.CurrentCell = dgv[3, 1];
                Type(dgv, 3, 1, "y");
                dgv.CurrentCell = dgv[3, 0];
                Ui.Pump(() => true);
                // The row stays in the grid with its error mark instead of reaching the file.
                Assert.NotEqual("", dgv.Rows[1].ErrorText);
                // A code that is no number is refused while it is still being edited.
                Type(dgv, 2, 1, "C");
                dgv.CurrentCell = dgv[3, 0];
                Ui.Pump(() => true);
                // The file still holds only the original row (1, 'x').
                Assert.Single(Sql(path, "SELECT * FROM k"));
                // Esc, once for the cell and once for the row, takes back the row that could not be added.
                Ui.Call(dgv, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Ui.Call(dgv, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                // After the two Escapes only the original row is left in the grid.
                Assert.Equal(1, Count(dgv));
                Type(dgv, 2, 1, "2");
                Type(dgv, 3, 1, "y");
                dgv.CurrentCell = dgv[3, 0];
                Ui.Pump(() => true);
                // SQLite returns INTEGER values as Int64, hence 2L.
                Assert.Equal(new object[] { 2L, "y" }, Sql(path, "SELECT code, city FROM k WHERE ROWID > 1").Single());
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Copying with a header puts the visible column names first. Cells are tab-separated and
        /// rows CRLF-separated with no trailing break, and BLOB cells appear as 【Binary Data】.
        /// Pasting maps clipboard lines onto the selected rows in grid order, turns extra lines
        /// into new rows, and in a sorted grid follows the displayed order.
        /// </summary>
        [Fact]
        public void CopyRowsWithAndWithoutHeaderThenPasteThemAsNewRows()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    var dgv = Open(form, path).CI_TabPageInfo.dgvData;
                    SelectRows(dgv, 0, 1);
                    Ui.Click(form, "mnuCopyInHead");
                    Assert.Equal("id\tname\tdata\r\n1\tapple\t【Binary Data】\r\n2\tbanana\t【Binary Data】", Clipboard.GetText());
                    var menu = Ui.Get<ContextMenuStrip>(form, "menuDgvData");
                    // The context menu is shown so the test can check that the no-header copy item
                    // is on it.
                    menu.Show(dgv, new System.Drawing.Point(5, 5));
                    Ui.Pump(() => true);
                    Assert.Contains(Ui.Get<ToolStripItem>(form, "menuDgvData_mnuCopyNoHead"), menu.Items.Cast<ToolStripItem>());
                    Ui.Click(form, "menuDgvData_mnuCopyNoHead");
                    menu.Close();
                    Assert.Equal("1\tapple\t【Binary Data】\r\n2\tbanana\t【Binary Data】", Clipboard.GetText());
                    dgv.CurrentCell = dgv[3, 2];
                    dgv.ClearSelection();
                    dgv.CurrentCell.Selected = true;
                    dgv.Focus();
                    // Pumping continues until the grid really has the focus, since mnuCopy copies
                    // the single selected cell ("cherry").
                    Ui.Pump(() => dgv.Focused);
                    Ui.Click(form, "mnuCopy");
                    Assert.Equal("cherry", Clipboard.GetText());
                    Ui.Click(form, "mnuAllSelect");
                    Assert.Equal(3, dgv.SelectedRows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

                    dgv = Open(form, path, "memo").CI_TabPageInfo.dgvData;
                    // The trailing CRLF adds no third line. Rows 1 and 0 are selected in that
                    // order, yet x lands on row 0 and y on row 1, so the lines follow grid order.
                    Clipboard.SetText("x\r\ny\r\n");
                    SelectRows(dgv, 1, 0);
                    Ui.Click(form, "mnuPaste");
                    Assert.Equal(new object[] { "x", "y" }, Sql(path, "SELECT note FROM memo ORDER BY ROWID").Select(r => r[0]));
                    Assert.Equal("y", dgv[2, 1].Value);
                    // Letting go of the pasting key does not start editing the current cell, which would take the clipboard text in.
                    Ui.Call(dgv, "ProcessKeyEventArgs", Message.Create(dgv.Handle, 0x101, (IntPtr)Keys.V, IntPtr.Zero));
                    Assert.False(dgv.IsCurrentCellInEditMode);
                    // With the new row among the selected rows, the lines past the selected rows become new rows.
                    Clipboard.SetText("p\r\nq\r\nr");
                    Ui.Click(form, "mnuAllSelect");
                    // Select-all covers two rows plus the new row, so p and q overwrite them and r
                    // becomes a third row.
                    Ui.Click(form, "mnuPaste");
                    Assert.Equal(new object[] { "p", "q", "r" }, Sql(path, "SELECT note FROM memo ORDER BY ROWID").Select(r => r[0]));
                    // In a sorted grid a line goes to the row that is selected, not to the row at its place in the table.
                    dgv.Sort(dgv.Columns[2], System.ComponentModel.ListSortDirection.Descending);
                    Clipboard.SetText("s");
                    SelectRows(dgv, 0);
                    Ui.Click(form, "mnuPaste");
                    Assert.Equal(new object[] { "p", "q", "s" }, Sql(path, "SELECT note FROM memo ORDER BY ROWID").Select(r => r[0]));
                }
            }
            finally { Ui.Stop(form); }
        }
        /// <summary>
        /// Walks frmBinaryIO through save, load and OK. The callback returns null to leave the
        /// dialog to its own buttons, and b.Tag records the step already started so each button is
        /// clicked once. A second pass deletes the data and closes through the close box.
        /// </summary>
        [Fact]
        public void BlobCellOpensBinaryDialogSavesTheCellLoadsAFileAndOkWritesItToTheTable()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb(), saved = Path.Combine(Ui.Scratch, "saved.bin"), load = Path.Combine(Ui.Scratch, "load.bin");
            // The 40 bytes are i*7 cut to a byte, so i = 37 gives 259 - 256 = 3.
            byte[] bytes = Enumerable.Range(0, 40).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(load, bytes);
            object shown = null;
            bool closeBox = false;
            try
            {
                using (var d = new Ui.Dialogs((f, t) =>
                {
                    if (f is frmBinaryIO b)
                    {
                        object data = Ui.Get<NtHexBox>(b, "ntHexBox").GetHexBoxData();
                        string step = (string)b.Tag;
                        if (closeBox)
                        {
                            // In the close-box pass the data is deleted and then the form is
                            // closed directly, without OK.
                            if (step == null) { b.Tag = "close"; b.BeginInvoke((Action)(() => { Ui.Get<Button>(b, "btnDeleteData").PerformClick(); b.Close(); })); }
                            return null;
                        }
                        if (step == null) { shown = data; b.Tag = "save"; b.BeginInvoke((Action)Ui.Get<Button>(b, "btnSaveFile").PerformClick); }
                        else if (step == "save" && File.Exists(saved)) { b.Tag = "load"; b.BeginInvoke((Action)Ui.Get<Button>(b, "btnLoadFile").PerformClick); }
                        else if (step == "load" && data is byte[] got && got.Length == bytes.Length) { b.Tag = "ok"; b.BeginInvoke((Action)Ui.Get<Button>(b, "btnOK").PerformClick); }
                        return null;
                    }
                    // Any other form with an AcceptButton, no Tag and not a message box is treated
                    // as a file dialog. It gets the save path first and the load path once the
                    // saved file exists.
                    if (f.AcceptButton != null && f.Tag == null && f.GetType().Name != "MessageBoxForm") return FileDialog(f, File.Exists(saved) ? load : saved);
                    return t.StartsWith("データ削除") ? DialogResult.Yes : DialogResult.OK;
                }))
                {
                    var dgv = Open(form, path).CI_TabPageInfo.dgvData;
                    dgv.CurrentCell = dgv[4, 0];
                    // The private double-click handler is called directly to open the dialog for
                    // apple's BLOB.
                    Ui.Call(form, "dgvDataResult_CellDoubleClick", dgv, new DataGridViewCellEventArgs(4, 0));
                    dgv.CurrentCell = dgv[3, 1];
                    Ui.Pump(() => true);
                    // Data deleted in the dialog and then closed with its close box stays in the table.
                    closeBox = true;
                    dgv.CurrentCell = dgv[4, 0];
                    Ui.Call(form, "dgvDataResult_CellDoubleClick", dgv, new DataGridViewCellEventArgs(4, 0));
                    dgv.CurrentCell = dgv[3, 1];
                    Ui.Pump(() => true);
                    Assert.Contains("データ削除を行います。\r\nよろしいですか？", d.Seen);
                }
                // The dialog first showed apple's original x'0102' bytes, which Save wrote out
                // unchanged.
                Assert.Equal(new byte[] { 1, 2 }, shown);
                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(saved));
                // The table holds the loaded 40 bytes, so the delete-then-close pass wrote nothing
                // back.
                Assert.Equal(bytes, Sql(path, "SELECT data FROM item WHERE name = 'apple'").Single()[0]);
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Filter conditions are entered through the condition grid, and Execute filters (and
        /// sorts) the data rows. Cancel restores every row. A condition matching nothing gives an
        /// empty grid, and at most one dialog is seen in the whole test.
        /// </summary>
        [Fact]
        public void FilterShowsConditionsExecutesThemWithSortAndCancelRestoresEveryRow()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    var info = Open(form, MakeDb()).CI_TabPageInfo;
                    Ui.Click(form, "toolStripFilter_OpenClose");
                    Assert.False(info.splitContainer.Panel1Collapsed);
                    // The condition grid's only row clicked through the grid's own mouse handling: 項目 once (current, not
                    // editing), then 不等号; the condition completed there filters the rows.
                    var grid = info.dgvCondition;
                    // Real mouse down and up on columns 0 and 1 end with the current cell at
                    // column 1, not in edit mode.
                    foreach (int col in new[] { 0, 1 })
                    {
                        var cell = grid.GetCellDisplayRectangle(col, 0, false);
                        Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.Left + 4, cell.Top + 4, 0));
                        Ui.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, cell.Left + 4, cell.Top + 4, 0));
                        Ui.Pump(() => true);
                    }
                    Assert.Equal(new System.Drawing.Point(1, 0), grid.CurrentCellAddress);
                    Type(grid, 1, 0, "<>");
                    Type(grid, 0, 0, "name");
                    Type(grid, 2, 0, "banana");
                    Ui.Click(form, "toolStripFilter_Execute");
                    // name <> banana leaves apple and cherry.
                    Assert.Equal(new object[] { "apple", "cherry" }, info.dgvData.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[3].Value));
                    Ui.Click(form, "toolStripFilter_Cancel");
                    // The conditions go into the grid's table; Mono's grid adds blank rows of its own around a new-row placeholder.
                    var conditions = (DataTable)info.dgvCondition.DataSource;
                    // The table is filled directly and rebound. A row's five values are item,
                    // operator, value, sort order and direction, so id >= 2 sorted by id DESC
                    // gives cherry, banana.
                    info.dgvCondition.AllowUserToAddRows = false;
                    conditions.Rows.Clear();
                    conditions.Rows.Add("id", ">=", "2", null, "");
                    conditions.Rows.Add("id", "", "", 1, "DESC");
                    info.dgvCondition.DataSource = null;
                    info.dgvCondition.DataSource = conditions;
                    Ui.Click(form, "toolStripFilter_Execute");
                    Assert.Equal(new object[] { "cherry", "banana" }, info.dgvData.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[3].Value));
                    Ui.Click(form, "toolStripFilter_Cancel");
                    Assert.Equal(3, Count(info.dgvData));
                    // A filter that matches no row is kept, and is no syntax error; cancelling it shows every row again.
                    conditions.Rows.Clear();
                    conditions.Rows.Add("name", "=", "none", null, "");
                    info.dgvCondition.DataSource = null;
                    info.dgvCondition.DataSource = conditions;
                    Ui.Click(form, "toolStripFilter_Execute");
                    // No row matches "none", yet the filter is kept and Cancel afterwards brings
                    // all three rows back.
                    Assert.Equal(0, Count(info.dgvData));
                    Ui.Click(form, "toolStripFilter_Cancel");
                    Assert.Equal(3, Count(info.dgvData));
                    Ui.Click(form, "toolStripFilter_OpenClose");
                    Assert.True(info.splitContainer.Panel1Collapsed);
                    Assert.Empty(d.Seen.Skip(1));
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Opening the view hides the item tab and shows only the view's page. The view grid is
        /// read-only with no new row, and refresh rereads the file. TableMod then opens a third tab
        /// that is the only one visible.
        /// </summary>
        [Fact]
        public void ViewDataOpensReadOnlyShowingOnlyItsOwnPageAndRefreshRereadsTheFile()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    var tabs = Ui.Get<TabControl>(form, "ntTabMain");
                    Open(form, path);
                    var dgv = Open(form, path, "v_item", "menuTreeView_ViewDataOpen").CI_TabPageInfo.dgvData;
                    Assert.Equal(new[] { false, true }, tabs.TabPages.Cast<TabPage>().Select(p => p.Visible));
                    Assert.True(dgv.ReadOnly);
                    Assert.False(dgv.AllowUserToAddRows);
                    // A view has no hidden columns, so name is column 1.
                    Assert.Equal(new object[] { "apple", "banana", "cherry" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                    Sql(path, "INSERT INTO item (name) VALUES ('damson')");
                    Ui.Click(form, "menuDgvData_mnuNewDisp");
                    dgv = ((NtTabPage)tabs.SelectedTab).CI_TabPageInfo.dgvData;
                    // The row inserted directly into the file is shown after refresh. With no new
                    // row, Rows.Count is exactly 4.
                    Assert.Equal(4, dgv.Rows.Count);
                    Open(form, path, "item", "menuTreeView_TableMod");
                    Assert.Equal(new[] { false, false, true }, tabs.TabPages.Cast<TabPage>().Select(p => p.Visible));
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// A value the file's CHECK refuses is not written, so the file keeps its names. The grid's
        /// DataRow stays Modified. A paste containing a refused line leaves both file and grid at
        /// "ok".
        /// </summary>
        [Fact]
        public void RowTheFileRejectsIsRolledBackAndLeavesTheFileAsItWas()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            Sql(path, "CREATE TABLE c (n TEXT CHECK (n <> 'bad')); INSERT INTO c VALUES ('ok');");
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    var dgv = Open(form, path).CI_TabPageInfo.dgvData;
                    Type(dgv, 3, 1, "bad");
                    dgv.CurrentCell = dgv[3, 0];
                    Ui.Pump(() => true);
                    Assert.Equal("apple,banana,cherry", Names(path));
                    Assert.Equal(DataRowState.Modified, dgv.dtData.Rows[1].RowState);
                    // Pasted rows the file rejects are not shown either.
                    var c = Open(form, path, "c").CI_TabPageInfo.dgvData;
                    Clipboard.SetText("x\r\nbad");
                    // Row 0 and the new row are selected, so "x" would go over "ok" and "bad"
                    // would be added. Neither reaches the file nor stays in the grid.
                    SelectRows(c, 0, c.NewRowIndex);
                    Ui.Click(form, "mnuPaste");
                    Assert.Equal(new object[] { "ok" }, Sql(path, "SELECT n FROM c").Select(r => r[0]));
                    Assert.Equal(new object[] { "ok" }, c.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value));
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// The BLOB is column 4 on the table tab and column 2 on the view tab. Typing "a" then "b"
        /// at the start of a table's hex box makes the first byte 0xAB. On a view the OK button is
        /// hidden and the bytes stay {1, 2}.
        /// </summary>
        [Theory]
        [InlineData("menuTreeView_TableDataOpen", "item", 4, true)]
        [InlineData("menuTreeView_ViewDataOpen", "v_item", 2, false)]
        public void BinaryDialogEditsBytesByTypingOnlyOnTableTabs(string menu, string name, int blob, bool editable)
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            bool okVisible = false;
            object typed = null;
            try
            {
                using (var d = new Ui.Dialogs((f, t) =>
                {
                    if (!(f is frmBinaryIO b)) return DialogResult.OK;
                    var hex = Ui.Get<NtHexBox>(b, "ntHexBox");
                    foreach (char c in "ab") Ui.Call(hex, "OnKeyPress", new KeyPressEventArgs(c));
                    okVisible = Ui.Get<Button>(b, "btnOK").Visible;
                    // The click is queued with BeginInvoke so it runs after the callback returns.
                    // When OK is hidden, Cancel closes the dialog.
                    b.BeginInvoke((Action)(okVisible ? Ui.Get<Button>(b, "btnOK") : Ui.Get<Button>(b, "btnCancel")).PerformClick);
                    typed = hex.GetHexBoxData();
                    return null;
                }))
                {
                    var dgv = Open(form, path, name, menu).CI_TabPageInfo.dgvData;
                    dgv.CurrentCell = dgv[blob, 0];
                    Ui.Call(form, "dgvDataResult_CellDoubleClick", dgv, new DataGridViewCellEventArgs(blob, 0));
                    // Moving the current cell commits the cell so the file can be checked.
                    dgv.CurrentCell = dgv[blob - 1, 1];
                    Ui.Pump(() => true);
                }
                Assert.Equal(editable, okVisible);
                Assert.Equal(editable ? new byte[] { 0xAB, 2 } : new byte[] { 1, 2 }, typed);
                Assert.Equal(editable ? new byte[] { 0xAB, 2 } : new byte[] { 1, 2 }, Sql(path, "SELECT data FROM item WHERE id = 1").Single()[0]);
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// A new font size reaches the open tab through SetOptionValueTable and is also used by a
        /// tab opened later. Cells and headers both take size 14.
        /// </summary>
        [Fact]
        public void TableDataFontReachesTheCellsAndHeadersOfOpenAndNewTabs()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            string path = MakeDb();
            try
            {
                using (var d = new Ui.Dialogs((f, t) => DialogResult.OK))
                {
                    var dgv = Open(form, path).CI_TabPageInfo.dgvData;
                    Ui.Get<NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO>(form, "XmlOptionInfo").Option_Info_TableData.EditorFontSize = "14";
                    // The options dialog's OK hands the table settings to the open tabs through this.
                    Ui.Call(form, "SetOptionValueTable");
                    foreach (var grid in new[] { dgv, Open(form, path, "memo").CI_TabPageInfo.dgvData })
                    {
                        Assert.Equal(new[] { 14, 14 }, new[] { (int)grid.DefaultCellStyle.Font.Size, (int)grid.ColumnHeadersDefaultCellStyle.Font.Size });
                        // Mono draws no text that its cell does not hold whole, so the rows and headers grow to the font.
                        Assert.True(grid.Rows[0].Height >= grid.Font.Height + 9 && grid.ColumnHeadersHeight >= grid.Font.Height + 9);
                    }
                }
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>Types the path into a Mono file dialog (a form of its own) and presses its OK button.</summary>
        internal static DialogResult? FileDialog(Form f, string path)
        {
            f.Tag = path;
            Descendants(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            f.BeginInvoke((Action)f.AcceptButton.PerformClick);
            return null;
        }

        /// <summary>
        /// Returns every nested control, each parent before its children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x))); }
    }
}

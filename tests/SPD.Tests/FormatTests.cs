/*
 * Exercises SQL formatting two ways. Through the running main window, a new query tab is filled
 * with text and formatted from the Query menu or from the editor's context menu. The options
 * dialog is also used to change comma position, indent width and case rules, and the preview and
 * the next format are checked against them. Directly, a Format helper builds an options object and
 * calls SqlFormat the way the query-indent command does. It pins exact output for comma placement,
 * indent string, case conversion, line endings, separate statements, nested subqueries and
 * unbalanced input.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;
using NtCom.NtModule;
using Xunit;
using OPTION_INFO = NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO;

namespace SPD.Tests
{
    /// <summary>
    /// Each window test starts with Ui.ResetStores and Ui.StartMain and ends with Ui.Stop in a
    /// finally block, so the form is stopped even when an assertion fails.
    /// </summary>
    public class FormatTests
    {
        /// <summary>Opens a query tab from the Query menu and types the text into its editor.</summary>
        private static NtEditorControl NewQueryTab(frmMain form, string text)
        {
            Ui.Click(form, "mnuQueryNew");
            // The new tab is the selected page of ntTabMain, and its editor is reached through the
            // NtTabPage's CI_TabPageInfo; the cast assumes the selected page is an NtTabPage.
            NtEditorControl editor = ((NtTabPage)Ui.Get<TabControl>(form, "ntTabMain").SelectedTab).CI_TabPageInfo.nteQueryEditor;
            editor.Text = text;
            return editor;
        }

        /// <summary>
        /// Runs once for each way of reaching the format command: the item on the main Query menu,
        /// and the same command on the editor's context menu.
        /// </summary>
        [Theory]
        [InlineData("mnuQuery", "mnuQueryIndent")]
        [InlineData("menuNtEditorQuery", "menuNtEditorQuery_mnuQueryIndent")]
        public void FormatFromQueryOrEditorMenuReplacesTheQueryText(string menu, string item)
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                NtEditorControl editor = NewQueryTab(form, "select a,b from t where a=1 and b=2");
                object m = Ui.Get<object>(form, menu);
                // A ToolStripMenuItem only needs its drop-down opened before its item is clicked,
                // while the context menu must first be bound to the editor through
                // SetSourceControl and then shown over it.
                if (m is ToolStripMenuItem mi) mi.ShowDropDown();
                else { Ui.Call(m, "SetSourceControl", editor); ((ContextMenuStrip)m).Show(editor, Point.Empty); }   // as a right-click does
                Ui.Click(form, item);
                // Default options: each clause keyword sits on its own line, its contents are
                // indented by one tab, a comma leads the next item, and spaces are added around
                // "=".
                Assert.Equal("select\r\n\ta\r\n\t,b\r\nfrom\r\n\tt\r\nwhere\r\n\ta = 1\r\n\tand b = 2", editor.Text);
                // The progress bar must be hidden again once formatting has finished.
                Assert.False(Ui.Get<ToolStripProgressBar>(form, "toolStripProgressBar").Visible);
            }
            finally { Ui.Stop(form); }
        }

        [Fact]
        public void SqlIndentOptionsShowInThePreviewAndRuleTheNextFormat()
        {
            Ui.ResetStores();
            frmMain form = Ui.StartMain();
            try
            {
                NtEditorControl editor = NewQueryTab(form, "select col1,col2 from tab1 where col1=1");
                string preview = null;
                using (new Ui.Dialogs((f, text) =>
                {
                    // The handler acts only on frmOption, and only once its tree holds a node with
                    // that text whose Tag is set; f.Tag records that the edit has already run, so
                    // later calls return at once.
                    TreeView tv = f is frmOption ? Ui.Get<TreeView>(f, "tvOption") : null;
                    TreeNode node = tv == null ? null : Find(tv.Nodes, "クエリ整形");
                    if (node?.Tag == null || f.Tag != null) return null;   // wait for frmOption_Shown
                    f.Tag = "done";
                    tv.SelectedNode = node;
                    // Settings chosen: comma after the item, two spaces as the indent, reserved
                    // words in lower case, and other words with only the first letter upper.
                    Ui.Get<RadioButton>(f, "SQLIndent_rdoCommaPosAfter").PerformClick();
                    Ui.Get<RadioButton>(f, "SQLIndent_rdoIndentStringSpaceInput").PerformClick();
                    Ui.Get<NumericUpDown>(f, "SQLIndent_nudIndentStringSpace").Value = 2;
                    Ui.Get<RadioButton>(f, "SQLIndent_ReservedConvStringLower").PerformClick();
                    Ui.Get<RadioButton>(f, "SQLIndent_NoReservedConvStringTopUpper").PerformClick();
                    // The preview is read after the last setting has changed, so it reflects all
                    // of them before OK applies them.
                    preview = Ui.Get<NtEditorControl>(f, "SQLIndent_edtPreview").Text;
                    Ui.Get<Button>(f, "btnOK").PerformClick();
                    return null;
                }))
                    Ui.Click(form, "mnuOption");
                // The preview shows a fixed sample query inside a comment block, followed by that
                // sample formatted with the new settings: trailing commas, a two-space indent,
                // lower-case keywords, and names such as COL1 turned into Col1.
                Assert.StartsWith("/*--- クエリ整形前 ---\r\nSELECT T1.COL1,'ABCDEFG',UPPER(T2.COL2)\r\n", preview);
                Assert.EndsWith("---*/\r\nselect\r\n  T1.Col1,\r\n  'ABCDEFG',\r\n  upper(T2.Col2)\r\nfrom\r\n  Table1 as T1\r\n"
                    + "left join\r\n  Table2 as T2\r\non\r\n  T1.Col1 = T2.Col1\r\n", preview);

                // Formatting after OK follows the saved settings, so the tab's own text gets the
                // same shape as the preview.
                Ui.Click(form, "mnuQueryIndent");
                Assert.Equal("select\r\n  Col1,\r\n  Col2\r\nfrom\r\n  Tab1\r\nwhere\r\n  Col1 = 1", editor.Text);
            }
            finally { Ui.Stop(form); }
        }

        /// <summary>
        /// Depth-first search: for each node in order, it returns the node itself on a text match,
        /// or else the first match in its subtree; the result is null when nothing matches.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, string text)
            => nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : Find(n.Nodes, text)).FirstOrDefault(n => n != null);

        /// <summary>Formats as QueryIndent does: the rule from the stored options, the word lists from the query editor's.</summary>
        private static string Format(string sql, string comma = "Before", string indent = "Tab", string reserved = "NoConv",
            string other = "NoConv", string eol = "CrLf")
        {
            // Only the options that QueryIndent reads are filled in: the rule is built from
            // Option_Info_SqlIndent, and the query editor options supply the line ending and the
            // word lists.
            var oi = new OPTION_INFO();
            oi.Option_Info_SqlIndent = new OPTION_INFO.OPTION_INFO_SQL_INDENT { CommaPos = comma, IndentString = indent, ReservedString = reserved, NoReservedString = other };
            oi.Option_Info_QueryEditor.EditorNewLineCode = eol;
            // Four word groups: instructions, functions, one group with no words, and a group
            // holding MYWORD; because of MYWORD, myWord is converted as a reserved word in the
            // case tests below.
            oi.Option_Info_QueryEditor.Reserved_Word_Info = new[]
            {
                new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo { ReservedWords = NtCom.NtConst.SystemValue.strInstructionArray },
                new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo { ReservedWords = NtCom.NtConst.SystemValue.strFunctionArray },
                new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo(),
                new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo { ReservedWords = new[] { "MYWORD" } },
            };
            return new SqlFormat(SqlFormatRuleSettings.XML_Option_Info_SqlIndentTOSqlFormatRule(oi), oi.Option_Info_QueryEditor).Format(sql, null, null);
        }

        /// <summary>
        /// An indent of "4" gives four spaces per level in place of a tab, and "After" moves each
        /// comma to the end of the previous line.
        /// </summary>
        [Theory]
        [InlineData("Before", "Tab", "SELECT\r\n\ta\r\n\t,b\r\nFROM\r\n\tt")]
        [InlineData("After", "Tab", "SELECT\r\n\ta,\r\n\tb\r\nFROM\r\n\tt")]
        [InlineData("Before", "4", "SELECT\r\n    a\r\n    ,b\r\nFROM\r\n    t")]
        public void CommaPositionAndIndentStringFollowTheOptions(string comma, string indent, string expected)
        {
            Assert.Equal(expected, Format("SELECT a, b FROM t", comma, indent));
        }

        /// <summary>
        /// SELECT, MAX, AS, MYWORD and FROM follow the reserved setting, and Col_a follows the
        /// other setting. The quoted string with its doubled quote and inner comma, the block
        /// comment, the quoted name and the line comment stay as written. TopUpper lowers the rest
        /// of the word, so myWord becomes Myword.
        /// </summary>
        [Theory]
        [InlineData("NoConv", "NoConv", "sELect\r\n\tMax(Col_a) AS myWord\r\n\t,'It''s a, b' /* sELect x */\r\nFROM\r\n\t\"Tab one\" -- from Here")]
        [InlineData("Upper", "Lower", "SELECT\r\n\tMAX(col_a) AS MYWORD\r\n\t,'It''s a, b' /* sELect x */\r\nFROM\r\n\t\"Tab one\" -- from Here")]
        [InlineData("Lower", "Upper", "select\r\n\tmax(COL_A) as myword\r\n\t,'It''s a, b' /* sELect x */\r\nfrom\r\n\t\"Tab one\" -- from Here")]
        [InlineData("TopUpper", "TopUpper", "Select\r\n\tMax(Col_a) As Myword\r\n\t,'It''s a, b' /* sELect x */\r\nFrom\r\n\t\"Tab one\" -- from Here")]
        [InlineData("Upper", "Lower", "SELECT\r\n\to.total\r\nFROM\r\n\torders o", "select o.TOTAL from orders o")]   // a word after "." is a name
        public void CaseConversionTouchesReservedAndOtherWordsButNotLiteralsOrComments(string reserved, string other, string expected,
            string sql = "sELect Max(Col_a) AS myWord, 'It''s a, b' /* sELect x */ FROM \"Tab one\" -- from Here")
        {
            Assert.Equal(expected, Format(sql, reserved: reserved, other: other));
        }

        [Theory]
        [InlineData("Cr", "\r")]
        [InlineData("Lf", "\n")]
        public void EveryLineEndsWithTheEditorsLineEnding(string eol, string e)
        {
            // The input mixes CRLF, LF and a lone CR, one of them inside a block comment; each
            // comes out as the chosen ending, and the trailing line break is kept.
            Assert.Equal($"/* one{e}two */{e}SELECT{e}\t1{e}", Format("/* one\r\ntwo */\nSELECT 1\r", eol: eol));
        }

        /// <summary>
        /// The semicolon stays on its statement's last line, and a blank line separates statements.
        /// The AND inside BETWEEN stays on its line while the next AND starts a new one. A
        /// parenthesised subquery opens on the IN line, is indented one level deeper, and closes at
        /// the outer level. After unbalanced parentheses or an open quote, the rest of the text is
        /// kept as it was.
        /// </summary>
        [Theory]
        [InlineData("select 1; select 2", "select\r\n\t1;\r\n\r\nselect\r\n\t2")]
        [InlineData("select a from t where a between 1 and 2 and b in (select c from u)",
            "select\r\n\ta\r\nfrom\r\n\tt\r\nwhere\r\n\ta between 1 and 2\r\n\tand b in (\r\n\t\tselect\r\n\t\t\tc\r\n\t\tfrom\r\n\t\t\tu\r\n\t)")]
        [InlineData("select ((a from 'open, string", "select\r\n\t((a from 'open, string")]
        public void StatementsStaySeparateClausesNestAndBrokenSqlIsKept(string sql, string expected)
        {
            Assert.Equal(expected, Format(sql));
        }
    }
}

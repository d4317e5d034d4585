/*
 * These handlers act on the node selected in the main form's tree view, and cover index and
 * trigger work plus copying object names. For the add actions they call QueryNew and write a
 * CREATE INDEX or CREATE TRIGGER template into the query editor of the tab that is selected
 * afterwards. For the modify actions they read the stored definition from sqlite_master and
 * sqlite_temp_master and write it into that editor, preceded by a matching DROP statement. For the
 * delete actions they check that the object exists, ask for confirmation, run DROP, and remove
 * both tree nodes that show the object. The copy actions put the node's object name on the
 * clipboard, and every handler sends exceptions to NtLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using NtCom.NtControl;
using NtCom.NtModule;
using NtCom.NtDataBase;

namespace SPD
{
	partial class frmMain
	{
        /// <summary>
        /// インデックス作成
        /// </summary>
        private void IndexAdd()
        {
            try
            {
                // Every handler reads the node that is currently selected, and any exception in
                // its body goes to the catch below. That includes a null selection or a failed
                // cast, and the catch logs the declaring class name, the method name and the
                // exception.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Only the index folder types get a template; for any other node type the method
                // returns before QueryNew, so no tab is touched.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.INDEX_GROUP
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX )
                {
                    return;
                }

                // QueryNew runs before SelectedTab is read, so the template goes into the tab that
                // is selected after QueryNew returns, not into the tab that was active before the
                // click.
                QueryNew();

                NtTabPage of_tabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                string tbl_name = "テーブル名";

                // A TABLE_NODE_CHILD_INDEX node sits under a table, so the template can be filled with that
                // table's name. Otherwise the placeholder table name is left in the template.
                if ( treeNode.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX )
                {
                    bool b = false;
                    // GetNodeUp walks up from the clicked folder to its TABLE_NODE ancestor and
                    // reports through b whether one was found.
                    NtTreeNode tableNode = GetNodeUp(
                                  treeNode
                                , NtTreeView.NODE_TYPE.TABLE_NODE
                                , out b
                             );

                    // When no table ancestor is found the method returns without writing text,
                    // even though QueryNew has already run.
                    if ( ! b )
                    {
                        return;
                    }

                    tbl_name = tableNode.CI_NodeObjectName;
                }

                // For a per-table folder under table "users", the editor receives five lines: the
                // CREATE INDEX line with its placeholder index name, "ON users", "( ", an empty
                // line for the column list, and ")".
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("CREATE INDEX インデックス名 ");
                sb.AppendLine("ON " + tbl_name );
                sb.AppendLine("( ");
                sb.AppendLine("");
                sb.AppendLine(")");

                // Assigning Text replaces whatever QueryNew left in the editor; nothing is sent to
                // the database here.
                of_tabPage.CI_TabPageInfo.nteQueryEditor.Text = sb.ToString();
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// インデックス変更
        /// </summary>
        private void IndexMod()
        {
            try
            {
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Both the INDEX_NODE and TABLE_NODE_CHILD_INDEX_NODE node types name a single index through
                // CI_NodeObjectName. The folder types are excluded.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.INDEX_NODE
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE )
                {
                    return;
                }

                bool b = false;
                // The DBFILE ancestor supplies CI_DBFullPath, which is used for both connections
                // opened in this method.
                NtTreeNode database
                    = GetNodeUp(
                      treeNode
                    , NtTreeView.NODE_TYPE.DBFILE
                    , out b
                 );

                // The first connection only checks existence with chkIndexExist and is disposed at
                // the end of this block. If the index is missing, an error box is shown and the
                // method returns before any tab is opened.
                using ( NtDataBase db = new NtDataBase( database.CI_DBFullPath ) )
                {
                    if ( ! db.chkIndexExist( treeNode.CI_NodeObjectName ) )
                    {
                        MessageBox.Show(
                              "インデックスが存在しないため処理を終了します。"
                            , "エラー"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                        );

                        return;
                    }
                }

                // The chkSqlite_ReserveName check comes after the existence check. A name it flags
                // stops the edit with its own error box, again before QueryNew.
                if ( chkSqlite_ReserveName( treeNode.CI_NodeObjectName ) )
                {
                    MessageBox.Show(
                          "選択されたインデックスは変更できません。"
                        , "エラー"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                    );

                    return;
                }

                // QueryNew runs only once both checks have passed, so a refused edit leaves the
                // tabs unchanged.
                QueryNew();

                NtTabPage of_tabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                // A second connection reads the index definition; it is opened only after the new
                // tab exists.
                using ( NtDataBase db = new NtDataBase( database.CI_DBFullPath ) )
                {
                    NtDataReader reader = new NtDataReader();
                    StringBuilder sb = new StringBuilder();

                    // The query takes NAME and SQL from both sqlite_master and sqlite_temp_master
                    // with TYPE 'index', so an index in the main or temp schema is found; UNION
                    // merges identical rows.
                    sb.AppendLine("    SELECT");
                    sb.AppendLine("     NAME");
                    sb.AppendLine("    ,SQL");
                    sb.AppendLine("    FROM sqlite_master");
                    sb.AppendLine("    WHERE");
                    // The node name is embedded as a string literal inside single quotes, so it is
                    // passed through EscapeSqlLiteral first; the temp-schema half repeats this.
                    sb.AppendLine("        NAME = '" + EscapeSqlLiteral( treeNode.CI_NodeObjectName ) + "'" );
                    sb.AppendLine("    AND TYPE IN('index')" );

                    sb.AppendLine("UNION");

                    sb.AppendLine("    SELECT");
                    sb.AppendLine("     NAME");
                    sb.AppendLine("    ,SQL");
                    sb.AppendLine("    FROM sqlite_temp_master");
                    sb.AppendLine("    WHERE");
                    sb.AppendLine("        NAME = '" + EscapeSqlLiteral( treeNode.CI_NodeObjectName ) + "'" );
                    sb.AppendLine("    AND TYPE IN('index')" );

                    reader = db.ExecuteReader( sb.ToString() );
                    // Read moves to the first result row, and only that row's two columns are used
                    // below.
                    reader.Read();

                    // For an index "ix_a" stored as "CREATE INDEX ix_a ON t(c)", the script
                    // becomes "DROP INDEX " plus the quoted name plus ";", then a blank line, then
                    // "CREATE INDEX ix_a ON t(c);".
                    StringBuilder sb2 = new StringBuilder();

                    sb2.Append("DROP INDEX ");
                    // Column 0, the name, is placed as an identifier and so goes through
                    // QuoteSqlIdentifier, not EscapeSqlLiteral. Column 1, the stored CREATE text,
                    // is appended as is and followed by a semicolon.
                    sb2.Append( QuoteSqlIdentifier( reader.GetCnvString( 0) ) );
                    sb2.AppendLine(";");
                    sb2.AppendLine("");
                    sb2.Append( reader.GetCnvString( 1) );
                    sb2.AppendLine(";");

                    of_tabPage.CI_TabPageInfo.nteQueryEditor.Text = sb2.ToString();

                    // The reader is disposed inside the using block, before the connection it came
                    // from is disposed.
                    reader.Dispose();
                    GC.Collect();
                }
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// インデックス削除
        /// </summary>
        private void IndexDel()
        {
            try
            {
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Only nodes naming one index can be deleted; the folder nodes return here.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.INDEX_NODE
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE )
                {
                    return;
                }

                bool b = false;
                NtTreeNode database
                    = GetNodeUp(
                      treeNode
                    , NtTreeView.NODE_TYPE.DBFILE
                    , out b
                 );

                // This connection exists only for the existence check and is closed before any
                // dialog is shown.
                using ( NtDataBase db
                            = new NtDataBase( database.CI_DBFullPath ) )
                {
                    if ( ! db.chkIndexExist( treeNode.CI_NodeObjectName ) )
                    {
                        MessageBox.Show(
                              "インデックスが存在しないため処理を終了します。"
                            , "エラー"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                        );

                        return;
                    }
                }

                // Names flagged by chkSqlite_ReserveName are refused before the confirmation
                // dialog appears.
                if ( chkSqlite_ReserveName( treeNode.CI_NodeObjectName ) )
                {
                    MessageBox.Show(
                          "選択されたインデックスは削除できません。"
                        , "エラー"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                    );

                    return;
                }

                // MessageBoxDefaultButton.Button2 makes No the default, so pressing Enter cancels
                // the delete.
                DialogResult res
                    = MessageBox.Show(
                          "インデックスの削除を行います。"
                        + "\r\n"
                        + "よろしいですか？"
                        , "確認"
                        , MessageBoxButtons.YesNo
                        , MessageBoxIcon.Question
                        , MessageBoxDefaultButton.Button2
                      );

                if ( res == DialogResult.Yes )
                {
                    this.toolStripStatusLabel.Text
                                        = "インデックスの削除中...";
                    // DoEvents lets the status label repaint with the in-progress text before the
                    // DROP runs on the UI thread.
                    Application.DoEvents();

                    using ( NtDataBase db
                            = new NtDataBase( database.CI_DBFullPath ) )
                    {
                        // The name is saved before the node is removed and is then used to find
                        // the other tree node for the same index.
                        string index_name = treeNode.CI_NodeObjectName;
                        // The DROP runs before any tree change. If it throws, the catch logs the
                        // error, the tree is left as it was, and the status label keeps the
                        // in-progress text because the line that clears it is skipped.
                        db.ExecuteNonQuery( "DROP INDEX " + QuoteSqlIdentifier( treeNode.CI_NodeObjectName ) );
                        // Remove detaches only the selected node; the copy of the index shown
                        // under the other folder type is handled by the switch below.
                        treeNode.Remove();

                        bool isNode = false;
                        NtTreeNode counterpartNode = null;

                        // The node has already been detached from the tree, but its CI_NodeType
                        // can still be read. The same index can appear twice in the tree, once as
                        // an INDEX_NODE and once as a TABLE_NODE_CHILD_INDEX_NODE, so the matching node of the
                        // other type is looked up by name under the database node and removed too.
                        switch ( treeNode.CI_NodeType )
                        {
                            // A node from the index group leads to a search under the database
                            // node for the per-table child index node with the same name.
                            case NtTreeView.NODE_TYPE.INDEX_NODE:
                                counterpartNode =
                                    GetNodeDown(
                                          database
                                        , NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE
                                        , index_name
                                        , out isNode
                                     );

                                // When isNode is false no matching node was found, and only the
                                // selected node has been removed.
                                if ( isNode )
                                {
                                    counterpartNode.Remove();
                                }
                                break;

                            case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE:
                                // A per-table child index node leads to the reverse search, for
                                // the INDEX_NODE with the same name under the database node.
                                counterpartNode =
                                    GetNodeDown(
                                          database
                                        , NtTreeView.NODE_TYPE.INDEX_NODE
                                        , index_name
                                        , out isNode
                                     );

                                if ( isNode )
                                {
                                    counterpartNode.Remove();
                                }
                                break;
                        }
                    }
                    // The status label is cleared after the connection is disposed, and only on
                    // the confirmed path.
                    this.toolStripStatusLabel.Text = "";
                }
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// トリガー作成
        /// </summary>
        private void TriggerAdd()
        {
            try
            {
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Only the trigger group and the per-table trigger folder produce a template;
                // other types return before QueryNew.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TRIGGER_GROUP
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER )
                {
                    return;
                }

                // As with the index template, the text goes to whichever tab is selected after
                // QueryNew returns.
                QueryNew();

                NtTabPage of_tabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                string tbl_name = "テーブル名";

                // For a TABLE_NODE_CHILD_TRIGGER node, the owning table's name replaces the placeholder.
                // For TRIGGER_GROUP, the placeholder stays.
                if ( treeNode.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER )
                {
                    bool b = false;
                    // The TABLE_NODE ancestor, when found, supplies the name written after ON.
                    NtTreeNode tableNode = GetNodeUp(
                                  treeNode
                                , NtTreeView.NODE_TYPE.TABLE_NODE
                                , out b
                             );

                    // Without a table ancestor the method returns after QueryNew has run, leaving
                    // that editor untouched.
                    if ( ! b )
                    {
                        return;
                    }

                    tbl_name = tableNode.CI_NodeObjectName;
                }

                // For table "orders" the template has six lines: the CREATE TRIGGER line with its
                // placeholder name, an event placeholder line, "ON orders", "BEGIN", a tab and ";"
                // as an empty statement body, and "END".
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("CREATE TRIGGER トリガー名 ");
                sb.AppendLine("データベースイベント ");
                sb.AppendLine("ON " + tbl_name );
                sb.AppendLine("BEGIN");
                sb.AppendLine("	;");
                sb.AppendLine("END");

                of_tabPage.CI_TabPageInfo.nteQueryEditor.Text = sb.ToString();
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// トリガー変更
        /// </summary>
        private void TriggerMod()
        {
            try
            {
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Both the TRIGGER_NODE and TABLE_NODE_CHILD_TRIGGER_NODE node types carry a single trigger name. Other node
                // types are ignored.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TRIGGER_NODE
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE )
                {
                    return;
                }

                bool b = false;
                // The DBFILE ancestor's CI_DBFullPath opens both connections below.
                NtTreeNode database = 
                    GetNodeUp(
                      treeNode
                    , NtTreeView.NODE_TYPE.DBFILE
                    , out b
                 );

                // Existence is checked with chkTriggerExist. This method has no
                // chkSqlite_ReserveName step, so this check is the only gate before QueryNew.
                using ( NtDataBase db = new NtDataBase( database.CI_DBFullPath ) )
                {
                    if ( ! db.chkTriggerExist( treeNode.CI_NodeObjectName ) )
                    {
                        MessageBox.Show(
                              "トリガーが存在しないため処理を終了します。"
                            , "エラー"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                        );

                        return;
                    }
                }

                // QueryNew runs only after the trigger has been found, so a missing trigger opens
                // no tab.
                QueryNew();

                NtTabPage of_tabPage = (NtTabPage)this.ntTabMain.SelectedTab;

                using ( NtDataBase db = new NtDataBase( database.CI_DBFullPath ) )
                {
                    NtDataReader reader = new NtDataReader();
                    StringBuilder sb = new StringBuilder();

                    // The same two-schema UNION query as for indexes is used, with TYPE 'trigger',
                    // so a trigger defined in the temp schema is found as well.
                    sb.AppendLine("    SELECT");
                    sb.AppendLine("     NAME");
                    sb.AppendLine("    ,SQL");
                    sb.AppendLine("    FROM sqlite_master");
                    sb.AppendLine("    WHERE");
                    sb.AppendLine("        NAME = '" + EscapeSqlLiteral( treeNode.CI_NodeObjectName ) + "'" );
                    sb.AppendLine("    AND TYPE IN('trigger')" );

                    sb.AppendLine("UNION");

                    sb.AppendLine("    SELECT");
                    sb.AppendLine("     NAME");
                    sb.AppendLine("    ,SQL");
                    sb.AppendLine("    FROM sqlite_temp_master");
                    sb.AppendLine("    WHERE");
                    sb.AppendLine("        NAME = '" + EscapeSqlLiteral( treeNode.CI_NodeObjectName ) + "'" );
                    sb.AppendLine("    AND TYPE IN('trigger')" );

                    reader = db.ExecuteReader( sb.ToString() );
                    // Only the first row read is used for the name and the stored definition.
                    reader.Read();

                    // For trigger "tr_x", the script is "DROP TRIGGER " plus the quoted name plus
                    // ";", then a blank line, then the stored CREATE TRIGGER text followed by ";".
                    StringBuilder sb2 = new StringBuilder();

                    sb2.Append("DROP TRIGGER ");
                    sb2.Append( QuoteSqlIdentifier( reader.GetCnvString( 0) ) );
                    sb2.AppendLine(";");
                    sb2.AppendLine("");
                    sb2.Append( reader.GetCnvString( 1) );
                    sb2.AppendLine(";");

                    // Only the editor text is set; nothing is run against the database by this
                    // method.
                    of_tabPage.CI_TabPageInfo.nteQueryEditor.Text = sb2.ToString();

                    reader.Dispose();
                    GC.Collect();
                }
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// トリガー削除
        /// </summary>
        private void TriggerDel()
        {
            try
            {
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;

                // Only nodes naming a single trigger can be deleted; other node types return at
                // once.
                if ( treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TRIGGER_NODE
                  && treeNode.CI_NodeType != NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE )
                {
                    return;
                }

                bool b = false;
                NtTreeNode database
                    = GetNodeUp(
                      treeNode
                    , NtTreeView.NODE_TYPE.DBFILE
                    , out b
                 );

                // This connection is used only to confirm that the trigger exists and is disposed
                // before the dialog opens.
                using ( NtDataBase db
                            = new NtDataBase( database.CI_DBFullPath ) )
                {
                    if ( ! db.chkTriggerExist( treeNode.CI_NodeObjectName ) )
                    {
                        MessageBox.Show(
                              "トリガーが存在しないため処理を終了します。"
                            , "エラー"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                        );

                        return;
                    }
                }

                // No is the default button, so the DROP runs only on an explicit Yes.
                DialogResult res
                    = MessageBox.Show(
                          "トリガーの削除を行います。"
                        + "\r\n"
                        + "よろしいですか？"
                        , "確認"
                        , MessageBoxButtons.YesNo
                        , MessageBoxIcon.Question
                        , MessageBoxDefaultButton.Button2
                      );

                if ( res == DialogResult.Yes )
                {
                    this.toolStripStatusLabel.Text
                                        = "トリガーの削除中...";
                    // DoEvents lets the status text repaint before the DROP blocks the UI thread.
                    Application.DoEvents();

                    using ( NtDataBase db
                            = new NtDataBase( database.CI_DBFullPath ) )
                    {
                        string trigger_name = treeNode.CI_NodeObjectName;
                        // The identifier goes through QuoteSqlIdentifier. If the DROP throws, the
                        // tree is left as it was and the status label keeps its in-progress text.
                        db.ExecuteNonQuery( "DROP TRIGGER " + QuoteSqlIdentifier( treeNode.CI_NodeObjectName ) );
                        // The selected node is detached, but its CI_NodeType is still read by the
                        // switch below.
                        treeNode.Remove();

                        bool isNode = false;
                        NtTreeNode counterpartNode = null;

                        // Following the same pattern as IndexDel, the node of the other trigger
                        // type with the same name is looked up under the database node and removed
                        // when found.
                        switch ( treeNode.CI_NodeType )
                        {
                            case NtTreeView.NODE_TYPE.TRIGGER_NODE:
                                counterpartNode =
                                    GetNodeDown(
                                          database
                                        , NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE
                                        , trigger_name
                                        , out isNode
                                     );

                                if ( isNode )
                                {
                                    counterpartNode.Remove();
                                }
                                break;

                            case NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE:
                                counterpartNode =
                                    GetNodeDown(
                                          database
                                        , NtTreeView.NODE_TYPE.TRIGGER_NODE
                                        , trigger_name
                                        , out isNode
                                     );

                                if ( isNode )
                                {
                                    counterpartNode.Remove();
                                }
                                break;
                        }
                    }
                    // The label is cleared only after a confirmed delete completes without an
                    // exception.
                    this.toolStripStatusLabel.Text = "";
                }
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// テーブル - テーブル名 - コピー
        /// </summary>
        private void TableNameCopy()
        {
            try
            {
                // None of the five copy handlers checks the node type. Clipboard.SetText throws on
                // a null or empty string, and that exception is logged by the catch.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;
                Clipboard.SetText( treeNode.CI_NodeObjectName );
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// ビュー - ビュー名 - コピー
        /// </summary>
        private void ViewNameCopy()
        {
            try
            {
                // This copies the selected node's CI_NodeObjectName, the same way as the other
                // copy handlers.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;
                Clipboard.SetText( treeNode.CI_NodeObjectName );
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// インデックス - インデックス名 - コピー
        /// </summary>
        private void IndexNameCopy()
        {
            try
            {
                // The clipboard receives the object name stored on the node, not the node's
                // display text.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;
                Clipboard.SetText( treeNode.CI_NodeObjectName );
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// トリガー - トリガー名 - コピー
        /// </summary>
        private void TriggerNameCopy()
        {
            try
            {
                // If no node is selected, the null reference is caught and logged, and the
                // clipboard keeps its old content.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;
                Clipboard.SetText( treeNode.CI_NodeObjectName );
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }

        /// <summary>
        /// カラム名 - コピー
        /// </summary>
        private void ColNameCopy()
        {
            try
            {
                // For a column node, the text copied is whatever CI_NodeObjectName holds for that
                // node.
                NtTreeNode treeNode = (NtTreeNode)this.treeView.SelectedNode;
                Clipboard.SetText( treeNode.CI_NodeObjectName );
            }
            catch ( Exception e )
            {
                NtLog.WriteErrLog(
                      MethodBase.GetCurrentMethod().DeclaringType.Name
                    , MethodBase.GetCurrentMethod().Name
                    , e
                );
            }
        }
    }
}

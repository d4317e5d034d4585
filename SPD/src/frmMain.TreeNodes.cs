using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NtCom;
using NtModule = NtCom.NtModule;
using NtDataBase = NtCom.NtDataBase;
using NtCom.NtModule;
using NtCom.NtControl;
using InfoManager;
using SPD.Properties;

namespace SPD
{
    public partial class frmMain : Form
    {
		/// <summary>
		/// Rebuilds the children of the top node from the database list in xd. An entry is added
		/// through SetDBNode only when CheckDBFile accepts its DB_NAME. Rejected entries are
		/// gathered as "alias(path)" lines and reported together in one message box after the loop,
		/// rather than one box per file.
		/// </summary>
		private void CreateNodeTop(NtModule.NtXML.XML_DATA xd, NtTreeNode ntn)
        {
            try
            {
                // Clears the top node first, so a null DataBase_Info leaves it empty instead of
                // keeping the old databases.
                ntn.Nodes.Clear();

                if (xd.DataBase_Info != null)
                {
                    StringBuilder NotFoundLst = new StringBuilder();
                    // Entries are handled in list order, so file nodes appear under the top node
                    // in the same order as in xd.
                    foreach (NtModule.NtXML.XML_DATA.DB_INFO dbi in xd.DataBase_Info)
                    {
                        if (CheckDBFile(dbi.DB_NAME))
                        {
                            SetDBNode(dbi.DB_ALIAS, dbi.DB_NAME, ntn);
                        }
                        else
                        {
                            NotFoundLst.AppendLine(dbi.DB_ALIAS + "(" + dbi.DB_NAME + ")");
                        }
                    }

                    // The message box is shown only when at least one entry was rejected; when
                    // every file is found, nothing is shown.
                    if (!string.IsNullOrEmpty(NotFoundLst.ToString()))
                    {
                        MessageBox.Show("以下のデータベースファイルが見つかりませんでした。\r\n見つからなかったデータベースファイルはリストから削除されます。\r\n" + NotFoundLst.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the declaring class and method names found by
                // reflection, and the method then returns normally, so callers never see the
                // exception.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Opens the database at DBFullPath, adds a file node labelled "alias(path)" under TopNode
        /// with its schema groups, and returns that node. It returns null when anything throws. If
        /// opening the database fails, no node is added at all.
        /// </summary>
        private NtTreeNode SetDBNode(string DBAlias, string DBFullPath, NtTreeNode TopNode)
        {
            NtTreeNode NT = null;

            try
            {
                // The connection is disposed when this block ends, so the whole subtree has to be
                // read inside it; the tree keeps only names and the alias and path stored on the
                // node.
                using (var nt = new NtDataBase.NtDataBase(DBFullPath))
                {
                    NtTreeNode setnode = new NtTreeNode(DBAlias + "(" + DBFullPath + ")");

                    setnode.CI_NodeType = NtTreeView.NODE_TYPE.DBFILE;
                    setnode.CI_DBAlias = DBAlias;
                    setnode.CI_DBFullPath = DBFullPath;

                    setnode.ImageIndex = (int)setnode.CI_NodeType;
                    setnode.SelectedImageIndex = setnode.ImageIndex;

                    // The node is attached before its children are filled, so a failure while
                    // reading the schema still leaves a file node, possibly with partly filled
                    // groups.
                    TopNode.Nodes.Add(setnode);

                    SetDBChildNode(nt, setnode);
                    NT = setnode;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                // Null tells the caller that no usable node came back, even if the node was
                // attached before the failure.
                NT = null;
            }
            finally
            {
                System.GC.Collect();
            }

            return NT;
        }
        /// <summary>
        /// Replaces the children of a file node with four group nodes in a fixed order: tables,
        /// views, indexes, triggers. Each group is filled right after it is attached.
        /// </summary>
        private void SetDBChildNode(NtDataBase.NtDataBase ntDataBase, NtTreeNode DBNode)
        {
            try
            {
                // Clearing first lets this be run again on an existing file node without
                // duplicating its groups.
                DBNode.Nodes.Clear();

                NtTreeNode t1 = new NtTreeNode("テーブル");

                t1.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_GROUP;

                t1.ImageIndex = (int)t1.CI_NodeType;
                t1.SelectedImageIndex = t1.ImageIndex;

                DBNode.Nodes.Add(t1);

                // Each group filler also catches its own errors, so for example a failing view
                // query does not stop the index and trigger groups from being built.
                SetTableNode(ntDataBase, t1);

                t1 = new NtTreeNode("ビュー");

                t1.CI_NodeType = NtTreeView.NODE_TYPE.VIEW_GROUP;

                t1.ImageIndex = (int)t1.CI_NodeType;
                t1.SelectedImageIndex = t1.ImageIndex;

                DBNode.Nodes.Add(t1);

                SetViewNode(ntDataBase, t1);

                t1 = new NtTreeNode("インデックス");

                t1.CI_NodeType = NtTreeView.NODE_TYPE.INDEX_GROUP;

                t1.ImageIndex = (int)t1.CI_NodeType;
                t1.SelectedImageIndex = t1.ImageIndex;

                DBNode.Nodes.Add(t1);

                SetIndexNode(ntDataBase, t1);

                t1 = new NtTreeNode("トリガー");

                t1.CI_NodeType = NtTreeView.NODE_TYPE.TRIGGER_GROUP;

                t1.ImageIndex = (int)t1.CI_NodeType;
                t1.SelectedImageIndex = t1.ImageIndex;

                DBNode.Nodes.Add(t1);

                SetTriggerNode(ntDataBase, t1);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }

        }

        /// <summary>
        /// Fills the table group with one node per row of GetTableNameList whose second column (the
        /// object type) is "TABLE". The first column supplies both the label and CI_NodeObjectName.
        /// Each table node gets its column, key, index and trigger subgroups before it is attached.
        /// </summary>
        private void SetTableNode(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
            try
            {
                ntTreeNode.Nodes.Clear();

                ntdr = ntDataBase.GetTableNameList();
                while (ntdr.Read())
                {
                    // Both sides are upper-cased, so "table" and "Table" also match; rows of any
                    // other type, such as views, are skipped here and picked up by SetViewNode.
                    if (ntdr.GetCnvString(1).ToUpper() == "TABLE".ToUpper())
                    {
                        NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));
                        tmp.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE;
                        tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                        // When CheckSQLITE_SEQUENCE accepts the name, the node gets the fixed
                        // image index 22 instead of the one derived from its node type.
                        if (CheckSQLITE_SEQUENCE(tmp.CI_NodeObjectName))
                        {
                            tmp.ImageIndex = 22;
                        }
                        else
                        {
                            tmp.ImageIndex = (int)tmp.CI_NodeType;
                        }

                        tmp.SelectedImageIndex = tmp.ImageIndex;

                        // The subtree is built before tmp is attached; this still works because
                        // the child fillers only walk up to tmp through the group node's Parent,
                        // and that group was added to tmp first.
                        SetTableNodeChild(ntDataBase, tmp);

                        ntTreeNode.Nodes.Add(tmp);
                    }
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Gives a table node four subgroups: columns, keys, indexes and triggers. Each subgroup is
        /// attached to the table node before its filler runs.
        /// </summary>
        private void SetTableNodeChild(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {
                ntTreeNode.Nodes.Clear();

                NtTreeNode tt1 = new NtTreeNode("列");
                tt1.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL;
                tt1.ImageIndex = (int)tt1.CI_NodeType;
                tt1.SelectedImageIndex = tt1.ImageIndex;
                // Adding must come before SetTableNodeChildCol, because that filler reads the
                // table name through tt1.Parent; called on a detached node, the Parent cast would
                // give null and the query would fail.
                ntTreeNode.Nodes.Add(tt1);

                SetTableNodeChildCol(ntDataBase, tt1);

                tt1 = new NtTreeNode("キー");
                tt1.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY;
                tt1.ImageIndex = (int)tt1.CI_NodeType;
                tt1.SelectedImageIndex = tt1.ImageIndex;
                ntTreeNode.Nodes.Add(tt1);

                SetTableNodeChildKey(ntDataBase, tt1);

                tt1 = new NtTreeNode("インデックス");
                tt1.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX;
                tt1.ImageIndex = (int)tt1.CI_NodeType;
                tt1.SelectedImageIndex = tt1.ImageIndex;
                ntTreeNode.Nodes.Add(tt1);

                SetTableNodeChildIndex(ntDataBase, tt1);

                tt1 = new NtTreeNode("トリガー");
                tt1.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER;
                tt1.ImageIndex = (int)tt1.CI_NodeType;
                tt1.SelectedImageIndex = tt1.ImageIndex;
                ntTreeNode.Nodes.Add(tt1);

                SetTableNodeChildTrigger(ntDataBase, tt1);
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                System.GC.Collect();
            }
        }
        private void SetTableNodeChildCol(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {
                ntTreeNode.Nodes.Clear();
                // The parent of this subgroup is the table node, whose CI_NodeObjectName holds the
                // bare table name.
                NtTreeNode t1 = (NtTreeNode)ntTreeNode.Parent;

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                // In TABLE_INFO rows, field 1 is the column name and field 2 is the declared type.
                // The name is quoted as an identifier, so names with spaces or double quotes still
                // form valid SQL.
                ntdr = ntDataBase.ExecuteReader(@"PRAGMA TABLE_INFO(" + QuoteSqlIdentifier(t1.CI_NodeObjectName) + @")");

                // idx counts rows from 0, so AutoIdx is compared with the zero-based row position,
                // not with the cid field.
                int AutoIdx = GetAutoIncrementColIdx(ntDataBase, t1.CI_NodeObjectName);
                int idx = 0;
                while (ntdr.Read())
                {
                    string t1_text = "";
                    // Example: row name "id", type "INTEGER", notnull "0", pk "1" at the AutoIdx
                    // position gives "id 【INTEGER(AUTOINCREMENT), NULL 以外】"; the same row at any
                    // other position gives "id 【INTEGER, NULL 以外】".
                    if (AutoIdx.Equals(idx))
                    {
                        t1_text = ntdr.GetCnvString(1) + @" 【" + ntdr.GetCnvString(2) + @"(AUTOINCREMENT), " + GetNullName(ntdr.GetCnvString(3), ntdr.GetCnvString(5)) + "】";
                    }
                    else
                    {
                        t1_text = ntdr.GetCnvString(1) + @" 【" + ntdr.GetCnvString(2) + @", " + GetNullName(ntdr.GetCnvString(3), ntdr.GetCnvString(5)) + "】";
                    }

                    NtTreeNode tmp = new NtTreeNode(t1_text);

                    tmp.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_COL_NODE;

                    // As in GetNullName, every column in the key (pk field not "0") gets the key image here.
                    if (!ntdr.GetCnvString(5).Equals("0"))
                    {
                        tmp.ImageIndex = 20;
                    }
                    else
                    {
                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                    }

                    // The object name is only the column name, without the type text shown in the
                    // label.
                    tmp.CI_NodeObjectName = ntdr.GetCnvString(1);

                    tmp.SelectedImageIndex = tmp.ImageIndex;

                    ntTreeNode.Nodes.Add(tmp);
                    idx += 1;
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                System.GC.Collect();
            }
        }
        private void SetTableNodeChildKey(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {

                ntTreeNode.Nodes.Clear();

                NtTreeNode t1 = (NtTreeNode)ntTreeNode.Parent;
                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                ntdr = ntDataBase.ExecuteReader(@"PRAGMA TABLE_INFO(" + QuoteSqlIdentifier(t1.CI_NodeObjectName) + @")");

                // Rows come in column order, not key order, so in a composite key the columns are
                // listed as they appear in the table even when the key declares them differently.
                while (ntdr.Read())
                {
                    // Key nodes are the columns whose pk field (their position in the key) is not "0".
                    if (!ntdr.GetCnvString(5).Equals("0"))
                    {
                        NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(1));
                        tmp.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_KEY_NODE;

                        tmp.CI_NodeObjectName = ntdr.GetCnvString(1);

                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                        tmp.SelectedImageIndex = tmp.ImageIndex;

                        ntTreeNode.Nodes.Add(tmp);
                    }
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Lists the indexes defined on one table, read only from sqlite_master, so indexes in the
        /// temp schema are not shown here. Names that chkSqlite_ReserveName flags get the fixed
        /// image index 21.
        /// </summary>
        private void SetTableNodeChildIndex(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {

                ntTreeNode.Nodes.Clear();
                NtTreeNode t1 = (NtTreeNode)ntTreeNode.Parent;

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                StringBuilder sql = new StringBuilder();

                sql.AppendLine("SELECT");
                sql.AppendLine(" NAME");
                sql.AppendLine("FROM sqlite_master");
                sql.AppendLine("WHERE");
                sql.AppendLine("    TYPE     = 'index'");
                // The table name is placed inside a string literal here, not quoted as an
                // identifier, so its single quotes are doubled by EscapeSqlLiteral.
                sql.AppendLine("AND TBL_NAME = '" + EscapeSqlLiteral(t1.CI_NodeObjectName) + "'");

                ntdr = ntDataBase.ExecuteReader(sql.ToString());
                while (ntdr.Read())
                {
                    NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));
                    tmp.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_INDEX_NODE;
                    tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                    // For example, an index named "sqlite_autoindex_t_1" passes this prefix check
                    // and gets image 21, while "idx_t_name" keeps its type-based image.
                    if (chkSqlite_ReserveName(tmp.CI_NodeObjectName))
                    {
                        tmp.ImageIndex = 21;
                    }
                    else
                    {
                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                    }

                    tmp.SelectedImageIndex = tmp.ImageIndex;

                    ntTreeNode.Nodes.Add(tmp);
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Lists the triggers on one table, taken from both the main and the temp schema. Each
        /// trigger name becomes a node.
        /// </summary>
        private void SetTableNodeChildTrigger(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {

            try
            {

                ntTreeNode.Nodes.Clear();
                NtTreeNode t1 = (NtTreeNode)ntTreeNode.Parent;

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'trigger'");
                sql.AppendLine("    AND TBL_NAME = '" + EscapeSqlLiteral(t1.CI_NodeObjectName) + "'");
                // UNION ALL keeps duplicates, so a trigger name found in both schemas appears
                // twice.
                sql.AppendLine("UNION ALL");
                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_temp_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'trigger'");
                sql.AppendLine("    AND TBL_NAME = '" + EscapeSqlLiteral(t1.CI_NodeObjectName) + "'");

                ntdr = ntDataBase.ExecuteReader(sql.ToString());
                while (ntdr.Read())
                {
                    NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));
                    tmp.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE_CHILD_TRIGGER_NODE;
                    tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                    tmp.ImageIndex = (int)tmp.CI_NodeType;
                    tmp.SelectedImageIndex = tmp.ImageIndex;

                    ntTreeNode.Nodes.Add(tmp);
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Turns TABLE_INFO's notnull flag and pk field into the nullability word used in column
        /// labels. Examples: ("0","0") gives "NULL"; ("1","0") and ("0","2") both give "NULL 以外".
        /// </summary>
        private string GetNullName(string strNull, string strKey)
        {
            string s = string.Empty;
            try
            {
                // TABLE_INFO field 3 is the notnull flag and field 5 is the pk position. A column
                // in the key (pk not "0") is also shown as not-NULL even when its notnull flag is 0.
                if (strNull.Equals("1") || !strKey.Equals("0"))
                {
                    s = "NULL 以外";
                }
                else
                {
                    s = "NULL";
                }
            }
            catch (Exception ex)
            {
                // If strNull is null, its Equals call throws and an empty string is returned; when
                // strNull is "1", strKey is never read.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                s = string.Empty;
            }
            return s;
        }

        /// <summary>
        /// Fills the view group from the same GetTableNameList rows as SetTableNode, keeping only
        /// rows whose type matches "VIEW" in any letter case. Each view gets a single column
        /// subgroup.
        /// </summary>
        private void SetViewNode(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                ntTreeNode.Nodes.Clear();


                ntdr = ntDataBase.GetTableNameList();
                while (ntdr.Read())
                {
                    if (ntdr.GetCnvString(1).ToUpper() == "VIEW".ToUpper())
                    {
                        NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));
                        tmp.CI_NodeType = NtTreeView.NODE_TYPE.VIEW_NODE;
                        tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                        tmp.SelectedImageIndex = tmp.ImageIndex;

                        // As with tables, the child subgroup is built before the view node is
                        // attached; the filler reaches the view through the subgroup's Parent.
                        SetViewNodeChild(ntDataBase, tmp);

                        ntTreeNode.Nodes.Add(tmp);
                    }
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Gives a view node one column subgroup. It is attached before SetViewNodeChildCol runs,
        /// because that method reads the view name from its Parent.
        /// </summary>
        private void SetViewNodeChild(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {

                ntTreeNode.Nodes.Clear();
                NtTreeNode tt1 = new NtTreeNode("列");
                tt1.CI_NodeType = NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL;
                tt1.ImageIndex = (int)tt1.CI_NodeType;
                tt1.SelectedImageIndex = tt1.ImageIndex;
                ntTreeNode.Nodes.Add(tt1);

                SetViewNodeChildCol(ntDataBase, tt1);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                System.GC.Collect();
            }

        }

        /// <summary>
        /// Lists a view's columns as "name 【type】", with no nullability or key information. When
        /// the TABLE_INFO query reports an error, the view node itself is changed instead: its text
        /// shows the error message and it turns red.
        /// </summary>
        private void SetViewNodeChildCol(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {

                ntTreeNode.Nodes.Clear();

                NtTreeNode t1 = (NtTreeNode)ntTreeNode.Parent;
                bool boo_exception = false; System.Exception err_temp = null;
                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();

                // This overload reports failure through boo_exception and err_temp instead of
                // throwing, so the outcome is handled in the branch below rather than by the
                // catch.
                ntdr = ntDataBase.ExecuteReader(@"PRAGMA TABLE_INFO(" + QuoteSqlIdentifier(t1.CI_NodeObjectName) + @")", ref boo_exception, ref err_temp);

                if (!boo_exception)
                {
                    while (ntdr.Read())
                    {
                        // Only fields 1 (name) and 2 (declared type) are used.
                        NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(1) + @" 【" + ntdr.GetCnvString(2) + @"】");
                        tmp.CI_NodeType = NtTreeView.NODE_TYPE.VIEW_NODE_CHILD_COL_NODE;
                        tmp.CI_NodeObjectName = ntdr.GetCnvString(1);

                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                        tmp.SelectedImageIndex = tmp.ImageIndex;

                        ntTreeNode.Nodes.Add(tmp);
                    }

                    ntdr.Close();
                    ntdr.Dispose();
                }
                else
                {
                    // The label is rebuilt from CI_NodeObjectName, so the stored name stays
                    // unchanged, and the column subgroup is left empty.
                    t1.Text = t1.CI_NodeObjectName + "【" + err_temp.Message + "】";
                    t1.ForeColor = Color.Red;
                }

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Fills the index group with every index in the database, from both the main and the temp
        /// schema, whatever table it belongs to. Index names that chkSqlite_ReserveName flags get
        /// image 21, as in the per-table index list.
        /// </summary>
        private void SetIndexNode(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {

            try
            {
                ntTreeNode.Nodes.Clear();

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                StringBuilder sql = new StringBuilder();

                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'index'");
                // Like the trigger queries, UNION ALL keeps a name that occurs in both schemas
                // twice.
                sql.AppendLine("UNION ALL");
                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_temp_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'index'");

                ntdr = ntDataBase.ExecuteReader(sql.ToString());
                while (ntdr.Read())
                {

                    NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));

                    tmp.CI_NodeType = NtTreeView.NODE_TYPE.INDEX_NODE;

                    tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                    if (chkSqlite_ReserveName(tmp.CI_NodeObjectName))
                    {
                        tmp.ImageIndex = 21;
                    }
                    else
                    {
                        tmp.ImageIndex = (int)tmp.CI_NodeType;
                    }

                    tmp.SelectedImageIndex = tmp.ImageIndex;

                    ntTreeNode.Nodes.Add(tmp);
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Fills the trigger group with every trigger in the main and temp schemas, for all tables,
        /// as plain nodes with their type-based image.
        /// </summary>
        private void SetTriggerNode(NtDataBase.NtDataBase ntDataBase, NtTreeNode ntTreeNode)
        {
            try
            {
                ntTreeNode.Nodes.Clear();

                NtDataBase.NtDataReader ntdr = new NtDataBase.NtDataReader();
                StringBuilder sql = new StringBuilder();

                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'trigger'");
                sql.AppendLine("UNION ALL");
                sql.AppendLine("    SELECT");
                sql.AppendLine("     NAME");
                sql.AppendLine("    FROM sqlite_temp_master");
                sql.AppendLine("    WHERE");
                sql.AppendLine("        TYPE     = 'trigger'");

                ntdr = ntDataBase.ExecuteReader(sql.ToString());
                while (ntdr.Read())
                {
                    NtTreeNode tmp = new NtTreeNode(ntdr.GetCnvString(0));
                    tmp.CI_NodeType = NtTreeView.NODE_TYPE.TRIGGER_NODE;
                    tmp.CI_NodeObjectName = ntdr.GetCnvString(0);

                    tmp.ImageIndex = (int)tmp.CI_NodeType;
                    tmp.SelectedImageIndex = tmp.ImageIndex;

                    ntTreeNode.Nodes.Add(tmp);
                }

                ntdr.Dispose();
            }

            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.GC.Collect();
            }
        }
        
        

        /// <summary>
        /// Returns true when Name starts with "SQLITE_" in any letter case. Example:
        /// "sqlite_autoindex_users_1" gives true, while "idx" gives false. A null Name throws
        /// inside the try, which is logged, and false is returned.
        /// </summary>
        private bool chkSqlite_ReserveName(string Name)
        {
            bool ret = false;

            try
            {
                // Names shorter than seven characters are rejected up front, so Substring(0, 7)
                // never runs past the end.
                if (Name.Length >= 7)
                {
                    if (Name.Substring(0, 7).ToUpper().Equals(@"SQLITE_"))
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Wraps a name in double quotes for use as an SQLite identifier and doubles any embedded
        /// double quote. For example, my"tbl becomes "my""tbl". A null name becomes "", an empty
        /// quoted identifier.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL string literal that the
        /// caller writes around it. For example, O'Brien becomes O''Brien, and null becomes an
        /// empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

    }

}

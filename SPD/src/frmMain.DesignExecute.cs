/*
 * Saves a table design to an SQLite database, inserts blank design rows and shows or hides a
 * filter panel, all on ntTabMain.SelectedTab through its CI_TabPageInfo. DesignExecute validates
 * the design grid's DataTable and asks for confirmation. It then builds a CREATE TABLE, an INSERT
 * column list and a SELECT list from each row's state, trial-runs the CREATE in memory and reads
 * the table's indexes and triggers. In one transaction it renames the old table to a timestamped
 * backup, creates the new table, re-creates the indexes and triggers, copies the rows and drops
 * the backup. Afterwards it accepts the DataTable changes and updates the tab caption and tree
 * node, so the next save starts from the saved name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Text;
using System.Linq;
using NtCom.NtConst;
using NtCom.NtControl;
using NtCom.NtDataBase;
using NtCom.NtModule;


namespace SPD
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// 作成したテーブルの情報を反映する
        /// </summary>
        private bool DesignExecute()
        {
            //-----------------------------------------------
            //初期処理
            //-----------------------------------------------
            Boolean ret = true;

            //クエリ実行ボタンの保持
            Boolean toolStripExecuteEnabled = toolStripQuery_DesignExecute.Enabled;
            //作成タブのメニュー制御
            Boolean mnuDesignSaveEnabled = this.mnuDesignSave.Enabled;
            Boolean menuDgvDataDesignEnabled = this.menuDgvDataDesign_mnuDesignSave.Enabled;

            // The three enabled states captured above are restored in the outer finally, so every
            // exit puts them back as they were, including the early returns made after they are
            // disabled.
            try
            {
                // The cast requires the selected tab to be an NtTabPage; its CI_TabPageInfo
                // supplies the database path, node type, grid and table-name box used throughout.
                NtTabPage ntp = (NtTabPage)this.ntTabMain.SelectedTab;
                //DBの情報を一旦受け継ぐ(テーブル名を使いたいので)
                NtTabPage.TAB_PAGE_INFO tpi = ntp.CI_TabPageInfo;
                // Created for this tab's database file and disposed in the finally of the inner
                // try on every exit.
                NtDataBase ndb = new NtDataBase(ntp.CI_TabPageInfo.DBFullPath);

                try
                {
                    // Later replaced by the readers returned from ExecuteReader.
                    NtDataReader ndr = new NtDataReader();

                    //テーブルでなければ戻す
                    if (ntp.CI_TabPageInfo.NodeType != NtTreeView.NODE_TYPE.TABLE_DESIGN)
                    {
                        // Returns before any control is disabled, so the restore in the outer
                        // finally writes back the same states.
                        return false;
                    }
                    ntp.CI_TabPageInfo.txtTableName.Focus();
                    ntp.CI_TabPageInfo.dgvData.Focus();
                    // Moving focus to the name box and back to the grid, then ending the edit,
                    // commits any cell still being typed into the bound DataTable, so the checks
                    // below see the latest values.
                    ntp.CI_TabPageInfo.dgvData.EndEdit();
                    // The design grid is bound directly to a DataTable; each row is one column
                    // definition, read through the DESIGN field indexes.
                    DataTable dt = (DataTable)ntp.CI_TabPageInfo.dgvData.DataSource;

                    try
                    {
                        //クエリ実行ボタンの使用不可処理(保存完了まで出来るだけ使用不可)
                        toolStripQuery_DesignExecute.Enabled = false;
                        // The save commands stay disabled until the method returns, so a second
                        // save cannot be started while the table is being rebuilt.
                        this.mnuDesignSave.Enabled = false;
                        this.menuDgvDataDesign_mnuDesignSave.Enabled = false;

                        //テーブル名が入力されていない
                        if (string.IsNullOrEmpty(ntp.CI_TabPageInfo.txtTableName.Text.Trim()))
                        {
                            // The checks run in a fixed order, and the first failing one shows its
                            // message and returns false: table name, at least one field, field
                            // names given, no spaces in names, sizes, duplicate field names,
                            // duplicate table name, then the AUTOINCREMENT count.
                            MessageBox.Show("テーブル名が入力されていません。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //テーブル定義がない
                        if (!this.chkSettingRowsCount(dt))
                        {
                            MessageBox.Show("フィールドが登録されていません。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //フィールド名入力無しチェック
                        if (!this.chkFldRequiredSubjectInput(dt))
                        {
                            MessageBox.Show("フィールド項目は必須入力です。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //フィールド名にスペースが入っていないかどうか
                        if (!this.chkFldSpaceInput(dt))
                        {
                            MessageBox.Show("フィールド項目に半角スペースは入力できません。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //バイト数チェック
                        if (!this.chkSizeInput(ntp.CI_TabPageInfo.dgvData))
                        {
                            MessageBox.Show("サイズの入力が不正です。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //フィールド重複チェック
                        if (!this.chkFldNameInput(dt))
                        {
                            MessageBox.Show("フィールド名が重複しています。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //テーブル重複チェック
                        if (!this.chkTblNameInput(ntp.CI_TabPageInfo.txtTableName))
                        {
                            MessageBox.Show("テーブル名が重複しています。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                        //AUTOINCREMENTは1つのみ
                        Int32 autoincrementCount = this.chkAutoIncrementInput(dt);
                        if (autoincrementCount > 1)
                        {
                            MessageBox.Show("AUTOINCREMENT型は１テーブルに複数設定できません。",
                                    "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }

                        // When the tab is bound to a table name that no longer exists in the
                        // database, the save is treated as a new table: no rename, no FROM clause
                        // and no data copy.
                        if (!string.IsNullOrEmpty(ntp.CI_TabPageInfo.NodeObjectName))
                        {
                            if (!ndb.chkTableExist(ntp.CI_TabPageInfo.NodeObjectName))
                            {
                                ntp.CI_TabPageInfo.dgvData.blnIsNew = true;
                            }
                        }

                        //-------------------------
                        //確認
                        //-------------------------
                        StringBuilder queConfirm = new StringBuilder();

                        queConfirm.AppendLine("フィールド情報を反映します。");
                        queConfirm.AppendLine("実行してもよろしいですか？");
                        if (autoincrementCount == 1)
                        {
                            queConfirm.AppendLine("");
                            queConfirm.AppendLine("【注意】");
                            queConfirm.AppendLine("AUTOINCREMENT型の項目のみがキーになります。");
                            queConfirm.AppendLine("その他の項目をキーに指定していた場合、設定は無視されます。");
                        }

                        // Button2 makes No the default, so pressing Enter cancels; No returns
                        // before anything is built or written.
                        if (MessageBox.Show(queConfirm.ToString(), "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return false;
                        }
                        //プログレスバー処理
                        toolStripProgressBar.Maximum = 9; //進捗バー：最大値
                        toolStripProgressBar.Value = 0;   //進捗バー：初期化
                        toolStripProgressBar.Visible = true;
                        toolStripStatusLabel.Text = "反映中...";
                        // DoEvents lets the status strip repaint before the long work on the UI
                        // thread starts.
                        Application.DoEvents();

                        //テーブル名を取る
                        string curSchmTbl = ntp.CI_TabPageInfo.txtTableName.Text;
                        // curSchmTbl is the name typed in the box and becomes the new table's
                        // name, while curTblName is the name the tab is bound to, the existing
                        // table; they differ when the table is renamed. The backup name appends
                        // the current time in yyyyMMdd_hhmmssfff form, so item becomes item_
                        // followed by that stamp.
                        string curTblName = ntp.CI_TabPageInfo.NodeObjectName;

                        //テーブル名に更新
                        string curUpdTbl = ntp.CI_TabPageInfo.NodeObjectName + "_" +
                                            System.DateTime.Now.ToString("yyyyMMdd_hhmmssfff");

                        //主キー
                        ArrayList colKeyArray = new ArrayList();

                        //テーブルを作成するSQLを作る(ALTER TABLE が使えない機能性が欠落している制限付きのSQLite対応版)
                        StringBuilder queA = new StringBuilder();
                        // One pass fills three builders: queA is the CREATE TABLE under the new
                        // name, queB the INSERT INTO column list and queC the SELECT over the old
                        // table. queB followed by queC copies the data.
                        queA.AppendLine("CREATE TABLE " + curSchmTbl);
                        queA.AppendLine("(");
                        //カラムにデータを登録するSQLを作る
                        StringBuilder queB = new StringBuilder();
                        queB.AppendLine("INSERT INTO " + curSchmTbl + "(");
                        StringBuilder queC = new StringBuilder();
                        queC.AppendLine("SELECT");

                        // Each counter makes the first item of its list start with a space and
                        // every later item with a comma.
                        Int32 createColCnt = 0;
                        Int32 insertColCnt = 0;
                        Int32 selectColCnt = 0;
                        // Deleted rows match none of the cases, so a removed column is left out of
                        // all three statements and its data is not copied.
                        foreach (DataRow dr in dt.Rows)
                        {
                            switch (dr.RowState)
                            {
                                //Detachedオブジェクトが作成された後にその行を削除すると、行の状態はDetachedになります。
                                //Detachedオブジェクトが作成された直後は、その行の状態はUnchangedです。
                                case DataRowState.Unchanged:
                                case DataRowState.Added:
                                case DataRowState.Modified:
                                    //CREATE TABLE
                                    if (createColCnt != 0) queA.Append(","); else { queA.Append(" "); }
                                    // Example: a row with name price, type NUMERIC, length 10,
                                    // default 0 and the null flag True yields " price NUMERIC(10)
                                    // DEFAULT 0 NOT NULL ". A True null flag means NOT NULL.
                                    queA.Append(dr[(Int32)DESIGN.FLD_NAME]);
                                    queA.Append(" ");
                                    if (dr[(Int32)DESIGN.FLD_TYPE].ToString().Equals("AUTOINCREMENT"))
                                    {
                                        // SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY
                                        // KEY column, so the type is written in that inline form.
                                        queA.Append("INTEGER PRIMARY KEY AUTOINCREMENT ");
                                    }
                                    else
                                    {
                                        queA.Append(dr[(Int32)DESIGN.FLD_TYPE]);
                                    }
                                    if (!dr[(Int32)DESIGN.FLD_LENGTH].ToString().Equals(string.Empty))
                                    {
                                        queA.Append("(");
                                        queA.Append(dr[(Int32)DESIGN.FLD_LENGTH]);
                                        queA.Append(")");
                                    }
                                    queA.Append(" ");
                                    if (!dr[(Int32)DESIGN.FLD_INITI].ToString().Equals(string.Empty))
                                    {
                                        queA.Append("DEFAULT ");
                                        queA.Append(dr[(Int32)DESIGN.FLD_INITI]);
                                        queA.Append(" ");
                                    }
                                    if (dr[(Int32)DESIGN.FLD_NULL].ToString().ToUpper() == "TRUE")
                                    {
                                        queA.Append("NOT NULL");
                                        queA.Append(" ");
                                    }
                                    if (dr[(Int32)DESIGN.FLD_KEY].ToString().ToUpper() == "TRUE")
                                    {
                                        // Key columns are collected in grid order and written as a
                                        // table-level PRIMARY KEY after the loop.
                                        colKeyArray.Add(dr[(Int32)DESIGN.FLD_NAME]);
                                    }
                                    queA.AppendLine("");
                                    createColCnt += 1;
                                    break;
                            }
                            switch (dr.RowState)
                            {
                                //Detachedオブジェクトが作成された後にその行を削除すると、行の状態はDetachedになります。
                                //Detachedオブジェクトが作成された直後は、その行の状態はUnchangedです。
                                case DataRowState.Unchanged:
                                case DataRowState.Added:
                                case DataRowState.Modified:
                                    //INSERT INTO
                                    if (insertColCnt != 0) { queB.Append(","); } else { queB.Append(" "); }
                                    // The INSERT list uses the current names, which are the
                                    // columns of the new table.
                                    queB.AppendLine(dr[(Int32)DESIGN.FLD_NAME].ToString());
                                    insertColCnt += 1;
                                    break;
                            }
                            switch (dr.RowState)
                            {
                                //Detachedオブジェクトが作成された後にその行を削除すると、行の状態はDetachedになります。
                                //Detachedオブジェクトが作成された直後は、その行の状態はUnchangedです。
                                case DataRowState.Unchanged:
                                // Rows that already existed are read from the old table by
                                // DataRowVersion.Original, the name before this edit, so renamed
                                // columns are copied from their old name. This keeps the SELECT
                                // list aligned one to one with the INSERT list.
                                case DataRowState.Modified:
                                    //IFNULL適用のキーと、NOT NULLカラム
                                    if (selectColCnt != 0) { queC.Append(","); } else { queC.Append(" "); }

                                    if (dr[(Int32)DESIGN.FLD_NULL].ToString().ToUpper() == "TRUE"
                                        || dr[(Int32)DESIGN.FLD_KEY].ToString().ToUpper() == "TRUE")
                                    {
                                        // For NOT NULL or key columns, NULLs from the old table
                                        // are replaced by GetTypeInitValue for the column's type,
                                        // as in IFNULL(price,<value for NUMERIC>), so the copy
                                        // does not break the new constraint.
                                        queC.AppendLine("IFNULL("
                                            + dr[(Int32)DESIGN.FLD_NAME, DataRowVersion.Original]
                                            + "," + GetTypeInitValue(dr[(Int32)DESIGN.FLD_TYPE].ToString()) + ")");
                                    }
                                    else
                                    {
                                        queC.AppendLine(dr[(Int32)DESIGN.FLD_NAME, DataRowVersion.Original].ToString());
                                    }
                                    selectColCnt += 1;
                                    break;
                                // An Added row has no column in the old table, so a literal is
                                // selected in its place. That literal is its default if one is
                                // set, else the type's initial value for NOT NULL or key columns,
                                // else NULL.
                                case DataRowState.Added:
                                    //IFNULL適用外のキーと、NOT NULLカラム
                                    if (selectColCnt != 0) { queC.Append(","); } else { queC.Append(" "); }

                                    if (!dr[(Int32)DESIGN.FLD_INITI].ToString().Equals(string.Empty))
                                    {
                                        //デフォルトが入っていた場合、デフォルトを適用
                                        queC.AppendLine(dr[(Int32)DESIGN.FLD_INITI].ToString());
                                    }
                                    else
                                    {
                                        if (dr[(Int32)DESIGN.FLD_NULL].ToString().ToUpper() == "TRUE"
                                            || dr[(Int32)DESIGN.FLD_KEY].ToString().ToUpper() == "TRUE")
                                        {
                                            //NOT NULLやキーの場合、初期値を入れておく(SQLiteの場合、データタイプで初期値が決まっている)
                                            queC.AppendLine(GetTypeInitValue(dr[(Int32)DESIGN.FLD_TYPE].ToString()));
                                        }
                                        else
                                        {
                                            //そうでない場合はNULL
                                            queC.AppendLine("NULL");
                                        }
                                    }
                                    selectColCnt += 1;
                                    break;
                            }
                        }
                        // Closes the column list; queC follows it directly, without VALUES.
                        queB.AppendLine(")");
                        toolStripProgressBar.Value += 1;

                        //主キーに作られたカラムを入れてキー情報を入れる(登録順)
                        if (colKeyArray.Count != 0 && autoincrementCount != 1)
                        {
                            // An AUTOINCREMENT column is already declared as the key inline, so
                            // this clause is added only when autoincrementCount is zero. Example:
                            // keys id then code give ",PRIMARY KEY ( ", then "id", ",", "code" on
                            // separate lines, then ")".
                            queA.Append(",");
                            queA.Append("PRIMARY KEY (");

                            for (Int32 i = 0; i < colKeyArray.Count; i++)
                            {
                                if (i != 0) { queA.AppendLine(","); } else { queA.AppendLine(" "); };
                                queA.Append(colKeyArray[i]);
                            }
                            queA.AppendLine(")");
                        }
                        // Closes the column definitions.
                        queA.AppendLine(" ) ");

                        if (!ntp.CI_TabPageInfo.dgvData.blnIsNew)
                        {
                            // New tables get no FROM; their queC is never run, because the data
                            // move below also runs only for existing tables.
                            queC.AppendLine("FROM " + curUpdTbl);
                        }

                        // Filled through the ref parameter when the trial fails.
                        Exception ex = new Exception();
                        //作る前にCREATE TABLEが上手くいくかどうか
                        if (ndb.CheckExecuteSQLInMemory(queA.ToString(), ref ex))
                        {
                            // A true result from the in-memory trial is handled as a failure, with
                            // ex carrying its message. The real database has not been touched yet,
                            // so returning here leaves it as it was.
                            MessageBox.Show(this
                                , String.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", ex.Message)
                                , "エラーが発生しました"
                                , System.Windows.Forms.MessageBoxButtons.OK
                                , System.Windows.Forms.MessageBoxIcon.Error);

                            //プログレスバー処理
                            toolStripProgressBar.Visible = false;
                            toolStripStatusLabel.Text = string.Empty;
                            return false;
                        }
                        toolStripProgressBar.Value += 1;

                        //index、triggerの情報を集める(過去に登録されたものが有る場合)
                        StringBuilder queD = new StringBuilder();
                        ArrayList arrQueAdd = new ArrayList();
                        ArrayList arrQueDrop = new ArrayList();
                        // Rows of sqlite_master whose SQL is NULL, such as the automatic indexes
                        // SQLite makes for PRIMARY KEY and UNIQUE, fail the SQL <> '' test. Only
                        // explicitly created indexes and triggers are therefore collected.
                        queD.AppendLine("SELECT TYPE,NAME,SQL FROM SQLite_Master");
                        queD.AppendLine("WHERE");
                        queD.AppendLine("    (TYPE = 'index' OR TYPE = 'trigger')");
                        queD.AppendLine("AND SQL <> ''");
                        // The old name is used because the rename has not happened yet; single
                        // quotes are doubled so the name stays inside the string literal.
                        queD.AppendLine("AND TBL_NAME = '" + (curTblName ?? string.Empty).Replace("'", "''") + "'");

                        ndr = ndb.ExecuteReader(queD.ToString());
                        while (ndr.Read())
                        {
                            // TYPE is index or trigger, so each entry reads DROP index or DROP
                            // trigger followed by the name quoted by QuoteSqlIdentifier.
                            arrQueDrop.Add("DROP " + ndr.GetCnvString(0) + " " + QuoteSqlIdentifier(ndr.GetCnvString(1)));
                            // Every occurrence of the old table name in the saved CREATE text is
                            // replaced by the new name, so re-running it attaches the index or
                            // trigger to the new table.
                            arrQueAdd.Add(ndr.GetCnvString(2).Replace(curTblName, ntp.CI_TabPageInfo.txtTableName.Text));
                        }
                        toolStripProgressBar.Value += 1;

                        // The rename, the new table and the data move are one transaction. An
                        // error before the commit leaves it open, and disposing ndb takes it back,
                        // so the old table keeps its name and rows.
                        ndb.BeginTransaction();

                        //更新する場合、テーブル名を変更しておく
                        if (!ntp.CI_TabPageInfo.dgvData.blnIsNew)
                        {
                            StringBuilder queAL = new StringBuilder();
                            queAL.AppendLine(" ALTER TABLE ");
                            queAL.AppendLine(curTblName);
                            queAL.AppendLine(" RENAME TO ");
                            queAL.AppendLine(curUpdTbl);
                            // The existing table becomes the backup, which frees its name in case
                            // the new table reuses it and keeps its rows for the copy.
                            ndb.ExecuteNonQuery(queAL.ToString());
                        }
                        toolStripProgressBar.Value += 1;

                        //テーブル作る
                        ndb.ExecuteNonQuery(queA.ToString());
                        toolStripProgressBar.Value += 1;

                        //Index,Triggerの削除
                        foreach (String str in arrQueDrop)
                        {
                            // After the rename SQLite keeps the old indexes and triggers on the
                            // backup table under their names; dropping them here frees those names
                            // for the new table.
                            ndb.ExecuteNonQuery(str);
                        }
                        toolStripProgressBar.Value += 1;

                        foreach (String str in arrQueAdd)
                        {
                            // Re-created only after the new table exists, since their SQL now
                            // names it.
                            ndb.ExecuteNonQuery(str);
                        }
                        toolStripProgressBar.Value += 1;

                        //データの移行
                        if (!ntp.CI_TabPageInfo.dgvData.blnIsNew)
                        {
                            bool isError = false;
                            Exception fex = new Exception();
                            // queB plus queC forms INSERT INTO new(cols) SELECT exprs FROM backup.
                            // Failure is reported through isError and fex, which are checked here
                            // rather than left to the catch blocks.
                            ndr = ndb.ExecuteReader(queB.ToString() + queC.ToString(), ref isError, ref fex);

                            //データの移行でエラーが出た場合
                            if (isError)
                            {
                                // Yes keeps the backup table and lists it in the tree, while No
                                // drops it. Either way the transaction is committed below, so the
                                // new table stays.
                                if (MessageBox.Show("データの移行でエラーが有りました。\r\n" +
                                                    "元のテーブル[" + curUpdTbl + "]を保存しますか？\r\n" +
                                                    "(※インデックス・トリガーの情報は付いていません。)",
                                        "確認", System.Windows.Forms.MessageBoxButtons.YesNo,
                                        System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                                {
                                    //元のテーブルを削除
                                    StringBuilder queD2 = new StringBuilder();
                                    queD2.AppendLine(" DROP TABLE ");
                                    queD2.AppendLine(curUpdTbl);
                                    ndb.ExecuteNonQuery(queD2.ToString());
                                }
                                else
                                {
                                    //ツリーに無理やり登録する
                                    NtTreeNode ctn = new NtTreeNode();
                                    ctn.Text = curUpdTbl;
                                    ctn.CI_NodeObjectName = curUpdTbl;
                                    ctn.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE;
                                    ctn.ImageIndex = (Int32)ctn.CI_NodeType;
                                    ctn.SelectedImageIndex = ctn.ImageIndex;
                                    // The backup node is placed directly after the edited table's
                                    // node under the same parent.
                                    ntp.CI_TabPageInfo.NtTreeNode.Parent.Nodes.Insert(ntp.CI_TabPageInfo.NtTreeNode.Index + 1, ctn);

                                    SetTableNodeChild(ndb, ctn);
                                }
                            }
                            else
                            {
                                //元のテーブルを削除
                                StringBuilder queD2 = new StringBuilder();
                                // On success the backup is no longer needed.
                                queD2.AppendLine(" DROP TABLE ");
                                queD2.AppendLine(curUpdTbl);
                                ndb.ExecuteNonQuery(queD2.ToString());
                            }
                        }
                        // Commit makes the rename, new table, indexes, triggers and copy permanent
                        // together; everything after it only updates the grid and tree.
                        ndb.Commit();
                        toolStripProgressBar.Value += 1;

                        //Datagridの初期化＆情報格納
                        dt.AcceptChanges();
                        // The copy is kept as the saved design; clearing DataSource before
                        // rebinding makes the grid rebuild from the accepted table.
                        tpi.dtDesign = dt.Copy();
                        tpi.dgvData.DataSource = null;
                        tpi.dgvData.DataSource = dt;

                        // The text box's Tag and the tab caption, DBAlias:table, now carry the
                        // saved name.
                        ntp.CI_TabPageInfo.txtTableName.Tag = curSchmTbl;
                        ntp.Text = ntp.CI_TabPageInfo.DBAlias + ":" + curSchmTbl;

                        //新規作成の場合でツリーが無い場合、ツリーにテーブルを作成
                        if (ntp.CI_TabPageInfo.dgvData.blnIsNew)
                        {
                            // A new table gets a tree node appended at the end of the TABLE_GROUP
                            // node, under the database node whose CI_DBFullPath matches this tab's
                            // database.
                            NtTreeNode ctn = new NtTreeNode();
                            ctn.Text = curSchmTbl;
                            ctn.CI_NodeObjectName = curSchmTbl;
                            ctn.CI_NodeType = NtTreeView.NODE_TYPE.TABLE_NODE;
                            ctn.ImageIndex = (Int32)ctn.CI_NodeType;
                            ctn.SelectedImageIndex = ctn.ImageIndex;

                            NtTreeNode dtn = new NtTreeNode();
                            dtn = this.treeView.Nodes[0].Nodes
                                .Cast<NtTreeNode>()
                                .Where(tfn => tfn.CI_DBFullPath == ntp.CI_TabPageInfo.DBFullPath).ToList()[0];

                            NtTreeNode tctn = new NtTreeNode();
                            tctn = dtn.Nodes
                                          .Cast<NtTreeNode>().Where(tfn => tfn.CI_NodeType == NtTreeView.NODE_TYPE.TABLE_GROUP).ToList()[0];

                            tctn.Nodes.Insert(tctn.Nodes.Count, ctn);
                            // The tab is linked to the new node, so later saves rename it instead
                            // of adding another.
                            tpi.NtTreeNode = ctn;
                        }
                        else
                        {
                            //名前を変えただけで他は同じ場合
                            tpi.NtTreeNode.Text = curSchmTbl;
                            tpi.NtTreeNode.CI_NodeObjectName = curSchmTbl;
                        }
                        // Refreshes the table node's children from the database.
                        SetTableNodeChild(ndb, tpi.NtTreeNode);

                        //ツリー紐付け情報を修正
                        tpi.NodeObjectName = curSchmTbl;

                        //新規フラグを落とす
                        ntp.CI_TabPageInfo.dgvData.blnIsNew = false;
                        toolStripProgressBar.Value += 1;

                        #region プログレスバー

                        toolStripProgressBar.Visible = false;
                        toolStripStatusLabel.Text = string.Empty;

                        #endregion

                    }
                    catch (SQLiteException sqlex)
                    {
                        // SQL errors are printed and shown to the user, and they make the result
                        // false; other exceptions below are only logged.
                        Console.WriteLine(sqlex.ToString());
                        MessageBox.Show(this
                            , String.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", sqlex.Message)
                            , "エラーが発生しました"
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Error);
                        toolStripProgressBar.Visible = false;
                        toolStripStatusLabel.Text = string.Empty;
                        ret = false;
                    }
                    catch (Exception ex)
                    {
                        NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                        ret = false;
                    }
                    finally
                    {
                        // Runs on every exit of the inner block and stores tpi back on the tab
                        // page, with the design copy, node and name set above.
                        ntp.CI_TabPageInfo = tpi;
                    }
                }
                finally
                {
                    // Runs after the catch blocks above, so an uncommitted transaction is still
                    // open while the error message is shown.
                    if (ndb != null) ndb.Dispose();
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                ret = false;
            }
            finally
            {
                // Restores the enabled states captured at the start after a success, an early
                // return or a failure alike.
                toolStripQuery_DesignExecute.Enabled = toolStripExecuteEnabled;
                this.mnuDesignSave.Enabled = mnuDesignSaveEnabled;
                this.menuDgvDataDesign_mnuDesignSave.Enabled = menuDgvDataDesignEnabled;
            }
            return ret;
        }

        /// <summary>
        /// DESIGNの挿入処理
        /// </summary>
        private void EditIns()
        {
            // Inserts blank design rows above the selected ones; each contiguous block of selected
            // rows gets as many new rows as it has, inserted at the block's first index.
            try
            {
                NtTabPage ntp = (NtTabPage)this.ntTabMain.SelectedTab;
                NtDataGridView dgv = ntp.CI_TabPageInfo.dgvData;

                // Nothing happens without a selection; below, the grid's trailing new row is
                // excluded and the rest are sorted by index so blocks can be detected.
                if (dgv.SelectedRows.Count.Equals(0)) return;

                //空白行を除いた選択行を取り出す
                var q_sel_rse = dgv.SelectedRows
                    .Cast<DataGridViewRow>()
                    .Where(q_dgvr => !q_dgvr.IsNewRow)
                    .OrderBy(q_dgvr => q_dgvr.Index);

                //何も選択されていないか、
                if (q_sel_rse.Count().Equals(0)) return;

                //挿入管理用構造体
                DESIGN_INS_ROW dir;

                //処理管理格納用
                ArrayList arrMakeData = new ArrayList();

                //ループ用
                Int32 nowInx = -1;
                // startInx and insCnt describe the block being built, and nowInx is the index of
                // its last row; a row at nowInx + 1 extends it.
                Int32 startInx = 0;
                Int32 insCnt = 0;

                //最終処理フラグ
                Boolean lFlg = false;

                //同じ塊のものを序列化する
                foreach (DataGridViewRow dgvr in q_sel_rse)
                {

                    // Example: selected rows 2, 3 and 7 give the blocks (start 2, count 2) and
                    // (start 7, count 1).
                    if (!lFlg)
                    {
                        //最初のみ実行
                        lFlg = true;
                        startInx = dgvr.Index;
                        nowInx = startInx;
                        insCnt = 1;
                    }
                    else if (dgvr.Index == nowInx + 1)
                    {
                        //同じ塊は加算
                        insCnt++;
                        nowInx = dgvr.Index;
                    }
                    else
                    {
                        //塊が散らばっていた場合は保存しておく
                        dir = new DESIGN_INS_ROW();
                        // A gap ends the current block: it is stored, and the row that broke the
                        // chain starts a new one.
                        dir.InsCnt = insCnt;
                        dir.StartInsRow = startInx;
                        arrMakeData.Add(dir);

                        //次の塊の処理
                        startInx = dgvr.Index;
                        nowInx = startInx;
                        insCnt = 1;
                    }
                }
                //最後の一つを保存しておく
                dir = new DESIGN_INS_ROW();
                // The block still open when the loop ends is never stored inside it, so it is
                // added here; the earlier Count check guarantees at least one row was seen.
                dir.InsCnt = insCnt;
                dir.StartInsRow = startInx;
                arrMakeData.Add(dir);

                //序列化したものを下から登録する
                var q_dir_des = arrMakeData.Cast<DESIGN_INS_ROW>()
                    .OrderByDescending(Sort => Sort.StartInsRow);

                DataTable dt = (DataTable)ntp.CI_TabPageInfo.dgvData.DataSource;
                DataRow dr = null;

                // Blocks go in from the bottom up, so rows added for a lower block never shift the
                // start index of a higher one. In the example one row goes in at 7 first, then two
                // at 2; going top down would push row 7 to 9 before its turn.
                foreach (DESIGN_INS_ROW dir2 in q_dir_des)
                {
                    for (Int32 i = 0; i < dir2.InsCnt; i++)
                    {
                        dr = dt.NewRow();
                        // Each insert at the same index pushes the previous blank row and the
                        // selected block down, so all new rows end up above the block. The grid
                        // row index is used as the DataTable row index.
                        dt.Rows.InsertAt(dr, dir2.StartInsRow);
                    }
                }

                dgv.DataSource = dt;

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 選択フィルター表示
        /// </summary>
        private void FilterDisp()
        {
            try
            {

                // Toggles the filter panel, Panel1 of the tab's split container. A shown panel is
                // hidden and its filter and sort are cleared; a hidden panel is shown.
                NtTabPage ntp = (NtTabPage)this.ntTabMain.SelectedTab;

                #region スプリットコンテナー設定
                try
                {
                    // The splitter is set to 30 percent of the container height, so 400 pixels
                    // gives 120; if setting it throws, the error is only written to the console
                    // and the toggle goes on.
                    ntp.CI_TabPageInfo.splitContainer.SplitterDistance = (Int32)(ntp.CI_TabPageInfo.splitContainer.Height * 0.3);
                }
                catch (Exception e)
                {
                    //エラー時は調整不可能なのでデバッグしか出さない
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(e.Message);
                    Console.WriteLine(e.StackTrace);
                }

                #endregion

                // True when Panel1 is visible now, so this call hides it.
                Boolean isExpanded = !ntp.CI_TabPageInfo.splitContainer.Panel1Collapsed;

                ntp.CI_TabPageInfo.dgvData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                //この処理は最後で
                if (isExpanded)
                {
                    // The closing animation runs while the panel is still shown; the collapse
                    // itself happens after the reset below.
                    SplitContainerPanel1Animation(ntp.CI_TabPageInfo.splitContainer, false);

                    // The grid's DataSource must be a BindingSource here; setting Filter and Sort
                    // to empty strings removes both, so every row shows in source order.
                    ntp.CI_TabPageInfo.dgvData.CurrentCell = null;

                    //フィルターを初期化
                    this.FilterExecuteFlg = false;
                    ((BindingSource)ntp.CI_TabPageInfo.dgvData.DataSource).Filter = "";
                    ((BindingSource)ntp.CI_TabPageInfo.dgvData.DataSource).Sort = "";

                    // With rows present, a current cell is chosen on the first displayed row. For
                    // a table it is column 2, after column 1 cells holding 1 are set back to 0;
                    // for a view it is column 0; otherwise there is none.
                    if (ntp.CI_TabPageInfo.dgvData.Rows.Count > 0)
                    {
                        //マスタに合わせてアイコンのリセット
                        switch (ntp.CI_TabPageInfo.NodeType)
                        {
                            case NtTreeView.NODE_TYPE.TABLE_NODE:
                                var q_dgvr_rse = ntp.CI_TabPageInfo.dgvData.Rows
                                    .Cast<DataGridViewRow>()
                                    .Where(dgvrs => !dgvrs.IsNewRow && dgvrs.Cells[1].Value.ToString() == "1");

                                foreach (DataGridViewRow dgvr in q_dgvr_rse)
                                {
                                    dgvr.Cells[1].Value = 0;
                                }

                                ntp.CI_TabPageInfo.dgvData.CurrentCell = 
                                    ntp.CI_TabPageInfo.dgvData.Rows[
                                        ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed)
                                        ].Cells[2];
                                break;
                            case NtTreeView.NODE_TYPE.VIEW_NODE:
                                ntp.CI_TabPageInfo.dgvData.CurrentCell =
                                    ntp.CI_TabPageInfo.dgvData.Rows[
                                        ntp.CI_TabPageInfo.dgvData.Rows.GetFirstRow(DataGridViewElementStates.Displayed)
                                        ].Cells[0];
                                break;
                            default :
                                ntp.CI_TabPageInfo.dgvData.CurrentCell = null;
                                break;
                        }
                    }
                    else
                    {
                        ntp.CI_TabPageInfo.dgvData.CurrentCell = null;
                    }
                }

                // The panel ends in the opposite state to the one it started in.
                ntp.CI_TabPageInfo.splitContainer.Panel1Collapsed = isExpanded;

                #region スプリットコンテナー後処理

                if (!isExpanded)
                {
                    // The opening animation runs only after the panel has been un-collapsed.
                    SplitContainerPanel1Animation(ntp.CI_TabPageInfo.splitContainer, true);
                }

                #endregion

                //フィルターアイコンの変更
                SetToolStripFilterIcon();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

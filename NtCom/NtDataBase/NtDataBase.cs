/*
 * Wraps one SQLite connection and runs SQL text through it, returning affected row counts, readers
 * or DataTables, and writes DataTable edits back keyed by ROWID. Opening always closes any
 * previous connection first. The connection, the optional transaction and the list of open readers
 * are state shared by the methods. Most commands come from NewCommand, which attaches the current
 * transaction when one has been begun. Readers add themselves to the list when created and leave
 * it when disposed, so closing the database can dispose any that are still open before the
 * connection goes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;

namespace NtCom.NtDataBase
{
    /// <summary>
    /// SQLiteデータベース接続
    /// </summary>
    public class NtDataBase : IDisposable
    {
        /// <summary>
        /// Null while no database is open; GetConnectStatus reports Closed in that case.
        /// </summary>
        private SQLiteConnection con;
        /// <summary>
        /// Set by BeginTransaction and cleared by Commit, Rollback or CloseDataBase; NewCommand
        /// passes it to each command it builds, so those statements run inside it while it is set.
        /// </summary>
        private SQLiteTransaction tran;
        /// <summary>
        /// Readers add themselves here in their constructor and remove themselves on Dispose;
        /// CloseDataBase walks this list to dispose readers the caller left open.
        /// </summary>
        private readonly List<NtDataReader> readers = new List<NtDataReader>();

        /// <summary>接続したデータベースのパス（指定されたまま）</summary>
        public string conSqlPath { get; private set; }

        /// <summary>未接続で作成（OpenDataBase で接続する）</summary>
        public NtDataBase() { }

        /// <summary>
        /// 既存のデータベースファイルに接続する。ファイルが無い、またはデータベースでない場合は例外。
        /// </summary>
        public NtDataBase(string dbFullPath)
        {
            // A null or empty path is rejected before anything is opened; the path is then opened
            // with failIfMissing true, so a missing file throws instead of creating a new
            // database.
            if (string.IsNullOrEmpty(dbFullPath)) { throw new ArgumentException("dbFullPath"); }
            Open(dbFullPath, true);
        }

        /// <summary>
        /// データベースに接続する（ファイルが無ければ作成）。成功時 true。
        /// </summary>
        public bool OpenDataBase(string dbFullPath)
        {
            // Unlike the constructor, this creates the file when it is missing, and any failure is
            // reported as false. The object is left closed, because Open closes the connection
            // before rethrowing.
            try
            {
                Open(dbFullPath, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shared by the constructor and OpenDataBase; the flag decides whether SQLite may create a
        /// missing file.
        /// </summary>
        private void Open(string path, bool failIfMissing)
        {
            // Releases any earlier connection, its readers and its transaction before the new
            // connection replaces the fields.
            CloseDataBase();
            // Stored before opening, so after a failed open it still holds the path that failed.
            conSqlPath = path;
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.DataSource = path;
            csb.FailIfMissing = failIfMissing;
            // With pooling off, disposing the connection closes the file instead of keeping it in
            // a pool, which is what lets CloseDataBase release the file.
            csb.Pooling = false;
            con = new SQLiteConnection(csb.ToString());
            try
            {
                // The probe query that follows runs inside this try, so a file that is not a
                // database ends in the catch below and leaves no half-open connection.
                con.Open();
                //データベースとして読めるか確認
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT count(*) FROM sqlite_master", con)) { cmd.ExecuteScalar(); }
                //テーブル名変更でビュー・トリガーを書き換えない（変更前の名前で作り直すため）
                ExecuteNonQuery("PRAGMA legacy_alter_table = ON");
            }
            catch
            {
                // Disposing here drops the connection created above, so the object is back in the
                // closed state before the exception reaches the caller.
                CloseDataBase();
                throw;
            }
        }

        /// <summary>
        /// 接続を閉じる（開いているリーダー・トランザクションも破棄し、ファイルを解放する）
        /// </summary>
        public void CloseDataBase()
        {
            // A copy of the list is iterated because each reader's Dispose removes itself from
            // readers during the loop. Readers go first, then the transaction, then the
            // connection. The fields are nulled, so repeated calls do nothing.
            foreach (NtDataReader r in readers.ToArray()) { r.Dispose(); }
            if (tran != null) { tran.Dispose(); tran = null; }
            if (con != null) { con.Dispose(); con = null; }
        }

        /// <summary>接続状態（破棄後は Closed）</summary>
        public ConnectionState GetConnectStatus()
        {
            return con == null ? ConnectionState.Closed : con.State;
        }

        /// <summary>トランザクション開始</summary>
        public void BeginTransaction()
        {
            // Requires an open connection. Commands built after this call carry the transaction
            // until Commit or Rollback.
            tran = con.BeginTransaction();
        }

        /// <summary>コミット</summary>
        public void Commit()
        {
            // Valid only after BeginTransaction; clearing the field afterwards returns later
            // commands to autocommit.
            tran.Commit();
            tran.Dispose();
            tran = null;
        }

        /// <summary>ロールバック</summary>
        public void Rollback()
        {
            // Same sequence as Commit: statements made since BeginTransaction are undone, and
            // later commands run without a transaction.
            tran.Rollback();
            tran.Dispose();
            tran = null;
        }

        /// <summary>
        /// Each query method below builds its command here; a null sql gives a command whose text
        /// SetDataTable fills in later.
        /// </summary>
        private SQLiteCommand NewCommand(string sql)
        {
            return new SQLiteCommand(sql, con, tran);
        }

        /// <summary>SQLを実行し、影響行数を返す（エラー時は SQLiteException）</summary>
        public int ExecuteNonQuery(string sql)
        {
            // The command is disposed before returning; only the affected row count leaves the
            // method.
            using (SQLiteCommand cmd = NewCommand(sql)) { return cmd.ExecuteNonQuery(); }
        }

        /// <summary>
        /// SQLを実行し、リーダーを返す（エラー時は例外）。複数のリーダーを同時に開ける。
        /// </summary>
        public NtDataReader ExecuteReader(string sql)
        {
            // On success the command is not disposed here. Ownership passes to the NtDataReader,
            // which disposes it together with the data reader.
            SQLiteCommand cmd = NewCommand(sql);
            try
            {
                return new NtDataReader(cmd, cmd.ExecuteReader(), readers);
            }
            catch
            {
                // If ExecuteReader throws, no NtDataReader exists to own the command, so it is
                // disposed here before the exception continues.
                cmd.Dispose();
                throw;
            }
        }

        /// <summary>
        /// SQLを実行し、リーダーを返す（例外を投げない）。エラー時は isError = true、exception に例外、空のリーダーを返す。
        /// </summary>
        public NtDataReader ExecuteReader(string sql, ref bool isError, ref Exception exception)
        {
            try
            {
                // On success, exception is left as passed in. On failure, the returned reader
                // holds no SQLiteDataReader, so Read and HasRows just report false and the caller
                // needs no null check.
                NtDataReader r = ExecuteReader(sql);
                isError = false;
                return r;
            }
            catch (Exception ex)
            {
                isError = true;
                exception = ex;
                return new NtDataReader();
            }
        }

        /// <summary>テーブル・ビューの一覧（0:名前、1:種類）</summary>
        public NtDataReader GetTableNameList()
        {
            return ExecuteReader("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') ORDER BY name");
        }

        /// <summary>
        /// SQLの結果を DataTable で取得する（制約・キーなし）。isSuccess は成功時 true、失敗時は errorMessage にメッセージ。
        /// </summary>
        public DataTable GetDataTable(string sql, string tableName, ref bool isSuccess, ref string errorMessage)
        {
            DataTable dt = new DataTable(tableName);
            try
            {
                using (SQLiteCommand cmd = NewCommand(sql))
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // A fresh table replaces whatever Fill loaded before failing, so on error the
                // caller gets an empty table with the requested name; errorMessage is written only
                // on failure.
                dt = new DataTable(tableName);
                isSuccess = false;
                errorMessage = ex.Message;
            }
            return dt;
        }

        /// <summary>
        /// DataTable の変更（追加・更新・削除）を ROWID をキーに書き込む。FILTER_FLG 列は書かない。
        /// 成功時は変更を確定して false、エラー時は true を返す。
        /// </summary>
        /// <param name="sql">DataTable を読み込んだ SELECT（FROM の後ろがテーブル名）</param>
        public bool SetDataTable(string sql, DataTable dataTable)
        {
            try
            {
                // The table name is everything after the last FROM up to the last non-space
                // character, found by a right-to-left match; for "SELECT ROWID, * FROM items " it
                // is "items". No match gives an empty name, and the later SQL fails into the
                // catch.
                string table = Regex.Match(sql, @"\bFROM\s+(.*\S)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.RightToLeft).Groups[1].Value;
                // The ROWID column must be present; without it, row[key] throws and the method
                // returns true. It is kept out of cols, so it is never written as an ordinary
                // value.
                DataColumn key = dataTable.Columns["ROWID"];
                List<DataColumn> cols = new List<DataColumn>();
                foreach (DataColumn c in dataTable.Columns)
                {
                    if (c != key && !c.ColumnName.Equals("FILTER_FLG", StringComparison.OrdinalIgnoreCase)) { cols.Add(c); }
                }
                //削除 → 更新 → 追加の順
                foreach (DataRowState st in new[] { DataRowState.Deleted, DataRowState.Modified, DataRowState.Added })
                {
                    // Each pass writes only rows in that pass's state; Unchanged and Detached rows
                    // are never written.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row.RowState != st) { continue; }
                        // The command starts with no text, which is set below once this row's
                        // column list is known. Without a transaction begun by the caller, each
                        // statement commits on its own, so an error part way leaves earlier rows
                        // written while no row is accepted.
                        using (SQLiteCommand cmd = NewCommand(null))
                        {
                            StringBuilder sb = new StringBuilder();
                            StringBuilder sbVal = new StringBuilder();
                            if (st == DataRowState.Added)
                            {
                                // A ROWID the user entered is inserted explicitly; when it is
                                // DBNull, SQLite assigns one, which is copied back after the
                                // insert.
                                if (row[key] != DBNull.Value) { Add(cmd, sb, sbVal, "ROWID", row[key]); }
                                foreach (DataColumn c in cols)
                                {
                                    if (row[c] != DBNull.Value) { Add(cmd, sb, sbVal, Quote(c.ColumnName), row[c]); }
                                }
                                // With no non-null value at all there is no column list, so
                                // DEFAULT VALUES is used. Example: a new row with Name "x" and no
                                // ROWID gives INSERT INTO items ("Name") VALUES (@p0).
                                cmd.CommandText = sb.Length == 0 ? "INSERT INTO " + table + " DEFAULT VALUES"
                                    : "INSERT INTO " + table + " (" + sb + ") VALUES (" + sbVal + ")";
                            }
                            else
                            {
                                if (st == DataRowState.Modified)
                                {
                                    //変更された列のみ更新
                                    foreach (DataColumn c in cols)
                                    {
                                        // Original and current values are compared with Equals, so
                                        // a cell set back to its old value, or DBNull on both
                                        // sides, is not written.
                                        if (!row[c, DataRowVersion.Original].Equals(row[c])) { Add(cmd, sb, null, Quote(c.ColumnName), row[c]); }
                                    }
                                    // A Modified row whose values all match their originals
                                    // produces no statement; continue skips it after the using
                                    // block disposes the command.
                                    if (sb.Length == 0) { continue; }
                                }
                                // The original ROWID is used because a deleted row's current
                                // values cannot be read, and because an edited ROWID must still
                                // find the stored row.
                                cmd.Parameters.AddWithValue("@k", row[key, DataRowVersion.Original]);
                                cmd.CommandText = (st == DataRowState.Deleted ? "DELETE FROM " + table
                                    : "UPDATE " + table + " SET " + sb) + " WHERE ROWID = @k";
                            }
                            cmd.ExecuteNonQuery();
                            // Writes the key SQLite used for the insert back into the row, so
                            // later edits of the same row can find it.
                            if (st == DataRowState.Added) { row[key] = con.LastInsertRowId; }
                        }
                    }
                }
                //行ごとに確定する（表全体の確定は一覧のリセットになり、行を移動中のグリッドが行を作り直すため）
                foreach (DataRow row in dataTable.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) { row.AcceptChanges(); }
                // Note the reversed sense: false means every change was written and accepted.
                return false;
            }
            catch (Exception)
            {
                // Any failure, including a bad table name or a SQLite error, returns true without
                // accepting changes, so the DataTable keeps its pending row states.
                return true;
            }
        }

        /// <summary>列とパラメータを追加（vals が null なら「列 = @p」形式）</summary>
        private static void Add(SQLiteCommand cmd, StringBuilder sb, StringBuilder vals, string column, object value)
        {
            // Parameter names follow the command's current parameter count, so they stay unique
            // within one command: the first is @p0, the next @p1.
            string p = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(p, value);
            if (sb.Length > 0) { sb.Append(", "); }
            // For UPDATE, sb collects "col = @pN" pairs. For INSERT, sb collects column names and
            // vals collects the matching parameter names in the same order. Example: two calls
            // give "\"A\" = @p0, \"B\" = @p1", or "\"A\", \"B\"" with "@p0, @p1".
            if (vals == null)
            {
                sb.Append(column + " = " + p);
                return;
            }
            sb.Append(column);
            if (vals.Length > 0) { vals.Append(", "); }
            vals.Append(p);
        }

        private static string Quote(string name)
        {
            // Wraps a column name in double quotes and doubles any inner quote, so a name like a"b
            // becomes "a""b" and is read as one identifier.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// SQLをメモリ上の別データベースで試す（実データベースは変更しない）。失敗時 true、exception に例外。
        /// </summary>
        public bool CheckExecuteSQLInMemory(string sql, ref Exception exception)
        {
            try
            {
                // A fresh in-memory database is created for each call and starts empty, so
                // statements that name the open database's tables fail here. Nothing is written to
                // the open database.
                using (SQLiteConnection mem = new SQLiteConnection("Data Source=:memory:;Pooling=False"))
                {
                    mem.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, mem)) { cmd.ExecuteNonQuery(); }
                }
                // Reversed result: false means the SQL ran without error, true means it failed and
                // exception holds the reason.
                return false;
            }
            catch (Exception ex)
            {
                exception = ex;
                return true;
            }
        }

        private bool Exist(string type, string name)
        {
            // Matches type exactly and name case-insensitively against sqlite_master, with both
            // values passed as parameters.
            using (SQLiteCommand cmd = NewCommand("SELECT count(*) FROM sqlite_master WHERE type = @t AND name = @n COLLATE NOCASE"))
            {
                cmd.Parameters.AddWithValue("@t", type);
                cmd.Parameters.AddWithValue("@n", name);
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>テーブルが存在するか</summary>
        public bool chkTableExist(string tableName) { return Exist("table", tableName); }

        /// <summary>ビューが存在し、使用できるか（エラーのあるビューは false）</summary>
        public bool chkViewExist(string viewName)
        {
            if (!Exist("view", viewName)) { return false; }
            try
            {
                // Reading column info for the view makes SQLite compile the view's SELECT, so a
                // view that refers to a missing table or column throws here and is reported as not
                // usable.
                using (SQLiteCommand cmd = NewCommand("SELECT count(*) FROM pragma_table_info(@n)"))
                {
                    cmd.Parameters.AddWithValue("@n", viewName);
                    cmd.ExecuteScalar();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>インデックスが存在するか</summary>
        public bool chkIndexExist(string indexName) { return Exist("index", indexName); }

        /// <summary>トリガーが存在するか</summary>
        public bool chkTriggerExist(string triggerName) { return Exist("trigger", triggerName); }

        /// <summary>破棄（CloseDataBase と同じ。複数回呼んでもよい）</summary>
        public void Dispose()
        {
            CloseDataBase();
        }
    }
}

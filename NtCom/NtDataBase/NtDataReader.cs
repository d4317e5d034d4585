/*
 * Wraps one SQLiteDataReader together with the command that produced it, so disposing the wrapper
 * releases both. Instances made by NtDataBase register in the connection's reader list and leave
 * it on Dispose. The parameterless constructor makes an empty reader with no data reader, on which
 * HasRows and Read return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;

namespace NtCom.NtDataBase
{
    /// <summary>
    /// SQLiteデータリーダー（SQLiteDataReader とそのコマンドを保持する）
    /// </summary>
    public class NtDataReader : IDisposable
    {
        private SQLiteCommand cmd;
        private List<NtDataReader> owner;
        private bool blnRead;

        /// <summary>SQLiteのデータリーダー（空のリーダーでは null）</summary>
        public SQLiteDataReader SqlReader { get; private set; }

        /// <summary>空のリーダー（Read は false を返す）</summary>
        public NtDataReader() { }

        /// <summary>
        /// Called by NtDataBase.ExecuteReader; adding itself to the list lets CloseDataBase dispose
        /// this reader if the caller never does.
        /// </summary>
        internal NtDataReader(SQLiteCommand command, SQLiteDataReader reader, List<NtDataReader> list)
        {
            cmd = command;
            SqlReader = reader;
            owner = list;
            owner.Add(this);
        }

        /// <summary>現在の結果セットに行があるか（読み進めない）</summary>
        public bool HasRows
        {
            get { return SqlReader != null && !SqlReader.IsClosed && SqlReader.HasRows; }
        }

        /// <summary>次の行へ進む</summary>
        public bool Read()
        {
            blnRead = true;
            return SqlReader != null && !SqlReader.IsClosed && SqlReader.Read();
        }

        /// <summary>
        /// 列の値を文字列で取得（NULL は空文字）。Read 前なら先頭行を読む。
        /// </summary>
        public string GetCnvString(int ordinal)
        {
            // When Read was never called, the first row is read here, so values can be read
            // straight after ExecuteReader. DBNull converts to an empty string. On an empty
            // reader, SqlReader is null and this throws.
            if (!blnRead) { Read(); }
            return Convert.ToString(SqlReader.GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        /// <summary>リーダーを閉じる</summary>
        public void Close()
        {
            // Closes only the data reader; the command stays, and the reader remains in the owner
            // list until Dispose.
            if (SqlReader != null) { SqlReader.Close(); }
        }

        /// <summary>リーダーとコマンドを破棄</summary>
        public void Dispose()
        {
            // Each field is cleared after release, so a second Dispose, such as one from
            // CloseDataBase after the caller's, does nothing.
            if (SqlReader != null) { SqlReader.Dispose(); SqlReader = null; }
            if (cmd != null) { cmd.Dispose(); cmd = null; }
            if (owner != null) { owner.Remove(this); owner = null; }
        }
    }
}

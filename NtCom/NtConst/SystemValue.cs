/*
 * Holds values shared across the program: the settings and log folder, the registry key, and an
 * initialisation flag. It also holds header and extra data for XML writing, a column-type table,
 * and SQLite-style reserved-word lists. It wraps the user32 calls FindWindow and SendMessage
 * behind public methods. Whether user32 can be linked is probed once, when the type is first used.
 * Every later call then goes either to user32 or to NtCom.Stubs.User32Stub, with no retry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NtCom.NtConst
{
    /// <summary>
    /// システム共通の定数・値。
    /// </summary>
    public static class SystemValue
    {
        /// <summary>
        /// 設定・ログを保存するフォルダ（末尾に区切り文字なし）。
        /// </summary>
        public static readonly string APPLICATION_DATA_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NtCom", "SPD");

        /// <summary>
        /// 試用管理情報を保存するレジストリキー（HKEY_CURRENT_USER 配下）。
        /// </summary>
        public const string REGISTRY_KEY = @"Software\NtCom\InfoManager";

        /// <summary>
        /// 初期処理中フラグ（オプション画面のイベント処理を抑止する）。
        /// </summary>
        public static bool InitProcFlg { get; set; }

        /// <summary>
        /// 入力不可セルの背景色。
        /// </summary>
        public static readonly Color NoInputBackColor = SystemColors.Control;

        /// <summary>
        /// XML書き込み時の付加データ。
        /// </summary>
        public static string XML_RANDOM_DATA_SPD_NT { get; set; }
        /// <summary>
        /// Set at run time rather than fixed here, so each is null (or an empty reference for the
        /// arrays) until some caller assigns it.
        /// </summary>
        public static string XML_RANDOM_DATA_USER_INFO_NT { get; set; }
        public static string XML_RANDOM_DATA_USER_INFO_MANAGER_CONF_DLL { get; set; }
        public static byte[] XML_HEAD_DATA_SPD_NT { get; set; }
        public static byte[] XML_HEAD_DATA_USER_INFO_NT { get; set; }
        /// <summary>
        /// The byte lengths paired by name with the two head-data arrays. They are compile-time
        /// constants, so any use of them is baked into the calling code.
        /// </summary>
        public const int XML_HEAD_DATA_SPD_NT_BYTES = 16;
        public const int XML_HEAD_DATA_USER_INFO_NT_BYTES = 16;

        /// <summary>
        /// 列のデータ型 [n, 0, 0] : 型名、[n, 0, 1] : 値の種類、[n, 0, 2] : サイズ指定（"1" : 不可、"0" : 可）
        /// </summary>
        public static readonly string[,,] TYPE_DATA =
        {
            { { "AUTOINCREMENT", "INT64", "1" } },
            { { "BIGINT", "INT64", "1" } },
            { { "BLOB", "BINARY", "1" } },
            { { "BOOLEAN", "BOOLEAN", "1" } },
            { { "CHAR", "STRING", "0" } },
            { { "DATE", "DATETIME", "1" } },
            { { "DATETIME", "DATETIME", "1" } },
            { { "DECIMAL", "DECIMAL", "0" } },
            { { "DOUBLE", "DOUBLE", "1" } },
            { { "FLOAT", "DOUBLE", "1" } },
            { { "GUID", "GUID", "1" } },
            { { "INT", "INT32", "1" } },
            { { "INTEGER", "INT64", "1" } },
            { { "NUMERIC", "DECIMAL", "0" } },
            { { "NVARCHAR", "STRING", "0" } },
            { { "REAL", "DOUBLE", "1" } },
            { { "SINGLE", "SINGLE", "1" } },
            { { "SMALLINT", "INT16", "1" } },
            { { "TEXT", "STRING", "1" } },
            { { "TINYINT", "BYTE", "1" } },
            { { "VARCHAR", "STRING", "0" } },
        };

        /// <summary>
        /// 予約語（命令）の初期値。
        /// </summary>
        public static readonly string[] strInstructionArray =
        {
            "ABORT", "ACTION", "ADD", "AFTER", "ALTER", "ANALYZE", "AS", "ASC", "ATTACH", "AUTOINCREMENT", "BEFORE", "BEGIN",
            "BY", "CASCADE", "CASE", "CHECK", "COLLATE", "COLUMN", "COMMIT", "CONFLICT", "CONSTRAINT", "CREATE", "DATABASE",
            "DEFAULT", "DEFERRABLE", "DEFERRED", "DELETE", "DESC", "DETACH", "DISTINCT", "DROP", "EACH", "ELSE", "END",
            "ESCAPE", "EXCLUSIVE", "EXPLAIN", "FAIL", "FOR", "FOREIGN", "FROM", "GROUP", "HAVING", "IF", "IGNORE",
            "IMMEDIATE", "INDEX", "INDEXED", "INITIALLY", "INSERT", "INSTEAD", "INTO", "KEY", "LIMIT", "NO", "NULL", "OF",
            "OFFSET", "ON", "ORDER", "PLAN", "PRAGMA", "PRIMARY", "QUERY", "RAISE", "RECURSIVE", "REFERENCES", "REINDEX",
            "RELEASE", "RENAME", "REPLACE", "RESTRICT", "ROLLBACK", "ROW", "SAVEPOINT", "SELECT", "SET", "TABLE", "TEMP",
            "TEMPORARY", "THEN", "TO", "TRANSACTION", "TRIGGER", "UNIQUE", "UPDATE", "USING", "VACUUM", "VALUES", "VIEW",
            "VIRTUAL", "WHEN", "WHERE", "WITH", "WITHOUT",
        };

        /// <summary>
        /// 予約語（結合）の初期値。
        /// </summary>
        public static readonly string[] strUnitingArray =
        {
            "ALL", "AND", "BETWEEN", "CROSS", "EXCEPT", "EXISTS", "FULL", "GLOB", "IN", "INNER", "INTERSECT", "IS", "ISNULL",
            "JOIN", "LEFT", "LIKE", "MATCH", "NATURAL", "NOT", "NOTNULL", "OR", "OUTER", "REGEXP", "RIGHT", "UNION",
        };

        /// <summary>
        /// 予約語（関数）の初期値。
        /// </summary>
        public static readonly string[] strFunctionArray =
        {
            "ABS", "AVG", "CAST", "CHANGES", "CHAR", "COALESCE", "COUNT", "DATE", "DATETIME", "GLOB", "GROUP_CONCAT", "HEX",
            "IFNULL", "INSTR", "JULIANDAY", "LAST_INSERT_ROWID", "LENGTH", "LOWER", "LTRIM", "MAX", "MIN", "NULLIF",
            "PRINTF", "QUOTE", "RANDOM", "RANDOMBLOB", "ROUND", "RTRIM", "SQLITE_VERSION", "STRFTIME", "SUBSTR", "SUM",
            "TIME", "TOTAL", "TOTAL_CHANGES", "TRIM", "TYPEOF", "UNICODE", "UPPER", "ZEROBLOB",
        };

        /// <summary>
        /// WM_COPYDATA で渡すデータ（dwData はポインタ幅：64ビットでも Win32 の配置と合う）。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// nint keeps this field pointer-sized, so the following int and string pointer land at
            /// the offsets Win32 expects on both 32- and 64-bit processes.
            /// </summary>
            public nint dwData;
            public int cbData;
            /// <summary>
            /// The marshaller passes the string as a pointer to a null-terminated ANSI copy. cbData
            /// is not computed from it and must be set by the caller.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// EntryPoint binds the private name to the real user32 export. This frees the public
        /// wrapper to use the plain name without a clash.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindowUser32(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessageUser32(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// user32 が使えるか（一度だけ調べる）。Mono には無く、その時は stubs/User32Stub が
        /// FindWindow / SendMessage に代わる（Mono では SendMessage だけは例外なしに何もしないため）。
        /// </summary>
        private static readonly bool HasUser32 = CanLinkUser32();

        /// <summary>
        /// Marshal.Prelink resolves the P/Invoke target without calling it. It throws
        /// DllNotFoundException when user32 is missing, as on Mono, and EntryPointNotFoundException
        /// when the export is missing. Only FindWindow is probed, and that result decides the
        /// routing for SendMessage as well.
        /// </summary>
        private static bool CanLinkUser32()
        {
            try
            {
                Marshal.Prelink(typeof(SystemValue).GetMethod(nameof(FindWindowUser32), BindingFlags.NonPublic | BindingFlags.Static));
                return true;
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                // Only those two exceptions mean "no user32". Any other exception escapes and
                // makes the static initialisation of the whole type fail.
                return false;
            }
        }

        public static int FindWindow(string lpClassName, string lpWindowName)
        {
            // HasUser32 is fixed at type initialisation, so every call in the process takes the
            // same branch.
            return HasUser32 ? FindWindowUser32(lpClassName, lpWindowName) : NtCom.Stubs.User32Stub.FindWindow(lpClassName, lpWindowName);
        }

        public static int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            // lParam is passed by ref through to either target, so any change the callee makes to
            // the struct is seen by the caller.
            return HasUser32 ? SendMessageUser32(hWnd, Msg, wParam, ref lParam) : NtCom.Stubs.User32Stub.SendMessage(hWnd, Msg, wParam, ref lParam);
        }
    }
}

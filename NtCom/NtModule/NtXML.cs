/*
 * Loads and saves one settings object as XML in the application data folder using XmlSerializer.
 * Reading returns null both when the file is absent and when it cannot be parsed, and logs only
 * the second case. Writing creates the folder, replaces the whole file and reports success as a
 * bool. The nested classes define the XML shape: each public field becomes an element, and
 * sections created in their declarations stay non-null even when their element is missing from the
 * file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using NtCom.NtConst;

namespace NtCom.NtModule
{
    /// <summary>
    /// 設定情報（APPLICATION_DATA_PATH\SPD.xml）を読み書きする。
    /// </summary>
    public class NtXML
    {
        /// <summary>
        /// Computed once in the static initialiser; each read and write uses this same file.
        /// </summary>
        private static readonly string XML_PATH = Path.Combine(SystemValue.APPLICATION_DATA_PATH, "SPD.xml");

        /// <summary>
        /// 設定情報を読み込む。
        /// </summary>
        /// <returns>設定情報（ファイルが無い・読めない場合は null）</returns>
        public XML_DATA ReadXML()
        {
            try
            {
                // A missing file returns null without writing to the error log, unlike a parse
                // failure.
                if (!File.Exists(XML_PATH))
                {
                    return null;
                }
                // The reader is opened as UTF-8, and a byte order mark, if present, is still
                // recognised, so files written with or without one load alike.
                using (var sr = new StreamReader(XML_PATH, Encoding.UTF8))
                {
                    // Elements missing from the file leave fields at the values set by the
                    // parameterless constructors, so sections declared with initialisers are not
                    // null after a successful read; arrays stay null when absent.
                    return (XML_DATA)new XmlSerializer(typeof(XML_DATA)).Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                // Parse and I/O errors are logged and reported as null, the same as a missing
                // file, so callers cannot tell the two apart.
                NtLog.WriteErrLog(nameof(NtXML), nameof(ReadXML), ex);
                return null;
            }
        }

        /// <summary>
        /// 設定情報を書き込む。フォルダが無ければ作成する。
        /// </summary>
        /// <param name="data">設定情報</param>
        /// <returns>True : 成功</returns>
        public bool WriteXML(XML_DATA data)
        {
            try
            {
                // Ensures the folder exists before the file is created; an existing folder is left
                // as it is.
                Directory.CreateDirectory(SystemValue.APPLICATION_DATA_PATH);
                // Passing false for append truncates any existing file, and UTF8Encoding(false)
                // writes no byte order mark.
                using (var sw = new StreamWriter(XML_PATH, false, new UTF8Encoding(false)))
                {
                    // XmlSerializer omits null string fields from the output, so unset options
                    // leave no element and read back as null.
                    new XmlSerializer(typeof(XML_DATA)).Serialize(sw, data);
                }
                return true;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(nameof(NtXML), nameof(WriteXML), ex);
                return false;
            }
        }

        /// <summary>
        /// 設定情報。値は全て文字列（真偽値は "True"/"False"、色は HTML 色表記）。
        /// </summary>
        public class XML_DATA
        {
            /// <summary>
            /// Created with the object, so a new or partly filled settings file still has a window
            /// section to read and write.
            /// </summary>
            public WINDOW_INFO Window_Info = new WINDOW_INFO();
            /// <summary>登録データベース一覧（無い場合は null）</summary>
            public DB_INFO[] DataBase_Info;
            /// <summary>
            /// Like Window_Info, this is created with the object, so the option sections exist
            /// before any value is set.
            /// </summary>
            public OPTION_INFO Option_Info = new OPTION_INFO();

            /// <summary>
            /// ウィンドウ情報。
            /// </summary>
            public class WINDOW_INFO
            {
                /// <summary>
                /// All values are kept as strings, so none of them is checked or converted when the
                /// file is read.
                /// </summary>
                public string MainWindowPosX, MainWindowPosY, MainWindowSizeWidth, MainWindowSizeHeight, MainWindowState, SplitContainer1SplitterDistance;
                public string ToolStripDbPos, ToolStripDbPosX, ToolStripDbPosY, ToolStripQueryPos, ToolStripQueryPosX, ToolStripQueryPosY;
                public string ToolStripCommonPos, ToolStripCommonPosX, ToolStripCommonPosY, ToolStripFilterPos, ToolStripFilterPosX, ToolStripFilterPosY;
                public string ToolStripVersionPos, ToolStripVersionPosX, ToolStripVersionPosY;
            }

            /// <summary>
            /// データベース情報（別名・フルパス）。
            /// </summary>
            public class DB_INFO
            {
                /// <summary>
                /// One pair of strings per registered database; the list order is the element order
                /// in the file.
                /// </summary>
                public string DB_ALIAS;
                public string DB_NAME;
            }

            /// <summary>
            /// オプション情報。各項目の初期値はオプション画面が設定する。
            /// </summary>
            public class OPTION_INFO
            {
                /// <summary>
                /// Each option section is created with OPTION_INFO, so a settings file missing one
                /// of them still deserialises with that section present and its strings null.
                /// </summary>
                public OPTION_INFO_QUERY_EDITOR Option_Info_QueryEditor = new OPTION_INFO_QUERY_EDITOR();
                public OPTION_INFO_SQL_INDENT Option_Info_SqlIndent = new OPTION_INFO_SQL_INDENT();
                public OPTION_INFO_QUERY_EXECUTE Option_Info_QueryExecute = new OPTION_INFO_QUERY_EXECUTE();
                public OPTION_INFO_TABLE_DATA Option_Info_TableData = new OPTION_INFO_TABLE_DATA();
                public OPTION_INFO_TABLE_DESIGN Option_Info_TableDesign = new OPTION_INFO_TABLE_DESIGN();
                public OPTION_INFO_SQLRESULT_RESULT Option_Info_SQLResult_Result = new OPTION_INFO_SQLRESULT_RESULT();
                public OPTION_INFO_SQLRESULT_MESSAGE Option_Info_SQLResult_Message = new OPTION_INFO_SQLRESULT_MESSAGE();
                public OPTION_INFO_SPECIAL Option_Info_Special = new OPTION_INFO_SPECIAL();

                /// <summary>
                /// クエリエディタ。
                /// </summary>
                public class OPTION_INFO_QUERY_EDITOR
                {
                    /// <summary>
                    /// Strings only; SqlFormatRuleSettings reads EditorNewLineCode from this
                    /// section and accepts "Cr" or "Lf".
                    /// </summary>
                    public string EditorRowNumber, EditorRuler, EditorSpaceHan, EditorSpaceZen, EditorTab, EditorTabNum, EditorEof;
                    public string EditorNewLineCode, EditorFontType, EditorFontSize, EditorBackColor, EditorForeColor, ReservedWordUse;
                    /// <summary>予約語グループ（null の場合はオプション画面が初期値を作成する）</summary>
                    public ReservedWordInfo[] Reserved_Word_Info;

                    /// <summary>
                    /// 予約語グループ。
                    /// </summary>
                    public class ReservedWordInfo
                    {
                        /// <summary>
                        /// One group of reserved words with its display settings kept as strings;
                        /// SqlFormat merges each non-null group's ReservedWords into its reserved
                        /// word set.
                        /// </summary>
                        public string ReservedWordName, ReservedWordKind, ReservedWordCanDisp, ReservedWordColor;
                        /// <summary>
                        /// SqlFormat skips null or empty entries when it builds its reserved word
                        /// set.
                        /// </summary>
                        public string[] ReservedWords;
                    }
                }

                /// <summary>SQLインデント</summary>
                public class OPTION_INFO_SQL_INDENT { public string CommaPos, IndentString, ReservedString, NoReservedString; }
                /// <summary>クエリ実行</summary>
                public class OPTION_INFO_QUERY_EXECUTE { public string ExecuteSessionConnect; }
                /// <summary>テーブルデータ</summary>
                public class OPTION_INFO_TABLE_DATA { public string DataGridVewEnterRightMove, EditorFontType, EditorFontSize, AutoIncrementConfirmationMessage; }
                /// <summary>テーブルデザイン</summary>
                public class OPTION_INFO_TABLE_DESIGN { public string DataGridVewEnterRightMove, EditorFontType, EditorFontSize; }
                /// <summary>SQL実行結果（結果）</summary>
                public class OPTION_INFO_SQLRESULT_RESULT { public string DataGridVewEnterRightMove, EditorFontType, EditorFontSize; }
                /// <summary>SQL実行結果（メッセージ）</summary>
                public class OPTION_INFO_SQLRESULT_MESSAGE { public string EditorFontType, EditorFontSize; }
                /// <summary>特殊設定</summary>
                public class OPTION_INFO_SPECIAL { public string SpecialAnimation; }
            }
        }
    }
}

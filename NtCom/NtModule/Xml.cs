/*
 * Reads and writes two XML key-value files under SystemValue.APPLICATION_DATA_PATH. Each public
 * member picks one path and forwards to Load or Write, so every call re-reads the file from disk
 * and nothing is cached. Load turns a missing or unparsable file into null. Write reloads the
 * file, sets one child of the root and saves the whole document.
 */
using System;
using System.IO;
using System.Xml.Linq;
using NtCom.NtConst;

namespace NtCom.NtModule
{
    /// <summary>
    /// ユーザ情報のXMLストア（IMC_DLL・UI_NT）を読み書きする。各ストアは APPLICATION_DATA_PATH 内の1ファイルで、
    /// ルート要素の子要素（キー名）の値を保持する。
    /// </summary>
    public class Xml
    {
        private static readonly string IMC_DLL_PATH = Path.Combine(SystemValue.APPLICATION_DATA_PATH, "UserInfoManagerConf.xml");
        private static readonly string UI_NT_PATH = Path.Combine(SystemValue.APPLICATION_DATA_PATH, "UserInfo.xml");

        public bool CheckXmlKeyExists_IMC_DLL() { return Load(IMC_DLL_PATH) != null; }
        public bool CheckXmlKeyExists_UI_NT() { return Load(UI_NT_PATH) != null; }
        /// <summary>
        /// Only direct children of the root are matched, by exact name; a null key or one that is
        /// not a valid XML name throws.
        /// </summary>
        public bool CheckXmlKeyExists_IMC_DLL(string key) { return Load(IMC_DLL_PATH)?.Root.Element(key) != null; }
        public bool CheckXmlKeyExists_UI_NT(string key) { return Load(UI_NT_PATH)?.Root.Element(key) != null; }
        /// <summary>
        /// A key with empty content returns an empty string, which is distinct from null for an
        /// absent key or unreadable file.
        /// </summary>
        public string ReadXml_IMC_DLL(string key) { return Load(IMC_DLL_PATH)?.Root.Element(key)?.Value; }
        public string ReadXml_UI_NT(string key) { return Load(UI_NT_PATH)?.Root.Element(key)?.Value; }
        public void WriteXml_IMC_DLL(string key, string value) { Write(IMC_DLL_PATH, key, value); }
        public void WriteXml_UI_NT(string key, string value) { Write(UI_NT_PATH, key, value); }

        /// <summary>
        /// ストア全体を読み込む。
        /// </summary>
        /// <returns>ストアの内容（無い・読めない場合は null）</returns>
        public XDocument ReadUserInfoXML_IMC_DLL() { return Load(IMC_DLL_PATH); }
        public XDocument ReadUserInfoXML_UI_NT() { return Load(UI_NT_PATH); }

        /// <summary>
        /// ストア全体を書き込む（null の場合は何もしない）。
        /// </summary>
        /// <param name="doc">ストアの内容</param>
        public void WriteUserInfoXML_IMC_DLL(XDocument doc) { doc?.Save(IMC_DLL_PATH); }
        public void WriteUserInfoXML_UI_NT(XDocument doc) { doc?.Save(UI_NT_PATH); }

        /// <summary>
        /// ストアを読み込む。無い・読めない場合は null。
        /// </summary>
        private static XDocument Load(string path)
        {
            try
            {
                return File.Exists(path) ? XDocument.Load(path) : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ストアのキーに値を書き込む。ファイル・キーが無ければ作成する。
        /// </summary>
        private static void Write(string path, string key, string value)
        {
            // A missing or unparsable file is replaced by a fresh UserInfo root, so an unreadable
            // file's content is overwritten.
            XDocument _Doc = Load(path) ?? new XDocument(new XElement("UserInfo"));
            // A missing element is added. Null becomes empty because SetElementValue with null
            // would remove the element.
            _Doc.Root.SetElementValue(key, value ?? string.Empty);
            // Ensures the folder exists before the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            _Doc.Save(path);
        }
    }
}

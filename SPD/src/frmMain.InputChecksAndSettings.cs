/*
 * Validates the table-design input, supplies default SQL literals for column types, loads and
 * saves the main window settings through the XML store, checks and saves files, and searches the
 * database tree, all for the main form. Most of the bool checks return true when the input is
 * acceptable and false otherwise; most methods log their exceptions through NtLog and fall back to
 * a failure value rather than throwing. XmlDataRead fills XmlData and builds the tree's SYSTEM
 * root node, and XmlDataSave later rebuilds XmlData from the live form and writes it back.
 * SaveQueryFile closes and reopens the editor's shared CI_FS stream around each write.
 */
namespace SPD
{
    #region using

    using System;
    using System.IO;
    using System.Data;
    using System.Text;
    using System.Linq;
    using System.Drawing;

    using System.Reflection;
    using System.Windows.Forms;

    using NtCom.NtModule;
    using NtCom.NtDataBase;
    using NtCom.NtControl;

    #endregion

    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class frmMain : Form
    {
        #region MainWindow 入力チェック

        /// <summary>
        /// 入力内容の書式確認を行います。
        /// </summary>
        /// <param name="dgv">対象となるDataGridView</param>
        /// <returns>
        /// bool true : チェックOK
        ///      false: チェックNG
        /// </returns>
        private bool chkSizeInput(NtDataGridView dgv)
        {
            // 初期化
            bool blnRet = true;

            // Checks the third cell of each row as a size of one number, or two numbers joined by
            // a comma, such as "10" or "10,2". The first bad row returns false at once. A null
            // cell value makes ToString throw, and the catch below turns that into false.
            try
            {
                // 要素が数値がチェック
                string strValue = string.Empty;

                for (int ix = 0; ix < dgv.Rows.Count; ix++)
                {
                    // ,をデリミタにする。
                    char[] delimiterChars = { ',' };

                    // 新規行を除く
                    if (dgv.Rows[ix].IsNewRow)
                    {
                        // The uncommitted new row is the last row of a DataGridView, so break ends
                        // the loop there rather than skipping just that row.
                        break;
                    }

                    // サイズの値を取得
                    strValue = dgv[2, ix].Value.ToString();

                    // Null同然の場合、チェックをスキップ
                    if (strValue.Trim() == string.Empty)
                    {
                        // A blank size skips only this row; the rows after it are still checked,
                        // so for rows "10", "", "x" the result is false.
                        continue;
                    }

                    // Splitting keeps empty pieces, so "10," gives ["10", ""] and "10,2,1" gives
                    // three pieces; both forms are rejected below.
                    string[] words = strValue.Split(delimiterChars);

                    // アレイの要素数をチェック
                    if (words.Count() > 2)
                    {
                        blnRet = false;
                        return blnRet;
                    }

                    // アレイの要素内容をチェック
                    for (int j = 0; j < words.Count(); j++)
                    {
                        int intResult = 0;

                        // Only the exact text "0" is let through here without parsing; " 0" with a
                        // space goes on to TryParse, yields 0 and fails.
                        if (words[j] == "0")
                        {
                            break;
                        }
                        else if (words[j] == String.Empty)
                        {
                            // An empty piece fails the check, as for ",5" or "10,".
                            blnRet = false;
                            return blnRet;
                        }

                        // TryParse leaves intResult at 0 when the text isn't an integer, so "abc"
                        // or "1.5" fails below. A negative value such as "-5" parses to a non-zero
                        // number and passes.
                        int.TryParse(words[j].ToString().Trim(), out intResult);

                        if (intResult == 0)
                        {
                            blnRet = false;
                            return blnRet;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ValidatingでのException発生時、
                // WinFormの動作がおかしくなるため、
                // 例外処理フラグによる処理追加
                blnRet = false;

                // ログ出力
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                    MethodBase.GetCurrentMethod().Name,
                                    ex);
            }

            // 戻り値
            return blnRet;
        }

        /// <summary>
        /// 削除されていない設定行が存在するか確認
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool chkSettingRowsCount(System.Data.DataTable dt)
        {
            // Rows marked Deleted stay in a DataTable until AcceptChanges, so they are filtered
            // out. A table whose rows were all deleted counts as empty and returns false, while
            // added and modified rows count as present.
            bool ret = true;

            try
            {
                var rows = dt.Rows.Cast<DataRow>().Where(dr => dr.RowState != DataRowState.Deleted);

                if (rows.Count() == 0)
                {
                    ret = false;
                    return ret;
                }
            }
            catch (System.Exception ex)
            {
                ret = false;
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            return ret;

        }

        /// <summary>
        /// Column名が空白かどうか
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool chkFldRequiredSubjectInput(System.Data.DataTable dt)
        {
            bool ret = true;

            try
            {
                // Only the first column of each live row is checked. DBNull.ToString() gives an
                // empty string, so an unset name is treated like one made only of spaces, and
                // either one makes the check false.
                var rows = dt.Rows.Cast<DataRow>().Where(dr => dr.RowState != DataRowState.Deleted &&
                                                               dr[0].ToString().Trim().Equals(string.Empty));
                if (rows.Count() != 0)
                {
                    ret = false;
                    return ret;
                }
            }
            catch (System.Exception ex)
            {
                ret = false;
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            return ret;

        }

        /// <summary>
        /// Column名に空白があるかどうか
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool chkFldSpaceInput(System.Data.DataTable dt)
        {
            bool ret = true;

            try
            {
                // The value isn't trimmed, so leading and trailing spaces count as well as inner
                // ones: "Id " and " Id" both fail, just as "my id" does.
                var rows = dt.Rows.Cast<DataRow>().Where(dr => dr.RowState != DataRowState.Deleted &&
                                                               dr[0].ToString().IndexOf(" ") != -1);
                if (rows.Count() != 0)
                {
                    ret = false;
                    return ret;
                }
            }
            catch (System.Exception ex)
            {
                ret = false;
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            return ret;

        }

        /// <summary>
        /// Column名が重複するかどうか
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool chkFldNameInput(System.Data.DataTable dt)
        {
            bool ret = true;

            try
            {
                // Live rows are grouped by the raw first-column value, and only keys seen more
                // than once are kept. Strings group by exact ordinal equality, so "Id" and "ID",
                // or "Id" and "Id ", land in different groups and aren't counted as duplicates.
                var rows = (from g in dt.Rows.Cast<DataRow>()
                                                .Where(dr => dr.RowState != DataRowState.Deleted)
                                                .GroupBy(dr => dr[0])
                            where g.Count() > 1
                            select g.Key);

                // Any repeated key, for example two live rows both named "Name", makes the check
                // false.
                if (rows.Count() != 0)
                {
                    ret = false;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            return ret;
        }

        /// <summary>
        /// Table名が存在するか確認
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private bool chkTblNameInput(TextBox txt)
        {
            // 初期化
            bool blnRet = true;

            //trimを行い、大文字の変数を用意する。
            string strTargetTable = txt.Text.Trim().ToUpper();
            // These lines run before the try, so the text box needs a non-null Tag and the
            // selected tab must be an NtTabPage; otherwise the exception goes to the caller
            // instead of being logged. Text and Tag are compared after trimming and upper-casing,
            // so changing "users" to "Users" counts as unchanged.
            string strSourceTable = txt.Tag.ToString().Trim().ToUpper();

            NtTabPage ntpSelectTabPage = (NtTabPage)this.ntTabMain.SelectedTab;

            try
            {
                // 名前が同じ場合はスキップ
                if (strTargetTable != strSourceTable)
                {
                    // Opens the database of the currently selected tab, not one passed in, so the
                    // check only gives a useful answer while that table's tab is selected.
                    using (NtDataBase db = new NtDataBase(ntpSelectTabPage.CI_TabPageInfo.DBFullPath))
                    {
                        NtDataReader ndr = new NtDataReader();
                        StringBuilder sbSql = new StringBuilder();
                        sbSql.AppendLine(" PRAGMA TABLE_INFO(\"" + strTargetTable.Replace("\"", "\"\"") + "\")");
                        ndr = db.ExecuteReader(sbSql.ToString());

                        // Nullの場合、戻る。
                        if (ndr == null)
                        {
                            // A null reader returns true, so a query that gives no reader lets the
                            // name through.
                            return blnRet;
                        }

                        if (ndr.HasRows)
                        {
                            // Any row means a table with the new name already exists, so the name
                            // is rejected.
                            blnRet = false;
                            return blnRet;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ValidatingでのException発生時、
                // WinFormの動作がおかしくなるため、
                // 例外処理フラグによる処理追加
                blnRet = false;

                // ログ出力
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                    MethodBase.GetCurrentMethod().Name,
                                    ex);
            }

            // 戻り値
            return blnRet;
        }

        /// <summary>
        /// AUTOINCREMENT疑似フィールドの数を取得
        /// </summary>
        /// <param name="dt">入力チェックを行うDataTableオブジェクト</param>
        /// <returns>
        ///   0～  : AUTOINCREMENT疑似フィールドの数
        ///   -1   : エラー
        /// </returns>
        private int chkAutoIncrementInput(System.Data.DataTable dt)
        {
            // 初期化
            int intRet = -1;

            try
            {

                // DataTable.Select filters on the column literally named 型. If the table has no
                // such column the filter throws and the method returns -1, which callers have to
                // tell apart from a count of zero.
                DataRow[] dr = null;

                // Dr変数にAUTOINCREMENT疑似フィールドの数を格納
                dr = dt.Select("型 = 'AUTOINCREMENT'");

                // 値を返す
                return intRet = dr.Count();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
                intRet = -1;
            }

            // 戻り値
            return intRet;
        }

        #endregion

        /// <summary>
        /// フィールドタイプの属性から初期値を取得
        /// </summary>
        /// <param name="strType"></param>
        private string GetTypeInitValue(string strType)
        {
            string retVal = string.Empty;

            try
            {
                // Looks up the type name case-insensitively in aryType and takes the upper-cased
                // strZokusei of the first match, which picks the literal below. For example, a
                // type whose attribute is "Int32" yields "0".
                var rows = (from cdt in aryType.Cast<COLUMN_DATA_TYPE>()
                                                .Where(cdt => cdt.strType.ToUpper().Equals(strType.ToUpper()))
                            select cdt.strZokusei.ToUpper());

                if (rows.Count() == 0)
                {
                    // A type name that isn't listed in aryType gets '', an empty SQL string
                    // literal.
                    retVal = "''";
                }
                else
                {
                    // Numeric, BYTE and BOOLEAN attributes get the bare literal 0, and STRING and
                    // BINARY get ''. An attribute not listed here falls to default and leaves
                    // retVal as the empty string, which is also what an exception produces.
                    switch (rows.ToArray()[0].ToString())
                    {
                        case "DECIMAL":
                            retVal = "0";
                            break;
                        case "SINGLE":
                            retVal = "0";
                            break;
                        case "DOUBLE":
                            retVal = "0";
                            break;
                        case "INT16":
                            retVal = "0";
                            break;
                        case "INT32":
                            retVal = "0";
                            break;
                        case "INT64":
                            retVal = "0";
                            break;
                        case "BYTE":
                            retVal = "0";
                            break;
                        case "STRING":
                            retVal = "''";
                            break;
                        case "BOOLEAN":
                            retVal = "0";
                            break;
                        case "DATETIME":
                            DateTime dt = DateTime.MinValue;
                            // DATETIME defaults to DateTime.MinValue in SQLite's date form,
                            // '0001-01-01', as an SQL string literal, so the table reads back.
                            retVal = "'" + dt.ToString("yyyy-MM-dd") + "'";
                            break;
                        case "BINARY":
                            retVal = "''";
                            break;
                        case "GUID":
                            // GUID gets a fresh value on every call, so two calls never return the
                            // same default. It is quoted as an SQL string literal.
                            retVal = "'" + Guid.NewGuid().ToString() + "'";
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
                retVal = string.Empty;
            }

            return retVal;
        }

        #region XmlData

        /// <summary>
        /// XMLファイル読み込み
        /// </summary>
        private void XmlDataRead()
        {
            int intX;
            int intY;

            int intSX;
            int intSY;

            int intSpdWidth;

            NtTreeNode ntnNodeNew;

            try
            {
                // 各XmlDataの初期値をセットしておく
                intX = 0;
                // Each TryParse below leaves its variable at 0 on failure, and the range checks
                // that follow turn those zeros into defaults.
                intY = 0;

                intSX = 0;
                intSY = 0;

                intSpdWidth = 0;

                // Xmlクラスインスタンス初期化
                this.XmlData = new NtXML.XML_DATA();

                // XmlData反映データ読み込み
                XmlData = ntXml.ReadXML();

                // なかった場合、初期値を設定
                if (XmlData == null)
                {
                    // When ReadXML gives null, a fresh XML_DATA is used and only the five
                    // toolstrip positions are filled in. Each strip is docked at TOP with Y 30 and
                    // its own X offset. The window values are left as the new object holds them,
                    // and the size checks below still turn unparsable values into 800 by 600.
                    XmlData = new NtXML.XML_DATA();

                    // Db操作モジュール用ToolStrip初期値
                    XmlData.Window_Info.ToolStripDbPos = "TOP";
                    XmlData.Window_Info.ToolStripDbPosX = "3";
                    XmlData.Window_Info.ToolStripDbPosY = "30";

                    // クエリ実行モジュール用ToolStrip初期値
                    XmlData.Window_Info.ToolStripQueryPos = "TOP";
                    XmlData.Window_Info.ToolStripQueryPosX = "61";
                    XmlData.Window_Info.ToolStripQueryPosY = "30";

                    // 共通モジュール用ToolStrip初期値
                    XmlData.Window_Info.ToolStripCommonPos = "TOP";
                    XmlData.Window_Info.ToolStripCommonPosX = "357";
                    XmlData.Window_Info.ToolStripCommonPosY = "30";

                    // フィルター個別モジュール用ToolStrip初期値
                    XmlData.Window_Info.ToolStripFilterPos = "TOP";
                    XmlData.Window_Info.ToolStripFilterPosX = "438";
                    XmlData.Window_Info.ToolStripFilterPosY = "30";

                    // バージョン情報モジュール用ToolStrip初期値
                    XmlData.Window_Info.ToolStripVersionPos = "TOP";
                    XmlData.Window_Info.ToolStripVersionPosX = "519";
                    XmlData.Window_Info.ToolStripVersionPosY = "30";
                }

                // ルート及びノード情報
                this.frmstart.UpdateStartStatus("読込中：", "データベース情報");
                // The startup form's progress bar moves one step per stage, up to four steps in
                // this method: tree, window, options and the final stage.
                this.frmstart.pbRead.Value += 1;

                this.treeView.ImageList = this.ilTreeView;
                ntnNodeNew = new NtTreeNode();

                // The root node is typed SYSTEM. GetNodeUp stops climbing at this type, and
                // XmlDataSave saves the DBFILE nodes found directly under it.
                ntnNodeNew.Text = "SQLite Perform for Developer";
                ntnNodeNew.CI_NodeType = NtTreeView.NODE_TYPE.SYSTEM;
                ntnNodeNew.ImageIndex = 0;
                ntnNodeNew.SelectedImageIndex = ntnNodeNew.ImageIndex;
                this.treeView.Nodes.Add(ntnNodeNew);

                CreateNodeTop(XmlData, ntnNodeNew);

                // Mainフォーム情報
                frmstart.UpdateStartStatus("読込中：", "ウィンドウ情報");
                frmstart.pbRead.Value += 1;

                // 最大化情報を元に表示
                if (XmlData.Window_Info.MainWindowState == FormWindowState.Maximized.ToString())
                {
                    // MainWindowState holds the enum's name, as XmlDataSave writes it with
                    // FormWindowState.Maximized.ToString(), so this string comparison matches it.
                    // Any other text, including an empty value, restores a normal window.
                    this.Visible = false;
                    this.WindowState = FormWindowState.Maximized;
                    this.Visible = true;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }

                // ウインドウサイズと位置情報を元に表示
                int.TryParse(XmlData.Window_Info.MainWindowSizeWidth,
                             out intX);

                int.TryParse(XmlData.Window_Info.MainWindowSizeHeight,
                             out intY);

                // A width under 180 or a height under 50 is replaced, including the 0 that a
                // failed parse leaves. Stored values "1024" and "30" give a 1024 by 600 window; an
                // empty width gives 800.
                if (intX < 180)
                    intX = 800;

                if (intY < 50)
                    intY = 600;

                // 初期化起動時用
                this.Size = new Size(intX, intY);

                // ウインドウ座標
                int.TryParse(XmlData.Window_Info.MainWindowPosX,
                             out intSX);

                // ウインドウ座標
                int.TryParse(XmlData.Window_Info.MainWindowPosY,
                             out intSY);

                // ウインドウ座標を元に表示
                if (intSX >= 0 && intSY >= 0)
                {
                    // The position is applied only when both coordinates are zero or above, so a
                    // stored X of -8 keeps the form where it already is. An unparsable value gives
                    // 0 and puts that edge at coordinate 0.
                    this.Location = new Point(intSX, intSY);
                }

                // SplitContainer1情報以外を続けて取得
                try
                {
                    // The stored distance is replaced by 260 when it is at or below either panel's
                    // minimum size, for example the 0 left by a missing value. SplitterDistance
                    // can still throw when the value doesn't fit the container's current size.
                    // This inner catch only prints to the console, so loading the options and
                    // toolstrips below still runs.
                    int.TryParse(XmlData.Window_Info.SplitContainer1SplitterDistance, out intSpdWidth);
                    if (intSpdWidth <= splitContainer1.Panel1MinSize)
                        intSpdWidth = 260;

                    if (intSpdWidth <= splitContainer1.Panel2MinSize)
                        intSpdWidth = 260;

                    this.splitContainer1.SplitterDistance = intSpdWidth;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                }

                // オプション情報
                frmstart.UpdateStartStatus("読込中：", "オプション情報");
                frmstart.pbRead.Value += 1;
                // Options pass through a temporary frmOption: InitOptionData runs on the loaded
                // Option_Info, and the result is read back before the form is disposed.
                // XmlOptionInfo therefore holds whatever that method fills in.
                this.XmlOptionInfo = this.XmlData.Option_Info;

                using (frmOption frm = new frmOption())
                {
                    frm.Option_Info = this.XmlOptionInfo;
                    frm.InitOptionData();
                    this.XmlOptionInfo = frm.Option_Info;
                }

                //終了処理
                frmstart.UpdateStartStatus("MainWindow起動中", "");
                frmstart.pbRead.Value += 1;

                // CreateToolStrip runs only after XmlData holds either the read settings or the
                // defaults set above.
                CreateToolStrip();

                // ウィンドウ起動時にはTreeViewをひとノード展開する。
                this.treeView.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// XmlファイルにMainフォーム情報を保存
        /// </summary>
        private void XmlDataSave()
        {
            // XmlData is rebuilt from a new object on each save, so the written values come from
            // the live form and XmlOptionInfo, not from what XmlDataRead loaded.
            try
            {
                // Xmlクラスインスタンス初期化
                this.XmlData = new NtXML.XML_DATA();

                // データベース情報
                // 接続しているデータベースのパス情報を取得
                var dbFileNodes = this.treeView.Nodes[0]
                                           .Nodes.Cast<NtTreeNode>()
                                           .Where(tn => tn.CI_NodeType == NtTreeView.NODE_TYPE.DBFILE);

                // Only DBFILE nodes directly under the root are saved, in tree order. When there
                // are none, DataBase_Info is left as the new object holds it.
                if (dbFileNodes.Count() != 0)
                {
                    int ix = 0;

                    // データベース情報の書込
                    this.XmlData.DataBase_Info = new NtXML.XML_DATA.DB_INFO[dbFileNodes.Count()];

                    foreach (NtTreeNode loop in dbFileNodes)
                    {
                        // Each slot gets the node's alias and full path. The array was sized from
                        // the same filter, so ix fills each slot once.
                        this.XmlData.DataBase_Info[ix] = new NtXML.XML_DATA.DB_INFO();

                        this.XmlData.DataBase_Info[ix].DB_ALIAS = loop.CI_DBAlias;
                        this.XmlData.DataBase_Info[ix].DB_NAME = loop.CI_DBFullPath;

                        ix++;
                    }
                }

                // ウインドウ情報
                // ウインドウの大きさを取得
                this.XmlData.Window_Info.MainWindowSizeWidth = this.Size.Width.ToString();
                this.XmlData.Window_Info.MainWindowSizeHeight = this.Size.Height.ToString();

                // ウインドウの位置を取得
                this.XmlData.Window_Info.MainWindowPosX = this.Location.X.ToString();
                this.XmlData.Window_Info.MainWindowPosY = this.Location.Y.ToString();

                // ウインドウの最大化状態を取得
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // The state is saved as the enum's name to match the string comparison in
                    // XmlDataRead; a minimized window is saved as Normal.
                    this.XmlData.Window_Info.MainWindowState = FormWindowState.Maximized.ToString();
                }
                else
                {
                    this.XmlData.Window_Info.MainWindowState = FormWindowState.Normal.ToString();
                }

                // 左右SplitContainerの左側のサイズを取得
                this.XmlData.Window_Info.SplitContainer1SplitterDistance = this.splitContainer1.SplitterDistance.ToString();

                // ToolStrip位置保存
                XmlData.Window_Info.ToolStripDbPos = pToolStripDb.Parent.Name;
                // Each toolstrip is saved as the Name of its parent container plus its X and Y
                // within that parent. A strip with no parent makes Parent.Name throw, and the
                // outer catch then skips writing the file.
                XmlData.Window_Info.ToolStripDbPosX = pToolStripDb.Location.X.ToString();
                XmlData.Window_Info.ToolStripDbPosY = pToolStripDb.Location.Y.ToString();

                XmlData.Window_Info.ToolStripQueryPos = pToolStripQuery.Parent.Name;
                XmlData.Window_Info.ToolStripQueryPosX = pToolStripQuery.Location.X.ToString();
                XmlData.Window_Info.ToolStripQueryPosY = pToolStripQuery.Location.Y.ToString();

                XmlData.Window_Info.ToolStripCommonPos = pToolStripCommon.Parent.Name;
                XmlData.Window_Info.ToolStripCommonPosX = pToolStripCommon.Location.X.ToString();
                XmlData.Window_Info.ToolStripCommonPosY = pToolStripCommon.Location.Y.ToString();

                XmlData.Window_Info.ToolStripFilterPos = pToolStripFilter.Parent.Name;
                XmlData.Window_Info.ToolStripFilterPosX = pToolStripFilter.Location.X.ToString();
                XmlData.Window_Info.ToolStripFilterPosY = pToolStripFilter.Location.Y.ToString();

                XmlData.Window_Info.ToolStripVersionPos = pToolStripVersion.Parent.Name;
                XmlData.Window_Info.ToolStripVersionPosX = pToolStripVersion.Location.X.ToString();
                XmlData.Window_Info.ToolStripVersionPosY = pToolStripVersion.Location.Y.ToString();

                // オプション情報
                this.XmlData.Option_Info = this.XmlOptionInfo;

                // OK。フォーム表示画面情報をファイルに書込む
                ntXml.WriteXML(XmlData);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        #endregion

        /// <summary>
        /// SQLITE_SEQUENCEチェック
        /// </summary>
        /// <param name="TableName"></param>
        private bool CheckSQLITE_SEQUENCE(string TableName)
        {
            // Returns true for the name SQLITE_SEQUENCE in any letter case, so "sqlite_sequence"
            // also matches. The length test only lets names of 15 or more characters reach the
            // comparison. A null name throws inside the try and comes back false.
            bool retVal = false;

            try
            {
                // SQLITE_SEQUENCEだったら
                // NG
                if ((TableName.Length >= 15 &&
                     TableName.ToUpper().Equals("SQLITE_SEQUENCE")))
                {
                    retVal = true;
                }

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// 選択したファイルがSQLLite3のDBファイルかを調べる
        /// </summary>
        /// <param name="strFilePath">DBファイル名</param>
        /// <returns>True = DBファイルである
        /// False = DBファイルでは無い</returns>
        private bool CheckDBFile(string strFilePath)
        {
            // Opens the file as a database and returns true only when the connection state reaches
            // Open; the connection is disposed on leaving the using block. If the constructor
            // throws for the path, the catch also ends in false.
            bool retVal = false;

            try
            {
                using (NtDataBase db = new NtDataBase(strFilePath))
                {
                    if (db.GetConnectStatus() == ConnectionState.Open)
                    {
                        retVal = true;
                        return retVal;
                    }
                    else
                    {
                        retVal = false;
                        return retVal;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// クエリファイルの保存を行います
        /// </summary>
        /// <param name="ntp">NtTabPage</param>
        /// <param name="strSaveFileName">保存ファイル名</param>
        /// <param name="strDefaultFileName">デフォルトファイル名</param>
        /// <returns></returns>
        private bool SaveQueryFile(ref NtTabPage ntp, string strSaveFileName, string strDefaultFileName)
        {
            bool retVal = false;

            try
            {

                // A null or empty target name opens a Save dialog preset to strDefaultFileName.
                // Cancel returns false before the editor's stream or text state is touched.
                if (String.IsNullOrEmpty(strSaveFileName))
                {
                    using (SaveFileDialog frm = new SaveFileDialog())
                    {
                        frm.Title = "名前を付けてファイルの保存";
                        frm.Filter = "SQLファイル(*.sql)|*.sql|すべてのファイル(*.*)|*.*";
                        frm.RestoreDirectory = true;
                        frm.FileName = strDefaultFileName;

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            strSaveFileName = frm.FileName.Trim();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // ファイルストリームが空ではない場合
                if (ntp.CI_TabPageInfo.nteQueryEditor.CI_FS != null)
                {
                    // The editor keeps its file open in CI_FS, shared for reading only, which
                    // blocks the StreamWriter below from writing when both refer to the same file.
                    // The stream is therefore closed and cleared first.
                    ntp.CI_TabPageInfo.nteQueryEditor.CI_FS.Close();
                    ntp.CI_TabPageInfo.nteQueryEditor.CI_FS.Dispose();
                    ntp.CI_TabPageInfo.nteQueryEditor.CI_FS = null;
                }

                // ファイル上書き保存処理
                try
                {
                    // Passing append false overwrites the whole file, and the text is written in
                    // Shift_JIS. IsDirty is cleared right after Write, inside the using block.
                    using (StreamWriter sw = new StreamWriter(strSaveFileName, false, Encoding.GetEncoding("shift_jis")))
                    {
                        sw.Write(ntp.CI_TabPageInfo.nteQueryEditor.Text);
                        ntp.CI_TabPageInfo.nteQueryEditor.Document.IsDirty = false;
                        retVal = true;
                    }
                }
                catch (IOException ex)
                {
                    // On an IOException, such as the file being in use, the stream is reopened on
                    // the editor's previous path so that file stays held. A message is shown and
                    // false is returned, with CI_SQLFilePath and the tab text unchanged.
                    Console.WriteLine("デバッグメッセージ！");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);

                    //ファイルストリームを使用中のファイルに入れておかないと
                    //同じ行のクラスが実行出来なくなる可能性があるため再度入れておく。
                    if (!ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath.Equals(string.Empty))
                    {
                        // When the editor has no previous path, nothing is reopened and CI_FS
                        // stays null, because it was closed above.
                        ntp.CI_TabPageInfo.nteQueryEditor.CI_FS =
                            new FileStream(ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath,
                                           FileMode.OpenOrCreate,
                                           FileAccess.ReadWrite,
                                           FileShare.Read);
                    }

                    MessageBox.Show("選択したファイルは使用中です。\r\n" +
                                    "ファイルを閉じてから再度実行してください。","エラー",
                                   MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                // SQLエディタにファイルパス情報を保持
                ntp.CI_TabPageInfo.nteQueryEditor.CI_FS =
                                new FileStream(strSaveFileName,
                                               FileMode.OpenOrCreate,
                                               FileAccess.ReadWrite,
                                               FileShare.Read);

                // The saved file is reopened into CI_FS with read-write access and read sharing,
                // which keeps it held until the stream is next closed. The path recorded here is
                // the one the IOException branch reopens after a later failed save.
                ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath = strSaveFileName;

                // タブにファイル名を表示
                // 既存ファイル名としてタブに登録
                if (ntp.CI_TabPageInfo.DBAlias == string.Empty)
                {
                    // The tab shows just the file name, or "alias:name" when the page has a DB
                    // alias, for example "main:query1.sql".
                    ntp.Text =
                        Path.GetFileName(ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath);
                }
                else
                {
                    ntp.Text =
                        ntp.CI_TabPageInfo.DBAlias.ToString() + ":" +
                        Path.GetFileName(ntp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
                retVal = false;
            }

            return retVal;
        }

        #region TreeView操作

        /// <summary>
        /// TreeViewノードを親方向へ辿り、
        /// 指定した種類のノードに行き着いた場合には
        /// そのノードを返す。
        /// 該当するノードが見つからない場合はnullを返す。
        /// </summary>
        /// <param name="ntnCurrent">現在のノード</param>
        /// <param name="ntvnt">検索するノードのタイプ</param>
        /// <param name="blnSearch">該当ノードはあるか？</param>
        /// <returns>
        /// ntnCurrentより上にあり、指定したノードのタイプを保持した
        /// ノードのみを返す。
        /// </returns>
        private NtTreeNode GetNodeUp(NtTreeNode ntnCurrent,
                                   NtTreeView.NODE_TYPE ntvnt,
                                   out bool blnSearch)
        {
            // 戻り値を初期化
            blnSearch = false;

            // Starts with ntnCurrent itself, so a node that already has the requested type is
            // returned. The type test comes before the SYSTEM test, so asking for SYSTEM returns
            // the root. Reaching the root otherwise returns null with blnSearch false. A chain
            // that runs out of parents before a SYSTEM node makes the next test throw on null, and
            // the method also returns null.
            try
            {
                while (true)
                {
                    if (ntnCurrent.CI_NodeType == ntvnt)
                    {
                        blnSearch = true;
                        break;
                    }

                    // ルートノードは処理の必要なしなので、探索終了
                    if (ntnCurrent.CI_NodeType == NtTreeView.NODE_TYPE.SYSTEM)
                    {
                        ntnCurrent = null;
                        break;
                    }

                    // 見つかるまで、親のノードにアクセスをかける。
                    ntnCurrent = (NtTreeNode)ntnCurrent.Parent;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            // 目標ノードを返す
            return ntnCurrent;
        }

        /// <summary>
        /// TreeViewのノードを下にたどって、次に行き当たったノードを取得する。
        /// 指定したノードの名前を引数で保持することが出来れば、
        /// そのノードを引き当てることが出来る。
        /// </summary>
        /// <param name="ntnCurrent">現在のノード</param>
        /// <param name="ntvnt">検索する引数のタイプ</param>
        /// <param name="NodeObjectName">探索するオブジェクト名</param>
        /// <param name="blnSearch">該当ノードはあるか？</param>
        /// <returns></returns>
        private NtTreeNode GetNodeDown(NtTreeNode ntnCurrent,
                                     NtTreeView.NODE_TYPE ntvnt,
                                     string NodeObjectName,
                                     out bool blnSearch)
        {
            // 戻り値を初期化
            blnSearch = false;

            // Searches the descendants of ntnCurrent, not the node itself, depth first in child
            // order, and returns the first node whose type and CI_NodeObjectName both match. When
            // nothing matches, the starting node comes back unchanged with blnSearch false, so
            // callers have to test blnSearch rather than the returned node.
            try
            {
                bool blnSearchSub = false;
                NtTreeNode ntnSub = null;

                foreach (NtTreeNode ntnLoop in ntnCurrent.Nodes)
                {
                    if (ntnLoop.CI_NodeType == ntvnt &&
                        ntnLoop.CI_NodeObjectName == NodeObjectName)
                    {
                        ntnCurrent = ntnLoop;
                        blnSearch = true;
                        break;
                    }
                    else
                    {
                        // ノードが見つからなかった場合、
                        // 次に子ノードにアクセスする。
                        if (ntnLoop.Nodes.Count != 0)
                        {
                            // A child that doesn't match is searched through its own children
                            // before the next sibling is tried. For children A, with child A1, and
                            // B, the order is A, A1, B.
                            ntnSub = GetNodeDown(ntnLoop,
                                                 ntvnt,
                                                 NodeObjectName,
                                                 out blnSearchSub);

                            // 次の検索結果から引き当ればループ終了
                            if (blnSearchSub)
                            {
                                ntnCurrent = ntnSub;
                                blnSearch = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            // 目標ノードを返す
            return ntnCurrent;
        }

        #endregion

        /// <summary>
        /// [Option]
        /// フォントの変更を行います。
        /// </summary>
        /// <param name="controls"></param>
        private void SetOptionValue(Control.ControlCollection controls)
        {
            try
            {
                // Each open tab page picks a handler by its node type: query tabs, table and view
                // tabs, or table-design tabs. Tabs of any other type are left alone.
                foreach (NtTabPage loop in ntTabMain.TabPages)
                {
                    switch (loop.CI_TabPageInfo.NodeType)
                    {
                        // SetOptionValueQuery takes no page and walks every QUERY tab each time it
                        // is called.
                        case NtTreeView.NODE_TYPE.QUERY:
                            SetOptionValueQuery();
                            break;
                        case NtTreeView.NODE_TYPE.TABLE_NODE:
                        case NtTreeView.NODE_TYPE.VIEW_NODE:
                            SetOptionValueTable();
                            break;
                        case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                            SetOptionValueDesign();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// [Option]
        /// クエリ実行ウィンドウの設定変更を行います。
        /// </summary>
        private void SetOptionValueQuery()
        {
            try
            {
                // Only QUERY tabs are updated: first the tab's editor, then each grid and editor
                // control placed directly on its result tabs.
                var query = ntTabMain.TabPages.Cast<NtTabPage>()
                                      .Where(ntp => ntp.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY);

                foreach (NtTabPage ntpQuery in query)
                {
                    // SetOptionValueQuery_Editor is overloaded, and the casts below pick the grid
                    // or the editor version.
                    SetOptionValueQuery_Editor(ntpQuery.CI_TabPageInfo.nteQueryEditor);

                    foreach (NtTabPage ntpResult in ntpQuery.CI_TabPageInfo.ntcResult.TabPages)
                    {
                        foreach (Control ctl in ntpResult.Controls)
                        {
                            // Controls are matched by runtime type name, so only classes named
                            // exactly NtDataGridView or NtEditorControl are updated. A control
                            // nested inside another container isn't reached, because only each
                            // result tab's direct Controls are scanned.
                            switch (ctl.GetType().Name)
                            {
                                case "NtDataGridView":
                                    SetOptionValueQuery_Editor((NtDataGridView)ctl);
                                    break;
                                case "NtEditorControl":
                                    SetOptionValueQuery_Editor((NtCom.NtControl.NtEditor.NtEditorControl)ctl);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        /// <summary>
        /// 現在の改行コードの設定にあわせて
        /// 文字列の改行コードを変更します。
        /// </summary>
        /// <param name="str"></param>
        /// <param name="eeolc"></param>
        /// <returns></returns>
        private string ConvertNewLineCode(string str, NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode eeolc)
        {
            try
            {

                // Null or empty text is returned as it is.
                if (String.IsNullOrEmpty(str))
                {
                    return str;
                }

                // 改行コードをいったんLFに統一する
                str = str.Replace("\r\n", "\n")
                         .Replace("\r", "\n");

                // \r\n is replaced before a lone \r, so a CRLF pair becomes one LF rather than
                // two. "a\r\nb\rc" becomes "a\nb\nc"; CRLF then gives "a\r\nb\r\nc" and CR gives
                // "a\rb\rc". LF and any other code keep the LF form.
                switch (eeolc)
                {
                    // CR + LFを入れる
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CRLF:
                        str = str.Replace("\n", "\r\n");
                        break;
                    // CRを入れる
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CR:
                        str = str.Replace("\n", "\r");
                        break;
                    // LF　何もしない
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.LF:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }

            return str;
        }
    }
}

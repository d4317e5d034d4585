using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using NtCom.NtDataBase;
using NtCom.NtControl;
using NtCom.NtModule;
using static NtCom.NtModule.NtXML.XML_DATA;

namespace SPD {
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : Form {

        /// <summary>
        /// テーブル情報タブ作成
        /// </summary>
        /// <param name="ntp">タブ</param>
        private void AddTabTableInfo(NtTabPage ntp) {

            // Exceptions from here on are caught by the outer catch, logged and not passed to the
            // caller; if the failure comes before the Controls.Clear near the end, the tab keeps
            // whatever controls it had.
            try {

                // Set before any grid is created or any handler is attached, and lowered again
                // only after the outer try/catch.
                TabCreateNoProc = true;

                //TAB情報取得
                NtTabPage.TAB_PAGE_INFO TabPageInfo = ntp.CI_TabPageInfo;

                //DB参照
                using (NtDataBase ntdb = new NtDataBase(TabPageInfo.DBFullPath)) {

                    #region 条件編集

                    //条件Dgv作成
                    TabPageInfo.dgvCondition = new NtDataGridView();

                    //条件GRID設定
                    TabPageInfo.dgvCondition.AllowUserToAddRows = true;                                         //追加有
                    TabPageInfo.dgvCondition.AllowUserToDeleteRows = true;                                      //削除有
                    TabPageInfo.dgvCondition.AllowUserToResizeColumns = true;                                   //列サイズ変更有
                    TabPageInfo.dgvCondition.AllowUserToResizeRows = true;                                      //行サイズ変更有
                    TabPageInfo.dgvCondition.Dock = DockStyle.Fill;                                             //FILL
                    TabPageInfo.dgvCondition.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    TabPageInfo.dgvCondition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    // With header visual styles off, header styles set on the grid decide how the
                    // headers look instead of the system theme.
                    TabPageInfo.dgvCondition.EnableHeadersVisualStyles = false;
                    TabPageInfo.dgvCondition.ContextMenuStrip = this.menuDgvCondition;                          //フィルタ編集
                    // The condition grid shares its painting and data-error handlers with the data
                    // grid below, so a change to either handler affects both grids.
                    TabPageInfo.dgvCondition.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvDataResult_CellPainting);
                    TabPageInfo.dgvCondition.DataError += new DataGridViewDataErrorEventHandler(this.dgvDataResult_DataError);
                    TabPageInfo.dgvCondition.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvCondition_RowValidating);
                    TabPageInfo.dgvCondition.RowValidated += new DataGridViewCellEventHandler(this.dgvCondition_RowValidated);
                    // Row-header clicks and mouse presses use handlers shared with the data grid;
                    // key presses here go to dgv_KeyDown, while the data grid uses its own
                    // dgvData_KeyDown.
                    TabPageInfo.dgvCondition.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgv_RowHeaderMouseClick);
                    TabPageInfo.dgvCondition.KeyDown += new KeyEventHandler(this.dgv_KeyDown);
                    TabPageInfo.dgvCondition.MouseDown += new MouseEventHandler(this.dgv_MouseDown);
                    // Entering this grid runs dgvDataFilter_Enter, a different handler from the
                    // dgvDataDisp_Enter used by the data grid.
                    TabPageInfo.dgvCondition.Enter += new EventHandler(this.dgvDataFilter_Enter);
                    // The same style call is applied to the data grid further down, after its
                    // handlers are attached.
                    SetOptionValueTable_TableData_TableData(TabPageInfo.dgvCondition);                          //データ編集Gridスタイル条件追加

                    //条件DataTable作成
                    DataTable dtSort = new DataTable("条件");
                    // The five DataTable columns are matched to the grid columns by name through
                    // DataPropertyName below; ソート順 is Int32, so a non-numeric entry in that cell
                    // fails conversion and is passed to the DataError handler.
                    dtSort.Columns.Add(
                        new DataColumn("項目"
                        , System.Type.GetType("System.String")));
                    dtSort.Columns.Add(
                        new DataColumn("不等号"
                        , System.Type.GetType("System.String")));
                    dtSort.Columns.Add(
                        new DataColumn("値"
                        , System.Type.GetType("System.String")));
                    dtSort.Columns.Add(
                        new DataColumn("ソート順"
                        , System.Type.GetType("System.Int32")));
                    dtSort.Columns.Add(
                        new DataColumn("昇順/降順"
                        , System.Type.GetType("System.String")));

                    //項目
                    var cmbCol1 = new DataGridViewComboBoxColumn();
                    cmbCol1.Name = "項目";
                    cmbCol1.HeaderText = "項目";                                                                //ヘッダテキスト
                    cmbCol1.DisplayStyleForCurrentCellOnly = true;                                              //アクティブなセルのみコンボ表示
                    cmbCol1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;             //左寄せ
                    cmbCol1.SortMode = DataGridViewColumnSortMode.NotSortable;                                  //ソート不可

                    //不等号
                    var cmbCol2 = new DataGridViewComboBoxColumn();
                    cmbCol2.Name = "不等号";
                    cmbCol2.HeaderText = "不等号";                                                              //ヘッダテキスト
                    cmbCol2.DisplayStyleForCurrentCellOnly = true;                                              //アクティブなセルのみコンボ表示
                    cmbCol2.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;           //中央揃え
                    cmbCol2.SortMode = DataGridViewColumnSortMode.NotSortable;                                  //ソート不可

                    //値
                    var txtCol3 = new DataGridViewTextBoxColumn();
                    txtCol3.Name = "値";
                    txtCol3.HeaderText = "値";                                                                  //ヘッダテキスト
                    txtCol3.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;             //左寄せ
                    txtCol3.SortMode = DataGridViewColumnSortMode.NotSortable;                                  //ソート不可

                    //ソート順
                    var txtCol4 = new DataGridViewTextBoxColumn();
                    txtCol4.Name = "ソート順";
                    txtCol4.HeaderText = "ソート順";                                                            //ヘッダテキスト
                    txtCol4.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;            //右寄せ
                    txtCol4.SortMode = DataGridViewColumnSortMode.NotSortable;                                  //ソート不可

                    //ソート
                    var cmbCol5 = new DataGridViewComboBoxColumn();
                    cmbCol5.Name = "昇順/降順";
                    cmbCol5.HeaderText = "昇順/降順";                                                              //ヘッダテキスト
                    cmbCol5.DisplayStyleForCurrentCellOnly = true;                                              //アクティブなセルのみコンボ表示
                    cmbCol5.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;             //左寄せ
                    cmbCol5.SortMode = DataGridViewColumnSortMode.NotSortable;                                  //ソート不可

                    //テーブル情報
                    NtDataReader myReader = ntdb.ExecuteReader("PRAGMA TABLE_INFO(" + QuoteSqlIdentifier(TabPageInfo.NodeObjectName) + ")");

                    // The leading empty string lets the user set a combo cell back to blank; the
                    // operator and sort-direction lists below start the same way.
                    ArrayList newArray = new ArrayList();
                    newArray.Add("");                                                                           //空文字
                    while (myReader.Read()) {
                        newArray.Add(myReader.GetCnvString(1));
                    }
                    myReader.Dispose();
                    cmbCol1.Items.AddRange(newArray.ToArray());

                    newArray = new ArrayList();
                    newArray.Add("");                                                                           //空文字
                    newArray.Add("=");
                    newArray.Add("<>");
                    newArray.Add("<");
                    newArray.Add(">");
                    newArray.Add("<=");
                    newArray.Add(">=");
                    newArray.Add("LIKE");
                    newArray.Add("IN");
                    cmbCol2.Items.AddRange(newArray.ToArray());

                    newArray = new ArrayList();
                    newArray.Add("");                                                                           //空文字
                    newArray.Add("ASC");
                    newArray.Add("DESC");
                    cmbCol5.Items.AddRange(newArray.ToArray());

                    //列登録
                    TabPageInfo.dgvCondition.Columns.Add(cmbCol1);
                    TabPageInfo.dgvCondition.Columns.Add(cmbCol2);
                    TabPageInfo.dgvCondition.Columns.Add(txtCol3);
                    TabPageInfo.dgvCondition.Columns.Add(txtCol4);
                    TabPageInfo.dgvCondition.Columns.Add(cmbCol5);

                    //データバインド
                    TabPageInfo.dgvCondition.Columns["項目"].DataPropertyName = "項目";
                    TabPageInfo.dgvCondition.Columns["不等号"].DataPropertyName = "不等号";
                    TabPageInfo.dgvCondition.Columns["値"].DataPropertyName = "値";
                    TabPageInfo.dgvCondition.Columns["ソート順"].DataPropertyName = "ソート順";
                    TabPageInfo.dgvCondition.Columns["昇順/降順"].DataPropertyName = "昇順/降順";
                    // DataSource is set only after every column and its DataPropertyName are in
                    // place, so the five DataTable columns land in the prepared combo and text
                    // columns.
                    TabPageInfo.dgvCondition.DataSource = dtSort;

                    #endregion

                    //データ編集Dgv作成
                    TabPageInfo.dgvData = new NtDataGridView();

                    //[SQLITE_SEQUENCE]以外
                    if (!this.CheckSQLITE_SEQUENCE(TabPageInfo.NodeObjectName)) {

                        TabPageInfo.dgvData.AllowUserToAddRows = true;                                           //追加有
                        TabPageInfo.dgvData.AllowUserToDeleteRows = true;                                        //削除有

                        //[SQLITE_SEQUENCE]
                    } else {

                        TabPageInfo.dgvData.AllowUserToAddRows = false;                                           //追加無
                        TabPageInfo.dgvData.AllowUserToDeleteRows = false;                                        //削除無

                    }

                    //データ編集Grid
                    TabPageInfo.dgvData.AllowUserToResizeColumns = true;                                         //列サイズ変更有
                    // Unlike the condition grid, columns here can be dragged into a new order;
                    // that changes only display order, not the dtData column indexes used below.
                    TabPageInfo.dgvData.AllowUserToOrderColumns = true;                                          //列オーダー変更有
                    TabPageInfo.dgvData.AllowUserToResizeRows = true;                                            //行サイズ変更有
                    TabPageInfo.dgvData.Dock = DockStyle.Fill;                                                   //FILL
                    TabPageInfo.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    TabPageInfo.dgvData.EnableHeadersVisualStyles = false;
                    TabPageInfo.dgvData.VirtualMode = true;
                    // The data grid gets a separate context menu from the condition grid, and the
                    // split container gets a third one further down.
                    TabPageInfo.dgvData.ContextMenuStrip = this.menuDgvData;                                     //データ編集
                    TabPageInfo.dgvData.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvDataResult_CellPainting);
                    TabPageInfo.dgvData.DataError += new DataGridViewDataErrorEventHandler(this.dgvDataResult_DataError);
                    TabPageInfo.dgvData.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvDataResult_CellDoubleClick);
                    TabPageInfo.dgvData.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvDataResult_CellFormatting);
                    TabPageInfo.dgvData.KeyDown += new KeyEventHandler(this.dgvData_KeyDown);
                    TabPageInfo.dgvData.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvData_RowValidating);
                    TabPageInfo.dgvData.RowValidated += new DataGridViewCellEventHandler(this.dgvData_RowValidated);
                    TabPageInfo.dgvData.BindingContextChanged += new EventHandler(this.dgvData_BindingContextChanged);
                    TabPageInfo.dgvData.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgv_RowHeaderMouseClick);
                    TabPageInfo.dgvData.MouseDown += new MouseEventHandler(this.dgv_MouseDown);
                    TabPageInfo.dgvData.Enter += new EventHandler(this.dgvDataDisp_Enter);
                    TabPageInfo.dgvData.SelectionChanged += new EventHandler(this.dgvData_SelectionChanged);
                    SetOptionValueTable_TableData_TableData(TabPageInfo.dgvData);                                //データ編集Gridスタイル

                    //データ取得
                    StringBuilder sbSql = new StringBuilder();
                    // ROWID becomes dtData column 0 and the constant FILTER_FLG of 0 becomes
                    // column 1, so the table's own columns start at index 2; both the IncNum shift
                    // and the index counter below depend on these two leading columns.
                    sbSql.AppendLine("SELECT");
                    sbSql.AppendLine(" ROWID AS ROWID");
                    sbSql.AppendLine(",0     AS FILTER_FLG");
                    sbSql.AppendLine(",*");
                    sbSql.AppendLine("FROM " + QuoteSqlIdentifier(TabPageInfo.NodeObjectName));

                    // The SELECT text is kept on the grid next to the DataTable it produced.
                    TabPageInfo.dgvData.SQL = sbSql.ToString();

                    //データ取得とテーブル設定
                    bool isError = false;
                    string errMsg = null;
                    // dtData receives every row of the object, each with its ROWID and a
                    // FILTER_FLG of 0 in front of the table's own fields.
                    TabPageInfo.dgvData.dtData = ntdb.GetDataTable(sbSql.ToString(), TabPageInfo.NodeObjectName, ref isError, ref errMsg);
                    if (!isError) {
                        MessageBox.Show("データの読込時に以下のエラーが発生しました。\r\n" + errMsg, "エラー"
                         , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TabPageInfo.dgvData.ReadOnly = true;
                    }

                    //PRAGMA TABLE_INFO(XMLレコード名)
                    NtDataReader dr = ntdb.ExecuteReader("PRAGMA TABLE_INFO(" + QuoteSqlIdentifier(TabPageInfo.NodeObjectName) + ")");

                    //オートインクリメント対象取得
                    int IncNum = GetAutoIncrementColIdx(TabPageInfo);

                    //オートインクリメント注意喚起
                    if (!IncNum.Equals(-1)) {

                        IncNum += 2;

                        // The warning appears only when the AutoIncrementConfirmationMessage
                        // option converts to true; the rest of the setup runs the same either way.
                        if (ntString.StringToBool(this.XmlOptionInfo.Option_Info_TableData.AutoIncrementConfirmationMessage)) {

                            MessageBox.Show("フィールドの型にオートインクリメントを発見しました。\r\n\r\n"
                                          + "・オートインクリメント型は値の入力はできません。\r\n"
                                          + "・実際に設定される値は、表示されている値と異なる場合が有ります。\r\n"
                                          + "・値の設定後に開き直すと正しい値が表示されます。", "注意！"
                                          , MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                    }

                    ArrayList unique = new ArrayList();
                    ArrayList newUnique = new ArrayList();

                    //列属性-カラムスタイル
                    int index = 2;
                    try {

                        while (dr.Read()) {

                            // The auto-increment column is handled only in this branch, so its NOT
                            // NULL, primary-key and default-value settings are not copied and it
                            // is never added to unique.
                            if (IncNum.Equals(index)) {

                                //オートインクリメントプロパティを設定する。
                                TabPageInfo.dgvData.dtData.Columns[index].ReadOnly = true;
                                // As a read-only, auto-incrementing DataTable column, it takes a
                                // generated value on each new grid row instead of user input.
                                TabPageInfo.dgvData.dtData.Columns[index].AutoIncrement = true;

                                //オートインクリメント値を設定する。
                                int AutoIncrementSeed = 0;
                                var maxValue = TabPageInfo.dgvData.dtData.Compute("MAX(" + dr.GetCnvString(1) + ")", null);

                                if (maxValue.Equals(System.DBNull.Value)) {

                                    // An empty table starts numbering at 1.
                                    AutoIncrementSeed = 1;

                                } else {

                                    // The unboxing expects MAX to come back as an Int64; a maximum
                                    // of 41 gives a seed of 42. A value of any other boxed type
                                    // throws, and the catch below then falls back to the ROWID
                                    // constraint.
                                    AutoIncrementSeed = (int)(long)maxValue + 1;

                                }

                                // With the seed and a step of 1, rows added in the grid get max+1,
                                // then max+2 and so on, for example 42, 43, 44 after a maximum of
                                // 41.
                                TabPageInfo.dgvData.dtData.Columns[index].AutoIncrementSeed = AutoIncrementSeed;                       //次に行追加する際の開始値
                                TabPageInfo.dgvData.dtData.Columns[index].AutoIncrementStep = 1;                                        //行追加する際の移動回数

                                index++;

                            } else {

                                //null指定
                                if (dr.GetCnvString(3).Equals("1")) {

                                    //NOT NULLの場合
                                    TabPageInfo.dgvData.dtData.Columns[index].AllowDBNull = false;

                                } else {

                                    //NULLの場合
                                    TabPageInfo.dgvData.dtData.Columns[index].AllowDBNull = true;

                                }

                                //プライマリーキー対応(アンダーキー文字色)
                                if (!dr.GetCnvString(5).Equals("0")) {

                                    // プライマリーキーval値 = キー内の位置（1, 2, …）
                                    unique.Add(TabPageInfo.dgvData.dtData.Columns[index]);  //左上ユニーク

                                    // キーの列はNULLはNG
                                    TabPageInfo.dgvData.dtData.Columns[index].AllowDBNull = false;

                                }

                                //Defaut値指定
                                if (!string.IsNullOrEmpty(dr.GetCnvString(4))) {

                                    switch (TabPageInfo.dgvData.dtData.Columns[index].DataType.Name.ToUpper()) {

                                        case "BYTE[]":
                                            // For byte-array columns, the default text is stored
                                            // as its Shift_JIS bytes.
                                            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = sjisEnc.GetBytes(dr.GetCnvString(4));
                                            break;
                                        case "BYTE":
                                            Byte cnvbyte = 0;
                                            Byte.TryParse(dr.GetCnvString(4), out cnvbyte);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvbyte;
                                            break;
                                        case "BOOLEAN":
                                            Boolean cnvboolean = false;
                                            Boolean.TryParse(dr.GetCnvString(4), out cnvboolean);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvboolean;
                                            break;
                                        case "DOUBLE":
                                            Double cnvdouble = 0;
                                            Double.TryParse(dr.GetCnvString(4), out cnvdouble);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvdouble;
                                            break;
                                        case "DECIMAL":
                                            decimal cnvdecimal = 0;
                                            Decimal.TryParse(dr.GetCnvString(4), out cnvdecimal);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvdecimal;
                                            break;
                                        // DateTime and Guid columns get no DefaultValue, so any
                                        // default text for them is dropped.
                                        case "DATETIME":
                                            break;
                                        case "GUID":
                                            break;
                                        case "INT16":
                                            Int16 cnvint16 = 0;
                                            Int16.TryParse(dr.GetCnvString(4), out cnvint16);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvint16;
                                            break;
                                        case "INT32":
                                            int cnvint32 = 0;
                                            int.TryParse(dr.GetCnvString(4), out cnvint32);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvint32;
                                            break;
                                        case "INT64":
                                            Int64 cnvint64 = 0;
                                            Int64.TryParse(dr.GetCnvString(4), out cnvint64);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvint64;
                                            break;
                                        case "STRING":
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = dr.GetCnvString(4);
                                            break;
                                        case "SINGLE":
                                            Single cnvsingle = 0;
                                            Single.TryParse(dr.GetCnvString(4), out cnvsingle);
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = cnvsingle;
                                            break;
                                        default:
                                            TabPageInfo.dgvData.dtData.Columns[index].DefaultValue = dr.GetCnvString(4);
                                            break;
                                    }

                                }

                                // Reached for each non-auto-increment column after its rules are
                                // applied: field 3 equal to "1" forbids null, and field 5 other
                                // than "0" marks a key column that also forbids null and is added
                                // to unique.
                                index++;

                            }

                        }

                        // Existing constraints are cleared, then all key columns go into one
                        // UniqueConstraint, so for a key (a, b) only the pair must be unique, not
                        // a or b alone.
                        if (unique.Count != 0) {

                            DataColumn[] uniqueArray = new DataColumn[unique.Count];
                            int idx = 0;

                            foreach (DataColumn item in unique) {
                                uniqueArray[idx] = item;
                                idx++;
                            }

                            TabPageInfo.dgvData.dtData.Constraints.Clear();
                            UniqueConstraint con = new UniqueConstraint(uniqueArray);
                            TabPageInfo.dgvData.dtData.Constraints.Add(con);

                        } else {

                            // With no key column, ROWID (dtData column 0) is made unique instead,
                            // so each grid row still has a distinct identity.
                            UniqueConstraint con = new UniqueConstraint(TabPageInfo.dgvData.dtData.Columns[0]);
                            TabPageInfo.dgvData.dtData.Constraints.Add(con);
                        }

                    } catch (Exception ex) {

                        UniqueConstraint con = new UniqueConstraint(TabPageInfo.dgvData.dtData.Columns[0]);
                        TabPageInfo.dgvData.dtData.Constraints.Add(con);

                        //バグトラップ
                        Console.WriteLine("デバッグメッセージ！");
                        // The exception is written only to the console here and is not passed to
                        // NtLog.
                        Console.WriteLine(ex.Message);
                        Console.WriteLine(ex.StackTrace);

                        // Setup continues after this warning, so the tab is still built using the
                        // partly configured table.
                        MessageBox.Show("不正なデータが発見されました。\r\nそのため、データの変更・削除を行っても正常に反映されない可能性が有ります。\r\n\r\n以下の方法を試してみてください。\r\n・データの型を見直す\r\n・全てのデータを削除する。", "注意！", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }

                    // Reached on both the normal path and the caught path, so the second reader is
                    // closed either way.
                    dr.Dispose();

                    // dtData stays the only store of rows; the BindingSource just places it
                    // between the DataTable and the grid.
                    BindingSource bs = new BindingSource(TabPageInfo.dgvData.dtData, null);
                    TabPageInfo.dgvData.DataSource = bs;

                    //splitcontainer構造
                    SplitContainer sc = new SplitContainer();
                    sc.Dock = DockStyle.Fill;
                    // Horizontal orientation stacks the panels, with the condition grid above the
                    // data grid.
                    sc.Orientation = Orientation.Horizontal;
                    sc.Panel1.Controls.Add(TabPageInfo.dgvCondition);
                    // Minimum sizes of 0 let either panel shrink away completely.
                    sc.Panel1MinSize = 0;
                    // The condition grid starts hidden and shows only when Panel1 is expanded
                    // later.
                    sc.Panel1Collapsed = true;
                    sc.Panel2.Controls.Add(TabPageInfo.dgvData);
                    sc.Panel2MinSize = 0;
                    sc.ContextMenuStrip = menuNoRightClickMenu;

                    //保存
                    TabPageInfo.splitContainer = sc;

                    //データ編集タブ
                    ntp.Controls.Clear();
                    // The Controls.Clear just before this makes the split container the tab's only
                    // control.
                    ntp.Controls.Add(sc);
                    // The filled-in info is written back to the tab page; if TAB_PAGE_INFO is a
                    // value type, the grids and container set above reach the tab only through
                    // this assignment.
                    ntp.CI_TabPageInfo = TabPageInfo;

                }

            } catch (Exception ex) {
                // The error goes to the error log with this class and method name and stops there;
                // no message box is shown for it.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                   MethodBase.GetCurrentMethod().Name, ex);
            }

            // Runs after the try/catch on success and after a logged failure alike, so the flag is
            // lowered in both cases.
            TabCreateNoProc = false;

        }

    }

}

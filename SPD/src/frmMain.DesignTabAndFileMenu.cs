using System;
using System.Data;
using System.Data.SQLite;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


using NtCom.NtDataBase;
using NtCom.NtModule;
using NtCom.NtControl;


namespace SPD
{
	#region クラス定義
	public partial class frmMain:Form
	{
		#region 共通メソッド


		/// <summary>Tab内のコンテンツ作成</summary>
		private void AddTabDesign(NtTabPage ntp)
		{
			try
			{


				#region 設計タブ

				// All the controls and data made below are stored on pInfo, which is written back
				// to the tab page near the end of the method.
				NtTabPage.TAB_PAGE_INFO pInfo = ntp.CI_TabPageInfo;

				//データグリッドビュー
				pInfo.dgvData = new NtDataGridView();
				// Each call makes a new grid, so the settings and event handlers below are
				// attached once per design tab.
				pInfo.dgvData.AllowUserToAddRows = true;
				pInfo.dgvData.AllowUserToDeleteRows = true;
				pInfo.dgvData.AllowUserToResizeColumns = true;
				pInfo.dgvData.AllowUserToResizeRows = true;
				pInfo.dgvData.Dock = DockStyle.Fill;
				pInfo.dgvData.ScrollBars = ScrollBars.Both;
				pInfo.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				pInfo.dgvData.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;//コピー時にヘッダーをコピーしない
				pInfo.dgvData.AutoGenerateColumns = false;	//自動列作成をオフ
				pInfo.dgvData.EnableHeadersVisualStyles = false;//ヘッダーのスタイルを変更できるようにする

				pInfo.dgvData.blnIsNew = false;

				pInfo.dgvData.ContextMenuStrip = menuDgvDataDesign;

				//このグリッドでカーソルキーを押下しても削除用のカーソルがでてこないようにする
				pInfo.dgvData.BindingContextChanged += new EventHandler(dgv_BindingContextChanged);
				//このグリッドでカーソルキーを押下しても削除用のカーソルがでてこないようにする
				pInfo.dgvData.DataSourceChanged += new EventHandler(dgv_DataSourceChanged);

				// Editing, deleting, key, mouse and row-added events all go to the form's
				// handlers, so any behaviour specific to a design grid lives in those handlers.
				pInfo.dgvData.CellValidated += new DataGridViewCellEventHandler(dgv_CellValidated);
				pInfo.dgvData.UserDeletingRow += new DataGridViewRowCancelEventHandler(dgv_UserDeletingRow);
				pInfo.dgvData.UserDeletedRow += new DataGridViewRowEventHandler(dgv_UserDeletedRow);
				pInfo.dgvData.KeyDown += new KeyEventHandler(dgv_KeyDown);
				pInfo.dgvData.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgv_RowHeaderMouseClick);

				pInfo.dgvData.MouseDown += new MouseEventHandler(dgv_MouseDown);

				pInfo.dgvData.RowsAdded += new DataGridViewRowsAddedEventHandler(dgvData_RowsAdded);

				//グリッドにフォーカスが当たったときの処理
				pInfo.dgvData.Enter += new EventHandler(dgvDesign_Enter);

				//オプションの設定を取得
				SetOptionValueDesign(pInfo.dgvData);

				//フィールド情報の取得
				StringBuilder sb_sql = new StringBuilder();
				// SELECT * on the object is stored as the grid's SQL. It is run only when a node
				// name exists.
				sb_sql.AppendLine("SELECT");
				sb_sql.AppendLine(" *");
				sb_sql.AppendLine("FROM " + QuoteSqlIdentifier(pInfo.NodeObjectName));
				pInfo.dgvData.SQL = sb_sql.ToString();

				if (pInfo.NodeObjectName != null)
				{
					// The connection is disposed as soon as this read ends. If the read fails, the
					// grid becomes read-only, so no edits can be made against data that never
					// loaded.
					using (NtDataBase ntDB = new NtDataBase(pInfo.DBFullPath))
					{
						bool blnRecsetRet2 = false;
						string strMSG2 = string.Empty;
						pInfo.dgvData.dtData = ntDB.GetDataTable(sb_sql.ToString(), pInfo.NodeObjectName, ref blnRecsetRet2, ref strMSG2);
						if (!blnRecsetRet2)
						{
							MessageBox.Show("データの読込時に以下のエラーが発生しました。\r\n" + strMSG2, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
							pInfo.dgvData.ReadOnly = true;
						}
					}
				}

				//スプリットコンテナ
				SplitContainer sc = new SplitContainer();

				// NtTableName supplies the text box that shows the table name; it goes into the
				// fixed top panel of the split container.
				NtTableName tn = new NtTableName();
				tn.Dock = DockStyle.Fill;
				pInfo.txtTableName = tn.txtTableName;
				pInfo.txtTableName.ContextMenuStrip = menuTxtTableName;

				//テーブル名のテキストボックスで右クリックしたときにメニューを表示する
				pInfo.txtTableName.MouseDown += new MouseEventHandler(txt_MouseDown);

				// Right-clicking the split container shows the no-right-click menu rather than the
				// form's default one.
				sc.ContextMenuStrip = menuNoRightClickMenu;
				try
				{
					// Horizontal orientation with a fixed Panel1 and a fixed splitter keeps the
					// name box as a thin top strip, while Panel2, which gets the grid later, takes
					// the rest of the tab.
					sc.Dock = DockStyle.Fill;
					sc.Orientation = Orientation.Horizontal;
					sc.TabStop = false;
					sc.IsSplitterFixed = true;
					sc.SplitterDistance = 10;
					sc.FixedPanel = FixedPanel.Panel1;
					// Clearing first replaces whatever the tab page already held, so rebuilding
					// the same tab does not stack a second layout on top.
					ntp.Controls.Clear();
					ntp.Controls.Add(sc);

					// A null or empty node name becomes an empty string in the box, never null.
					if (!string.IsNullOrEmpty(pInfo.NodeObjectName))
					{
						pInfo.txtTableName.Text = pInfo.NodeObjectName;
					}
					else
					{
						pInfo.txtTableName.Text = string.Empty;
					}

					//備考の初期値を作成
					if (!string.IsNullOrEmpty(pInfo.NodeObjectName))
					{
						// Tag keeps the table name as loaded, so code that reads it can compare it
						// with whatever the user later types in the box.
						pInfo.txtTableName.Tag = pInfo.NodeObjectName;
					}
					else
					{
						pInfo.txtTableName.Tag = string.Empty;
					}
					sc.Panel1.Controls.Add(tn);
				}
				catch (Exception eex)
				{
					// A layout failure is only logged. The method goes on to build the columns and
					// data, and the split container is already on the page by then.
					Console.WriteLine("デバッグメッセージ！");
					Console.WriteLine(eex.Message);
					Console.WriteLine(eex.StackTrace);
					NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, eex);
				}
				#endregion
				#region クエリ情報関連
				//フィールド情報の必要列を定義します。
				//列作成
				DataColumn wCol_01 = new DataColumn("フィールド名", System.Type.GetType("System.String"));
				DataColumn wCol_02 = new DataColumn("型", System.Type.GetType("System.String"));
				DataColumn wCol_03 = new DataColumn("サイズ", System.Type.GetType("System.String"));
				DataColumn wCol_04 = new DataColumn("NOT NULL制約", System.Type.GetType("System.Boolean"));
				DataColumn wCol_05 = new DataColumn("デフォルト値", System.Type.GetType("System.String"));
				DataColumn wCol_06 = new DataColumn("PK", System.Type.GetType("System.Boolean"));

				//テーブル情報作成
				DataTable wTbl = new DataTable("フィールド");
				wTbl.Columns.Add(wCol_01);
				wTbl.Columns.Add(wCol_02);
				wTbl.Columns.Add(wCol_03);
				wTbl.Columns.Add(wCol_04);
				wTbl.Columns.Add(wCol_05);
				wTbl.Columns.Add(wCol_06);

				//データセット作成
				DataSet wDataSet = new DataSet("DataSet");
				wDataSet.Tables.Add(wTbl);

				//データグリッドの設定
				DataGridViewTextBoxColumn tbcName = new DataGridViewTextBoxColumn();
				tbcName.Name = "フィールド名";
				tbcName.HeaderCell.Value = "フィールド名";

				// Showing the drop-down only on the current cell keeps the other type cells
				// looking like plain text.
				DataGridViewComboBoxColumn cbcTypeList = new DataGridViewComboBoxColumn();
				cbcTypeList.Name = "型";
				cbcTypeList.DisplayStyleForCurrentCellOnly = true;

				DataGridViewTextBoxColumn tbcSize = new DataGridViewTextBoxColumn();
				tbcSize.Name = "サイズ";
				// Size and default value are right-aligned like numbers, although both are stored
				// as strings.
				tbcSize.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

				DataGridViewCheckBoxColumn ckcNotNull = new DataGridViewCheckBoxColumn();
				ckcNotNull.Name = "NOT NULL制約";

				DataGridViewTextBoxColumn tbcDefValue = new DataGridViewTextBoxColumn();
				tbcDefValue.Name = "デフォルト値";
				tbcDefValue.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

				DataGridViewCheckBoxColumn ckcPK = new DataGridViewCheckBoxColumn();
				ckcPK.Name = "PK";

				pInfo.dgvData.Columns.Add(tbcName);
				pInfo.dgvData.Columns.Add(cbcTypeList);
				pInfo.dgvData.Columns.Add(tbcSize);
				pInfo.dgvData.Columns.Add(ckcNotNull);
				pInfo.dgvData.Columns.Add(tbcDefValue);
				pInfo.dgvData.Columns.Add(ckcPK);

				//コンボボックスにアイテム追加
				cbcTypeList.Items.AddRange(aryType.Cast<COLUMN_DATA_TYPE>().OrderBy(cdt => cdt.strDataType).Select(cdt => cdt.strDataType).ToArray());

				//データバインド
				pInfo.dgvData.Columns["フィールド名"].DataPropertyName = "フィールド名";
				pInfo.dgvData.Columns["型"].DataPropertyName = "型";
				pInfo.dgvData.Columns["サイズ"].DataPropertyName = "サイズ";
				pInfo.dgvData.Columns["NOT NULL制約"].DataPropertyName = "NOT NULL制約";
				pInfo.dgvData.Columns["デフォルト値"].DataPropertyName = "デフォルト値";
				pInfo.dgvData.Columns["PK"].DataPropertyName = "PK";
				#endregion
				#region クエリ情報取得
				//ノードが存在するときは、クエリ情報を取得する
				if (!string.IsNullOrEmpty(pInfo.NodeObjectName))
				{
					sb_sql = new StringBuilder();
					sb_sql.AppendLine("PRAGMA TABLE_INFO(\"" + pInfo.NodeObjectName.Replace("\"", "\"\"") + "\")");
					using (NtDataBase ntDB = new NtDataBase(pInfo.DBFullPath))
					{
						bool blnRecsetRet2 = false;
						string strMSG2 = string.Empty;
						pInfo.dgvData.dtData = ntDB.GetDataTable(sb_sql.ToString(), pInfo.NodeObjectName, ref blnRecsetRet2, ref strMSG2);
						if (!blnRecsetRet2)
						{
							MessageBox.Show("データの読込時に以下のエラーが発生しました。\r\n" + strMSG2, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
							pInfo.dgvData.ReadOnly = true;
						}
					}

					//オートインクリメント列のインデックスを取得する
					int iAutoIncreCols = -1;
					iAutoIncreCols = GetAutoIncrementColIdx(pInfo);

					//ゲットして作成
					string[] strRow = new string[6];
					string strTmp = string.Empty;
					string strDataType = string.Empty;
					string strSize = string.Empty;
					int iCount = 0;
					for (int y = 0; y < pInfo.dgvData.dtData.Rows.Count; y++)
					{
						strRow = new string[6];
						strRow[(int)DESIGN.FLD_NAME] = pInfo.dgvData.dtData.Rows[y].ItemArray[1].ToString();

						if (iAutoIncreCols == iCount)
						{
							strDataType = "AUTOINCREMENT";
							strSize = string.Empty;	//サイズの初期化
						}
						else
						{
							strTmp = pInfo.dgvData.dtData.Rows[y].ItemArray[2].ToString();

							//TMPにサイズは存在するか？
							if (strTmp.IndexOf("(") != -1)
							{
								//存在する
								strDataType = strTmp.Split('(')[0].ToString();
								// The declared type is split at the first parenthesis and the
								// closing character is dropped. VARCHAR(20) gives VARCHAR and 20,
								// and DECIMAL(10,2) gives DECIMAL and 10,2.
								strSize = strTmp.Split('(')[1].ToString().Substring(
									0
									, strTmp.Split('(')[1].ToString().Length - 1);
							}
							else
							{
								strDataType = strTmp;
								strSize = string.Empty;	//サイズの初期化
							}
						}

						//型がコンボボックスの中に存在するのか
						if (chkExistDataType(strDataType))
						{
							// The type is upper-cased to match the combo items. When
							// chkExistDataType rejects it, both type and size are left empty.
							strRow[(int)DESIGN.FLD_TYPE] = strDataType.ToUpper();
							strRow[(int)DESIGN.FLD_LENGTH] = strSize;
						}
						else
						{
							strRow[(int)DESIGN.FLD_TYPE] = string.Empty;
							strRow[(int)DESIGN.FLD_LENGTH] = string.Empty;
						}

						// SQLite's notnull flag and pk flag go through ntString.StringToBoolStr
						// before they fill the Boolean columns.
						strRow[(int)DESIGN.FLD_NULL] = ntString.StringToBoolStr(pInfo.dgvData.dtData.Rows[y].ItemArray[3].ToString());//NOT NULL制約

						if (pInfo.dgvData.dtData.Rows[y].ItemArray[4].ToString() != string.Empty)
						{
							strRow[(int)DESIGN.FLD_INITI] = pInfo.dgvData.dtData.Rows[y].ItemArray[4].ToString();//デフォルト値
						}

						strRow[(int)DESIGN.FLD_KEY] = ntString.StringToBoolStr(pInfo.dgvData.dtData.Rows[y].ItemArray[5].ToString());//PK

						wTbl.Rows.Add(strRow);

						iCount += 1;
					}
					pInfo.dgvData.blnIsNew = false;
				}
				else
				{
					// With no object name, no rows are read and the grid starts empty as a new
					// design.
					pInfo.dgvData.blnIsNew = true;
				}
				#endregion

				//ソートを無効にする
				foreach (DataGridViewColumn dgvc in pInfo.dgvData.Columns)
				{
					dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				// AcceptChanges marks every loaded row Unchanged. The Copy then gives dtDesign its
				// own table with those rows and states, and edits made through the grid do not
				// reach it.
				wDataSet.Tables[0].AcceptChanges();
				pInfo.dtDesign = wDataSet.Tables["フィールド"].Copy();

				//データグリッドのデータソースを設定
				pInfo.dgvData.DataSource = wDataSet.Tables["フィールド"];

				// Writing pInfo back stores the grid, the name box and dtDesign set above on the
				// tab page.
				ntp.CI_TabPageInfo = pInfo;

				//表示用のデータグリッドビューを追加
				sc.Panel2.Controls.Add(pInfo.dgvData);
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// Builds SQL text for the selected tree node. The node's grandparent is taken as the
		/// database node, and the statement kind comes from the Tag of the clicked item's parent
		/// menu. The result is sqlMain followed by sqlMainValue. An unknown tag gives an empty
		/// string, and so does any exception.
		/// </summary>
		private string CreateSQL(ToolStripMenuItem tsmi)
		{
			string wRetString = string.Empty;
			try
			{
				NtTreeNode ntTreeNodeDB = (NtTreeNode)treeView.SelectedNode.Parent.Parent;
				NtTreeNode ntTreeNodeObj = (NtTreeNode)treeView.SelectedNode;

				StringBuilder sql = new StringBuilder();

				//本体
				StringBuilder sqlMain = new StringBuilder();
				//値
				StringBuilder sqlMainValue = new StringBuilder();
				using (NtDataBase ntDB = new NtDataBase(ntTreeNodeDB.CI_DBFullPath))
				{
					NtDataReader ntDR = new NtDataReader();
					int iFieldCount = 0;
					switch ((string)tsmi.OwnerItem.Tag)
					{
						case "SELECT":
							// The SELECT lists one column name per line, with a leading comma
							// after the first. Columns id and name on table T give SELECT, then
							// id, then a line starting with a comma for name, then FROM T.
							ntDR = ntDB.ExecuteReader("PRAGMA TABLE_INFO(\"" + ntTreeNodeObj.CI_NodeObjectName.Replace("\"", "\"\"") + "\")");

							//本体
							sqlMain.AppendLine("SELECT");

							while (ntDR.Read())
							{
								if (iFieldCount == 0)
								{
									sqlMain.AppendLine("     " + ntDR.GetCnvString(1));      //TABLE_INFOの１番の列は名称が格納されている
								}
								else
								{
									sqlMain.AppendLine(",    " + ntDR.GetCnvString(1));      //TABLE_INFOの１番の列は名称が格納されている
								}
								iFieldCount += 1;
							}
							sqlMain.AppendLine("FROM");
							sqlMain.AppendLine("     " + ntTreeNodeObj.CI_NodeObjectName);

							//Readerのクローズ
							ntDR.Dispose();

							break;
						case "INSERT":
							// The INSERT puts the column list in sqlMain and the VALUES part in
							// sqlMainValue. The VALUES part gets one blank slot per column,
							// separated by commas, for the user to fill. The two are joined at the
							// end of the method.
							ntDR = ntDB.ExecuteReader("PRAGMA TABLE_INFO(\"" + ntTreeNodeObj.CI_NodeObjectName.Replace("\"", "\"\"") + "\")");

							//本体
							sqlMain.AppendLine("INSERT INTO " + ntTreeNodeObj.CI_NodeObjectName);
							sqlMain.AppendLine("(");

							//値
							sqlMainValue.AppendLine(") VALUES (");

							while (ntDR.Read())
							{
								if (iFieldCount == 0)
								{
									sqlMain.AppendLine("     " + ntDR.GetCnvString(1));      //TABLE_INFOの１番の列は名称が格納されている
									sqlMainValue.AppendLine(" ");
								}
								else
								{
									sqlMain.AppendLine(",    " + ntDR.GetCnvString(1));      //TABLE_INFOの１番の列は名称が格納されている
									sqlMainValue.AppendLine(",");
								}
								iFieldCount += 1;
							}
							sqlMainValue.AppendLine(")");

							//Readerのクローズ
							ntDR.Dispose();
							break;

						case "UPDATE":
							ntDR = ntDB.ExecuteReader("PRAGMA TABLE_INFO(\"" + ntTreeNodeObj.CI_NodeObjectName.Replace("\"", "\"\"") + "\")");

							//本体
							sqlMain.AppendLine("UPDATE " + ntTreeNodeObj.CI_NodeObjectName + " SET");

							while (ntDR.Read())
							{
								if (iFieldCount == 0)
								{
									sqlMain.AppendLine("     " + ntDR.GetCnvString(1) + " = ");      //TABLE_INFOの１番の列は名称が格納されている
								}
								else
								{
									sqlMain.AppendLine(",    " + ntDR.GetCnvString(1) + " = ");      //TABLE_INFOの１番の列は名称が格納されている
								}
								iFieldCount += 1;
							}
							sqlMain.AppendLine("--WHERE");

							//Readerのクローズ
							ntDR.Dispose();

							break;
						case "DELETE":
							//本体
							sqlMain.AppendLine("DELETE FROM " + ntTreeNodeObj.CI_NodeObjectName);
							// The WHERE is commented out here as well, which leaves the generated
							// DELETE unrestricted until the user edits it.
							sqlMain.AppendLine("--WHERE");
							break;
						case "CREATE":
							// Single quotes are doubled because the name goes inside a string
							// literal. A null name becomes an empty string.
							string strObjName = (ntTreeNodeObj.CI_NodeObjectName ?? string.Empty).Replace("'", "''");
							StringBuilder sbSQL = new StringBuilder();
							sbSQL.AppendLine("    SELECT");
							sbSQL.AppendLine("     SQL");
							// The stored CREATE text is looked up in both the main schema and the
							// temporary schema, for a table or a view. Only the first column of
							// the reader is appended.
							sbSQL.AppendLine("    FROM sqlite_master");
							sbSQL.AppendLine("    WHERE");
							sbSQL.AppendLine("        TBL_NAME = '" + strObjName + "'");
							sbSQL.AppendLine("    AND TYPE IN('table','view')");
							sbSQL.AppendLine("UNION");
							sbSQL.AppendLine("    SELECT");
							sbSQL.AppendLine("     SQL");
							sbSQL.AppendLine("    FROM sqlite_temp_master");
							sbSQL.AppendLine("    WHERE");
							sbSQL.AppendLine("        TBL_NAME = '" + strObjName + "'");
							sbSQL.AppendLine("    AND TYPE IN('table','view')");

							ntDR = ntDB.ExecuteReader(sbSQL.ToString());
							if (ntDR.HasRows)
							{
								sqlMain.Append(ntDR.GetCnvString(0));
							}

							ntDR.Dispose();
							break;
						case "DROP":
							//本体
							sqlMain.AppendLine("DROP TABLE " + ntTreeNodeObj.CI_NodeObjectName);
							break;
						default:
							break;
					}
				}

				wRetString = sqlMain.ToString() + sqlMainValue.ToString();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
				wRetString = string.Empty;
			}

			return wRetString;
		}

		#endregion
		#region イベント
		#region メニュー

		/// <summary>
		/// ファイルメニューのドロップダウン前の処理
		/// </summary>
		private void mnuFile_DropDownOpening(object sender, System.EventArgs e)
		{
			try
			{
				// The item list is emptied and rebuilt on every opening. A node type that is not
				// handled below leaves the menu with no items.
				mnuFile.DropDownItems.Clear();
				if (ntTabMain.SelectedTab == null)
				{
					// With no tab open, the usual items are shown but both tab-closing items are
					// disabled. mnuFile_DropDownClosed turns them back on.
					mnuFile.DropDownItems.Add(mnuDBFileNew);
					mnuFile.DropDownItems.Add(mnuDBFileOpen);
					mnuFile.DropDownItems.Add(FileSeparator1);
					mnuFile.DropDownItems.Add(mnuTabMainClose);
					mnuFile.DropDownItems.Add(mnuAllTabMainClose);
					mnuFile.DropDownItems.Add(FileSeparator2);
					mnuFile.DropDownItems.Add(mnuQueryNew);
					mnuFile.DropDownItems.Add(mnuQueryOpen);
					mnuFile.DropDownItems.Add(FileSeparator3);
					mnuFile.DropDownItems.Add(mnuEnd);

					mnuTabMainClose.Enabled = false;
					mnuAllTabMainClose.Enabled = false;
					return;
				}

				//コンテンツタブを取得
				NtTabPage tbp = (NtTabPage)ntTabMain.SelectedTab;
				NtTabPage.TAB_PAGE_INFO tbpInfo = tbp.CI_TabPageInfo;

				//コンテンツタブの選択状態によってメニューを変更する
				switch (tbp.CI_TabPageInfo.NodeType)
				{
					case NtTreeView.NODE_TYPE.TABLE_DESIGN:
						mnuFile.DropDownItems.Add(mnuDBFileNew);
						mnuFile.DropDownItems.Add(mnuDBFileOpen);
						mnuFile.DropDownItems.Add(FileSeparator1);
						mnuFile.DropDownItems.Add(mnuTabMainClose);
						mnuFile.DropDownItems.Add(mnuAllTabMainClose);
						mnuFile.DropDownItems.Add(FileSeparator2);
						mnuFile.DropDownItems.Add(mnuQueryNew);
						mnuFile.DropDownItems.Add(mnuQueryOpen);
						mnuFile.DropDownItems.Add(FileSeparator3);
						mnuFile.DropDownItems.Add(mnuEnd);
						break;
					case NtTreeView.NODE_TYPE.TABLE_NODE:
					case NtTreeView.NODE_TYPE.VIEW_NODE:
						mnuFile.DropDownItems.Add(mnuDBFileNew);
						mnuFile.DropDownItems.Add(mnuDBFileOpen);
						mnuFile.DropDownItems.Add(FileSeparator1);
						mnuFile.DropDownItems.Add(mnuTabMainClose);
						mnuFile.DropDownItems.Add(mnuAllTabMainClose);
						mnuFile.DropDownItems.Add(FileSeparator2);
						mnuFile.DropDownItems.Add(mnuQueryNew);
						mnuFile.DropDownItems.Add(mnuQueryOpen);
						mnuFile.DropDownItems.Add(FileSeparator3);
						mnuFile.DropDownItems.Add(mnuEnd);
						break;
					case NtTreeView.NODE_TYPE.QUERY:
						// Query tabs are the only case that adds the two save items, and their
						// captions are set from the query's file name below.
						mnuFile.DropDownItems.Add(mnuDBFileNew);
						mnuFile.DropDownItems.Add(mnuDBFileOpen);
						mnuFile.DropDownItems.Add(FileSeparator1);
						mnuFile.DropDownItems.Add(mnuTabMainClose);
						mnuFile.DropDownItems.Add(mnuAllTabMainClose);
						mnuFile.DropDownItems.Add(FileSeparator2);
						mnuFile.DropDownItems.Add(mnuQueryNew);
						mnuFile.DropDownItems.Add(mnuQueryOpen);
						mnuFile.DropDownItems.Add(mnuQuerySave);
						mnuFile.DropDownItems.Add(mnuQuerySaveNew);
						mnuFile.DropDownItems.Add(FileSeparator3);
						mnuFile.DropDownItems.Add(mnuEnd);

						string strFileName;
						//フルパスが指定またはタブのテキストから、
						//開いたファイル名を取得する
						if (!string.IsNullOrEmpty(tbp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath))
						{
							strFileName = Path.GetFileName(tbp.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath);
						}
						else
						{
							// A tab text such as main:query1 gives the file name query1 and the
							// DBAlias main. With more than one colon, only the part after the
							// first colon is used. Text without a colon is used whole, and the
							// alias is cleared.
							if (tbp.Text.Split(':').Count() > 1)
							{
								strFileName = tbp.Text.Split(':')[1].ToString();
								tbpInfo.DBAlias = tbp.Text.Split(':')[0].ToString();
							}
							else
							{
								strFileName = tbp.Text;
								tbpInfo.DBAlias = string.Empty;
							}
						}
						// The captions keep the &S and &A access keys for the two save items.
						mnuQuerySave.Text = strFileName + " の保存(&S)";
						mnuQuerySaveNew.Text = "名前を付けて " + strFileName + " を保存(&A)";
						break;
				}

				// tbpInfo is written back so the DBAlias set above is stored on the tab page.
				tbp.CI_TabPageInfo = tbpInfo;
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// ファイルメニューの閉じた直後の処理
		/// </summary>
		private void mnuFile_DropDownClosed(object sender, System.EventArgs e)
		{
			try
			{
				// Every item is enabled again after closing, so anything disabled during opening
				// stays disabled only while the menu is showing.
				mnuDBFileNew.Enabled = true;
				mnuDBFileOpen.Enabled = true;
				FileSeparator1.Enabled = true;
				mnuTabMainClose.Enabled = true;
				mnuAllTabMainClose.Enabled = true;
				FileSeparator2.Enabled = true;
				mnuQueryNew.Enabled = true;
				mnuQueryOpen.Enabled = true;
				mnuQuerySave.Enabled = true;
				mnuQuerySaveNew.Enabled = true;
				FileSeparator3.Enabled = true;
				mnuEnd.Enabled = true;

			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// DBファイルを開くメニューのクリックイベント
		/// </summary>
		private void mnuDBFileOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This handler and the click handlers after it each call one action method and log
				// any exception through NtLog, so a failing action never leaves the handler.
				DBFileOpen();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// 新しくDBファイルを作成するメニューのクリックイベント
		/// </summary>
		private void mnuDBFileNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				DBFileNew();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		private void mnuQueryNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				QueryNew();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// クエリーファイルを開くメニューのクリックイベント
		/// </summary>
		private void mnuOpenSQLFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenSQLFile();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		private void mnuTabMainClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				TabMainClose(true);
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		private void mnuTabAllMainClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				TabAllMainClose();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>ファイル・終了クリックイベント</summary>
		private void mnuEnd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// blnEnd is set before Close runs, so any code that runs while the form is closing
				// already sees it as true.
				blnEnd = true;
				this.Close();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// クエリファイルを保存するメニューのクリックイベント
		/// </summary>
		private void mnuQuerySave_Click(object sender, System.EventArgs e)
		{
			try
			{
				QuerySave();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		/// <summary>
		/// クエリファイルを新しく保存するメニューのクリックイベント
		/// </summary>
		private void mnuQueryNewSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				QueryNewSave();
			}
			catch (Exception ex)
			{
				NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					, System.Reflection.MethodBase.GetCurrentMethod().Name
					, ex);
			}
		}

		#endregion
		#endregion
	}

	#endregion
}

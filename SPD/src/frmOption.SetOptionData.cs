/*
 * Copies stored option settings from option_Info into the option form's controls, writing a
 * default into every null or empty string setting before its control reads it. The defaults are
 * stored back in option_Info, not just shown. Sections are handled in order: query editor, SQL
 * indent, query execute, table data, table design, SQL result grid, SQL result message, and
 * special. For the query editor, the reserved-word groups are made sure to exist first, then
 * turned into grid rows that carry a DataGridViewTextBoxColumn_Tag holding each group's color,
 * flag and word-list text box. One try block covers the whole load, so an exception is logged and
 * ends it early.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using NtCom.NtModule;
using NtCom.NtConst;
using static NtCom.NtModule.NtXML.XML_DATA;

namespace SPD
{
    public partial class frmOption : Form
    {
        #region SetOptionData


        /// <summary>
        /// Order matters here: grid columns are created before rows are added, the reserved-word
        /// array is completed before the grid is filled, and the grid is filled before the enable
        /// handler and ChangeColor run.
        /// </summary>
        private void SetOptionData()
        {
            // A single catch covers every section, so one bad value ends the whole load. For
            // example, an EditorTabNum of "abc" makes decimal.Parse throw. Every later section
            // then keeps its null or empty values, and its controls keep their previous state.
            try
            {
                // When no settings were loaded, a blank object is created. Every default written
                // below then goes into this shared field.
                if (option_Info == null)
                {
                    option_Info = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO();
                }

                // Each section object is made on demand, so a settings file that lacks a section
                // still loads.
                if (option_Info.Option_Info_QueryEditor == null)
                {
                    option_Info.Option_Info_QueryEditor = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR();
                }
                // oiqe refers to the same object as option_Info.Option_Info_QueryEditor, so each
                // default written through it changes option_Info.
                OPTION_INFO.OPTION_INFO_QUERY_EDITOR oiqe = option_Info.Option_Info_QueryEditor;

                // エディタタブ
                // 行番号の表示
                if (String.IsNullOrEmpty(oiqe.EditorRowNumber))
                {
                    // Only a null or empty value gets the default. Any other non-empty text is
                    // passed to ntString.StringToBool as stored.
                    oiqe.EditorRowNumber = "True";
                }
                QueryEditor_chkRowNumber.Checked = ntString.StringToBool(oiqe.EditorRowNumber);

                // ルーラーの表示
                if (String.IsNullOrEmpty(oiqe.EditorRuler))
                {
                    oiqe.EditorRuler = "True";
                }
                QueryEditor_chkRuler.Checked = ntString.StringToBool(oiqe.EditorRuler);

                // 半角スペース表示
                if (String.IsNullOrEmpty(oiqe.EditorSpaceHan))
                {
                    oiqe.EditorSpaceHan = "False";
                }
                QueryEditor_chkSpaceHan.Checked = ntString.StringToBool(oiqe.EditorSpaceHan);

                // 全角スペース表示
                if (String.IsNullOrEmpty(oiqe.EditorSpaceZen))
                {
                    oiqe.EditorSpaceZen = "False";
                }
                QueryEditor_chkSpaceZen.Checked = ntString.StringToBool(oiqe.EditorSpaceZen);

                // タブ記号表示
                if (String.IsNullOrEmpty(oiqe.EditorTab))
                {
                    oiqe.EditorTab = "False";
                }
                QueryEditor_chkTabDisp.Checked = ntString.StringToBool(oiqe.EditorTab);

                // タブ余白
                if (String.IsNullOrEmpty(oiqe.EditorTabNum))
                {
                    oiqe.EditorTabNum = "4";
                }
                // The custom tab box is reset to 16 first, so picking a preset leaves it at 16.
                // Only the default branch overwrites it. For example, "3" checks the input radio
                // and sets the box to 3. A non-numeric value throws in decimal.Parse, and a number
                // outside the box's Minimum to Maximum range throws when assigned.
                QueryEditor_nudTabNum.Value = 16;
                switch (oiqe.EditorTabNum)
                {
                    case "2":
                        QueryEditor_rdoTabNum2.Checked = true;
                        break;
                    case "4":
                        QueryEditor_rdoTabNum4.Checked = true;
                        break;
                    case "8":
                        QueryEditor_rdoTabNum8.Checked = true;
                        break;
                    default:
                        QueryEditor_rdoTabNumInput.Checked = true;
                        QueryEditor_nudTabNum.Value = decimal.Parse(oiqe.EditorTabNum);
                        break;
                }

                // ＥＯＦの表示
                if (String.IsNullOrEmpty(oiqe.EditorEof))
                {
                    oiqe.EditorEof = "True";
                }
                QueryEditor_chkEofDisp.Checked = ntString.StringToBool(oiqe.EditorEof);

                // 改行コード
                if (String.IsNullOrEmpty(oiqe.EditorNewLineCode))
                {
                    oiqe.EditorNewLineCode = "CrLf";
                }
                // Only the three exact spellings match. A value such as "CRLF" matches no case, so
                // no newline radio button is set by this code.
                switch (oiqe.EditorNewLineCode)
                {
                    case "CrLf":
                        QueryEditor_rdoNewLineCdCrLf.Checked = true;
                        break;
                    case "Cr":
                        QueryEditor_rdoNewLineCdCr.Checked = true;
                        break;
                    case "Lf":
                        QueryEditor_rdoNewLineCdLf.Checked = true;
                        break;
                }

                // フォント名
                if (String.IsNullOrEmpty(oiqe.EditorFontType))
                {
                    // The default font is stored as a font name string. The combo box is selected
                    // by that string.
                    oiqe.EditorFontType = "ＭＳ ゴシック";
                }
                QueryEditor_ddlFontName.SelectedItem = oiqe.EditorFontType;

                // フォントサイズ
                if (String.IsNullOrEmpty(oiqe.EditorFontSize))
                {
                    oiqe.EditorFontSize = "11";
                }
                // decimal.Parse uses the current culture. The default "11" gives 11.
                QueryEditor_ddlFontSize.Value = decimal.Parse(oiqe.EditorFontSize);

                // 背景色
                if (String.IsNullOrEmpty(oiqe.EditorBackColor))
                {
                    // Colors are kept as HTML color strings through ColorTranslator. A named color
                    // such as White is stored by its name, and FromHtml turns the string back into
                    // a Color.
                    oiqe.EditorBackColor = System.Drawing.ColorTranslator.ToHtml(Color.White);
                }
                // The label acts as a color swatch, so it is the label's background that shows the
                // stored color.
                QueryEditor_lblBackColor.BackColor = System.Drawing.ColorTranslator.FromHtml(oiqe.EditorBackColor);

                // 文字色
                if (String.IsNullOrEmpty(oiqe.EditorForeColor))
                {
                    oiqe.EditorForeColor = System.Drawing.ColorTranslator.ToHtml(Color.Black);
                }
                // The foreground color is also shown as a label background, making this label a
                // swatch too.
                QueryEditor_lblForeColor.BackColor = System.Drawing.ColorTranslator.FromHtml(oiqe.EditorForeColor);

                //コラムの設定
                CreateDataGridColumn();

                // 初期化ファイルを無理に変更される可能性もあるため
                if (oiqe.Reserved_Word_Info == null)
                {
                    // With no array at all, five built-in groups are made at fixed indexes 0 to 4.
                    // The comment and string groups get no word list and a CanDisp of "False".
                    oiqe.Reserved_Word_Info = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo[5];
                    oiqe.Reserved_Word_Info[0] = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    oiqe.Reserved_Word_Info[0].ReservedWordName = "命令";
                    oiqe.Reserved_Word_Info[0].ReservedWordKind = "System";
                    oiqe.Reserved_Word_Info[0].ReservedWordCanDisp = "True";
                    oiqe.Reserved_Word_Info[0].ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Color.Blue);
                    oiqe.Reserved_Word_Info[0].ReservedWords = new string[NtCom.NtConst.SystemValue.strInstructionArray.Count()];
                    // After this assignment, ReservedWords refers to the array held by SystemValue
                    // itself.
                    oiqe.Reserved_Word_Info[0].ReservedWords = NtCom.NtConst.SystemValue.strInstructionArray;
                    oiqe.Reserved_Word_Info[1] = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    oiqe.Reserved_Word_Info[1].ReservedWordName = "結合";
                    oiqe.Reserved_Word_Info[1].ReservedWordKind = "System";
                    oiqe.Reserved_Word_Info[1].ReservedWordCanDisp = "True";
                    oiqe.Reserved_Word_Info[1].ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Color.Gray);
                    oiqe.Reserved_Word_Info[1].ReservedWords = new string[NtCom.NtConst.SystemValue.strUnitingArray.Count()];
                    oiqe.Reserved_Word_Info[1].ReservedWords = NtCom.NtConst.SystemValue.strUnitingArray;
                    oiqe.Reserved_Word_Info[2] = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    oiqe.Reserved_Word_Info[2].ReservedWordName = "関数";
                    oiqe.Reserved_Word_Info[2].ReservedWordKind = "System";
                    oiqe.Reserved_Word_Info[2].ReservedWordCanDisp = "True";
                    oiqe.Reserved_Word_Info[2].ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Color.Fuchsia);
                    oiqe.Reserved_Word_Info[2].ReservedWords = new string[NtCom.NtConst.SystemValue.strFunctionArray.Count()];
                    oiqe.Reserved_Word_Info[2].ReservedWords = NtCom.NtConst.SystemValue.strFunctionArray;
                    oiqe.Reserved_Word_Info[3] = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    oiqe.Reserved_Word_Info[3].ReservedWordName = "コメント";
                    oiqe.Reserved_Word_Info[3].ReservedWordKind = "System";
                    oiqe.Reserved_Word_Info[3].ReservedWordCanDisp = "False";
                    oiqe.Reserved_Word_Info[3].ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Color.Green);
                    // A null word list is shown later as an empty text box.
                    oiqe.Reserved_Word_Info[3].ReservedWords = null;
                    oiqe.Reserved_Word_Info[4] = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    oiqe.Reserved_Word_Info[4].ReservedWordName = "文字列";
                    oiqe.Reserved_Word_Info[4].ReservedWordKind = "System";
                    oiqe.Reserved_Word_Info[4].ReservedWordCanDisp = "False";
                    oiqe.Reserved_Word_Info[4].ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Color.Red);
                    oiqe.Reserved_Word_Info[4].ReservedWords = null;
                }

                // 予約語
                SetReservesWordForIllegal(0, "命令", "System", "True", Color.Blue, NtCom.NtConst.SystemValue.strInstructionArray, ref oiqe);
                // Each call acts only when no group with that name and kind is present, and then
                // inserts one at the given index. The calls run in ascending index order, so each
                // insertion lands after the ones before it. For example, from [命令, 結合, コメント, 文字列],
                // the 関数 call shifts the last two right and gives [命令, 結合, 関数, コメント, 文字列].
                SetReservesWordForIllegal(1, "結合", "System", "True", Color.Gray, NtCom.NtConst.SystemValue.strUnitingArray, ref oiqe);
                SetReservesWordForIllegal(2, "関数", "System", "True", Color.Fuchsia, NtCom.NtConst.SystemValue.strFunctionArray, ref oiqe);
                SetReservesWordForIllegal(3, "コメント", "System", "0", Color.Green, null, ref oiqe);
                // These calls pass "0" as the display flag, where the block above stores "False".
                SetReservesWordForIllegal(4, "文字列", "System", "0", Color.Red, null, ref oiqe);


                // 予約語を使う
                if (String.IsNullOrEmpty(oiqe.ReservedWordUse))
                {
                    // The reserved-word feature defaults to on when the setting is blank.
                    oiqe.ReservedWordUse = "True";
                }
                QueryEditor_chkUseSetting.Checked = ntString.StringToBool(oiqe.ReservedWordUse);

                //予約語設定一覧を設定
                QueryEditor_dgvSetting.Rows.Clear();
                // The rows were just cleared, and one row is added per group. So i is both the
                // array index and the grid row index.
                for (int i = 0; i < oiqe.Reserved_Word_Info.Count(); i++)
                {
                    // A fresh tag and StringBuilder are made for each row, so no row's word text
                    // carries into the next.
                    DataGridViewTextBoxColumn_Tag DtaTag = new DataGridViewTextBoxColumn_Tag();
                    StringBuilder sb = new StringBuilder();

                    //行追加
                    QueryEditor_dgvSetting.Rows.Add();

                    // Column 0 shows the group's color as a cell background. The same color is
                    // also kept in the tag for other handlers.
                    QueryEditor_dgvSetting[0, i].Style.BackColor = System.Drawing.ColorTranslator.FromHtml(oiqe.Reserved_Word_Info[i].ReservedWordColor);
                    DtaTag.clrReservedWords = System.Drawing.ColorTranslator.FromHtml(oiqe.Reserved_Word_Info[i].ReservedWordColor);
                    // The tag's input flag comes from the group's CanDisp string, parsed the same
                    // way as the checkboxes.
                    DtaTag.boolReservedWordsInput = ntString.StringToBool(oiqe.Reserved_Word_Info[i].ReservedWordCanDisp);
                    // The selection colors are set equal to the normal colors, so selecting the
                    // cell does not hide its color swatch.
                    QueryEditor_dgvSetting[0, i].Style.SelectionBackColor = QueryEditor_dgvSetting[0, i].Style.BackColor;
                    QueryEditor_dgvSetting[0, i].Style.SelectionForeColor = QueryEditor_dgvSetting[0, i].Style.ForeColor;
                    QueryEditor_dgvSetting[1, i].Value = oiqe.Reserved_Word_Info[i].ReservedWordName;
                    QueryEditor_dgvSetting[2, i].Value = oiqe.Reserved_Word_Info[i].ReservedWordKind;
                    // Each row gets its own word-list TextBox. In this code it is kept only in the
                    // row's tag, with its key and leave handlers already attached.
                    DtaTag.txtReservedWords = new TextBox();
                    DtaTag.txtReservedWords.KeyDown += new KeyEventHandler(txtReservedWords_KeyDown);
                    DtaTag.txtReservedWords.Leave += new EventHandler(txtReservedWords_Leave);
                    if (oiqe.Reserved_Word_Info[i].ReservedWords == null)
                    {
                        DtaTag.txtReservedWords.Text = string.Empty;
                    }
                    else
                    {
                        // Words are written one per line, with a trailing line break. For example,
                        // {"SELECT","FROM"} becomes "SELECT", newline, "FROM", newline.
                        foreach (string strReservedWords in oiqe.Reserved_Word_Info[i].ReservedWords)
                        {
                            sb.AppendLine(strReservedWords);
                        }
                        DtaTag.txtReservedWords.Text = sb.ToString();
                    }
                    //複数行
                    DtaTag.txtReservedWords.Multiline = true;
                    //垂直水平スクロールバー
                    DtaTag.txtReservedWords.ScrollBars = ScrollBars.Both;
                    //折り返し
                    DtaTag.txtReservedWords.WordWrap = false;
                    //フィット
                    DtaTag.txtReservedWords.Dock = DockStyle.Fill;
                    //簡単キー
                    DtaTag.txtReservedWords.TabIndex = 3;

                    // The tag is the row's link to its color, flag and text box for the other
                    // handlers.
                    QueryEditor_dgvSetting.Rows[i].Tag = DtaTag;
                }

                // DataGridViewの予約語の設定を使用するがfalseの場合は使用不可にする
                QueryEditor_chkUseSetting_CheckedChanged(QueryEditor_chkUseSetting, new EventArgs());

                // 色サンプルの色設定
                ChangeColor();


                // SQLインデント
                if (option_Info.Option_Info_SqlIndent == null)
                {
                    option_Info.Option_Info_SqlIndent = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQL_INDENT();
                }
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQL_INDENT oisi = option_Info.Option_Info_SqlIndent;

                // カンマの位置
                if (String.IsNullOrEmpty(oisi.CommaPos))
                {
                    // Only "Before" and "After" select a radio button. Any other stored value
                    // leaves both unset here.
                    oisi.CommaPos = "Before";
                }
                switch (oisi.CommaPos)
                {
                    case "Before":
                        SQLIndent_rdoCommaPosBefore.Checked = true;
                        break;
                    case "After":
                        SQLIndent_rdoCommaPosAfter.Checked = true;
                        break;
                }

                // 整形字下げ値
                SQLIndent_nudIndentStringSpace.Value = 4;
                if (String.IsNullOrEmpty(oisi.IndentString))
                {
                    oisi.IndentString = "Tab";
                }
                switch (oisi.IndentString)
                {
                    case "Tab":
                        SQLIndent_rdoIndentStringTab.Checked = true;
                        break;
                    case "4":
                        SQLIndent_rdoIndentStringSpace4.Checked = true;
                        break;
                    default:
                        SQLIndent_rdoIndentStringSpaceInput.Checked = true;
                        SQLIndent_nudIndentStringSpace.Value = decimal.Parse(oisi.IndentString);
                        break;
                }

                // 予約語
                if (String.IsNullOrEmpty(oisi.ReservedString))
                {
                    oisi.ReservedString = "NoConv";
                }
                // There are four recognized case modes for reserved words. Any other stored text
                // selects no radio button.
                switch (oisi.ReservedString)
                {
                    case "NoConv":
                        SQLIndent_ReservedConvStringNo.Checked = true;
                        break;
                    case "TopUpper":
                        SQLIndent_ReservedConvStringTopUpper.Checked = true;
                        break;
                    case "Upper":
                        SQLIndent_ReservedConvStringUpper.Checked = true;
                        break;
                    case "Lower":
                        SQLIndent_ReservedConvStringLower.Checked = true;
                        break;
                }

                // それ以外
                if (String.IsNullOrEmpty(oisi.NoReservedString))
                {
                    oisi.NoReservedString = "NoConv";
                }
                // Identifiers and other text use the same four case-mode values as reserved words,
                // but set their own radio group.
                switch (oisi.NoReservedString)
                {
                    case "NoConv":
                        SQLIndent_NoReservedConvStringNo.Checked = true;
                        break;
                    case "TopUpper":
                        SQLIndent_NoReservedConvStringTopUpper.Checked = true;
                        break;
                    case "Upper":
                        SQLIndent_NoReservedConvStringUpper.Checked = true;
                        break;
                    case "Lower":
                        SQLIndent_NoReservedConvStringLower.Checked = true;
                        break;
                }



                // クエリ実行
                if (option_Info.Option_Info_QueryExecute == null)
                {
                    option_Info.Option_Info_QueryExecute = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EXECUTE();
                }
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EXECUTE oiqex = option_Info.Option_Info_QueryExecute;

                // セッション接続でクエリを実行する
                if (String.IsNullOrEmpty(oiqex.ExecuteSessionConnect))
                {
                    // Session execution defaults to off.
                    oiqex.ExecuteSessionConnect = "False";
                }
                QueryExecute_chkSessionConnect.Checked = ntString.StringToBool(oiqex.ExecuteSessionConnect);




                // テーブルデータ
                if (option_Info.Option_Info_TableData == null)
                {
                    option_Info.Option_Info_TableData = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_TABLE_DATA();
                }
                // Table data, table design and the SQL result grid each have their own section
                // object. Their fields are filled independently, using the same defaults.
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_TABLE_DATA oitd = option_Info.Option_Info_TableData;

                // リターン押下で右に移動
                if (String.IsNullOrEmpty(oitd.DataGridVewEnterRightMove))
                {
                    oitd.DataGridVewEnterRightMove = "False";
                }
                TableData_chkEnterRightMove.Checked = ntString.StringToBool(oitd.DataGridVewEnterRightMove);

                // フォント名
                if (String.IsNullOrEmpty(oitd.EditorFontType))
                {
                    // This is the same full-width font default as the query editor.
                    oitd.EditorFontType = "ＭＳ ゴシック";
                }
                TableData_ddlFontName.SelectedItem = oitd.EditorFontType;

                // フォントサイズ
                if (String.IsNullOrEmpty(oitd.EditorFontSize))
                {
                    oitd.EditorFontSize = "11";
                }
                // As with the editor size, a non-numeric stored size throws here.
                TableData_ddlFontSize.Value = decimal.Parse(oitd.EditorFontSize);


                // オートシーケンス属性補完の可否の置換項目が存在しない場合は生成
                if (String.IsNullOrEmpty(oitd.AutoIncrementConfirmationMessage))
                {
                    // The auto-sequence confirmation defaults to on when the setting is absent.
                    oitd.AutoIncrementConfirmationMessage = "True";
                }
                TableData_chkAutoIncrement.Checked = ntString.StringToBool(oitd.AutoIncrementConfirmationMessage);





                // テーブル設計
                if (option_Info.Option_Info_TableDesign == null)
                {
                    option_Info.Option_Info_TableDesign = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_TABLE_DESIGN();
                }
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_TABLE_DESIGN oitds = option_Info.Option_Info_TableDesign;

                // リターン押下で右に移動
                if (String.IsNullOrEmpty(oitds.DataGridVewEnterRightMove))
                {
                    oitds.DataGridVewEnterRightMove = "False";
                }
                TableDesign_chkEnterRightMove.Checked = ntString.StringToBool(oitds.DataGridVewEnterRightMove);

                // フォント名
                if (String.IsNullOrEmpty(oitds.EditorFontType))
                {
                    oitds.EditorFontType = "ＭＳ ゴシック";
                }
                TableDesign_ddlFontName.SelectedItem = oitds.EditorFontType;

                // フォントサイズ
                if (String.IsNullOrEmpty(oitds.EditorFontSize))
                {
                    oitds.EditorFontSize = "11";
                }
                TableDesign_ddlFontSize.Value = decimal.Parse(oitds.EditorFontSize);




                // SQL結果結果
                if (option_Info.Option_Info_SQLResult_Result == null)
                {
                    option_Info.Option_Info_SQLResult_Result = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQLRESULT_RESULT();
                }
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQLRESULT_RESULT oisr = option_Info.Option_Info_SQLResult_Result;

                // リターン押下で右に移動
                if (String.IsNullOrEmpty(oisr.DataGridVewEnterRightMove))
                {
                    oisr.DataGridVewEnterRightMove = "False";
                }
                SQLResult_Result_chkEnterRightMove.Checked = ntString.StringToBool(oisr.DataGridVewEnterRightMove);

                // フォント名
                if (String.IsNullOrEmpty(oisr.EditorFontType))
                {
                    oisr.EditorFontType = "ＭＳ ゴシック";
                }
                SQLResult_Result_ddlFontName.SelectedItem = oisr.EditorFontType;

                // フォントサイズ
                if (String.IsNullOrEmpty(oisr.EditorFontSize))
                {
                    oisr.EditorFontSize = "11";
                }
                SQLResult_Result_ddlFontSize.Value = decimal.Parse(oisr.EditorFontSize);


                // SQL結果メッセージ
                if (option_Info.Option_Info_SQLResult_Message == null)
                {
                    option_Info.Option_Info_SQLResult_Message = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQLRESULT_MESSAGE();
                }
                NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SQLRESULT_MESSAGE oism = option_Info.Option_Info_SQLResult_Message;

                // フォント名
                if (String.IsNullOrEmpty(oism.EditorFontType))
                {
                    oism.EditorFontType = "ＭＳ ゴシック";
                }
                // The message view has only font settings, with no Enter-key option.
                SQLResult_Message_ddlFontName.SelectedItem = oism.EditorFontType;

                // フォントサイズ
                if (String.IsNullOrEmpty(oism.EditorFontSize))
                {
                    oism.EditorFontSize = "11";
                }
                SQLResult_Message_ddlFontSize.Value = decimal.Parse(oism.EditorFontSize);



                // スペシャル
                if (option_Info.Option_Info_Special == null)
                {
                    // The special section is only given a default in the data. No control on this
                    // form is set from it here.
                    option_Info.Option_Info_Special = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_SPECIAL();
                }
                // アニメーション
                if (String.IsNullOrEmpty(option_Info.Option_Info_Special.SpecialAnimation))
                {
                    option_Info.Option_Info_Special.SpecialAnimation = "False";
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the class and method names found by reflection and is
                // not rethrown. The form then shows whatever was loaded before the failure.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
        /// <summary>
        /// 予約語が存在しない場合は新たに追加
        /// </summary>
        private void SetReservesWordForIllegal(int idx, string strName, string strKind, string strCanDisp, Color Clr, string[] strReservedWords, ref NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR oiqe)
        {
            try
            {
                // A group must match on both name and kind. The non-short-circuit & evaluates both
                // sides. If Reserved_Word_Info were null, Cast would throw, and the catch below
                // would log it.
                IEnumerable<NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo> Res_info = oiqe.Reserved_Word_Info.Cast<NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo>().Where(n => n.ReservedWordName == strName & n.ReservedWordKind == strKind);
                // An existing group is left untouched, including its color, flag and words.
                if (Res_info.Count() == 0)
                {
                    NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo Res = new NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    Res.ReservedWordName = strName;
                    Res.ReservedWordKind = strKind;
                    Res.ReservedWordCanDisp = strCanDisp;
                    Res.ReservedWordColor = System.Drawing.ColorTranslator.ToHtml(Clr);
                    // The passed array reference is stored. Null stays null for the comment and
                    // string groups.
                    Res.ReservedWords = new string[strReservedWords == null ? 0 : strReservedWords.Count()];
                    Res.ReservedWords = strReservedWords;
                    // Array.Resize puts a new array, one slot longer, into the field. The loop
                    // then moves entries right, from the end down to idx+1, which frees slot idx.
                    // With an empty array, each call's idx equals the current length, so the loop
                    // does nothing and the groups are appended one by one. An idx beyond the old
                    // length makes the assignment throw IndexOutOfRangeException.
                    Array.Resize(ref oiqe.Reserved_Word_Info, oiqe.Reserved_Word_Info.Count() + 1);
                    for (int i = oiqe.Reserved_Word_Info.Count() - 1; i > idx; i--)
                    {
                        oiqe.Reserved_Word_Info[i] = oiqe.Reserved_Word_Info[i - 1];
                    }
                    oiqe.Reserved_Word_Info[idx] = Res;
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so SetOptionData goes on with the next
                // group.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}

/*
 * Copies the option dialog's control states into the matching sections of option_Info as strings,
 * and keeps the query-editor preview in step with the user's choices. Each preview control event
 * updates the preview right away. Changes to the reserved-word grid rebuild the preview's keyword
 * highlighter through ChangeColor. Each grid row carries a DataGridViewTextBoxColumn_Tag holding
 * the row's true color, its own word-list text box and an input-allowed flag. The grid handlers,
 * ChangeColor and GetOptionData all read that tag. Most handlers return at once while
 * NtCom.NtConst.SystemValue.InitProcFlg is set, so filling controls programmatically does not
 * trigger preview updates or color dialogs.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;

using NtCom.NtModule;
using static NtCom.NtModule.NtXML.XML_DATA;
#endregion


namespace SPD
{
    public partial class frmOption : Form
    {
        #region GetOptionData
        /// <summary>
        /// オプション情報格納処理
        /// </summary>
        private void GetOptionData()
        {
            // Any exception is logged and swallowed. Sections assigned before the failure keep
            // their new values and later ones keep their old values. For example, a grid cell in
            // column 1 or 2 with a null Value throws at its ToString call, which stops the loop at
            // that row and leaves the remaining array entries null.
            try
            {
                // 「クエリエディタ」格納
                OPTION_INFO.OPTION_INFO_QUERY_EDITOR opQE = option_Info.Option_Info_QueryEditor;

                // Check states are stored as text through bool.ToString, so each of these fields
                // holds "True" or "False".
                opQE.EditorRowNumber = QueryEditor_chkRowNumber.Checked.ToString();
                opQE.EditorRuler = QueryEditor_chkRuler.Checked.ToString();
                opQE.EditorSpaceHan = QueryEditor_chkSpaceHan.Checked.ToString();
                opQE.EditorSpaceZen = QueryEditor_chkSpaceZen.Checked.ToString();
                opQE.EditorTab = QueryEditor_chkTabDisp.Checked.ToString();

                // If none of the four tab radios is checked, EditorTabNum keeps whatever value it
                // already had. A custom width is stored as the up-down's decimal value converted
                // to text.
                if (QueryEditor_rdoTabNum2.Checked)
                    opQE.EditorTabNum = "2";
                else if (QueryEditor_rdoTabNum4.Checked)
                    opQE.EditorTabNum = "4";
                else if (QueryEditor_rdoTabNum8.Checked)
                    opQE.EditorTabNum = "8";
                else if (QueryEditor_rdoTabNumInput.Checked)
                    opQE.EditorTabNum = QueryEditor_nudTabNum.Value.ToString();

                opQE.EditorEof = QueryEditor_chkEofDisp.Checked.ToString();

                // The line-ending choice is stored as one of "CrLf", "Cr" or "Lf". With no radio
                // checked, the previous value remains.
                if (QueryEditor_rdoNewLineCdCrLf.Checked)
                    opQE.EditorNewLineCode = "CrLf";
                else if (QueryEditor_rdoNewLineCdCr.Checked)
                    opQE.EditorNewLineCode = "Cr";
                else if (QueryEditor_rdoNewLineCdLf.Checked)
                    opQE.EditorNewLineCode = "Lf";

                // The font name comes from the control's Text rather than its selected item, so
                // whatever text it currently shows is what gets stored.
                opQE.EditorFontType = QueryEditor_ddlFontName.Text;
                opQE.EditorFontSize = QueryEditor_ddlFontSize.Value.ToString();
                // The two color labels act as swatches: lblBackColor's BackColor holds the editor
                // background and lblForeColor's BackColor holds the text color.
                // ColorTranslator.ToHtml stores a named color by its name and an unnamed one as
                // hex, e.g. an unnamed RGB(255,0,0) becomes "#FF0000".
                opQE.EditorBackColor = ColorTranslator.ToHtml(QueryEditor_lblBackColor.BackColor);
                opQE.EditorForeColor = ColorTranslator.ToHtml(QueryEditor_lblForeColor.BackColor);

                // The array is rebuilt on every call with one entry per grid row, in row order. A
                // row deleted from the grid therefore disappears from the stored list.
                opQE.Reserved_Word_Info = new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo[QueryEditor_dgvSetting.Rows.Count];
                opQE.ReservedWordUse = QueryEditor_chkUseSetting.Checked.ToString();
                for (int i = 0; i < QueryEditor_dgvSetting.Rows.Count; i++)
                {
                    opQE.Reserved_Word_Info[i] = new OPTION_INFO.OPTION_INFO_QUERY_EDITOR.ReservedWordInfo();
                    // The color is taken from the tag's clrReservedWords, not from the cell style.
                    // While the reserved-word setting is turned off, the cells are repainted in
                    // grey, but the tag still keeps the user's real color.
                    opQE.Reserved_Word_Info[i].ReservedWordColor = ColorTranslator.ToHtml(((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[i].Tag).clrReservedWords);
                    // Column 1 holds the entry's name and column 2 its kind. The grid handlers
                    // compare the kind with "System" and "User".
                    opQE.Reserved_Word_Info[i].ReservedWordName = QueryEditor_dgvSetting[1, i].Value.ToString();
                    opQE.Reserved_Word_Info[i].ReservedWordKind = QueryEditor_dgvSetting[2, i].Value.ToString();
                    // The tag's input-allowed flag is saved as "True" or "False", the same flag
                    // RowEnter uses to enable the row's text box.
                    opQE.Reserved_Word_Info[i].ReservedWordCanDisp = (((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[i].Tag).boolReservedWordsInput).ToString();
                    // An empty word box is stored as null rather than as an empty array.
                    if (((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[i].Tag).txtReservedWords.Text == string.Empty)
                    {
                        opQE.Reserved_Word_Info[i].ReservedWords = null;
                    }
                    else
                    {
                        // Line endings are unified to \n first, then split with empty lines
                        // dropped. For example, "SELECT\r\n\r\nFROM\rWHERE" becomes
                        // "SELECT\n\nFROM\nWHERE" and then ["SELECT", "FROM", "WHERE"].
                        // ChangeColor applies the same splitting, so the preview highlights
                        // exactly the stored list.
                        opQE.Reserved_Word_Info[i].ReservedWords = ((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[i].Tag).txtReservedWords.Text.Replace("\r\n", "\n").Replace("\r", "\n").Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    }
                }

                // 「SQL整形」格納
                OPTION_INFO.OPTION_INFO_SQL_INDENT opSI = option_Info.Option_Info_SqlIndent;

                // The comma position is stored as "Before" or "After". If neither radio is
                // checked, the earlier value stays.
                if (SQLIndent_rdoCommaPosBefore.Checked)
                    opSI.CommaPos = "Before";
                else if (SQLIndent_rdoCommaPosAfter.Checked)
                    opSI.CommaPos = "After";

                // The indent is "Tab", "4", or the custom up-down value as text. A custom value of
                // 4 therefore stores the same string as the fixed four-space choice.
                if (SQLIndent_rdoIndentStringTab.Checked)
                    opSI.IndentString = "Tab";
                else if (SQLIndent_rdoIndentStringSpace4.Checked)
                    opSI.IndentString = "4";
                else if (SQLIndent_rdoIndentStringSpaceInput.Checked)
                    opSI.IndentString = SQLIndent_nudIndentStringSpace.Value.ToString();

                // Reserved-word case conversion is stored as one of "NoConv", "TopUpper", "Upper"
                // or "Lower". With no radio checked, the field is left as it was.
                if (SQLIndent_ReservedConvStringNo.Checked)
                    opSI.ReservedString = "NoConv";
                else if (SQLIndent_ReservedConvStringTopUpper.Checked)
                    opSI.ReservedString = "TopUpper";
                else if (SQLIndent_ReservedConvStringUpper.Checked)
                    opSI.ReservedString = "Upper";
                else if (SQLIndent_ReservedConvStringLower.Checked)
                    opSI.ReservedString = "Lower";

                // Non-reserved words use the same four codes as the reserved-word setting above.
                if (SQLIndent_NoReservedConvStringNo.Checked)
                    opSI.NoReservedString = "NoConv";
                else if (SQLIndent_NoReservedConvStringTopUpper.Checked)
                    opSI.NoReservedString = "TopUpper";
                else if (SQLIndent_NoReservedConvStringUpper.Checked)
                    opSI.NoReservedString = "Upper";
                else if (SQLIndent_NoReservedConvStringLower.Checked)
                    opSI.NoReservedString = "Lower";

                // 「SQL実行」格納
                OPTION_INFO.OPTION_INFO_QUERY_EXECUTE opQEx = option_Info.Option_Info_QueryExecute;

                // This section keeps only one setting, the checkbox state as "True"/"False".
                opQEx.ExecuteSessionConnect = QueryExecute_chkSessionConnect.Checked.ToString();

                // 「テーブルデータ」格納
                OPTION_INFO.OPTION_INFO_TABLE_DATA opTD = option_Info.Option_Info_TableData;

                // Each grid section below stores the Enter-key movement flag plus the font name
                // from the control's Text and the size from its Value as text.
                opTD.DataGridVewEnterRightMove = TableData_chkEnterRightMove.Checked.ToString();
                opTD.EditorFontType = TableData_ddlFontName.Text;
                opTD.EditorFontSize = TableData_ddlFontSize.Value.ToString();
                opTD.AutoIncrementConfirmationMessage = TableData_chkAutoIncrement.Checked.ToString();

                // 「テーブル設計」格納
                OPTION_INFO.OPTION_INFO_TABLE_DESIGN opTDs = option_Info.Option_Info_TableDesign;

                opTDs.DataGridVewEnterRightMove = TableDesign_chkEnterRightMove.Checked.ToString();
                opTDs.EditorFontType = TableDesign_ddlFontName.Text;
                opTDs.EditorFontSize = TableDesign_ddlFontSize.Value.ToString();

                // 「SQLResult/Result」格納
                OPTION_INFO.OPTION_INFO_SQLRESULT_RESULT opSR_R = option_Info.Option_Info_SQLResult_Result;

                opSR_R.DataGridVewEnterRightMove = SQLResult_Result_chkEnterRightMove.Checked.ToString();
                opSR_R.EditorFontType = SQLResult_Result_ddlFontName.Text;
                opSR_R.EditorFontSize = SQLResult_Result_ddlFontSize.Value.ToString();

                // 「SQLResult/Message」格納
                OPTION_INFO.OPTION_INFO_SQLRESULT_MESSAGE opSR_M = option_Info.Option_Info_SQLResult_Message;

                opSR_M.EditorFontType = SQLResult_Message_ddlFontName.Text;
                opSR_M.EditorFontSize = SQLResult_Message_ddlFontSize.Value.ToString();
            }
            catch (Exception ex)
            {
                // The log entry names the declaring type and this method through reflection, so
                // the same logging line works unchanged in every handler.
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region InitOptionData
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void InitOptionData()
        {
            // The order matters. SetOptionData fills the controls first, then GetOptionData reads
            // them back, so option_Info ends up holding the same string forms that GetOptionData
            // writes on every later save.
            try
            {
                // 初期表示用にコントロールへデータを設定する
                SetOptionData();

                // オプション情報格納処理
                GetOptionData();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region ChangeColor
        /// <summary>
        /// プレビュー用テキストエディタのハイライト設定
        /// </summary>
        private void ChangeColor()
        {
            // This method rebuilds the preview's keyword highlighter from the reserved-word grid.
            // It is called after any change to grid colors, word lists, the background color or
            // the use-setting checkbox.
            try
            {
                // プレビューのプログラムモード解除
                QueryEditor_edtPreview.Highlighter = null;

                // プレビュー編集エリアの文字列パターン確認
                if (QueryEditor_chkUseSetting.Checked)
                {
                    // プレビュー用プログラムモードのセット
                    NtCom.NtControl.NtEditor.Highlighter.KeywordHighlighter h = new NtCom.NtControl.NtEditor.Highlighter.KeywordHighlighter();

                    // Each row gets its own character class, 100 plus its row index, e.g. row 0
                    // maps to 100 and row 5 to 105. Every color set for a row therefore stays
                    // separate from the others.
                    for (int rc = 0; rc < QueryEditor_dgvSetting.Rows.Count; rc++)
                    {
                        // コメントの場合
                        if (QueryEditor_dgvSetting[1, rc].Value.ToString() == "コメント"
                            && QueryEditor_dgvSetting[2, rc].Value.ToString() == "System")
                        {
                            h.AddLineHighlight("--", (NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100));
                            h.AddEnclosure("/*", "*/", (NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100));
                            // The text color is the row's swatch in column 0 and the background is
                            // the editor background from lblBackColor. Highlighted words thus sit
                            // on the same background as the rest of the preview.
                            QueryEditor_edtPreview.ColorScheme.SetColor((NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100), QueryEditor_dgvSetting[0, rc].Style.BackColor, QueryEditor_lblBackColor.BackColor);
                        }
                        // 文字列の場合
                        else if (QueryEditor_dgvSetting[1, rc].Value.ToString() == "文字列"
                            && QueryEditor_dgvSetting[2, rc].Value.ToString() == "System")
                        {
                            // The system string row colors text between single quotes with the
                            // row's class.
                            h.AddEnclosure("'", "'", (NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100), true);
                            QueryEditor_edtPreview.ColorScheme.SetColor((NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100), QueryEditor_dgvSetting[0, rc].Style.BackColor, QueryEditor_lblBackColor.BackColor);
                        }
                        // 上記以外の場合
                        else
                        {
                            // Any other row registers keywords only when its word box has text. An
                            // empty box adds no keyword set and sets no color for that row's
                            // class.
                            if (((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[rc].Tag).txtReservedWords.Text != string.Empty)
                            {
                                h.AddKeywordSet(((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[rc].Tag).txtReservedWords.Text.Replace("\r\n", "\n").Replace("\r", "\n").Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), (NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100), true);
                                QueryEditor_edtPreview.ColorScheme.SetColor((NtCom.NtControl.NtEditor.CharClass)(byte)(rc + 100), QueryEditor_dgvSetting[0, rc].Style.BackColor, QueryEditor_lblBackColor.BackColor);
                            }
                        }
                    }

                    // プレビュー編集エリアハイライト
                    QueryEditor_edtPreview.Highlighter = h;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region txtReservedWords_Leave
        /// <summary>
        ///  QueryEditor_txt共通 -Leaveイベント-
        /// 　(変更のカーソル移動時にハイライトを行う)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtReservedWords_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the focus leaves a word box, the highlighter is rebuilt, so edited word
                // lists show up in the preview.
                ChangeColor();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region コード変換処理

        /// <summary>
        /// コード変換処理
        /// </summary>
        private string ConvertNewLineCode(string str, NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode eeolc)
        {
            // Any exception is logged, and the string as processed so far is still returned.
            try
            {
                // 文字列置換(改行コードを\nに統一する)
                str = str.Replace("\r\n", "\n").Replace("\r", "\n");

                // 文字列置換(改行コードを指定のコードに置き換える)
                switch (eeolc)
                {
                    // Example: "a\r\nb\rc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CRLF:
                        str = str.Replace("\n", "\r\n");
                        break;

                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CR:
                        // Example: "a\r\nb" becomes "a\nb" and then "a\rb". An enum value with no
                        // case here leaves the \n-only text from the first step.
                        str = str.Replace("\n", "\r");
                        break;

                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.LF:
                        // 統一済みのため改行コード置換は行わない
                        break;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            return str;
        }
        #endregion

        #region QueryEditor_btnBackColor_Click
        /// <summary>
        /// btnBackColor -Clickイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_btnBackColor_Click(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // ビューアの背景色を選択する
                using (ColorDialog clrdlg = new ColorDialog())
                {
                    // The dialog opens on the current swatch color. Cancelling returns right away,
                    // leaving the label, preview and highlighter unchanged, and the using block
                    // still disposes the dialog.
                    clrdlg.Color = QueryEditor_lblBackColor.BackColor;
                    if (clrdlg.ShowDialog(this) != DialogResult.OK) return;
                    // The swatch label's BackColor is what GetOptionData later stores as the
                    // editor background, so it must be updated along with the preview.
                    QueryEditor_lblBackColor.BackColor = clrdlg.Color;
                    QueryEditor_edtPreview.BackColor = clrdlg.Color;
                    QueryEditor_edtPreview.Refresh();
                }
                // ChangeColor is rerun because every keyword class uses lblBackColor as its
                // background. Otherwise highlighted words would keep the old background.
                ChangeColor();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region QueryEditor_btnForeColor_Click
        /// <summary>
        /// btnForeColor -Clickイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_btnForeColor_Click(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // ビューアの前景色を選択する
                using (ColorDialog clrdlg = new ColorDialog())
                {
                    // The foreground swatch is also shown through the label's BackColor, which
                    // GetOptionData stores as the editor text color.
                    clrdlg.Color = QueryEditor_lblForeColor.BackColor;
                    if (clrdlg.ShowDialog(this) != DialogResult.OK) return;
                    QueryEditor_lblForeColor.BackColor = clrdlg.Color;
                    QueryEditor_edtPreview.ForeColor = clrdlg.Color;
                    QueryEditor_edtPreview.Refresh();
                }
                // The highlighter is rebuilt after the text color changes, just as after a
                // background change.
                ChangeColor();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region QueryEditor_rdoTabNum_CheckedChanged
        /// <summary>
        /// QueryEditor_rdo共通 -CheckedChangedイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_rdoTabNum_CheckedChanged(object sender, EventArgs e)
        {
            // Returns at once while the shared initialization flag is set, so radio states set
            // programmatically during setup do not change the preview.
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            RadioButton rdo = (RadioButton)sender;
            try
            {
                // WinForms raises CheckedChanged for the radio losing its check as well as the one
                // gaining it, and this handler acts on whichever is the sender. The up-down is
                // enabled only when the sender is the custom-width radio.
                if (rdo.Name.Equals(QueryEditor_rdoTabNumInput.Name))
                {
                    QueryEditor_nudTabNum.Enabled = true;
                }
                else
                {
                    QueryEditor_nudTabNum.Enabled = false;
                }

                // The fixed radios map straight to a preview tab width of 2, 4 or 8.
                if (rdo.Name.Equals(QueryEditor_rdoTabNum2.Name))
                {
                    QueryEditor_edtPreview.TabWidth = 2;
                }
                else if (rdo.Name.Equals(QueryEditor_rdoTabNum4.Name))
                {
                    QueryEditor_edtPreview.TabWidth = 4;
                }
                else if (rdo.Name.Equals(QueryEditor_rdoTabNum8.Name))
                {
                    QueryEditor_edtPreview.TabWidth = 8;
                }
                else if (rdo.Name.Equals(QueryEditor_rdoTabNumInput.Name))
                {
                    // The custom width is the up-down value cast to int, which truncates, e.g. 3.7
                    // becomes 3.
                    QueryEditor_edtPreview.TabWidth = (int)QueryEditor_nudTabNum.Value;
                }

                QueryEditor_edtPreview.Refresh();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_chkUseSetting_CheckedChanged
        /// <summary>
        /// QueryEditor_chkUseSetting -CheckedChangedイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_chkUseSetting_CheckedChanged(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            // Turning the setting on or off enables or disables every control in the reserved-word
            // group except the checkbox itself. The grid's colors are then swapped, and the
            // preview highlighter is rebuilt.
            try
            {
                CheckBox chk = (CheckBox)sender;

                // 「予約語」と「文字色」のコンポーネントの使用チェック
                foreach (Control ctrl in grpReservedWordSetting.Controls)
                {
                    // The checkbox is skipped by name so that it stays usable for turning the
                    // setting back on.
                    if (ctrl.Name != chk.Name)
                    {
                        ctrl.Enabled = chk.Checked;

                        // The grid is recognised by its exact runtime type name, so a control
                        // derived from DataGridView would not match this test.
                        if (ctrl.GetType().Name == "DataGridView")
                        {
                            // When turned off, each row's swatch is replaced by a grey of matching
                            // brightness. The real color is not lost because the row tag's
                            // clrReservedWords still holds it.
                            if (!chk.Checked)
                            {
                                // 使用不可の場合は灰色に
                                ((DataGridView)ctrl).DefaultCellStyle.BackColor = SystemPens.ButtonFace.Color;
                                ((DataGridView)ctrl).DefaultCellStyle.ForeColor = SystemPens.GrayText.Color;

                                for (int ri = 0; ri < ((DataGridView)ctrl).Rows.Count; ri++)
                                {
                                    byte clrR = ((DataGridView)ctrl)[0, ri].Style.BackColor.R;
                                    byte clrG = ((DataGridView)ctrl)[0, ri].Style.BackColor.G;
                                    byte clrB = ((DataGridView)ctrl)[0, ri].Style.BackColor.B;

                                    // Weighted brightness, e.g. pure red (255,0,0) gives 0.298912
                                    // × 255 ≈ 76.2, truncated to 76, so the swatch becomes
                                    // (76,76,76). White stays 255 because the three weights add up
                                    // to about 1.
                                    int clrGray = (int)(0.298912 * clrR + 0.586611 * clrG + 0.114478 * clrB);
                                    ((DataGridView)ctrl)[0, ri].Style.BackColor = Color.FromArgb(clrGray, clrGray, clrGray);
                                    ((DataGridView)ctrl)[0, ri].Style.SelectionBackColor = ((DataGridView)ctrl)[0, ri].Style.BackColor;
                                    ((DataGridView)ctrl)[0, ri].Style.SelectionForeColor = ((DataGridView)ctrl)[0, ri].Style.ForeColor;
                                }
                            }
                            else
                            {
                                if (chk.Checked)
                                {
                                    // 使用可能の場合は標準に
                                    ((DataGridView)ctrl).DefaultCellStyle.BackColor = SystemColors.Window;
                                    ((DataGridView)ctrl).DefaultCellStyle.ForeColor = Color.Black;

                                    // When turned on again, each swatch is restored from the row
                                    // tag. The selection colors are copied from the cell colors so
                                    // a selected row still shows its swatch.
                                    for (int ri = 0; ri < ((DataGridView)ctrl).Rows.Count; ri++)
                                    {
                                        ((DataGridView)ctrl)[0, ri].Style.BackColor = ((DataGridViewTextBoxColumn_Tag)((DataGridView)ctrl).Rows[ri].Tag).clrReservedWords;
                                        ((DataGridView)ctrl)[0, ri].Style.SelectionBackColor = ((DataGridView)ctrl)[0, ri].Style.BackColor;
                                        ((DataGridView)ctrl)[0, ri].Style.SelectionForeColor = ((DataGridView)ctrl)[0, ri].Style.ForeColor;
                                    }
                                }
                            }
                        }
                    }
                }

                // プレビュー用テキストエディタのハイライト設定
                ChangeColor();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_dgvSetting_RowEnter
        /// <summary>
        /// QueryEditor_dgvSetting -RowEnterイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_dgvSetting_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;
            // Any grid error is logged. For example, a RowIndex outside the grid's rows makes the
            // indexer throw before any button or panel state changes.
            try
            {
                // システム定義の場合は予約語を初期化ボタンを表示
                if (((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[e.RowIndex].Tag).boolReservedWordsInput
                    && QueryEditor_dgvSetting[2, e.RowIndex].Value.ToString() == "System")
                {
                    QueryEditor_btnInitialization.Enabled = true;
                }
                else
                {
                    QueryEditor_btnInitialization.Enabled = false;
                }

                // ユーザー定義の場合は予約語を削除ボタンを表示
                if (QueryEditor_dgvSetting[2, e.RowIndex].Value.ToString() == "User")
                {
                    QueryEditor_btnUserSettingDel.Enabled = true;
                }
                else
                {
                    QueryEditor_btnUserSettingDel.Enabled = false;
                }

                // 予約語入力用テキストボックスのコントロールを設定する
                TextBox txt = ((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[e.RowIndex].Tag).txtReservedWords;

                // 予約語入力欄使用チェック
                if (((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[e.RowIndex].Tag).boolReservedWordsInput)
                {
                    // The box is enabled or disabled from the tag's input flag. A disabled box
                    // still shows its words.
                    txt.Enabled = true;
                }
                else
                {
                    txt.Enabled = false;
                }

                // パネルのクリア
                QueryEditor_pnlDispArea.Controls.Clear();
                // パネルに対象アイテムを登録する
                QueryEditor_pnlDispArea.Controls.Add(txt);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_dgvSetting_CellDoubleClick
        /// <summary>
        /// QueryEditor_dgvSetting -CellDoubleClickイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_dgvSetting_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            // Only the color swatch column reacts to a double click.
            try
            {
                // 色列以外の場合は処理を行わない
                if (e.ColumnIndex != 0)
                    return;

                // オプション情報格納処理
                OPTION_INFO.OPTION_INFO_QUERY_EDITOR opQE = option_Info.Option_Info_QueryEditor;

                // プレビューエリアをクリックした際の処理
                using (ColorDialog cd = new ColorDialog())
                {
                    // The dialog opens on the cell's current color. Cancelling returns with the
                    // cell, tag and highlighter untouched.
                    cd.Color = QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.BackColor;
                    if (cd.ShowDialog(this) != DialogResult.OK) return;
                    QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.BackColor = cd.Color;
                    // Setting the selection colors to the cell colors keeps the swatch visible
                    // while its row is selected.
                    QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.BackColor;
                    QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = QueryEditor_dgvSetting[e.ColumnIndex, e.RowIndex].Style.ForeColor;
                    DataGridViewTextBoxColumn_Tag tagData = (DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[e.RowIndex].Tag;
                    // The new color is also written into the row tag. GetOptionData saves the
                    // color from the tag, and the use-setting handler restores swatches from it.
                    tagData.clrReservedWords = cd.Color;
                    QueryEditor_dgvSetting.Rows[e.RowIndex].Tag = tagData;
                    // ChangeColor is rerun so the preview shows the row's new color.
                    ChangeColor();
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_chk_CheckedChangedイベント
        /// <summary>
        /// QueryEditor_chk共通 -CheckedChangedイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_chk_CheckedChanged(object sender, EventArgs e)
        {
            // Returns during initialization so that checkbox states set in code do not change the
            // preview.
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            CheckBox chk = (CheckBox)sender;
            try
            {
                // The sender is matched by control name to one preview display property. A
                // checkbox that matches none of them only triggers the refresh below.
                if (chk.Name.Equals(QueryEditor_chkRowNumber.Name))
                {
                    // 行番号のチェック
                    QueryEditor_edtPreview.ShowsLineNumber = chk.Checked;
                }
                else if (chk.Name.Equals(QueryEditor_chkRuler.Name))
                {
                    // ルーラー表示のチェック
                    QueryEditor_edtPreview.ShowsHRuler = chk.Checked;
                }
                else if (chk.Name.Equals(QueryEditor_chkSpaceHan.Name))
                {
                    // 空白(半角)表示のチェック
                    QueryEditor_edtPreview.DrawsSpace = chk.Checked;
                }
                else if (chk.Name.Equals(QueryEditor_chkSpaceZen.Name))
                {
                    // 空白(全角)表示のチェック
                    QueryEditor_edtPreview.DrawsFullWidthSpace = chk.Checked;
                }
                else if (chk.Name.Equals(QueryEditor_chkTabDisp.Name))
                {
                    // タブのチェック
                    QueryEditor_edtPreview.DrawsTab = chk.Checked;
                }
                else if (chk.Name.Equals(QueryEditor_chkEofDisp.Name))
                {
                    // EOFのチェック
                    QueryEditor_edtPreview.DrawsEofMark = chk.Checked;
                }
                QueryEditor_edtPreview.Refresh();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_rdoNewLineCd_CheckedChanged
        /// <summary>
        /// QueryEditor_rdoNewLineCd -CheckedChangedイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_rdoNewLineCd_CheckedChanged(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // The line-ending mode is read from the radios rather than from the sender. It
                // therefore ends up the same whether the event fired for the radio losing its
                // check or the one gaining it. If none is checked, the preview keeps its previous
                // mode.
                if (QueryEditor_rdoNewLineCdCrLf.Checked)
                {
                    // CR+LF
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CRLF;
                }
                else if (QueryEditor_rdoNewLineCdCr.Checked)
                {
                    // CR
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CR;
                }
                else if (QueryEditor_rdoNewLineCdLf.Checked)
                {
                    // LF
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.LF;
                }

                // 現在表示しているテキストを変換し、テキストボックスに設定
                QueryEditor_edtPreview.Text = ConvertNewLineCode(QueryEditor_edtPreview.Text, QueryEditor_edtPreview.EndOfLineCode);

                QueryEditor_edtPreview.Refresh();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_ddlFontName_SelectedIndexChanged
        /// <summary>
        /// ddlFontName -SelectChangedイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_ddlFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // Both the name and the size handler call SetFont, so either change is applied to
                // the preview the same way.
                SetFont();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_ddlFontSize_ValueChanged
        /// <summary>
        /// ddlFontSize -ValueChanged-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_ddlFontSize_ValueChanged(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // A size change goes through the same SetFont call as a name change.
                SetFont();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_nudTabNum_ValueChanged
        /// <summary>
        /// nudTabNum -ValueChanged-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_nudTabNum_ValueChanged(object sender, EventArgs e)
        {
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            NumericUpDown nud = (NumericUpDown)sender;
            try
            {
                // The tab width follows the up-down directly, truncated to an int. The up-down is
                // enabled only while the custom-width radio is the last one selected.
                QueryEditor_edtPreview.TabWidth = (int)nud.Value;
                QueryEditor_edtPreview.Refresh();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_lblBackColor_Click
        /// <summary>
        /// lblBackColor -Clickイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_lblBackColor_Click(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // A click on the swatch label is passed to the matching button.
                // Button.PerformClick raises Click only while the button can be selected, so a
                // disabled or hidden button ignores it.
                QueryEditor_btnBackColor.Focus();
                QueryEditor_btnBackColor.PerformClick();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region QueryEditor_lblForeColor_Click
        /// <summary>
        /// lblForeColor -Clickイベント-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryEditor_lblForeColor_Click(object sender, EventArgs e)
        {
            // 初期化処理を行っている場合は、処理を行わない
            if (NtCom.NtConst.SystemValue.InitProcFlg) return;

            try
            {
                // Clicking the text-color swatch runs the text-color button's handler in the same
                // way.
                QueryEditor_btnForeColor.Focus();
                QueryEditor_btnForeColor.PerformClick();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}

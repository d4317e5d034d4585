/*
 * Handles the option form's query-editor settings: the reserved-word grid QueryEditor_dgvSetting,
 * two preview editors, and the .sql file association in the Windows registry. Each grid row
 * carries a DataGridViewTextBoxColumn_Tag holding its own word-list TextBox and color, and the
 * grid handlers change rows, colors or word lists and then call ChangeColor.
 * SetQueryEditor_edtPreview pushes the check boxes, font, colors, tab width and line-end choice
 * into QueryEditor_edtPreview. SetSQLIndent_edtPreview then copies those display settings into
 * SQLIndent_edtPreview, so the query preview must be brought up to date first. The SQLIndent
 * handlers write the shared sqlFormatRule field and rebuild the formatted preview, which recreates
 * the sqlFormat field. Most handlers return at once while SystemValue.InitProcFlg is true, and
 * exceptions inside each try block are logged through NtLog and not rethrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using System.Drawing;
using System.Drawing.Text;
using NtCom.NtConst;
using NtCom.NtModule;
using NtCom.NtControl;
using NtCom.NtControl.NtEditor;



namespace SPD
{
    public partial class frmOption : Form
    {
        /// <summary>
        /// Appends a user-defined reserved-word row. Column 0 is the color swatch, column 1 the
        /// name and column 2 the definition kind ("User" here, "System" for built-in rows). It also
        /// builds the row's tag, which carries a dedicated multi-line TextBox for the word list and
        /// the row's highlight color.
        /// </summary>
        private void QueryEditor_btnUserSetting_Click(object sender, EventArgs e)
        {
            // While the form is still initializing (InitProcFlg true), control events are ignored
            // so that filling the controls does not trigger handler logic; the same guard opens
            // most handlers below.
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                QueryEditor_dgvSetting.Rows.Add();

                // The code treats the last row (Rows.Count - 1) as the row just added; new user
                // rows start with a black swatch, the same color that the color reset gives any
                // row past index 4.
                QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.Rows.Count - 1].Style.BackColor = Color.Black;
                // Selection colors are copied from the normal colors so a selected swatch still
                // shows its real color instead of the grid's highlight.
                QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.Rows.Count - 1].Style.SelectionBackColor = QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.Rows.Count - 1].Style.BackColor;
                QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.Rows.Count - 1].Style.SelectionForeColor = QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.Rows.Count - 1].Style.ForeColor;
                // The name cell is the only one this method sets ReadOnly false on, so a user
                // row's name can be typed in, while the columns themselves are created read-only.
                QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.Rows.Count - 1].ReadOnly = false;
                QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.Rows.Count - 1].Value = string.Empty;
                QueryEditor_dgvSetting[2, QueryEditor_dgvSetting.Rows.Count - 1].Value = "User";

                // Each row owns its own TextBox instance; it is wired to the shared
                // txtReservedWords_KeyDown and txtReservedWords_Leave handlers but is not added to
                // any container in this method.
                DataGridViewTextBoxColumn_Tag tagData = new DataGridViewTextBoxColumn_Tag();
                tagData.txtReservedWords = new TextBox();

                tagData.txtReservedWords.KeyDown += new KeyEventHandler(txtReservedWords_KeyDown);
                tagData.txtReservedWords.Leave += new EventHandler(txtReservedWords_Leave);
                tagData.txtReservedWords.Multiline = true;
                tagData.txtReservedWords.ScrollBars = ScrollBars.Both;
                tagData.txtReservedWords.WordWrap = false;
                tagData.txtReservedWords.Dock = DockStyle.Fill;
                tagData.txtReservedWords.TabIndex = 3;
                tagData.clrReservedWords = Color.Black;

                tagData.boolReservedWordsInput = true;
                // The tag must be attached before the cell is selected, since selection can lead
                // other handlers to read the row's tag.
                QueryEditor_dgvSetting.Rows[QueryEditor_dgvSetting.Rows.Count - 1].Tag = tagData;

                QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.Rows.Count - 1].Selected = true;
                QueryEditor_dgvSetting.Focus();
            }
            catch (Exception ex)
            {
                // Failures are only logged with the class and method name; the handler returns
                // normally and the user sees no message.
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }

            return;
        }

        /// <summary>
        /// Deletes the selected row after confirmation, refusing rows whose column 2 reads
        /// "System". The row is taken from SelectedCells[0], so with no selection or a null cell
        /// value the indexer or ToString throws and the exception is only logged.
        /// MessageBoxDefaultButton.Button2 makes "No" the default answer.
        /// </summary>
        private void QueryEditor_btnUserSettingDel_Click(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                if (QueryEditor_dgvSetting[2, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Value.ToString() != "System")
                {
                    if (MessageBox.Show("データ削除を行います。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        QueryEditor_dgvSetting.Rows.RemoveAt(QueryEditor_dgvSetting.SelectedCells[0].RowIndex);

                        // Colors are recomputed after removal because the set of rows and their
                        // word lists has changed.
                        ChangeColor();
                    }
                }
                else
                {
                    MessageBox.Show("System定義のため削除できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }

            return;
        }

        /// <summary>
        /// Resets the selected row's word list to the built-in list after confirmation. The row
        /// name, if not empty, is wrapped in 【】 inside the prompt; an empty name gives a prompt
        /// without it.
        /// </summary>
        private void QueryEditor_btnInitialization_Click(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            string strN = string.Empty;

            try
            {

                if (QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Value.ToString() != string.Empty)
                {
                    strN = "【" + QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Value + "】";
                }

                if (MessageBox.Show("選択行" + strN + "の予約語設定を初期化します。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The row's tag TextBox holds the word list that gets overwritten.
                TextBox txtRW = ((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Tag).txtReservedWords;
                StringBuilder sb = new StringBuilder();

                // Built-in lists are matched by row position: row 0 uses strInstructionArray, row
                // 1 strUnitingArray and row 2 strFunctionArray. Each word goes on its own line
                // with a trailing line break, so a two-word array gives "A\r\nB\r\n" on Windows.
                // Any other row leaves the text unchanged, though ChangeColor still runs.
                switch (QueryEditor_dgvSetting.SelectedCells[0].RowIndex)
                {
                    case 0:
                        foreach (string s in SystemValue.strInstructionArray)
                        {
                            sb.AppendLine(s);
                        }

                        txtRW.Text = sb.ToString();

                        break;

                    case 1:
                        foreach (string s in SystemValue.strUnitingArray)
                        {
                            sb.AppendLine(s);
                        }

                        txtRW.Text = sb.ToString();

                        break;

                    case 2:
                        foreach (string s in SystemValue.strFunctionArray)
                        {
                            sb.AppendLine(s);
                        }

                        txtRW.Text = sb.ToString();

                        break;
                }

                ChangeColor();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }

            return;
        }

        /// <summary>
        /// Resets the selected row's highlight color after confirmation. Rows 0 to 4 get fixed
        /// defaults (Blue, Gray, Fuchsia, Green, Red); any later row gets Black, the color a new
        /// user row starts with.
        /// </summary>
        private void QueryEditor_btnClrInitialization_Click(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            Color clrC = new Color();
            string strN = string.Empty;

            try
            {

                if (QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Value.ToString() != string.Empty)
                {
                    strN = "【" + QueryEditor_dgvSetting[1, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Value + "】";
                }

                if (MessageBox.Show("選択行" + strN + "の予約語色を初期化します。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                TextBox txtRW = ((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Tag).txtReservedWords;
                StringBuilder sb = new StringBuilder();

                // As with the word lists, defaults depend on row position, which is why the grid's
                // columns are created not sortable.
                switch (QueryEditor_dgvSetting.SelectedCells[0].RowIndex)
                {
                    case 0:
                        QueryEditor_dgvSetting[0, 0].Style.BackColor = Color.Blue;
                        QueryEditor_dgvSetting[0, 0].Style.SelectionBackColor = QueryEditor_dgvSetting[0, 0].Style.BackColor;
                        QueryEditor_dgvSetting[0, 0].Style.SelectionForeColor = QueryEditor_dgvSetting[0, 0].Style.ForeColor;
                        clrC = Color.Blue;
                        break;

                    case 1:
                        QueryEditor_dgvSetting[0, 1].Style.BackColor = Color.Gray;
                        QueryEditor_dgvSetting[0, 1].Style.SelectionBackColor = QueryEditor_dgvSetting[0, 1].Style.BackColor;
                        QueryEditor_dgvSetting[0, 1].Style.SelectionForeColor = QueryEditor_dgvSetting[0, 1].Style.ForeColor;
                        clrC = Color.Gray;
                        break;

                    case 2:
                        QueryEditor_dgvSetting[0, 2].Style.BackColor = Color.Fuchsia;
                        QueryEditor_dgvSetting[0, 2].Style.SelectionBackColor = QueryEditor_dgvSetting[0, 2].Style.BackColor;
                        QueryEditor_dgvSetting[0, 2].Style.SelectionForeColor = QueryEditor_dgvSetting[0, 2].Style.ForeColor;
                        clrC = Color.Fuchsia;
                        break;

                    case 3:
                        QueryEditor_dgvSetting[0, 3].Style.BackColor = Color.Green;
                        QueryEditor_dgvSetting[0, 3].Style.SelectionBackColor = QueryEditor_dgvSetting[0, 3].Style.BackColor;
                        QueryEditor_dgvSetting[0, 3].Style.SelectionForeColor = QueryEditor_dgvSetting[0, 3].Style.ForeColor;
                        clrC = Color.Green;
                        break;

                    case 4:
                        QueryEditor_dgvSetting[0, 4].Style.BackColor = Color.Red;
                        QueryEditor_dgvSetting[0, 4].Style.SelectionBackColor = QueryEditor_dgvSetting[0, 4].Style.BackColor;
                        QueryEditor_dgvSetting[0, 4].Style.SelectionForeColor = QueryEditor_dgvSetting[0, 4].Style.ForeColor;
                        clrC = Color.Red;
                        break;

                    default:
                        QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Style.BackColor = Color.Black;
                        QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Style.SelectionBackColor = QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Style.BackColor;
                        QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Style.SelectionForeColor = QueryEditor_dgvSetting[0, QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Style.ForeColor;
                        clrC = Color.Black;
                        break;
                }

                // The chosen color is stored in the tag as well as in the cell style. Writing the
                // tag back to the row keeps the change whether the tag type is a class or a
                // struct.
                DataGridViewTextBoxColumn_Tag tagData = ((DataGridViewTextBoxColumn_Tag)QueryEditor_dgvSetting.Rows[QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Tag);
                tagData.clrReservedWords = clrC;
                QueryEditor_dgvSetting.Rows[QueryEditor_dgvSetting.SelectedCells[0].RowIndex].Tag = tagData;


                ChangeColor();

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }

            return;
        }

        /// <summary>
        /// Creates the grid's three columns in index order: 0 color swatch (20 px), 1 name (115
        /// px), 2 definition kind (60 px). Other methods address cells by these numeric indices, so
        /// reordering the Add calls would break them. Sorting is disabled because the default word
        /// lists and colors are chosen by row position.
        /// </summary>
        private void CreateDataGridColumn()
        {
            try
            {
                DataGridViewTextBoxColumn dgvTxtColumn_1 = new DataGridViewTextBoxColumn();
                dgvTxtColumn_1.Name = "色";
                dgvTxtColumn_1.Width = 20;
                dgvTxtColumn_1.ReadOnly = true;
                dgvTxtColumn_1.SortMode = DataGridViewColumnSortMode.NotSortable;
                QueryEditor_dgvSetting.Columns.Add(dgvTxtColumn_1);

                DataGridViewTextBoxColumn dgvTxtColumn_2 = new DataGridViewTextBoxColumn();
                dgvTxtColumn_2.Name = "名称";
                dgvTxtColumn_2.Width = 115;
                dgvTxtColumn_2.ReadOnly = true;
                dgvTxtColumn_2.SortMode = DataGridViewColumnSortMode.NotSortable;
                QueryEditor_dgvSetting.Columns.Add(dgvTxtColumn_2);

                DataGridViewTextBoxColumn dgvTxtColumn_3 = new DataGridViewTextBoxColumn();
                dgvTxtColumn_3.Name = "定義";
                dgvTxtColumn_3.Width = 60;
                dgvTxtColumn_3.ReadOnly = true;
                dgvTxtColumn_3.SortMode = DataGridViewColumnSortMode.NotSortable;
                QueryEditor_dgvSetting.Columns.Add(dgvTxtColumn_3);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);

            }

            return;
        }

        /// <summary>
        /// Applies the selected font name and size to the query preview, starting from a FontInfo
        /// built on the editor's current font so its other attributes carry over. Unlike most
        /// handlers here it has no InitProcFlg guard.
        /// </summary>
        private void SetFont()
        {
            try
            {
                FontInfo myFontInfo = new FontInfo(QueryEditor_edtPreview.Font);
                myFontInfo.Name = QueryEditor_ddlFontName.Text;
                // The cast truncates the spinner's decimal value, so 10.5 becomes size 10.
                myFontInfo.Size = (int)QueryEditor_ddlFontSize.Value;
                QueryEditor_edtPreview.FontInfo = myFontInfo;
                QueryEditor_edtPreview.Refresh();

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Rebuilds the query-editor preview from the form's controls, then fills it with sample
        /// SQL. Where no tab or line-end radio button is checked, the editor keeps its previous
        /// TabWidth or EndOfLineCode.
        /// </summary>
        private void SetQueryEditor_edtPreview()
        {
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                QueryEditor_edtPreview.ShowsLineNumber = QueryEditor_chkRowNumber.Checked;
                QueryEditor_edtPreview.ShowsHRuler = QueryEditor_chkRuler.Checked;
                QueryEditor_edtPreview.DrawsSpace = QueryEditor_chkSpaceHan.Checked;
                QueryEditor_edtPreview.DrawsFullWidthSpace = QueryEditor_chkSpaceZen.Checked;
                QueryEditor_edtPreview.DrawsTab = QueryEditor_chkTabDisp.Checked;
                QueryEditor_edtPreview.DrawsEofMark = QueryEditor_chkEofDisp.Checked;

                FontInfo myFontInfo = new FontInfo(QueryEditor_edtPreview.Font);
                myFontInfo.Name = QueryEditor_ddlFontName.Text;
                myFontInfo.Size = (int)QueryEditor_ddlFontSize.Value;
                QueryEditor_edtPreview.FontInfo = myFontInfo;

                // Both colors are read from the BackColor of their sample labels, which serve as
                // color swatches; ForeColor is not a slip here.
                QueryEditor_edtPreview.BackColor = QueryEditor_lblBackColor.BackColor;
                QueryEditor_edtPreview.ForeColor = QueryEditor_lblForeColor.BackColor;


                if (QueryEditor_rdoTabNum2.Checked)
                {
                    QueryEditor_edtPreview.TabWidth = 2;
                }
                else if (QueryEditor_rdoTabNum4.Checked)
                {
                    QueryEditor_edtPreview.TabWidth = 4;
                }
                else if (QueryEditor_rdoTabNum8.Checked)
                {
                    QueryEditor_edtPreview.TabWidth = 8;
                }
                else if (QueryEditor_rdoTabNumInput.Checked)
                {
                    // The custom width is the spinner value truncated to an int.
                    QueryEditor_edtPreview.TabWidth = (int)QueryEditor_nudTabNum.Value;
                }


                if (QueryEditor_rdoNewLineCdCrLf.Checked)
                {
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CrLf;

                }
                else if (QueryEditor_rdoNewLineCdCr.Checked)
                {
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.Cr;
                }
                else if (QueryEditor_rdoNewLineCdLf.Checked)
                {
                    QueryEditor_edtPreview.EndOfLineCode = NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.Lf;
                }

                // The sample has full-width spaces, half-width spaces and tabs on separate lines
                // so the DrawsSpace, DrawsFullWidthSpace and DrawsTab options show a visible
                // effect.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("/*表示サンプル*/");
                sb.AppendLine("SELECT T1.COL1");
                sb.AppendLine(",      'ABCDEFG'");
                sb.AppendLine(",      UPPER(T2.COL2)");
                sb.AppendLine("FROM TABLE1 AS T1");
                sb.AppendLine("LEFT JOIN TABLE2 AS T2");
                sb.AppendLine("ON T1.COL1 = T2.COL1");
                sb.AppendLine("");
                sb.AppendLine("　　　　--全角スペース");
                sb.AppendLine("        --半角スペース");
                sb.AppendLine("\t\t--タブ");



                // AppendLine adds Environment.NewLine (CRLF on Windows), so the text is converted
                // to the end-of-line code chosen above before it is shown; this step must come
                // after EndOfLineCode is set.
                QueryEditor_edtPreview.Text = ConvertNewLineCode(sb.ToString(), QueryEditor_edtPreview.EndOfLineCode);

                QueryEditor_edtPreview.Refresh();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;

        }

        /// <summary>
        /// Maps the comma-position choice onto sqlFormatRule: "before" means the comma starts the
        /// next line (NonEndOfLine), "after" puts it at line end (EndOfLine). If neither is checked
        /// the rule keeps its value, and the formatted preview is rebuilt either way.
        /// </summary>
        private void SQLIndent_rdoCommaPos_CheckedChanged(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                if (SQLIndent_rdoCommaPosBefore.Checked)
                {
                    sqlFormatRule.CommaEndOfLineType = CommaEndOfLineType.NonEndOfLine;
                }
                else if (SQLIndent_rdoCommaPosAfter.Checked)
                {
                    sqlFormatRule.CommaEndOfLineType = CommaEndOfLineType.EndOfLine;
                }

                SetSQLIndent_edtPreview();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Sets the indent string from the checked option and enables the width spinner only when
        /// the event's sender is the custom-spaces radio button, compared by Name. The sender's
        /// checked state is not checked.
        /// </summary>
        private void SQLIndent_rdoIndentString_CheckedChanged(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            // The cast runs outside the try block, so a sender that is not a RadioButton throws
            // out of the handler instead of being logged.
            RadioButton rdo = (RadioButton)sender;

            try
            {
                if (rdo.Name.Equals(SQLIndent_rdoIndentStringSpaceInput.Name))
                {
                    SQLIndent_nudIndentStringSpace.Enabled = true;
                }
                else
                {
                    SQLIndent_nudIndentStringSpace.Enabled = false;
                }

                if (SQLIndent_rdoIndentStringTab.Checked)
                {
                    sqlFormatRule.IndentString = "\t";
                }
                else if (SQLIndent_rdoIndentStringSpace4.Checked)
                {
                    sqlFormatRule.IndentString = "    ";
                }
                else if (SQLIndent_rdoIndentStringSpaceInput.Checked)
                {
                    // The custom indent is that many spaces, e.g. 3 gives "   "; 0 gives an empty
                    // indent string.
                    sqlFormatRule.IndentString = new string(' ', (int)SQLIndent_nudIndentStringSpace.Value);

                }

                SetSQLIndent_edtPreview();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Rebuilds the custom space indent whenever the spinner changes, e.g. 2 gives two spaces,
        /// and writes it straight into sqlFormatRule.IndentString before refreshing the preview.
        /// </summary>
        private void SQLIndent_nudIndentStringSpace_ValueChanged(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            NumericUpDown nud = (NumericUpDown)sender;

            try
            {
                sqlFormatRule.IndentString = new string(' ', (int)nud.Value);
                SetSQLIndent_edtPreview();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Chooses the case conversion applied to reserved words when formatting: none, capitalize
        /// first letter (TopUpper), upper or lower. With no option checked, the previous setting
        /// stays.
        /// </summary>
        private void SQLIndent_ReservedConvString_CheckedChanged(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                if (SQLIndent_ReservedConvStringNo.Checked)
                {
                    sqlFormatRule.ReservedConversion = ReservedConversion.NoConversion;
                }
                else if (SQLIndent_ReservedConvStringTopUpper.Checked)
                {
                    sqlFormatRule.ReservedConversion = ReservedConversion.TopUpper;
                }
                else if (SQLIndent_ReservedConvStringUpper.Checked)
                {
                    sqlFormatRule.ReservedConversion = ReservedConversion.Upper;
                }
                else if (SQLIndent_ReservedConvStringLower.Checked)
                {
                    sqlFormatRule.ReservedConversion = ReservedConversion.Lower;
                }

                SetSQLIndent_edtPreview();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Same mapping as for reserved words, but stored in NoKeywordConversion, which governs
        /// words that are not keywords; it reuses the ReservedConversion values.
        /// </summary>
        private void SQLIndent_NoReservedConvString_CheckedChanged(object sender, EventArgs e)
        {
            if (SystemValue.InitProcFlg == true) return;

            try
            {
                if (SQLIndent_NoReservedConvStringNo.Checked)
                {
                    sqlFormatRule.NoKeywordConversion = ReservedConversion.NoConversion;
                }
                else if (SQLIndent_NoReservedConvStringTopUpper.Checked)
                {
                    sqlFormatRule.NoKeywordConversion = ReservedConversion.TopUpper;
                }
                else if (SQLIndent_NoReservedConvStringUpper.Checked)
                {
                    sqlFormatRule.NoKeywordConversion = ReservedConversion.Upper;
                }
                else if (SQLIndent_NoReservedConvStringLower.Checked)
                {
                    sqlFormatRule.NoKeywordConversion = ReservedConversion.Lower;
                }

                SetSQLIndent_edtPreview();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Copies the query preview's display settings into the SQL-indent preview, then shows a
        /// sample query run through the current format rule. It has no InitProcFlg guard and relies
        /// on QueryEditor_edtPreview already holding up-to-date settings.
        /// </summary>
        private void SetSQLIndent_edtPreview()
        {
            try
            {
                SQLIndent_edtPreview.ShowsLineNumber = QueryEditor_edtPreview.ShowsLineNumber;
                SQLIndent_edtPreview.ShowsHRuler = QueryEditor_edtPreview.ShowsHRuler;
                SQLIndent_edtPreview.DrawsSpace = QueryEditor_edtPreview.DrawsSpace;
                SQLIndent_edtPreview.DrawsFullWidthSpace = QueryEditor_edtPreview.DrawsFullWidthSpace;
                SQLIndent_edtPreview.DrawsTab = QueryEditor_edtPreview.DrawsTab;
                SQLIndent_edtPreview.DrawsEofMark = QueryEditor_edtPreview.DrawsEofMark;

                SQLIndent_edtPreview.FontInfo = QueryEditor_edtPreview.FontInfo;

                SQLIndent_edtPreview.BackColor = QueryEditor_edtPreview.BackColor;
                SQLIndent_edtPreview.ForeColor = QueryEditor_edtPreview.ForeColor;

                SQLIndent_edtPreview.TabWidth = QueryEditor_edtPreview.TabWidth;

                // The highlighter is detached while the color scheme is assigned and reattached
                // after; keep these three steps together in this order.
                SQLIndent_edtPreview.Highlighter = null;
                SQLIndent_edtPreview.ColorScheme = QueryEditor_edtPreview.ColorScheme;
                SQLIndent_edtPreview.Highlighter = QueryEditor_edtPreview.Highlighter;

                SQLIndent_edtPreview.EndOfLineCode = QueryEditor_edtPreview.EndOfLineCode;

                StringBuilder sb = new StringBuilder();

                sb.AppendLine("/*--- クエリ整形前 ---");
                sb.AppendLine("SELECT T1.COL1,'ABCDEFG',UPPER(T2.COL2)");
                sb.AppendLine("FROM TABLE1 AS T1");
                sb.AppendLine("LEFT JOIN TABLE2 AS T2 ON T1.COL1 = T2.COL1");
                sb.AppendLine("");
                sb.AppendLine("  --- クエリ整形後 ---*/");

                sb.AppendLine("SELECT T1.COL1,'ABCDEFG',UPPER(T2.COL2) FROM TABLE1 AS T1 LEFT JOIN TABLE2 AS T2 ON T1.COL1 = T2.COL1");

                SQLIndent_edtPreview.Text = sb.ToString();

                // The editor's line-end enum is translated into the formatter's own EndOfLineCode
                // so formatted output uses the same line breaks as the editor; any other value
                // leaves sqlFormatRule's previous setting.
                switch (SQLIndent_edtPreview.EndOfLineCode)
                {
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.CrLf:
                        sqlFormatRule.EndOfLineCode = EndOfLineCode.CrLf;
                        break;
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.Cr:
                        sqlFormatRule.EndOfLineCode = EndOfLineCode.Cr;
                        break;
                    case NtCom.NtControl.NtEditor.Document.EnumEndOfLineCode.Lf:
                        sqlFormatRule.EndOfLineCode = EndOfLineCode.Lf;
                        break;
                }

                // A new SqlFormat is built on every refresh, so the sqlFormat field always
                // reflects the latest rule and query-editor options.
                sqlFormat = new SqlFormat(sqlFormatRule, option_Info.Option_Info_QueryEditor);

                // The text just assigned is read back from the editor and replaced with the
                // formatter's output.
                SQLIndent_edtPreview.Text = sqlFormat.Format(SQLIndent_edtPreview.Text, null, null);

                SQLIndent_edtPreview.Refresh();

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Both buttons act on ".sql"; the prompts in the methods they call name that extension
        /// directly.
        /// </summary>
        private void btnFileExtensionSet_Click(object sender, EventArgs e)
        {
            try
            {
                FileExtensionSet(".sql");
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        private void btnFileExtensionCls_Click(object sender, EventArgs e)
        {
            try
            {
                FileExtensionCls(".sql");
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Registers the application as the opener for strExtension under HKEY_CLASSES_ROOT. The
        /// extension key points to a ProgID named after Application.ProductName, which holds a
        /// friendly name, an "open" verb with menu text and command line, and a default icon. The
        /// change is written at once and is not undone if the options dialog is later cancelled.
        /// </summary>
        private void FileExtensionSet(string strExtension)
        {
            try
            {
                if (MessageBox.Show("拡張子【.sql】の関連付けを行います。\r\nよろしいですか？\r\n\r\n※この機能は即時実行されます。\r\nキャンセルをしても取り消しが行われません。", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }


                // The executable path and %1 are both quoted so paths containing spaces survive.
                // The shell replaces %1 with the opened file, e.g. an executable at
                // C:\Apps\SPD.exe gives "C:\Apps\SPD.exe" "%1".
                string command = "\"" + Application.ExecutablePath + "\" \"%1\"";

                string strOpenName = Application.ProductName;
                // SQLite Perform for Developer
                string strFriendly = "SQLite Perform for Developer";
                // open
                string strAction = "open";
                // SQLite Perform for Developerで開く(&O)
                string strNameAction = "SQLite Perform for Developerで開く(&O)";
                // アイコンはアプリケーションのものを取る
                string filePath = Application.ExecutablePath;
                // アイコンのインデックス（DefaultIcon参照）
                int iconNo = 1;


                // The extension key's default value names the ProgID; FileExtensionCls deletes
                // this same ProgID name.
                Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strExtension);
                rKey.SetValue("", strOpenName);
                rKey.Close();

                Microsoft.Win32.RegistryKey rkApp = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strOpenName);
                rkApp.SetValue("", strFriendly);
                // rkApp is reassigned to each child key as it is created; each parent key is
                // closed once its child is made, and the last one, command, below.
                Microsoft.Win32.RegistryKey rkParent = rkApp;
                rkApp = rkApp.CreateSubKey(@"shell\" + strAction);
                rkParent.Close();

                rkApp.SetValue("", strNameAction);
                rkParent = rkApp;
                rkApp = rkApp.CreateSubKey("command");
                rkParent.Close();

                rkApp.SetValue("", command);
                rkApp.Close();


                // The icon value takes the form "path,index", here the executable with index 1.
                Microsoft.Win32.RegistryKey rkIcon = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strOpenName + @"\DefaultIcon");

                // アイコンを設定
                rkIcon.SetValue("", filePath + "," + iconNo.ToString());
                rkIcon.Close();


                // If any registry call throws, for example for lack of access rights, this message
                // is skipped and keys already written are left in place.
                MessageBox.Show("拡張子の関連付けが完了しました。", "関連付け", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }

        /// <summary>
        /// Deletes both the extension key and the product's ProgID tree. A key that is already
        /// missing is passed over, so the other is still deleted.
        /// </summary>
        private void FileExtensionCls(string strExtension)
        {
            try
            {
                if (MessageBox.Show("拡張子【.sql】の関連付けの解除を行います。\r\nよろしいですか？\r\n\r\n※この機能は即時実行されます。\r\nキャンセルをしても取り消しが行われません。", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The ProgID name must match the one FileExtensionSet wrote, which is why both
                // read Application.ProductName.
                string strOpenName = Application.ProductName;

                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strExtension, false);
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strOpenName, false);


                // The completion message is shown even when neither key existed.
                MessageBox.Show("拡張子の関連付けの解除が完了しました。", "関連付け", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return;
        }
    }
}

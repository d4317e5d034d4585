/*
 * Declares the option dialog's controls as private fields and releases its component container
 * when the form is disposed. The field names group the controls by option category through
 * prefixes such as QueryEditor_, TableData_, TableDesign_, SQLResult_, QueryExecute_ and
 * SQLIndent_. Each category also has a matching grpOptControl_ group box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NtCom.NtControl.NtEditor;

namespace SPD
{
    /// <summary>
    /// オプション画面
    /// </summary>
    public partial class frmOption : Form
    {
        /// <summary>
        /// The two dialog buttons that close the form, one to accept and one to cancel.
        /// </summary>
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// The option categories are listed in this tree view, while each category's settings sit
        /// in its own grpOptControl_ group box.
        /// </summary>
        private TreeView tvOption;
        /// <summary>
        /// One grpOptControl_ group box per category; the suffix after the underscore matches the
        /// prefix used by that category's controls.
        /// </summary>
        private GroupBox grpOptControl_TableData;
        private GroupBox grpOptControl_QueryEditor;
        private GroupBox groupColor;
        private Label QueryEditor_lblForeColor;
        private Label QueryEditor_lblBackColor;
        private Button QueryEditor_btnForeColor;
        private Button QueryEditor_btnBackColor;
        private GroupBox groupFont;
        private Label label2;
        private Label label3;
        private NumericUpDown QueryEditor_ddlFontSize;
        private ComboBox QueryEditor_ddlFontName;
        private GroupBox groupAll;
        /// <summary>
        /// These check boxes switch individual display features of the query editor on or off, such
        /// as tabs, end of file, row numbers, ruler and half-width and full-width spaces.
        /// </summary>
        private CheckBox QueryEditor_chkTabDisp;
        private CheckBox QueryEditor_chkEofDisp;
        private CheckBox QueryEditor_chkRowNumber;
        private CheckBox QueryEditor_chkRuler;
        private CheckBox QueryEditor_chkSpaceHan;
        private GroupBox groupBox1;
        /// <summary>
        /// The fixed tab widths 2, 4 and 8 plus an input choice that sits beside the numeric box
        /// below it.
        /// </summary>
        private RadioButton QueryEditor_rdoTabNumInput;
        private RadioButton QueryEditor_rdoTabNum8;
        private RadioButton QueryEditor_rdoTabNum4;
        private RadioButton QueryEditor_rdoTabNum2;
        private NumericUpDown QueryEditor_nudTabNum;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// An editor control used as a preview for the query editor settings, next to a grid of
        /// settings.
        /// </summary>
        private NtEditorControl QueryEditor_edtPreview;
        private DataGridView QueryEditor_dgvSetting;
        private GroupBox DataGrid_groupFont;
        private Label label5;
        private Label label6;
        private NumericUpDown TableData_ddlFontSize;
        private ComboBox TableData_ddlFontName;
        private GroupBox DataGrid_groupForcus;
        private CheckBox TableData_chkEnterRightMove;
        private Label label1;
        private GroupBox grpOptControl_TableDesign;
        private GroupBox TableDesign_groupForcus;
        private Label label4;
        private CheckBox TableDesign_chkEnterRightMove;
        private GroupBox TableDesign_groupFont;
        private Label label7;
        private Label label8;
        private NumericUpDown TableDesign_ddlFontSize;
        private ComboBox TableDesign_ddlFontName;
        /// <summary>
        /// The controls from here to the two user-setting buttons handle reserved-word settings and
        /// their reset.
        /// </summary>
        private CheckBox QueryEditor_chkUseSetting;
        private Button QueryEditor_btnInitialization;
        private GroupBox grpReservedWordSetting;
        private Button QueryEditor_btnUserSettingDel;
        private Button QueryEditor_btnUserSetting;
        private GroupBox grpOptControl_SQLResult;
        private TabControl tabSQLResult;
        private TabPage tpDataGrid;
        private GroupBox groupBox4;
        private Label label9;
        private CheckBox SQLResult_Result_chkEnterRightMove;
        private GroupBox groupBox5;
        private Label label10;
        private Label label11;
        private NumericUpDown SQLResult_Result_ddlFontSize;
        private ComboBox SQLResult_Result_ddlFontName;
        private TabPage tpMessage;
        private GroupBox groupBox3;
        private Label label12;
        private Label label13;
        private NumericUpDown SQLResult_Message_ddlFontSize;
        private ComboBox SQLResult_Message_ddlFontName;
        private Panel QueryEditor_pnlDispArea;
        private CheckBox QueryEditor_chkSpaceZen;
        private GroupBox grpOptControl_QueryExecute;
        private GroupBox groupBox6;
        private Label label14;
        private CheckBox QueryExecute_chkSessionConnect;
        private GroupBox DataGrid_groupConfirmationMessage;
        private CheckBox TableData_chkAutoIncrement;
        private GroupBox grpOptControl_SQLIndent;
        private GroupBox groupBox2;
        /// <summary>
        /// Comma position in formatted SQL: either before or after an item.
        /// </summary>
        private RadioButton SQLIndent_rdoCommaPosAfter;
        private RadioButton SQLIndent_rdoCommaPosBefore;
        private GroupBox groupBox8;
        private NumericUpDown SQLIndent_nudIndentStringSpace;
        private RadioButton SQLIndent_rdoIndentStringSpaceInput;
        private RadioButton SQLIndent_rdoIndentStringSpace4;
        private RadioButton SQLIndent_rdoIndentStringTab;
        private GroupBox groupBox9;
        /// <summary>
        /// Case conversion for reserved words (lower, upper, first letter upper, or none); the
        /// NoReserved set below offers the same four choices for other words.
        /// </summary>
        private RadioButton SQLIndent_ReservedConvStringLower;
        private RadioButton SQLIndent_ReservedConvStringUpper;
        private RadioButton SQLIndent_ReservedConvStringTopUpper;
        private RadioButton SQLIndent_ReservedConvStringNo;
        private GroupBox groupBox10;
        private RadioButton SQLIndent_NoReservedConvStringLower;
        private RadioButton SQLIndent_NoReservedConvStringUpper;
        private RadioButton SQLIndent_NoReservedConvStringTopUpper;
        private RadioButton SQLIndent_NoReservedConvStringNo;
        private NtEditorControl SQLIndent_edtPreview;
        private GroupBox groupBox11;
        /// <summary>
        /// Newline code choice for the query editor: LF, CR or CRLF.
        /// </summary>
        private RadioButton QueryEditor_rdoNewLineCdLf;
        private RadioButton QueryEditor_rdoNewLineCdCr;
        private RadioButton QueryEditor_rdoNewLineCdCrLf;
        private Button QueryEditor_btnClrInitialization;
        /// <summary>
        /// File extension settings, with one button to set and one to clear.
        /// </summary>
        private GroupBox grpOptControl_FileExtension;
        private Button btnFileExtensionCls;
        private Button btnFileExtensionSet;

        /// <summary>
        /// Called by the base Dispose() with true, or from finalization with false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, and only if the
            // container was ever created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form call must still run in both cases so the window and its child controls
            // are released.
            base.Dispose(disposing);
        }
    }
}

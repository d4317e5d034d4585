/*
 * Declares a per-column tag that pairs a reserved-words text box with a colour and an input flag.
 */
using System.Drawing;
using System.Windows.Forms;
using NtCom;

namespace SPD
{
    public partial class frmOption : Form
    {
        private struct DataGridViewTextBoxColumn_Tag
        {
            public TextBox txtReservedWords;
            public Color clrReservedWords;
            public bool boolReservedWordsInput;
        }
    }
}

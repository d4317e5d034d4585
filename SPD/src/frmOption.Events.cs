/*
 * Event handling for an options dialog in which a tree picks which settings page, a GroupBox, is
 * shown to the right of it. Load computes one shared page position and size. Shown fills the
 * controls from Option_Info, builds the SQL format rule, hides every page and tags each tree node
 * with its page, so selecting a node hides all pages and shows the tagged one. OK checks the
 * reserved-word grid, calls GetOptionData and clears Cancel, while the Cancel button sets Cancel.
 * Apart from the constructor and Load, each method catches exceptions and writes them to the error
 * log instead of rethrowing.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NtCom.NtModule;
using static NtCom.NtModule.NtXML.XML_DATA;

#endregion

namespace SPD
{
    public partial class frmOption : Form
    {
        
        #region

        private IContainer components = null;
        /// <summary>
        /// Settings loaded into the controls on Shown; the special-option dialog can replace its
        /// Option_Info_Special part.
        /// </summary>
        private OPTION_INFO option_Info = new OPTION_INFO();
        /// <summary>
        /// Designed page position and size; Load replaces both with values measured from the tree
        /// and the Cancel button.
        /// </summary>
        private Point GroupBoxLocation = new Point(252, 12);
        private Size GroupBoxSize = new Size(555, 580);

        private readonly NtString ntString = new NtString();
        /// <summary>
        /// Starts false. Only the Cancel button sets it true, and only an OK that passes validation
        /// sets it false.
        /// </summary>
        private bool blnCancel;
        private NtCom.NtModule.SqlFormat sqlFormat = null;
        /// <summary>
        /// Replaced on Shown by a rule built from option_Info.
        /// </summary>
        private SqlFormatRule sqlFormatRule = new SqlFormatRule();

        #endregion

        #region

        [Description("オプション情報構造体")]
        public OPTION_INFO Option_Info
        {
            get { return option_Info; }

            set { option_Info = value; }
        }

        [Description("キャンセル")]
        public bool Cancel
        {
            get { return blnCancel; }

            set { blnCancel = value; }
        }

        #endregion

        public frmOption()
        {
            InitializeComponent();

            // Every installed font family name goes into the same array, which fills all five font
            // drop-downs. With no families installed, the lists stay empty.
            var ifc = new InstalledFontCollection();
            if (ifc.Families.Count() != 0)
            {
                var col = new string[ifc.Families.Count()];
                var i = 0;
                foreach (var f in ifc.Families)
                {
                    col[i] = f.Name;
                    i++;
                }
                QueryEditor_ddlFontName.Items.AddRange(col);
                TableData_ddlFontName.Items.AddRange(col);
                TableDesign_ddlFontName.Items.AddRange(col);
                SQLResult_Result_ddlFontName.Items.AddRange(col);
                SQLResult_Message_ddlFontName.Items.AddRange(col);
            }
            ifc.Dispose();
        }

        private void FormAnimationOpen()
        {
            try
            {
                // The fade runs only when the special animation setting converts to true;
                // otherwise the form appears at its current opacity.
                if (ntString.StringToBool(option_Info.Option_Info_Special.SpecialAnimation))
                {
                    // Eleven steps, from 0 to 1 in steps of 0.1. DoEvents lets the form repaint
                    // between steps.
                    for (double d = 0; d <= 100; d = d + 10)
                    {
                        Opacity = d/100;
                        Application.DoEvents();
                    }
                    // Guarantees the form ends fully opaque after the loop.
                    if (Opacity != 1)
                    {
                        Opacity = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void FormAnimationClose()
        {
            try
            {
                if (ntString.StringToBool(option_Info.Option_Info_Special.SpecialAnimation))
                {
                    // Ten steps from 0.99 down to 0.09, since d takes 99, 89, …, 9 and then -1
                    // ends the loop. The form never reaches 0; Close follows in the callers.
                    for (double d = 99; d >= 0; d = d - 10)
                    {
                        Opacity = d/100;
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void frmOption_Load(object sender, EventArgs e)
        {
            // Expands the first root node and all of its descendants.
            tvOption.Nodes[0].ExpandAll();
            // The pages fill the space right of the tree, which the form's font scaling may have
            // widened (at the designed scale this gives 252, 12 and 555 x 580).
            GroupBoxLocation = new Point(tvOption.Right + 6, tvOption.Top);
            GroupBoxSize = new Size(btnCancel.Right - 4 - GroupBoxLocation.X, tvOption.Height);
        }

        private void frmOption_Shown(object sender, EventArgs e)
        {
            try
            {
                // Controls are filled first and the fade runs last, so the form becomes visible
                // already populated. Hiding every page before tagging means no page shows until a
                // node is selected.
                SetOptionData();
                sqlFormatRule = SqlFormatRuleSettings.XML_Option_Info_SqlIndentTOSqlFormatRule(option_Info);
                // Runs after sqlFormatRule is rebuilt, so the editor preview uses the current
                // settings.
                SetQueryEditor_edtPreview();
                CtlVisibleFalse();
                SetNodeTagGroupBox(tvOption.Nodes);
                FormAnimationOpen();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var treeView1 = (TreeView) sender;
            try
            {
                // Each selection hides every page before showing one. Selecting a node without a
                // Tag therefore leaves the right side empty.
                CtlVisibleFalse();

                if (treeView1.SelectedNode.Tag != null)
                {
                    // A Tag that is not a GroupBox throws here, and the exception is logged.
                    var g = (GroupBox) treeView1.SelectedNode.Tag;
                    g.Size = GroupBoxSize;
                    g.Location = GroupBoxLocation;
                    if (g.Text.Equals("クエリ整形"))
                    {
                        // The SQL indent preview for the page titled クエリ整形 is rebuilt every time
                        // that page is shown.
                        SetSQLIndent_edtPreview();
                    }
                    g.Visible = true;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void frmOption_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        {
                            // Escape routes through the Cancel button, so it sets the cancel flag
                            // and fades out the same way.
                            btnCancel.PerformClick();
                            break;
                        }
                }

                // Ctrl+Shift+Alt+S opens the special-option dialog on the current special
                // settings.
                if (e.Shift && e.Alt && e.Control && e.KeyCode == Keys.S)
                {
                    using (var f = new frmSpecialOption()
                                {
                                    Option_Info_Special = option_Info.Option_Info_Special
                                })
                    {
                        f.ShowDialog();

                        // The edited settings are kept only when that dialog was not cancelled;
                        // otherwise option_Info is untouched.
                        if (!f.Cancel)
                        {
                            option_Info.Option_Info_Special = f.Option_Info_Special;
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before fading and closing, so it is already true when the form
                // closes.
                blnCancel = true;
                FormAnimationClose();
                Close();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Column 1 of every reserved-word row must be non-empty; a cell with no value at
                // all counts as empty. The first empty cell is selected and focused, and nothing
                // is saved.
                for (var i = 0; i < QueryEditor_dgvSetting.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(QueryEditor_dgvSetting[1, i].Value)))
                    {
                        MessageBox.Show("クエリエディタ 予約語分類グリッドに未入力の項目があります。", "エラー", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                        QueryEditor_dgvSetting[1, i].Selected = true;
                        QueryEditor_dgvSetting.Focus();
                        return;
                    }
                }

                // Runs only after every grid row passed the check, so a failed check writes
                // nothing back.
                GetOptionData();

                blnCancel = false;

                FormAnimationClose();

                Close();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void txtReservedWords_KeyDown(object sender, KeyEventArgs e)
        {
            var textBox1 = (TextBox) sender;
            try
            {
                // Ctrl+A selects all of the text box's contents.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    textBox1.SelectAll();
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }

        private void SetNodeTagGroupBox(TreeNodeCollection tnc)
        {
            try
            {
                // Only direct children of the form are considered, and only those whose runtime
                // type is exactly GroupBox; boxes nested inside other controls or subclasses are
                // skipped. The query is deferred, so it re-reads Controls each time it is
                // enumerated.
                var groupBoxes = (from Control c in Controls
                                  where c.GetType().Name == "GroupBox"
                                  select (GroupBox) c);
                // A form with no GroupBox leaves every node's Tag untouched.
                if (groupBoxes.Count().Equals(0))
                {
                    return;
                }
                IEnumerable<GroupBox> matchedGroupBoxes;
                foreach (TreeNode tn in tnc)
                {
                    // A node matches the box named "grp" followed by the node's name. For example,
                    // a node named Font would take grpFont. If several match, the first one is
                    // used.
                    matchedGroupBoxes = from GroupBox c in groupBoxes
                                        where c.GetType().Name == "GroupBox"
                                              && c.Name == "grp" + tn.Name
                                        select c;
                    if (!matchedGroupBoxes.Count().Equals(0))
                    {
                        // A node with no matching box keeps its existing Tag.
                        tn.Tag = matchedGroupBoxes.ToArray()[0];
                    }
                    // Recurses depth-first so nodes at every level of the tree get tagged.
                    if (!tn.Nodes.Count.Equals(0))
                    {
                        SetNodeTagGroupBox(tn.Nodes);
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

        private void CtlVisibleFalse()
        {
            try
            {
                // Uses the same filter as SetNodeTagGroupBox, so every page a node can be tagged
                // with is hidden here.
                var gc = (from Control c in Controls
                          where c.GetType().Name == "GroupBox"
                          select (GroupBox) c);
                foreach (var g in gc)
                {
                    g.Visible = false;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex);
            }
        }
    }
}

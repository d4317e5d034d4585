using System;
using System.Drawing;
using System.Windows.Forms;

namespace NtCom.NtControl.NtEditor
{
    /// <summary>
    /// 検索・置換ダイアログ（モードレス、持ち主のエディタに直接作用する）
    /// </summary>
    internal class SearchDialog : Form
    {
        readonly TextBox txtFind = new TextBox(), txtReplace = new TextBox();
        readonly CheckBox chkCase = new CheckBox { Text = "大文字と小文字を区別する(&C)" };

        internal SearchDialog(NtEditorControl editor, bool replace, string term, bool matchCase)
        {
            Text = replace ? "置換" : "検索";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(390, replace ? 120 : 92);
            Controls.Add(new Label { Text = "検索する文字列(&N):", Bounds = new Rectangle(8, 13, 120, 18) });
            txtFind.Bounds = new Rectangle(130, 10, 160, 20);
            txtFind.Text = term;
            Controls.Add(txtFind);
            if (replace)
            {
                Controls.Add(new Label { Text = "置換後の文字列(&P):", Bounds = new Rectangle(8, 41, 120, 18) });
                txtReplace.Bounds = new Rectangle(130, 38, 160, 20);
                Controls.Add(txtReplace);
            }
            chkCase.Bounds = new Rectangle(8, replace ? 70 : 42, 250, 20);
            chkCase.Checked = matchCase;
            Controls.Add(chkCase);
            AcceptButton = AddButton("次を検索(&F)", 0, () => editor.Find(txtFind.Text, chkCase.Checked, true));
            if (replace)
            {
                AddButton("置換(&R)", 1, () => editor.ReplaceNext(txtFind.Text, txtReplace.Text, chkCase.Checked));
                AddButton("すべて置換(&A)", 2, () => editor.ReplaceAll(txtFind.Text, txtReplace.Text, chkCase.Checked));
            }
            else AddButton("前を検索(&B)", 1, () => editor.Find(txtFind.Text, chkCase.Checked, false));
            CancelButton = AddButton("閉じる", replace ? 3 : 2, Close);
        }

        Button AddButton(string text, int row, Action action)
        {
            var button = new Button { Text = text, Bounds = new Rectangle(298, 8 + row * 28, 84, 24) };
            button.Click += (s, e) => action();
            Controls.Add(button);
            return button;
        }
    }
}

/*
 * Builds a fixed-size modal dialog entirely in code, with two masked boxes, and closes with OK
 * only once both entries match; the caller then reads Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.Framework.UI.WinForm
{
    /// <summary>
    /// Sets the settings password (ControllerForm saves Password as SettingPassword on OK). The new
    /// password is typed twice and the two must match; an empty password turns the prompt off.
    /// </summary>
    public class ModifyPasswordForm : Form
    {
        private TextBox tbxPassword;
        private TextBox tbxConfirm;

        public ModifyPasswordForm()
        {
            Text = "设置密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 130);

            Label lblPassword = new Label { Text = "新密码：", Location = new Point(12, 18), AutoSize = true };
            tbxPassword = new TextBox { Location = new Point(90, 15), Width = 195, PasswordChar = '*' };
            Label lblConfirm = new Label { Text = "确认密码：", Location = new Point(12, 53), AutoSize = true };
            tbxConfirm = new TextBox { Location = new Point(90, 50), Width = 195, PasswordChar = '*' };
            Button btnOK = new Button { Text = "确定", Location = new Point(129, 92), Width = 75 };
            // Cancel closes the dialog through its DialogResult alone and leaves Password null; OK
            // has none, so the form stays open until btnOK_Click sets one.
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 92), Width = 75 };
            btnOK.Click += btnOK_Click;

            Controls.AddRange(new Control[] { lblPassword, tbxPassword, lblConfirm, tbxConfirm, btnOK, btnCancel });
            // Enter runs the same match check as clicking OK, and Escape cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Set only by a matching OK; stays null when the dialog is cancelled.
        /// </summary>
        public string Password { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The comparison is exact, with no trimming, so trailing spaces count and two empty
            // boxes match.
            if (tbxPassword.Text != tbxConfirm.Text)
            {
                MessageBox.Show("两次输入的密码不一致，请重新输入");
                tbxConfirm.Focus();
                return;
            }
            Password = tbxPassword.Text;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}

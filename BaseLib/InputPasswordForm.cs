/*
 * A small fixed-size dialog, centred on screen, with one masked text box and OK and Cancel
 * buttons; the typed text is read back through Password after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>
    /// Asks for the settings password before an admin form opens (BaseMainForm.ShowForm). The
    /// caller compares Password with the stored one.
    /// </summary>
    public class InputPasswordForm : Form
    {
        private TextBox tbxPassword;

        public InputPasswordForm()
        {
            Text = "请输入密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 100);

            Label lblPassword = new Label { Text = "设置密码：", Location = new Point(12, 18), AutoSize = true };
            tbxPassword = new TextBox { Location = new Point(90, 15), Width = 195, PasswordChar = '*' };
            // Each button's DialogResult closes a modal dialog with that result when clicked, so
            // ShowDialog returns OK or Cancel without any click handlers.
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(129, 60), Width = 75 };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 60), Width = 75 };

            Controls.AddRange(new Control[] { lblPassword, tbxPassword, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string Password
        {
            get
            {
                // The text as typed, unchecked; an empty box gives an empty string.
                return tbxPassword.Text;
            }
        }
    }
}

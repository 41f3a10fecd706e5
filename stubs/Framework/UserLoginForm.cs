// Stand-in for the maker's member sign-in dialog (Obremex.Framework.UI.WinForm.UserLoginForm),
// opened by MainForm.UserLogin. OK asks WebServiceCaller.User.Login, which always refuses here,
// so the dialog shows the refusal and returns Cancel: the program stays a trial.
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.UI.WinForm
{
    public class UserLoginForm : Form
    {
        private TextBox tbxLoginName;
        private TextBox tbxPassword;

        public UserLoginForm()
        {
            Text = "会员登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 130);

            Label lblLoginName = new Label { Text = "用户名：", Location = new Point(12, 18), AutoSize = true };
            tbxLoginName = new TextBox { Location = new Point(90, 15), Width = 195 };
            Label lblPassword = new Label { Text = "密码：", Location = new Point(12, 53), AutoSize = true };
            tbxPassword = new TextBox { Location = new Point(90, 50), Width = 195, PasswordChar = '*' };
            Button btnOK = new Button { Text = "登录", Location = new Point(129, 92), Width = 75 };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 92), Width = 75 };
            btnOK.Click += btnOK_Click;

            Controls.AddRange(new Control[] { lblLoginName, tbxLoginName, lblPassword, tbxPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A granted sign-in answers a 36-character token, as Program.cs checks.
            string result = User.Instance.Login(tbxLoginName.Text, tbxPassword.Text, Obremex.CommonLib.App.Global.ProductCode);
            if (result.Length == 36)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("登录失败：会员登录服务不可用，软件以试用版运行。");
            DialogResult = DialogResult.Cancel;
        }
    }
}

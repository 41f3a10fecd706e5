// Stand-in for the maker's member password dialog (Obremex.Framework.UI.WinForm.UserModifyPasswordFormV1).
// A member password lives on the maker's sign-in service, which is not available here: the dialog
// says so and always returns Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.Framework.UI.WinForm
{
    public class UserModifyPasswordFormV1 : Form
    {
        public UserModifyPasswordFormV1()
        {
            Text = "修改会员密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 100);

            Label lblMessage = new Label { Text = "会员登录服务不可用，无法修改会员密码。", Location = new Point(12, 15), Size = new Size(316, 40) };
            Button btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(253, 65), Width = 75 };

            Controls.AddRange(new Control[] { lblMessage, btnClose });
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }
    }
}

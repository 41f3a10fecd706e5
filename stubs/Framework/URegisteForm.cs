// Stand-in for the maker's offline activation dialog (Obremex.Framework.UI.WinForm.URegisteForm).
// Activation needs the maker's licence service, which is not available here: the dialog says so
// and always returns Cancel, so the program stays a trial.
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.Framework.UI.WinForm
{
    public class URegisteForm : Form
    {
        private Label lblMessage;

        public URegisteForm()
        {
            Text = "离线激活";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 120);

            lblMessage = new Label { Location = new Point(12, 15), Size = new Size(316, 60) };
            Button btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(253, 85), Width = 75 };

            Controls.AddRange(new Control[] { lblMessage, btnClose });
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Load += (sender, e) => lblMessage.Text = string.Format("产品：{0}\n此处无法使用激活服务，软件以试用版运行。", ProductCode);
        }

        /// <summary>
        /// Product to activate.
        /// </summary>
        public string ProductCode { get; set; }
    }
}

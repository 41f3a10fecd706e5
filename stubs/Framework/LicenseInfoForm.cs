// Stand-in for the maker's licence information dialog (Obremex.Framework.UI.WinForm.LicenseInfoForm).
// No licence can be granted here, so it always shows the trial licence.
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.Framework.UI.WinForm
{
    public class LicenseInfoForm : Form
    {
        public LicenseInfoForm()
        {
            Text = "授权信息";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 120);

            Label lblInfo = new Label
            {
                Text = string.Format("产品：{0}\n授权类型：试用版\n试用版的抽奖名单数量受限。", Obremex.CommonLib.App.Global.ProductCode),
                Location = new Point(12, 15),
                Size = new Size(316, 60)
            };
            Button btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(253, 85), Width = 75 };

            Controls.AddRange(new Control[] { lblInfo, btnClose });
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }
    }
}

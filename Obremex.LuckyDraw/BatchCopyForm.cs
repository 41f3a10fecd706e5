using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Asks how many copies of a prize to make and the title template for them: {原标题} is
    /// replaced by the source title and {序号} by the copy number (1, 2, ...). The caller sets
    /// count before showing the dialog and reads count and format after OK.
    /// </summary>
    public class BatchCopyForm : Form
    {
        public int count = 1;
        public string format = "{原标题}{序号}";

        private NumericUpDown nudCount;
        private TextBox tbxFormat;

        public BatchCopyForm()
        {
            Text = "批量复制奖项";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 150);

            nudCount = new NumericUpDown { Location = new Point(80, 15), Width = 80, Minimum = 1, Maximum = 1000 };
            tbxFormat = new TextBox { Location = new Point(80, 50), Width = 225 };
            Label lblTip = new Label { Text = "{原标题}：原奖项标题，{序号}：复制序号", Location = new Point(80, 78), AutoSize = true, ForeColor = Color.Gray };
            Button btnOK = new Button { Text = "确定", Location = new Point(149, 113), Width = 75 };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(230, 113), Width = 75 };
            btnOK.Click += btnOK_Click;

            Controls.AddRange(new Control[] {
                new Label { Text = "复制数量：", Location = new Point(12, 18), AutoSize = true }, nudCount,
                new Label { Text = "标题格式：", Location = new Point(12, 53), AutoSize = true }, tbxFormat,
                lblTip, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += BatchCopyForm_Load;
        }

        private void BatchCopyForm_Load(object sender, EventArgs e)
        {
            nudCount.Value = Math.Max(nudCount.Minimum, Math.Min(nudCount.Maximum, count));
            tbxFormat.Text = format;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            count = (int)nudCount.Value;
            format = tbxFormat.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

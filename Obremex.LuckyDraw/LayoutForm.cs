using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits the on-screen frame (RectOccupy) of a layout as X, Y, width and height. OK makes the
    /// typed frame the layout's base box (RectAuto) and clears its offsets and margins, as
    /// the automatic layout does, so the frame is shown exactly where it was typed.
    /// </summary>
    public class LayoutForm : Form
    {
        private LuckyLayout layout;
        private NumericUpDown nudX;
        private NumericUpDown nudY;
        private NumericUpDown nudWidth;
        private NumericUpDown nudHeight;

        public LayoutForm(LuckyLayout layout)
        {
            this.layout = layout;

            Text = "位置和大小";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(250, 195);

            // Frames narrower or shorter than 10 pixels are refused, as a mouse drag refuses them.
            Rectangle rect = layout.RectOccupy;
            nudX = NewBox(15, -100000, rect.X);
            nudY = NewBox(50, -100000, rect.Y);
            nudWidth = NewBox(85, 10, rect.Width);
            nudHeight = NewBox(120, 10, rect.Height);

            Button btnOK = new Button { Text = "确定", Location = new Point(79, 160), Width = 75 };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(160, 160), Width = 75 };
            btnOK.Click += btnOK_Click;

            Controls.AddRange(new Control[] {
                new Label { Text = "X：", Location = new Point(12, 18), AutoSize = true }, nudX,
                new Label { Text = "Y：", Location = new Point(12, 53), AutoSize = true }, nudY,
                new Label { Text = "宽度：", Location = new Point(12, 88), AutoSize = true }, nudWidth,
                new Label { Text = "高度：", Location = new Point(12, 123), AutoSize = true }, nudHeight,
                btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private static NumericUpDown NewBox(int top, int minimum, int value)
        {
            NumericUpDown nud = new NumericUpDown { Location = new Point(80, top), Width = 155, Minimum = minimum, Maximum = 100000 };
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
            return nud;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            layout.RectAuto = new Rectangle((int)nudX.Value, (int)nudY.Value, (int)nudWidth.Value, (int)nudHeight.Value);
            layout.Clear();
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Lets the user edit a font in a dialog whose controls are built in code and filled from a clone
 * of the given font. Nothing reaches the caller until OK: btnOK_Click copies each control's value
 * into the clone, points luckyFont at it, calls cf with usage, and then sets DialogResult, which
 * closes the dialog. The colour button's background holds the chosen colour until then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits a copy of a LuckyFont: family, size, colour, bold, italic and text position. On OK
    /// luckyFont holds the edited copy and cf(usage) runs when a callback is set; on Cancel
    /// luckyFont is still the untouched original.
    /// </summary>
    public class FontForm : Form
    {
        public delegate void CallbackFunction(string usage);

        public LuckyFont luckyFont;
        public CallbackFunction cf;
        public string usage;

        /// <summary>
        /// Names of the ShowPosition values in their numeric order (LT = 0 ... RD = 8).
        /// </summary>
        private static readonly string[] positionNames = { "左上", "左中", "左下", "中上", "居中", "中下", "右上", "右中", "右下" };

        private LuckyFont editFont;
        private ComboBox cbxFamily;
        private NumericUpDown nudSize;
        private Button btnColor;
        private CheckBox cbxBold;
        private CheckBox cbxItalic;
        private ComboBox cbxPosition;

        public FontForm(LuckyFont font)
        {
            luckyFont = font;
            editFont = font.Clone();
            // StrikeOut is set from the original after cloning, so the copy keeps it even though
            // the form has no control for it.
            editFont.StrikeOut = font.StrikeOut;

            Text = "字体设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 235);

            cbxFamily = new ComboBox { Location = new Point(80, 15), Width = 225, DropDownStyle = ComboBoxStyle.DropDown };
            foreach (FontFamily family in FontFamily.Families)
            {
                cbxFamily.Items.Add(family.Name);
            }
            cbxFamily.Text = editFont.Family;

            nudSize = new NumericUpDown { Location = new Point(80, 50), Width = 80, Minimum = 1, Maximum = 1000, DecimalPlaces = 1 };
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so the size is
            // clamped first: 0.5 shows as 1 and 1500 as 1000.
            nudSize.Value = Math.Max(nudSize.Minimum, Math.Min(nudSize.Maximum, (decimal)editFont.Size));

            btnColor = new Button { Location = new Point(80, 85), Width = 80, BackColor = editFont.Color, FlatStyle = FlatStyle.Flat };
            btnColor.Click += btnColor_Click;

            // Checked only when Weight equals exactly FontStyle.Bold; on OK the weight is written
            // back as Bold or Regular only.
            cbxBold = new CheckBox { Text = "粗体", Location = new Point(80, 120), AutoSize = true, Checked = editFont.Weight == FontStyle.Bold };
            cbxItalic = new CheckBox { Text = "斜体", Location = new Point(160, 120), AutoSize = true, Checked = editFont.Style == FontStyle.Italic };

            cbxPosition = new ComboBox { Location = new Point(80, 155), Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            cbxPosition.Items.AddRange(positionNames);
            // The list index is the numeric ShowPosition value, so positionNames must stay in enum
            // order; a value past 8 makes SelectedIndex throw.
            cbxPosition.SelectedIndex = (int)editFont.Position;

            Button btnOK = new Button { Text = "确定", Location = new Point(149, 198), Width = 75 };
            // Cancel closes the dialog through its DialogResult without running any handler. OK
            // has no DialogResult of its own, so its click handler runs and sets one at the end.
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(230, 198), Width = 75 };
            btnOK.Click += btnOK_Click;

            Controls.AddRange(new Control[] {
                new Label { Text = "字体：", Location = new Point(12, 18), AutoSize = true }, cbxFamily,
                new Label { Text = "字号：", Location = new Point(12, 53), AutoSize = true }, nudSize,
                new Label { Text = "颜色：", Location = new Point(12, 89), AutoSize = true }, btnColor,
                new Label { Text = "样式：", Location = new Point(12, 122), AutoSize = true }, cbxBold, cbxItalic,
                new Label { Text = "位置：", Location = new Point(12, 158), AutoSize = true }, cbxPosition,
                btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The picker opens on the button's current colour; a cancelled pick leaves the colour
            // unchanged.
            using (ColorDialog dialog = new ColorDialog { Color = btnColor.BackColor })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    btnColor.BackColor = dialog.Color;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or all-space entry keeps the original family. Because the box is a DropDown,
            // a typed name not in the list is taken as it stands.
            editFont.Family = cbxFamily.Text.Trim() == "" ? luckyFont.Family : cbxFamily.Text.Trim();
            editFont.Size = (float)nudSize.Value;
            editFont.Color = btnColor.BackColor;
            editFont.Weight = cbxBold.Checked ? FontStyle.Bold : FontStyle.Regular;
            editFont.Style = cbxItalic.Checked ? FontStyle.Italic : FontStyle.Regular;
            // This reverses the mapping made when the form opened: index 4 becomes ShowPosition 4.
            editFont.Position = (ShowPosition)cbxPosition.SelectedIndex;

            // From here luckyFont is the edited copy, so the callback below and the caller both
            // read the new values.
            luckyFont = editFont;
            if (cf != null)
            {
                // The callback runs while the dialog is still open, before DialogResult is set.
                cf(usage);
            }
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Dialog that edits how names are shown in the draw: which characters of a name are hidden,
 * counted from the front or the back, and the background transparency. The Load handler copies the
 * current schema's values into the controls. The save button parses them back, writes them to
 * Global.CurSchema, saves the schema and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Obremex.CommonLib.Model;

namespace Obremex.LuckyDraw {
    public partial class NameEffectForm : Form {
        public NameEffectForm() {
            InitializeComponent();
        }

        private void NameEffectForm_Load(object sender, EventArgs e) {
            List<Dictionary> directions = new List<Dictionary>();
            directions.Add(new Dictionary { Name = "前", Value = "Before" });
            directions.Add(new Dictionary { Name = "后", Value = "After" });
            cbxNameHideDirection.DisplayMember = "Name";
            cbxNameHideDirection.ValueMember = "Value";
            // DisplayMember and ValueMember are set before DataSource so the binding uses them.
            // The SelectedValue assignment below can then match the stored "Before" or "After".
            cbxNameHideDirection.DataSource = directions;

            string direction = Global.CurSchema.LuckyNameShow.HideDirection;
            if(string.IsNullOrEmpty(direction)) {
                direction = "Before";
            }
            tbxNameHidePos.Text = Global.CurSchema.LuckyNameShow.HidePos.ToString();
            tbxNameHideCount.Text = Global.CurSchema.LuckyNameShow.HideCount.ToString();
            cbxNameHideDirection.SelectedValue = direction;
            tbxShowBGAlpha.Text = Global.CurSchema.ShowBGAlpha.ToString();
            cbxIsShowBGAlpha.Checked = Global.CurSchema.IsShowBGAlpha;
        }

        private void btnApply_Click(object sender, EventArgs e) {
            int alpha = 0;
            int hidePos = 0;
            int hideCount = 0;
            try {
                alpha = int.Parse(tbxShowBGAlpha.Text);
                // An alpha outside 0 to 255, such as "300", returns with no message and leaves the
                // form open. Text that int.Parse rejects, such as "abc", shows the exception
                // message instead.
                if(alpha < 0 || alpha > 255) {
                    return;
                }
                hidePos = int.Parse(tbxNameHidePos.Text);
                hideCount = int.Parse(tbxNameHideCount.Text);
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
                return;
            }
            // Nothing is written until all three numbers parse; hidePos and hideCount get no range
            // check.
            Global.CurSchema.LuckyNameShow.HidePos = hidePos;
            Global.CurSchema.LuckyNameShow.HideCount = hideCount;
            Global.CurSchema.IsShowBGAlpha = cbxIsShowBGAlpha.Checked;
            Global.CurSchema.ShowBGAlpha = alpha;
            Global.CurSchema.LuckyNameShow.HideDirection = cbxNameHideDirection.SelectedValue.ToString();
            Global.CurSchema.Save();
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.CommonLib.Model;

namespace Obremex.LuckyDraw
{
    public partial class SelectLuckyItemForm : Form
    {
        public SelectLuckyItemForm()
        {
            InitializeComponent();
        }
        public LuckyItem item { get; set; }
        public List<Dictionary> listLuckItems = new List<Dictionary>();
        public string tip { get; set; }

        private void btnSave_Click(object sender, EventArgs e)
        {

            // The list values are prize captions, so the selected value finds its prize; a list of
            // other values (e.g. winners) leaves item unset and the caller reads select_index.
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                string text = string.Format("{0}", li.Title.Caption);
                // SelectedValue is null when the combo has no data source, which happens when no
                // prize has places left; then no prize matches.
                if (cbxLuckyItem.SelectedValue?.ToString() == text)
                {
                    item = li;
                    break;
                }
            }
            // Recorded even when no prize matched, so callers should check item as well as the
            // index.
            select_index = cbxLuckyItem.SelectedIndex;
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SelectLuckyItemForm_Load(object sender, EventArgs e)
        {
            lblTip.Text = tip;

            // A list supplied by the caller is used as is; it is only built here when empty.
            if (listLuckItems.Count == 0)
            {
                foreach (LuckyItem li in Global.CurSchema.LuckyItems)
                {
                    // Only prizes with places left are offered, e.g. DidCount 3 and LuckyCount 5
                    // is listed, 5 of 5 is not.
                    if (li.DidCount < li.LuckyCount)
                    {
                        string text = string.Format("{0} {1} 奖项{2}个", li.Title.Caption, li.PrizeName, li.LuckyCount);
                        listLuckItems.Add(new  Dictionary (){ Name=text,Value=li.Title.Caption});
                    }
                }
            }

            // With nothing to offer the combo keeps no data source.
            if (listLuckItems.Count == 0)
                return;
            this.cbxLuckyItem.DataSource = listLuckItems;
            cbxLuckyItem.ValueMember = "Value";
            cbxLuckyItem.DisplayMember = "Name";
        }
    }
}

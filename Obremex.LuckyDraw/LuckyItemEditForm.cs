/*
 * Edits one LuckyItem in a modal dialog. On load it fills the drop-down lists, copies the item's
 * settings into the controls and creates a new item when none was given. While the user types, the
 * winner-count and group-count handlers suggest a group count and a column count. Apply checks the
 * entries against the other items in Global.CurSchema and against the name list, then writes the
 * controls back into item. When SaveAndClose is set it sets DialogResult to OK. Prize images live
 * in Schema\Images\Items under the startup folder; the image combo box lists them and the import
 * and delete handlers change them.
 */
using Obremex.LuckyDraw;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseLib;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    public partial class LuckyItemEditForm : Form
    {
        public LuckyItemEditForm()
        {
            // Set before InitializeComponent, so a caller that wants the dialog to stay open must
            // set it to false after construction.
            this.SaveAndClose = true;

            InitializeComponent();
        }

        /// <summary>
        /// The entry being edited. Callers set it before the form loads; if it is still null then,
        /// Load creates a new LuckyItem so every later handler can write into it.
        /// </summary>
        public LuckyItem item { get; set; }
        /// <summary>
        /// When true, a successful Apply sets DialogResult to OK, which closes a modal form. When
        /// false, the values are written and the form stays open.
        /// </summary>
        public bool SaveAndClose { get; set; }

        /// <summary>
        /// Runs the checks in a fixed order and returns at the first failure. The order is
        /// duplicate caption, display type, photo warning, number parsing, total winners against
        /// name count, groups against winners, and the suspense limit.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.item == null)
            {
                // Only reached when Load has not run; a fresh item lets the loops below compare
                // against a real object.
                this.item = new LuckyItem();
            }

            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                // Skips the entry being edited, so keeping its own caption is not reported as a
                // duplicate.
                if (li.Equals(this.item)) continue;
                // Compares the trimmed text, which is also what gets stored, so "A " and "A" count
                // as the same caption.
                if (tbxCaption.Text.Trim() == li.Title.Caption)
                {
                    MessageBox.Show("奖项名称不能重复");
                    return;
                }
            }

            if (cbxShowType.SelectedValue == null)
            {
                MessageBox.Show("请选择奖项显示方式");
                return;
            }
            else if (cbxShowType.SelectedValue.ToString() == "Picture")
            {
                // For photo mode, asks whether to go on if some names lack a photo; answering No
                // cancels the save and Yes continues.
                if (Obremex.LuckyDraw.BLL.LuckyName.is_no_picture())
                {
                    if (MessageBox.Show("当前奖项显示方式为照片抽奖，但有些抽奖名单没有照片，要继续保存吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }


            // The numbers are read first: a box that holds no whole number stops the save with a
            // message before anything is written.
            int xuanNianCount = 0, luckyCount = 0, columnCount = 0, rowSpace = 0, groupCount = 0, nameOffsetY = 0, nameOffsetX = 0;
            if (!cbxXuanNianCount.ToInt(ref xuanNianCount) || !cbxLuckyCount.ToInt(ref luckyCount) || !cbxColumnCount.ToInt(ref columnCount)
                || !tbxRowSpace.ToInt(ref rowSpace) || !cbxGroupCount.ToInt(ref groupCount)
                || !tbxNameOffsetY.ToInt(ref nameOffsetY) || !tbxNameOffsetX.ToInt(ref nameOffsetX))
            {
                return;
            }

            int allGoalCount = 0;
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                // The item being edited is counted with the repeat choice and winner count just
                // entered rather than its stored ones.
                if (object.ReferenceEquals(li, this.item) ? cbxIsAllowRepeatGoal.Checked : li.IsAllowRepeatGoal) { continue; }
                if (object.ReferenceEquals(li, this.item))
                {
                    allGoalCount += luckyCount;
                }
                else
                {
                    allGoalCount += li.LuckyCount;
                }
            }
            // A temporary item's winner count is added here on top of whatever the loop counted.
            // For example, with other non-repeat items needing 5 and 3 winners and a temporary
            // item set to 2, the total is 10.
            if (item.IsTemp && !cbxIsAllowRepeatGoal.Checked)
            {
                allGoalCount += luckyCount;
            }
            // The total must not exceed the number of names from get_all_count; a total equal to
            // it passes.
            if (allGoalCount > Obremex.LuckyDraw.BLL.LuckyName.get_all_count())
            {
                MessageBox.Show("总奖项数量不能大于抽奖人数");
                return;
            }

            // Equal counts pass. For example, 3 winners in 5 groups is rejected, while 5 winners
            // in 5 groups is accepted.
            if (luckyCount < groupCount)
            {
                MessageBox.Show("分组数量不能大于中奖名额");
                return;
            }

            // With suspense display on, only a winner count of 0 or 1 gets past this check.
            if (rbXuanNianYes.Checked && luckyCount > 1)
            {
                MessageBox.Show("悬念模式奖项只能设为1");
                return;
            }

            // The fields are written into item only once the checks above have passed, so a
            // rejected save leaves the item as it was.
            item.XNType = rbXuanNianYes.Checked ? LuckyItem.XuanNianType.Yes : LuckyItem.XuanNianType.None;
            // Anything other than a checked ascending button, including neither being checked,
            // stores DESC.
            item.XNShowOrder = rbXuanNianShowAsc.Checked ? LuckyItem.XuanNianShowOrder.ASC : LuckyItem.XuanNianShowOrder.DESC;
            item.XuanNianCount = xuanNianCount;


            item.Title.Caption = tbxCaption.Text.Trim();
            item.PrizeName = this.tbxPrizeName.Text;
            item.LuckyCount = luckyCount;
            // With no image selected, the previous image name is kept.
            if (cbxImage.SelectedValue != null)
            {
                item.Image.Name = cbxImage.SelectedValue.ToString();
            }
            item.ColumnCount = columnCount;
            item.RowSpace = rowSpace;
            item.Type = cbxShowType.SelectedValue.ToString();
            item.IsShowText4Picture = cbxIsShowName.Checked;
            item.IsUseCustomNameFont = cbxIsUseCustomNameFont.Checked;
            item.GroupCount = groupCount;
            // If none of the three buttons is checked, LIShowType keeps its old value.
            if (this.rbShowLINo.Checked)
            {
                item.LIShowType = LIShowType.No;
            }
            else if (this.rbShowLIOnce.Checked)
            {
                item.LIShowType = LIShowType.Once;
            }
            else if (this.rbShowLIAlways.Checked)
            {
                item.LIShowType = LIShowType.Always;
            }

            item.IsHiddenInStartPage = cbxHiddenInStartPage.Checked;

            item.IsShowIndex = cbxShowIndex.Checked;
            item.ShowIndexPrefix = tbxShowIndexPrefix.Text;
            item.ShowIndexSuffix = tbxShowIndexSuffix.Text;

            item.IsAllowRepeatGoal = cbxIsAllowRepeatGoal.Checked;

            item.NameOffsetY = nameOffsetY;
            item.NameOffsetX = nameOffsetX;

            if(this.SaveAndClose) 
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Leaves item as it is apart from anything already written by the check box and font
        /// handlers, which write into item directly.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Binds each list before setting its Text, so the typed value can match a list entry. The
        /// item-dependent controls are filled after the item branch, which guarantees item is not
        /// null.
        /// </summary>
        private void LuckyItemEditForm_Load(object sender, EventArgs e)
        {
            // Fills the image list first so the saved image name can be selected below.
            this.update_images();

            List<Obremex.CommonLib.Model.Dictionary> dics = new List<Obremex.CommonLib.Model.Dictionary>();
            // These are only suggestions; the combo boxes are editable, so other numbers can be
            // typed and are parsed on Apply.
            foreach (int i in new int[] { 1, 2, 3, 4, 5, 10, 15, 20, 30, 50, 100 })
            {
                dics.Add(new CommonLib.Model.Dictionary() { Name = i.ToString(), Value = i.ToString() });
            }
            this.cbxLuckyCount.DataSource = dics;
            this.cbxLuckyCount.ValueMember = "Value";
            this.cbxLuckyCount.DisplayMember = "Name";

            dics = new List<Obremex.CommonLib.Model.Dictionary>();
            foreach (int i in new int[] { 1, 2, 3, 4, 5, 10, 15, 20, 30, 50 })
            {
                dics.Add(new CommonLib.Model.Dictionary() { Name = i.ToString(), Value = i.ToString() });
            }
            this.cbxGroupCount.DataSource = dics;
            this.cbxGroupCount.ValueMember = "Value";
            this.cbxGroupCount.DisplayMember = "Name";


            dics = new List<Obremex.CommonLib.Model.Dictionary>();
            dics.Add(new CommonLib.Model.Dictionary() { Name = "文字", Value = "Text" });
            dics.Add(new CommonLib.Model.Dictionary() { Name = "图片", Value = "Picture" });
            cbxShowType.DataSource = dics;
            cbxShowType.ValueMember = "Value";
            cbxShowType.DisplayMember = "Name";


            if (this.item != null)
            {
                this.tbxCaption.Text = this.item.Title.Caption;
                this.cbxIsUseCustomNameFont.Checked = this.item.IsUseCustomNameFont;
                this.tbxPrizeName.Text = item.PrizeName;
                // Setting the winner count here raises the winner-count TextChanged handler, which
                // can change the group text. The group count is set again below, after that
                // handler has run.
                this.cbxLuckyCount.Text = item.LuckyCount.ToString();
                if (!string.IsNullOrEmpty(item.Image.Name))
                {
                    this.cbxImage.SelectedValue = item.Image.Name;
                }
                // The image combo box's change handler is attached only after update_images
                // selects the saved image, so the preview has to be loaded here explicitly.
                if (this.cbxImage.SelectedValue != null)
                {
                    this.loadPreview(this.cbxImage.SelectedValue.ToString());
                }
                this.cbxShowIndex.Checked = this.item.IsShowIndex;
                this.tbxShowIndexPrefix.Text = this.item.ShowIndexPrefix;
                this.tbxShowIndexSuffix.Text = this.item.ShowIndexSuffix;

                this.cbxShowType.SelectedValue = item.Type;

                this.tbxNameOffsetY.Text = item.NameOffsetY.ToString();
                this.tbxNameOffsetX.Text = item.NameOffsetX.ToString();
                this.cbxIsShowName.Checked = item.IsShowText4Picture;
                // A group count of 0 becomes the winner count. This is written into item itself,
                // so it stays even if the dialog is cancelled.
                if (item.GroupCount == 0)
                {
                    item.GroupCount = item.LuckyCount;
                }
                this.cbxGroupCount.Text = item.GroupCount.ToString();
                if (this.item.LIShowType == LIShowType.No)
                {
                    this.rbShowLINo.Checked = true;
                }
                else if (this.item.LIShowType == LIShowType.Once)
                {
                    this.rbShowLIOnce.Checked = true;
                }
                else if (this.item.LIShowType == LIShowType.Always)
                {
                    this.rbShowLIAlways.Checked = true;
                }
            }
            else
            {
                // New entry defaults: 1 winner in 1 group, text display and show-before-draw, with
                // both offsets at 0.
                this.cbxLuckyCount.Text = "1";
                this.cbxGroupCount.Text = "1";
                this.cbxShowType.SelectedValue = "Text";
                this.rbShowLIOnce.Checked = true;
                cbxIsAllowRepeatGoal.Checked = false;
                item = new LuckyItem();

                this.tbxNameOffsetX.Text = "0";
                this.tbxNameOffsetY.Text = "0";
            }

            dics = new List<Obremex.CommonLib.Model.Dictionary>();
            foreach (int i in new int[] { 1, 2, 3, 4, 5, 10 })
            {
                dics.Add(new CommonLib.Model.Dictionary() { Name = i.ToString(), Value = i.ToString() });
            }
            this.cbxColumnCount.DataSource = dics;
            this.cbxColumnCount.ValueMember = "Value";
            this.cbxColumnCount.DisplayMember = "Name";
            // Runs for both branches, so a new item shows its own default column count and row
            // spacing.
            this.cbxColumnCount.Text = this.item.ColumnCount.ToString();

            cbxIsAllowRepeatGoal.Checked = this.item.IsAllowRepeatGoal;
            this.tbxRowSpace.Text = this.item.RowSpace.ToString();

            this.cbxHiddenInStartPage.Checked = this.item.IsHiddenInStartPage;


            // These radio buttons have AutoCheck off, so setting Checked directly is the only way
            // their state is restored.
            this.rbXuanNianNone.Checked = item.XNType == LuckyItem.XuanNianType.None;
            this.rbXuanNianYes.Checked = item.XNType == LuckyItem.XuanNianType.Yes;
            this.rbXuanNianShowAsc.Checked = item.XNShowOrder == LuckyItem.XuanNianShowOrder.ASC;
            this.rbXuanNianShowDesc.Checked = item.XNShowOrder == LuckyItem.XuanNianShowOrder.DESC;
            // The suspense count Text is set before and after binding, so the value still shows
            // after the data source is attached.
            this.cbxXuanNianCount.Text = item.XuanNianCount.ToString();

            dics = new List<Obremex.CommonLib.Model.Dictionary>();
            foreach (int i in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 })
            {
                dics.Add(new CommonLib.Model.Dictionary() { Name = i.ToString(), Value = i.ToString() });
            }
            this.cbxXuanNianCount.DataSource = dics;
            this.cbxXuanNianCount.ValueMember = "Value";
            this.cbxXuanNianCount.DisplayMember = "Name";
            this.cbxXuanNianCount.Text = item.XuanNianCount.ToString();
        }


        private void cbxImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbxImage.SelectedValue != null)
            {
                this.loadPreview(this.cbxImage.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Builds StartupPath\Schema\Images\Items\name. An empty name or a missing file leaves the
        /// current preview unchanged.
        /// </summary>
        private void loadPreview(string imageName)
        {
            if (string.IsNullOrEmpty(imageName)) { return; }
            string imageFile = string.Format("{0}\\Schema\\Images\\Items\\{1}",
                Application.StartupPath, imageName);

            if (System.IO.File.Exists(imageFile))
            {
                this.pbxPreview.Load(imageFile);
            }
        }

        private void btnTitleFont_Click(object sender, EventArgs e)
        {
        }

        private void btnTitleColor_Click(object sender, EventArgs e)
        {
        }


        private void btnLuckyItemRateFont_Click(object sender, EventArgs e)
        {
        }

        private void btnLuckyItemRateColor_Click(object sender, EventArgs e)
        {
        }

        private void cbxLuckyItemRate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnLuckyItemFont_Click(object sender, EventArgs e)
        {
        }

        private void btnLuckyItemColor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the image list from the files in the items folder. The first entry, "无", has an
        /// empty value, which means no image.
        /// </summary>
        private void update_images()
        {
            List<Obremex.CommonLib.Model.Dictionary> dics = new List<Obremex.CommonLib.Model.Dictionary>();
            dics.Add(new CommonLib.Model.Dictionary() { Name = "无", Value = "" });
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(string.Format("{0}\\Schema\\Images\\Items\\",
                Application.StartupPath));
            // Made on first use, so there is a folder to list and to import into.
            dir.Create();
            // Each entry's display name and value are both the result of getFullFileName on the
            // file name.
            foreach (System.IO.FileInfo finfo in dir.GetFiles())
            {
                string imageName = Obremex.CommonLib.IO.Path.getFullFileName(finfo.Name);
                dics.Add(new CommonLib.Model.Dictionary() { Name = imageName, Value = imageName });
            }

            this.cbxImage.DataSource = dics;
            this.cbxImage.ValueMember = "Value";
            this.cbxImage.DisplayMember = "Name";
            // Restores the item's saved image before the change handler is attached below, so this
            // selection does not trigger a preview load through it.
            if (this.item != null && !string.IsNullOrEmpty(item.Image.Name))
            {
                this.cbxImage.SelectedValue = item.Image.Name;
            }
            this.cbxImage.SelectedIndexChanged += new EventHandler(cbxImage_SelectedIndexChanged);
        }

        /// <summary>
        /// Copies a chosen png, jpg or gif into the items folder under a new name, then refreshes
        /// the list and selects it.
        /// </summary>
        private void btnImportImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "图片文件|*.png;*.jpg;*.gif";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                string imageFolder = string.Format("{0}\\Schema\\Images\\Items\\",
                    Application.StartupPath);

                string extName = Obremex.CommonLib.IO.Path.getExtName(openDialog.FileName);
                // The new name is the source file name, an underscore, ten digits from the
                // month-to-second time, and the original extension. This keeps repeated imports of
                // the same file from overwriting each other.
                string imageFileName = Obremex.CommonLib.IO.Path.getFileName(openDialog.FileName) +
                    "_" + DateTime.Now.ToString("MMddHHmmss") + extName;
                String originalFilePath = openDialog.FileName;
                string imageFilePath = string.Format("{0}{1}", imageFolder, imageFileName);
                var imageSize = Obremex.CommonLib.Image.ImageHelper.getImageSize(originalFilePath);

                // An image wider or taller than 1024 pixels is written through ImageHelper.Zoom
                // with 1024 and 0. A smaller one is copied as it is, overwriting any file of that
                // name.
                if (imageSize.Width > 1024 || imageSize.Height > 1024)
                {
                    Obremex.CommonLib.Image.ImageHelper.Zoom(originalFilePath,
                        imageFilePath, 1024, 0);
                }
                else
                {
                    System.IO.File.Copy(openDialog.FileName, imageFilePath, true);
                    this.item.Image.Name = imageFileName;
                }
                this.update_images();
                this.cbxImage.SelectedValue = imageFileName;
            }
            openDialog.Dispose();
        }

        private void btnDeleteImage_Click(object sender, EventArgs e)
        {
            // "无" (an empty value) or no selection names no file to delete.
            if (string.IsNullOrEmpty(cbxImage.SelectedValue as string))
                return;
            System.IO.File.Delete(string.Format("{0}\\Schema\\Images\\Items\\{1}", Application.StartupPath,
                this.cbxImage.SelectedValue.ToString()));
            // Refreshes the list so the deleted file no longer appears.
            this.update_images();
        }

        private void label9_Click(object sender, EventArgs e)
        {
            
        }

        private void tbxRowSpace_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Over 50 winners suggests a group count of the winner count divided by 50, using integer
        /// division. For example, 120 gives 2 and 175 gives 3, while 50 or fewer leaves the group
        /// count unchanged. Changing the group text raises the group handler, which then recomputes
        /// the column count.
        /// </summary>
        private void cbxLuckyCount_TextChanged(object sender, EventArgs e)
        {
            int count = 0;
            if (int.TryParse(this.cbxLuckyCount.Text, out count))
            {
                if (count > 50)
                {
                    this.cbxGroupCount.Text = (count / 50).ToString();
                }
            }
        }

        /// <summary>
        /// Suggests a column count from winners per group, capped at 3. For example, 10 winners in
        /// 5 groups gives 2 per group and 2 columns; 10 in 2 groups gives 5 and is capped at 3; 10
        /// in 20 groups gives 0 and falls back to 1.
        /// </summary>
        private void cbxGroupCount_TextChanged(object sender, EventArgs e)
        {
            int groupCount = 0;
            if (int.TryParse(this.cbxGroupCount.Text, out groupCount))
            {
                int luckyCount = 0;

                int.TryParse(this.cbxLuckyCount.Text, out luckyCount);
                // A missing or non-positive winner count leaves the column count unchanged.
                if (luckyCount <= 0) { return; }

                int columnCount = 1;
                if (luckyCount == 1)
                {
                    columnCount = 1;
                }
                else
                {
                    int perGroup = groupCount > 0 ? luckyCount / groupCount : 0;
                    if (perGroup <= 0)
                    {
                        columnCount = 1;
                    }
                    else if (perGroup <= 3)
                    {
                        columnCount = perGroup;
                    }
                    else
                    {
                        columnCount = 3;
                    }
                }

                this.cbxColumnCount.Text = columnCount.ToString();

                // When the group text equals the winner text, the show-before-draw option is
                // selected. The check compares strings, so "5" and "5" match but "05" and "5" do
                // not.
                if (cbxGroupCount.Text == cbxLuckyCount.Text)
                {
                    this.rbShowLIOnce.Checked = true;
                }
            }
        }

        private void tbxLuckyItemUnit_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnLuckNameColor_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes into item at once, so the change takes effect even if Apply is never pressed.
        /// </summary>
        private void cbxShowIndex_CheckedChanged(object sender, EventArgs e)
        {
            this.item.IsShowIndex = cbxShowIndex.Checked;
        }

        /// <summary>
        /// The first time, seeds the item's name font from the schema's scroll-area font so the
        /// font dialog opens with that style. The font is replaced only when the dialog returns OK.
        /// </summary>
        private void btnNameFont_Click(object sender, EventArgs e)
        {
            if (item.NameFont == null)
            {
                item.NameFont = new LuckyFont();
                item.NameFont.CopyFrom(Global.CurSchema.ScrollArea.Font);
            }
            var fontForm = new FontForm(item.NameFont);
            if (fontForm.ShowDialog() == DialogResult.OK)
            {
                item.NameFont = fontForm.luckyFont; ;
            }
            fontForm.Dispose();
        }

        /// <summary>
        /// Like the index check box, this writes straight into item without waiting for Apply.
        /// </summary>
        private void cbxIsUseCustomNameFont_CheckedChanged(object sender, EventArgs e)
        {
            this.item.IsUseCustomNameFont = this.cbxIsUseCustomNameFont.Checked;
        }

        private void LuckyItemEditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void LuckyItemEditForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.T)
            {
                if (e.Control)
                {
                    
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            
        }

        private void btnVerifyInnerFix_Click(object sender, EventArgs e)
        {
            
        }

        private void cbxShowType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The suspense radio buttons have AutoCheck off, so each click handler checks the clicked
        /// button and clears its partner. That makes each pair behave as one group.
        /// </summary>
        private void rbOrderShowAll_Click(object sender, EventArgs e)
        {
            ((RadioButton)sender).Checked = true;
            this.rbXuanNianYes.Checked = false;
        }

        private void rbOrderShowOneByOne_Click(object sender, EventArgs e)
        {
            ((RadioButton)sender).Checked = true;
            this.rbXuanNianNone.Checked = false;
        }

        private void rbOrderShowAsc_Click(object sender, EventArgs e)
        {
            ((RadioButton)sender).Checked = true;
            this.rbXuanNianShowDesc.Checked = false;
        }

        private void rbOrderShowDesc_Click(object sender, EventArgs e)
        {
            ((RadioButton)sender).Checked = true;
            this.rbXuanNianShowAsc.Checked = false;
        }
    }
}

/*
 * Edits the draw's name list through BLL.LuckyName and BLL.NameGroup calls, using small prompts
 * that InputDialog builds on the fly. The groups and names fields hold the last database reads.
 * List-box rows map to groups offset by one because of the "全部" row at index 0, and each list-view
 * row carries its LuckyName in Tag. The form is reused: a user close only hides it, and each time
 * it is shown again it reloads the groups, keeping the chosen one when it still exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 名单管理: the groups on the left ("全部" first, id -1), the names of the chosen group on the
    /// right. Imports replace the chosen group's names (under "全部" the whole list); the Excel import
    /// by group (-99) reads the group from the first column and adds to what is there. Every change
    /// ends with NameManager.Reload so the next draw uses the names.
    /// </summary>
    public class NameManageForm : Form
    {
        /// <summary>
        /// Row 0 is "全部"; row i maps to groups[i - 1].
        /// </summary>
        private ListBox lbxGroups;
        private ListView lvNames;
        private Label lblCount;
        /// <summary>
        /// Groups in list-box order after the "全部" row, replaced on every LoadGroups.
        /// </summary>
        private List<NameGroup> groups = new List<NameGroup>();
        /// <summary>
        /// Names of the chosen group as last read. SaveImported counts them as the ones an import
        /// replaces, and the export writes them.
        /// </summary>
        private List<LuckyName> names = new List<LuckyName>();

        public NameManageForm()
        {
            Text = "名单管理";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 470);

            Label lblGroups = new Label { Text = "分组：", Location = new Point(12, 12), AutoSize = true };
            lbxGroups = new ListBox { Location = new Point(12, 32), Size = new Size(160, 340), IntegralHeight = false };
            // Every selection change reloads the right-hand list, including the changes LoadGroups
            // makes.
            lbxGroups.SelectedIndexChanged += (s, e) => LoadNames();
            Button btnAddGroup = new Button { Text = "添加分组", Location = new Point(12, 380), Width = 78 };
            Button btnRenameGroup = new Button { Text = "重命名", Location = new Point(94, 380), Width = 78 };
            Button btnDeleteGroup = new Button { Text = "删除分组", Location = new Point(12, 410), Width = 78 };
            btnAddGroup.Click += btnAddGroup_Click;
            btnRenameGroup.Click += btnRenameGroup_Click;
            btnDeleteGroup.Click += btnDeleteGroup_Click;

            lvNames = new ListView { Location = new Point(184, 32), Size = new Size(330, 400), View = View.Details, FullRowSelect = true, HideSelection = false };
            lvNames.Columns.Add("名字", 200);
            lvNames.Columns.Add("分组", 100);
            // Double-click runs the same rename as the button, which needs exactly one selected
            // row.
            lvNames.DoubleClick += btnRename_Click;
            lblCount = new Label { Location = new Point(184, 440), AutoSize = true };

            Button btnImportExcel = new Button { Text = "导入Excel", Location = new Point(524, 32), Width = 104 };
            Button btnImportExcelGroup = new Button { Text = "按首列分组导入", Location = new Point(524, 62), Width = 104 };
            Button btnImportTxt = new Button { Text = "导入TXT", Location = new Point(524, 92), Width = 104 };
            Button btnAdd = new Button { Text = "添加名字", Location = new Point(524, 142), Width = 104 };
            Button btnRename = new Button { Text = "修改名字", Location = new Point(524, 172), Width = 104 };
            Button btnDelete = new Button { Text = "删除名字", Location = new Point(524, 202), Width = 104 };
            Button btnMove = new Button { Text = "移动到分组", Location = new Point(524, 232), Width = 104 };
            Button btnExport = new Button { Text = "导出名单", Location = new Point(524, 282), Width = 104 };
            Button btnClose = new Button { Text = "关闭", Location = new Point(524, 410), Width = 104 };
            // CurrentGroupId is read at click time, so the import targets whatever group is chosen
            // then.
            btnImportExcel.Click += (s, e) => ImportExcel(CurrentGroupId);
            // -99 makes the loader take each name's group from the first column instead of the
            // chosen group.
            btnImportExcelGroup.Click += (s, e) => ImportExcel(-99);
            btnImportTxt.Click += btnImportTxt_Click;
            btnAdd.Click += btnAdd_Click;
            btnRename.Click += btnRename_Click;
            btnDelete.Click += btnDelete_Click;
            btnMove.Click += btnMove_Click;
            btnExport.Click += btnExport_Click;
            btnClose.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { lblGroups, lbxGroups, btnAddGroup, btnRenameGroup, btnDeleteGroup, lvNames, lblCount,
                btnImportExcel, btnImportExcelGroup, btnImportTxt, btnAdd, btnRename, btnDelete, btnMove, btnExport, btnClose });

            // Reloads on each show, so changes made while the form was hidden appear. The chosen
            // group is kept by id when it still exists.
            VisibleChanged += (s, e) =>
            {
                if (Visible)
                    LoadGroups(CurrentGroupId);
            };
            FormClosing += NameManageForm_FormClosing;
        }

        /// <summary>
        /// Id of the chosen group; -1 for "全部" or when nothing is chosen.
        /// </summary>
        private int CurrentGroupId
        {
            // Example: with groups [A (id 7), B (id 9)], index 2 gives groups[1].Id = 9; index 0
            // ("全部") or -1 (nothing chosen) gives -1.
            get { return lbxGroups.SelectedIndex > 0 ? groups[lbxGroups.SelectedIndex - 1].Id : -1; }
        }

        private void LoadGroups(int selectId)
        {
            // Groups are re-read before the rows are rebuilt so the row-to-group mapping matches
            // the new list.
            groups = BLL.NameGroup.get_group();
            lbxGroups.BeginUpdate();
            lbxGroups.Items.Clear();
            lbxGroups.Items.Add("全部");
            // Stays on row 0 ("全部") when selectId is -1 or no longer among the groups.
            int index = 0;
            foreach (NameGroup group in groups)
            {
                lbxGroups.Items.Add(group.GroupName);
                if (group.Id == selectId)
                    index = lbxGroups.Items.Count - 1;
            }
            lbxGroups.EndUpdate();
            // Setting the index fires SelectedIndexChanged, which loads the names; an unchanged index does not.
            if (lbxGroups.SelectedIndex == index)
                LoadNames();
            else
                lbxGroups.SelectedIndex = index;
        }

        private void LoadNames()
        {
            // A null result is treated as an empty list, so the count and the export still work.
            names = NameManager.LoadNamesFromDB(CurrentGroupId, "") ?? new List<LuckyName>();
            // Maps group id to group name for the second column. A GroupId missing from groups
            // leaves groupName null, which shows as an empty cell.
            Dictionary<int, string> groupNames = new Dictionary<int, string>();
            foreach (NameGroup group in groups)
                groupNames[group.Id] = group.GroupName;

            lvNames.BeginUpdate();
            lvNames.Items.Clear();
            foreach (LuckyName name in names)
            {
                string groupName;
                groupNames.TryGetValue(name.GroupId, out groupName);
                ListViewItem item = new ListViewItem(new string[] { name.ShowName, groupName ?? "" });
                item.Tag = name;
                lvNames.Items.Add(item);
            }
            lvNames.EndUpdate();
            // Shows the chosen group's count beside the database total, the figure the trial limit
            // checks.
            lblCount.Text = string.Format("本组 {0} 人，名单总数 {1} 人", names.Count, BLL.LuckyName.get_all_count());
        }

        /// <summary>
        /// After a change: the draw reloads its names, then the lists show the database again.
        /// </summary>
        private void Changed()
        {
            // Runs even after a failed save, so the draw and both lists follow the database rather
            // than in-memory edits.
            NameManager.Reload();
            LoadGroups(CurrentGroupId);
        }

        private List<LuckyName> SelectedNames()
        {
            // Each Tag holds the LuckyName that LoadNames stored in it.
            List<LuckyName> list = new List<LuckyName>();
            foreach (ListViewItem item in lvNames.SelectedItems)
                list.Add((LuckyName)item.Tag);
            return list;
        }

        private string CurrentGroupText
        {
            // Used in confirmation prompts, e.g. "分组“A”" or "全部名单".
            get { return lbxGroups.SelectedIndex > 0 ? "分组“" + lbxGroups.SelectedItem + "”" : "全部名单"; }
        }

        private void ImportExcel(int groupId)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Excel文件|*.xls;*.xlsx" };
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;
            // The -99 import adds names and the others replace them, so each asks a different
            // question.
            string question = groupId == -99
                ? "按第一列的分组名导入，名单将加入对应分组，是否继续？"
                : string.Format("导入的名单将替换{0}，是否继续？", CurrentGroupText);
            if (MessageBox.Show(question, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Cancelling either dialog returns before anything reaches the database.
            SaveImported(NameManager.LoadNamesFromExcel(ofd.FileName, groupId), groupId);
        }

        private void btnImportTxt_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "文本文件|*.txt" };
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;
            // Copied to a local so the loader lambda does not read the list box itself.
            int groupId = CurrentGroupId;
            if (MessageBox.Show(string.Format("导入的名单将替换{0}，是否继续？", CurrentGroupText), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // One name a line, read through a WaitForm like the Excel import.
            List<LuckyName> repeatNames = new List<LuckyName>();
            WaitForm wait = new WaitForm();
            wait.InputParam1 = ofd.FileName;
            wait.Begin(form => NameManager.LoadNamesFromTxtFile(form.InputParam1.ToString(), out repeatNames, form.progress, groupId));
            // Blocks until the wait form closes; the loaded names are then taken from
            // wait.OutputParam.
            wait.ShowDialog(this);
            if (repeatNames.Count > 0)
                MessageBox.Show(string.Format("有{0}个重复的名字未导入", repeatNames.Count));
            // The as cast turns a missing or non-list result into null, which SaveImported reports
            // as nothing read.
            SaveImported(wait.OutputParam as List<LuckyName>, groupId);
        }

        /// <summary>
        /// Saving replaces the group's names (all names for -1; nothing for -99), so a list that
        /// could not be read leaves the group as it was.
        /// </summary>
        private void SaveImported(List<LuckyName> list, int groupId)
        {
            if (list == null || list.Count == 0)
            {
                MessageBox.Show("未读取到名单");
                return;
            }
            // A trial keeps 30 names in all: the loaders cap one file, and the other groups count too.
            if (!Global.Instance.IsReg("All"))
            {
                // Room is 30 minus the names that remain after the import. Example: 25 in total
                // with 10 in the chosen group gives 30 - (25 - 10) = 15. For -99 nothing is
                // replaced, so room = 30 - 25 = 5.
                int room = 30 - (BLL.LuckyName.get_all_count() - (groupId == -99 ? 0 : names.Count));
                if (list.Count > room)
                {
                    // Room goes negative when the remaining names already exceed 30; clamping to 0
                    // keeps the GetRange count valid.
                    room = Math.Max(room, 0);
                    MessageBox.Show(string.Format("试用版本最多允许30位参与者，本次仅导入{0}名。", room));
                    list = list.GetRange(0, room);
                    // With no room, nothing is saved and the lists are not reloaded.
                    if (room == 0)
                        return;
                }
            }
            // A failed save is reported, but Changed still runs so the lists show what the
            // database holds.
            if (!NameManager.SaveNamesToDB(list, groupId))
                MessageBox.Show("导入失败");
            Changed();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Names typed in one by one count against the trial's 30 like the imports do.
            if (!Global.Instance.IsReg("All") && BLL.LuckyName.get_all_count() >= 30)
            {
                MessageBox.Show("试用版本最多允许30位参与者。");
                return;
            }
            // Cancel and an all-blank entry both end here.
            string showName = InputText("添加名字", "名字：", "");
            if (string.IsNullOrEmpty(showName))
                return;
            // Duplicates are checked against the whole list, not just this group.
            if (BLL.LuckyName.query(showName) != null)
            {
                MessageBox.Show("名单中已有该名字");
                return;
            }
            LuckyName name = new LuckyName();
            name.ShowName = showName;
            // A name added while "全部" is chosen gets group id -1.
            name.GroupId = CurrentGroupId;
            if (!BLL.LuckyName.add(name))
                MessageBox.Show("添加失败");
            Changed();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            List<LuckyName> selected = SelectedNames();
            if (selected.Count != 1)
            {
                MessageBox.Show("请选择一个名字");
                return;
            }
            LuckyName name = selected[0];
            string showName = InputText("修改名字", "名字：", name.ShowName);
            // Blank or unchanged names are not written.
            if (string.IsNullOrEmpty(showName) || showName == name.ShowName)
                return;
            // The cached object changes before the update, but Changed re-reads from the database,
            // so a refused rename does not stay on screen.
            name.ShowName = showName;
            // ShowName is unique, so a name already in the list is refused.
            if (!BLL.LuckyName.update(name))
                MessageBox.Show("修改失败，名单中可能已有该名字");
            Changed();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<LuckyName> selected = SelectedNames();
            if (selected.Count == 0)
            {
                MessageBox.Show("请选择要删除的名字");
                return;
            }
            if (MessageBox.Show(string.Format("确定删除选中的{0}个名字？", selected.Count), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Names are deleted one at a time by id, and Changed then shows what remains.
            foreach (LuckyName name in selected)
                BLL.LuckyName.delete(name.Id);
            Changed();
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            List<LuckyName> selected = SelectedNames();
            if (selected.Count == 0)
            {
                MessageBox.Show("请选择要移动的名字");
                return;
            }
            // The picker lists only real groups, so with none there is nowhere to move names to.
            if (groups.Count == 0)
            {
                MessageBox.Show("请先添加分组");
                return;
            }
            ComboBox cbxGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (NameGroup group in groups)
                cbxGroup.Items.Add(group.GroupName);
            // Preselecting the first group keeps SelectedIndex valid if OK is pressed without a
            // choice. DropDownList rules out typed text.
            cbxGroup.SelectedIndex = 0;
            if (InputDialog("移动到分组", "分组：", cbxGroup) != DialogResult.OK)
                return;
            // The combo box was filled in groups order, so its index maps straight to groups.
            int groupId = groups[cbxGroup.SelectedIndex].Id;
            foreach (LuckyName name in selected)
                BLL.LuckyName.move(name.Id, groupId);
            Changed();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog { Filter = "Excel 97-2003|*.xls|Excel 2007|*.xlsx", FileName = "名单.xls" };
            if (sfd.ShowDialog(this) != DialogResult.OK)
                return;
            // Writes the names as last loaded, which is the chosen group's list shown on the
            // right.
            if (Global.schemaManager.SaveNamesForFile(sfd.FileName, names))
                MessageBox.Show("导出成功");
            else
                MessageBox.Show("导出失败");
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            string groupName = InputText("添加分组", "分组名：", "");
            if (string.IsNullOrEmpty(groupName))
                return;
            NameGroup group = new NameGroup();
            group.GroupName = groupName;
            if (!BLL.NameGroup.add_group(group))
            {
                MessageBox.Show("添加失败");
                return;
            }
            // The new group is read back by name to learn its id so it can be selected; a null
            // lookup selects "全部".
            group = BLL.NameGroup.get_group(groupName);
            LoadGroups(group == null ? -1 : group.Id);
        }

        private void btnRenameGroup_Click(object sender, EventArgs e)
        {
            // Row 0 ("全部") and no selection (-1) are not real groups.
            if (lbxGroups.SelectedIndex <= 0)
            {
                MessageBox.Show("请选择一个分组");
                return;
            }
            NameGroup group = groups[lbxGroups.SelectedIndex - 1];
            string groupName = InputText("重命名分组", "分组名：", group.GroupName);
            if (string.IsNullOrEmpty(groupName) || groupName == group.GroupName)
                return;
            // Changes the cached group only; LoadGroups re-reads, so a refused rename shows the
            // old name again.
            group.GroupName = groupName;
            if (!BLL.NameGroup.modify_group(group))
                MessageBox.Show("修改失败，已有同名分组");
            // Reselects the same group by id whether or not the rename succeeded.
            LoadGroups(group.Id);
        }

        private void btnDeleteGroup_Click(object sender, EventArgs e)
        {
            if (lbxGroups.SelectedIndex <= 0)
            {
                MessageBox.Show("请选择一个分组");
                return;
            }
            NameGroup group = groups[lbxGroups.SelectedIndex - 1];
            if (MessageBox.Show(string.Format("删除分组“{0}”及其中的名单？", group.GroupName), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The names go with the group: names left pointing at a missing group break the
            // prize quotas, which look their group up by id.
            if (!BLL.LuckyName.clear(group.Id) || !BLL.NameGroup.delete_group(group))
                MessageBox.Show("删除失败");
            // CurrentGroupId still holds the deleted id, which the re-read groups lack, so the
            // view falls back to "全部".
            Changed();
        }

        private void NameManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ShowForm toggles visibility, so a user close only hides the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as the application exiting, let the form close.
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Asks for one line of text; null when cancelled, otherwise the trimmed text.
        /// </summary>
        private string InputText(string title, string prompt, string value)
        {
            TextBox tbx = new TextBox { Text = value };
            if (InputDialog(title, prompt, tbx) != DialogResult.OK)
                return null;
            return tbx.Text.Trim();
        }

        /// <summary>
        /// A small OK/Cancel dialog around one input control.
        /// </summary>
        private DialogResult InputDialog(string title, string prompt, Control input)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(300, 90);
                Label lblPrompt = new Label { Text = prompt, Location = new Point(12, 18), AutoSize = true };
                input.Location = new Point(80, 15);
                input.Width = 205;
                // OK and Cancel close the dialog through their DialogResult alone; no input is
                // checked here.
                Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(129, 52), Width = 75 };
                Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 52), Width = 75 };
                form.Controls.AddRange(new Control[] { lblPrompt, input, btnOK, btnCancel });
                form.AcceptButton = btnOK;
                form.CancelButton = btnCancel;
                // Shown modal over this form; the result tells the caller which button closed it.
                return form.ShowDialog(this);
            }
        }
    }
}

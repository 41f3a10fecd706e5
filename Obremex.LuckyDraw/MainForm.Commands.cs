using Obremex.CommonLib.App;
using Obremex.Framework.UI.WinForm;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Log = Obremex.CommonLib.App.Log;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The draw window's commands that open other windows or change the draw from the console.
    /// </summary>
    public partial class MainForm
    {
        private ControllerForm controllerForm;
        private DesignForm designForm;
        private SceneSettingForm2 settingForm;
        private SystemSettingForm systemSettingForm;
        private NameManageForm nameForm;
        private ContextMenuStrip cmsMain = new ContextMenuStrip();
        private ToolStripMenuItem tsmiShowTaskBar = new ToolStripMenuItem("显示任务栏");

        private void InitMenus()
        {
            tsmiShowTaskBar.Click += new EventHandler(tsmiShowTaskBar_Click);
            cmsMain.Items.Add(tsmiShowTaskBar);
            cmsMain.Opening += (s, e) => tsmiShowTaskBar.Checked = designForm != null && designForm.Visible;
            this.ContextMenuStrip = cmsMain;
        }

        /// <summary>
        /// The right-click menu of an area; "ResultArea" is the winners area. That menu is built
        /// afresh on each call: a results-scroll window takes its items into its own menu.
        /// </summary>
        public ContextMenuStrip getMenu(string name)
        {
            if (name == "ResultArea")
            {
                ToolStripMenuItem tsmiShowAll = new ToolStripMenuItem("显示全部结果") { Name = "tsmiShowAllResults" };
                tsmiShowAll.Checked = Global.CurSchema.ResultArea.IsShowAllResults;
                tsmiShowAll.Click += (s, e) =>
                {
                    Global.CurSchema.ResultArea.IsShowAllResults = !Global.CurSchema.ResultArea.IsShowAllResults;
                    Global.CurSchema.Save();
                    Global.CurSchema.ResetResult(true);
                };
                ContextMenuStrip cmsResultArea = new ContextMenuStrip();
                cmsResultArea.Items.Add(tsmiShowAll);
                return cmsResultArea;
            }
            return cmsMain;
        }

        /// <summary>
        /// The design toolbar stands at the bottom of the draw window unless the user hid it.
        /// </summary>
        private void ShowDesignForm()
        {
            if (designForm == null)
            {
                designForm = new DesignForm();
                designForm.ParentForm = this;
                designForm.StartPosition = FormStartPosition.Manual;
                AddOwnedForm(designForm);
            }
            designForm.Location = new System.Drawing.Point(Bounds.Left + (Bounds.Width - designForm.Width) / 2, Bounds.Bottom - designForm.Height);
            if (!Obremex.CommonLib.App.Global.config.getBoolValue("IsHideTaskBar", false))
                designForm.Show();
        }

        private void tsmiShowTaskBar_Click(object sender, EventArgs e)
        {
            Obremex.CommonLib.App.Global.config.setBoolValue("IsHideTaskBar", false);
            ShowDesignForm();
        }

        private void ShowControllerForm()
        {
            if (controllerForm == null || controllerForm.IsDisposed)
            {
                controllerForm = new ControllerForm();
                controllerForm.ParentForm = this;
            }
            ShowForm(controllerForm, false);
        }

        /// <summary>
        /// Opens or closes the scheme editor, behind the settings password.
        /// </summary>
        public void ShowSettingForm()
        {
            if (settingForm == null || settingForm.IsDisposed)
            {
                settingForm = new SceneSettingForm2();
                settingForm.ParentForm = this;
            }
            ShowForm(settingForm, true);
        }

        private void ShowSystemSettingForm()
        {
            if (systemSettingForm == null || systemSettingForm.IsDisposed)
                systemSettingForm = new SystemSettingForm();
            ShowForm(systemSettingForm, true);
        }

        private void ShowNameForm()
        {
            if (nameForm == null || nameForm.IsDisposed)
                nameForm = new NameManageForm();
            ShowForm(nameForm, true);
        }

        private void ChangeOrder()
        {
            new ChangeOrderForm().ShowDialog(this);
        }

        private void PlayBanJiang()
        {
            if (string.IsNullOrEmpty(Global.CurSchema.BanJiangMusic.Name))
                return;
            string path = string.Format("{0}\\Schema\\Music\\BanJiang\\{1}", Application.StartupPath, Global.CurSchema.BanJiangMusic.Name);
            Mp3Manager.Instance.AsynPlay(path, false);
        }

        /// <summary>
        /// Prints every winner drawn so far in one job, on the full-list page.
        /// </summary>
        private void Print()
        {
            PrintEntity pe = new PrintEntity();
            pe.goals.AddRange(BLL.Goal.query("", Goal.get_list_status(10), -1));
            if (pe.goals.Count == 0)
            {
                MessageBox.Show("尚未生成结果");
                return;
            }
            PrintManager.Instance.isManual = true;
            PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), pe);
        }

        /// <summary>
        /// Asks which prize to act on; only prizes that pass the filter are offered.
        /// </summary>
        private LuckyItem SelectLuckyItem(string tip, Predicate<LuckyItem> filter)
        {
            SelectLuckyItemForm form = new SelectLuckyItemForm();
            form.tip = tip;
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                if (filter(li))
                    form.listLuckItems.Add(new Obremex.CommonLib.Model.Dictionary() { Name = li.Title.Caption, Value = li.Title.Caption });
            }
            if (form.listLuckItems.Count == 0)
            {
                MessageBox.Show("没有可选择的奖项");
                return null;
            }
            if (form.ShowDialog(this) != DialogResult.OK)
                return null;
            return form.item;
        }

        /// <summary>
        /// Shows the winners of one chosen prize on the results screen, or goes back.
        /// </summary>
        public void SwitchFixResult()
        {
            if (Global.schemaManager.IsShowResult)
            {
                Global.schemaManager.IsShowResult = false;
                Global.CurSchema.ResetResult(true);
                return;
            }
            LuckyItem li = SelectLuckyItem("请选择要显示结果的奖项", x => x.DidCount > 0);
            if (li == null)
                return;
            // The scene reads the winners of each listed prize from the database.
            Global.schemaManager.NewResultScene.ShowResults.Clear();
            Global.schemaManager.NewResultScene.ShowResults.Add(new LuckyResult() { LuckyItem = li });
            Global.schemaManager.NewResultScene.reset();
            Global.schemaManager.IsShowResult = true;
        }

        /// <summary>
        /// Adds a temporary prize, drawn like the others.
        /// </summary>
        public void add_lucky()
        {
            LuckyItemEditForm form = new LuckyItemEditForm();
            // The form fills its fields from the item, so the new item starts with its defaults.
            form.item = new LuckyItem() { IsTemp = true, Type = "Text", LuckyCount = 1, GroupCount = 1, LIShowType = LIShowType.Once };
            form.SaveAndClose = true;
            if (form.ShowDialog(this) != DialogResult.OK)
                return;
            form.item.Init();
            Global.CurSchema.LuckyItems.Add(form.item);
            // After the last prize a press has nothing to step on, so the new prize comes up now.
            if (Global.CurSchema.CurrentLuckyItem != null && Global.CurSchema.CurrentLuckyItem.Status == LuckyRunStatus.Over)
                Global.schemaManager.Next();
            TaskManager.Instance.call_update_cache();
        }

        /// <summary>
        /// Gives up the places of a prize that are not drawn yet.
        /// </summary>
        public void RemoveLucky()
        {
            LuckyItem li = SelectLuckyItem("请选择要放弃的奖项", x => x.DidCount < x.LuckyCount);
            if (li == null)
                return;
            BLL.Goal.clear_prepare(li.Title.Caption);
            li.LuckyCount = li.DidCount;
            // The prize on screen stops, so the next press steps on from it.
            li.Status = li == Global.CurSchema.CurrentLuckyItem ? LuckyRunStatus.Stop : LuckyRunStatus.Over;
            TaskManager.Instance.call_update_cache();
        }

        /// <summary>
        /// Voids one winner of a chosen prize.
        /// </summary>
        public void CancelMan()
        {
            LuckyItem li = SelectLuckyItem("请选择要作废中奖者的奖项", x => x.DidCount > 0);
            if (li == null)
                return;
            List<Goal> goals = BLL.Goal.query(li.Title.Caption, Goal.get_list_status(10), -1);
            SelectLuckyItemForm form = new SelectLuckyItemForm();
            form.tip = "请选择要作废的中奖者";
            foreach (Goal goal in goals)
                form.listLuckItems.Add(new Obremex.CommonLib.Model.Dictionary() { Name = goal.ShowName, Value = goal.Id.ToString() });
            if (goals.Count == 0 || form.ShowDialog(this) != DialogResult.OK || form.select_index < 0)
                return;
            Goal man = goals[form.select_index];
            BLL.Log.add(LogType.Result, string.Format("{0} 作废: {1}", li.Title.Caption, man.ShowName));
            BLL.Goal.cancel(man);
            Global.CurSchema.ResetResult(true);
        }

        /// <summary>
        /// Draws again the places of voided winners of a chosen prize.
        /// </summary>
        public void AppendMan()
        {
            LuckyItem li = SelectLuckyItem("请选择要补抽的奖项", x => x.CancelCount > 0);
            if (li == null)
                return;
            li.IsAppendMode = true;
            if (!li.pre_generate_append_goal_names())
            {
                li.IsAppendMode = false;
                MessageBox.Show("可抽取的人数不足，无法补抽");
                return;
            }
            Global.schemaManager.IsShowResult = false;
            Global.CurSchema.CurrentLuckyItem = li;
            li.Status = LuckyRunStatus.Running;
            li.pre_generate_show_names();
        }

        /// <summary>
        /// Writes the draw results into the results folder as a text file or an Excel file.
        /// </summary>
        public void ExportResult(string format, bool isOpen)
        {
            List<Model.Log> logs = BLL.Log.query(LogType.Result);
            if (logs.Count == 0)
            {
                MessageBox.Show("尚未生成结果");
                return;
            }
            Obremex.CommonLib.IO.Path.createFolder(Global.Instance.ResultFolder);
            string name = string.Format("{0}\\中奖结果_{1}", Global.Instance.ResultFolder, DateTime.Now.ToString("yyyyMMddHHmmss"));
            string filePath;
            bool ok;
            if (format == "excel")
            {
                filePath = name + ".xls";
                DataTable dt = new DataTable();
                dt.Columns.Add("奖项");
                dt.Columns.Add("序号");
                dt.Columns.Add("中奖者");
                dt.Columns.Add("时间");
                foreach (LuckyItem li in Global.CurSchema.LuckyItems)
                {
                    foreach (Goal goal in BLL.Goal.query(li.Title.Caption, Goal.get_list_status(11), -1))
                        dt.Rows.Add(li.Title.Caption, goal.Index, goal.ShowName, goal.Time.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                ok = Obremex.CommonLib.Util.ExcelIOHelper.Instance.Save03File(filePath, dt);
            }
            else
            {
                filePath = name + ".txt";
                StringBuilder sb = new StringBuilder();
                foreach (LuckyItem li in Global.CurSchema.LuckyItems)
                {
                    List<Goal> goals = BLL.Goal.query(li.Title.Caption, Goal.get_list_status(11), -1);
                    if (goals.Count == 0)
                        continue;
                    sb.AppendFormat("{0} {1}\r\n", li.Title.Caption, li.PrizeName);
                    foreach (Goal goal in goals)
                        sb.AppendFormat("{0}\t{1}\r\n", goal.Index, goal.ShowName);
                    sb.Append("\r\n");
                }
                ok = Obremex.CommonLib.IO.File.WriteFileContent(filePath, sb.ToString());
            }
            if (!ok)
            {
                MessageBox.Show("文件无法写入，请尝试以管理员身份运行");
                return;
            }
            if (isOpen)
                Open(Global.Instance.ResultFolder);
        }

        /// <summary>
        /// Opens a file, folder or page with the system's viewer; where there is none, says so.
        /// </summary>
        internal static void Open(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
                MessageBox.Show("无法打开：" + target);
            }
        }

        /// <summary>
        /// Signs in to the maker's licence service.
        /// </summary>
        public void UserLogin()
        {
            if (new UserLoginForm().ShowDialog(this) == DialogResult.OK && controllerForm != null)
                controllerForm.setTitle();
        }

        private void Buy()
        {
            MessageBox.Show(string.Format("购买及注册请访问 {0}", Obremex.CommonLib.App.Global.OfficalWebsite));
        }

        /// <summary>
        /// Hands over to the maker's site for the new version once the window has closed.
        /// </summary>
        private void LaunchUpdate()
        {
            try
            {
                Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite);
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
        }
    }
}

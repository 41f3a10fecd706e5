using BaseLib;
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.Model;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Log = Obremex.CommonLib.App.Log;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The full-screen draw window: paints the scheme every frame, runs the worker that picks the
    /// scrolling names, and turns keys, clicks and commands into draw steps.
    /// </summary>
    public partial class MainForm : BaseMainForm
    {
        /// <summary>
        /// Sent by LuckyItem.generateNames when the winners of a round come out.
        /// </summary>
        public const int WM_LUCKY_RESULT = 1025;

        private Timer timerDraw = new Timer();
        private Timer timerMusic = new Timer();
        private MultiThreadManager mtmTask = new MultiThreadManager();
        private DateTime lastSwitchTime = DateTime.MinValue;

        protected override BaseSchemaManager SM
        {
            get { return Global.schemaManager; }
        }

        protected override BaseUIManager UIM
        {
            get { return Global.uiManager; }
        }

        /// <summary>
        /// Set by the console's update check: the new version is fetched once this window closes.
        /// </summary>
        public bool isLaunchUpdate { get; set; }

        public MainForm()
        {
            this.Text = "抽奖";
            this.BackColor = Color.Black;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyDown += new KeyEventHandler(MainForm_KeyDown);
            this.MouseDown += new MouseEventHandler(MainForm_MouseDown);
            this.MouseMove += new MouseEventHandler(MainForm_MouseMove);
            this.MouseUp += new MouseEventHandler(MainForm_MouseUp);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            InitMenus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Global.Instance.mainForm = this;
            Global.Instance.CreateInstance(this);

            string lastSchema = Obremex.CommonLib.App.Global.config.getValue("LastSchema");
            if (string.IsNullOrEmpty(lastSchema))
                Global.schemaManager.ReLoad();
            else
                Global.schemaManager.ReLoad(lastSchema);

            resize(SM.IsFullScreen, getCurrentShowScreen());

            TaskManager.Instance.LaunchTask(this);
            PrintManager.Instance.LaunchTask(this);

            mtmTask.AddThread(run_task, null);
            mtmTask.ChangeSleepTimeOut(30);
            mtmTask.Start();

            timerDraw.Interval = 40;
            timerDraw.Tick += new EventHandler(timerDraw_Tick);
            timerDraw.Start();
            timerMusic.Interval = 500;
            timerMusic.Tick += new EventHandler(timerMusic_Tick);
            timerMusic.Start();

            ShowDesignForm();
        }

        /// <summary>
        /// The worker: lays the scheme out on the canvas and picks the names that scroll.
        /// </summary>
        private bool run_task(object param)
        {
            try
            {
                if (Global.CurSchema != null)
                    SM.do_task();
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
            return true;
        }

        private void timerDraw_Tick(object sender, EventArgs e)
        {
            DrawFrame();
        }

        private void timerMusic_Tick(object sender, EventArgs e)
        {
            Mp3Manager.Instance.CheckAsynPlay();
        }

        /// <summary>
        /// Paints one frame of the scheme onto the window.
        /// </summary>
        public void DrawFrame()
        {
            if (Global.uiManager == null || Global.CurSchema == null)
                return;
            Global.uiManager.MousePoint = Control.MousePosition;
            Global.Controller.BeginDraw();
            try
            {
                Global.CurSchema.Draw(ClientSize.Width, ClientSize.Height);
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
            Global.Controller.EndDraw();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Global.uiManager == null || Global.Controller == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            Global.Controller.Reset(this, ClientSize.Width, ClientSize.Height);
            SM.Bounds = RectangleToScreen(ClientRectangle);
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (Global.uiManager != null)
                SM.Bounds = RectangleToScreen(ClientRectangle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LUCKY_RESULT)
            {
                // The winners are out: show them at once. TaskManager refreshes the results once they
                // are saved.
                DrawFrame();
                return;
            }
            base.WndProc(ref m);
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            Schema.Schema schema = Global.CurSchema;
            if (schema != null && schema.CurDragObject == null)
                this.Cursor = Global.uiManager.IsDesignMode ? schema.CheckCursor(Control.MousePosition) : Cursors.Default;
        }

        /// <summary>
        /// In design mode a press picks the area under the mouse to drag or resize; otherwise a left
        /// click on the state button steps the draw.
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            Schema.Schema schema = Global.CurSchema;
            if (schema == null || e.Button != MouseButtons.Left)
                return;
            Global.uiManager.MousePoint = Control.MousePosition;
            if (Global.uiManager.IsDesignMode)
            {
                schema.CurDragObject = schema.GetActiveDragObject(Control.MousePosition);
                if (schema.CurDragObject != null)
                    schema.CurDragObject.PreDrag(Control.MousePosition, 5);
            }
            else if (!Global.schemaManager.IsShowResult && schema.Button.Layout.IsShow && schema.IsInButton(e.Location))
            {
                SwitchScroll();
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            Schema.Schema schema = Global.CurSchema;
            if (schema == null || schema.CurDragObject == null)
                return;
            Global.uiManager.MousePoint = Control.MousePosition;
            schema.CurDragObject.EndDrag();
            schema.CurDragObject = null;
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEvent(e);
        }

        /// <summary>
        /// Looks the key up among the shortcut keys and runs the command it is bound to.
        /// </summary>
        public void KeyEvent(KeyEventArgs e)
        {
            // A key typed into a text box (the scheme editor and the console forward their keys
            // here) is text; only shortcuts with Ctrl or Alt act on the draw from there.
            if (!e.Control && !e.Alt
                && Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.ActiveControl is TextBoxBase && f.ActiveControl.Focused))
                return;
            ShortKey sk = BLL.ShortKey.query_by_keycode(e.KeyCode.ToString(), e.Control, e.Alt, e.Shift);
            if (sk == null)
            {
                if (e.KeyCode == Keys.C && !e.Control && !e.Alt)
                    RevealSuspense();
                return;
            }
            switch (sk.BizCode)
            {
                case "SwitchScroll":
                case "SwitchScroll2":
                    SwitchScroll();
                    break;
                case "EndScroll":
                    EndScroll();
                    break;
                case "SwitchAllResult":
                    SwitchAllResult();
                    break;
                case "SwitchFixResult":
                    SwitchFixResult();
                    break;
                case "SwitchController":
                    DoCmd("Controll");
                    break;
                case "Restart":
                    DoCmd("Restart");
                    break;
                case "SwitchMusicPlay":
                    SwitchMusicPlay();
                    break;
                case "SwitchSetting":
                    ShowSettingForm();
                    break;
                case "PlayBanJiang":
                    DoCmd("BanJiang");
                    break;
                case "SwitchName":
                    DoCmd("NameManage");
                    break;
                case "MiniBox":
                    this.WindowState = FormWindowState.Minimized;
                    break;
            }
        }

        /// <summary>
        /// Steps the draw by the state the button shows: Launch, Start, Stop, then Next or Result.
        /// A press that comes within the NextDelay setting (seconds) of the last one is refused.
        /// </summary>
        public void SwitchScroll()
        {
            // Until the user saves a delay, the default that the system settings window shows.
            string nextDelay = BaseLib.BLL.Setting.get_setting_value("NextDelay");
            int delay;
            int.TryParse(string.IsNullOrEmpty(nextDelay) ? SystemSettingForm.DefaultNextDelay : nextDelay, out delay);
            if ((DateTime.Now - lastSwitchTime).TotalSeconds < delay)
                return;
            lastSwitchTime = DateTime.Now;

            Schema.Schema schema = Global.CurSchema;
            if (schema == null || Global.schemaManager.IsShowResult)
                return;
            LuckyItem li = schema.CurrentLuckyItem;
            if (li == null)
            {
                if (Global.schemaManager.BeginLucky())
                    Global.schemaManager.Next();
                return;
            }
            switch (li.Status)
            {
                case LuckyRunStatus.Plan:
                    li.Status = LuckyRunStatus.Running;
                    li.pre_generate_show_names();
                    break;
                case LuckyRunStatus.Running:
                    StopScroll(li);
                    break;
                case LuckyRunStatus.Stop:
                    // Wait until this round's winners have come out and been saved.
                    if (li.IsGenerateResult || TaskManager.Instance.Action == TaskAction.SaveResult || TaskManager.Instance.isSaving)
                        return;
                    li.IsAppendMode = false;
                    if (li.Luckys.Count >= li.LuckyCount)
                        li.Status = LuckyRunStatus.Over;
                    if (Global.schemaManager.HasNextLuckyItem())
                    {
                        Global.schemaManager.Next();
                    }
                    else
                    {
                        li.Status = LuckyRunStatus.Over;
                        Global.schemaManager.IsShowResult = true;
                        schema.ResetResult(true);
                    }
                    TaskManager.Instance.call_update_cache();
                    break;
            }
        }

        /// <summary>
        /// Stops the scroll: the names slow down, then the prepared winners come out.
        /// </summary>
        private void StopScroll(LuckyItem li)
        {
            li.StopStepCount = 5;
            li.IsGenerateResult = true;
            li.Status = LuckyRunStatus.Stop;
        }

        /// <summary>
        /// Stops a running scroll without stepping on.
        /// </summary>
        public void EndScroll()
        {
            LuckyItem li = Global.CurSchema == null ? null : Global.CurSchema.CurrentLuckyItem;
            if (li != null && li.Status == LuckyRunStatus.Running)
                StopScroll(li);
        }

        /// <summary>
        /// Reveals the next hidden character of a suspense draw.
        /// </summary>
        public void RevealSuspense()
        {
            LuckyItem li = Global.CurSchema == null ? null : Global.CurSchema.CurrentLuckyItem;
            if (li == null || li.Status != LuckyRunStatus.Running || li.XNType != LuckyItem.XuanNianType.Yes)
                return;
            if (li.cur_xn_index <= li.XuanNianCount)
                li.cur_xn_index++;
        }

        /// <summary>
        /// Shows or hides the full results screen.
        /// </summary>
        public void SwitchAllResult()
        {
            Global.schemaManager.IsShowResult = !Global.schemaManager.IsShowResult;
            Global.CurSchema.ResetResult(true);
        }

        public void SwitchMusicPlay()
        {
            bool pause = Obremex.CommonLib.App.Global.config.getValue("MusicPause") != "1";
            if (pause)
                Mp3Manager.Instance.Pause();
            else
                Mp3Manager.Instance.Resume();
            Obremex.CommonLib.App.Global.config.setValue("MusicPause", pause ? "1" : "0", true);
        }

        /// <summary>
        /// Runs a command of the console, the design toolbar or the settings forms.
        /// </summary>
        public object DoCmd(string cmd, object param = null)
        {
            switch (cmd)
            {
                case "SwitchScreen":
                    switch_screen((Screen)param);
                    break;
                case "Buy":
                    Buy();
                    break;
                case "Login":
                    UserLogin();
                    break;
                case "SystemSetting":
                    ShowSystemSettingForm();
                    break;
                case "NameManage":
                    ShowNameForm();
                    break;
                case "Setting":
                    ShowSettingForm();
                    break;
                case "DesignMode":
                    Global.uiManager.IsDesignMode = !Global.uiManager.IsDesignMode;
                    break;
                case "AutoLayout":
                    Global.CurSchema.AutoLayout(ClientSize.Width, ClientSize.Height);
                    Global.CurSchema.Save();
                    break;
                case "Print":
                    Print();
                    break;
                case "BanJiang":
                    PlayBanJiang();
                    break;
                case "ChangeOrder":
                    ChangeOrder();
                    break;
                case "Controll":
                    ShowControllerForm();
                    break;
                case "Restart":
                    Restart(true);
                    break;
                case "Exit":
                    this.Close();
                    break;
            }
            return null;
        }

        /// <summary>
        /// Starts the draw over: winners, prepared winners, the result log and the result cache are
        /// cleared and the scheme is loaded afresh, so the screen shows Launch again.
        /// </summary>
        public void Restart(bool isConfirm)
        {
            if (isConfirm && MessageBox.Show("确定要重新开始抽奖吗？已抽出的结果将被清除。", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            BLL.Goal.clear();
            BLL.Log.clear(LogType.Result);
            Global.schemaManager.Results.Clear();
            if (System.IO.File.Exists(Global.Instance.ResultCacheFile))
                System.IO.File.Delete(Global.Instance.ResultCacheFile);
            Global.schemaManager.IsShowResult = false;
            Global.schemaManager.ReLoad(Global.CurSchema.Name);
            Global.CurSchema.ResetResult(true);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerDraw.Stop();
            timerMusic.Stop();
            mtmTask.RemoveAllThread();
            mtmTask.Stop();
            TaskManager.Instance.stop();
            PrintManager.Instance.stop();
            Mp3Manager.Instance.Stop();
            save_windows_position();
            if (isLaunchUpdate)
                LaunchUpdate();
        }
    }
}

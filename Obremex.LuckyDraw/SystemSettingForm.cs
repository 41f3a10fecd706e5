using BaseLib;
using BaseLib.BLL;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class SystemSettingForm : Form
    {
        /// <summary>
        /// Seconds between two draw steps until the user saves a NextDelay; the draw window reads
        /// the same default.
        /// </summary>
        public const string DefaultNextDelay = "3";

        /// <summary>
        /// This field is shared by all shortcut boxes. Each KeyDown refills it through convert2Key,
        /// and the following KeyUp saves it through save_short_key, so the pair must stay in that
        /// order for the same box.
        /// </summary>
        private Model.ShortKey modelShortKey = new Model.ShortKey();

        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemSettingForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The scroll tip defaults to shown (true) when the setting is absent.
            Obremex.CommonLib.App.Global.config.setBoolValue("IsShowScrollTip", this.cbxIsShowScrollTip.Checked, true);
            // The draw window reads the tip from the scheme, so it is kept there too.
            Global.CurSchema.IsShowScrollTip = this.cbxIsShowScrollTip.Checked;
            Global.CurSchema.Save();
            // The delay is saved from Text rather than SelectedValue, so a value the user typed in
            // is kept as it stands.
            Setting.set_setting("NextDelay", cbxScrollDelay.Text, "");

            this.Close();
        }  

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemSettingForm_Load(object sender, EventArgs e)
        {
            // Load fires only on the first show. Because user closes only hide the form, values
            // changed elsewhere after that are not reloaded here.
            this.Reset();
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
            //快捷键初始化
            this.load_short_key("SwitchScroll", this.txtShortKeyStartScroll);
            this.load_short_key("SwitchScroll2", this.txtShortKeyStartScroll2);
            this.load_short_key("EndScroll", this.txtShortKeyEndScroll);
            this.load_short_key("SwitchAllResult", this.txtShortKeyBeginScrollResult);
            this.load_short_key("SwitchFixResult", this.txtShortKeyEndScrollResult);
            this.load_short_key("SwitchController", this.txtShortKeyCallController);
            this.load_short_key("Restart", this.txtShortKeyRestart);
            this.load_short_key("SwitchMusicPlay", this.txtShortKeyMuteSwitch);
            this.load_short_key("SwitchSetting", this.txtShortKeyCallSetting);
            this.load_short_key("PlayBanJiang", this.txtShortKeyBanJiang);
            this.load_short_key("SwitchName", this.txtShortKeyName);
            this.load_short_key("MiniBox", this.txtShortKeyMiniBox);

            //打印设置初始化
            string printMode = Setting.get_setting_value("Print.Mode");
            // A missing or empty Print.Mode falls back to "None", meaning no printing.
            if (string.IsNullOrEmpty(printMode))
            {
                printMode = "None";
            }

            this.cbxIsShowScrollTip.Checked = Obremex.CommonLib.App.Global.config.getBoolValue("IsShowScrollTip", true);

            // The handler is detached while the list is bound and the stored value selected.
            // Binding a DataSource and setting SelectedValue both raise SelectedIndexChanged,
            // which would otherwise write Print.Mode back during loading.
            this.cbxPrintMode.SelectedIndexChanged -= new System.EventHandler(this.cbxPrintMode_SelectedIndexChanged);
            List<Dictionary> printModes = new List<Dictionary>();
            printModes.Add(new Dictionary() { Name = "不打印", Value = "None" });
            printModes.Add(new Dictionary() { Name = "每轮结束都打印", Value = "Everyone" });
            printModes.Add(new Dictionary() { Name = "每个奖项结束后打印", Value = "EveryLI" });
            cbxPrintMode.DataSource = printModes;
            cbxPrintMode.ValueMember = "Value";
            cbxPrintMode.DisplayMember = "Name";
            // If the stored mode matches none of the three Values, no item that matches is
            // selected.
            cbxPrintMode.SelectedValue = printMode;
            this.cbxPrintMode.SelectedIndexChanged += new System.EventHandler(this.cbxPrintMode_SelectedIndexChanged);

            string nextDelay = Setting.get_setting_value("NextDelay");
            // A missing or empty NextDelay falls back to 3 seconds.
            if (string.IsNullOrEmpty(nextDelay))
            {
                nextDelay = DefaultNextDelay;
            }
            List<Dictionary> delays = new List<Dictionary>();
            delays.Add(new Dictionary() { Name = "1", Value = "1" });
            delays.Add(new Dictionary() { Name = "2", Value = "2" });
            delays.Add(new Dictionary() { Name = "3", Value = "3" });
            delays.Add(new Dictionary() { Name = "4", Value = "4" });
            delays.Add(new Dictionary() { Name = "5", Value = "5" });
            delays.Add(new Dictionary() { Name = "8", Value = "8" });
            delays.Add(new Dictionary() { Name = "10", Value = "10" });
            delays.Add(new Dictionary() { Name = "15", Value = "15" });
            delays.Add(new Dictionary() { Name = "20", Value = "20" });
            cbxScrollDelay.DataSource = delays;
            cbxScrollDelay.ValueMember = "Value";
            cbxScrollDelay.DisplayMember = "Name";
            // This combo box is not a DropDownList, so Text is set directly. A stored delay that
            // is not in the list, such as "7", still shows as typed text.
            cbxScrollDelay.Text = nextDelay;


        }

        /// <summary>
        /// 打印模式改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxPrintMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Print mode is saved as soon as the selection changes, not by the Save button.
            // SelectedValue is one of the Value strings bound in Reset.
            Setting.set_setting("Print.Mode", this.cbxPrintMode.SelectedValue.ToString(), "");
        }

        /// <summary>
        /// 加载快捷键
        /// </summary>
        /// <param name="bizcode"></param>
        /// <param name="tbx"></param>
        private void load_short_key(string bizcode, TextBox tbx)
        {
            // When no shortcut is stored for the bizcode, the box keeps its designer text, which
            // is empty.
            Model.ShortKey shortKey = BLL.ShortKey.query_by_bizcode(bizcode);
            if (shortKey != null)
            {
                tbx.Text = shortKey.toString();
            }
        }

        /// <summary>
        /// 设置标题字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTitleFont_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // A user close (title bar or the Close and Save buttons) hides the form and
                // cancels the close, so the same instance is kept and shown again later. Focus
                // goes back to the main form first, so it stays in front once this window
                // disappears. Other close reasons, such as application exit, go through normally.
                Global.Instance.mainForm.Activate();
                this.Hide();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 将快捷键保存成字符串
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private string convert2Key(string bizcode, KeyEventArgs e)
        {
            // Every KeyDown resets the three modifier flags, so a flag from an earlier press never
            // carries over.
            this.modelShortKey.BizCode = bizcode;
            this.modelShortKey.Control = false;
            this.modelShortKey.Alt = false;
            this.modelShortKey.Shift = false;
            StringBuilder keyStr = new StringBuilder();
            keyStr.Length = 0;
            keyStr.Append("");

            if (e.Modifiers != Keys.None)
            {
                if (e.Control)
                {
                    this.modelShortKey.Control = true;
                    keyStr.Append("Ctrl + ");
                }
                if (e.Alt)
                {
                    this.modelShortKey.Alt = true;
                    keyStr.Append("Alt + ");

                }
                if (e.Shift)
                {
                    this.modelShortKey.Shift = true;
                    keyStr.Append("Shift + ");
                }
            }
            this.modelShortKey.KeyCode = e.KeyCode;
            //判断按下的键，比如A到Z就是65-90之间      
            if ((e.KeyValue >= 33 && e.KeyValue <= 40) ||
                (e.KeyValue >= 65 && e.KeyValue <= 90) ||
                (e.KeyValue >= 112 && e.KeyValue <= 123))
            {
                //设置按键的文本              
                keyStr.Append(e.KeyCode);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                // Top-row digits have enum names D0–D9, so the leading "D" is dropped. For
                // example, Ctrl+Shift+5 gives "Ctrl + Shift + 5".
                keyStr.Append(e.KeyCode.ToString().Substring(1));
            }
            else if (e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ShiftKey)
            {
                // Everything else shows the raw enum name. A lone Ctrl, Alt or Shift adds nothing,
                // so its text ends in "+" and is not stored.
                keyStr.Append(e.KeyCode.ToString());
            }
            // Both the display text and the return value come from the focused control. The
            // handlers rely on the read-only shortcut box that raised the event also being
            // ActiveControl.
            this.ActiveControl.Text = "";
            //设置控件的文本 
            this.ActiveControl.Text = keyStr.ToString();
            return keyStr.ToString();
        }

        /// <summary>
        /// 保存快捷键
        /// </summary>
        private void save_short_key()
        {
            string shortKey = this.ActiveControl.Text.TrimEnd();
            // Text that ends in "+" is cleared and nothing is stored. In that case the database
            // keeps its previous shortcut, while the box shows empty until the form is loaded
            // again.
            if (shortKey.Length >= 1 && shortKey.Substring(shortKey.Length - 1) == "+")
            {
                this.ActiveControl.Text = "";
                return;
            }
            // Each KeyUp stores the model last filled by KeyDown under that box's BizCode.
            BLL.ShortKey.update(this.modelShortKey);
        }

        /// <summary>
        /// 按键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyStartScroll_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchScroll", e);
        }

        /// <summary>
        /// 按键弹起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyStartScroll_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();
        }
        #region --其他快捷键--
        /// <summary>
        /// 快捷键停止摇奖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyEndScroll_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("EndScroll", e);
        }

        /// <summary>
        /// 快捷键停止摇奖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyEndScroll_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();
        }

        /// <summary>
        /// 快捷键关闭全部结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyBeginScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchAllResult", e);
        }

        /// <summary>
        /// 快捷键关闭全部结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyBeginScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();
        }

        /// <summary>
        /// 指定开奖结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyEndScrollResult_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchFixResult", e);
        }

        /// <summary>
        /// 指定开奖结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyEndScrollResult_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }

        /// <summary>
        /// 控制台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyCallController_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchController", e);

        }

        /// <summary>
        /// 控制台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyCallController_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyRestart_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("Restart", e);
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyRestart_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }
        /// <summary>
        /// 播放(静音)切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyMuteSwitch_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchMusicPlay", e);

        }

        /// <summary>
        /// 播放(静音)切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyMuteSwitch_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }
        #endregion

        /// <summary>
        /// 快捷键控制摇奖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyStartScroll2_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchScroll2", e);
        }

        /// <summary>
        /// 快捷键控制摇奖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyStartScroll2_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();
        }

        /// <summary>
        /// 快捷键调用设置面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyCallSetting_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchSetting", e);

        }

        /// <summary>
        /// 快捷键调用设置面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyCallSetting_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }

        /// <summary>
        /// 快捷键播放颁奖词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyBanJiang_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("PlayBanJiang", e);
        }

        /// <summary>
        /// 快捷键播放颁奖词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyBanJiang_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }

        /// <summary>
        /// 快捷键切换名单显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyNameSwitch_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("SwitchName", e);

        }

        /// <summary>
        /// 快捷键切换名单显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyNameSwitch_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();

        }

        /// <summary>
        /// 快捷键迷你框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyMiniBox_KeyDown(object sender, KeyEventArgs e)
        {
            this.convert2Key("MiniBox", e);
        }

        /// <summary>
        /// 快捷键迷你框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtShortKeyMiniBox_KeyUp(object sender, KeyEventArgs e)
        {
            this.save_short_key();
        }
    }
}

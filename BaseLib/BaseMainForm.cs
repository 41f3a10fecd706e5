/*
 * A base main form that remembers which monitor it is shown on and where it sits on that monitor,
 * using string values in BLL.Setting. The saved device name is resolved back to a Screen, and
 * positions are stored as offsets from that screen's top-left corner, so a window keeps its place
 * when moved between monitors. resize switches between a borderless form covering a whole screen
 * and a sizable window, and it records the window offset that switch_screen then reuses. ShowForm
 * attaches a child form as an owned form, can require a password first, and toggles the child's
 * visibility.
 */
using Obremex.CommonLib.App;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseLib
{
    [Designer("System.Windows.Forms.Design.FormDocumentDesigner, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.ComponentModel.Design.IRootDesigner))]
    public class BaseMainForm : Form
    {
        /// <summary>
        /// Matches the saved device name against the connected screens and falls back to the first
        /// entry of AllScreens when nothing is saved or that monitor is gone.
        /// </summary>
        protected Screen getCurrentShowScreen()
        {
            string screen_name = BLL.Setting.get_setting_value("cur_show_screen_name");
            foreach (Screen sc in Screen.AllScreens)
            {
                if (sc.DeviceName == screen_name)
                {
                    return sc;
                }
            }
            return Screen.AllScreens[0];
        }

        /// <summary>
        /// Offsets of the window from its screen's origin; resize writes them and switch_screen
        /// reads them straight after, so that pair of calls must stay in this order.
        /// </summary>
        protected int last_form_left = 0, last_form_top = 0;//主窗体左上角略过屏幕左上角的宽度和高度

        /// <summary>
        /// Supplies IsFullScreen to switch_screen; the base getter has no value, so a subclass must
        /// override it before switch_screen is called.
        /// </summary>
        protected virtual BaseSchemaManager SM { get; }
        protected virtual BaseUIManager UIM { get; }
        protected void switch_screen(Screen scr_new)
        {
            // The old screen has to be read before the new name is saved, because
            // getCurrentShowScreen reads that same setting.
            Screen scr_old = getCurrentShowScreen();
            BLL.Setting.set_setting("cur_show_screen_name", scr_new.DeviceName, "");
            // Passing the old screen makes resize measure the offset from it, so the window lands
            // at the same relative spot on the new screen.
            resize(SM.IsFullScreen, scr_new, scr_old);
            // In full-screen mode resize has already placed the form at the new screen's origin,
            // so only a window is put at its last offset.
            if (!SM.IsFullScreen)
                this.DesktopLocation = new System.Drawing.Point(scr_new.Bounds.X + last_form_left, scr_new.Bounds.Y + last_form_top);
        }

        /// <summary>
        /// 保存窗口位置
        /// </summary>
        protected void save_windows_position()
        {
            Screen scr = getCurrentShowScreen();
            // The saved position is relative to the screen; for example, a form at X 2020 on a
            // screen starting at X 1920 stores left as 100.
            int left = DesktopLocation.X - scr.Bounds.X;
            int top = DesktopLocation.Y - scr.Bounds.Y;
            if (left < 0)
            {
                left = 0;
            }
            if (left > scr.Bounds.Right)
            {
                left = scr.Bounds.Right - this.Bounds.Width;
            }
            if (top < 0)
            {
                top = 0;
            }
            // Values are saved as strings and parsed back by restore_windows_position.
            BLL.Setting.set_setting("last_form_left", left.ToString(), "");
            BLL.Setting.set_setting("last_form_top", top.ToString(), "");
            BLL.Setting.set_setting("last_form_width", this.Bounds.Width.ToString(), "");
            BLL.Setting.set_setting("last_form_height", this.Bounds.Height.ToString(), "");
        }
        protected void restore_windows_position()
        {
            Screen scr = getCurrentShowScreen();
            string last_form_top_str = BLL.Setting.get_setting_value("last_form_top");
            string last_form_left_str = BLL.Setting.get_setting_value("last_form_left");
            string last_form_width_str = BLL.Setting.get_setting_value("last_form_width");
            string last_form_height_str = BLL.Setting.get_setting_value("last_form_height");
            // A missing or unparsable setting leaves its value at 0, because TryParse writes 0 on
            // failure.
            int last_form_width = 0, last_form_height = 0, last_top = 0, last_left = 0;

            int.TryParse(last_form_width_str, out last_form_width);
            int.TryParse(last_form_height_str, out last_form_height);
            int.TryParse(last_form_top_str, out last_top);
            int.TryParse(last_form_left_str, out last_left);
            // A left offset above 5000 is treated as unusable and reset to the screen's left edge.
            if (last_left > 5000)
            {
                last_left = 0;
            }
            // Nothing is changed until a positive width and height have been saved; for example, a
            // saved left of 100 on a screen at X 1920 places the form at X 2020.
            if (last_form_width > 0 && last_form_height > 0)
            {
                this.DesktopLocation = new System.Drawing.Point(scr.Bounds.X + last_left, scr.Bounds.Y + last_top);
                this.Width = last_form_width;
                this.Height = last_form_height;
            }
        }
        /// <summary>
        /// 调整窗口大小及位置 
        /// </summary>
        /// <param name="is_full_screen">
        /// true - 全屏模式
        /// false - 窗体模式
        /// </param>
        public void resize(bool is_full_screen, Screen screen, Screen scr_old = null)
        {
            if (is_full_screen)
            {
                // Only a Normal form loses its border here; a maximized form is made Normal but
                // keeps its border style, and a minimized form is left as it is.
                switch (WindowState)
                {
                    case FormWindowState.Maximized:
                        this.WindowState = FormWindowState.Normal;
                        break;
                    case FormWindowState.Normal:
                        this.FormBorderStyle = FormBorderStyle.None;
                        break;
                }

                // Screen.Bounds covers the whole monitor, including any taskbar area, so the form
                // fills the full screen.
                this.Bounds = screen.Bounds;
                this.DesktopLocation = new System.Drawing.Point(screen.Bounds.X, screen.Bounds.Y);
            }
            else
            {
                if (this.WindowState != FormWindowState.Maximized && this.WindowState != FormWindowState.Minimized && this.WindowState != FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Normal;
                }

                if (this.FormBorderStyle != FormBorderStyle.Sizable)
                {
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                }
                // The offset is measured from the screen the form is on now; with no old screen
                // given, it is measured from the target screen.
                if (scr_old != null)
                {
                    last_form_left = DesktopLocation.X - scr_old.Bounds.X;
                    last_form_top = DesktopLocation.Y - scr_old.Bounds.Y;
                }
                else
                {
                    last_form_left = DesktopLocation.X - screen.Bounds.X;
                    last_form_top = DesktopLocation.Y - screen.Bounds.Y;
                }

                // A negative offset is clamped to 0, which pulls a form that hangs off the left or
                // top edge back onto the screen.
                if (last_form_left < 0)
                {
                    last_form_left = 0;
                }
                if (last_form_left > screen.Bounds.Right)
                {
                    last_form_left = screen.Bounds.Right - this.Bounds.Width;
                }
                if (last_form_top < 0)
                {
                    last_form_top = 0;
                }

                // For example, an offset of (100, 50) on a target screen at (1920, 0) places the
                // form at (2020, 50).
                this.DesktopLocation = new System.Drawing.Point(screen.Bounds.X + last_form_left, screen.Bounds.Y + last_form_top);
            }
        }
        public void ShowForm(Form form, bool isAdmin = false, bool isAdjustPos = true)
        {
            // The prompt appears only when a SettingPassword is configured; an empty value opens
            // admin forms without asking.
            if (isAdmin)
            {
                string password = Obremex.CommonLib.App.Global.config.getValue("SettingPassword");

                if(string.IsNullOrEmpty(password) == false)
                {
                    InputPasswordForm inputPasswordForm = new InputPasswordForm();
                    // Cancelling the dialog leaves the form unchanged.
                    if (inputPasswordForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    if (inputPasswordForm.Password != password)
                    {
                        MessageBox.Show("密码不正确，请重新输入");
                        return;
                    }
                }
            }

            bool bExists = false;
            // Adding the form as owned and centring it happen only the first time; later calls
            // with the same form skip straight to the toggle.
            foreach (Form owned in OwnedForms)
            {
                if (owned == form)
                {
                    bExists = true;
                    break;
                }
            }

            if (bExists == false)
            {
                AddOwnedForm(form);

                if (isAdjustPos)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    // Centred over this form, on whichever screen it stands. For example, a
                    // 1920x1080 owner at (1920, 0) and a 400x300 form give (2680, 390).
                    form.Location = new Point(this.Bounds.X + this.Bounds.Width / 2 - form.Width / 2, this.Bounds.Y + this.Bounds.Height / 2 - form.Height / 2);
                }
            }
            // Each call flips visibility, so calling again with the same form hides it.
            form.Visible = !form.Visible;
        }
    }
}

/*
 * Starts the application. It initialises audio and the database, loads config and global settings,
 * checks write access and the taskbar position, and then runs MainForm. Before the form opens, the
 * configured license type decides whether the program runs as a trial or a registered copy.
 * Registration data fetched along the way is stored in the reg settings group, and a trial run
 * clears that group before the form opens. Main returns without showing the form when the database
 * connection fails, the taskbar is not at the bottom, or a registration reply comes back empty.
 */
using BaseLib;
using BaseLib.BLL;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Uses the default output device at 44100 Hz. If that fails, the user may still choose
            // to continue.
            if (!Un4seen.Bass.Bass.BASS_Init(-1, 44100, Un4seen.Bass.BASSInit.BASS_DEFAULT, IntPtr.Zero))
            {
                if (MessageBox.Show("音频系统启动失败，仍要继续运行吗？","",MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            // The program cannot run without the database, so Main returns.
            if (!DBController.connect_db())
            {
                MessageBox.Show("数据库连接失败");
                return;
            }
            CommonLib.App.Global.config.loadConfig();
            CommonLib.App.Global.OfficalDomain = "www.vendor.example";

            // Starts as a trial; the license switch below may clear this.
            CommonLib.App.Global.IsTrial = true;
            Global.Instance.OfficalSiteIsOK = true;
            CommonLib.App.Global.ProductCode = "SydaBex.LuckyDraw";
            CommonLib.App.Global.Init();
            Framework.Cloud.OEMManager.Instance.init();
            bool isOEM = Framework.Cloud.OEMManager.Instance.isOEM;

            CommonLib.IO.Path.createFolder(string.Format("{0}\\中奖结果\\", Application.StartupPath));

            // Writing a small file tests whether the startup folder is writable. If it is not, the
            // user is warned that data cannot be saved and may quit.
            if(!CommonLib.IO.File.WriteFileContent($"{Application.StartupPath}\\test.tmp", "1"))
            {
                if(MessageBox.Show("由于运行权限不足，本次运行您将无法正常保存任何数据。如需正常运行，请重新运行软件，右键->以管理员身份运行。\n要继续运行吗？", "", MessageBoxButtons.YesNo)==DialogResult.No)
                {
                    return;
                }
            }

            Framework.WebServiceCaller.User.Instance.listHost.Add("www.vendor-mirror.example");
            Framework.WebServiceCaller.User.Instance.listHost.Add("www.vendor.example");
            // A failed web service init does not stop start-up. It only marks the site as
            // unavailable, which later sends the Online license path to the local check.
            if (!Framework.WebServiceCaller.User.Instance.Init())
            {
                Global.Instance.OfficalSiteIsOK = false;
            }
            // The program exits unless the taskbar is at the bottom of the screen.
            if (TaskbarHelper.GetTaskbarPosition() != TaskbarHelper.TaskbarPosition.Bottom)
            {
                MessageBox.Show("为保证全屏效果，windows任务栏必须设置为靠底部，请更改后再重新运行软件");
                return;
            }
            string licensetype = CommonLib.App.Global.LicenseType;
            switch (licensetype)
            {
                case "SoftDog.YT":
                    // A registered copy stores every KeyCode pair whose key and value are both
                    // non-empty in the reg group.
                    CommonLib.App.Global.IsTrial = !Global.Instance.IsReg("All");
                    if (!CommonLib.App.Global.IsTrial)
                    {
                        CommonLib.App.Global.LoadSoftDog();
                        foreach (DictionaryEntry entry in CommonLib.App.Global.KeyCode)
                        {
                            if (!string.IsNullOrEmpty(entry.Key.ToString()) && !string.IsNullOrEmpty(entry.Value.ToString()))
                                Setting.set_setting(entry.Key.ToString(), entry.Value.ToString(), "reg");
                        }
                    }
                    break;
                case "Mobile":
                    CommonLib.App.Global.IsTrial = !Global.Instance.IsReg("All");
                    if (!CommonLib.App.Global.IsTrial)
                    {
                        // A registered copy must be confirmed by the web service using the machine
                        // code. An empty reply clears reg data, shows the machine code and ends
                        // Main.
                        string requestParam = $"MC={CommonLib.App.Global.MachineCode}&BizCode=Reg0k4Mobile&version=1";
                        string strResponse = Framework.WebServiceCaller.User.Instance.WSCall(false, "LuckyDraw",requestParam, "");
                        if (string.IsNullOrEmpty(strResponse))
                        {
                            Setting.clear_group("reg");
                            MessageBox.Show($"{CommonLib.App.Global.MachineCode}未注册，无法使用新版，请联系软件供应商");
                            return;
                        }
                        Hashtable h = JsonConvert.DeserializeObject<Hashtable>(strResponse);
                        foreach (DictionaryEntry entry in h)
                        {
                            if (!string.IsNullOrEmpty(entry.Key.ToString()) && !string.IsNullOrEmpty(entry.Value.ToString()))
                                Setting.set_setting(entry.Key.ToString(), entry.Value.ToString(), "reg");
                        }
                        if(h.Count>0)
                        {
                            CommonLib.App.Log.OutputDebug("成功");
                        }
                    }
                    break;
                case "Online":
                    // Online licensing needs the site. A login result of exactly 36 characters
                    // counts as success, and only a successful license update clears the trial
                    // flag. A failed login or update leaves IsTrial unchanged here.
                    if (Global.Instance.OfficalSiteIsOK)
                    {
                        string login_result = Framework.WebServiceCaller.User.Instance.Login(CommonLib.App.Global.LoginName, CommonLib.App.Global.Password, CommonLib.App.Global.ProductCode);
                        if (login_result.Length == 36)
                        {
                            bool lr = Framework.WebServiceCaller.User.Instance.UpdateLicenseCode(CommonLib.App.Global.ProductCode, "2", "");

                            if (lr)
                            {
                                CommonLib.App.Global.IsTrial = false;
                                string requestParam = $"token={CommonLib.App.Global.Token}&BizCode=Reg0k&version=5";
                                string strResponse = Framework.WebServiceCaller.User.Instance.WSCall(false, "LuckyDraw", requestParam, "");
                                if (string.IsNullOrEmpty(strResponse))
                                {
                                    // An empty reply clears the reg group and ends Main, even
                                    // though IsTrial was already cleared.
                                    Setting.clear_group("reg");
                                    return;
                                }
                                Hashtable h = JsonConvert.DeserializeObject<Hashtable>(strResponse);
                                foreach (DictionaryEntry entry in h)
                                {
                                    if (!string.IsNullOrEmpty(entry.Key.ToString()) && !string.IsNullOrEmpty(entry.Value.ToString()))
                                        Setting.set_setting(entry.Key.ToString(), entry.Value.ToString(), "reg");
                                }
                            }
                            
                        }
                    }
                    else
                    {
                        // With the site unreachable, registration falls back to the local IsReg
                        // check.
                        CommonLib.App.Global.IsTrial = !Global.Instance.IsReg("All");
                    }
                    break;
                default:
                    CommonLib.App.Global.IsTrial = true;
                    break;
            }

            // A trial run never keeps reg data.
            if (CommonLib.App.Global.IsTrial)
                Setting.clear_group("reg");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

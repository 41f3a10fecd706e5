using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>
    /// Process-wide state shared by both parts: paths beside the exe, the managers, the licence
    /// answers and the main window.
    /// </summary>
    public class BaseGlobal
    {
        public static string RootPath { get; set; } = Application.StartupPath;

        /// <summary>
        /// The common library's settings file, reachable through Global as the callers spell it.
        /// </summary>
        public static Obremex.CommonLib.App.Config config
        {
            get { return Obremex.CommonLib.App.Global.config; }
        }

        public static bool IsDebugMode
        {
            get { return Obremex.CommonLib.App.Global.IsDebugMode; }
        }

        public BaseUIManager managerUI;
        public BaseSchemaManager managerSchema;

        public int TrialCount { get; set; }

        public string ResultFolder
        {
            get { return string.Format("{0}\\中奖结果", RootPath); }
        }

        /// <summary>
        /// The JSON file TaskManager writes after each saved result, read back to resume a draw.
        /// </summary>
        public string ResultCacheFile
        {
            get { return string.Format("{0}\\result.cache", RootPath); }
        }

        public string OfficalSiteUrl
        {
            get { return Obremex.CommonLib.App.Global.OfficalWebsite; }
        }

        public bool OfficalSiteIsOK { get; set; }

        public System.DateTime gDateTime { get; set; }
        public bool gTestFlag { get; set; }

        public Obremex.LuckyDraw.MainForm mainForm { get; set; }

        /// <summary>
        /// Registration comes from the maker's licence service, which answers for the module.
        /// </summary>
        public bool IsReg(string module)
        {
            return Obremex.Framework.WebServiceCaller.User.Instance.IsReg(module);
        }

        /// <summary>
        /// The designated-winner mode is a licensed module.
        /// </summary>
        public bool IsRunCheatMode
        {
            get { return IsReg("Cheat"); }
        }

        public virtual void CreateInstance(Control control)
        {
        }
    }
}

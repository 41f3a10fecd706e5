using System;
using System.Collections;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Process-wide settings and licence state of the program. It starts as a trial: only the
    /// licence checks in Program.Main may clear IsTrial.
    /// </summary>
    public static class Global
    {
        public static Config config = new Config();

        public static bool IsTrial = true;
        public static bool IsDebugMode = false;

        public static string OfficalDomain;
        public static string OfficalWebsite;
        public static string ProductCode;

        public static string LicenseType;
        public static string LoginName;
        public static string Password;
        public static string Token;
        public static string MachineCode;
        public static string Serial;

        /// <summary>
        /// Key codes read from the dongle by LoadSoftDog.
        /// </summary>
        public static Hashtable KeyCode = new Hashtable();

        /// <summary>
        /// Call after config.loadConfig and after OfficalDomain is set. A licence value missing
        /// from the config stays null.
        /// </summary>
        public static void Init()
        {
            OfficalWebsite = string.Format("http://{0}", OfficalDomain);
            LicenseType = valueOrNull("LicenseType");
            LoginName = valueOrNull("LoginName");
            Password = valueOrNull("Password");
            Token = valueOrNull("Token");
            MachineCode = Cryptography.MD5.Encrypt16(Environment.MachineName);
        }

        public static void LoadSoftDog()
        {
            KeyCode = Obremex.Framework.Dongle.SoftDog.ReadKeyCodes();
        }

        private static string valueOrNull(string key)
        {
            string value = config.getValue(key);
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}

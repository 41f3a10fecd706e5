// Stand-in for the maker's licence and sign-in web service (Obremex.Framework.WebServiceCaller.User).
// That service is not reachable here: Init fails, every sign-in is refused, no licence is granted
// and every call answers empty, so the program runs as a trial.
using System.Collections.Generic;

namespace Obremex.Framework.WebServiceCaller
{
    public class User
    {
        private static readonly User _Instance = new User();
        public static User Instance
        {
            get
            {
                return _Instance;
            }
        }

        private readonly List<string> _listHost = new List<string>();

        /// <summary>
        /// Hosts of the service; kept, never contacted.
        /// </summary>
        public List<string> listHost
        {
            get
            {
                return _listHost;
            }
        }

        /// <summary>
        /// False: the service cannot be reached.
        /// </summary>
        public bool Init()
        {
            return false;
        }

        /// <summary>
        /// Empty: the sign-in is refused (a granted sign-in answers a 36-character token).
        /// </summary>
        public string Login(string loginName, string password, string productCode)
        {
            return "";
        }

        /// <summary>
        /// False: no licence is granted.
        /// </summary>
        public bool UpdateLicenseCode(string productCode, string licenseType, string licenseCode)
        {
            return false;
        }

        /// <summary>
        /// False: no module is registered on this machine.
        /// </summary>
        public bool IsReg(string module)
        {
            return false;
        }

        /// <summary>
        /// Empty: no answer from the service.
        /// </summary>
        public string WSCall(bool flag, string service, string requestParam, string extra)
        {
            return "";
        }
    }
}

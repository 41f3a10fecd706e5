// Stand-in for the maker's cloud OEM service (Obremex.Framework.Cloud.OEMManager), which tells a
// rebranded build its product name. Not reachable here: this is never an OEM build.
namespace Obremex.Framework.Cloud
{
    public class OEMManager
    {
        private static readonly OEMManager _Instance = new OEMManager();
        public static OEMManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        public bool isOEM { get; private set; }

        public string ProductName { get; private set; }

        public OEMManager()
        {
            isOEM = false;
            ProductName = "";
        }

        /// <summary>
        /// Would ask the cloud service for OEM data; nothing to ask here.
        /// </summary>
        public void init()
        {
        }
    }
}

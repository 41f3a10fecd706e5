// Stand-in for the maker's USB licence dongle (Obremex.Framework.Dongle.SoftDog). No dongle is
// present here, so it holds no key codes.
using System.Collections;

namespace Obremex.Framework.Dongle
{
    public static class SoftDog
    {
        /// <summary>
        /// Key codes stored on the dongle, key to value; empty: no dongle.
        /// </summary>
        public static Hashtable ReadKeyCodes()
        {
            return new Hashtable();
        }
    }
}

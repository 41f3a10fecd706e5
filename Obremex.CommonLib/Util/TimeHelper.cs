using System;
using System.Globalization;

namespace Obremex.CommonLib.Util
{
    public static class TimeHelper
    {
        /// <summary>
        /// The time in a fixed format, the same on every culture (e.g. "yyyy-MM-dd HH:mm:ss").
        /// </summary>
        public static string ToString(DateTime time, string format)
        {
            return time.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

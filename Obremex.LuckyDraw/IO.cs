/*
 * Plain holder that pairs a Number string with a Name string, with no behaviour.
 */
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Model;

namespace Obremex.LuckyDraw
{
    public class IO
    {
        #region property

        public string Number { get; set; }

        public string Name { get; set; }

        #endregion
    }
}

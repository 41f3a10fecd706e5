/*
 * Shared static colour values for drawing; the only one held is light gray.
 */
using System.Drawing;

using Obremex.LuckyDraw.Const.Default;

namespace Obremex.LuckyDraw.Const
{
    public class ColorDefine
    {

        public ColorDefine() { }

        public static Color Rectangle = Color.LightGray;  // 编辑时的幕布颜色
    }
}

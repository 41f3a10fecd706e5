/*
 * Shared default layout values: ready-made LuckyLayout settings for the title, subtitle and logo,
 * and fixed sizes for the bottom button bar and the scroll area.
 */
using System.Drawing;

namespace Obremex.LuckyDraw.Const.Default
{
    public class Layout
    {
        public Layout() { }

        /// <summary>
        /// The title sits 10 down and the subtitle 80 down. The logo alone gets a fixed box of 40
        /// by 40 at (20, 20).
        /// </summary>
        public static LuckyLayout Title = new LuckyLayout { IsShow = true, XOffset = 0, YOffset = 10, SpaceTop = 0, SpaceBottom = 0, SpaceLeft = 0, SpaceRight = 0 };
        public static LuckyLayout SubTitle = new LuckyLayout { IsShow = true, XOffset = 0, YOffset = 80, SpaceTop = 0, SpaceBottom = 0, SpaceLeft = 0, SpaceRight = 0 };
        public static LuckyLayout Logo = new LuckyLayout { IsShow = true, XOffset = 0, YOffset = 0, SpaceTop = 0, SpaceBottom = 0, SpaceLeft = 0, SpaceRight = 0, RectAuto = new Rectangle(20, 20, 40, 40) };


        public static int ButtonHeight = 40;  // 低栏按钮高度
        /// <summary>
        /// For example, a window 1000 high gives a scroll area 800 high.
        /// </summary>
        public static float ScrollAreaScale = 0.8f;  // 滚动区域高度占整个界面的比例
    }
}

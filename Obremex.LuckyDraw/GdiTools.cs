/*
 * Extension helpers for GDI geometry: shifting a PointF along one axis, and testing whether a
 * Point lies strictly inside a rectangle or in a band around its edges. The band test builds four
 * strips, each 1 + 2*offset thick, centred on the left, right, top and bottom edges, and checks
 * each with the strict inside test.
 */
using System.Drawing;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// gdi辅助工具
    /// </summary>
    public static class GdiTools
    {
        /// <summary>
        /// PointF is a struct, so the caller's point is left unchanged and a shifted copy is
        /// returned.
        /// </summary>
        public static PointF AddX(this PointF point, float offset)
        {
            return new PointF(point.X + offset, point.Y);
        }

        public static PointF AddY(this PointF point, float offset)
        {
            return new PointF(point.X, point.Y + offset);
        }

        /// <summary>
        /// 判断点是否在矩形里面
        /// </summary>
        public static bool IsIn(this Point point, Rectangle rect)
        {
            // Strict comparisons: points on the left or top edge, and the Right/Bottom
            // coordinates, count as outside.
            return point.X < (rect.Right) &&
                  point.X > (rect.Left) &&
                 point.Y > (rect.Top) &&
                 point.Y < (rect.Bottom);
        }

        /// <summary>
        /// 判断点是否在矩形的外围offset区域内
        /// </summary>
        public static bool IsIn(this Point point, Rectangle rect, int offset)
        {
            //左
            Rectangle left = new Rectangle(rect.Left - offset, rect.Top, 1 + offset * 2, rect.Height);
            // With Left 10 and offset 2 the strip spans 8 to 13, so X from 9 to 12 matches.
            if (point.IsIn(left))
                return true;

            //右
            Rectangle right = new Rectangle(rect.Right - offset, rect.Top, 1 + offset * 2, rect.Height);
            if (point.IsIn(right))
                return true;


            //上
            Rectangle top = new Rectangle(rect.Left, rect.Top - offset, rect.Width, 1 + offset * 2);
            if (point.IsIn(top))
                return true;

            //下
            Rectangle bottom = new Rectangle(rect.Left, rect.Bottom - offset, rect.Width, 1 + offset * 2);
            if (point.IsIn(bottom))
                return true;

            // Reached only when no strip holds the point.
            return false;
        }
    }
}

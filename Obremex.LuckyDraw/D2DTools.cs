/*
 * Extension helpers for the drawing code. They shift float and integer rectangles, convert between
 * the two, and hit-test a point with a tolerance. They measure text either through the global
 * controller or from the outline of the glyphs, and map a style name to a FontStyle. Each method
 * is stateless and returns a new value rather than changing its input.
 */
using System;
using System.Drawing;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.ResourceCache;
using System.Drawing.Drawing2D;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw
{
    public static class D2DTools
    {
        #region rect

        /// <summary>
        /// 　扩展其他RECT　Y
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static RectangleF AddY(this RectangleF rect, float offset)
        {

            // Only the position moves; width and height are copied unchanged.
            return new RectangleF(rect.Left, rect.Top + offset, rect.Width, rect.Height);
        }

        /// <summary>
        /// 　扩展其他RECT　X
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static RectangleF AddX(this RectangleF rect, float offset)
        {

            return new RectangleF(rect.Left + offset, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// 　扩展其他RECT　X Y
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static RectangleF AddXY(this RectangleF rect, float offsetX, float offsetY)
        {

            return new RectangleF(rect.Left + offsetX, rect.Top + offsetY, rect.Width, rect.Height);
        }

        public static Rectangle ToInt(this RectangleF rect)
        {
            // Each cast truncates toward zero, so (10.7, 3.9, 20.5, 8.2) becomes (10, 3, 20, 8).
            return new Rectangle((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height);
        }

        public static RectangleF ToF(this Rectangle rect)
        {
            return new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// 　扩展其他RECT　X Y
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static Rectangle AddXY(this Rectangle rect, int offsetX, int offsetY)
        {

            return new Rectangle(rect.Left + offsetX, rect.Top + offsetY, rect.Width, rect.Height);
        }

        /// <summary>
        /// 是否在范围内
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool IsInclude(this Rectangle rect, Point pt, int offset = 1)
        {
            // The comparisons are strict, and each edge is widened by offset. With the default 1
            // and a rect at (0, 0) sized 10 by 10, integer X and Y from 0 to 10 pass, edges
            // included. With offset 0, the edges fail.
            return pt.X < rect.Right + offset && pt.X > rect.Left - offset &&
                    pt.Y > rect.Top - offset && pt.Y < rect.Bottom + offset;
        }
        #endregion

        #region font

        #region MeasureString

        //使用已有的方法
        public static Size MeasureString(this LuckyFont lf, string text)
        {
            // Passes the work to Global.Controller, so the result matches what the controller
            // draws.
            return Global.Controller.MeasureString(lf, text);
        }

        /// <summary>
        /// Measures the tight bounds of the glyph outlines, not the layout box, so the leading and
        /// trailing spacing that a Graphics measurement adds is not counted.
        /// </summary>
        public static SizeF MeasureString(this Font font, string text)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            GraphicsPath gp = new GraphicsPath();
            // The font style is passed as its integer flags. font.Size is used as the em size.
            gp.AddString(text, font.FontFamily, (int)font.Style, font.Size, new PointF(0, 0), StringFormat.GenericTypographic);
            RectangleF rect = gp.GetBounds();
            gp.Dispose();
            sf.Dispose();
            // Each side gets 1 added, then ToSize truncates. Bounds 12.6 by 9.2 become 13 by 10,
            // so the value returned is always whole.
            return new SizeF(rect.Width + 1, rect.Height + 1).ToSize();
        }

        #endregion
        #region ToFontStyle

        /// <summary>
        /// Compares against the name of each defined FontStyle value, exactly and case-sensitively.
        /// A combined name such as "Bold, Italic", an unknown name or null matches nothing and
        /// gives Regular.
        /// </summary>
        public static FontStyle ToFontStyle(this string text)
        {
            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                if (fs.ToString() == text)
                {
                    return fs;
                }
            }
            return FontStyle.Regular;
        }

        /// <summary>
        /// Uses the same lookup as ToFontStyle and also returns a FontStyle, falling back to
        /// Regular.
        /// </summary>
        public static FontStyle ToFontWeight(this string text)
        {
            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                if (fs.ToString() == text)
                {
                    return fs;
                }
            }
            return FontStyle.Regular;
        }
        #endregion



        #endregion

    }
}

using System.Drawing;

namespace Obremex.CommonLib
{
    public static class UITools
    {
        /// <summary>
        /// Size of text drawn in font with GDI+.
        /// </summary>
        public static SizeF MeasureString(Font font, string text)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return g.MeasureString(text, font);
            }
        }

        /// <summary>
        /// The rectangle with each value cut to a whole number.
        /// </summary>
        public static Rectangle ToInt(RectangleF rect)
        {
            return Rectangle.Truncate(rect);
        }
    }
}

using System.Drawing;
using System.IO;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.Mathematics.Interop;

namespace BaseLib
{
    /// <summary>
    /// Conversions between System.Drawing and Direct2D values, text measuring and bitmap loading.
    /// </summary>
    public static class SharpDX2DHelper
    {
        private static readonly SharpDX.WIC.ImagingFactory factoryWic = new SharpDX.WIC.ImagingFactory();

        public static RawColor4 ToRawColor4(System.Drawing.Color color)
        {
            return new RawColor4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
        }

        public static RawRectangleF toRawRect(this RectangleF rect)
        {
            return new RawRectangleF(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// Size of the text on one line (no wrapping); trailing spaces count, an empty text has
        /// width 0 and the height of a line.
        /// </summary>
        public static Size2F get_text_size(SharpDX.DirectWrite.Factory factory, TextFormat textFormat, string text)
        {
            using (TextLayout layout = new TextLayout(factory, text ?? "", textFormat, float.MaxValue, float.MaxValue))
            {
                return new Size2F(layout.Metrics.WidthIncludingTrailingWhitespace, layout.Metrics.Height);
            }
        }

        /// <summary>
        /// The image in the file as a bitmap of rt; the file is not kept open.
        /// </summary>
        public static SharpDX.Direct2D1.Bitmap fromFile(RenderTarget rt, string filepath)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(filepath)))
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms))
            {
                return fromSystemBitmap(rt, bmp);
            }
        }

        /// <summary>
        /// A copy of the GDI+ bitmap as a bitmap of rt.
        /// </summary>
        public static SharpDX.Direct2D1.Bitmap fromSystemBitmap(RenderTarget rt, System.Drawing.Bitmap bmp)
        {
            using (SharpDX.WIC.Bitmap wic = new SharpDX.WIC.Bitmap(factoryWic, bmp))
            {
                return SharpDX.Direct2D1.Bitmap.FromWicBitmap(rt, wic);
            }
        }
    }
}

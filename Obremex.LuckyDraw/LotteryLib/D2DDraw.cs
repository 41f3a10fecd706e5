/*
 * Wraps the Direct2D device context and DirectWrite factory inherited from SharpDX2D so callers
 * can draw lines, text, bitmaps and filled rectangles using System.Drawing types. The draw
 * override only clears the target. Each helper converts GDI+ points, rectangles and colors into
 * SharpDX raw structures and issues one device-context call. Bitmaps come from load_bmp or
 * convert_bmp, which build them on the same device context they are later drawn with.
 */
using System.Drawing;
using SharpDX;
using SharpDX.Direct2D1;
using System.Windows.Forms;
using BaseLib;

namespace LotteryLib
{
    public class D2DDraw : SharpDX2D
    {
        private SharpDX.Direct2D1.Bitmap bgbmp = null;
        private object o_bgbmp = new object();
        public void setBitMap(System.Drawing.Bitmap bmp)
        {
            lock(o_bgbmp)
            {
            }
            
        }
        public SharpDX.Direct2D1.Bitmap load_bmp(string filepath)
        {
            return SharpDX2DHelper.fromFile(_deviceContext, filepath);
        }
        public SharpDX.Direct2D1.Bitmap convert_bmp(System.Drawing.Bitmap bmp)
        {
            return SharpDX2DHelper.fromSystemBitmap(_deviceContext, bmp);
        }
        public SharpDX.Size2F mesure_string(SharpDX.DirectWrite.TextFormat textFormat, string text)
        {
            return SharpDX2DHelper.get_text_size(_factoryDWrite, textFormat, text);
        }
        /// <summary>
        /// Only clears the whole target to black; no content is drawn here.
        /// </summary>
        public override void draw()
        {
            // 清空背景
            _deviceContext.Clear(SharpDX2DHelper.ToRawColor4(System.Drawing.Color.Black));
        }
        #region 自定义绘制函数
        public void draw_line(System.Drawing.Pen pen, System.Drawing.Point p1, System.Drawing.Point p2)
        {
            var sp1 = new SharpDX.Mathematics.Interop.RawVector2(p1.X, p1.Y);
            var sp2 = new SharpDX.Mathematics.Interop.RawVector2(p2.X, p2.Y);
            // A brush is created and disposed on every call, and only the pen's color is read, so
            // the pen's width and dash style do not affect the line.
            using (var brush = new SolidColorBrush(_deviceContext, SharpDX2DHelper.ToRawColor4(pen.Color)))
            {
                _deviceContext.DrawLine(sp1, sp2, brush);
            }
        }
        public void draw_text(string text, float x, float y, SharpDX.DirectWrite.TextFormat textFormat, SolidColorBrush brush)
        {
            // The layout rectangle is sized to the measured text so the text starts exactly at (x,
            // y); for example, text measuring 120x30 at (10, 20) gets the rectangle 10,20 to
            // 130,50.
            Size2F size = SharpDX2DHelper.get_text_size(_factoryDWrite, textFormat, text);
            _deviceContext.DrawText(text, textFormat, new SharpDX.Mathematics.Interop.RawRectangleF(x, y, x + size.Width, y + size.Height), brush);
        }
        public void draw_text(string text, System.Drawing.RectangleF rect, SharpDX.DirectWrite.TextFormat textFormat, SolidColorBrush brush)
        {
            // The caller's rectangle is used as the layout box as given, with no measuring.
            _deviceContext.DrawText(text, textFormat, new SharpDX.Mathematics.Interop.RawRectangleF(rect.Left, rect.Top, rect.Right, rect.Bottom), brush);

        }
        public void draw_bmp(SharpDX.Direct2D1.Bitmap bmp, System.Drawing.RectangleF rectDest)
        {
            // A null bitmap is skipped silently.
            if (bmp == null) return;

            // The source covers the whole bitmap, so the entire image is stretched to rectDest
            // with linear filtering at full opacity; an 800x600 bitmap drawn into a 400x300
            // rectangle is scaled to half size.
            var rectSrc = new SharpDX.Mathematics.Interop.RawRectangleF(0, 0, bmp.PixelSize.Width, bmp.PixelSize.Height);
            var dest = new SharpDX.Mathematics.Interop.RawRectangleF(rectDest.Left, rectDest.Top, rectDest.Right, rectDest.Bottom);
            _deviceContext.DrawBitmap(bmp, dest, 1f, BitmapInterpolationMode.Linear, rectSrc);
        }
        public void draw_bmp(SharpDX.Direct2D1.Bitmap bmp, System.Drawing.RectangleF rectSrc, System.Drawing.RectangleF rectDest)
        {
            if (bmp == null) return;
            
            // Here rectSrc selects a sub-region of the bitmap instead of the whole image.
            _deviceContext.DrawBitmap(bmp, SharpDX2DHelper.toRawRect(rectDest), 1f, BitmapInterpolationMode.Linear, SharpDX2DHelper.toRawRect(rectSrc));
        }
        public void draw_bmp(SharpDX.Direct2D1.Bitmap bmp, SharpDX.Mathematics.Interop.RawRectangleF rectSrc, SharpDX.Mathematics.Interop.RawRectangleF rectDest)
        {
            if (bmp == null) return;
            _deviceContext.DrawBitmap(bmp, rectDest, 1f, BitmapInterpolationMode.Linear, rectSrc);
        }
        public void fill_rect(System.Drawing.RectangleF rect,SolidColorBrush brush)
        {
            _deviceContext.FillRectangle(SharpDX2DHelper.toRawRect(rect), brush);
        }
        #endregion
    }
}

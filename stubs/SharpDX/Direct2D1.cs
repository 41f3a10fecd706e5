// Stand-in for the SharpDX Direct2D/DirectWrite/WIC renderer (SharpDX.dll): Windows' renderer is
// absent here, so these types hand the drawing to System.Drawing (GDI+). Only the members the
// program calls are declared. This file: Direct2D, whose render targets draw with a GDI+
// Graphics into a WIC bitmap (a GDI+ bitmap here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using SharpDX.DirectWrite;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct2D1
{
    public class Factory : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public struct RenderTargetProperties
    {
    }

    public enum AntialiasMode
    {
        PerPrimitive = 0,
        Aliased = 1
    }

    public enum BitmapInterpolationMode
    {
        NearestNeighbor = 0,
        Linear = 1
    }

    public enum DashStyle
    {
        Solid = 0,
        Dash = 1
    }

    public struct StrokeStyleProperties
    {
        public DashStyle DashStyle;
    }

    public class StrokeStyle : IDisposable
    {
        /// <summary>
        /// The factory argument is ignored, and only the dash style is kept and used (see
        /// CreatePen). In Direct2D, stroke style properties also set caps, line join, miter limit
        /// and dash offset.
        /// </summary>
        public StrokeStyle(Factory factory, StrokeStyleProperties properties)
        {
            Properties = properties;
        }

        internal StrokeStyleProperties Properties { get; private set; }

        public void Dispose()
        {
        }
    }

    public abstract class Brush : IDisposable
    {
        internal System.Drawing.Brush Gdi { get; set; }

        internal Color GdiColor { get; set; }

        public void Dispose()
        {
            Gdi.Dispose();
        }
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(RenderTarget renderTarget, RawColor4 color)
        {
            Color = color;
            GdiColor = RenderTarget.ToGdi(color);
            Gdi = new SolidBrush(GdiColor);
        }

        public RawColor4 Color { get; private set; }
    }

    /// <summary>
    /// A bitmap of a render target: a copy of the pixels it was made from.
    /// </summary>
    public class Bitmap : IDisposable
    {
        private Bitmap(System.Drawing.Bitmap image)
        {
            Image = image;
        }

        internal System.Drawing.Bitmap Image { get; private set; }

        public Size2 PixelSize
        {
            get { return new Size2(Image.Width, Image.Height); }
        }

        public static Bitmap FromWicBitmap(RenderTarget renderTarget, SharpDX.WIC.BitmapSource wicBitmap)
        {
            System.Drawing.Bitmap src = wicBitmap.Image;
            return new Bitmap(src.Clone(new Rectangle(0, 0, src.Width, src.Height), System.Drawing.Imaging.PixelFormat.Format32bppPArgb));
        }

        public void Dispose()
        {
            Image.Dispose();
        }
    }

    /// <summary>
    /// Draws into a WIC bitmap through a GDI+ Graphics. Text is not clipped to its layout box and
    /// wraps at its width, as in Direct2D.
    /// </summary>
    public class RenderTarget : IDisposable
    {
        private readonly Graphics g;
        private readonly Stack<GraphicsState> clips = new Stack<GraphicsState>();

        protected RenderTarget(SharpDX.WIC.BitmapSource target)
        {
            g = Graphics.FromImage(target.Image);
            g.TextRenderingHint = GdiText.Hint;
            g.PixelOffsetMode = PixelOffsetMode.Half;
        }

        internal static Color ToGdi(RawColor4 c)
        {
            return Color.FromArgb(ToByte(c.A), ToByte(c.R), ToByte(c.G), ToByte(c.B));
        }

        private static int ToByte(float v)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(v * 255)));
        }

        private static Pen CreatePen(Brush brush, float strokeWidth, StrokeStyle strokeStyle)
        {
            Pen pen = new Pen(brush.GdiColor, strokeWidth);
            if (strokeStyle != null && strokeStyle.Properties.DashStyle == DashStyle.Dash)
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            return pen;
        }

        public void BeginDraw()
        {
        }

        public void EndDraw()
        {
            g.Flush();
        }

        /// <summary>
        /// Sets every pixel (inside the clip) to the colour; null gives transparent black.
        /// </summary>
        public void Clear(RawColor4? clearColor)
        {
            g.Clear(clearColor.HasValue ? ToGdi(clearColor.Value) : Color.Transparent);
        }

        public void DrawLine(RawVector2 point0, RawVector2 point1, Brush brush, float strokeWidth = 1f, StrokeStyle strokeStyle = null)
        {
            using (Pen pen = CreatePen(brush, strokeWidth, strokeStyle))
            {
                g.DrawLine(pen, point0.X, point0.Y, point1.X, point1.Y);
            }
        }

        public void DrawRectangle(RawRectangleF rect, Brush brush, float strokeWidth = 1f, StrokeStyle strokeStyle = null)
        {
            using (Pen pen = CreatePen(brush, strokeWidth, strokeStyle))
            {
                g.DrawRectangle(pen, rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
            }
        }

        public void FillRectangle(RawRectangleF rect, Brush brush)
        {
            g.FillRectangle(brush.Gdi, rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }

        public void DrawText(string text, TextFormat textFormat, RawRectangleF layoutRect, Brush defaultForegroundBrush)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            RectangleF box = new RectangleF(layoutRect.Left, layoutRect.Top, layoutRect.Right - layoutRect.Left, layoutRect.Bottom - layoutRect.Top);
            lock (GdiText.Sync)
            {
                // GDI+ reads a box without width or height as "no box": the text starts at its
                // corner and does not wrap.
                if (box.Width <= 0 || box.Height <= 0)
                {
                    g.DrawString(text, textFormat.Font, defaultForegroundBrush.Gdi, box.Location, GdiText.Format);
                }
                else
                {
                    g.DrawString(text, textFormat.Font, defaultForegroundBrush.Gdi, box, GdiText.Format);
                }
            }
        }

        public void DrawBitmap(Bitmap bitmap, RawRectangleF destinationRectangle, float opacity, BitmapInterpolationMode interpolationMode)
        {
            DrawBitmap(bitmap, destinationRectangle, opacity, interpolationMode, new RawRectangleF(0, 0, bitmap.Image.Width, bitmap.Image.Height));
        }

        public void DrawBitmap(Bitmap bitmap, RawRectangleF destinationRectangle, float opacity, BitmapInterpolationMode interpolationMode, RawRectangleF sourceRectangle)
        {
            g.InterpolationMode = interpolationMode == BitmapInterpolationMode.Linear ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
            RectangleF dest = new RectangleF(destinationRectangle.Left, destinationRectangle.Top, destinationRectangle.Right - destinationRectangle.Left, destinationRectangle.Bottom - destinationRectangle.Top);
            RectangleF src = new RectangleF(sourceRectangle.Left, sourceRectangle.Top, sourceRectangle.Right - sourceRectangle.Left, sourceRectangle.Bottom - sourceRectangle.Top);
            if (opacity >= 1f)
            {
                g.DrawImage(bitmap.Image, dest, src, GraphicsUnit.Pixel);
                return;
            }
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetColorMatrix(new ColorMatrix { Matrix33 = opacity });
                // When opacity is below 1, the destination is rounded to whole pixels
                // (Rectangle.Round), so a bitmap placed at fractional coordinates can move by up
                // to half a pixel. Direct2D keeps fractional destinations, as the opacity 1 path
                // here does.
                g.DrawImage(bitmap.Image, Rectangle.Round(dest), src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, ia);
            }
        }

        /// <summary>
        /// antialiasMode is ignored here. In Direct2D, PerPrimitive antialiases clip edges that
        /// fall between pixels, while this GDI+ clip has hard edges.
        /// </summary>
        public void PushAxisAlignedClip(RawRectangleF clipRectangle, AntialiasMode antialiasMode)
        {
            clips.Push(g.Save());
            g.IntersectClip(new RectangleF(clipRectangle.Left, clipRectangle.Top, clipRectangle.Right - clipRectangle.Left, clipRectangle.Bottom - clipRectangle.Top));
        }

        public void PopAxisAlignedClip()
        {
            g.Restore(clips.Pop());
        }

        public void Dispose()
        {
            g.Dispose();
        }
    }

    public class WicRenderTarget : RenderTarget
    {
        /// <summary>
        /// The factory and renderTargetProperties are ignored. In Direct2D the properties choose
        /// the pixel format and DPI; here drawing always goes straight into the WIC bitmap's GDI+
        /// image.
        /// </summary>
        public WicRenderTarget(Factory factory, SharpDX.WIC.Bitmap wicBitmap, RenderTargetProperties renderTargetProperties)
            : base(wicBitmap)
        {
        }
    }

    /// <summary>
    /// Stand-in: draws into a WIC bitmap (the back buffer the window shows) instead of a DXGI
    /// surface.
    /// </summary>
    public class DeviceContext : RenderTarget
    {
        public DeviceContext(SharpDX.WIC.Bitmap target)
            : base(target)
        {
        }
    }
}

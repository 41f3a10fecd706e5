using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LotteryLib;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.ResourceCache;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using D2DBitmap = SharpDX.Direct2D1.Bitmap;

namespace BaseLib
{
    /// <summary>
    /// Draws each frame of one window with Direct2D: BeginDraw starts the frame in an off-screen
    /// buffer, EndDraw shows it on the window.
    /// </summary>
    public class D2DController : BaseController
    {
        protected D2DDraw d2dDraw;
        private Control control;

        /// <summary>
        /// Draws on control, with a back buffer of its client size.
        /// </summary>
        public virtual void Init(Control control, BaseUIManager uiManager, BaseSchemaManager schemaManager)
        {
            Init();
            this.control = control;
            Handler = control.Handle.ToInt32();
            D2DDraw draw = new D2DDraw();
            draw.CreateSurface(control.ClientSize.Width, control.ClientSize.Height);
            d2dDraw = draw;
        }

        /// <summary>
        /// Recreates the back buffer at width x height, for a control that changed size.
        /// </summary>
        public virtual void Reset(Control control, int width, int height)
        {
            this.control = control;
            d2dDraw.CreateSurface(width, height);
        }

        public override RenderTarget GetRenderTarget()
        {
            return d2dDraw.Device;
        }

        /// <summary>
        /// Starts a frame: the back buffer is cleared (D2DDraw.draw) and drawn into until EndDraw.
        /// </summary>
        public override void BeginDraw()
        {
            d2dDraw.Device.BeginDraw();
            d2dDraw.draw();
        }

        /// <summary>
        /// Ends the frame and shows it on the control. Call it on the control's thread.
        /// </summary>
        public override void EndDraw()
        {
            d2dDraw.Device.EndDraw();
            d2dDraw.Present(control);
        }

        /// <summary>
        /// The image in the file as a SharpDX.Direct2D1.Bitmap of rt.
        /// </summary>
        public object CreateBitmap(string filepath, RenderTarget rt)
        {
            return SharpDX2DHelper.fromFile(rt, filepath);
        }

        public void FillRectangle(Color color, RectangleF rect)
        {
            d2dDraw.fill_rect(rect, GetResourceValue<SolidColorBrush>(color));
        }

        /// <summary>
        /// The whole image stretched over dest; a missing file draws nothing.
        /// </summary>
        public void DrawImage(string filepath, RectangleF dest)
        {
            d2dDraw.draw_bmp(GetResourceValue<D2DBitmap>(filepath), dest);
        }

        /// <summary>
        /// The part src (in image pixels) stretched over dest; a missing file draws nothing.
        /// </summary>
        public void DrawImage(string filepath, RectangleF src, RectangleF dest)
        {
            d2dDraw.draw_bmp(GetResourceValue<D2DBitmap>(filepath), src, dest);
        }

        /// <summary>
        /// The image stretched over rect, loaded once and kept in ResourceCache.Manager under key
        /// (so Manager.Remove/Clear drop it); a missing file draws nothing.
        /// </summary>
        public void DrawImageByKey(string key, RectangleF rect, string filepath)
        {
            D2DBitmap bmp = Manager.GetValue<D2DBitmap>(key);
            if (bmp == null)
            {
                if (!File.Exists(filepath))
                {
                    return;
                }
                bmp = d2dDraw.load_bmp(filepath);
                Manager.SetValue(key, bmp);
            }
            d2dDraw.draw_bmp(bmp, rect);
        }

        /// <summary>
        /// Width of one space in the font.
        /// </summary>
        public int OneCharWidth(LuckyFont font)
        {
            return MeasureString(font, " ").Width;
        }

        /// <summary>
        /// Pixel size of the image in the file; empty if the file is missing.
        /// </summary>
        public Size GetBitmapSize(string filepath)
        {
            D2DBitmap bmp = GetResourceValue<D2DBitmap>(filepath);
            return bmp == null ? Size.Empty : new Size(bmp.PixelSize.Width, bmp.PixelSize.Height);
        }

        /// <summary>
        /// The image size scaled, keeping its ratio, to fit inside maxSize; a 0 width or height in
        /// maxSize leaves that side free. Example: 300x100 in (0, 80) gives 240x80.
        /// </summary>
        public Size GetBitmapSize(string filepath, Size maxSize)
        {
            Size size = GetBitmapSize(filepath);
            if (size.IsEmpty)
            {
                return size;
            }
            float scale = float.MaxValue;
            if (maxSize.Width > 0)
            {
                scale = Math.Min(scale, (float)maxSize.Width / size.Width);
            }
            if (maxSize.Height > 0)
            {
                scale = Math.Min(scale, (float)maxSize.Height / size.Height);
            }
            if (scale == float.MaxValue)
            {
                return size;
            }
            return new Size((int)(size.Width * scale), (int)(size.Height * scale));
        }

        /// <summary>
        /// Draws text at x pixels from the left of rect (placed vertically by font.Position), clipped
        /// to rect, then moves it speed pixels to the left; once it has left rect it comes back in
        /// from the right edge.
        /// </summary>
        public void Marquee(string usage, Rectangle rect, string text, int speed, ref float x, LuckyFont font)
        {
            RenderTarget rt = GetRenderTarget();
            TextFormat tf = GetResourceValue<TextFormat>(font);
            SolidColorBrush brush = GetResourceValue<SolidColorBrush>(font.Color, rt);
            Size size = MeasureString(font, text);
            PointF pt = font.getPosition(rect, size);
            rt.PushAxisAlignedClip(((RectangleF)rect).toRawRect(), AntialiasMode.Aliased);
            try
            {
                d2dDraw.draw_text(text, rect.Left + x, pt.Y, tf, brush);
            }
            finally
            {
                rt.PopAxisAlignedClip();
            }
            x -= speed;
            if (x < -size.Width)
            {
                x = rect.Width;
            }
        }
    }
}

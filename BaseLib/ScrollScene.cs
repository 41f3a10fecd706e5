using System;
using System.Drawing;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;
using SharpDX.WIC;

namespace BaseLib
{
    /// <summary>
    /// A scene drawn once into a cache image (count_size gives its size, draw fills it), of which
    /// scroll then shows a moving slice every frame.
    /// </summary>
    public abstract class ScrollScene
    {
        public enum ScrollType
        {
            /// <summary>Bottom to top.</summary>
            Up,
            RightToLeft
        }

        private static readonly SharpDX.Direct2D1.Factory factory2D = new SharpDX.Direct2D1.Factory();
        private static readonly SharpDX.DirectWrite.Factory factoryDWrite = new SharpDX.DirectWrite.Factory();
        private static readonly ImagingFactory factoryWic = new ImagingFactory();

        protected SharpDX.Direct2D1.Bitmap cache_img;
        private volatile bool cache_stale = true;

        /// <summary>
        /// Pixels scrolled so far.
        /// </summary>
        public float cur_pos;

        public bool StopScroll { get; set; }

        /// <summary>
        /// Size of the cache image; param1 is the controller, param2 the render parameter.
        /// </summary>
        public abstract Size2F count_size(SharpDX.DirectWrite.Factory factory_dw, object param1 = null, object param2 = null);

        /// <summary>
        /// Draws the whole scene from the origin of rt, the cache image.
        /// </summary>
        public abstract void draw(WicRenderTarget rt, SharpDX.DirectWrite.Factory factory_dw, object param1 = null, object param2 = null);

        /// <summary>
        /// Shows the visible part of cache_img in rectShow and moves cur_pos on.
        /// </summary>
        public abstract void scroll(RenderTarget rt, Rectangle rectShow, object param1 = null, object param2 = null);

        /// <summary>
        /// Draws the cache image the first time (or after reset), then scrolls it in rect.
        /// </summary>
        public void render(RenderTarget rt, Rectangle rect, BaseController controller, object param)
        {
            if (cache_stale || cache_img == null)
            {
                cache_stale = false;
                Size2F size = count_size(factoryDWrite, controller, param);
                using (SharpDX.WIC.Bitmap wic = new SharpDX.WIC.Bitmap(factoryWic, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height), PixelFormat.Format32bppPBGRA, BitmapCreateCacheOption.CacheOnLoad))
                using (WicRenderTarget wrt = new WicRenderTarget(factory2D, wic, new RenderTargetProperties()))
                {
                    wrt.BeginDraw();
                    draw(wrt, factoryDWrite, controller, param);
                    wrt.EndDraw();
                    if (cache_img != null)
                    {
                        cache_img.Dispose();
                    }
                    cache_img = SharpDX.Direct2D1.Bitmap.FromWicBitmap(rt, wic);
                }
            }
            scroll(rt, rect, controller, param);
        }

        /// <summary>
        /// Drops the cache image (it is drawn again on the next render) and starts from the top.
        /// May be called from any thread.
        /// </summary>
        public void reset()
        {
            cache_stale = true;
            cur_pos = 0;
        }

        /// <summary>
        /// Stops or restarts the scrolling when the mouse (screen coordinates) is on the panel
        /// (panelBounds inside a window at desktopBounds).
        /// </summary>
        public void switch_stop(Point mousePosition, Rectangle desktopBounds, Rectangle panelBounds)
        {
            Rectangle panel = new Rectangle(desktopBounds.Left + panelBounds.Left, desktopBounds.Top + panelBounds.Top, panelBounds.Width, panelBounds.Height);
            if (panel.Contains(mousePosition))
            {
                StopScroll = !StopScroll;
            }
        }

        /// <summary>
        /// Works out which slice of the cache (src, in cache pixels) shows where in rectShow
        /// (dest). The cache starts at the top (Up) or left (RightToLeft) of rectShow and moves
        /// cur_pos pixels up or left; once it has gone it comes back in from the bottom or right
        /// edge. A cache that fits in rectShow stays still. For example a 300 px high cache in a
        /// 200 px rect at cur_pos 150 shows rows 150-300 at the top 150 px of the rect.
        /// </summary>
        protected void count_scroll(ScrollType type, SizeF cacheSize, Rectangle rectShow, ref RawRectangleF src, ref RawRectangleF dest)
        {
            bool up = type == ScrollType.Up;
            float length = up ? cacheSize.Height : cacheSize.Width;
            float view = up ? rectShow.Height : rectShow.Width;
            if (length <= view)
            {
                cur_pos = 0;
            }
            else if (cur_pos >= length)
            {
                cur_pos = -view;
            }
            // Along the scroll: the cache starts at `start` on screen; the visible part is its
            // overlap with rectShow.
            float begin = up ? rectShow.Top : rectShow.Left;
            float start = begin - cur_pos;
            float from = Math.Max(begin, start);
            float to = Math.Min(begin + view, start + length);
            // Across the scroll: from the rect's edge, as much of the cache as fits.
            float across = Math.Min(up ? cacheSize.Width : cacheSize.Height, up ? rectShow.Width : rectShow.Height);
            if (up)
            {
                src = new RawRectangleF(0, from - start, across, to - start);
                dest = new RawRectangleF(rectShow.Left, from, rectShow.Left + across, to);
            }
            else
            {
                src = new RawRectangleF(from - start, 0, to - start, across);
                dest = new RawRectangleF(from, rectShow.Top, to, rectShow.Top + across);
            }
        }
    }
}

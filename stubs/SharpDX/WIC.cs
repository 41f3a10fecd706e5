// Stand-in for the SharpDX Direct2D/DirectWrite/WIC renderer (SharpDX.dll): Windows' renderer is
// absent here, so these types hand the drawing to System.Drawing (GDI+). Only the members the
// program calls are declared. This file: WIC, whose bitmaps are GDI+ bitmaps here.
using System;
using System.Drawing;

namespace SharpDX.WIC
{
    public class ImagingFactory : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public enum BitmapCreateCacheOption
    {
        NoCache = 0,
        CacheOnDemand = 1,
        CacheOnLoad = 2
    }

    public static class PixelFormat
    {
        public static readonly Guid Format32bppPBGRA = new Guid("6fddc324-4e03-4bfe-b185-3d77768dc910");
    }

    public abstract class BitmapSource : IDisposable
    {
        /// <summary>
        /// Stand-in only: the GDI+ bitmap that holds the pixels.
        /// </summary>
        public System.Drawing.Bitmap Image { get; protected set; }

        public Size2 Size
        {
            get { return new Size2(Image.Width, Image.Height); }
        }

        public virtual void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }
    }

    public class Bitmap : BitmapSource
    {
        /// <summary>
        /// An empty (transparent) bitmap; the pixels are premultiplied 32-bit ARGB whatever the
        /// format asked.
        /// </summary>
        public Bitmap(ImagingFactory factory, int width, int height, Guid pixelFormat, BitmapCreateCacheOption option)
        {
            Image = new System.Drawing.Bitmap(Math.Max(1, width), Math.Max(1, height), System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
        }

        /// <summary>
        /// Stand-in only (plays WIC's CreateBitmapFromSource): a copy of a GDI+ bitmap.
        /// </summary>
        public Bitmap(ImagingFactory factory, System.Drawing.Bitmap source)
        {
            Image = new System.Drawing.Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (Graphics g = Graphics.FromImage(Image))
            {
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
            }
        }
    }
}

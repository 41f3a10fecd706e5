using System;
using System.Drawing;
using System.Windows.Forms;
using SharpDX.Direct2D1;
using SharpDX.WIC;

namespace BaseLib
{
    /// <summary>
    /// The Direct2D surface of one window: a back buffer each frame is drawn into through the
    /// device context, then copied onto the window.
    /// </summary>
    public class SharpDX2D
    {
        protected SharpDX.DirectWrite.Factory _factoryDWrite = new SharpDX.DirectWrite.Factory();
        protected ImagingFactory _factoryWic = new ImagingFactory();
        protected SharpDX.WIC.Bitmap _backBuffer;
        protected SharpDX.Direct2D1.DeviceContext _deviceContext;

        public RenderTarget Device
        {
            get { return _deviceContext; }
        }

        /// <summary>
        /// Pixel size of the back buffer.
        /// </summary>
        public Size Size
        {
            get { return new Size(_backBuffer.Size.Width, _backBuffer.Size.Height); }
        }

        /// <summary>
        /// (Re)creates the back buffer and its device context at the given size; what was drawn is
        /// lost.
        /// </summary>
        public void CreateSurface(int width, int height)
        {
            if (_deviceContext != null)
            {
                _deviceContext.Dispose();
                _backBuffer.Dispose();
            }
            _backBuffer = new SharpDX.WIC.Bitmap(_factoryWic, Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppPBGRA, BitmapCreateCacheOption.CacheOnLoad);
            _deviceContext = new DeviceContext(_backBuffer);
        }

        /// <summary>
        /// Called at the start of every frame, after BeginDraw.
        /// </summary>
        public virtual void draw()
        {
        }

        /// <summary>
        /// Copies the back buffer onto the control's client area, pixel for pixel.
        /// </summary>
        public void Present(Control control)
        {
            System.Drawing.Bitmap image = _backBuffer.Image;
            using (Graphics g = control.CreateGraphics())
            {
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
        }
    }
}

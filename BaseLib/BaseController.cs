using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.UI;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using Bitmap = System.Drawing.Bitmap;

namespace BaseLib
{
    /// <summary>
    /// Draws text and frames onto the render target of one window, and keeps the Direct2D and
    /// DirectWrite resources (text formats, brushes, bitmaps) it makes for each target.
    /// </summary>
    public abstract class BaseController
    {
        /// <summary>
        /// Half-transparent black, laid behind names so they stand out from the background.
        /// </summary>
        public static Color HalfTransparent
        {
            get { return Color.FromArgb(128, 0, 0, 0); }
        }

        /// <summary>
        /// The window handle of the control the controller draws on.
        /// </summary>
        public int Handler { get; protected set; }

        protected SharpDX.Direct2D1.Factory factory2D;
        protected SharpDX.DirectWrite.Factory factoryDWrite;
        private StrokeStyle dashStyle;

        // Resources by context (a DirectWrite factory or a render target), then by key. A context
        // that is no longer used takes its resources with it.
        private readonly ConditionalWeakTable<object, Dictionary<string, object>> resources = new ConditionalWeakTable<object, Dictionary<string, object>>();

        public virtual void Init()
        {
            factory2D = new SharpDX.Direct2D1.Factory();
            factoryDWrite = new SharpDX.DirectWrite.Factory();
            dashStyle = new StrokeStyle(factory2D, new StrokeStyleProperties { DashStyle = DashStyle.Dash });
        }

        public abstract RenderTarget GetRenderTarget();

        public abstract void BeginDraw();

        public abstract void EndDraw();

        /// <summary>
        /// A LuckyFont key gives a TextFormat, a Color key a SolidColorBrush, a file path a Bitmap
        /// (null while the file is missing). Each is made once per key, context and usage. With no
        /// context, fonts use the controller's DirectWrite factory and the rest its render target.
        /// </summary>
        public virtual T GetResourceValue<T>(object key, object context = null, int usage = 0) where T : class
        {
            if (context == null)
            {
                context = key is LuckyFont ? (object)factoryDWrite : GetRenderTarget();
            }
            string name;
            if (key is LuckyFont)
            {
                name = ((LuckyFont)key).get_key();
            }
            else if (key is Color)
            {
                name = ((Color)key).get_brush_key();
            }
            else
            {
                name = UIControllerTools.get_bitmap_key(Convert.ToString(key));
            }
            name = string.Format("{0}#{1}", name, usage);

            lock (resources)
            {
                Dictionary<string, object> table = resources.GetOrCreateValue(context);
                object value;
                if (!table.TryGetValue(name, out value))
                {
                    value = CreateResource(key, context);
                    if (value != null)
                    {
                        table.Add(name, value);
                    }
                }
                return value as T;
            }
        }

        private object CreateResource(object key, object context)
        {
            LuckyFont font = key as LuckyFont;
            if (font != null)
            {
                return new TextFormat(context as SharpDX.DirectWrite.Factory ?? factoryDWrite, font.Family,
                    (font.Weight & System.Drawing.FontStyle.Bold) != 0 ? FontWeight.Bold : FontWeight.Normal,
                    (font.Style & System.Drawing.FontStyle.Italic) != 0 ? SharpDX.DirectWrite.FontStyle.Italic : SharpDX.DirectWrite.FontStyle.Normal,
                    font.Size);
            }
            if (key is Color)
            {
                return new SolidColorBrush((RenderTarget)context, SharpDX2DHelper.ToRawColor4((Color)key));
            }
            string filepath = Convert.ToString(key);
            if (!File.Exists(filepath))
            {
                return null;
            }
            return SharpDX2DHelper.fromFile((RenderTarget)context, filepath);
        }

        /// <summary>
        /// Size of the text in the font, rounded up to whole pixels; trailing spaces count.
        /// </summary>
        public virtual Size MeasureString(LuckyFont font, string text)
        {
            TextFormat tf = GetResourceValue<TextFormat>(font);
            SharpDX.Size2F size = SharpDX2DHelper.get_text_size(factoryDWrite, tf, text);
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }

        /// <summary>
        /// Places the text inside rect by font.Position (LT ... RD); text larger than rect is
        /// pinned to its left or top edge and not clipped.
        /// </summary>
        public virtual void DrawText(string text, LuckyFont font, RectangleF rect)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            RenderTarget rt = GetRenderTarget();
            TextFormat tf = GetResourceValue<TextFormat>(font);
            SolidColorBrush brush = GetResourceValue<SolidColorBrush>(font.Color, rt);
            Size size = MeasureString(font, text);
            PointF pt = font.getPosition(rect, size);
            rt.DrawText(text, tf, new SharpDX.Mathematics.Interop.RawRectangleF(pt.X, pt.Y, pt.X + size.Width, pt.Y + size.Height), brush);
        }

        /// <summary>
        /// A one-pixel frame, dashed when isDrag.
        /// </summary>
        public virtual void DrawRectangle(Color color, Rectangle rect, bool isDrag)
        {
            RenderTarget rt = GetRenderTarget();
            rt.DrawRectangle(((RectangleF)rect).toRawRect(), GetResourceValue<SolidColorBrush>(color, rt), 1f, isDrag ? dashStyle : null);
        }

        /// <summary>
        /// A one-pixel line, dashed when isDrag.
        /// </summary>
        public virtual void DrawLine(Color color, Point p1, Point p2, bool isDrag)
        {
            RenderTarget rt = GetRenderTarget();
            rt.DrawLine(new SharpDX.Mathematics.Interop.RawVector2(p1.X, p1.Y), new SharpDX.Mathematics.Interop.RawVector2(p2.X, p2.Y),
                GetResourceValue<SolidColorBrush>(color, rt), 1f, isDrag ? dashStyle : null);
        }

        /// <summary>
        /// The image in the file, read without keeping the file open; null if the file is missing.
        /// </summary>
        public virtual Bitmap LoadImageFromFile(string filepath)
        {
            if (!File.Exists(filepath))
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(filepath)))
            using (Image image = Image.FromStream(ms))
            {
                return new Bitmap(image);
            }
        }
    }
}

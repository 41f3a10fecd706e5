/*
 * Builds the string keys under which bitmaps, brushes, pens, fonts and marquee renders are stored
 * in the resource cache. Equal inputs always give equal keys, so matching resources are created
 * once and reused.
 */
using System.Drawing;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.ResourceCache;
using System.Drawing.Drawing2D;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.UI
{
    public static class UIControllerTools
    {
        public static string get_bitmap_key(string filepath)
        {
            string keyname = string.Format("{0}", filepath);
            return ResourceCache.Manager.combine_key("Bitmap", keyname);
        }

        public static string get_bitmap_key(string filepath, Size size)
        {
            // Adds the size, as in "a.png.100x50", so each scaled copy of a file is cached on its
            // own.
            string keyname = string.Format("{0}.{1}x{2}", filepath, size.Width, size.Height);
            return ResourceCache.Manager.combine_key("Bitmap", keyname);
        }

        public static string get_brush_key(this Color color)
        {
            return ResourceCache.Manager.combine_key("Brush.Color", color.ToString());
        }

        public static string get_pen_key(this Color color, bool isDrag)
        {
            // Drag pens get their own prefix, so they never share an entry with normal pens of the
            // same colour.
            return ResourceCache.Manager.combine_key("Pen.Color" + (isDrag ? ".Drag" : ""), color.ToString());
        }

        #region Font Marquee

        public static string get_key(this LuckyFont lf)
        {
            // A null font gives an empty key rather than throwing.
            if (lf == null) return "";
            // Family, size, style, weight and colour all form part of the key, so fonts that
            // differ in any one of them are cached apart.
            string keyname = string.Format("{0}-{1}-{2}-{3}-{4}",
                lf.Family, lf.Size, lf.Style.ToString(), lf.Weight.ToString(), lf.Color.ToString());

            return ResourceCache.Manager.combine_key("Font", keyname);
        }

        public static string get_marquee_key(string usage, string text, LuckyFont lf)
        {
            // The text is passed through Cryptography.MD5.Encrypt16, so the key stays short
            // whatever the text length. The same usage, text and font reuse one marquee entry.
            return string.Format("Marquee.{0}-{1}-{2}", usage, Cryptography.MD5.Encrypt16(text), lf.get_key());
        }

        #endregion
    }
}

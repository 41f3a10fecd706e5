// Stand-in for the SharpDX Direct2D/DirectWrite/WIC renderer (SharpDX.dll): Windows' renderer is
// absent here, so these types hand the drawing to System.Drawing (GDI+). Only the members the
// program calls are declared. This file: DirectWrite, whose text formats are GDI+ fonts here.
using System;
using System.Drawing;
using System.Drawing.Text;

namespace SharpDX.DirectWrite
{
    public class Factory : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public enum FontWeight
    {
        Normal = 400,
        Bold = 700
    }

    public enum FontStyle
    {
        Normal = 0,
        Oblique = 1,
        Italic = 2
    }

    /// <summary>
    /// Family, weight, style and size (in device-independent pixels, so pixels at 96 dpi).
    /// </summary>
    public class TextFormat : IDisposable
    {
        public TextFormat(Factory factory, string fontFamilyName, FontWeight fontWeight, FontStyle fontStyle, float fontSize)
        {
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            if (fontWeight >= FontWeight.Bold)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if (fontStyle != FontStyle.Normal)
            {
                style |= System.Drawing.FontStyle.Italic;
            }
            Font = new Font(fontFamilyName, fontSize, style, GraphicsUnit.Pixel);
        }

        internal Font Font { get; private set; }

        public void Dispose()
        {
            Font.Dispose();
        }
    }

    public struct TextMetrics
    {
        public float Width;
        public float WidthIncludingTrailingWhitespace;
        public float Height;
    }

    /// <summary>
    /// Text laid out in a box of maxWidth x maxHeight; lines wrap at maxWidth.
    /// </summary>
    public class TextLayout : IDisposable
    {
        public TextLayout(Factory factory, string text, TextFormat textFormat, float maxWidth, float maxHeight)
        {
            TextMetrics m = new TextMetrics();
            // An empty text still has the height of one line.
            string measured = string.IsNullOrEmpty(text) ? " " : text;
            SizeF area = new SizeF(maxWidth < 1e6f ? maxWidth : 0, maxHeight < 1e6f ? maxHeight : 0);
            lock (GdiText.Sync)
            {
                SizeF full = GdiText.Measure.MeasureString(measured, textFormat.Font, area, GdiText.Format);
                SizeF trimmed = GdiText.Measure.MeasureString(measured, textFormat.Font, area, GdiText.FormatTrimmed);
                m.WidthIncludingTrailingWhitespace = string.IsNullOrEmpty(text) ? 0 : full.Width;
                m.Width = string.IsNullOrEmpty(text) ? 0 : trimmed.Width;
                m.Height = full.Height;
            }
            Metrics = m;
        }

        public TextMetrics Metrics { get; private set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Stand-in only: the one text layout rule shared by measuring and drawing, and the lock
    /// around GDI+ text calls (the worker thread measures while the window paints).
    /// </summary>
    internal static class GdiText
    {
        internal static readonly object Sync = new object();

        internal static readonly StringFormat Format = CreateFormat(true);

        internal static readonly StringFormat FormatTrimmed = CreateFormat(false);

        internal static readonly Graphics Measure = CreateMeasure();

        internal const TextRenderingHint Hint = TextRenderingHint.AntiAlias;

        private static StringFormat CreateFormat(bool trailingSpaces)
        {
            StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
            sf.FormatFlags |= StringFormatFlags.NoClip;
            if (trailingSpaces)
            {
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            }
            sf.Trimming = StringTrimming.None;
            return sf;
        }

        private static Graphics CreateMeasure()
        {
            Graphics g = Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
            g.TextRenderingHint = Hint;
            return g;
        }
    }
}

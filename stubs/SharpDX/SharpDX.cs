// Stand-in for the SharpDX Direct2D/DirectWrite/WIC renderer (SharpDX.dll): Windows' renderer is
// absent here, so these types hand the drawing to System.Drawing (GDI+). Only the members the
// program calls are declared. This file: the size types of namespace SharpDX.

namespace SharpDX
{
    public struct Size2
    {
        public int Width;
        public int Height;

        public Size2(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct Size2F
    {
        public float Width;
        public float Height;

        public Size2F(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}

namespace SharpDX.Mathematics.Interop
{
    /// <summary>
    /// A rectangle given by its edges, not by a size.
    /// </summary>
    public struct RawRectangleF
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RawRectangleF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    /// <summary>
    /// A colour with components from 0 to 1.
    /// </summary>
    public struct RawColor4
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public RawColor4(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }
    }

    public struct RawVector2
    {
        public float X;
        public float Y;

        public RawVector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}

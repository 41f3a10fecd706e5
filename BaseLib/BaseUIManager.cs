using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>
    /// Holds the drawing controller of the draw window and the window's interaction state.
    /// </summary>
    public class BaseUIManager
    {
        public D2DController Controller { get; set; }

        public bool IsDesignMode { get; set; }

        /// <summary>
        /// The last mouse position over the draw window, in screen coordinates.
        /// </summary>
        public Point MousePoint { get; set; }

        /// <summary>
        /// The client rectangle of the window the controller draws on.
        /// </summary>
        public Rectangle GetCanvasCopy()
        {
            Control control = Controller == null ? null : Control.FromHandle(new IntPtr(Controller.Handler));
            return control == null ? Rectangle.Empty : new Rectangle(Point.Empty, control.ClientSize);
        }

        public virtual bool Init(Control control, BaseSchemaManager managerSchema)
        {
            return true;
        }
    }
}

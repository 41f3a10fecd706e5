using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Finds the taskbar side from the primary screen's bounds against its working area, so it
    /// needs no Windows shell call.
    /// </summary>
    public static class TaskbarHelper
    {
        public enum TaskbarPosition
        {
            Unknown,
            Left,
            Top,
            Right,
            Bottom
        }

        /// <summary>
        /// The side where the working area is smaller than the screen. When no side is reduced (no
        /// taskbar, or one that hides itself) nothing is in the way, which counts as Bottom.
        /// </summary>
        public static TaskbarPosition GetTaskbarPosition()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Rectangle work = Screen.PrimaryScreen.WorkingArea;
            if (work.Top > bounds.Top)
            {
                return TaskbarPosition.Top;
            }
            if (work.Left > bounds.Left)
            {
                return TaskbarPosition.Left;
            }
            if (work.Right < bounds.Right)
            {
                return TaskbarPosition.Right;
            }
            return TaskbarPosition.Bottom;
        }
    }
}

using System.Drawing;
using Obremex.LuckyDraw;

namespace BaseLib
{
    /// <summary>
    /// Holds the scheme on show; do_task is the work the draw window's worker repeats.
    /// </summary>
    public class BaseSchemaManager
    {
        public BaseUIManager uiManager;

        /// <summary>
        /// Font of the tips shown under the state button.
        /// </summary>
        public LuckyFont lfTip = new LuckyFont();

        public BaseSchemaManager(BaseUIManager uiManager)
        {
            this.uiManager = uiManager;
        }

        public BaseSchema CurrentSchema { get; set; }

        public bool IsFullScreen { get; set; }

        public string DebugInfo { get; set; }

        /// <summary>
        /// Screen bounds of the canvas when the window is not full screen.
        /// </summary>
        public RectangleF Bounds { get; set; }

        public virtual void do_task()
        {
        }
    }
}

using System.Windows.Forms;

namespace Obremex.LuckyDraw.Draw
{
    /// <summary>
    /// Panel drawn on every frame; double-buffered so it does not flicker.
    /// </summary>
    public class IPanel : Panel
    {
        public IPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}

using System.Drawing;
using Obremex.LuckyDraw;

namespace BaseLib
{
    /// <summary>
    /// The parts every scheme has: titles and the state button, and hit tests on their layouts.
    /// </summary>
    public class BaseSchema
    {
        public BaseSchemaManager sm;

        public Obremex.LuckyDraw.LuckyTitle Title { get; set; }

        public Obremex.LuckyDraw.LuckyTitle SubTitle { get; set; }

        public LuckyButton Button { get; set; }

        /// <summary>
        /// The controller of the window this scheme is drawn on.
        /// </summary>
        public BaseController Controller
        {
            get { return sm.uiManager.Controller; }
        }

        public virtual void Draw(float width, float height)
        {
        }

        public bool is_in(Point pt, LuckyLayout layout)
        {
            return layout.IsIn(pt);
        }

        public bool IsInButton(Point pt)
        {
            return is_in(pt, Button.Layout);
        }

        public bool IsInTitle(Point pt)
        {
            return is_in(pt, Title.Layout);
        }

        public bool IsInSubTitle(Point pt)
        {
            return is_in(pt, SubTitle.Layout);
        }
    }
}

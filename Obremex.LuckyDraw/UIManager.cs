using BaseLib;
using System.Windows.Forms;


namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 【BLL】
    /// I添加UI控件的API
    /// </summary>
    public class UIManager : BaseUIManager
    {
        /// <summary>
        /// Builds a new UIController and initialises it with the control, this manager and the
        /// schema manager; it always returns true.
        /// </summary>
        public override bool Init(Control control, BaseSchemaManager managerSchema)
        {


            Controller = new UIController();
            Controller.Init(control, this, managerSchema);

            return true;
        }
    }
}

/*
 * Lazily creates one shared Global and gives static, typed access to its UI and schema managers,
 * the UI controller and the current schema by casting the base-class fields to this program's
 * concrete types. CreateInstance must run before any of these accessors is used, because each of
 * them reads managerUI or managerSchema, which only CreateInstance assigns.
 */
using BaseLib;
using Obremex.LuckyDraw.Schema;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class Global : BaseGlobal
    {
        private static Global _Instance;
        public static Global Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Global();
                }

                return _Instance;
            }
        }

        int baseNumber = 1001;

        public Global()
        {
            // Integer division makes (1001 - 1) / 200 give a TrialCount of 5.
            this.TrialCount = (baseNumber - 1) / 200;
        }

        public static Schema.Schema CurSchema
        {
            get
            {
                // The cast assumes the schema manager holds this program's Schema type.
                return (Schema.Schema)schemaManager.CurrentSchema;
            }
        }

        public static BaseUIManager uiManager
        {
            get
            {
                return Instance.managerUI;
            }
        }

        public static SchemaManager schemaManager
        {
            get
            {
                return (SchemaManager)Instance.managerSchema;
            }
        }

        public static UIController Controller
        {
            get
            {
                return (UIController)Instance.managerUI.Controller;
            }
        }

        override public void CreateInstance(Control control)
        {
            managerUI = new UIManager();
            // The schema manager is built with the UI manager, and only then is the UI manager
            // initialised with the control and that schema manager, so this order must be kept.
            managerSchema = new SchemaManager(managerUI);
            managerUI.Init(control, managerSchema);
        }
    }
}

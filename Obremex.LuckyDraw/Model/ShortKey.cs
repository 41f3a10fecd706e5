/*
 * One keyboard shortcut with its modifier flags, shown as text with the modifiers first.
 */
using System.Windows.Forms;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 快捷键
    /// </summary>
    public class ShortKey
    {
        public static string TableName = "ShortKey";
        
        public int Id;
        public string BizCode;
        public Keys KeyCode;
        public bool Control;
        public bool Alt;
        public bool Shift;
        
        public ShortKey()
        {
            KeyCode = Keys.None;
        }

        /// <summary>
        /// Modifiers come in Ctrl, Alt, Shift order before the key, so Control and Shift with
        /// Keys.F5 gives Ctrl + Shift  + F5.
        /// </summary>
        public string toString()
        {
            string result = "";
            if (Control) {
                result += "Ctrl + ";
            }
            if (Alt) {
                result += "Alt + ";
            }
            if (Shift) {
                result += "Shift  + ";
            }
            result += KeyCode.ToString();
            return result;
        }
    }
}

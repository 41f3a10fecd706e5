using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public static class ControlTools
    {
        /// <summary>
        /// 获取TextBox等控件的整数值,若无效，输出无效并设焦点于text对应控件
        /// </summary>
        /// <param name="v">传回获取到的值</param>
        /// <param name="checkPositive">是否检查为大于等于0的值</param>
        public static bool ToInt(this Control tbx, ref int v, bool checkPositive = false)
        {
            int value = 0;
            // Empty, decimal or overflowing text such as "3.5" fails, and v is left as it was.
            if (int.TryParse(tbx.Text, out value))
            {
                // v is set only after the sign check, so a rejected negative number leaves v as it was.
                if (checkPositive && value < 0)
                {
                    MessageBox.Show("必须输入大于或等于0的整数，请重新输入");
                    tbx.Focus();
                    return false;
                }
                v = value;
                return true;
            }
            else
            {
                MessageBox.Show("输入了非整数，请重新输入");
                tbx.Focus();
                return false;
            }
        }
    }
}

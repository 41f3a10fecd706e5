/*
 * Base scene with a Number, a Name and virtual Run, Next and ShowTemplate hooks that do nothing
 * unless overridden.
 */
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class Scene
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public virtual void Run(float width, float height)
        {

        }
        public virtual void Next()
        {

        }
        //显示场景中模板内容
        public virtual void ShowTemplate(Control container)
        {
        }
    }
}

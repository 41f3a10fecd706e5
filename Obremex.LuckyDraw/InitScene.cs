/*
 * Scene named "初始化" with number "Init", whose template shows an InitEditForm placed inside the
 * given container.
 */
using System.Windows.Forms;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 初始化场景
    /// </summary>
    public class InitScene : Scene
    {
        public InitScene()
        {
            this.Name = "初始化";
            this.Number = "Init";
        }

        override public void ShowTemplate(Control container)
        {
            new InitEditForm() { Parent = container }.Show();
        }
    }
}

/*
 * Idle scene whose constructor sets its Name and Number and whose Run override does nothing.
 */
using System.Xml.Serialization;

namespace Obremex.LuckyDraw
{
    [XmlInclude(typeof(WaitScene))]
    public class WaitScene : Scene
    {
        public WaitScene() 
        { 
            this.Name = "等待";
            this.Number = "Wait";
        }
        public override void Run(float width, float height)
        {

        }
    }
}

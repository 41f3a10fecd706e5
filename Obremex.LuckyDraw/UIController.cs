/*
 * Direct2D controller that draws scenes and prize images into layout rectangles. DrawPrizeInRect
 * and DrawResultInRect read the area's occupied rectangle and return early on a zero or negative
 * size. Otherwise they attach the area to the scene and let the scene render itself with the
 * shared device and this controller. DrawLuckyItemImage builds a file path under the root folder
 * and hands it to the inherited key-based image drawing.
 */
using BaseLib;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using Obremex.LuckyDraw.Model;
using SharpDX.Mathematics.Interop;
using SharpDX;
using SharpDX.WIC;
using Obremex.CommonLib.Model;
using Obremex.CommonLib;

namespace Obremex.LuckyDraw
{
    public class UIController : D2DController
    {
        public void DrawPrizeInRect(PrizeScrollScene scene, LuckyScrollArea scrollArea)
        {

            // The size checks come before the assignment, so an area with no size leaves
            // scene.ScrollArea unchanged and nothing is drawn.
            var sceneRectangle = scrollArea.Layout.RectOccupy;


            //画区块
            if (sceneRectangle.Width <= 0)
                return;
            if (sceneRectangle.Height <= 0)
                return;
            scene.ScrollArea = scrollArea;
            // Passes null as the last argument, where DrawResultInRect passes its scene type.
            scene.render(d2dDraw.Device, sceneRectangle, this, null);
        }
        public void DrawResultInRect(NewResultScene scene, BaseLib.LuckyResultArea resultArea, string scenceType = "")
        {

            var sceneRectangle = resultArea.Layout.RectOccupy;
            
            //画区块
            if (sceneRectangle.Width <= 0)
                return;
            if (sceneRectangle.Height <= 0)
                return;
            // As with the scroll area, resultArea is only attached once the rectangle has a
            // positive width and height.
            scene.resultArea = resultArea;
            scene.render(d2dDraw.Device, sceneRectangle, this, scenceType);
        }


        /// <summary>
        /// 画某个奖项的图片
        /// </summary>
        /// <param name="li"></param>
        /// <param name="rect"></param>
        public void DrawLuckyItemImage(LuckyItem li, System.Drawing.RectangleF rect)
        {
            // For example, an image named a.png resolves to RootPath\Schema\Images\Items\a.png; if
            // that file is missing, nothing is drawn.
            string imgpath = string.Format("{0}\\Schema\\Images\\Items\\{1}", BaseGlobal.RootPath, li.Image.Name);
            if (!File.Exists(imgpath))
            {
                return;
            }
            // The key depends only on the image name, so items that share an image name use the
            // same key in DrawImageByKey.
            string imgkey = string.Format("LuckyItem.Bitmp.{0}", li.Image.Name);
            DrawImageByKey(imgkey, rect, imgpath);
        }
    }
}

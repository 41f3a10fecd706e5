/*
 * Holds a LuckyLayout for a prize image and stores it in XML as a child element named Layout under
 * the image's own element, so LoadFromXml reads back what SaveToXml writes.
 */
namespace Obremex.LuckyDraw
{
    using System.Xml;

    public class LuckyPrizeImage : DragObject
    {
        public LuckyPrizeImage()
        {
            this.Layout = new LuckyLayout();
        }

        public static LuckyPrizeImage LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyPrizeImage image = new LuckyPrizeImage();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node == null)
            {
                // A missing element gives a 300 by 300 RectAuto at position zero with no offsets
                // or margins.
                image.Layout.RectAuto.Width = 300;
                image.Layout.RectAuto.Height = 300;
                return image;
            }
            image.Layout = LuckyLayout.LoadFromXml(node, "Layout");
            return image;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement element = document.CreateElement(name);
            XmlNode newChild = this.Layout.SaveToXml(document, "Layout");
            element.AppendChild(newChild);
            return element;
        }

        public LuckyLayout Layout { get; set; }
    }
}

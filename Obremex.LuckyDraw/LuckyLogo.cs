/*
 * A logo made of a layout and an optional image, stored under a caller-named element. Unlike
 * LuckyCustomImage, the image element is always named "Logo", whatever outer name is used.
 */
using System.Xml;

namespace Obremex.LuckyDraw
{
    public class LuckyLogo
    {
        public LuckyLogo()
        {
            this.Layout = new LuckyLayout();
        }

        public LuckyLayout Layout { get; set; }

        public LuckyImage Image { get; set; }

        public static LuckyLogo LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyLogo cs = new LuckyLogo();

            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                cs.Layout = LuckyLayout.LoadFromXml(node, "Layout");
                // The fixed inner name "Logo" must match the one SaveToXml writes.
                cs.Image = LuckyImage.LoadFromXml(node, "Logo");
            }

            // A missing element leaves the default empty layout and a null Image.
            return cs;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement root = document.CreateElement(name);

            XmlNode layout = this.Layout.SaveToXml(document, "Layout");
            root.AppendChild(layout);

            if (this.Image != null)
            {
                XmlNode image = this.Image.SaveToXml(document, "Logo");
                root.AppendChild(image);
            }

            return root;
        }

    }
}

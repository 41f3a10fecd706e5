/*
 * Pairs a layout with an optional image reference and stores both under one XML element. The
 * element is named by the caller. The image's own element reuses that same name, so the nesting
 * reads <name><Layout/><name .../></name>.
 */
using System.Xml;

namespace Obremex.LuckyDraw
{
    public class LuckyCustomImage
    {
        public LuckyCustomImage()
        {
            this.Layout = new LuckyLayout();
        }

        public LuckyLayout Layout { get; set; }

        public LuckyImage Image { get; set; }

        public static LuckyCustomImage LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyCustomImage cs = new LuckyCustomImage();

            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                cs.Layout = LuckyLayout.LoadFromXml(node, "Layout");
                // LuckyImage.LoadFromXml looks for a child of node called name, so this reads the
                // inner element of the same name.
                cs.Image = LuckyImage.LoadFromXml(node, name);
            }

            // If the element is missing, the layout is the constructor's empty one and Image stays
            // null.
            return cs;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode root = document.CreateElement(name);

            XmlNode layout = this.Layout.SaveToXml(document, "Layout");
            root.AppendChild(layout);

            if (this.Image != null)
            {
                XmlNode image = Image.SaveToXml(document, name);//图片从传进来的Name取
                root.AppendChild(image);
            }

            return root;
        }
    }
}

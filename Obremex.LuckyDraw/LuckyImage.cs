/*
 * An image reference read from and written to XML attributes: a name, a width and a height. The
 * loader returns null when the element is absent, and callers such as LuckyLogo and
 * LuckyCustomImage keep that null. The saver always writes all three attributes, so a saved image
 * reloads with the same values.
 */
using System.Linq;
using System.Xml;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.ResourceCache;

namespace Obremex.LuckyDraw
{
    public class LuckyImage : DragObject
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public static LuckyImage LoadFromXml(XmlNode node, string name)
        {
            LuckyImage cs = new LuckyImage();

            XmlNode root = node.SelectSingleNode(name);
            // A null result, not an empty object, tells callers there is no image; they then skip
            // it on save.
            if (root == null) return null;

            var attr_name = root.Attributes["Name"];
            if (attr_name != null)
            {
                cs.Name = attr_name.Value;
            }

            XmlAttribute width_av = root.Attributes["Width"];
            if (width_av != null)
            {
                int value = 0;
                // A missing or unparseable width leaves Width at 0. For example, Width="abc" loads
                // as 0.
                if (int.TryParse(width_av.Value, out value))
                {
                    cs.Width = value;
                }
            }

            XmlAttribute height_av = root.Attributes["Height"];
            if (height_av != null)
            {
                int value = 0;
                // Height follows the same rule as Width, defaulting to 0.
                if (int.TryParse(height_av.Value, out value))
                {
                    cs.Height = value;
                }
            }

            return cs;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement root = document.CreateElement(name);

            XmlAttribute att = document.CreateAttribute("Name");
            att.Value = this.Name;
            root.Attributes.Append(att);

            XmlAttribute att_width = document.CreateAttribute("Width");
            // Width and Height are written as plain integers, which int.TryParse reads back on
            // load.
            att_width.Value = this.Width.ToString();
            root.Attributes.Append(att_width);

            XmlAttribute att_height = document.CreateAttribute("Height");
            att_height.Value = this.Height.ToString();
            root.Attributes.Append(att_height);

            return root;
        }
    }
}

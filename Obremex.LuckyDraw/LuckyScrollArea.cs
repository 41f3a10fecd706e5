/*
 * Describes a draggable screen area by a font and a layout, both loaded from and saved to an XML
 * element of a given name. When that element is absent, loading falls back to a yellow 24-point
 * regular font and keeps the layout made by the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Obremex.CommonLib.IO;
using BaseLib;

namespace Obremex.LuckyDraw
{
    public class LuckyScrollArea : DragObject
    {
        public LuckyScrollArea(): base()
        {
            // Gives Layout a default, so an area loaded without its XML element still has a layout
            // to save.
            Layout = new LuckyLayout();
        }

        public LuckyFont Font { get; set; }
        public LuckyLayout Layout { get; set; }

        static public LuckyScrollArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyScrollArea lsa = new LuckyScrollArea();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node == null)
            {
                lsa.Font = new LuckyFont()
                {
                    Color = Color.Yellow,
                    Family = "宋体",
                    Size = 24,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
            }
            else
            {
                // With the element present, both Font and Layout are replaced by whatever their
                // own loaders return.
                lsa.Font = LuckyFont.LoadFromXml(node, "Font");
                lsa.Layout = LuckyLayout.LoadFromXml(node, "Layout");
            }
            return lsa;
        }

        /// <summary>
        /// Font and Layout must both be set, and the constructor sets only Layout.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement node = document.CreateElement(name);
            {
                XmlNode item = Font.SaveToXml(document, "Font");
                node.AppendChild(item);
            }
            {
                XmlNode item = Layout.SaveToXml(document, "Layout");
                node.AppendChild(item);
            }

            return node;
        }
    }
}

/*
 * A draggable area showing the current time, with its font and layout kept in XML. On load it
 * reads both from child elements. When the element is missing it supplies a default yellow 36-size
 * font and keeps the constructor's empty layout. On save it writes Font then Layout, under the
 * same child names the loader reads.
 */
using System.Xml;
using System.Drawing;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 时间区域。用来显示当前时间
    /// </summary>
    public class LuckyTimeArea : DragObject
    {
        public LuckyTimeArea()
        {
            this.Layout = new LuckyLayout();
        }

        /// <summary>
        /// 时间字体
        /// </summary>
        public LuckyFont Font { get; set; }

        /// <summary>
        /// 时间布局
        /// </summary>
        public LuckyLayout Layout { get; set; }

        /// <summary>
        /// 从XML中加载
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static LuckyTimeArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyTimeArea cs = new LuckyTimeArea();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node == null)
            {
                // The missing-element case sets only the font; Layout stays the fresh one from the
                // constructor.
                cs.Font = new LuckyFont { Color = Color.Yellow, Family = "黑体", Size = 36, Style = FontStyle.Regular, Weight = FontStyle.Regular };
            }
            else
            {
                // Both children are read by name, and those names must match the ones written by
                // SaveToXml.
                cs.Font = LuckyFont.LoadFromXml(node, "Font");
                cs.Layout = LuckyLayout.LoadFromXml(node, "Layout");
            }

            return cs;
        }

        /// <summary>
        /// 保存读XML中
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement root = document.CreateElement(name);

            // Font and Layout are saved without a null check, unlike in LuckyTitle.
            XmlNode font = Font.SaveToXml(document, "Font");
            root.AppendChild(font);

            XmlNode layout = Layout.SaveToXml(document, "Layout");
            root.AppendChild(layout);

            return root;
        }
    }
}

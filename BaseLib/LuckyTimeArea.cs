/*
 * Holds the settings for the draggable time display area, which are one font and a layout.
 * LoadFromXml reads them from a named child node. When that node is missing, it builds a default
 * yellow 36-point font and keeps the constructor's default layout. SaveToXml writes Font and
 * Layout child elements under the same names that LoadFromXml reads.
 */
using System.Xml;
using Obremex.LuckyDraw;

namespace BaseLib
{
    public class LuckyTimeArea : DragObject
    {
        public LuckyTimeArea()
        {
            Layout = new LuckyLayout();
        }

        /// <summary>
        /// 显示的标题的字体
        /// </summary>
        public LuckyFont Font { get; set; }
        /// <summary>
        /// 框体布局
        /// </summary>
        public LuckyLayout Layout { get; set; }

        /// <summary>
        /// 从XML文档中加载参数
        /// </summary>
        /// <param name="parentNode">XML父节点</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns></returns>
        public static LuckyTimeArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyTimeArea obj = new LuckyTimeArea();

            XmlNode node = parentNode.SelectSingleNode(name);

            // With no node, Font gets fixed defaults and Layout stays as created in the
            // constructor.
            if (node == null)
            {
                obj.Font = new LuckyFont();
                obj.Font.Color = System.Drawing.Color.Yellow;
                obj.Font.Family = "黑体";
                obj.Font.Size = 36;
                obj.Font.Style = System.Drawing.FontStyle.Regular;
                obj.Font.Weight = System.Drawing.FontStyle.Regular;
            }
            else
            {
                obj.Font = LuckyFont.LoadFromXml(node, "Font");
                obj.Layout = LuckyLayout.LoadFromXml(node, "Layout");
            }

            return obj;
        }
        /// <summary>
        /// 保存信息到XML文件中
        /// </summary>
        /// <param name="document">XML文档对象</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns>XML节点对象</returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // Font is dereferenced here, so it must be set; LoadFromXml always sets it. The
            // returned element is not attached to the document.
            XmlElement child = document.CreateElement(name);
            // 字体
            XmlNode inner_node = Font.SaveToXml(document, "Font");
            child.AppendChild(inner_node);
            // 布局
            inner_node = Layout.SaveToXml(document, "Layout");
            child.AppendChild(inner_node);

            return child;
        }
    }
}

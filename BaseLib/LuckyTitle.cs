/*
 * Holds the settings for the title banner: caption text, font, scroll flag and layout. LoadFromXml
 * reads them from a named child node and SaveToXml writes them back under the same names. Font may
 * be null, because a missing node leaves it unset, so Clone and SaveToXml copy or write it only
 * when it is present. The caption is kept as an attribute, and Font and Layout are kept as child
 * elements.
 */
using System.Linq;
using System.Xml;
using Obremex.LuckyDraw;

namespace BaseLib
{
    public class LuckyTitle : DragObject
    {
        public LuckyTitle()
        {
            Layout = new LuckyLayout();
        }

        /// <summary>
        /// Font and layout are copied through their own Clone; a null Font stays null in the copy.
        /// </summary>
        public LuckyTitle Clone()
        {
            LuckyTitle obj = new LuckyTitle();
            obj.Caption = Caption;
            obj.IsScroll = IsScroll;
            obj.Layout = Layout.Clone();
            if (Font != null)
            {
                obj.Font = Font.Clone();
            }
            return obj;
        }

        /// <summary>
        /// 标题内容
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public LuckyFont Font
        {
            get;
            set;
        }

        /// <summary>
        /// 标题内容是否滚动
        /// </summary>
        public bool IsScroll
        {
            get;
            set;
        }

        /// <summary>
        /// 标题框体布局
        /// </summary>
        public LuckyLayout Layout
        {
            get;
            set;
        }

        /// <summary>
        /// 从XML文档中加载参数
        /// </summary>
        /// <param name="node">XML父节点</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns></returns>
        public static LuckyTitle LoadFromXml(XmlNode node, string name)
        {
            LuckyTitle obj = new LuckyTitle();
            XmlNode child_node = node.SelectSingleNode(name);
            // With no node, a placeholder caption and a fresh layout are used and Font stays null.
            if (child_node == null)
            {
                obj.Caption = "此处输入内容";
                obj.IsScroll = false;
                obj.Layout = new LuckyLayout();
            }
            else
            {
                // A missing Caption attribute leaves Caption unset instead of using the
                // placeholder.
                XmlAttribute attribute = child_node.Attributes["Caption"];
                if (attribute != null)
                {
                    obj.Caption = attribute.Value;
                }

                obj.Font = LuckyFont.LoadFromXml(child_node, "Font");
                obj.IsScroll = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(child_node, "IsScroll", false);
                obj.Layout = LuckyLayout.LoadFromXml(child_node, "Layout");
            }

            return obj;
        }
        /// <summary>
        /// 保存信息到XML文件中
        /// </summary>
        /// <param name="document">XML文档对象</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns>XML子节点对象</returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The element is returned unattached, so the caller must append it.
            XmlNode child_node = document.CreateElement(name);
            XmlAttribute attribute = document.CreateAttribute("Caption");
            attribute.Value = Caption;
            child_node.Attributes.Append(attribute);

            // The Font element is written only when a font exists.
            if (Font != null)
            {
                XmlNode inner_node = Font.SaveToXml(document, "Font");
                child_node.AppendChild(inner_node);
            }
            // 标题是否滚动
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child_node, "IsScroll", IsScroll);
            // The Layout element is likewise skipped when Layout is null.
            if (Layout != null)
            {
                XmlNode inner_node = Layout.SaveToXml(document, "Layout");
                child_node.AppendChild(inner_node);
            }
            return child_node;
        }
    }
}

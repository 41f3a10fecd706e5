/*
 * Holds the display options of a floating header on the draw screen and moves them to and from
 * XML. LoadFromXml reads a named child element, or fills in defaults when that child is missing.
 * SaveToXml writes an element that LoadFromXml can read back, with Font and Layout as child
 * elements and the four flags as attributes.
 */
#region

using BaseLib;
using System.Xml;
using Obremex.CommonLib.IO;

#endregion

namespace Obremex.LuckyDraw
{
    /// <summary>
    ///     抽奖项目头:用于抽奖界面,显示抽奖项目信息,类似浮动窗口
    /// </summary>
    public class LuckyItemTitle
    {
        public LuckyFont Font { get; set; }

        public LuckyLayout Layout { get; set; }

        public bool IsShowGroupName { get; set; }

        public bool IsShowCurCount { get; set; }

        public bool IsShowTotalCount { get; set; }

        public bool IsShowRangeIndex { get; set; }

        public static LuckyItemTitle LoadFromXml(XmlNode node, string name)
        {
            var t = new LuckyItemTitle();
            var subNode = node.SelectSingleNode(name);
            // With no element, Font stays null and both counts are shown. With an element, each
            // flag read passes false as the last argument, unlike the true used here for both
            // counts.
            if ( subNode == null )
            {
                t.Layout = new LuckyLayout();
                t.IsShowTotalCount = true;
                t.IsShowCurCount = true;
                t.IsShowRangeIndex = false;
                t.IsShowGroupName = false;
            }
            else
            {
                t.Font = LuckyFont.LoadFromXml(subNode, "Font");
                t.Layout = LuckyLayout.LoadFromXml(subNode, "Layout");
                t.IsShowTotalCount = Xml.ReadBoolAttributeValue(subNode, "IsShowTotalCount", false);
                t.IsShowCurCount = Xml.ReadBoolAttributeValue(subNode, "IsShowCurCount", false);
                t.IsShowRangeIndex = Xml.ReadBoolAttributeValue(subNode, "IsShowRangeIndex", false);
                t.IsShowGroupName = Xml.ReadBoolAttributeValue(subNode, "IsShowGroupName", false);
            }
            return t;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            var node = document.CreateElement(name);
            // Font is null after loading from a missing element, so this check keeps such a title
            // saveable; it then writes no Font child.
            if ( Font != null )
            {
                XmlNode subNode = Font.SaveToXml(document, "Font");
                node.AppendChild(subNode);
            }
            Xml.WriteBoolAttributeValue(document, node, "IsShowTotalCount", IsShowTotalCount);
            Xml.WriteBoolAttributeValue(document, node, "IsShowCurCount", IsShowCurCount);
            Xml.WriteBoolAttributeValue(document, node, "IsShowRangeIndex", IsShowRangeIndex);
            Xml.WriteBoolAttributeValue(document, node, "IsShowGroupName", IsShowGroupName);
            if ( Layout != null )
            {
                XmlNode subNode = Layout.SaveToXml(document, "Layout");
                node.AppendChild(subNode);
            }
            return node;
        }
    }
}

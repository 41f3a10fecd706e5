/*
 * Describes the box where winners are shown: fonts for the caption and the winner names, a layout,
 * spacing and offsets in pixels, a background colour and display flags. LoadFromXml reads these
 * from a named child element, or uses built-in defaults when that element is absent. SaveToXml
 * writes them back under the same child and attribute names, so a saved element loads into equal
 * values. Clone gives a copy whose fonts and layout are cloned too, so a caller can change the
 * copy's layout without touching the original.
 */
#region

using BaseLib;
using System;
using System.Xml;
using System.Drawing;
using Obremex.CommonLib.IO;

#endregion

namespace Obremex.LuckyDraw
{
    public class LuckyResultArea : DragObject
    {
        /// <summary>
        /// Layout is set here so an instance always has one, even when LoadFromXml takes the
        /// missing-element path, which does not assign Layout.
        /// </summary>
        public LuckyResultArea()
        {
            Layout = new LuckyLayout();
        }

        /// <summary>
        /// 字幕字体
        /// </summary>
        public LuckyFont CaptionFont { get; set; }

        /// <summary>
        /// 中奖者字体
        /// </summary>
        public LuckyFont NameFont { get; set; }

        public LuckyLayout Layout { get; set; }

        /// <summary>
        /// 是否显示字幕
        /// </summary>
        public bool IsShowCaption { get; set; }

        /// <summary>
        /// 是否透明显示
        /// </summary>
        public bool IsShowAlpha { get; set; }

        /// <summary>
        /// 字幕和中奖者之间间距(像素)
        /// </summary>
        public int SpaceCaptionName { get; set; }

        /// <summary>
        /// 中奖者头像和姓名之间间距(像素)
        /// </summary>
        public int SpaceName { get; set; }

        /// <summary>
        /// 头像高度(像素)
        /// </summary>
        public int PictureHeight { get; set; }

        /// <summary>
        /// 中奖者姓名水平偏移(像素)
        /// </summary>
        public int NameOffsetX { get; set; }

        /// <summary>
        /// 中奖者姓名垂直偏移(像素)
        /// </summary>
        public int NameOffsetY { get; set; }

        /// <summary>
        /// 背景区域颜色
        /// </summary>
        public System.Drawing.Color BackgroundColor { get; set; }

        public bool IsShowAllResults { get; set; }

        /// <summary>
        /// Calls Clone on CaptionFont, NameFont and Layout, so all three must be set first. The
        /// other members are ints, bools and a Color struct, which plain assignment copies.
        /// </summary>
        public LuckyResultArea Clone() {
            LuckyResultArea area = new LuckyResultArea();
            area.CaptionFont = this.CaptionFont.Clone();
            area.NameFont = this.NameFont.Clone();
            area.Layout = this.Layout.Clone();
            area.IsShowCaption = this.IsShowCaption;
            area.IsShowAlpha = this.IsShowAlpha;
            area.SpaceCaptionName = this.SpaceCaptionName;
            area.SpaceName = this.SpaceName;
            area.PictureHeight = this.PictureHeight;
            area.NameOffsetX = this.NameOffsetX;
            area.NameOffsetY = this.NameOffsetY;
            area.BackgroundColor = this.BackgroundColor;
            area.IsShowAllResults = this.IsShowAllResults;
            return area;
        }

        public static LuckyResultArea LoadFromXml(XmlNode parentNode, string name)
        {
            var t = new LuckyResultArea();
            var node = parentNode.SelectSingleNode(name);
            // A missing element gives the defaults below, which differ from the fallbacks of the
            // present-element path. For example, PictureHeight is 100 here but 180 there, and
            // SpaceCaptionName is 10 here but 50 there.
            if ( node == null )
            {
                t.CaptionFont = new LuckyFont {
                    Color = Color.Yellow,
                    Family = "黑体",
                    Size = 36,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
                t.NameFont = new LuckyFont {
                    Color = Color.Yellow,
                    Family = "宋体",
                    Size = 24,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
                t.IsShowCaption = true;
                t.IsShowAlpha = false;
                t.SpaceCaptionName = 10;
                t.SpaceName = 5;
                t.PictureHeight = 100;
                t.NameOffsetX = 0;
                t.NameOffsetY = 0;
                t.BackgroundColor = Color.PaleVioletRed;
                t.IsShowAllResults = false;
            }
            else
            {
                t.CaptionFont = LuckyFont.LoadFromXml(node, "Caption");
                t.NameFont = LuckyFont.LoadFromXml(node, "Name");
                t.Layout = LuckyLayout.LoadFromXml(node, "Layout");
                t.IsShowCaption = Xml.ReadBoolAttributeValue(node, "IsShowCaption", true);
                t.IsShowAlpha = Xml.ReadBoolAttributeValue(node, "IsShowAlpha", false);
                // Each int read passes a fallback for a missing attribute; the pixel values are
                // taken as they stand, with no range check here.
                t.SpaceCaptionName = Xml.ReadIntAttributeValue(node, "SpaceCaptionName", 50);
                t.SpaceName = Xml.ReadIntAttributeValue(node, "SpaceName", 10);
                t.PictureHeight = Xml.ReadIntAttributeValue(node, "PictureHeight", 180);
                t.NameOffsetX = Xml.ReadIntAttributeValue(node, "NameOffsetX", 0);
                t.NameOffsetY = Xml.ReadIntAttributeValue(node, "NameOffsetY", 0);
                // The attribute holds an HTML colour string as ColorTranslator.ToHtml writes it,
                // parsed back by ColorTranslator.FromHtml. If the value read is null or empty,
                // BackgroundColor keeps the default Color value, Color.Empty.
                string strBGColor = Xml.ReadStringAttributeValue(node, "BackgroundColor", "#800000");
                if ( !String.IsNullOrEmpty(strBGColor) )
                    t.BackgroundColor = ColorTranslator.FromHtml(strBGColor);
                t.IsShowAllResults = Xml.ReadBoolAttributeValue(node, "IsShowAllResults", false);
            }
            return t;
        }

        /// <summary>
        /// 将属性信息保存到 XML 属性节点中
        /// </summary>
        /// <param name="document">XML文档</param>
        /// <param name="name">节点名称</param>
        /// <returns>当前XML节点对象</returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // Unlike LuckyItemTitle.SaveToXml, this dereferences CaptionFont, NameFont and Layout
            // without checks, so all three must be set. The child names Caption, Name and Layout
            // match the ones LoadFromXml reads.
            var node = document.CreateElement(name);
            XmlNode subNode = CaptionFont.SaveToXml(document, "Caption");
            node.AppendChild(subNode);
            subNode = NameFont.SaveToXml(document, "Name");
            node.AppendChild(subNode);
            subNode = Layout.SaveToXml(document, "Layout");
            node.AppendChild(subNode);
            Xml.WriteBoolAttributeValue(document, node, "IsShowCaption", IsShowCaption);
            Xml.WriteBoolAttributeValue(document, node, "IsShowAlpha", IsShowAlpha);
            Xml.WriteIntAttributeValue(document, node, "SpaceCaptionName", SpaceCaptionName);
            Xml.WriteIntAttributeValue(document, node, "SpaceName", SpaceName);
            Xml.WriteIntAttributeValue(document, node, "PictureHeight", PictureHeight);
            Xml.WriteIntAttributeValue(document, node, "NameOffsetX", NameOffsetX);
            Xml.WriteIntAttributeValue(document, node, "NameOffsetY", NameOffsetY);
            // ToHtml gives a name for named colours and a #RRGGBB string otherwise, and FromHtml
            // accepts both. An empty Color becomes an empty string, which LoadFromXml skips.
            string strBGColor = ColorTranslator.ToHtml(BackgroundColor);
            Xml.WriteStringAttributeValue(document, node, "BackgroundColor", strBGColor);
            Xml.WriteBoolAttributeValue(document, node, "IsShowAllResults", IsShowAllResults);
            return node;
        }
    }
}

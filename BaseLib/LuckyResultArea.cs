/*
 * Holds the display settings for the draggable results area: two fonts, a layout, visibility
 * flags, spacing, name offsets and a background colour. LoadFromXml reads a named child node and
 * fills fixed defaults when that node is missing. When the node is present, each attribute falls
 * back on its own default, and several of these differ from the missing-node defaults; for
 * example, SpaceCaptionName is 50 instead of 10 and PictureHeight is 180 instead of 100. SaveToXml
 * writes the same child and attribute names that LoadFromXml reads, so a saved node loads back.
 * Clone copies the fonts and the layout through their own Clone methods.
 */
using Obremex.CommonLib.IO;
using System.Drawing;
using System.Xml;
using Obremex.LuckyDraw;

namespace BaseLib
{
    /// <summary>
    /// 公示区域参数
    /// </summary>
    public class LuckyResultArea : DragObject
    {
        /// <summary>
        /// Layout and CaptionFormat start non-null while both fonts start null; Clone and SaveToXml
        /// dereference the fonts, so they must be set first, which LoadFromXml always does.
        /// </summary>
        public LuckyResultArea()
        {
            Layout = new LuckyLayout();
            CaptionFormat = "";
        }

        /// <summary>
        /// 显示的标题的字体
        /// </summary>
        public LuckyFont CaptionFont { get; set; }

        /// <summary>
        /// 显示的文字内容的字体
        /// </summary>
        public LuckyFont NameFont { get; set; }

        /// <summary>
        /// 框体布局
        /// </summary>
        public LuckyLayout Layout { get; set; }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool IsShowCaption { get; set; }

        /// <summary>
        /// 是否显示分录
        /// </summary>
        public bool IsShowGroup { get; set; }

        /// <summary>
        /// 是否显示页数
        /// </summary>
        public bool IsShowPage { get; set; }

        /// <summary>
        /// 标题模板
        /// </summary>
        public string CaptionFormat { get; set; }

        /// <summary>
        /// 是否显示交互号码
        /// </summary>
        public bool IsShowAlpha { get; set; }

        /// <summary>
        /// 横杠与文字之间的间隔
        /// </summary>
        public int SpaceCaptionName { get; set; }

        /// <summary>
        /// 名称与上下边框之间的距离
        /// </summary>
        public int SpaceName { get; set; }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int PictureHeight { get; set; }
        /// <summary>
        /// 姓名偏移
        /// </summary>
        public int NameOffsetX { get; set; }
        /// <summary>
        /// 姓名偏移
        /// </summary>
        public int NameOffsetY { get; set; }

        /// <summary>
        /// 名称显示区域填充色
        /// </summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// 是否显示全部结果
        /// </summary>
        public bool IsShowAllResults { get; set; }


        #region 功能函数
        /// <summary>
        /// 复制函数
        /// </summary>
        /// <returns></returns>
        public LuckyResultArea Clone()
        {
            // Fonts and layout go through their own Clone; the rest are value types or strings, so
            // assigning them is enough.
            LuckyResultArea obj = new LuckyResultArea();

            obj.CaptionFont = CaptionFont.Clone();
            obj.NameFont = NameFont.Clone();
            obj.Layout = Layout.Clone();
            obj.IsShowCaption = IsShowCaption;
            obj.IsShowGroup = IsShowGroup;
            obj.IsShowPage = IsShowPage;
            obj.CaptionFormat = CaptionFormat;
            obj.IsShowAlpha = IsShowAlpha;
            obj.SpaceCaptionName = SpaceCaptionName;
            obj.SpaceName = SpaceName;
            obj.PictureHeight = PictureHeight;
            obj.NameOffsetX = NameOffsetX;
            obj.NameOffsetY = NameOffsetY;
            obj.BackgroundColor = BackgroundColor;
            obj.IsShowAllResults = IsShowAllResults;

            return obj;
        }

        /// <summary>
        /// 从XML文档中加载参数
        /// </summary>
        /// <param name="parentNode">XML父节点</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns>LuckyResultArea对象</returns>
        public static LuckyResultArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyResultArea obj = new LuckyResultArea();

            // The name is evaluated as a path relative to the parent, so a plain element name
            // selects a direct child.
            XmlNode node = parentNode.SelectSingleNode(name);

            if (node == null)
            {
                // With no node, Layout keeps the constructor's default and CaptionFormat stays an
                // empty string, unlike the template that is used when the node exists.
                obj.CaptionFont = new LuckyFont();
                obj.CaptionFont.Color = Color.Yellow;
                obj.CaptionFont.Family = "黑体";
                obj.CaptionFont.Size = 36;
                obj.CaptionFont.Style = FontStyle.Regular;
                obj.CaptionFont.Weight = FontStyle.Regular;

                obj.NameFont = new LuckyFont();
                obj.NameFont.Color = Color.Yellow;
                obj.NameFont.Family = "宋体";
                obj.NameFont.Size = 24;
                obj.NameFont.Style = FontStyle.Regular;
                obj.NameFont.Weight = FontStyle.Regular;

                obj.IsShowCaption = true;
                obj.IsShowGroup = true;
                obj.IsShowPage = true;
                obj.IsShowAlpha = false;
                obj.SpaceCaptionName = 10;
                obj.SpaceName = 5;
                obj.PictureHeight = 100;
                obj.NameOffsetX = 0;
                obj.NameOffsetY = 0;
                obj.BackgroundColor = Color.PaleVioletRed;
                obj.IsShowAllResults = false;
            }
            else
            {
                // Fonts and layout come from child elements named Caption, Name and Layout, while
                // the flags and sizes come from attributes on the node itself.
                obj.CaptionFont = LuckyFont.LoadFromXml(node, "Caption");
                obj.NameFont = LuckyFont.LoadFromXml(node, "Name");
                obj.Layout = LuckyLayout.LoadFromXml(node, "Layout");
                obj.IsShowCaption = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsShowCaption", true);
                obj.IsShowGroup = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsShowGroup", true);
                obj.IsShowPage = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsShowPage", true);
                // The default template has two placeholders, {0} and {1}.
                obj.CaptionFormat = Obremex.CommonLib.IO.Xml.ReadStringAttributeValue(node, "CaptionFormat", "{0}结果公示{1}");
                obj.IsShowAlpha = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsShowAlpha", false);
                obj.SpaceCaptionName = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "SpaceCaptionName", 50);
                obj.SpaceName = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "SpaceName", 10);
                obj.PictureHeight = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "PictureHeight", 180);
                obj.NameOffsetX = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "NameOffsetX", 0);
                obj.NameOffsetY = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "NameOffsetY", 0);
                // The colour is stored as HTML text; for example, #800000 becomes RGB(128, 0, 0).
                string htmlColor = Obremex.CommonLib.IO.Xml.ReadStringAttributeValue(node, "BackgroundColor", "#800000");
                // An empty value skips the assignment, so BackgroundColor stays at the default
                // Color value.
                if (string.IsNullOrEmpty(htmlColor) == false)
                {
                    obj.BackgroundColor = ColorTranslator.FromHtml(htmlColor);
                }
                obj.IsShowAllResults = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(node, "IsShowAllResults", false);
            }

            return obj;
        }

        /// <summary>
        /// 保存信息到XML文件中
        /// </summary>
        /// <param name="document">XML文档对象</param>
        /// <param name="name">XML子节点名称</param>
        /// <returns>子XML节点对象</returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The element is created but not attached; the caller must append the returned node.
            XmlNode child = document.CreateElement(name);
            // 字体
            XmlNode inner_node = CaptionFont.SaveToXml(document, "Caption");
            child.AppendChild(inner_node);
            // 字体
            inner_node = NameFont.SaveToXml(document, "Name");
            child.AppendChild(inner_node);
            // 布局
            inner_node = Layout.SaveToXml(document, "Layout");
            child.AppendChild(inner_node);
            // 属性
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child, "IsShowCaption", IsShowCaption);
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child, "IsShowGroup", IsShowGroup);
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child, "IsShowPage", IsShowPage);
            Obremex.CommonLib.IO.Xml.WriteStringAttributeValue(document, child, "CaptionFormat", CaptionFormat);
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child, "IsShowAlpha", IsShowAlpha);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, child, "SpaceCaptionName", SpaceCaptionName);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, child, "SpaceName", SpaceName);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, child, "PictureHeight", PictureHeight);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, child, "NameOffsetX", NameOffsetX);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, child, "NameOffsetY", NameOffsetY);
            // ColorTranslator.ToHtml writes a named colour by its name and other colours as
            // #RRGGBB, and FromHtml reads back both forms.
            string htmlColor = ColorTranslator.ToHtml(BackgroundColor);
            Obremex.CommonLib.IO.Xml.WriteStringAttributeValue(document, child, "BackgroundColor", htmlColor);
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, child, "IsShowAllResults", IsShowAllResults);

            return child;
        }
        #endregion
    }
}

/*
 * A text title with a caption, an optional font, a scroll flag and a layout, with XML load and
 * save and a deep copy. Loading a missing element yields a placeholder caption, no font and an
 * empty layout. Saving writes Caption and IsScroll as attributes and adds Font and Layout child
 * elements only when they are set.
 */
using System.Linq;
using System.Xml;
using System.Drawing;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 有布局
    /// </summary>
    public class LuckyTitle
    {
        public LuckyTitle()
        {
            this.Layout = new LuckyLayout();
        }

        /// <summary>
        /// Font and Layout are copied through their own Clone, so editing the copy does not change
        /// the original. The caption string is shared, which is harmless because strings cannot
        /// change.
        /// </summary>
        public LuckyTitle Clone()
        {
            LuckyTitle cs = new LuckyTitle();

            cs.Caption = this.Caption;
            if (this.Font != null)
            {
                cs.Font = this.Font.Clone();
            }
            cs.IsScroll = this.IsScroll;
            if (this.Layout != null)
            {
                cs.Layout = this.Layout.Clone();
            }

            return cs;
        }

        public string Caption { get; set; }

        public LuckyFont Font { get; set; }
        public bool IsScroll { get; set; }

        public LuckyLayout Layout { get; set; }

        public static LuckyTitle LoadFromXml(XmlNode node, string name)
        {
            LuckyTitle cs = new LuckyTitle();

            XmlNode root = node.SelectSingleNode(name);
            // Font is left null here, so SaveToXml will later omit the Font element for this
            // title.
            if (root == null)//新增加
            {
                cs.Caption = "此处输入内容";
                cs.IsScroll = false;
                cs.Layout = new LuckyLayout();
                return cs;
            }

            var attr_caption = root.Attributes["Caption"];
            if (attr_caption != null)
            {
                cs.Caption = attr_caption.Value;
            }

            cs.Font = LuckyFont.LoadFromXml(root, "Font");

            // A missing IsScroll attribute reads as false.
            cs.IsScroll = Xml.ReadBoolAttributeValue(root, "IsScroll", false);
            cs.Layout = LuckyLayout.LoadFromXml(root, "Layout");

            return cs;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode root = document.CreateElement(name);

            XmlAttribute att = document.CreateAttribute("Caption");
            att.Value = this.Caption;
            root.Attributes.Append(att);

            // The null checks let a title built by the missing-element path be saved without a
            // font.
            if (this.Font != null)
            {
                XmlNode font = this.Font.SaveToXml(document, "Font");
                root.AppendChild(font);
            }

            // IsScroll is always written, so a reload reads the saved value rather than the
            // default.
            Xml.WriteBoolAttributeValue(document, root, "IsScroll", IsScroll);

            if (Layout != null)
            {
                XmlNode layout = this.Layout.SaveToXml(document, "Layout");
                root.AppendChild(layout);
            }

            return root;
        }
    }
}

/*
 * Holds drag state for an object and a button whose folder name and layout round-trip through XML;
 * LoadFromXml reads the named child of a parent node, which SaveToXml's element matches.
 */
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    public class DragObject
    {
        //是否交互中
        public bool IsActive { get; set; }

        //是否开始出拖动
        public bool IsPreDrag { get; set; }

        //是否拖动中
        public bool IsDraging { get; set; }

        //拖动的类型
        public DragType DragType { get; set; }

        //开始拖动的对象的位置
        public System.Drawing.Point BeginDragPoint { get; set; }

        //开始拖动的鼠标的位置
        public System.Drawing.Point BeginDragMousePoint { get; set; }
    }

    public class LuckyButton : DragObject
    {
        public string FolderName { get; set; }

        /// <summary>
        /// 样式
        /// </summary>
        public LuckyLayout Layout { get; set; }

        public static LuckyButton LoadFromXml(XmlNode nodeParent, string name)
        {
            LuckyButton btn = new LuckyButton();

            XmlNode nodeLuckyButton = nodeParent.SelectSingleNode(name);

            // A missing node yields a default layout and the default folder name, so callers never
            // get null.
            if (nodeLuckyButton == null)
            {
                btn.Layout = new LuckyLayout();
                btn.FolderName = "系统默认";
            }
            else
            {
                btn.Layout = LuckyLayout.LoadFromXml(nodeLuckyButton, "Layout");
                btn.FolderName = Xml.ReadStringAttributeValue(nodeLuckyButton, "FolderName", "");

                // An empty or absent FolderName attribute falls back to the same default as a
                // missing node.
                if (string.IsNullOrEmpty(btn.FolderName))
                {
                    btn.FolderName = "系统默认";
                }
            }

            return btn;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The element is created but not appended; the caller must attach it.
            XmlNode parent = document.CreateElement(name);

            Xml.WriteStringAttributeValue(document, parent, "FolderName", FolderName);

            // With a null Layout no Layout child is written.
            if (Layout != null)
            {
                var node = Layout.SaveToXml(document, "Layout");
                parent.AppendChild(node);
            }

            return parent;
        }
    }
}

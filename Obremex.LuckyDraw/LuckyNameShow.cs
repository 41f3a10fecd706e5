/*
 * Holds the settings for masking a shown name: where to start, how many characters, and from which
 * end. These settings are read from and written to XML attributes. HideString masks a name using
 * the current schema's settings rather than those of any particular instance.
 */
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    public class LuckyNameShow
    {
        public LuckyNameShow()
        {
        }

        /// <summary>
        /// 从第几位开始隐藏
        /// </summary>
        public int HidePos { get; set; }
        
        /// <summary>
        /// 隐藏几位
        /// </summary>
        public int HideCount { get; set; }

        /// <summary>
        /// 朝向
        /// </summary>
        public string HideDirection { get; set; }

        public  static LuckyNameShow LoadFromXml(XmlNode node)
        {
            // Missing attributes default to 0 and "", and a HidePos of 0 makes HideString return
            // names unchanged.
            return new LuckyNameShow()
            {
                HidePos = Xml.ReadIntAttributeValue(node, "HidePos", 0),
                HideCount = Xml.ReadIntAttributeValue(node, "HideCount", 0),
                HideDirection = Xml.ReadStringAttributeValue(node, "HideDirection", ""),

            };
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // CreateElement returns the element unattached, so the caller must append the returned
            // node.
            XmlNode node = document.CreateElement(name);

            Xml.WriteIntAttributeValue(document, node, "HidePos", this.HidePos);
            Xml.WriteIntAttributeValue(document, node, "HideCount", this.HideCount);
            Xml.WriteStringAttributeValue(document, node, "HideDirection", this.HideDirection);

            return node;
        }

        public static string HideString(string name)
        {
            string masked = "";

            string hide = Global.CurSchema.LuckyNameShow.HideDirection;
            int hidePos = Global.CurSchema.LuckyNameShow.HidePos;
            int hideLen = Global.CurSchema.LuckyNameShow.HideCount;

            // A position of zero or below turns masking off.
            if (hidePos <= 0)
            {
                return name;
            }

            int hideStart = 0;
            // "Before" counts the 1-based position from the start. Any other direction counts it
            // from the end: for "ABCDE" with position 2 and count 2, the start is 5-2-2+1=2,
            // giving "AB**E". "Before" with the same values starts at 1, giving "A**DE".
            if (hide == "Before")
            {
                hideStart = hidePos - 1;
            }
            else
            {
                hideStart = name.Length - hidePos - hideLen + 1;
            }

            // A long mask or position on a short name can make the start negative, so it is
            // clamped to the beginning.
            if (hideStart < 0)
                hideStart = 0;

            if (name.Length > hideStart)
            {
                masked = name.Substring(0, hideStart);
            }
            else
            {
                // When the start is past the end, the whole name is kept, and the loops below add
                // nothing.
                masked = name;
            }

            // Stars are added only for indices inside the name, so the mask is cut short at the
            // end of the name rather than padding it.
            for (int i = hideStart; i < (hideStart + hideLen); i++)
            {
                if (name.Length > i)
                {
                    masked += "*";
                }
            }

            if (name.Length > (hideStart + hideLen))
            {
                masked += name.Substring((hideStart + hideLen));
            }

            return masked;
        }
    }
}

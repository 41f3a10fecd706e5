/*
 * Names the music track, read from and written to a single Name attribute. If the element is
 * absent, the loader falls back to a default file name.
 */
using System.Linq;
using System.Xml;

namespace Obremex.LuckyDraw
{
    public class LuckyMusic
    {
        public string Name { get; set; }

        public static LuckyMusic LoadFromXml(XmlNode node, string name, string defaultName = "仙境.mp3")
        {
            LuckyMusic cs = new LuckyMusic();

            XmlNode root = node.SelectSingleNode(name);
            // The default applies only when the whole element is missing.
            if (root == null)
            {
                cs.Name = defaultName; //默认配置
                return cs;
            }

            // An element with no Name attribute leaves Name null and does not fall back to
            // defaultName.
            var attr_name = root.Attributes["Name"];
            if (attr_name != null)
            {
                cs.Name = attr_name.Value;
            }

            return cs;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlElement root = document.CreateElement(name);

            XmlAttribute att = document.CreateAttribute("Name");
            att.Value = this.Name;
            root.Attributes.Append(att);

            return root;
        }

    }
}

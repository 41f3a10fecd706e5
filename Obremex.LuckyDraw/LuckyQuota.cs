/*
 * Holds a group name with an integer count, and converts lists of these to and from XML.
 * LoadFromXml reads each "Quota" child under a named container element, and SaveToXml builds the
 * same shape, so a saved list reads back with the same container name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obremex.CommonLib.IO;
using System.Xml;

namespace Obremex.LuckyDraw
{
    public class LuckyQuota
    {
        public LuckyQuota()
        {
        }

        /// <summary>
        /// The copy is a new instance with both properties assigned, so changing one instance's
        /// properties does not affect the other.
        /// </summary>
        public LuckyQuota Clone()
        {
            return new LuckyQuota() { GroupName = this.GroupName, Count = this.Count };
        }

        public string GroupName { get; set; }
        public int Count { get; set; }

        static public List<LuckyQuota> LoadFromXml(XmlNode node, string name = "Quotas")
        {
            List<LuckyQuota> quotas = new List<LuckyQuota>();
            XmlNode rootNode = node.SelectSingleNode(name);
            // A missing container gives null, not an empty list, so callers must tell "no quotas
            // element" apart from "no quotas".
            if (rootNode == null)
            {
                return null;
            }

            XmlNodeList nodes = rootNode.SelectNodes("Quota");
            if (nodes == null)
            {
                return null;
            }
            foreach (XmlNode item in nodes)
            {
                LuckyQuota qt=new LuckyQuota();
                qt.GroupName= Xml.ReadStringAttributeValue(item, "GroupName");
                qt.Count = Xml.ReadIntAttributeValue(item, "Count");
                quotas.Add(qt);
            }
            return quotas;
        }

        /// <summary>
        /// The returned element is created but not attached; the caller must append it. A null list
        /// throws in the foreach.
        /// </summary>
        static public XmlNode SaveToXml(XmlDocument document,List<LuckyQuota> quotas, string name = "Quotas")
        {
            XmlNode node = document.CreateElement(name);
            foreach (var item in quotas)
            {
                XmlNode subNode = document.CreateElement("Quota");
                Xml.WriteStringAttributeValue(document,subNode,"GroupName",item.GroupName);
                Xml.WriteIntAttributeValue(document, subNode, "Count", item.Count);
                node.AppendChild(subNode);
            }
            return node;
        }
    }
}

/*
 * Holds the assigned winning range for one prize and moves it to and from XML. LoadFromXml reads
 * optional attributes and child Name elements into a fresh instance. SaveToXml writes the same
 * attribute names and Name/Value children, so a node it produces can be fed back to LoadFromXml.
 * Clone copies every property into a new instance whose name list is its own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 指定中奖范围【DTO】
    /// </summary>
    public class LuckyAssignRange
    {
        public LuckyAssignRange()
        {
            // Starts with an empty list, so Clone's AddRange and LoadFromXml's Add can append
            // without a null check.
            LuckyNames = new List<string>();
        }
        /// <summary>
        /// 指定结果针对的奖项，针对某个奖项，配置的指定中奖范围
        /// </summary>
        /// <remarks>只对当“剩余名单模式“的时候才有效果</remarks>
        public string LuckyItemName { get; set; }
        /// <summary>
        /// 按顺序中奖
        /// </summary>
        public bool IsByOrder { get; set; }
        /// <summary>
        /// 是否只在中指定的名单中滚动
        /// </summary>
        public bool IsOnlyRollInSelection { get; set; }
        /// <summary>
        /// 是否抽奖后下一个中奖者不具备中奖资格（用于主持人）
        /// </summary>
        public bool IsGoalAfterRemove { get; set; }
        /// <summary>
        /// 中奖名单
        /// </summary>
        public List<string> LuckyNames { get; set; }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public LuckyAssignRange Clone()
        {
            LuckyAssignRange lar = new LuckyAssignRange();
            lar.IsByOrder = this.IsByOrder;
            // AddRange copies the entries into the clone's own list, so adding to or removing from
            // either list later leaves the other unchanged.
            lar.LuckyNames.AddRange(this.LuckyNames);
            lar.IsGoalAfterRemove = this.IsGoalAfterRemove;
            lar.IsOnlyRollInSelection = this.IsOnlyRollInSelection;
            lar.LuckyItemName = this.LuckyItemName;
            return lar;
        }

        /// <summary>
        /// 从xml节点中读取
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static LuckyAssignRange LoadFromXml(XmlNode node)
        {
            // Attributes that are missing leave the defaults in place: a null LuckyItemName and
            // false flags.
            LuckyAssignRange lar = new LuckyAssignRange();
            XmlAttribute att_LuckyItemName = node.Attributes["LuckyItemName"];
            if (att_LuckyItemName != null)
            {
                lar.LuckyItemName = att_LuckyItemName.Value;
            }
            XmlAttribute att_IsOnlyRollInSelection = node.Attributes["IsOnlyRollInSelection"];
            if (att_IsOnlyRollInSelection != null)
            {
                // Only the exact text "1" gives true; "true", "0", "" or any other value gives
                // false.
                lar.IsOnlyRollInSelection = att_IsOnlyRollInSelection.Value == "1" ? true : false;
            }
            XmlAttribute att_IsGoalAfterRemove = node.Attributes["IsGoalAfterRemove"];
            if (att_IsGoalAfterRemove != null)
            {
                lar.IsGoalAfterRemove = att_IsGoalAfterRemove.Value == "1" ? true : false; ;
            }
            // IsByOrder goes through the library's int reader, passing 0 as the default; only a
            // result of 1 sets it true.
            lar.IsByOrder = Xml.ReadIntAttributeValue(node, "IsByOrder", 0) == 1 ? true : false;
            // Each child element named Name adds its Value attribute in document order. A Name
            // without Value is skipped, and repeated values are all kept.
            foreach (XmlNode nameNode in node.SelectNodes("Name"))
            {
                XmlAttribute att_value = nameNode.Attributes["Value"];
                if (att_value != null)
                {
                    lar.LuckyNames.Add(att_value.Value);
                }
            }
            return lar;
        }

        /// <summary>
        /// 保存到xml
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The element tag comes from the caller, and LoadFromXml never checks the tag, so the
            // object can be saved under any element name.
            XmlNode node = document.CreateElement(name);

            XmlAttribute att_LuckyItemName = document.CreateAttribute("LuckyItemName");
            att_LuckyItemName.Value = LuckyItemName;
            node.Attributes.Append(att_LuckyItemName);
            XmlAttribute att_IsOnlyRollInSelection = document.CreateAttribute("IsOnlyRollInSelection");
            // Flags are written as "1" or "0", the only form LoadFromXml reads back as true or
            // false.
            att_IsOnlyRollInSelection.Value = IsOnlyRollInSelection ? "1" : "0";
            node.Attributes.Append(att_IsOnlyRollInSelection);
            XmlAttribute att_IsGoalAfterRemove = document.CreateAttribute("IsGoalAfterRemove");
            att_IsGoalAfterRemove.Value = IsGoalAfterRemove ? "1" : "0";
            node.Attributes.Append(att_IsGoalAfterRemove);
            Xml.WriteIntAttributeValue(document, node, "IsByOrder", IsByOrder ? 1 : 0);
            // LuckyNames has a public setter and can be set to null; then no Name children are
            // written.
            if (LuckyNames != null)
            {
                foreach (string value in LuckyNames)
                {
                    XmlNode nameNode = document.CreateElement("Name");
                    XmlAttribute attr_value = document.CreateAttribute("Value");
                    attr_value.Value = value;
                    nameNode.Attributes.Append(attr_value);
                    node.AppendChild(nameNode);
                }
            }
            return node;
        }
    }

}

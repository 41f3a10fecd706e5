using System.Drawing;
using System.Xml;

namespace Obremex.CommonLib.IO
{
    /// <summary>
    /// Reads and writes typed XML attributes. Booleans are written as "1"/"0"; a rectangle is a
    /// child element with X, Y, Width and Height attributes.
    /// </summary>
    public static class Xml
    {
        public static bool ReadBoolAttributeValue(XmlNode node, string name, bool defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null)
            {
                return defaultValue;
            }
            string value = attribute.Value.Trim();
            // Surrounding whitespace is ignored. "1"/"0" are accepted, and so are "true"/"false"
            // in any case. Any other value, including an empty one, gives defaultValue rather than
            // an error.
            if (value == "1" || value.ToLower() == "true")
            {
                return true;
            }
            if (value == "0" || value.ToLower() == "false")
            {
                return false;
            }
            return defaultValue;
        }

        public static int ReadIntAttributeValue(XmlNode node, string name, int defaultValue = 0)
        {
            XmlAttribute attribute = node.Attributes[name];
            int value;
            // A missing attribute and an unparsable value both give defaultValue. For example,
            // "12.5" and "" both return the default.
            if (attribute == null || !int.TryParse(attribute.Value.Trim(), out value))
            {
                return defaultValue;
            }
            return value;
        }

        public static string ReadStringAttributeValue(XmlNode node, string name, string defaultValue = "")
        {
            XmlAttribute attribute = node.Attributes[name];
            // Unlike the bool and int readers, this does not trim the value.
            return attribute == null ? defaultValue : attribute.Value;
        }

        /// <summary>
        /// Reads the child element name; Rectangle.Empty when it is missing.
        /// </summary>
        public static Rectangle ReadRectangleNode(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            if (child == null)
            {
                return Rectangle.Empty;
            }
            // Each missing or non-integer attribute reads as 0, so a partly written element gives
            // a partial rectangle, not Rectangle.Empty.
            return new Rectangle(ReadIntAttributeValue(child, "X"), ReadIntAttributeValue(child, "Y"),
                ReadIntAttributeValue(child, "Width"), ReadIntAttributeValue(child, "Height"));
        }

        public static void WriteBoolAttributeValue(XmlDocument document, XmlNode node, string name, bool value)
        {
            WriteStringAttributeValue(document, node, name, value ? "1" : "0");
        }

        public static void WriteIntAttributeValue(XmlDocument document, XmlNode node, string name, int value)
        {
            WriteStringAttributeValue(document, node, name, value.ToString());
        }

        public static void WriteStringAttributeValue(XmlDocument document, XmlNode node, string name, string value)
        {
            // An existing attribute is overwritten in place, so repeated writes never duplicate
            // it. A null value is stored as an empty string.
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null)
            {
                attribute = document.CreateAttribute(name);
                node.Attributes.Append(attribute);
            }
            attribute.Value = value ?? "";
        }

        /// <summary>
        /// Appends a child element name holding the rectangle.
        /// </summary>
        public static void WriteRectangleNode(XmlDocument document, XmlNode node, string name, Rectangle value)
        {
            // This always appends a new element, even when one with this name already exists.
            // ReadRectangleNode reads only the first match, so rewriting needs the old child
            // removed first.
            XmlNode child = document.CreateElement(name);
            WriteIntAttributeValue(document, child, "X", value.X);
            WriteIntAttributeValue(document, child, "Y", value.Y);
            WriteIntAttributeValue(document, child, "Width", value.Width);
            WriteIntAttributeValue(document, child, "Height", value.Height);
            node.AppendChild(child);
        }
    }
}

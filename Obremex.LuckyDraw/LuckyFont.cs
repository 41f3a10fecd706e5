/*
 * Holds one text style: font family, size, separate style, weight and strike-out flags, colour,
 * ClearType and a nine-way placement. It can be copied whole with Clone or in place with CopyFrom.
 * getPosition uses Position to turn a text size into a top-left draw point inside a rectangle.
 * OneCharWidth measures through the MeasureString extension, which hands the work to
 * Global.Controller. SaveToXml writes one child element per setting, using the names that
 * LoadFromXml's switch reads back, so the two must change together.
 */
using System;
using System.Drawing;
using System.Xml;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.ResourceCache;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Font settings stored as separate style, weight and strike-out flags, plus colour and
    /// placement.
    /// </summary>
    public class LuckyFont
    {
        #region Constructor

        /// <summary>
        /// Starts at 14 point 宋体, white, centred, with every flag Regular; ClearType keeps its
        /// default of false.
        /// </summary>
        public LuckyFont()
        {
            this.Family = "宋体";
            this.Size = 14;
            this.Style = FontStyle.Regular;
            this.Weight = FontStyle.Regular;
            this.StrikeOut = FontStyle.Regular;
            this.Color = Color.White;

            this.Position = ShowPosition.MM;
        }

        public LuckyFont Clone()
        {
            // ClearType is copied here but not by CopyFrom.
            return new LuckyFont
            {
                Family = this.Family,
                Size = this.Size,
                Style = this.Style,
                Weight = this.Weight,
                Color = this.Color,
                StrikeOut = this.StrikeOut,
                ClearType = this.ClearType,
                Position = this.Position
            };
        }

        #endregion

        #region 字体属性定义

        public string Family { get; set; }

        public float Size { get; set; }

        /// <summary>
        /// Style, Weight and StrikeOut each hold one FontStyle value. LoadFromXml only ever sets
        /// them to Italic, Bold and Strikeout respectively, or else to Regular.
        /// </summary>
        public FontStyle Style { get; set; }
        public FontStyle Weight { get; set; }
        public Color Color { get; set; }

        public bool ClearType { get; set; }
        public FontStyle StrikeOut { get; set; }
        public ShowPosition Position { get; set; }

        #endregion

        /// <summary>
        /// Overwrites this instance's settings in place from lf and leaves ClearType as it was; a
        /// null lf throws on the first read.
        /// </summary>
        public void CopyFrom(LuckyFont lf)
        {
            this.Size = lf.Size;
            this.Family = lf.Family;
            this.Style = lf.Style;
            this.Weight = lf.Weight;
            this.Color = lf.Color;
            this.StrikeOut = lf.StrikeOut;
            this.Position = lf.Position;
        }

        /// <summary>
        /// The extension call goes to Global.Controller.MeasureString, so the controller must be
        /// set up before this is used.
        /// </summary>
        public int OneCharWidth()
        {
            // The width of one space as measured by the UI controller.
            Size fs = this.MeasureString(" ");
            return fs.Width;
        }

        /// <summary>
        /// Returns the top-left point to draw text of the given size inside rect, following
        /// Position.
        /// </summary>
        public PointF getPosition(RectangleF rect, SizeF size)
        {
            // The second letter of Position picks the row (T top, M middle, D bottom) and the
            // first picks the column (L, M, R). Each axis is only clamped at the top or left edge,
            // so text larger than rect can run past the right or bottom edge.
            float x, y;
            switch (Position)
            {
                case ShowPosition.LT:
                case ShowPosition.MT:
                case ShowPosition.RT:
                    y = rect.Top;
                    break;
                case ShowPosition.LM:
                case ShowPosition.MM:
                case ShowPosition.RM:
                    // Centred text taller than the rect is pinned to the top instead of rising
                    // above it.
                    y = rect.Top + rect.Height / 2 - size.Height / 2;
                    if (y < rect.Top)
                    {
                        y = rect.Top;
                    }
                    break;
                case ShowPosition.LD:
                case ShowPosition.MD:
                case ShowPosition.RD:
                    // Rect Top 0, Height 50 and text height 20 give y = 30, so the text's bottom
                    // edge touches the rect's bottom edge.
                    y = rect.Bottom - size.Height;
                    if (y < rect.Top)
                    {
                        y = rect.Top;
                    }
                    break;
                // Any value outside the nine named positions falls back to the top edge, and the x
                // switch below falls back to the left edge.
                default:
                    y = rect.Top;
                    break;
            }


            switch (Position)
            {
                case ShowPosition.LT:
                case ShowPosition.LM:
                case ShowPosition.LD:
                    x = rect.Left;
                    break;
                case ShowPosition.MT:
                case ShowPosition.MM:
                case ShowPosition.MD:
                    // Width 100 with text 40 gives Left+30; wider text is pinned to the left edge.
                    x = rect.Left + rect.Width / 2 - size.Width / 2;
                    if (x < rect.Left)
                    {
                        x = rect.Left;
                    }
                    break;
                case ShowPosition.RT:
                case ShowPosition.RM:
                case ShowPosition.RD:
                    // Rect Left 10, Width 100 and text width 40 give x = 70, so the text ends at
                    // Right = 110.
                    x = rect.Right - size.Width;
                    if (x < rect.Left)
                    {
                        x = rect.Left;
                    }
                    break;
                default:
                    x = rect.Left;
                    break;
            }

            return new PointF(x, y);
        }

        /// <summary>
        /// Looks up the first child element called name under node. Inside it, child elements with
        /// unknown names are ignored, and settings with no child keep the constructor's values,
        /// such as 14 point 宋体. If a child name appears twice, the later one wins.
        /// </summary>
        public static LuckyFont LoadFromXml(XmlNode node, string name = "Font")
        {
            LuckyFont lf = new LuckyFont();

            // A missing element yields defaults of 48 point yellow, unlike the constructor's 14
            // point white.
            XmlNode root = node.SelectSingleNode(name);
            if (root == null) //新增项目，要么Setup要么Schema新增项目
            {
                //默认值
                lf.Size = 48;
                lf.Family = "黑体";
                lf.Style = FontStyle.Regular;
                lf.Weight = FontStyle.Regular;

                lf.Color = Color.Yellow;
                lf.StrikeOut = FontStyle.Regular;
                lf.Position = ShowPosition.MM;
                return lf;
            }
            if (root == null) return null;

            foreach (XmlNode item in root.ChildNodes)
            {
                #region switch
                string nodeName = item.Name;
                switch (nodeName)
                {
                    case "Family":
                        lf.Family = item.InnerText;
                        break;
                    case "Size":
                        // Zero or negative becomes 14, text that does not parse becomes 48.
                        float sz = 0;
                        // "0" or "-3" gives 14, "abc" gives 48, and "12.5" gives 12.5 only where
                        // the current culture uses '.' as its decimal separator.
                        if (float.TryParse(item.InnerText, out sz))
                        {
                            if (sz <= 0)
                            {
                                sz = 14;
                            }
                            lf.Size = sz;
                        }
                        else
                        {
                            lf.Size = 48;
                        }
                        break;
                    case "Style":
                        // Any style but "Italic" reads as Regular, so combined flags do not
                        // survive a save and reload.
                        if (item.InnerText == "Italic")
                        {
                            lf.Style = FontStyle.Italic;
                        }
                        else
                        {
                            lf.Style = FontStyle.Regular;
                        }
                        break;
                    case "Weight":
                        // Only the exact text "Bold" is accepted; "bold" or "Bold, Italic" loads
                        // as Regular weight.
                        if (item.InnerText == "Bold")
                        {
                            lf.Weight = FontStyle.Bold;
                        }
                        else
                        {
                            lf.Weight = FontStyle.Regular;
                        }
                        break;
                    case "Color":
                        // Parses HTML colour text as written by ToHtml in SaveToXml; a bad value
                        // throws.
                        lf.Color = ColorTranslator.FromHtml(item.InnerText);
                        break;
                    case "StrikeOut":
                        // Only "1" turns strike-out on, matching the "1"/"0" that SaveToXml
                        // writes; any other text turns it off.
                        if (item.InnerText == "1")
                        {
                            lf.StrikeOut = FontStyle.Strikeout;
                        }
                        else
                        {
                            lf.StrikeOut = FontStyle.Regular;
                        }
                        break;
                    case "Position":
                        // Must be an exact ShowPosition name or this throws.
                        lf.Position = (ShowPosition)Enum.Parse(typeof(ShowPosition), item.InnerText);
                        break;
                }
                #endregion
            }

            return lf;
        }

        /// <summary>
        /// Builds a detached element owned by document, and the caller must append it. ClearType is
        /// not written, so after a round trip it is always false.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name = "Font")
        {
            XmlElement root = document.CreateElement(name);

            XmlNode family = document.CreateElement("Family");
            family.InnerText = this.Family;
            root.AppendChild(family);

            XmlNode size = document.CreateElement("Size");
            // Written with the current culture, and TryParse reads it back with the current
            // culture too.
            size.InnerText = this.Size.ToString();
            root.AppendChild(size);

            XmlNode style = document.CreateElement("Style");
            // Enum ToString gives the flag name, such as "Italic". This is the form the loader
            // compares against, but only for Italic; any other style reads back as Regular.
            style.InnerText = this.Style.ToString();
            root.AppendChild(style);

            XmlNode weight = document.CreateElement("Weight");
            weight.InnerText = this.Weight.ToString();
            root.AppendChild(weight);

            XmlNode color = document.CreateElement("Color");
            // Known colours come out by name, such as "White", and others as "#RRGGBB". Alpha is
            // dropped, so a translucent colour reloads as fully opaque.
            color.InnerText = ColorTranslator.ToHtml(this.Color);
            root.AppendChild(color);

            XmlNode strikeOut = document.CreateElement("StrikeOut");
            strikeOut.InnerText = StrikeOut == System.Drawing.FontStyle.Strikeout ? "1" : "0";
            root.AppendChild(strikeOut);

            XmlNode position = document.CreateElement("Position");
            // Writes the exact enum name that Enum.Parse in LoadFromXml needs.
            position.InnerText = Enum.GetName(typeof(ShowPosition), Position);
            root.AppendChild(position);

            return root;
        }
    }
}

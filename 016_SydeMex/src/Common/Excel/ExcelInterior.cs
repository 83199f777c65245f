#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common.Excel
#else
namespace SydeMex.Common.Excel
#endif
{
    using System;
    using System.Xml;

    /// <summary>
    /// The fill of a style: a colour such as "#FFFF00" and a pattern.
    /// </summary>
    public class ExcelInterior : System.ICloneable
    {
        private String FColor = "";
        private XlPattern FPattern = XlPattern.None;

        public String Color
        {
            get { return FColor; }
            set { FColor = value; }
        }

        public XlPattern Pattern
        {
            get { return FPattern; }
            set { FPattern = value; }
        }

        internal ExcelInterior Clone()
        {
            ExcelInterior m_item = new ExcelInterior();
            m_item.FColor = FColor;
            m_item.FPattern = FPattern;
            return m_item;
        }

        internal bool IsEqual(ExcelInterior item)
        {
            return FColor == item.FColor && FPattern == item.FPattern;
        }

        /// <summary>
        /// An interior with no colour writes no attributes.
        /// </summary>
        internal void FillXMLAttribute(XmlElement node)
        {
            if (FColor == "")
                return;
            node.SetAttribute("Color", "urn:schemas-microsoft-com:office:spreadsheet", FColor);
            node.SetAttribute("Pattern", "urn:schemas-microsoft-com:office:spreadsheet", FPattern.ToString());
        }

        object ICloneable.Clone() { return this.Clone(); }
    }
}

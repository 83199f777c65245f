#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common.Excel
#else
namespace SydeMex.Common.Excel
#endif
{
    using System;
    using System.Xml;

    /// <summary>
    /// The four borders of a style; only borders with a line are written.
    /// </summary>
    public class ExcelBorders : System.ICloneable
    {
        private ExcelBorder FLeft = new ExcelBorder();
        private ExcelBorder FTop = new ExcelBorder();
        private ExcelBorder FRight = new ExcelBorder();
        private ExcelBorder FBottom = new ExcelBorder();

        internal ExcelBorders Clone()
        {
            ExcelBorders m_item = new ExcelBorders();
            m_item.FLeft = FLeft.Clone();
            m_item.FTop = FTop.Clone();
            m_item.FRight = FRight.Clone();
            m_item.FBottom = FBottom.Clone();
            return m_item;
        }

        internal bool IsEqual(ExcelBorders item)
        {
            return FLeft.IsEqual(item.FLeft) && FTop.IsEqual(item.FTop) &&
                   FRight.IsEqual(item.FRight) && FBottom.IsEqual(item.FBottom);
        }

        internal void FillXMLAttribute(XmlElement node, XmlDocument d)
        {
            Add(node, d, "Left", FLeft);
            Add(node, d, "Top", FTop);
            Add(node, d, "Right", FRight);
            Add(node, d, "Bottom", FBottom);
        }

        static void Add(XmlElement node, XmlDocument d, string APosition, ExcelBorder ABorder)
        {
            if (ABorder.LineStyle == XlLineStyle.None)
                return;
            XmlElement el = d.CreateElement("ss:Border", "urn:schemas-microsoft-com:office:spreadsheet");
            el.SetAttribute("Position", "urn:schemas-microsoft-com:office:spreadsheet", APosition);
            ABorder.FillXMLAttribute(el);
            node.AppendChild(el);
        }

        object ICloneable.Clone() { return this.Clone(); }
    }
}

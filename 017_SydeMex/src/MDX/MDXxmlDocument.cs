using System.Xml;

namespace MDX
{
    /// <summary>
    /// The descriptions of the MDX functions shown by the formula editor: an element for each
    /// function asked for, with its name and syntax.
    /// </summary>
    internal class MDXxmlDocument : XmlDocument
    {
        internal MDXxmlDocument()
        {
            AppendChild(CreateElement("functions"));
        }

        internal XmlNode FindMDXFuncByName(string name)
        {
            string key = name.ToUpperInvariant();
            foreach (XmlNode n in DocumentElement.ChildNodes)
                if (n.Attributes["name"].Value == key) return n;
            XmlElement e = CreateElement("function");
            e.SetAttribute("name", key);
            e.SetAttribute("syntax", key + "( )");
            DocumentElement.AppendChild(e);
            return e;
        }
    }
}

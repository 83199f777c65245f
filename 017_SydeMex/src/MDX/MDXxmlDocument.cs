using System.Xml;

namespace MDX
{
    /// <summary>
    /// The descriptions of the MDX functions shown by the formula editor: an element for each
    /// function asked for, its children the name, the syntax, the description (none is known) and
    /// the template that the editor shows and drops (its third and fourth child).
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
            foreach (string child in new[] { "name", "syntax", "description", "template" })
                e.AppendChild(CreateElement(child)).InnerText = child == "name" ? key : child == "description" ? "" : key + "( )";
            DocumentElement.AppendChild(e);
            return e;
        }
    }
}

/*
 * Builds, on demand, the XML descriptions of MDX functions under a single "functions" root
 * element. FindMDXFuncByName upper-cases the name and returns the matching "function" element if
 * one was already made. Otherwise it creates one with four children: the name, a syntax, a
 * description taken from the Descriptions table, and a template. It then appends that element so
 * later lookups return it. The document therefore grows by one element per distinct function asked
 * for, and repeated requests get the same XmlNode instance.
 */
using System.Xml;

namespace MDX
{
    /// <summary>
    /// The descriptions of the MDX functions shown by the formula editor: an element for each
    /// function asked for, its children the name, the syntax, the description (what it returns) and
    /// the template that the editor shows and drops (its third and fourth child).
    /// </summary>
    internal class MDXxmlDocument : XmlDocument
    {
        /// <summary>
        /// The keys are upper case because every lookup upper-cases the name first. A name missing
        /// from this table makes the indexer in FindMDXFuncByName throw KeyNotFoundException, so
        /// callers may only ask for these functions.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<string, string> Descriptions = new System.Collections.Generic.Dictionary<string, string>
        {
            { "ANCESTOR", "Returns the ancestor of a member at a level, or a given number of levels up." },
            { "ANCESTORS", "Returns the ancestor of a member at a level, or a given number of levels up." },
            { "AVG", "Returns the average of a measure (or the current one) over the members of a set." },
            { "BOTTOMCOUNT", "Returns the given number of members of a set with the lowest values of a measure." },
            { "BOTTOMPERCENT", "Returns the members of a set with the lowest values of a measure that make up the given percent of its total." },
            { "BOTTOMSUM", "Returns the members of a set with the lowest values of a measure whose sum reaches the given value." },
            { "CLOSINGPERIOD", "Returns the last member of a level (the time level by default), among the descendants of a member if one is given." },
            { "COALESCEEMPTY", "Returns the first of its values that is not empty." },
            { "CORRELATION", "Returns the correlation of two measures (or a measure and the current one) over the members of a set." },
            { "COUNT", "Returns the number of members of a set." },
            { "COUSIN", "Returns the member under the second member at the same position as the first member has under its ancestor at the second member's level." },
            { "COVARIANCE", "Returns the covariance of two measures (or a measure and the current one) over the members of a set." },
            { "CURRENTMEMBER", "Returns the current member of a hierarchy in the cell being calculated." },
            { "DESCENDANTS", "Returns the descendants of a member at a level, with the option SELF, AFTER, BEFORE or their combinations." },
            { "DISTINCT", "Returns a set with its repeated members removed." },
            { "DISTINCTCOUNT", "Returns the number of different members of a set." },
            { "FIRSTCHILD", "Returns the first child of a member." },
            { "FIRSTSIBLING", "Returns the first child of the parent of a member." },
            { "HEAD", "Returns the first members of a set (one by default)." },
            { "HIERARCHY", "Returns the hierarchy of a member or a level." },
            { "IIF", "Returns the second value when the condition is true, the third when it is false." },
            { "ISANCESTOR", "Returns true when the first member is an ancestor of the second." },
            { "ISEMPTY", "Returns true when the value is empty." },
            { "ISLEAF", "Returns true when a member has no children." },
            { "ISSIBLING", "Returns true when two members have the same parent." },
            { "LAG", "Returns the member the given number of positions before a member in its level." },
            { "LASTCHILD", "Returns the last child of a member." },
            { "LASTPERIODS", "Returns the given number of periods up to a member (the current time member by default)." },
            { "LASTSIBLING", "Returns the last child of the parent of a member." },
            { "LEAD", "Returns the member the given number of positions after a member in its level." },
            { "LEVEL", "Returns the level of a member." },
            { "MAX", "Returns the highest value of a measure (or the current one) over the members of a set." },
            { "MEDIAN", "Returns the median value of a measure (or the current one) over the members of a set." },
            { "MEMBERS", "Returns the members of a level or a hierarchy." },
            { "MIN", "Returns the lowest value of a measure (or the current one) over the members of a set." },
            { "NEXTMEMBER", "Returns the member after a member in its level." },
            { "OPENINGPERIOD", "Returns the first member of a level (the time level by default), among the descendants of a member if one is given." },
            { "PARALLELPERIOD", "Returns the member in the same position as a member in an earlier period of a level." },
            { "PARENT", "Returns the parent of a member." },
            { "PERIODSTODATE", "Returns the periods of a level from the start of the period of a member up to that member." },
            { "PREVMEMBER", "Returns the member before a member in its level." },
            { "SUM", "Returns the sum of a measure (or the current one) over the members of a set." },
            { "TAIL", "Returns the last members of a set (one by default)." },
            { "TOPCOUNT", "Returns the given number of members of a set with the highest values of a measure." },
            { "TOPPERCENT", "Returns the members of a set with the highest values of a measure that make up the given percent of its total." },
            { "TOPSUM", "Returns the members of a set with the highest values of a measure whose sum reaches the given value." },
        };

        internal MDXxmlDocument()
        {
            // The root must exist before any lookup, because FindMDXFuncByName reads and appends
            // to DocumentElement.
            AppendChild(CreateElement("functions"));
        }

        internal XmlNode FindMDXFuncByName(string name)
        {
            // Invariant upper-casing makes "lag", "Lag" and "LAG" the same key whatever the user's
            // culture.
            string key = name.ToUpperInvariant();
            // A linear scan over the functions made so far. Every child has a name attribute,
            // because only this method adds children.
            foreach (XmlNode n in DocumentElement.ChildNodes)
                if (n.Attributes["name"].Value == key) return n;
            // On a miss, a new element is built before anything is added to the document.
            XmlElement e = CreateElement("function");
            e.SetAttribute("name", key);
            foreach (string child in new[] { "name", "syntax", "description", "template" })
                e.AppendChild(CreateElement(child)).InnerText = child == "name" ? key : child == "description" ? Descriptions[key] : key + "( )";
            // Appending caches the element, so the next request for the same name returns this
            // node instead of building another.
            DocumentElement.AppendChild(e);
            return e;
        }
    }
}

using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// An object of the cube editor's property grid that is bound to a column of a source table
    /// (a hierarchy, an info attribute): the editor hands it the columns of every table, and the
    /// grid's editors offer them.
    /// </summary>
    internal interface IPropertyGridLinker
    {
        string DataTable { get; set; }
        string DisplayField { get; set; }
        IDictionary<string, IList<string>> TableToIDFields { get; set; }
    }
}

#if CYRITIA_WEB
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    // The cube editor's property grid offers the columns of an object's table (IPropertyGridLinker).
    public partial class TInfoAttribute : IPropertyGridLinker
    {
        /// <summary>The hierarchy the attribute belongs to, set by the cube editor when it shows the attribute.</summary>
        internal TCubeHierarchy LinkerHierarchy { get; set; }

        string IPropertyGridLinker.DataTable
        {
            get { return LinkerHierarchy != null ? LinkerHierarchy.DataTable : null; }
            set { if (LinkerHierarchy != null) LinkerHierarchy.DataTable = value; }
        }

        /// <summary>The attribute's column of the hierarchy's table.</summary>
        string IPropertyGridLinker.DisplayField
        {
            get { return FSourceField; }
            set { FSourceField = value; }
        }

        IDictionary<string, IList<string>> IPropertyGridLinker.TableToIDFields { get; set; }
    }

    public partial class TCubeHierarchy : IPropertyGridLinker
    {
        IDictionary<string, IList<string>> IPropertyGridLinker.TableToIDFields { get; set; }
    }
}
#endif

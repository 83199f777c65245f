using System;
using System.Data;

namespace SydeMex.CyriTia.Web
{
    /// <summary>The web part of the engine: drillthrough by an MDX query (cubes over a server).</summary>
    public abstract partial class TCubeEngine
    {
        /// <summary>Fills the table with the fact rows the MDX drillthrough query selects.</summary>
        public virtual void Drillthrough(DataTable dataTable, string mdx)
        {
            throw new NotSupportedException("This cube has no MDX drillthrough");
        }
    }
}

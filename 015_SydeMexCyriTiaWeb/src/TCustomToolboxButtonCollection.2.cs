using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Represents a collection of toolbox buttons.
    /// </summary>
    public class TCustomToolboxButtonCollection : List<TCustomToolboxButton>
    {
        /// <summary>
        /// Initialization constructor
        /// </summary>
        public TCustomToolboxButtonCollection()
            : base()
        { }
    }
}

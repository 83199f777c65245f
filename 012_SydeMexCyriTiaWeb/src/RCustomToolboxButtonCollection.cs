using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    /// <summary>The buttons the page adds to the Silverlight toolbox.</summary>
    public class RCustomToolboxButtonCollection : List<RCustomToolboxButton>
    {
    }
}

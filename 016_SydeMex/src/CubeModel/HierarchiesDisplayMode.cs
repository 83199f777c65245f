using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>How the levels of a hierarchy show on an axis: as a tree in one column, or one column a level.</summary>
    public enum HierarchiesDisplayMode
    {
        TreeLike,
        TableLike
    }
}

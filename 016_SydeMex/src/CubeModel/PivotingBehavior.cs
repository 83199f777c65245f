using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Whether a hierarchy pivoted to the rows or columns is opened under every member of the
    /// hierarchies already there (Excel2010) or left closed (CyriTia).
    /// </summary>
    public enum PivotingBehavior
    {
        Excel2010,
        CyriTia
    }
}

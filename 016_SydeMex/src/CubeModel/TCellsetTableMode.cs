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
    /// <summary>Which cells of the cellset TCustomOLAPControl.GetOLAPData puts in a table.</summary>
    public enum TCellsetTableMode
    {
        ctmNone,
        ctmSelectedCellColumn,
        ctmSelectedCellRow,
        ctmSelectedCellNeighborsVertical,
        ctmSelectedCellNeighborsHorizontal,
        ctmWholeCellset,
        ctmWholeCellsetExceptTotals,
        ctmSelectionOnly
    }
}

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
    /// A cell of a control's cellset: where it starts and how far it spans, its text and kind.
    /// </summary>
    public interface ICell
    {
        int StartColumn { get; }
        int StartRow { get; }
        /// <summary>The start column counted within the current page of a paged hierarchy.</summary>
        int PagedStartColumn { get; }
        int PagedStartRow { get; }
        int ColSpan { get; }
        int RowSpan { get; }
        string Value { get; }
        string Description { get; }
        System.Drawing.ContentAlignment Alignment { get; }
        TCellType CellType { get; }
        TCellSet CellSet { get; }
        /// <summary>The cube's actions the cell offers.</summary>
        List<TCubeAction> CubeActions { get; }
    }
}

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
    /// A cell of the data area: the value of the measure at the address of its row and column.
    /// </summary>
    public partial interface IDataCell : ICell
    {
        ICubeAddress Address { get; }
        object Data { get; }
        IMemberCell RowMember { get; }
        IMemberCell ColumnMember { get; }
        bool IsTotal { get; }
        bool IsTotalVertical { get; }
        bool IsTotalHorizontal { get; }
        System.Drawing.Color BackColor { get; }
        System.Drawing.Color ForeColor { get; }
        System.Drawing.FontStyle? FontStyle { get; }
        string FontFamily { get; }
        double? FontSize { get; }
        /// <summary>Fills the table with the fact rows of the cell.</summary>
        void Drillthrough(System.Data.DataTable table, string columns);
        /// <summary>Fills the table with at most rowsToFetch (0: all) fact rows of the cell.</summary>
        void Drillthrough(System.Data.DataTable table, int rowsToFetch, TDrillThroughMethod method);
        void Writeback(object newValue, TWritebackMethod method);
    }
}

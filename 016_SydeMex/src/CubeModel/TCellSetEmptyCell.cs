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
    /// <summary>A cell with nothing in it (the free part of the top left corner of a cellset).</summary>
    internal class TCellSetEmptyCell : ICell
    {
        private readonly TCellSet FCellSet;
        private readonly int FColumn;
        private readonly int FRow;

        internal TCellSetEmptyCell(TCellSet cellSet, int column, int row)
        {
            FCellSet = cellSet;
            FColumn = column;
            FRow = row;
        }

        public int StartColumn { get { return FColumn; } }
        public int StartRow { get { return FRow; } }
        public int PagedStartColumn { get { return FColumn; } }
        public int PagedStartRow { get { return FRow; } }
        public int ColSpan { get { return 1; } }
        public int RowSpan { get { return 1; } }
        public string Value { get { return ""; } }
        public string Description { get { return ""; } }
        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleLeft; } }
        public TCellType CellType { get { return TCellType.ctNone; } }
        public TCellSet CellSet { get { return FCellSet; } }
        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }
    }
}

#if CYRITIA_WEB
using System.Collections.Generic;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>A data cell whose value could not be computed: it shows the error's message (the web grid draws it as a data cell).</summary>
    internal class T_ErrorCell : ICell
    {
        private readonly TCellSet FCellSet;
        private readonly int FColumn;
        private readonly int FRow;
        private readonly string FMessage;

        internal T_ErrorCell(TCellSet cellSet, int column, int row, string message)
        {
            FCellSet = cellSet;
            FColumn = column;
            FRow = row;
            FMessage = message;
        }

        public int StartColumn { get { return FColumn; } }
        public int StartRow { get { return FRow; } }
        public int PagedStartColumn { get { return FColumn; } }
        public int PagedStartRow { get { return FRow; } }
        public int ColSpan { get { return 1; } }
        public int RowSpan { get { return 1; } }
        public string Value { get { return FMessage; } }
        public string Description { get { return FMessage; } }
        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleLeft; } }
        public TCellType CellType { get { return TCellType.ctData; } }
        public TCellSet CellSet { get { return FCellSet; } }
        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }

        public override string ToString()
        {
            return FMessage;
        }
    }
}
#endif

/*
 * Ties the shared drag-and-drop logic to one typed control and answers where a hierarchy stands on
 * that control's row or column axis.
 */
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The drag and drop of pivot items for a control of type TGrid.
    /// </summary>
    internal abstract class TDragDroper<TGrid> : TDragDroper where TGrid : TOLAPControlGeneral
    {
        private readonly TGrid FGrid;

        protected TDragDroper(TGrid AGrid)
        {
            FGrid = AGrid;
        }

        internal TGrid Grid
        {
            get { return FGrid; }
        }

        /// <summary>
        /// The result is the zero-based position on the row or column axis. It is -1 when the
        /// hierarchy, control or layout is null, when the area is any other area, or when the
        /// hierarchy is not on that axis.
        /// </summary>
        protected override int IndexHier(THierarchy AHier, TLayoutArea ALayoutArea)
        {
            if (AHier == null || FGrid == null || FGrid.AxesLayout == null) return -1;
            IEnumerable<THierarchy> axis = null;
            switch (ALayoutArea)
            {
                case TLayoutArea.laRow:
                    axis = FGrid.AxesLayout.RowAxis;
                    break;
                case TLayoutArea.laColumn:
                    axis = FGrid.AxesLayout.ColumnAxis;
                    break;
            }
            return axis == null ? -1 : axis.ToList().IndexOf(AHier);
        }
    }
}

/*
 * A span cell for the internal grid. On construction it takes its column widths and row heights
 * from the grid and replaces blank text with the grid's empty-data string. It shortens text longer
 * than the visual settings' maximum, stores the text as draw data and registers it. Its edges all
 * come from Rect.
 */
using System;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal class TSpanCellGrid : TCustomSpan<TInternalGrid>
    {
        internal override TDrawData DrawData
        {
            get
            {
                TDrawData FValue2 = base.DrawData;
                // A null or disposed DrawDataChangeble triggers re-registration, but the value
                // returned is the one fetched before that call.
                if (FValue2.DrawDataChangeble == null || FValue2.DrawDataChangeble.IsDisposed)
                {
                    SetDrawDataIntoHash();
                }
                return FValue2;
            }
        }

        public TSpanCellGrid(int ACol, int ARow, ICell ACell, TSettings ACCS, TSpanType AST, TInternalGrid AGrid)
            : base(ACell, ACCS, AST, AGrid)
        {
            _Widths = base.Grid.ColWidths;
            _Heights = base.Grid.RowHeights;
            if (String.IsNullOrEmpty(base.Text))
            {
                base.Text = Grid.Grid.FEmptyDataString;
            }
            // Text is shortened only when MaxTextLength is positive. With a limit of 5, "Revenue"
            // becomes "Reven..." and FAllowHint is set.
            if (!String.IsNullOrEmpty(base.Text) && (base.Text.Length > AGrid.VisualSettings.MaxTextLength) && AGrid.VisualSettings.MaxTextLength > 0)
            {
                Text = Text.Substring(0, AGrid.VisualSettings.MaxTextLength)+"...";
                FAllowHint = true;
            }
            DrawData.TextSTART = base.Text;
            SetDrawDataIntoHash();
        }

        internal override void DrawBase()
        {
            Grid.DrawDragTargetINNER((object)this as TSpanMember, null, Rect);
        }

        /// <exclude />
        public override int Top
        {
            get { return Rect.Top; }
        }

        /// <exclude />
        public override int Left
        {
            get { return Rect.Left; }
        }

        /// <exclude />
        public override int Bottom
        {
            get { return Rect.Bottom; }
        }

        /// <exclude />
        public override int Right
        {
            get { return Rect.Right; }
        }
    }
}

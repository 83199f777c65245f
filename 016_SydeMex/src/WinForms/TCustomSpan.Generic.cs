using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A span of a grid of type T; the span takes its draw data from the grid's pool.
    /// </summary>
    internal abstract class TCustomSpan<T> : TCustomSpan where T : TInternalGridGeneral
    {
        private readonly T FGrid;

        protected TCustomSpan(ICell ACell, TSettings ACCS, TSpanType AST, T AGrid)
            : base(ACell, ACCS, AST)
        {
            FGrid = AGrid;
            SetDrawDataIntoHash();
        }

        internal T Grid
        {
            get { return FGrid; }
        }

        internal override TInternalGridGeneral InternalGridGeneral
        {
            get { return FGrid; }
        }
    }
}

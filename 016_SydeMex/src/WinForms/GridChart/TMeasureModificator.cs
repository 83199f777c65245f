/*
 * Exposes a gradient color setting through the IMeasureModificator interface, routing reads and
 * writes to the chart grid's axis layout.
 */
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TMeasureModificator : IMeasureModificator
    {
		TColorsPool FColorsPool;

		TMeasure FMeasure;

		SliceChart FGrid;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMeasureModificator(SliceChart AGrid, TMeasure AMeasure)
        {
            FGrid = AGrid;
            FColorsPool = FGrid.ColorsPool;

			FMeasure = AMeasure;
        }

		public TGradientColor Gradient
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reads the grid's selected axis back color rather than anything held for the
				// measure; setting wraps the new gradient in a VM_ColorGradient.
				return FGrid.VM_AxisLayout.SelectedBackColor.Model;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				FGrid.VM_AxisLayout.SelectedBackColor = new VM_ColorGradient(value);
			}
		}
    }
}

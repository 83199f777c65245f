/*
 * Lets a caller read and change how one member is drawn on a chart. Its marker goes through the
 * grid's colors pool and its background through the grid's brush manager, while the display name
 * comes from the view model base.
 */
using System.Drawing;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TMemberModificator : TViewModel<TMember> ,IMemberModificator
    {
		TColorsPool FColorsPool;

		TMember FMember;

		SliceChart FGrid;

		#region IMemberInput Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMemberModificator(SliceChart AGrid, TMember AMember) : base(AMember)
        {
            FGrid = AGrid;
            FColorsPool = FGrid.ColorsPool;
			FMember = AMember;
        }

		public SydeMex.Common.TMarkerType Marker 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				// The marker is stored per member object in the pool captured at construction.
				return FColorsPool.GetMarker(FMember);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set 
			{
				FColorsPool.SetMarker(FMember, value);
			}
		}

		public Color Background 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				// Backgrounds are keyed by the member's UniqueName, so members with the same name
				// share a color. Setting also passes the grid's current BackgroundPalette.
				return FGrid.BrushManager.GetBrushBackground(FMember.UniqueName);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set 
			{
				FGrid.BrushManager.SetBrushBackground(FMember.UniqueName, value, FGrid.Grid.BackgroundPalette);
			}
		}

		public string DisplayName 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return Model.DisplayName; }
		}
		#endregion
	}
}

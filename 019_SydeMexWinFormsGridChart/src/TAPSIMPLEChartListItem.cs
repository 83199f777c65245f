/*
 * Wraps a list entry for chart panels and exposes chart-wide objects reached through it: the
 * owning list is cast to TAPContainer, its Grid to TOLAPChart, and the color pool and modifier
 * settings are read from that chart on each access rather than kept in fields.
 */
using System.Windows.Forms;
using SydeMex.CommonChart;
using SydeMex.Common;
namespace SydeMex.WinForms.GridChart
{
	internal class TAPSIMPLEChartListItem : TAPSIMPLEListItem
	{
		public TOLAPChart GridChart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Both casts are direct, so a list that is not a TAPContainer or a grid that is
				// not a TOLAPChart raises InvalidCastException here and in ColorsPool and Addons,
				// which are built on this property.
				return (TOLAPChart)((TAPContainer)_List).Grid;
			}
		}
		public TColorsPool ColorsPool
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GridChart.ChartsInternalGrid.ColorsPool;
			}
		}
		public TChartSettingModifiers Addons
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GridChart.OLAPChartSettings.ModifiersSettings;
			}
		}
		public IDescriptionable Descriptionable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				IAPDragItem dragItem = this;
				return dragItem.Data as IDescriptionable;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TAPSIMPLEChartListItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, IDescriptionable AData) : base(AList, ADrawDataChange, AData)
		{
		}
		internal override ISettings Settings
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ((TAPContainer)_List).Grid.OLAPPivotAppearanceGeneral[TPivotElement.dsText];
			}
		}
	}
}

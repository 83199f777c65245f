/*
 * Builds the chart control's appearance settings for each skin type. GetSkinnedSettings picks a
 * skin builder by TSkinType, and for Blue, Office and any unlisted type it also repaints the pivot
 * list colors. SetSelectAndFocused adjusts a settings object in place: it centers pivot alignment,
 * gives the image menu item a blue border and an offset shadow, rotates axis text, resets series
 * settings and removes images from the pivot panels. GetSettings returns a new settings object for
 * a given chart on each call.
 */
namespace SydeMex.WinForms.GridChart
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using SydeMex.Common;
	using SydeMex.CommonChart;

	internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TSettingsFullChart GetSettings(TOLAPChartbase AGrid)
		{
			return new TSettingsFullChart(AGrid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TSkinFactoryChart(TOLAPChartbase AGrid) : base(AGrid) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetSelectAndFocused(TSettingsAll ASF)
		{
			// The cast requires chart settings; any other TSettingsAll subtype throws
			// InvalidCastException here.
			TSettingsFullChart SF = (TSettingsFullChart)ASF;
			TOLAPControlSettings SettingsControl = SF.OLAPControlSettings;
			SF.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
			SettingsControl.MenuToolItemForImage.ResetToTransparent();
			SettingsControl.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
			// The shadow gradient runs from dark gray at alpha 120 of 255 at stop 0 to fully
			// transparent at stop 1.
			SettingsControl.MenuToolItemForImage.Shadow = new TGradientColorMarginal(new Color[2]{Color.FromArgb(120,Color.DarkGray),Color.Transparent}, new float[2]{0f,1f}, 1);
			SettingsControl.MenuToolItemForImage.Shadow.Offset = new Point(2, 1);
			SF.OLAPChartSettings.AxisX.Label.TextAngle = 90;
			SF.OLAPChartSettings.AxisY.Title.Direction = TTextDirection.ToTop;
			// Points is replaced with a fresh object before its View is set below, so the View
			// assignment must stay after this line or it would be lost.
			SF.OLAPChartSettings.Series.Points = new TChartSettingPoint();
			SF.OLAPChartSettings.Series.Lines = new TChartSettingLine();
			SF.OLAPChartSettings.Series.Bars = new TChartSettingBar();
			SF.OLAPChartSettings.SelectionBubbles.Background = Color.Red;
			SF.OLAPChartSettings.SelectionBubbles.BorderColor = Color.DarkRed;
			SF.OLAPPivotAppearance.TreeQuickSearch = true;
			SF.OLAPChartSettings.Series.Points.View = TChartSettingPoint.DeafaultMarkerType;
			TSkinFactoryBase.SetWithoutImage(SF.OLAPPivotAppearance.PivotList, SF.OLAPPivotAppearance.PivotMeasureGroupList);
			TSkinFactoryBase.SetWithoutImage(SF.OLAPPivotAppearance.PivotList, SF.OLAPPivotAppearance.PivotColumn);
			TSkinFactoryBase.SetWithoutImage(SF.OLAPPivotAppearance.PivotList, SF.OLAPPivotAppearance.PivotRow);
			TSkinFactoryBase.SetWithoutImage(SF.OLAPPivotAppearance.PivotList, SF.OLAPPivotAppearance.PivotPage);
			TSkinFactoryBase.SetWithoutImage(SF.OLAPPivotAppearance.PivotList, SF.OLAPPivotAppearance.PivotTree);
			SF.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
			SF.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
			SF.OLAPPivotAppearance.PivotMeasureGroupList.AlignLine = StringAlignment.Center;
			SF.OLAPPivotAppearance.PivotMeasureGroupList.AlignText = StringAlignment.Center;
			// Image is nulled on each pivot element after the SetWithoutImage calls above.
			SF.OLAPPivotAppearance.PivotMeasureGroupList.Image = null;
			SF.OLAPPivotAppearance.PivotColumn.Image = null;
			SF.OLAPPivotAppearance.PivotRow.Image = null;
			SF.OLAPPivotAppearance.PivotPage.Image = null;
			SF.OLAPPivotAppearance.PivotTree.Image = null;
		}

        public override TSkinType DefaultSkinType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TSkinType.Office;
            }
        }

		/// <summary>
		/// Blend, DarkBlue, ExtraRounded and Gray keep their builders' pivot colors as they are,
		/// and any unlisted skin type falls back to the Blue skin.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override TSettingsFullChart GetSkinnedSettings(TSkinType ASkinType)
		{
			TSettingsAll Result;
			switch (ASkinType)
			{
				case TSkinType.Blend: Result = CreateBlendSkin(Grid); break;
				case TSkinType.Blue:
					{
						Result = CreateBlueSkin(Grid);
						// The Pivot entry is cast to the chart pivot appearance; an entry of
						// another type throws InvalidCastException.
						ApplyPivotListColors(((TOLAPPivotAppearanceChart)Result.Properties[TSettingElement.Pivot]));
					}
					break;
				case TSkinType.DarkBlue: Result = CreateDarkBlueSkin(Grid); break;
				case TSkinType.ExtraRounded: Result = CreateExtraRoundedSkin(Grid); break;
				case TSkinType.Gray: Result = CreateGraySkin(Grid); break;
				case TSkinType.Office: 
					{
						Result = CreateOfficeSkin(Grid);
						ApplyPivotListColors(((TOLAPPivotAppearanceChart)Result.Properties[TSettingElement.Pivot]));
					}
					break;
				default:
					{
						Result = CreateBlueSkin(Grid);
						ApplyPivotListColors(((TOLAPPivotAppearanceChart)Result.Properties[TSettingElement.Pivot]));
					}
					break;
			}
			// The cast back to chart settings fails at runtime if a skin builder returns another
			// TSettingsAll subtype.
			return (TSettingsFullChart)Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPivotListColors(TOLAPPivotAppearanceChart AS)
		{
			AS.PivotList.Background = Color.White;
			AS.PivotMeasureGroupList.Background = Color.White;
			// Pivot list text is light gray on the white background set just above.
			AS.PivotList.ForeColor = Color.LightGray;
		}
	}
}

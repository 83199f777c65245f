/*
 * Builds the chart's settings for a chosen skin and then adjusts them for selection and focus.
 * GetSkinnedSettings picks one of the CHARTCreateSettings helpers by skin type, passing it Grid,
 * and casts the result to TSettingsFullChart. SetSelectAndFocused works on such an object,
 * changing menu image items, axis text, series objects, selection bubbles and pivot areas in
 * place.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChart, TSettingsFullChart>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSkinFactoryChart(TOLAPChart AGrid)
            : base(AGrid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetSelectAndFocused(SydeMex.Common.TSettingsAll ASF)
        {
            // The cast throws InvalidCastException if ASF is some other TSettingsAll type; a null
            // passes the cast but fails on the next line.
            TSettingsFullChart s = (TSettingsFullChart)ASF;

            TOLAPControlSettings ss = s.OLAPControlSettings;
            s.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
            ss.MenuToolItemForImage.ResetToTransparent();
            ss.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
            // The shadow fades from dark gray at alpha 120 of 255 (position 0) to fully
            // transparent (position 1). The next line sets the offset to 2 pixels right and 1
            // down.
            ss.MenuToolItemForImage.Shadow = new TGradientColorMarginal(new Color[] { Color.FromArgb(120, Color.DarkGray), Color.Transparent }, new float[] { 0, 1 }, 1);
            ss.MenuToolItemForImage.Shadow.Offset = new Point(2, 1);
            s.OLAPChartSettings.AxisX.Label.TextAngle = 90;
            s.OLAPChartSettings.AxisY.Title.Direction = TTextDirection.gdUp;
            // Points, Lines and Bars are replaced with new default objects, so whatever the skin
            // set on them is dropped. Points.View is set further down, so that line must stay
            // after this one.
            s.OLAPChartSettings.Series.Points = new TChartSettingPoint();
            s.OLAPChartSettings.Series.Lines = new TChartSettingLine();
            s.OLAPChartSettings.Series.Bars = new TChartSettingBar();
            s.OLAPChartSettings.SelectionBubbles.Background = Color.Red;
            s.OLAPChartSettings.SelectionBubbles.BorderColor = Color.DarkRed;
            s.OLAPPivotAppearance.TreeQuickSearch = true;
            s.OLAPChartSettings.Series.Points.View = TChartSettingPoint.DeafaultMarkerType;
            // Each call passes PivotList first and one pivot area second. The Image of those same
            // five areas is then set to null.
            SetWithoutImage(s.OLAPPivotAppearance.PivotList, s.OLAPPivotAppearance.PivotMeasureGroupList);
            SetWithoutImage(s.OLAPPivotAppearance.PivotList, s.OLAPPivotAppearance.PivotColumn);
            SetWithoutImage(s.OLAPPivotAppearance.PivotList, s.OLAPPivotAppearance.PivotRow);
            SetWithoutImage(s.OLAPPivotAppearance.PivotList, s.OLAPPivotAppearance.PivotPage);
            SetWithoutImage(s.OLAPPivotAppearance.PivotList, s.OLAPPivotAppearance.PivotTree);
            s.OLAPPivotAppearance.PivotMeasureGroupList.Image = null;
            s.OLAPPivotAppearance.PivotColumn.Image = null;
            s.OLAPPivotAppearance.PivotRow.Image = null;
            s.OLAPPivotAppearance.PivotPage.Image = null;
            s.OLAPPivotAppearance.PivotTree.Image = null;

        }

        public override TSkinType DefaultSkinType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TSkinType.Office;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override TSettingsFullChart GetSkinnedSettings(TSkinType ASkinType)
        {
            TSettingsAll s = null;
            // For example, TSkinType.Gray calls CHARTCreateSettingsGray. Any value not listed
            // falls to the default and gets Blue, as the Blue case does.
            switch (ASkinType)
            {
                case TSkinType.Blend:
                    s = CHARTCreateSettingsBlend(Grid);
                    break;
                case TSkinType.Blue:
                    s = CHARTCreateSettingsBlue(Grid);
                    break;
                case TSkinType.DarkBlue:
                    s = CHARTCreateSettingsDarkBlue(Grid);
                    break;
                case TSkinType.ExtraRounded:
                    s = CHARTCreateSettingsExtraRounded(Grid);
                    break;
                case TSkinType.Gray:
                    s = CHARTCreateSettingsGray(Grid);
                    break;
                case TSkinType.Office:
                    s = CHARTCreateSettingsOffice(Grid);
                    break;
                default:
                    s = CHARTCreateSettingsBlue(Grid);
                    break;
            }
            // The cast throws if a helper returns another TSettingsAll type; a null result is
            // returned as null.
            return (TSettingsFullChart)s;
        }
    }
}

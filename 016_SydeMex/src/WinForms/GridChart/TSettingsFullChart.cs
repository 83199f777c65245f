/*
 * Settings bundle for a chart control: the constructor stores the grid, pivot and chart groups in
 * Properties by key, and the typed properties cast those entries back. Assign copies the four
 * groups from a chart, and LoadTo writes the chart and control groups back before the base class
 * does its part.
 */
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	class TSettingsFullChart : TSettingsAll<TOLAPPivotAppearanceChart, TOLAPGridSettingsChart, TOLAPControlSettingsChart>
	{
		public TSettingsFullChart(TOLAPControlGeneral AGrid) : base(AGrid)
		{
			Properties.Add(TSettingElement.Grid, new TOLAPGridSettingsChart());
			Properties.Add(TSettingElement.Pivot, new TOLAPPivotAppearanceChart());
			Properties.Add(TSettingElement.Chart, new TOLAPChartSettings());
		}

		public override TOLAPPivotAppearanceChart OLAPPivotAppearance
		{
			get
			{
				return (TOLAPPivotAppearanceChart)this[TSettingElement.Pivot];
			}
		}

		public TOLAPChartSettings OLAPChartSettings
		{
			get
			{
				return (TOLAPChartSettings)this[TSettingElement.Chart];
			}
		}

		internal override void LoadTo(TOLAPControlGeneral AGrid)
		{
			// With "as", controls other than charts skip the chart-only groups but still reach the
			// base LoadTo.
			TOLAPChartObsolete olap = AGrid as TOLAPChartObsolete;

			if (olap != null)
			{
				olap.OLAPChartSettings.Assign(OLAPChartSettings);
				olap.OLAPControlSettings.Assign(OLAPControlSettings, false);
			}

			base.LoadTo(AGrid);
		}

		public override void Assign(TOLAPControlGeneral AGrid)
		{
			// A direct cast, so passing a control that is not a TOLAPChartObsolete throws
			// InvalidCastException.
			TOLAPChartObsolete olap = (TOLAPChartObsolete)AGrid;

            OLAPPivotAppearance.Assign(olap.OLAPPivotAppearance, false);
			OLAPGridSettings.Assign(olap.OLAPGridSettings, false);
			OLAPChartSettings.Assign(olap.OLAPChartSettings, false);
			OLAPControlSettings.Assign(olap.OLAPControlSettings, false);
			base.Assign(AGrid);
		}
	}
}

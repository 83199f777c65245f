/*
 * Keeps a chart control's settings as separate objects stored by setting element, copies them from
 * a chart with Assign and writes them back to a control with LoadTo. The constructor adds the
 * grid, appearance and chart entries, which the typed properties later read back by key and cast.
 */
namespace SydeMex.WinForms.GridChart
{
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using SydeMex.WinForms.GridChart;
	using SydeMex.Common;
	using System.Runtime.CompilerServices;

	internal class TSettingsFullChart: TSettingsAll<TOLAPPivotAppearanceChart, 
		TOLAPGridSettingsChart, TOLAPControlSettingsChart>
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TSettingsFullChart(TOLAPControlGeneral AGrid) : base(AGrid)
		{
			// Each object added here is later read through the indexer and cast, so its type must
			// match what the matching property casts to, or that getter throws.
			Properties.Add(TSettingElement.SettingsGrid, new TOLAPGridSettingsChart());
			Properties.Add(TSettingElement.SettingsAppearance, new TOLAPPivotAppearanceChart());
			Properties.Add(TSettingElement.SettingsChart, new TOLAPChartSettings());
		}

		public override TOLAPPivotAppearanceChart OLAPPivotAppearance
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return (TOLAPPivotAppearanceChart)this[TSettingElement.SettingsAppearance]; }
		}

		public TOLAPChartSettings OLAPChartSettings
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return (TOLAPChartSettings)this[TSettingElement.SettingsChart]; }
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal override void LoadTo(TOLAPControlGeneral AGrid)
		{
			// Only a chart control receives the chart and control settings; any other control
			// skips them and gets just the base loading.
			TOLAPChart chart = AGrid as TOLAPChart;
			if (chart != null)
			{
				chart.OLAPChartSettings.Assign(OLAPChartSettings);
				chart.OLAPControlSettings.Assign(OLAPControlSettings, false);
			}
			base.LoadTo(AGrid);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override void Assign(TOLAPControlGeneral AGrid)
		{
			// The direct cast throws InvalidCastException for a control that is not a chart,
			// before any setting is copied.
			TOLAPChart chart = (TOLAPChart)AGrid;
			OLAPPivotAppearance.Assign(chart.OLAPPivotAppearance, false);
			OLAPGridSettings.Assign(chart.OLAPGridSettings, false);
			OLAPChartSettings.Assign(chart.OLAPChartSettings, false);
			OLAPControlSettings.Assign(chart.OLAPControlSettings, false);
			base.Assign(AGrid);
		}
	}
}

/*
 * Caches the chart view for each measure group and each measure, so drawing code can read it
 * without querying the settings pool each time. LoadFromPool rebuilds both maps from the pool's
 * PlotByMeasureGroup entries. Each key goes into the map that matches its runtime type, and a key
 * of neither type is ignored.
 */
namespace SydeMex.WinForms.GridChart
{
    using SydeMex.CommonChart;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class TChartViewState
    {
        // это для того чтобы не читать каждый раз эти данные 
        // из пула настроек, а только при определенных действиях
        public Dictionary<TMeasureGroup, TChartView> _ChartViewByMeasureGroup;
        public Dictionary<TMeasure, TChartView> _ChartViewByXMeasure;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartViewState()
        {
            _ChartViewByMeasureGroup = new Dictionary<TMeasureGroup, TChartView>();
            _ChartViewByXMeasure = new Dictionary<TMeasure, TChartView>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFromPool(TChartSettingsPool Pool)
        {
            // Clearing first stops Dictionary.Add from throwing on keys left over from an earlier
            // load.
            _ChartViewByMeasureGroup.Clear();
            _ChartViewByXMeasure.Clear();
            foreach (KeyValuePair<IChartable, TOLAPChartSettingAppearance> kvp in Pool.PlotByMeasureGroup)
            {
                // Both casts use 'as', so a key of any other type gives null here and is skipped
                // below.
                TMeasureGroup mg = kvp.Key as TMeasureGroup;
                TMeasure m = kvp.Key as TMeasure;
                if (mg != null)
                    _ChartViewByMeasureGroup.Add(mg, kvp.Value.LayerSettings.ChartView);
                
                if( m != null)
                    _ChartViewByXMeasure.Add(m, kvp.Value.LayerSettings.ChartView);
            }
        }
    }
}

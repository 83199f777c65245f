using System.Collections.Generic;
using System.Linq;
using SydeMex.WinForms;

/// <summary>Empties the layout of a grid or chart (ResetGrid, ResetChart of both programs).</summary>
internal static class modOLAPLayout
{
    /// <summary>
    /// Takes every hierarchy off the rows, columns and page, every measure off a chart's axes (its
    /// panes on the Y axis and the X axis) and hides every measure: the empty view that a preset or
    /// saved view is laid on. A control without an active cube is left as it is.
    /// </summary>
    public static void EmptyLayout(TCustomOLAPControl olap)
    {
        if (!olap.Active)
            return;
        olap.BeginUpdate();
        List<THierarchy> placed = olap.AxesLayout.RowAxis.Concat(olap.AxesLayout.ColumnAxis).Concat(olap.AxesLayout.PageAxis).ToList();
        foreach (THierarchy h in placed)
            olap.PivotingOut(h, null);
        TOLAPChartbase chart = olap as TOLAPChartbase;
        if (chart != null)
        {
            foreach (TMeasure m in chart.AxesLayout.YAxis.SelectMany(g => g).ToList())
                chart.PivotingOut(m, SydeMex.Common.TLayoutArea.laRow);
            if (chart.AxesLayout.XAxis != null)
                chart.PivotingOut(chart.AxesLayout.XAxis, SydeMex.Common.TLayoutArea.laColumn);
        }
        foreach (TMeasure m in olap.Measures)
            m.Visible = false;
        olap.EndUpdate();
    }
}

/*
 * Contract for drillable chart parts: two read-only flags, a drill handler given a grid and a
 * point, and button drawing.
 */
namespace SydeMex.WinForms.GridChart;

internal interface IDrillable
{

    bool IsDrillable
    {
        get;
    }



    bool ShowDrillButtons
    {
        get;
    }


    void DrillApprobation(TChartsInternalGrid AGrid, System.Drawing.Point point);

    void DrawDrillButtons(System.Drawing.Graphics g, System.Drawing.Rectangle ARect);
}

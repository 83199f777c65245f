/*
 * Seventeen chart command groups, covering zoom, views, markers, line, bar and bubble styling,
 * palettes, painting, copy and pie, numbered zero to sixteen.
 */
using System;

namespace SydeMex.WinForms.GridChart;

[Flags]
internal enum TChartCommandGroup
{
    Zoom = 0,
    ChartView = 1,
    MarkerType = 2,
    ZoomStandard = 3,
    PlotView = 4,
    BeautyBubble = 5,
    BeautyLineUsual = 6,
    BeautyLineStep = 7,
    BeautyLineSpline = 8,
    BeautyBar = 9,
    PaintPlot = 10,
    Palettes = 11,
    ApplyAllPlot = 12,
    Copy = 13,
    BeautyLine = 14,
    MarkerTypeForModificator = 15,
    Pie = 16
}

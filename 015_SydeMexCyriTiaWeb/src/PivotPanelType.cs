namespace SydeMex.CyriTia.Web
{
    /// <summary>Which of the grid's pivot areas a TPivotControl shows.</summary>
    public enum PivotPanelType
    {
        Undefined,
        PagePivotPanel,
        RowPivotPanel,
        ColumnPivotPanel,
        MeasuresPivotPanel
    }
}

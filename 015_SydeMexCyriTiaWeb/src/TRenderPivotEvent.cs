namespace SydeMex.CyriTia.Web
{
    /// <summary>The handler of the OnRenderPivotPanel event (an item of a pivot area about to be written).</summary>
    public delegate void TRenderPivotEvent(object sender, TRenderPivotArgs e);
}

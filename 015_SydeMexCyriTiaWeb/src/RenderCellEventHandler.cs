namespace SydeMex.CyriTia.Web
{
    /// <summary>The handler of the grid's OnRenderCell event (a cell about to be written).</summary>
    public delegate void RenderCellEventHandler(object sender, RenderCellEventArgs e);
}

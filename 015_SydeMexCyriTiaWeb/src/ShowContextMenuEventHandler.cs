namespace SydeMex.CyriTia.Web
{
    /// <summary>The handler of the grid's OnShowContextMenu event (a context menu about to be shown).</summary>
    public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
}

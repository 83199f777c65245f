namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A button the page adds to the Silverlight toolbox; pressing it raises the grid's
    /// ToolboxItemAction event (or runs its ClientScript).
    /// </summary>
    public class RCustomToolboxButton : RCommonToolboxButton
    {
    }
}

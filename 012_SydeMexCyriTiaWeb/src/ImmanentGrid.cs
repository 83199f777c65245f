namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A grid's state kept in the page's cache at the end of a request (TOLAPGridGeneric.OnUnload):
    /// its engine and the cellset it showed.
    /// </summary>
    internal class ImmanentGrid
    {
        private TCubeEngine fEngine;
        private TCellSet fCellSet;

        internal void FromGrid(TOLAPGridGeneric grid)
        {
            fEngine = grid.FEngine;
            fCellSet = grid.FCellSet;
        }
    }
}

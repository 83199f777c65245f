using System;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Arguments of the grid's ToolboxItemAction event: the toolbox button the user pressed, and the
    /// text the handler sends back to the client.
    /// </summary>
    public class GridToolboxItemActionArgs : EventArgs
    {
        private readonly RCommonToolboxButton fItem;

        public GridToolboxItemActionArgs(RCommonToolboxButton item)
        {
            fItem = item;
        }

        /// <summary>The button pressed.</summary>
        public RCommonToolboxButton Item
        {
            get { return fItem; }
        }

        /// <summary>The text returned to the client script of the button.</summary>
        public string ResultValue { get; set; }
    }
}

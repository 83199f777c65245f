using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Represents the options for associated panels, available to build the control layout.
    /// </summary>
    public class GridAvailablePanels
    {
        /// <summary>
        /// Initializes a new instance of the GridAvailablePanels class.
        /// </summary>
        public GridAvailablePanels()
            : base()
        {
            // Every panel starts enabled so each value matches its DefaultValue(true) attribute.
            // That attribute never assigns anything; it only lets the designer and markup
            // serializer skip writing out true. If a value set here differed, a property left out
            // of the markup would load with the wrong value. A new panel flag needs both an
            // assignment here and a matching attribute.
            ColumnsArea = true;
            CubeStructureTree = true;
            FiltersArea = true;
            QuickFilter = true;
            RowsArea = true;
            ValuesArea = true;
        }

        /// <summary>
        /// Gets or sets a value that specifies whether a quick filter will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool QuickFilter { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether a OLAP-cube structure tree will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool CubeStructureTree { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether a rows panel will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool RowsArea { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether a columns panel will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool ColumnsArea { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether a metrics panel will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool ValuesArea { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether a filters panel will be available. 
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("")]
        public bool FiltersArea { get; set; }
    }
}

/*
 * Holds six on/off flags that all start as true, with designer attributes so they can be edited as
 * nested settings of an owning control's property.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The class GridAvailablePanels. 
    /// </summary>
    public class GridAvailablePanels
    {
        /// <summary>
        /// Starting every flag at true matches each DefaultValue(true), so a designer sees a new
        /// instance as unchanged and serializes none of the flags.
        /// </summary>
        public GridAvailablePanels()
        {
            QuickFilter = true;
            CubeStructureTree = true;
            RowsArea = true;
            ColumnsArea = true;
            ValuesArea = true;
            FiltersArea = true;
        }

		/// <summary>
		/// NotifyParentProperty reports edits to this flag as edits to the owning property.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[Description("")]
	    public bool QuickFilter { get; set; }

	    [NotifyParentProperty(true)]
		[DefaultValue(true)]
	    [Description("")]
	    public bool CubeStructureTree { get; set; }

		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[Description("")]
	    public bool RowsArea { get; set; }
		
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[Description("")]
	    public bool ColumnsArea { get; set; }
		
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[Description("")]
	    public bool ValuesArea { get; set; }
		
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[Description("")]
        public bool FiltersArea { get; set; }
    }
}

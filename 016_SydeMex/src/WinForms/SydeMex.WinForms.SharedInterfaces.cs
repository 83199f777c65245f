/*
 * Declares shared WinForms contracts: a drillthrough call that fills a DataTable, a property-grid
 * link from a table to display and ID fields, and a grid typed by its manager.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	interface IArrayDrilltrough
	{
		void Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod);
	}

	interface IPropertyGridLinker
	{
		string DataTable { get; set; }
		string DisplayField { get; set; }
		IDictionary<string, IList<string>> TableToIDFields { get; set; }
	}

	interface ITOLAPGrid<TManager> : ITOLAPGrid where TManager : TPivotManager
	{
		/// <summary>
		/// The new modifier hides the base ITOLAPGrid Manager, so callers holding this generic form
		/// get the TManager subtype without casting.
		/// </summary>
		new TManager Manager { get; }
	}

}

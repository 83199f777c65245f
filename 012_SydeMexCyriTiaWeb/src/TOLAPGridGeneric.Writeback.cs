using System;
using System.Data.OleDb;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Themes;
using SydeMex.CyriTia.Execution;
using SydeMex.CyriTia.Execution.DataSources;
using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Reporting;
using SydeMex.CyriTia.Serialization;
using SydeMex.CyriTia.Web.Controls;
using SydeMex.CyriTia.Web.UI;
using System.Web.UI;
using SydeMex.CyriTia.Web.Support;
using SydeMex.CyriTia.Web.JSON;
using Excel = Microsoft.Office.Interop.Excel;

namespace SydeMex.CyriTia.Web
{
	#region Events args

	/// <summary>
	/// Carries the progress of a background save to event handlers. Both values are fixed when the
	/// object is built and are read-only after that.
	/// </summary>
	public class AsyncSaveEventArgs : EventArgs
	{
		private string _status;
		private bool _completed;

		public string Status
		{
			get { return _status; }
		}

		/// <summary>
		/// True only on the final notification of a save.
		/// </summary>
		public bool Completed
		{
			get { return _completed; }
		}

		public AsyncSaveEventArgs(string status, bool completed)
		{
			_completed = completed;
			_status = status;
		}
	}

	#endregion Events args

	public partial class TOLAPGridGeneric
	{
	}
}

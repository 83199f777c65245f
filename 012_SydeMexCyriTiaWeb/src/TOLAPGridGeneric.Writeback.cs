/*
 * Carries an asynchronous save's status text and completion flag to event handlers. Both values
 * are set once in the constructor and are exposed only through read-only properties, so a handler
 * cannot change what later handlers see.
 */
using System;
using System.Data.OleDb;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using SydeMex.CyriTia.Common;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
	#region Events args

	public class AsyncSaveEventArgs : EventArgs
	{
		private string _status;
		private bool _completed;

		public string Status
		{
			get { return _status; }
		}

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

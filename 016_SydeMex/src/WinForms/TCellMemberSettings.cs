#region Using

using System;
using System.ComponentModel;
using SydeMex.Common;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

#endregion

namespace SydeMex.WinForms
{
    /// <summary>
    /// Class for tuning the cell members
    /// </summary>
    [Description("Class for tuning the cell members")]
	internal class TCellMemberSettings : TCellAdapterSettings, IAssignable, IDisposable, IXmlSerializable
    {
		#region Constructors

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public TCellMemberSettings()
			: base()
		{
		}

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="AGrid">Grid</param>
		/// <param name="AGS">General setup class</param>
		public TCellMemberSettings(TOLAPControlGeneral AGrid, TOLAPGridBaseSettings AGS)
			: base(AGrid, AGS)
		{
		}
		
		#endregion

		#region IAssignable Members

		/// <summary>
		/// Assigns setup from other settings class, that implements IAssignable interface
		/// </summary>
		public override void Assign(object o)
		{
			// Adds nothing to the base copy, so everything this class keeps comes from the base
			// settings and is copied there.
			base.Assign(o);
		}
		
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clears memory when deleting members
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed before cleanup runs, so if the base cleanup throws, the
			// finalizer still will not run for this object.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		/// <summary>
		/// Clears memory on delete
		/// </summary>
		/// <param name="disposing">Is execution from Dispose</param>
		private void Dispose(bool disposing)
		{
			// The flag is ignored: cleanup goes to the base Dispose whether the call came from
			// Dispose or not.
			base.Dispose();
		}
		
		#endregion

		#region IXmlSerializable Members

		XmlSchema IXmlSerializable.GetSchema()
		{
			return base.GetSchema();
		}

		/// <summary>
		/// Explicit implementations route to the base methods, so XML saved by this class matches
		/// the base format.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}
		
		#endregion
	}
}

/*
 * Hierarchy panel settings that add no state of their own to TPanelAreaSettings. The explicit
 * IXmlSerializable members send schema lookup, reading and writing straight to the base class.
 */
#region Using

using System.ComponentModel;
using System.Xml.Serialization;
using SydeMex.Common;
using System.Xml;
using System.Xml.Schema;

#endregion

namespace SydeMex.WinForms
{
    /// <summary>
    /// Tuning the hierarchy panels in the pivot area
    /// </summary>
    [Description("Tuning the hierarchy panels in the pivot area")]
	internal class TPanelToolSettings : TPanelAreaSettings, IAssignable, IXmlSerializable
    {
		#region Constructors

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public TPanelToolSettings()
			: base()
		{
		}
		
		#endregion

		#region IXmlSerializable Members

		XmlSchema IXmlSerializable.GetSchema()
		{
			return base.GetSchema();
		}

		/// <summary>
		/// Reading and writing both use only the base logic, so this type's XML keeps its base
		/// class's layout.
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

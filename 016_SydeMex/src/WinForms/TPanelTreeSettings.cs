/*
 * Tree panel settings that keep every default of the base panel settings. The explicit
 * IXmlSerializable members pass schema lookup, reading and writing straight to the base class.
 */
using SydeMex.Common;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace SydeMex.WinForms
{
	[Description("Tuning the tree panel")]
	internal class TPanelTreeSettings : TCustomPanelSettings, IAssignable, IXmlSerializable
	{
		public TPanelTreeSettings()
		{
		}

		XmlSchema IXmlSerializable.GetSchema()
		{
			return base.GetSchema();
		}

		void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
		}

		void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
		}
	}
}

/*
 * Panel settings for filter buttons that default the background to the system button face colour
 * and pass schema lookup, reading and writing straight to the base settings class.
 */
using SydeMex.Common;
using System.Drawing;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SydeMex.WinForms
{
	internal class TFilterButtonSettings : TCustomPanelSettings, IAssignable, IXmlSerializable
	{
		public TFilterButtonSettings()
		{
			Background = SystemColors.ButtonFace;
		}

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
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

/*
 * Settings for the hierarchy panels that start with dark green, centred text. The explicit
 * IXmlSerializable members forward schema lookup, reading and writing unchanged to the inherited
 * panel settings.
 */
using SydeMex.Common;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SydeMex.WinForms
{
	[Description("Class for tuning the hierarchy panels in the pivot area")]
	internal class TPanelHierSettings : TCustomPanelSettings, IAssignable, IXmlSerializable
	{
		public TPanelHierSettings()
		{
			ForeColor = Color.DarkGreen;
			AlignText = System.Drawing.StringAlignment.Center;
		}

		XmlSchema IXmlSerializable.GetSchema()
		{
			return base.GetSchema();
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}
	}
}

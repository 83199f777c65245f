/*
 * Tool-button settings that default to the system button face background with a grey border. The
 * explicit IXmlSerializable members forward schema lookup, reading and writing unchanged to the
 * base panel settings.
 */
using SydeMex.Common;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SydeMex.WinForms
{
	[Description("Tuning tool buttons")]
	internal class TToolButtonSettings : TCustomPanelSettings, IAssignable, IXmlSerializable
	{
		public TToolButtonSettings()
		{
			Background = SystemColors.ButtonFace;
			BorderColor = Color.Gray;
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

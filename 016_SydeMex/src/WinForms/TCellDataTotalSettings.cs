#region Using

using System.Drawing;
using SydeMex.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml;

#endregion

namespace SydeMex.WinForms
{
    /// <summary>
    /// Class for tuning the aggregated cells painting parameters of the data total cells
    /// </summary>
    [Description("Class for tuning the aggregated cells painting parameters of the data total cells")]
	internal class TCellDataTotalSettings : TCellDataSettings, IAssignable, IXmlSerializable
    {
		#region Constructors

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public TCellDataTotalSettings()
			: base()
		{
		}

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="AGrid">Grid</param>
		public TCellDataTotalSettings(TOLAPControlGeneral AGrid)
			: base(AGrid)
		{
		}
		
		#endregion

        /// <summary>
        /// Overridden only to pass through to the base, so reading and writing behave exactly as in
        /// the base data settings.
        /// </summary>
        public override Color Background
		{
            get
            {
                return base.Background;
            }
            set
            {
                base.Background = value;
			}
		}

		#region IXmlSerializable Members

		XmlSchema IXmlSerializable.GetSchema()
		{
			return base.GetSchema();
		}

		/// <summary>
		/// Reading and writing are both delegated unchanged, so a saved total-cell setup loads back
		/// through the base reader.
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

/*
 * Holds a named view-model slice whose opaque XMLString payload can be turned into a portable
 * string and rebuilt from it. GetAsXmlstring runs XmlSerializer, which goes through this class's
 * own WriteXml, into a memory stream and hands that stream to the ConvertTo64BasedString
 * extension. CreateFromXml reverses this with ConvertFrom64BasedString and ReadXml. DisplayName
 * and UniqueName travel as attributes and XMLString as a child element; Image is never written, so
 * it is lost on a round trip.
 */
using System;
using System.Linq;
using SydeMex.Common;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;
using System.Drawing.Design;

namespace SydeMex.WinForms
{
    public sealed partial class OLAPSlice: ViewModel, IDescriptionable, IXmlSerializable
    {
        private Image FImage;

        /// <summary>
        /// The picture of OLAP Slice
        /// </summary>
        [XmlIgnore]
        public Image Image
        {
            get { return FImage; }
            set
            {
                // Image is compared by reference, so only assigning a different object raises the
                // change notification.
                if (FImage == value)
                    return;

                FImage = value;
                RaisePropertyChanged("Image");
            }
        }

        string FDisplayName;
        /// <summary>
        /// The name of OLAP Slice
        /// </summary>
        [XmlAttribute]
        public string DisplayName
        {
            get { return FDisplayName; }
            set
            {
                // String equality compares text, so assigning the same name again raises no
                // notification.
                if (FDisplayName == value)
                    return;

                FDisplayName = value;
                RaisePropertyChanged("DisplayName");
            }
        }

        string FUniqueName;
        /// <summary>
        /// The unique name of OLAP slice
        /// </summary>
        [XmlAttribute]
        public string UniqueName
        {
            get { return FUniqueName; }
            // Unlike DisplayName, setting UniqueName raises no property-changed notification.
            internal set { FUniqueName = value; }
        }

        string IDescriptionable.DisplayName
        {
            get { return this.DisplayName; }
        }

        string IDescriptionable.Description
        {
            // For example, DisplayName "Q1" and UniqueName "abc" give "DisplayName=Q1,
            // UniqueName=abc".
            get { return String.Format("DisplayName={0}, UniqueName={1}", DisplayName, UniqueName); }
        }

        string IDescriptionable.UniqueName
        {
            get { return this.UniqueName; }
        }

        /// <summary>
        /// Make a new OLAP slice
        /// </summary>
        public OLAPSlice() : base()
        {
            DisplayName = RadarUtils.GetResStr("rsOLAPSlice");
            // A new GUID gives each newly made slice its own unique name; the copy constructor
            // keeps the source's name instead.
            UniqueName = Guid.NewGuid().ToString();
        }

        internal OLAPSlice(OLAPSlice x) : base()
        {
            // Only the three strings are copied; the copy starts with no Image.
            XMLString = x.XMLString;
            UniqueName = x.UniqueName;
            DisplayName = x.DisplayName;
        }

        string FMemberNamesStr;
        /// <summary>
        /// A string which represent the value of OLAP slice
        /// </summary>
        public string XMLString
        {
            get { return FMemberNamesStr; }
            set { FMemberNamesStr = value; }
        }

        internal string GetAsXmlstring()
        {
            System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(OLAPSlice));
            System.IO.MemoryStream st = new System.IO.MemoryStream();
            xml.Serialize(st, this);
            // Rewinds so the conversion reads the serialized bytes from the start.
            st.Position = 0;
            var ret = st.ConvertTo64BasedString(false);
            // Rewinding again has no effect on the result, since the stream is local and not
            // returned.
            st.Position = 0;
            return ret;
        }

        internal static OLAPSlice CreateFromXml(string x)
        {
            XmlSerializer xml = new XmlSerializer(typeof(OLAPSlice));
            System.IO.Stream st = x.ConvertFrom64BasedString();
            st.Position = 0;
            XmlReaderSettings settings = new XmlReaderSettings();
            // With DTDs ignored and no resolver, the reader neither processes a DTD nor fetches
            // external resources.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(st, settings))
                return (OLAPSlice)xml.Deserialize(reader);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Not implemented
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads OLAP slice from XML
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Attributes are read first because the reader still sits on the OLAPSlice start tag;
            // a missing attribute gives null. Any other element name makes ReadStartElement throw.
            DisplayName = reader.GetAttribute("DisplayName");
            UniqueName = reader.GetAttribute("UniqueName");
            reader.ReadStartElement("OLAPSlice");
            reader.ReadStartElement("XMLString");
            // Reads the text up to the XMLString end tag, which ReadEndElement then consumes.
            XMLString = reader.ReadContentAsString();
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes OLAP slice to XML
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // The serializer has already opened the outer element, and attributes must be written
            // before the child element.
            writer.WriteAttributeString("DisplayName", DisplayName);
            writer.WriteAttributeString("UniqueName", UniqueName);
            writer.WriteStartElement("XMLString");
            writer.WriteString(XMLString);
            writer.WriteEndElement();
        }

        #endregion
    }
}

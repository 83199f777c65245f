/*
 * Holds a list of TGradientColor and serializes it as XML, wrapping each gradient in an item
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid {
   public class TGradientsColor : List<TGradientColor>, IXmlSerializable {
     public TGradientsColor ()
       : base() {
     }
    #region IXmlSerializable Members

     System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
       return null;
     }

     void IXmlSerializable.ReadXml(System.Xml.XmlReader reader) {
       System.Xml.Serialization.XmlSerializer objGradientSerializer =
         TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));

       this.Clear();
       // An empty element has no end tag, so reading past it and returning here leaves the
       // reader after this list.
       bool bIsEmpty = reader.IsEmptyElement;
       if (bIsEmpty) {
         reader.Read();
         return;
       }

       // Unlike the dictionaries above, this requires the wrapper element to be named
       // TGradientsColor; any other name throws.
       reader.ReadStartElement("TGradientsColor");
       // Keeps reading item elements until the wrapper's end tag is reached.
       while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
         reader.ReadStartElement("item");
         TGradientColor gr = objGradientSerializer.Deserialize(reader) as TGradientColor;
         reader.ReadEndElement();
         // If the deserialized object is not a TGradientColor, the as-cast yields null and that
         // null is still added.
         this.Add(gr);
         reader.MoveToContent();
       }
       reader.ReadEndElement();
     }

     void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer) {
       System.Xml.Serialization.XmlSerializer objGradientSerializer =
         TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));

       // Writes items only; the caller writes the enclosing element.
       foreach (TGradientColor item in this) {
         writer.WriteStartElement("item");
         objGradientSerializer.Serialize(writer, item);
         writer.WriteEndElement();
       }
     }

    #endregion
  }
}

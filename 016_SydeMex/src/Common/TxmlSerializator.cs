using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace SydeMex.Common
{
    /// <summary>
    /// The XML form of the settings objects: each public property that can be read and written
    /// becomes an element of its name holding the value as XmlSerializer writes the property's type.
    /// Types that XmlSerializer can't write (Color, Font, Image...) go through the wrapper type
    /// registered for them in _ConvertTo. Properties of IXmlSerializable types are read back into
    /// the object they hold (a new one only when they hold none).
    /// </summary>
    internal static class TxmlSerializator
    {
        /// <summary>A type and the TxmlWrapper type that stands for it in XML.</summary>
        internal static readonly Dictionary<Type, Type> _ConvertTo = new Dictionary<Type, Type>();

        static readonly Dictionary<Type, XmlSerializer> FSerializers = new Dictionary<Type, XmlSerializer>();
        static readonly XmlSerializerNamespaces FNoNamespaces = NoNamespaces();

        static XmlSerializerNamespaces NoNamespaces()
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            return ns;
        }

        /// <summary>One serializer for each type, made on first use.</summary>
        internal static XmlSerializer GetXmlSerializer(Type AType)
        {
            lock (FSerializers)
            {
                XmlSerializer s;
                if (!FSerializers.TryGetValue(AType, out s))
                {
                    s = new XmlSerializer(AType);
                    FSerializers.Add(AType, s);
                }
                return s;
            }
        }

        /// <summary>Drops the serializers made so far.</summary>
        internal static void Close()
        {
            lock (FSerializers)
                FSerializers.Clear();
        }

        internal static bool PresentAttribute(object[] AAttributes, Type AAttributeType)
        {
            foreach (object a in AAttributes)
                if (AAttributeType.IsInstanceOfType(a))
                    return true;
            return false;
        }

        static Type WrapperFor(Type AType)
        {
            for (Type t = AType; t != null; t = t.BaseType)
            {
                Type w;
                if (_ConvertTo.TryGetValue(t, out w))
                    return w;
            }
            return null;
        }

        static IEnumerable<PropertyInfo> StoredProperties(Type AType)
        {
            foreach (PropertyInfo p in AType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
                if (PresentAttribute(p.GetCustomAttributes(true), typeof(XmlIgnoreAttribute))) continue;
                if (p.CanWrite && p.GetSetMethod() != null)
                    yield return p;
                else if (typeof(IXmlSerializable).IsAssignableFrom(p.PropertyType))
                    yield return p;
            }
        }

        internal static void Serialize(XmlWriter writer, object AObject)
        {
            foreach (PropertyInfo p in StoredProperties(AObject.GetType()))
            {
                object value = p.GetValue(AObject, null);
                if (value == null) continue;
                writer.WriteStartElement(p.Name);
                if (!(p.CanWrite && p.GetSetMethod() != null))
                    ((IXmlSerializable)value).WriteXml(writer);
                else
                {
                    Type w = WrapperFor(value.GetType());
                    if (w != null)
                        GetXmlSerializer(w).Serialize(writer, Activator.CreateInstance(w, value), FNoNamespaces);
                    else
                        GetXmlSerializer(p.PropertyType).Serialize(writer, value, FNoNamespaces);
                }
                writer.WriteEndElement();
            }
        }

        internal static void DeSerialize<T>(XmlReader reader, T AObject)
        {
            DeSerialize(reader, (object)AObject);
        }

        /// <summary>
        /// Reads the element the reader stands on into the object's properties; elements naming no
        /// stored property are passed over. The reader ends after the element.
        /// </summary>
        internal static void DeSerialize(XmlReader reader, object AObject)
        {
            var props = new Dictionary<string, PropertyInfo>();
            foreach (PropertyInfo p in StoredProperties(AObject.GetType()))
                props[p.Name] = p;
            reader.MoveToContent();
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty) return;
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                PropertyInfo p;
                bool settable = props.TryGetValue(reader.LocalName, out p) && p.CanWrite && p.GetSetMethod() != null;
                if (p != null && !settable)
                    // the object the property holds reads its own element
                    ((IXmlSerializable)p.GetValue(AObject, null)).ReadXml(reader);
                else if (p == null || reader.IsEmptyElement)
                    reader.Skip();
                else
                {
                    reader.ReadStartElement();
                    reader.MoveToContent();
                    Type w = WrapperFor(p.PropertyType);
                    IXmlSerializable current = w == null ? p.GetValue(AObject, null) as IXmlSerializable : null;
                    if (current != null)
                        // the object the property holds reads itself, keeping what the XML leaves out
                        current.ReadXml(reader);
                    else
                    {
                        object value = GetXmlSerializer(w ?? p.PropertyType).Deserialize(reader);
                        if (w != null) value = ((IxmlGetBack)value).GetBack();
                        p.SetValue(AObject, value, null);
                    }
                    reader.MoveToContent();
                    reader.ReadEndElement();
                }
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }
    }
}

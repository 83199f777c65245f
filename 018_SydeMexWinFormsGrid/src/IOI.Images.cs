/*
 * Defines three shared color-scheme instances, built once in the static constructor and keyed by
 * an internal enum. It also defines two dictionaries that map a scheme to gradient data and read
 * and write themselves as XML. TColorSchemes overrides only ToString, so dictionary keys match by
 * reference. For that reason both ReadXml methods swap each deserialized scheme for the shared
 * instance in Dict before adding it. Parse looks a scheme up by its display text, and Assing
 * replaces one dictionary's entries with another's.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SydeMex.Common;
using System.ComponentModel;
using System;

namespace SydeMex.WinForms.Grid {
  [TypeConverter(typeof(TOIColorerChemsTypeConverter))]
  public class TColorSchemes {
    /// <summary>
    /// Each key gets exactly one shared instance, created in the static constructor.
    /// </summary>
    internal enum TKey {
      ccRainbow,
      ccSystem,
      ccBright
    }

    /// <summary>
    /// The display text, returned by ToString and compared by Parse.
    /// </summary>
    private string _About;
    private TKey _Key;

    /// <summary>
    /// Filled only by the static constructor; Rainbow, Bright, System, Parse and both ReadXml
    /// methods read from it.
    /// </summary>
    private static Dictionary<TKey, TColorSchemes> _Dict;
    internal static Dictionary<TKey, TColorSchemes> Dict { get { return _Dict; } }
    internal static Dictionary<TKey, TColorSchemes>.ValueCollection Items {
      get { return _Dict.Values; }
    }

    static TColorSchemes() {
      _Dict = new Dictionary<TKey, TColorSchemes>();
      // The names come from RadarUtils.GetResStr, so Parse matches against whatever strings it
      // returns.
      AddItem(TKey.ccRainbow, RadarUtils.GetResStr("MF_Rainbow"));
      AddItem(TKey.ccSystem, RadarUtils.GetResStr("MF_System"));
      AddItem(TKey.ccBright, RadarUtils.GetResStr("MF_Bright"));
    }

    private static void AddItem(TKey key, string AName) {
      TColorSchemes schem = new TColorSchemes(key, AName);
      // If a key is already present, the new instance is dropped and the first one stays.
      if (!_Dict.ContainsKey(key))
        _Dict.Add(key, schem);
    }

    /// <summary>
    /// Leaves _Key at its default, ccRainbow (the first enum member), and _About null; an instance
    /// built this way is not in Dict.
    /// </summary>
    public TColorSchemes()
      : base() {
    }

    internal TColorSchemes(TKey AKey, string AAbout)
      : base() {
      _Key = AKey;
      _About = AAbout;
    }

    public static TColorSchemes Rainbow { get {
      return _Dict[TKey.ccRainbow]; }
    }

    public static TColorSchemes Bright {
      get {
        return _Dict[TKey.ccBright];
      }
    }

    public static TColorSchemes System {
      get {
        return _Dict[TKey.ccSystem];
      }
    }

    internal TKey Key {
      get {
        return _Key;
      }
    }

    public override string ToString() {
      return _About;
    }

    /// <summary>
    /// Scans Dict and returns the first scheme whose ToString equals AAbout under ordinal
    /// comparison; a null or unmatched text returns Rainbow, e.g. Parse("x") gives Rainbow.
    /// </summary>
    internal static TColorSchemes Parse(string AAbout) {
      foreach (TKey key in _Dict.Keys) {
        TColorSchemes schem = _Dict[key] as TColorSchemes;
        if (schem.ToString() == AAbout)
          return schem;
      }
      return Rainbow;
    }
  }

  /// <summary>
  /// Maps each scheme to a list of gradients.
  /// </summary>
  public class TGradientsByThemes : Dictionary<TColorSchemes, TGradientsColor>,
    IXmlSerializable
  {
    public TGradientsByThemes()
      : base() {
    }

    #region IXmlSerializable Members

    System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
      return null;
    }

    /// <summary>
    /// Reads a wrapper element that holds gradient elements, each with a key child and a value
    /// child.
    /// </summary>
    void IXmlSerializable.ReadXml(System.Xml.XmlReader reader) {
      System.Xml.Serialization.XmlSerializer objKeySerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
      System.Xml.Serialization.XmlSerializer objGradientListSerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TGradientsColor));

      this.Clear();
      // Captured before Read, because after moving past the start tag IsEmptyElement would
      // describe the next node.
      bool bIsEmpty = reader.IsEmptyElement;
      // Like TGradientsColor, this reads its own start and end tag.
      reader.Read();
      if (!bIsEmpty) {
        reader.MoveToContent();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
          reader.ReadStartElement("gradient");
          reader.ReadStartElement("key");
          TColorSchemes Key = (objKeySerializer.Deserialize(reader) as TxmlColorSchemes).GetBack();
          // Swaps in the shared instance, since a freshly deserialized scheme would never match an
          // existing key by reference; a Key missing from Dict throws KeyNotFoundException.
          Key = TColorSchemes.Dict[Key.Key];
          reader.ReadEndElement();
          reader.ReadStartElement("value");
          TGradientsColor grColors = objGradientListSerializer.Deserialize(reader) as TGradientsColor;
          reader.ReadEndElement();
          reader.ReadEndElement();

          // For a repeated key the first entry wins and later ones are skipped.
          if( !this.ContainsKey(Key) )
            this.Add(Key, grColors);
          reader.MoveToContent();
        }
        // Consumes the wrapper's end tag.
        reader.ReadEndElement();
      }
    }

    /// <summary>
    /// Writes only the gradient elements; as usual for IXmlSerializable, XmlSerializer writes the
    /// enclosing element.
    /// </summary>
    void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer) {
      System.Xml.Serialization.XmlSerializer objKeySerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
      System.Xml.Serialization.XmlSerializer objGradientListSerializer=
        TxmlSerializator.GetXmlSerializer(typeof(TGradientsColor));
      foreach (TColorSchemes key in this.Keys) {
        writer.WriteStartElement("gradient");
        writer.WriteStartElement("key");
        objKeySerializer.Serialize(writer, new TxmlColorSchemes(key));
        writer.WriteEndElement();
        writer.WriteStartElement("value");
        objGradientListSerializer.Serialize(writer, this[key]);
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
    }
    #endregion

    /// <summary>
    /// Throws ArgumentNullException for null and also for any object that is not a
    /// TGradientsByThemes. The lists are added by reference, so both dictionaries then share them.
    /// </summary>
    internal void Assing(object o) {
      TGradientsByThemes tmp = o as TGradientsByThemes;
      if (tmp == null)
        throw new ArgumentNullException("o");

      // Without this return, Clear would empty the source before it is copied.
      if (this == tmp)
        return;
      this.Clear();

      foreach (TColorSchemes Key in tmp.Keys) {
        TGradientsColor grColors = tmp[Key];
        this.Add(Key, grColors);
      }
    }
  }

  /// <summary>
  /// Works the same way, but each scheme maps to a single TGradientColor and entries are written as
  /// item elements.
  /// </summary>
  public class TGradientByThemes : Dictionary<TColorSchemes, TGradientColor>,
    IXmlSerializable
  {
    public TGradientByThemes()
      : base() {
    }

    #region IXmlSerializable Members

    System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
      return null;
    }

    void IXmlSerializable.ReadXml(System.Xml.XmlReader reader) {
      System.Xml.Serialization.XmlSerializer objKeySerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
      System.Xml.Serialization.XmlSerializer objGradientSerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));

      this.Clear();
      bool bIsEmpty = reader.IsEmptyElement;
      reader.Read();
      if (!bIsEmpty) {
        reader.MoveToContent();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
          reader.ReadStartElement("item");
          reader.ReadStartElement("key");
          TColorSchemes Key = ( (TxmlColorSchemes)objKeySerializer.Deserialize(reader) ).GetBack();
          Key = TColorSchemes.Dict[Key.Key];
          reader.ReadEndElement();
          reader.ReadStartElement("value");
          TGradientColor grColor = (TGradientColor)objGradientSerializer.Deserialize(reader);
          reader.ReadEndElement();
          // A repeated key is skipped, but its end tag is still consumed on the next line.
          if( !this.ContainsKey(Key) )
            this.Add(Key, grColor);
          reader.ReadEndElement();
          reader.MoveToContent();
        }
        reader.ReadEndElement();
      }
    }

    void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer) {
      System.Xml.Serialization.XmlSerializer objKeySerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
      System.Xml.Serialization.XmlSerializer objGradientSerializer =
        TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));
      foreach (TColorSchemes key in this.Keys) {
        writer.WriteStartElement("item");
        writer.WriteStartElement("key");
        objKeySerializer.Serialize(writer, new TxmlColorSchemes(key));
        writer.WriteEndElement();
        writer.WriteStartElement("value");
        objGradientSerializer.Serialize(writer, this[key]);
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
    }
    #endregion

    /// <summary>
    /// A null argument throws; assigning an instance to itself returns early so Clear cannot wipe
    /// it; values are shared, not copied.
    /// </summary>
    internal void Assing(TGradientByThemes o) {
      TGradientByThemes tmp = o;
      if (tmp == null)
        throw new ArgumentNullException("o");

      if (this == tmp)
        return;
      this.Clear();

      foreach (TColorSchemes Key in tmp.Keys) {
        TGradientColor graidents = tmp[Key];
        this.Add(Key, graidents);
      }
    }
  }
}

/*
 * Holds slider modifier settings: a count of values per range, an icon width, and a min/max pair
 * kept in an inner TMultiply that clamps them. Assign copies another instance's icon width and
 * min/max and then raises OnChanged. Both interface Assign methods lead to that one method. XML
 * reading and writing go through TxmlSerializator, and the interface event forwards its handlers
 * to the internal OnChanged event.
 */
namespace SydeMex.CommonChart {
  using System;
  using System.Xml;
  using System.Drawing;
  using System.Xml.Serialization;
  using SydeMex.Common;
  using System.ComponentModel;

  /// <summary>
  /// Class for settings got a slider modifiers
  /// </summary>
  public class TChartSettingModifiers : IOLAPSettingsBase, IAssignable, IXmlSerializable {

    /// <summary>
    /// Defaults: icon width 16 and five values per range. TMultiply starts at Min 0.3 and Max 1.3,
    /// so Span starts at 1.0.
    /// </summary>
    public TChartSettingModifiers() {
      mIconWidth = 16;
      mCountRange = 5;
      mMultiply = new TMultiply();
    }

    /// <summary>
    /// Number of possible value for modification in a range
    /// </summary>
    public int CountRange {
      get {
        return mCountRange;
      }
      set {
        // The value goes by ref so TCommon.RestrictInteger can adjust it against the bounds 3 and
        // 16 before it is stored.
        TCommon.RestrictInteger(ref value, 3, 16);
        mCountRange = value;
      }
    }
    private int mCountRange;

    /// <summary>
    /// minimum range of values
    /// </summary>
    public float Min {
      // Min and Max read and write the inner TMultiply, so its clamping applies here. For example,
      // setting Min to 0.1 stores 0.3.
      get { return mMultiply.Min; }
      set { mMultiply.Min = value; }
    }
    /// <summary>
    /// maximum range of values
    /// </summary>
    public float Max {
      get { return mMultiply.Max; }
      set { mMultiply.Max = value; }
    }

    /// <summary>
    /// span of range
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    internal float Span {
      // Derived from the clamped Min and Max, which keep Min at or below Max, so the result is not
      // negative. It is excluded from browsing and XML because it is computed.
      get { return Max - Min; }
    }

    /// <summary>
    /// Image width of modifier icon
    /// </summary>
    internal int IconWidth {
      get { return mIconWidth; }
      set {  mIconWidth = value; }
    }
    private int mIconWidth;
    TMultiply mMultiply;
    /// <summary>
    /// The argument must be a TChartSettingModifiers; otherwise m is null and reading IconWidth
    /// throws a NullReferenceException before OnChanged can fire.
    /// </summary>
    internal void Assign(object o) {
      TChartSettingModifiers m = o as TChartSettingModifiers;
      IconWidth = m.IconWidth;
      mMultiply.Assign(m.mMultiply);
      if (OnChanged != null) {
        OnChanged(this, System.EventArgs.Empty);
      }
    }

    /// <summary>
    /// Always reports true; values written to the setter are discarded.
    /// </summary>
    bool IOLAPSettingsBase.Standalone {
      get { return true; }
      set { }
    }
    /// <summary>
    /// The OnlyColored flag is ignored, so a colors-only assign still copies every value Assign
    /// copies.
    /// </summary>
    void IOLAPSettingsBase.Assign(object o, bool OnlyColored) {
      Assign(o);
    }
    void IAssignable.Assign(object o) {
      Assign(o);
    }
    #region IXml implementation
    /// <summary>
    /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
    /// </summary>
    System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
      return null;
    }
    void IXmlSerializable.ReadXml(System.Xml.XmlReader reader) {
      TxmlSerializator.DeSerialize(reader, this);
    }
    void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer) {
      TxmlSerializator.Serialize(writer, this);
    }
    #endregion
    internal event EventHandler OnChanged;
    /// <summary>
    /// Handlers added through the interface land on the internal OnChanged event, so Assign
    /// notifies them as well.
    /// </summary>
    event System.EventHandler IOLAPSettingsBase.OnChanged {
      add {
        OnChanged += value;
      }
      remove {
        OnChanged -= value;
      }
    }
  }
}

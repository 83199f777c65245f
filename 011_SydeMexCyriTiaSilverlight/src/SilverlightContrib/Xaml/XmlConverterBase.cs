using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;

namespace SilverlightContrib.Xaml
  {
  /// <summary>
  /// Provides base class for converting a Silverlight UI element into XAML using the XmlReader/XmlWriter.
  /// </summary>
  public abstract class XmlConverterBase : StringConverterBase
    {
    /// <summary>
    /// Converts the input.
    /// </summary>
    /// <param name="input">The input.</param>
    /// <param name="output">The output.</param>
    public sealed override void ToXaml(Stream input, XmlWriter output)
      {
      // ConformanceLevel.Auto lets the reader accept both full documents and fragments.
      XmlReaderSettings settings = CreateXmlReaderSettings();

      // The reader is disposed after conversion, so the input stream or text reader is not
      // available for further reading.
      using (XmlReader reader = XmlReader.Create(input, settings))
        {
        ToXaml(reader, output);
        }
      }
    /// <summary>
    /// Converts the input.
    /// </summary>
    /// <param name="input">The input.</param>
    /// <param name="output">The output.</param>
    public sealed override void ToXaml(TextReader input, XmlWriter output)
      {
      XmlReaderSettings settings = CreateXmlReaderSettings();

      using (XmlReader reader = XmlReader.Create(input, settings))
        {
        ToXaml(reader, output);
        }
      }
    /// <summary>
    /// Converts the input read by an XmlReader into XAML.
    /// </summary>
    /// <param name="input">An input XmlReader.</param>
    /// <param name="output">An output XmlWriter.</param>
    public abstract void ToXaml(XmlReader input, XmlWriter output);

    #region Helper methods
    /// <summary>
    /// Creates an Xml reader settings instance.
    /// </summary>
    /// <returns>Reader settings instance.</returns>
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Cannot doublecheck Silverlight Framework's intent.")]
    protected static XmlReaderSettings CreateXmlReaderSettings()
      {
      // A new instance on each call, so callers can change it without affecting others.
      return new XmlReaderSettings() { ConformanceLevel = ConformanceLevel.Auto };
      }
    #endregion
    }
  }

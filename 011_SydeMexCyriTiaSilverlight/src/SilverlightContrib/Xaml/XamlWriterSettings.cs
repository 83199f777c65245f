using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;

namespace SilverlightContrib.Xaml
  {
  /// <summary>
  /// Represents settings to control how object will be rendered to XAML.
  /// </summary>
  public class XamlWriterSettings
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="XamlWriterSettings"/> class.
    /// </summary>
    public XamlWriterSettings()
      {
      // Reset properties to default values.
      WriteDefaultValues = false;
      // Int32.MaxValue means in practice there is no limit on written elements.
      MaxUIElements = Int32.MaxValue;
      IsExceptImageSourceAttribute = false;
      }
    /// <summary>
    /// Gets or sets a value indicating whether we should write properties with default values.
    /// </summary>
    /// <value><c>true</c> if default values of the properties will be rendered into the output XAML; otherwise, <c>false</c>.</value>
    public bool WriteDefaultValues
      {
      get;
      set;
      }
    /// <summary>
    /// Gets or sets the maximum number of UI elements to write. When this maximum is reached, no more UI elements will be written.
    /// </summary>
    /// <value>The maximum number of UI elements to write.</value>
    public int MaxUIElements
      {
      get;
      set;
      }
    /// <summary>
    /// Gets or sets a value indicating whether we should exclude the component image source attribute.
    /// </summary>
    /// <value><c>true</c> if we should exclude image source attribute.</value>
    public bool IsExceptImageSourceAttribute
      {
      get;
      set;
      }
    }
  }

using System.Windows;

namespace SilverlightContrib.Xaml
  {
  /// <summary>
  /// Defines a control that can turn itself into a static visual representation.
  /// </summary>
  public interface ISelfChanger
    {
    /// <summary>
    /// Gets the element that represents the current state of the control.
    /// </summary>
    UIElement FE { get; }
    }
  }

/*
 * Wraps a TXAMLInternalGridWrapper as a property on a framework element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SydeMex.CyriTia.Silverlight {
  class TWrapperXamlData : FrameworkElement {
    public TXAMLInternalGridWrapper InternalGrid { get; set; }
  }
}

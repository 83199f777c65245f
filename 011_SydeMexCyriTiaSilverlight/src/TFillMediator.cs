/*
 * Carries the item sources and the dependent, independent and handler bindings used to fill a
 * series. Setting ItemsSource replaces ItemsSources with a one-element array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;

namespace SydeMex.CyriTia.Silverlight
{
    internal class TFillMediator
    {
        public IEnumerable ItemsSource { set { ItemsSources = new IEnumerable[] { value }; } }

        public IEnumerable<IEnumerable> ItemsSources { get; set; }
        public Binding DependentValueBinding { get; set; }
        public Binding IndependentValueBinding { get; set; }
        public Binding HandlerValueBinding { get; set; }
    }
}

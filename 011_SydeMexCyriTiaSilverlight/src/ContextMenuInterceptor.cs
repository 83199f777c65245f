/*
 * Intercepts right mouse clicks on the OLAP control and passes them to an IRightClickHandler found
 * under the pointer. Both handlers hit-test from a point taken relative to the root visual,
 * because FindElementsInHostCoordinates expects host coordinates.
 */
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Silverlight
{
    /// <summary>
    /// ContextMenu Wrapper
    /// </summary>
    public class ContextMenuInterceptor
    {
        private OLAPControl _page;

        /// <summary>
        /// Creates a new instance of <see cref="ContextMenuInterceptor"/>
        /// </summary>
        public ContextMenuInterceptor(OLAPControl page)
        {
            _page = page;

            page.MouseRightButtonUp += page_MouseRightButtonUp;
            page.MouseRightButtonDown += page_MouseRightButtonDown;
        }

        /// <summary>
        /// The first IRightClickHandler in hit-test order receives the full element list and the
        /// point, and its return value decides whether the event counts as handled.
        /// </summary>
        void page_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(Application.Current.RootVisual);
            IEnumerable<UIElement> elements = VisualTreeHelper.FindElementsInHostCoordinates(point, _page);

            var handler = (IRightClickHandler)elements.FirstOrDefault(item => item is IRightClickHandler);
            if (handler != null)
                e.Handled = handler.HandleRightClick(elements, point);
        }

        /// <summary>
        /// Marking the button-down as handled whenever a handler is under the pointer is what lets
        /// Silverlight deliver MouseRightButtonUp instead of opening its own plugin menu.
        /// </summary>
        void page_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            IEnumerable<UIElement> elements = VisualTreeHelper.FindElementsInHostCoordinates(e.GetPosition(Application.Current.RootVisual), _page);
            e.Handled = elements.Any(item => item is IRightClickHandler);
        }
    }
}

/*
 * Shows a list of menu entries inside a Popup whose child is a transparent canvas stretched over
 * the whole window, places the list so it stays on screen, and takes it down again. DoPopup builds
 * the overlay, measures and positions the box, then calls Show, which opens the popup and adds the
 * box to the page context menu's _activeMenus list; Hide undoes these steps and closes the child
 * boxes first. For a submenu, moving the pointer away from the submenu and its parent item starts
 * a 100 ms one-shot timer whose callback hides the box on the UI thread, and ResetTimer cancels
 * it. SetSelected keeps at most one highlighted item per box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;


namespace SydeMex.CyriTia.Silverlight
{
    public partial class MenuBox : UserControl
    {
        /// <summary>
        /// One-shot close timer for submenus; it is null when no close is pending, which is how
        /// _overlay_MouseMove avoids starting a second one.
        /// </summary>
        System.Threading.Timer timer;
        /// <summary>
        /// False after Hide, because Hide sets P to null.
        /// </summary>
        public bool IsOpen { get { return P != null && P.IsOpen; } }

        internal Popup P = new Popup();
        internal OLAPControl _page;

        public MenuBox(OLAPControl page)
        {
            _page = page;

            InitializeComponent();
        }

        internal void Hide()
        {
            ResetTimer();
            RootVisual.SizeChanged -= HandleRootVisualSizeChanged;

            foreach (var item in Items)
            {
                var mi = item as MenuItem;

                if (mi != null)
                {
                    // Closes the submenu below each item before this box itself goes away.
                    mi.childrenBox.Hide();
                    SetSelected(null);
                }
            }

            if (P != null)
            {
                var container = this.Parent as Canvas;

                // Detaches the box from its old overlay so a later DoPopup can add it to a new
                // canvas, because an element can have only one parent.
                if (container != null)
                    container.Children.Remove(this);

                P.IsOpen = false;
            }

            P = null;
            _page.contextMenu._activeMenus.Remove(this);
        }

        void Show()
        {
            P.IsOpen = true;
            _page.contextMenu._activeMenus.Add(this);

            sbBegin.Begin();

            // Sizes the overlay once now, then keeps it matching the window on every resize so a
            // click anywhere outside the menu reaches the overlay.
            HandleRootVisualSizeChanged(null, null);
            RootVisual.SizeChanged += HandleRootVisualSizeChanged;
        }

        void HandleRootVisualSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var fe = Parent as FrameworkElement;

            if (fe != null)
            {
                fe.Height = RootVisual.ActualHeight;
                fe.Width = RootVisual.ActualWidth;
            }
        }

        MenuItem fSelected;
        internal void SetSelected(MenuItem mi)
        {
            // Selecting the current item again does nothing, so small moves inside one item don't
            // hide and restart its submenu.
            if (fSelected == mi)
                return;

            if (fSelected != null)
                fSelected.Hide();

            fSelected = mi;

            if (fSelected != null)
                fSelected.Show();
        }

        FrameworkElement RootVisual { get { return Application.Current.RootVisual as FrameworkElement; } }

        /// <summary>
        /// A click on the overlay outside the box closes the whole context menu, not just this box.
        /// </summary>
        void HandleOverlayMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            _page.contextMenu.Hide();
            e.Handled = true;
        }

        internal void DoPopup(Point leftPoint, Point rightPoint)
        {
            // A Transparent brush, rather than no background, makes the whole canvas respond to
            // hit-testing.
            var overlay = new Canvas
            {
                Background = new SolidColorBrush(Colors.Transparent)
            };

            overlay.MouseLeftButtonDown += HandleOverlayMouseButtonDown;
            overlay.MouseRightButtonDown += HandleOverlayMouseButtonDown;

            overlay.Children.Add(this);

            P = new Popup { Child = overlay };

            overlay.MouseMove += _overlay_MouseMove;
            overlay.MouseEnter += _overlay_MouseEnter;
            DoSetSubmenuIcon();

            // Measuring against the window size fills DesiredSize, which the code below reads
            // before the box has ever been laid out.
            this.Measure(new Size(RootVisual.ActualWidth, RootVisual.ActualHeight));

            double _top = leftPoint.Y;
            {
                var d = DesiredSize;
                // Example with a 600-high window: a box 200 high opened at Y 500 has only 100
                // below it, so it moves up to 300; Math.Max keeps it from going above 0.
                if (d.Height > RootVisual.ActualHeight - leftPoint.Y) //we don't have enough space below menu river
                {
                    _top = Math.Max(0, _top - DesiredSize.Height);
                }
            }

            double _left = rightPoint.X;
            // Equal X values mean a single click point, so the box is only pulled left until its
            // right edge meets the window edge.
            if (leftPoint.X == rightPoint.X)
            {
                if (RootVisual.ActualWidth - _left < DesiredSize.Width) //and at the right
                {
                    _left = RootVisual.ActualWidth - DesiredSize.Width;
                }
            }
            else if (RootVisual.ActualWidth - _left < DesiredSize.Width) //and at the right
            {
                // For a submenu the two points are the parent item's edges: with an 800-wide
                // window, a right point of 700 and a width of 150, only 100 fits, so the box opens
                // left of the item at leftPoint.X minus 150.
                _left = leftPoint.X - DesiredSize.Width;
                if (_left < 0) //giving up
                {
                    _left = RootVisual.ActualWidth - DesiredSize.Width;
                }
            }
            Canvas.SetLeft(this, _left);
            Canvas.SetTop(this, _top);

            Show();
        }

        void _overlay_MouseEnter(object sender, MouseEventArgs e)
        {
            ResetTimer();
        }

        void _overlay_MouseMove(object sender, MouseEventArgs e)
        {
            // The main menu is closed only by an overlay click, never by this timer.
            if (_page.contextMenu.mainMenu == this)
                return;
            
            foreach (var _ge in _page.contextMenu._activeMenus)
            {
                // Hit-tests the pointer in each open popup's own coordinates; being over this box,
                // or over the item that owns it, counts as inside and cancels a pending close.
                var mp = e.GetPosition(_ge.P);
                var et = System.Windows.Media.VisualTreeHelper.FindElementsInHostCoordinates(mp, _ge.P);

                if ((from item in et where item == this || item is MenuItem && ((MenuItem)item).childrenBox == this select item).Any())
                {
                    ResetTimer();
                    return;
                }
            }

            if (timer == null)
                timer = new System.Threading.Timer(OnTimer, this, 100, System.Threading.Timeout.Infinite);
        }

        private static void OnTimer(Object state)
        {
            MenuBox mb = (MenuBox)state;
            // Timer callbacks run on a thread-pool thread, so the hide is sent to the UI thread.
            mb.Dispatcher.BeginInvoke(() => mb.Hide());
		}

        internal void ResetTimer()
        {
            if (timer != null)
                timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

            timer = null;
        }

        private void DoSetSubmenuIcon()
        {
            foreach (var item in Items)
            {
                var mi = item as MenuItem;

                if (mi != null)
                {
                    // The submenu arrow is shown only on items that have children.
                    if (mi.Items.Count > 0)
                        mi.imSubmenu.Visibility = System.Windows.Visibility.Visible;
                    else
                        mi.imSubmenu.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Entries are the children of the LB panel; MenuItem.Items exposes this same collection
        /// for its child box.
        /// </summary>
        public System.Windows.Controls.UIElementCollection Items { get { return LB.Children; } }
    }
}

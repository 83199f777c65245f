/*
 * Wraps a root MenuBox as a popup context menu. Items are added to the root box, and Popup opens
 * it at a point. HandleRightClick is called with the elements under the pointer and runs the first
 * menu item found among them. After any right-click it handles, it closes every open menu box.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Silverlight
{
    public class ContextMenu
    {
        private OLAPControl _page;
        internal MenuBox mainMenu;
        internal List<MenuBox> _activeMenus = new List<MenuBox>();

        public ContextMenu(OLAPControl page)
        {
            _page = page;
            mainMenu = new MenuBox(page);
        }

        public UIElementCollection Items
        {
            get { return mainMenu.Items; }
        }

        public void Popup(Point point)
        {
            mainMenu.DoPopup(point, point);
        }

        internal void Hide()
        {
            // Loops over a copied array, so the loop does not break if hiding a box changes
            // _activeMenus. The boxes come from the page's contextMenu, not necessarily from this
            // instance.
            foreach (MenuBox box in _page.contextMenu._activeMenus.ToArray())
                box.Hide();
        }

        /// <summary>
        /// Returns true only when a MenuItem was under the pointer and its OnClick ran; in both
        /// outcomes all open menus are hidden.
        /// </summary>
        internal bool HandleRightClick(IEnumerable<UIElement> list)
        {
            foreach (UIElement element in list)
            {
                MenuItem item = element as MenuItem;
                if (item != null)
                {
                    item.OnClick();
                    
                    Hide();
                    return true;
                }
            }
            Hide();
            return false;
        }
    }
}

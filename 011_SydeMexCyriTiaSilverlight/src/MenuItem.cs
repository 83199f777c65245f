    /*
     * Represents one clickable menu entry that owns a MenuBox of child entries, shows an icon or a
     * checked state, and turns a generic menu description into an action on the page. Hovering
     * selects the item through its owning box; selection changes the visual state and, for an item
     * with children, opens the child box at the item's edges after a 200 ms timer. A left click
     * raises Click and then hides the page's whole context menu. An item built from a
     * TGenericMenuItem handles Click by its ActionType, parsing the MenuItemValue string into a
     * page action, a navigation or a dialog.
     */
    using System;
    using System.Windows;
    using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class MenuItem : UserControl
    {
        /// <summary>
        /// Created for every item, even one without children; Items and the submenu arrow both
        /// depend on it.
        /// </summary>
        internal MenuBox childrenBox; 

        OLAPControl _page;

        TGenericMenuItem genericMenu;

        public MenuItem(OLAPControl page)
        {
            _page = page;
            InitializeComponent();
            childrenBox = new MenuBox(page);
            txt.Foreground = _page.Foreground;
        }

        public MenuItem(TGenericMenuItem mi, OLAPControl page) : this(page)
        {
            Text = mi.Caption;
            // Checked is set before Image because the Image setter loads a bitmap only while the
            // item is unchecked.
            Checked = (mi.IsChecked);
            Image = (mi.ImageUrl);
            genericMenu = mi;           

            // Runs from OnClick before the context menu is closed; an action type with no case
            // here throws NotSupportedException.
            Click += delegate(object a, EventArgs b)
                {
                    switch (genericMenu.ActionType)
                    {
                        case TGenericMenuActionType.RefreshData:
                        case TGenericMenuActionType.RefreshAll:
                            _page.DoStringAction(genericMenu .MenuItemValue , null);
                            break;
                        case TGenericMenuActionType.RedirectTo:
                            ParseRedirectTo(genericMenu);
                            break;
                        case TGenericMenuActionType.ShowDialog:
                            ParseShowDialog(genericMenu);
                            break;
                        case TGenericMenuActionType.Postback:
                            ParsePostback(genericMenu);
                            break;
                        case TGenericMenuActionType.Copy:
                            CopySelection();
                            break;
                        case TGenericMenuActionType.CustomAction:
                            // Builds custommenuaction|value; a postback appends the index of the
                            // grid cell the menu was opened on, and a callback passes that cell
                            // itself.
                            string actionString = "custommenuaction" + "|" + mi.MenuItemValue;
                            switch (genericMenu.HandlingType)
                            {
                                case TClientActionHandlingType.Postback:
                                    _page.Postback(actionString + "|" + _page.iGrid.MenuCell.CellIndex);
                                    break;
                                case TClientActionHandlingType.Callback:
                                    _page.DoStringAction(actionString, _page.iGrid.MenuCell);
                                    break;
                                case TClientActionHandlingType.ClientOnly:
                                    // Passing the script text to window.setTimeout with a 1 ms
                                    // delay makes the browser evaluate it after this handler
                                    // returns.
                                    HtmlPage.Window.Invoke("setTimeout", new object[] { genericMenu.ClientScript, 1 });
                                    break;
                            } 
                            break;
                        case TGenericMenuActionType.Nothing:
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                };
        }

        private void CopySelection()
        {
            // Puts the grid's HTML rendering on the clipboard and closes both the grid menu and
            // the context menu.
            Clipboard.SetText(_page.iGrid.MakeHTML());
            _page.dgContextMenu.Hide();
            _page.contextMenu.Hide();
        }

        private void ParsePostback(TGenericMenuItem mi)
        {
            var pms = mi.MenuItemValue.Split('|');

            // Only a value whose first '|'-separated segment starts with javascript:dodrillthrough
            // does anything; that prefix is removed and the rest is sent as a page action, and any
            // other value is ignored.
            if (pms[0].StartsWith("javascript:dodrillthrough"))
            {
                _page.DoStringAction(mi.MenuItemValue.Replace("javascript:", ""), null);
            }

            return;
        }

        private void ParseRedirectTo(TGenericMenuItem mi)
        {
            // The group, comment and writeback forms are all parsed the same way, e.g.
            // .createGroup('g1','Name','Default'): the text from the first quote splits on commas
            // into 'g1', 'Name' and 'Default'), so the prompt gets Name and Default as its two
            // arguments, and OK with a non-empty entry sends creategroup|g1|entry.
            if (mi.MenuItemValue.StartsWith(".createGroup("))
            {
                var r = mi.MenuItemValue.Substring(mi.MenuItemValue.IndexOf("'"));
                var ss = r.Split(',');
                var ml = ss[1].Trim('\'');
                var dlg = RadarUtils.Prompt(ml, ss[2].Trim('\'', ')'), _page);
                dlg.OkClick += delegate(object a, EventArgs e)
                {
                    var _p = ((UserPrompt)dlg.cnt.Content).tbPromptValue.Text;
                    // An empty prompt entry sends nothing.
                    if (!string.IsNullOrEmpty(_p))
                    {
                        _page.DoStringAction("creategroup|" + ss[0].Trim('\'') + "|" + _p, null);
                    }
                };
                return;
            }

            if (mi.MenuItemValue.StartsWith(".renameGroup("))
            {
                var r = mi.MenuItemValue.Substring(mi.MenuItemValue.IndexOf("'"));
                var ss = r.Split(',');
                var ml = ss[1].Trim('\'');
                var dlg = RadarUtils.Prompt(ml, ss[2].Trim('\'', ')'), _page);
                dlg.OkClick += delegate(object a, EventArgs e)
                {
                    var _p = ((UserPrompt)dlg.cnt.Content).tbPromptValue.Text;
                    if (!string.IsNullOrEmpty(_p))
                    {
                        _page.DoStringAction("renamegroup|" + ss[0].Trim('\'') + "|" + _p, null);
                    }
                };
                return;

            }

            if (mi.MenuItemValue.StartsWith(".modifyComment("))
            {
                var r = mi.MenuItemValue.Substring(mi.MenuItemValue.IndexOf("'"));
                var ss = r.Split(',');
                var ml = ss[1].Trim('\'');
                var dlg = RadarUtils.Prompt(ml, ss[2].Trim('\'', ')'), _page);
                dlg.OkClick += delegate(object a, EventArgs e)
                {
                    var _p = ((UserPrompt)dlg.cnt.Content).tbPromptValue.Text;
                    if (!string.IsNullOrEmpty(_p))
                    {
                        _page.DoStringAction("modifycomment|" + ss[0].Trim('\'') + "|" + _p, null);
                    }
                };
                return;

            }

            if (mi.MenuItemValue.StartsWith(".writeback("))
            {
                var r = mi.MenuItemValue.Substring(mi.MenuItemValue.IndexOf("'"));
                var ss = r.Split(',');
                var ml = ss[1].Trim('\'');
                var dlg = RadarUtils.Prompt(ml, ss[2].Trim('\'', ')'), _page);
                dlg.OkClick += delegate(object a, EventArgs e)
                {
                    var _p = ((UserPrompt)dlg.cnt.Content).tbPromptValue.Text;
                    if (!string.IsNullOrEmpty(_p))
                    {
                        _page.DoStringAction("writeback|" + ss[0].Trim('\'') + "|" + _p, null);
                    }
                };
                return;

            }

            // Any other value must be an absolute URI and is opened in mi.TargetPage; a
            // javascript: value is rejected with NotSupportedException.
            if (!mi.MenuItemValue.StartsWith("javascript:"))            
                HtmlPage.Window.Navigate(new Uri(mi.MenuItemValue, UriKind.Absolute), mi.TargetPage);
            else
                throw new NotSupportedException();

            return;
        }

        private void ParseShowDialog(TGenericMenuItem mi)
        {
            // The first '|'-separated segment names the dialog and the later segments carry its
            // arguments; an unknown name throws NotSupportedException.
            var _ss = mi.MenuItemValue.Split('|');

            if (_ss[0] == "createcalculatedmember")
            {
                var cmd =  new CalculatedMemberDialog(_page);

                // A new member starts with the unique name NULL and empty text and expression,
                // while an edit takes these from the cell the menu was opened on.
                cmd.ShowMember(_ss[1], "NULL", "", "", mi.Caption);
                
                return;
            }

            if (_ss[0] == "editcalculatedmember")
            {
                var cmd = new CalculatedMemberDialog(_page);

                var _c = _page.iGrid.MenuCell;

                cmd.ShowMember(_ss[1], _c.UniqueName, _c.Text, _c.Expression, mi.Caption);

                return;
            }

            if (_ss[0] == "createcalculatedmeasure")
            {
                var cmd = new CalculatedMemberDialog(_page);

                cmd.ShowMeasure("NULL", "", "Standard", "", mi.Caption);

                return;
            }

            if (_ss[0] == "editcalculatedmeasure")
            {
                var cmd = new CalculatedMemberDialog(_page);

                var _c = _page.iGrid.MenuCell;

                cmd.ShowMeasure(_ss[1], _c.Text, _c.Format, _c.Expression, mi.Caption);

                return;
            }

            if (_ss[0] == "showmfiltersettings")
            { 
                var emfd = new EditMeasureFilterDialog(_page);

                var _c = _page.iGrid.MenuCell;

                emfd.Show(_c.MemberData.Condition, _c.MemberData.FirstValue, _c.MemberData.SecondValue, _c.MemberData.IsAggregatesRestricted, _ss[1], _c.Text);

                return;
            }

            if (_ss[0] == "showfiltersettings")
            {
                ClientLevel level;
                _page.levels.TryGetValue(_ss[1], out level);

                // Segments 2 and 3 are parsed as enum names ignoring case, as in
                // showfiltersettings|level|type|condition.
                var filterType = (TOLAPFilterType)Enum.Parse(typeof(TOLAPFilterType), _ss[2], true);
                var fm = (TOLAPFilterCondition)Enum.Parse(typeof(TOLAPFilterCondition), _ss[3], true);

                var fi = level.Filter;
                // The level's current filter is reused only when its type matches; otherwise a new
                // filter of the requested type is made, and the condition is overwritten in either
                // case.
                if (fi == null || fi.FilterType != filterType) {
                    fi = new ClientLevelFilter();
                    fi.FilterType = filterType;
                }
                fi.Condition = fm; 

                var efd = new EditHierarchyFilterDialog(_page);

                efd.Show(fi, level.UniqueName, level.DisplayName);
                
                return;
            }

            throw new NotSupportedException("This action is not supported: " + _ss[0]);
        }

        public event EventHandler Click;

        public MenuItem(string text, string imgSource, OLAPControl page) : this(page)
        {
            Text = text;
            Image = imgSource;
        }

        public string Text 
        {
            get { return txt.Text; }
            set { txt.Text = value; }
        }

        bool fChecked;
        public bool Checked
        {
            get { return fChecked; }
            set 
            { 
                fChecked = value;
                // Unchecking applies the stored image again, because the setter skipped loading it
                // while the item was checked.
                if (!fChecked)
                    Image = fImage;
            }
        }

        string fImage;
        public string Image
        {
            get {
                // Never returns null, so callers get an empty string when no image is set.
                if (fImage != null)
                    return fImage;
                else
                    return string.Empty; 
            }
            set
            {
                // Null or empty clears the stored image and, when the item is unchecked, the
                // displayed one too.
                if (string.IsNullOrEmpty(value))
                {
                    fImage = null;
                    if (!Checked)
                        img.Source = null;
                    return;
                }

                if (!Checked)
                {
                    var bit = new BitmapImage();

                    // Keeps only the lower-cased file name and maps it to a PNG under ../images:
                    // icons/Foo.png.gif becomes foo.png, and Bar.GIF becomes bar.png.
                    string s = value.Substring(value.LastIndexOf("/") + 1).ToLower();
                    if (s.EndsWith(".png.gif"))
                        s = s.Replace(".gif", "");
                    if (s.EndsWith(".gif"))
                        s = s.Replace(".gif", ".png");

                    Uri imgUri = new Uri("../images/" + s, UriKind.Relative);

                    bit.UriSource = imgUri;
                    img.SetValue(System.Windows.Controls.Image.SourceProperty, bit);
                }

                // The value is stored even while the item is checked, so unchecking can show it
                // later.
                fImage = value;
            }
        }

        public MenuBox Owner
        {
            get
            {
                // Walks up the parent chain to the nearest MenuBox; returns null when the item
                // isn't inside one.
                for (FrameworkElement x = Parent as FrameworkElement; x != null;
                     x = x.Parent as FrameworkElement)
                    if (x is MenuBox)
                        return (MenuBox)x;
                return null;
            }
        }

        private void Item_MouseEnter(object sender, MouseEventArgs e)
        {
            // Selecting this item deselects and hides the previously selected sibling, including
            // that sibling's submenu.
            if (Owner != null)
                Owner.SetSelected(this);
        }

        private void Item_MouseLeave(object sender, MouseEventArgs e)
        {
            // While this item's submenu is open the highlight stays, so the pointer can move into
            // the submenu.
            if (!childrenBox.IsOpen)
                Owner.SetSelected(null);
        }

        System.Threading.Timer timer;

        internal void Hide()
        {
            VisualStateManager.GoToState(this, "Normal", true);
            // Restores the one-pixel right border that Show removes.
            bLeft.BorderThickness = new Thickness(0, 0, 1, 0);
            childrenBox.Hide();
        }

        internal void Show()
        {
            VisualStateManager.GoToState(this, "Selected", true);
            bLeft.BorderThickness = new Thickness(0);
            // The child box opens only after the item stays selected for 200 ms, and not again if
            // it is already open.
            if (Items.Count > 0 && !childrenBox.IsOpen)
            {
                timer = new System.Threading.Timer(OnTimer, this, 200, System.Threading.Timeout.Infinite);
            }
        }

        private static void OnTimer(Object state)
        {
            var mi = (MenuItem)state;
            mi.Dispatcher.BeginInvoke(() =>
            {
                var p = RadarExtensions.GetCoord(mi, null);
                var t = p.Y;
                var l = p.X;

                // Passes the item's left and right edges, each 2 pixels inside, at its top;
                // because they differ, DoPopup opens the submenu to the right of the item, or to
                // its left when there is no room.
                mi.childrenBox.DoPopup(new Point(l + 2, t), new Point(l + mi.ActualWidth - 2, t));
            });
        }

        internal void OnClick()
        {
            if (Click != null)
            {
                // Click handlers run before the whole context menu is hidden.
                Click(this, new EventArgs());
            }
            _page.contextMenu.Hide();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnClick();
            // Marked handled so the press doesn't bubble up to the overlay canvas.
            e.Handled = true;
        }

        /// <summary>
        /// This item's children are the entries of its child box.
        /// </summary>
        public UIElementCollection Items { get { return childrenBox.Items; } }
    }
}

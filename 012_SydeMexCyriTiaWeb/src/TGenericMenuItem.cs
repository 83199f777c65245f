namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// An item of a TGenericMenu: what choosing it does (ActionType) with which command
    /// (MenuItemValue, and ExtraCommand as a second argument), its caption, image, check mark,
    /// and its sub-items.
    /// </summary>
    public class TGenericMenuItem
    {
        public TGenericMenuActionType ActionType;
        public string Caption = string.Empty;
        public string ImageUrl = string.Empty;
        /// <summary>The command the client passes back (for example "valuesort|3|0").</summary>
        public string MenuItemValue = string.Empty;
        /// <summary>A second argument of the command; empty when there is none.</summary>
        public string ExtraCommand = string.Empty;
        /// <summary>The window a RedirectTo item opens its address in; empty for the same window.</summary>
        public string TargetPage = string.Empty;
        public bool IsChecked;
        public TGenericMenu ChildItems = new TGenericMenu();

        public TGenericMenuItem()
        {
        }

        /// <summary>An item that only holds sub-items.</summary>
        public TGenericMenuItem(string caption)
            : this(TGenericMenuActionType.Nothing, caption, string.Empty, string.Empty)
        {
        }

        public TGenericMenuItem(TGenericMenuActionType actionType, string caption, string imageUrl, string menuItemValue)
        {
            ActionType = actionType;
            Caption = caption;
            ImageUrl = imageUrl;
            MenuItemValue = menuItemValue;
        }

        /// <summary>An item shown with a check mark when isChecked is true.</summary>
        public TGenericMenuItem(TGenericMenuActionType actionType, string caption, bool isChecked, string menuItemValue)
            : this(actionType, caption, string.Empty, menuItemValue)
        {
            IsChecked = isChecked;
        }
    }
}

using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A context menu described apart from the control that shows it: the HTML grid turns it into
    /// its menu control (ConvertGenericMenu), the Silverlight client receives it as it is.
    /// </summary>
    public class TGenericMenu : List<TGenericMenuItem>
    {
        /// <summary>Adds a line between the items before and after it.</summary>
        public void AddSeparator()
        {
            Add(new TGenericMenuItem(TGenericMenuActionType.Separator, string.Empty, string.Empty, string.Empty));
        }
    }
}

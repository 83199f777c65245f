using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    public partial class TOLAPGrid
    {
        /// <summary>The text of an error the browser reported through the callback (ClientError).</summary>
        private string _callbackClientErrorString = string.Empty;

        /// <summary>The part of the page elements' IDs that tells this grid's elements apart.</summary>
        internal string UniqueTableID
        {
            get { return ClientID; }
        }

        /// <summary>The name of the grid's object in the page's script (CyriTiaGrid_SWF.js makes it).</summary>
        internal string ClientProxyID
        {
            get { return "CyriTiaGrid_" + ClientID; }
        }

        /// <summary>
        /// Runs a pivoting command of the pivot areas: "PIVOT|name|area|position" moves the hierarchy
        /// (or shows the measure) of that unique name to the area (ROWS, COLUMNS, PAGES, or TREE to
        /// take it off the axes) at the position. False when the argument is no pivoting command.
        /// </summary>
        internal bool HandlePivotCallback(string eventArgument, TPivotControl sender)
        {
            string[] parts = eventArgument.Split('|');
            if (parts.Length < 3 || parts[0] != "PIVOT")
                return false;
            int position = parts.Length > 3 ? Convert.ToInt32(parts[3]) : 999;
            TMeasure measure = Measures.Find(parts[1]);
            if (measure != null)
            {
                measure.Visible = parts[2] != "TREE";
            }
            else
            {
                THierarchy h = Dimensions.FindHierarchy(parts[1]);
                if (h == null)
                    return false;
                switch (parts[2])
                {
                    case "ROWS":
                        Pivoting(h, TLayoutArea.laRow, position, TLayoutArea.laNone);
                        break;
                    case "COLUMNS":
                        Pivoting(h, TLayoutArea.laColumn, position, TLayoutArea.laNone);
                        break;
                    case "PAGES":
                        Pivoting(h, TLayoutArea.laPage, position, TLayoutArea.laNone);
                        break;
                    default:
                        PivotingOut(h, null);
                        break;
                }
            }
            callbackData = CallbackData.PivotAndData;
            return true;
        }
    }
}

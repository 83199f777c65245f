/*
 * Carries event data for three events to their handlers. GetVerbArgs starts with an empty list
 * that handlers fill with WebPartVerb items. RenderCellEventArgs takes its text and tooltip from
 * the cell and lets a handler replace them or adjust the style it was given.
 * ShowContextMenuEventArgs hands the handler the Menu to show. Both cell classes pass the cell on
 * to the CellEventArgs base.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System;
using System.Security.Permissions;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The two demands require ASP.NET hosting permission at Minimal level from any subclass and
    /// from any direct caller, and the same pair is repeated on each class here.
    /// </summary>
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class GetVerbArgs : EventArgs
    {
        List<WebPartVerb> fList;

        public GetVerbArgs()
            : base()
        {
            fList = new List<WebPartVerb>();
        }

        /// <summary>
        /// There is no setter, so handlers add to or remove from the one list made in the
        /// constructor, and each handler sees the verbs added before it.
        /// </summary>
        public List<WebPartVerb> Verbs
        {
            get
            {
                return fList;
            }
        }
    }

    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class RenderCellEventArgs : CellEventArgs
    {
        string fText;
        string fDescription;
        internal TableItemStyle fStyle;

        public RenderCellEventArgs(ICell cell, TableItemStyle currentStyle)
            : base(cell)
        {
            // Text and tooltip start as the cell's value and description, so a handler that
            // changes nothing leaves them as they are.
            fText = cell.Value;
            fDescription = cell.Description;
            fStyle = currentStyle;
            // For a member cell whose member is set, a non-empty result from
            // ExtractAttributesAsTooltip(true) replaces the description. An empty or null result
            // keeps the description.
            if (cell is IMemberCell)
            {
                IMemberCell mc = (IMemberCell)cell;
                if (mc.Member != null)
                {
                    String attrs = mc.Member.ExtractAttributesAsTooltip(true);
                    if (!String.IsNullOrEmpty(attrs))
                        fDescription = attrs;
                }
            }
        }

        public String Text
        {
            get { return fText; }
            set { fText = value; }
        }

        public String Tooltip
        {
            get { return fDescription; }
            set { fDescription = value; }
        }

        /// <summary>
        /// Returns the style object passed to the constructor, not a copy, so a handler changes its
        /// properties rather than replacing it.
        /// </summary>
        public TableItemStyle CellStyle
        {
            get { return fStyle; }
        }
    }

    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class ShowContextMenuEventArgs : CellEventArgs
    {
        internal TableItemStyle fStyle;
        Menu fMenu;

        public ShowContextMenuEventArgs(ICell cell, Menu menu) : base(cell)
        {
            fMenu = menu;
        }

        public Menu ContextMenu
        {
            get { return fMenu; }
        }
    }
}

using System;
using System.Runtime;
using System.ComponentModel;

using System.Windows;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Security.Permissions;
using System.Runtime.CompilerServices;




namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// Event data class for the OLAP grid's <see cref="SydeMex.CyriTia.Web.TCustomOLAPGrid.OnRenderCell"/> event
  /// </summary>
  [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  public class RenderCellEventArgs : CellEventArgs
  {
    string fText;
    string fDescription;
    internal TableItemStyle fStyle;

    /// <summary>
    /// Constructor of the class
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RenderCellEventArgs(ICell cell, TableItemStyle currentStyle) : base(cell)
    {
      // Text starts as the cell's value. A handler may overwrite it before the cell is drawn.
      fText = cell.Value;
      fDescription = cell.Description;
      // The style object passed in is kept, not copied. Changes a handler makes through CellStyle
      // therefore apply to the style used to render the cell.
      fStyle = currentStyle;

      // For member cells, the member's attribute tooltip replaces the cell description. This
      // happens only when the member exists and the tooltip text is non-empty. Otherwise
      // Description is kept.
      if (cell is IMemberCell)
      {
        var ec = (IMemberCell)cell;
        if (ec.Member != null)
        {
          string ss = ec.Member.ExtractAttributesAsTooltip(true);
          if (!String.IsNullOrEmpty(ss))
          {
            fDescription = ss;
          }
        }
      }
    }
    /// <summary>
    /// Contains the rendered cell text.
    /// </summary>
    public string Text
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.fText; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.fText = value; }
    }

    /// <summary>
    /// The text of the tootip. Same as Cell.Description is default.
    /// </summary>
    public string Tooltip
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.fDescription; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.fDescription = value; }
    }

    /// <summary>
    /// Contains the style which will be used to render the cell.
    /// </summary>
    public TableItemStyle CellStyle
    {
      // There is no setter, so handlers adjust the existing style's properties instead of
      // replacing it.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fStyle; }
    }
  }
}

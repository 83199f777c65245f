using System.Runtime;

using System.Windows;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Security.Permissions;
using System.Runtime.CompilerServices;



namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// Event data class for the <see cref="SydeMex.CyriTia.Web.TCustomOLAPGrid.OnShowCellContextMenu"/> event
  /// </summary>
  [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  public class ShowContextMenuEventArgs : CellEventArgs
  {
    private ContextMenu fMenu;
    private IDescriptionable fCubeItem;

    /// <summary>
    /// Constructor of the class
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShowContextMenuEventArgs(ICell cell, IDescriptionable cubeItem, ContextMenu menu)
      : base(cell)
    {
      // Both the cube item and the menu are fixed at construction. Neither has a public setter.
      fMenu = menu; CubeItem = cubeItem;
    }

    /// <summary>
    /// The CubeItem that the context menu shown for.
    /// </summary>
    public IDescriptionable CubeItem { [MethodImpl(MethodImplOptions.NoInlining)] get { return fCubeItem; } [MethodImpl(MethodImplOptions.NoInlining)] private set { fCubeItem = value; } }

    /// <summary>
    /// The default context menu.
    /// </summary>
    public ContextMenu ContextMenu
    {
      // Read-only: the menu given to the constructor cannot be swapped for another through these
      // event args.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fMenu; }
    }
  }
}

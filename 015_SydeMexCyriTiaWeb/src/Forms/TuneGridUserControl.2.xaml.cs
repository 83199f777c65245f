using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SydeMex.CyriTia.Web.Design;
using System.Windows.Interop;
using System.Windows.Forms.Integration;


namespace SydeMex.CyriTia.Web.Forms
{
  public partial class TuneGridUserControl : UserControl
  {
    /// <summary>
    /// Dictionary to keep Gridcontrols with their properties of visible.
    /// </summary>
    public static Dictionary<string, Boolean> GridControlsProperties
    {
      // Each read builds a fresh dictionary, so changes made by a caller never persist and every
      // entry starts false.
      get
      {
        Dictionary<string, Boolean> d = new Dictionary<string, Boolean>();
        d.Add("DataCell",false);
        d.Add("MemberCell", false);
        d.Add("LevelCell", false);
        d.Add("TotalDataCell", false);
        d.Add("TotalMemberCell", false);

        d.Add("DraggablePanel", false);
        d.Add("DraggablePanelContent", false);
        return d;
      }
    }

    private List<System.Windows.Controls.UserControl> gridControlsCollection;
    /// <summary>
    /// List to keep Gridcontrols whose will be used for calling their change functions.
    /// </summary>
    public List<System.Windows.Controls.UserControl> GridControlsCollection
    {
      get { return gridControlsCollection; }
      set { gridControlsCollection = value; }
    }

    /// <summary>
    /// Constructor of TuneGridUserControl class.
    /// </summary>
    public TuneGridUserControl()
    {
      // Created before InitializeComponent so the list is never null, even if loading the markup
      // raises events.
      gridControlsCollection = new List<System.Windows.Controls.UserControl>();
      InitializeComponent();
      
      // The named children exist only after InitializeComponent, so these title and content
      // assignments must follow it.
      rowArea.tbTitle.Text = "Drop Row Fields";
      rowAreaPivotPanel.tbContent.Text = "";
      valueArea.tbTitle.Text = "Drop Value Fields";
      valueAreaPivotPanel.tbContent.Text = "";
      quickFilter.tbTitle.Text = "Quick Filter";
      filterArea.tbTitle.Text = "Calculated Value";
      element.tbContent.Text = "";
      filterDesc.tbContent.Text = "";
      actions.tbContent.Text = "";
      cubeStructure.tbTitle.Text = "Cube Structure";
      date.tbContent.Text = "";
      columnArea.tbTitle.Text = "Drop Columns Fields";
     
    }

    public void LoadTuneControls(RiaOLAPGrid FGrid)
    {
      // Fills the list only once; later calls keep the controls built from the first grid passed,
      // even if a different grid is given.
      if (gridControlsCollection.Count == 0)
      {
        // Each tune control takes the settings group it edits, and the panel controls share one
        // settings object, as do the filter grid controls.
        gridControlsCollection.Add(new rsDataCell(FGrid.GridSettings));
        gridControlsCollection.Add(new rsMemberCell(FGrid.GridSettings));
        gridControlsCollection.Add(new rsLevelCell(FGrid.GridSettings));
        gridControlsCollection.Add(new rsTotalDataCell(FGrid.GridSettings));
        gridControlsCollection.Add(new rsTotalMemberCell(FGrid.GridSettings));
        gridControlsCollection.Add(new rsDraggablePanel(FGrid.PanelSettings));
        gridControlsCollection.Add(new rsDraggablePanelContent(FGrid.PanelSettings));
        gridControlsCollection.Add(new rsFilterGrid(FGrid.FilterGridSettings));
        gridControlsCollection.Add(new rsFilterGridCell(FGrid.FilterGridSettings));
        gridControlsCollection.Add(new rsFindPanel(FGrid.CubeStructureTreeSettings));
        gridControlsCollection.Add(new rsPivotPanel(FGrid.PivotPanelSettings));
        gridControlsCollection.Add(new rsToolBox(FGrid.ToolboxSettings));
      }
      
    }

    /// <summary>
    /// Gets the reference of this TuneGridUserControl from whichever child control of it.
    /// </summary>
    /// <param name="sender">Controls from where to call.</param>
    /// <returns>TuneGridUserControl reference of passed control.</returns>
    public static TuneGridUserControl GetTuneGridReference(object sender)
    {
      // The sender must be a FrameworkElement nested at least two levels inside the control, or
      // the cast or the walk fails.
      FrameworkElement mm = (FrameworkElement)sender;

      bool isTunegridFound = false;
      // Walks up the logical tree and stops once the grandparent of the current element is the
      // tune control. If no ancestor matches, Parent eventually becomes null and the loop throws
      // instead of returning null.
      while (!isTunegridFound)
      {
        mm = (FrameworkElement)mm.Parent;
        if (mm.Parent is TuneGridUserControl)
        {
          isTunegridFound = true;
          break;
        }
      }
      return (TuneGridUserControl)mm.Parent;
    }

    /// <summary>
    /// Gets the reference of this Windows Form container where this User Control is being kept,
    /// from whichever child control of it.
    /// </summary>
    /// <param name="sender">Controls from where to call.</param>
    /// <returns>Reference of Windows Form container where TuneGridUserControl is kept.</returns>
    public static rsGridVisualStyle GetParentForm(object sender)
    {
      // Stays null when the control is not yet shown in a window, because then it has no
      // HwndSource.
      rsGridVisualStyle visualStyleGrid = null;
      // First access the parent hwnd
      var parentHwnd =
                  (PresentationSource.FromVisual(TuneGridUserControl.GetTuneGridReference(sender))
                      as HwndSource);

      if (parentHwnd != null)
      {
        // Get the child handle (our WinForms control)
        var childHandle = System.Windows.Forms.Control.FromChildHandle(parentHwnd.Handle);

        // Convert it to a WinForms element host
        // Element host are WinForms containers that can
        // encapsulate WPF control
        var host = childHandle as ElementHost;
        // the host is the windows from you need to host your control in
        visualStyleGrid = (rsGridVisualStyle)host.FindForm();


      }
      return visualStyleGrid;
      
    }

    /// <summary>
    /// Same lookup as GetParentForm, but it starts from this instance instead of walking up from a
    /// child.
    /// </summary>
    private rsGridVisualStyle GetParentFormFromThis()
    {
      rsGridVisualStyle visualStyleGrid = null;
      // First access the parent hwnd
      var parentHwnd =
                  (PresentationSource.FromVisual(this)
                      as HwndSource);

      if (parentHwnd != null)
      {
        // Get the child handle (our WinForms control)
        var childHandle = System.Windows.Forms.Control.FromChildHandle(parentHwnd.Handle);

        // Convert it to a WinForms element host
        // Element host are WinForms containers that can
        // encapsulate WPF control
        var host = childHandle as ElementHost;
        // the host is the windows from you need to host your control in
        visualStyleGrid = (rsGridVisualStyle)host.FindForm();


      }
      return visualStyleGrid;

    }

    private void rsContentGrid_Loaded(object sender, RoutedEventArgs e)
    {
      
    }

    private void contentGrid_MouseDown(object sender, MouseButtonEventArgs e)
    {

    }

    private void contentGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
    }


  }
}

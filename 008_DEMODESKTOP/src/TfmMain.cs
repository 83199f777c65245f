/*
 * Sets up the demo's main form on top of DEMO.TfmMain and uses the OLAPCube from the designer code
 * as the form's engine. The constructor hooks grid events and then defers to base overrides for
 * sample reports, example lists and dock state. The dock layout is restored from DockPanel.config
 * beside the executable on load and written back on closing. The cube's Northwind tables are
 * registered lazily: ActivateOLAPCube calls FillNorthwind, which adds each table with its
 * adapter's command once, before the cube is switched on.
 */
namespace DEMO.DESKTOP
{
  using System;
  using System.IO;
  using System.Data.SqlClient;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Xml;
  using SydeMex.WinForms;
  using SydeMex.Common;
  using SydeMex.WinForms.Desktop;
  using SydeMex.WinForms.Docking;
  using SydeMex.CommonChart;
  using SydeMex.WinForms.GridChart;
  using SydeMex.WinForms.Grid;
  using System.Drawing.Imaging;

  public partial class TfmMain : DEMO.TfmMain
  {
    /// <summary>
    /// Set by FillNorthwind so the eight tables are registered with the cube at most once per form
    /// instance.
    /// </summary>
    private bool NorthwindFilled;

    public TfmMain()
    {
      // Designer setup runs first so OLAPCube, northwind and their event handlers exist before
      // anything below refers to them.
      this.InitializeComponent();
      
      this.SuspendInit();

      // ActivateOLAPCube subscribes this handler again, but the handler checks for an existing
      // show mode, so running twice adds nothing twice.
      Grid.OnInitMeasures += new EventHandler(Grid_OnInitMeasures);
      Grid.OnPaintDraggingCell += new TEventPaintDraggingCell(Grid_OnPaintDraggingCell);

      // GridChart can be null here; only when it exists is its export unit set to dots.
      if (GridChart != null)
      {
        this.GridChart.OLAPExport.Options.Unit = TMeasureUnits.muDot;
      }
    }

    protected override void Initialize()
    {
      base.Initialize();
      
      // The layout named "DashDockStateDesktop" is read from the DEMO.DESKTOP.RESOURCES resource
      // set of this assembly, after base initialization has run.
      System.Resources.ResourceManager lRm = new System.Resources.ResourceManager("DEMO.DESKTOP.RESOURCES", System.Reflection.Assembly.GetExecutingAssembly());
      this.DashDockPanel.LoadDockState("DashDockStateDesktop", lRm); 
    }

    /// <summary>
    /// Draws drag feedback: the source cell is greyed, the target gets a blue-to-transparent
    /// gradient, and an arrow runs from the source centre to an edge of the target.
    /// </summary>
    void Grid_OnPaintDraggingCell(object Sender, TEventPaintDraggingCellArgs e)
    {
      Rectangle R = e.RectTarget;
      Point p1 = new Point(R.X, R.Top);
      Point p2 = new Point(R.X, R.Bottom);
      // A target starting at or past the fixed columns (e.g. StartColumn 3 with FixedColumns 2)
      // counts as vertical, so the gradient runs along the top edge, left to right; otherwise it
      // runs down the left edge.
      bool vert = e.CellTarget.StartColumn >= e.CellTarget.CellSet.FixedColumns;
      if (vert)
        p2 = new Point(R.Right, R.Top);

      Color c1 = Color.Transparent;
      Color c2 = Color.FromArgb(150, Color.Blue);
      LinearGradientBrush g = null;

      // The arrow starts at the source centre and by default ends at the middle of the target's
      // left edge (vertical) or top edge (horizontal).
      Point psource = new Point(e.RectSource.X + e.RectSource.Width/2, e.RectSource.Y + e.RectSource.Height/2);
      Point ptarget = new Point(e.RectTarget.X, e.RectTarget.Y);
      if (vert)
        ptarget.Offset(0, e.RectTarget.Height / 2);
      else
        ptarget.Offset(e.RectTarget.Width / 2, 0);

      e.Canvas.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.Gray)), e.RectSource);

      // When dropping into a group, the arrow tip moves to the opposite edge, and the swapped
      // colours make the gradient transparent at p1 and blue at p2, so the strong colour sits
      // where the arrow ends.
      if (e.DragCellType == TDragCellType.dcToGroup)
      {
        if (vert)
          ptarget.Offset(e.RectTarget.Width, 0);
        else
          ptarget.Offset(0, e.RectTarget.Height);

        Color temp = c1;
        c1 = c2;
        c2 = temp;
        g = new LinearGradientBrush(p1, p2, c2, c1);
        e.Canvas.FillRectangle(g, R);
        g.Dispose();
      }
      else
      {
        g = new LinearGradientBrush(p1, p2, c2, c1);
        e.Canvas.FillRectangle(g, R);
        g.Dispose();
      }

      // A 6-pixel, mostly opaque pen with a round anchor at the source and an arrowhead at the
      // target.
      Pen p = new Pen(Color.FromArgb(220, Color.Blue), 6);
      p.StartCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
      p.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
      e.Canvas.DrawLine(p, psource, ptarget);
     }

    void Grid_OnInitMeasures(object sender, EventArgs e)
    {
      // Adds the "Rank by row" show mode to the Sales measure once; if there is no measure named
      // Sales, nothing changes.
      var m = Grid.Measures.FindByDisplayName("Sales");
      if (m != null && m.ShowModes.Find("Rank by row") == null)
        m.ShowModes.Add("Rank by row");
    }

    protected override TCyriTia GetCyriTia()
    {
      return OLAPCube;
    }

    protected override void InitSampleReports()
    {
      _SampleReportsGrid = new DEMO.DESKTOP.TExampleSampleReportsGrid(this);
      _SampleReportsChart = new DEMO.DESKTOP.TExampleSampleReportsChart(this);
    }

    protected override void InitListExamples()
    {
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleSimpleSales(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleMeasureModes(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleChangeSortOrder(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleGroupMembers(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleCalculatedMembers(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleReplaceCellsContent(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleEmbeddingImagesIntoCells(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExamplePaintingWithinCells(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleCustomizingContextMenu(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleConditionalFormatting(this));
      _ExamplesGrid.Add(new DEMO.DESKTOP.TExampleDrillthrough(this));

      _ExamplesChart.Add(new TExampleSimpleSalesChart(this));
      _ExamplesChart.Add(new TExampleCrossSalesChart(this));
      _ExamplesChart.Add(new TExampleSalesByCategories(this));
      _ExamplesChart.Add(new TExampleCompareSalesQuantity(this));
      _ExamplesChart.Add(new TExampleShapes(this));
      _ExamplesChart.Add(new TExampleDensityOfDistribution(this));
    }

    /// <summary>
    /// Returns the text from index up to the next ':' and moves index just past it; for "a:bc" from
    /// 0 it returns "a" with index 2, then "bc" with index 4. With no colon left it returns the
    /// rest and sets index to the string length.
    /// </summary>
    private string ExtractIDPart(string s, ref int index)
    {
      int begin = index;
      int end = s.IndexOf(':', index);
      if (end >= 0)
      {
        index = end + 1;
        return s.Substring(begin, end - begin);
      }
      
      index = s.Length;
      return s.Substring(begin);
    }

    private void ReportsTree_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    /// <summary>
    /// Looks for ShortName relative to the executable's folder by switching the current directory
    /// there and back. Later checks override earlier ones, so the executable folder wins, then
    /// three levels up, then two. If no candidate exists, the name comes back unchanged.
    /// </summary>
    string ShortToFullPath(string ShortName)
    {
      FileInfo fi = new FileInfo(Application.ExecutablePath);
      string OldD = Environment.CurrentDirectory;
      Environment.CurrentDirectory = fi.Directory.FullName;

      FileInfo exists2 = new FileInfo(@"..\..\" + ShortName);
      FileInfo exists3 = new FileInfo(@"..\..\..\" + ShortName);
      FileInfo exists1 = new FileInfo(ShortName);
      if (exists2.Exists) ShortName = exists2.FullName;
      if (exists3.Exists) ShortName = exists3.FullName;
      if (exists1.Exists) ShortName = exists1.FullName;
      
      Environment.CurrentDirectory = OldD;
      return ShortName;
    }
    /// <summary>
    /// Default extension and filter for save-file dialogs; the Dock pair below is used by the
    /// layout open and save dialogs.
    /// </summary>
    string defExt = ".sav";
    string defFilter = "Save Files(*.sav)|*.sav|All files (*.*)|*.*";
    string DockdefExt = ".xml";
    string DockdefFilter = "Xml files(*.xml)|*.xml|All files (*.*)|*.*";
    private void tsbSave_Click(object sender, EventArgs e)
    {
    }

    private void tsbOpen_Click(object sender, EventArgs e)
    {
    }

    private void LoadTo(TrsPivotView AView)
    {
    }

    private void tmCubeStruct_Click(object sender, EventArgs e)
    {
      // Resets the grid's docking to allow all areas.
      Grid.LoadDockState(TDockState.AllArea);
    }
    
    private void tmPivot_Click(object sender, EventArgs e)
    {
    }

    private void tmData_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Declares a key index named "Category" on CategoryName for the Categories table, as the
    /// designer-file handler does.
    /// </summary>
    private void OLAPCube_OnDefineIndex(object Sender, TDefineIndexArgs e)
    {
      if (e.ThisTable("Categories"))
      {
        e.Indexes.AddKeyColumns("Category", "CategoryName");
      }
    }

    private void OLAPCube_AfterReadDatabase(object Sender, TAfterReadDatabaseArgs e)
    {
    }

    private void OpenDock_Click(object sender, EventArgs e)
    {
      OpenFileDialog od = new OpenFileDialog();
      od.DefaultExt = DockdefExt;
      od.Filter = DockdefFilter;
      od.Title = "Input file name to open";
      // Cancelling the dialog leaves the current layout untouched.
      if (od.ShowDialog() != DialogResult.OK) return;
      Grid.LoadDockFrom(od.FileName);
    }

    private void SaveDock_Click(object sender, EventArgs e)
    {
      SaveFileDialog sd = new SaveFileDialog();
      sd.DefaultExt = DockdefExt;
      sd.Filter = DockdefFilter;
      sd.Title = "Input name file to save";
      if (sd.ShowDialog() != DialogResult.OK) return;
      Grid.SaveAsXml(sd.FileName);
    }

    private void tsmLockDock_Click(object sender, EventArgs e)
    {
      // Each click flips whether the end user may rearrange docked panels.
      Grid.AllowEndUserDocking = !Grid.AllowEndUserDocking;
    }

    private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // In the designer there is no running layout to persist, so nothing is written.
      if (DesignMode)
        return;

      // Same path that frmMain_Load reads, so the layout at closing is restored on the next start.
      string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
      Grid.SaveAsXml(file);
    }

    private void frmMain_Load(object sender, EventArgs e)
    {
      if (DesignMode)
        return;

      // A saved layout takes precedence; only without the file does the grid fall back to all dock
      // areas.
      string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
      if(File.Exists(file))
      {
        Grid.LoadDockFrom(file);
        return;
      }

      Grid.DockState = TDockState.AllArea;
    }

    internal void ActivateOLAPCube()
    {
      // Nothing happens if the cube is already active; otherwise the tables and the measure hook
      // are set up before Active is set to true.
      if(!OLAPCube.Active)
      {
        FillNorthwind();

        Grid.OnInitMeasures += new EventHandler(Grid_OnInitMeasures);

        OLAPCube.Active = true;
      }
    }

    private void FillNorthwind()
    {
      if (NorthwindFilled)
        return;

      // The flag is set before the tables are added, so a later call returns at once even if this
      // one stopped partway.
      NorthwindFilled = true;

      DEMO.DESKTOP.NorthwindTableAdapters.Order_DetailsTableAdapter OrderDetailsTA = new DEMO.DESKTOP.NorthwindTableAdapters.Order_DetailsTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.CustomersTableAdapter CustomersTA = new DEMO.DESKTOP.NorthwindTableAdapters.CustomersTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.ProductsTableAdapter ProductsTA = new DEMO.DESKTOP.NorthwindTableAdapters.ProductsTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.EmployeesTableAdapter EmployeesTA = new DEMO.DESKTOP.NorthwindTableAdapters.EmployeesTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.OrdersTableAdapter OrdersTA = new DEMO.DESKTOP.NorthwindTableAdapters.OrdersTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.ShippersTableAdapter ShippersTA = new DEMO.DESKTOP.NorthwindTableAdapters.ShippersTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.SuppliersTableAdapter SuppliersTA = new DEMO.DESKTOP.NorthwindTableAdapters.SuppliersTableAdapter();
      DEMO.DESKTOP.NorthwindTableAdapters.CategoriesTableAdapter CategoriesTA = new DEMO.DESKTOP.NorthwindTableAdapters.CategoriesTableAdapter();
      // Each Northwind table is paired with the DbCommand of its own table adapter, eight pairs in
      // all, matching the adapters listed in the cube's designer setup.
      this.OLAPCube.AddDataTable(this.northwind.Order_Details, OrderDetailsTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Customers, CustomersTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Products, ProductsTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Employees, EmployeesTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Orders, OrdersTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Shippers, ShippersTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Suppliers, SuppliersTA.DbCommand);
      this.OLAPCube.AddDataTable(this.northwind.Categories, CategoriesTA.DbCommand);
    }
  }
}

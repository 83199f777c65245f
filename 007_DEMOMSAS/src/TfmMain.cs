/*
 * Builds the main demo form on an MSAS cube. The constructor locates a local cube file, points the
 * designer-created tmdCube1 at it and activates it. GetCyriTia returns a new TMDCube carrying the
 * same settings, which MDCube later reads back from the grid. The other overrides fill the example
 * lists, add a browsing node and restore the dock layout. ExecMDX runs a user-typed MDX query on
 * the grid.
 */
using System;
using System.Collections.Generic;
namespace DEMO.MSAS {
/// <summary>
/// Simple class demonstating SydeMex GridChartLibrary demo application
/// </summary>
  public partial class TfmMain : DEMO.TfmMain
  {
    internal int fPopupRow = -1;
    internal int fPopupCol = -1;

    protected override SydeMex.WinForms.TCyriTia GetCyriTia()
    {
      // Initializer setters run in the written order, so Active is assigned only after the
      // connection string and cube name are copied from tmdCube1.
      return new SydeMex.WinForms.MSAS.TMDCube
      {
        ConnectionString = this.tmdCube1.ConnectionString,
        CubeName = this.tmdCube1.CubeName,
        Active = this.tmdCube1.Active,
      };
    }

    public SydeMex.WinForms.MSAS.TMDCube MDCube
    {
      get
      {
        // The cast holds only while Grid.Cube is the TMDCube that GetCyriTia creates.
        return (SydeMex.WinForms.MSAS.TMDCube)this.Grid.Cube;
      }
    }

    protected override void InitExamplesFrom
    (
      IEnumerable<TExample> AList,        // Examples
      System.Windows.Forms.TreeNodeCollection ANodes,          // Nodes collection 
      TExample BrowsingCube,
      TExample UsefulTips,
      TExample SampleReports
    )
    {
      base.InitExamplesFrom(AList, ANodes, BrowsingCube, UsefulTips, SampleReports);
      System.Windows.Forms.TreeNode 
        Node = new System.Windows.Forms.TreeNode(BrowsingCube.DisplayName, 5, 5);
      Node.Tag = BrowsingCube;
      ANodes.Add(Node);
    }

    protected override void Initialize()
    {              
      base.Initialize();
      System.Resources.ResourceManager Res =
        new System.Resources.ResourceManager("DEMO.MSAS.Properties.RESOURCES", System.Reflection.Assembly.GetExecutingAssembly());
      // The dock layout is read from the "DashDockStateMSAS" resource in the assembly's
      // DEMO.MSAS.Properties.RESOURCES set.
      this.DashDockPanel.LoadDockState("DashDockStateMSAS", Res);
    }

    protected override void InitExampleBrowse()
    {
      _BrowseChart = new TExampleBrowsingCube<SydeMex.WinForms.GridChart.TOLAPChart>(this);
      _BrowseGrid = new TExampleBrowsingCube<SydeMex.WinForms.Grid.TOLAPGrid>(this);
    }

    protected override void InitSampleReports()
    {
      _SampleReportsGrid = new TExampleSampleReportsGrid(this);
      _SampleReportsChart = new TExampleSampleReportsChart(this);
    }

    protected override void InitListExamples()
    {
      _ExamplesChart.Add(new TExampleMountlySales(this));
      _ExamplesChart.Add(new TExampleCrossSales(this));
      _ExamplesChart.Add(new TExamplesSalesCount(this));
      _ExamplesChart.Add(new TExampleTimeIntelligence(this));
      _ExamplesChart.Add(new TExampleSalesCountNet(this));
      _ExamplesChart.Add(new TExampleShapes(this));
      _ExamplesChart.Add(new TExamplesFrequencyAnalysis(this));

      //Grid Examples
      _ExamplesGrid.Add(new TExampleFixedSales(this));
      _ExamplesGrid.Add(new TExampleMeasureModes(this));
      _ExamplesGrid.Add(new TExampleSortingOrder(this));
      _ExamplesGrid.Add(new TExampleGrouping(this));
      _ExamplesGrid.Add(new TExampleCalculatedMembers(this));
      _ExamplesGrid.Add(new TExampleShowPictures(this));
      _ExamplesGrid.Add(new TExampleReplacingCellContent(this));
      _ExamplesGrid.Add(new TExamplePaintCell(this));
      _ExamplesGrid.Add(new TExampleEditing(this));
      _ExamplesGrid.Add(new TExampleAddingItems(this));
      _ExamplesGrid.Add(new TExampleMindSelection(this));
    }

    private string ShortToFullPath(string ShortName)
    {
      System.IO.FileInfo Info = 
        new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
      string OldPath = System.Environment.CurrentDirectory;
      // FileInfo resolves a relative path against the current directory when it is created, so the
      // directory is switched to the executable's folder first and restored afterwards. Later
      // checks overwrite earlier ones, so a file beside the executable wins, then one three levels
      // up, then one two levels up. If none exists, the short name comes back unchanged.
      System.Environment.CurrentDirectory = Info.Directory.FullName;
      System.IO.FileInfo f1 = new System.IO.FileInfo(System.IO.Path.Combine("..", "..", ShortName));
      System.IO.FileInfo f2 = new System.IO.FileInfo(System.IO.Path.Combine("..", "..", "..", ShortName));
      System.IO.FileInfo f3 = new System.IO.FileInfo(ShortName);
      if (f1.Exists)
      {
        ShortName = f1.FullName;
      }
      if (f2.Exists)
      {
        ShortName = f2.FullName;
      }
      if (f3.Exists)
      {
        ShortName = f3.FullName;
      }
      System.Environment.CurrentDirectory = OldPath;
      return ShortName;
    }
        
    /// <summary>
    /// Create instance of TfmMain class
    /// </summary>
    public TfmMain()
    {
      InitializeComponent();

      // The MSOLAP provider is pointed at the cube file found by ShortToFullPath. The cube name
      // and connection string are set before Active is turned on.
      this.__ConnectionString = "Provider=MSOLAP;Initial Catalog=Warehouse and Sales;Data Source=" + ShortToFullPath("WarehouseAndSales.cub") + ";";
      this.tmdCube1.CubeName = "Warehouse And Sales";
      this.tmdCube1.ConnectionString = this.__ConnectionString;
      this.tmdCube1.Active = true;

      this.SuspendInit();
    }

    #region Example 1

    // Example to demonstrate results of quering by MDX

    private string savedMDX = "";

    private void ExecMDX(object sender, EventArgs e)
    {

      // The first call builds a default query on the cube's first measure. For example,
      // [Measures].[Warehouse Sales] in cube Warehouse And Sales gives SELECT
      // {[Measures].[Warehouse Sales]} ON COLUMNS FROM [Warehouse And Sales]. Only an OK result
      // replaces savedMDX, so a cancel keeps the last accepted query for the next call.
      if (this.savedMDX == "")
        this.savedMDX = "SELECT {" + this.MDCube.ActiveCube.Measures[0].UniqueName +
          "} ON COLUMNS FROM [" + this.MDCube.CubeName + "]";
      fmInputMDX inputDlg = new fmInputMDX();
      inputDlg.MDX = this.savedMDX;
      if (inputDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        this.savedMDX = inputDlg.MDX;
        this.MDCube.ShowMDXQuery(this.Grid, this.savedMDX);
      }
    }
    #endregion
  }
}

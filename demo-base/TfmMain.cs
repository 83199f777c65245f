using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;

namespace DEMO
{
  /// <summary>
  /// The main form both demos derive from (DEMO.MSAS.TfmMain, DEMO.DESKTOP.TfmMain): a tree of
  /// examples, a pane with the selected example's description (html\*.htm beside the exe), and a
  /// dock panel holding one grid (table mode) and one chart over the cube the demo gives
  /// (GetCyriTia). Selecting an example closes the previous one, shows its control, runs its Init
  /// and puts its helper button on tsHelper.
  /// </summary>
  public class TfmMain : Form
  {
    public ImageList IL2;
    public TDashDockPanel DashDockPanel;
    public TOLAPGrid Grid;
    public TOLAPChart GridChart;
    public ToolStrip tsHelper;
    public ToolStripButton btnHelper;
    protected TreeView tvExamples;
    protected TextBox tbDescription;

    protected List<TExample> _ExamplesGrid = new List<TExample>();
    protected List<TExample> _ExamplesChart = new List<TExample>();
    protected TExample _BrowseGrid, _BrowseChart;
    protected TExample _SampleReportsGrid, _SampleReportsChart;

    private TDashDockPanel.OLAPControlSite fGridSite, fChartSite;
    private bool fInitSuspended;
    private TExample fCurrent;

    public TfmMain()
    {
      IL2 = new ImageList();
      tsHelper = new ToolStrip();
      tsHelper.Dock = DockStyle.Top;
      tvExamples = new TreeView();
      tvExamples.Dock = DockStyle.Fill;
      tvExamples.ImageList = IL2;
      tvExamples.HideSelection = false;
      tvExamples.AfterSelect += tvExamples_AfterSelect;
      tbDescription = new TextBox();
      tbDescription.Multiline = true;
      tbDescription.ReadOnly = true;
      tbDescription.WordWrap = true;
      tbDescription.Dock = DockStyle.Bottom;
      tbDescription.Height = 140;
      Grid = new TOLAPGrid();
      Grid.Name = "Grid";
      GridChart = new TOLAPChart();
      GridChart.Name = "GridChart";
      DashDockPanel = new TDashDockPanel();
      DashDockPanel.Dock = DockStyle.Fill;

      SplitContainer split = new SplitContainer { Size = new System.Drawing.Size(1000, 600) };
      split.SplitterDistance = 240;
      split.FixedPanel = FixedPanel.Panel1;
      split.Dock = DockStyle.Fill;
      split.Panel1.Controls.Add(tvExamples);
      split.Panel1.Controls.Add(tbDescription);
      split.Panel2.Controls.Add(DashDockPanel);
      Controls.Add(split);
      Controls.Add(tsHelper);

      fGridSite = new TDashDockPanel.OLAPControlSite { Panel = DashDockPanel, Control = Grid };
      fChartSite = new TDashDockPanel.OLAPControlSite { Panel = DashDockPanel, Control = GridChart };
    }

    /// <summary>The grid and the chart live in the dock panel's hosts, not among the form's controls: they go with the form.</summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        Grid.Dispose();
        GridChart.Dispose();
      }
    }

    /// <summary>The grid in table mode (the same control as Grid).</summary>
    public TOLAPGrid GridTable
    {
      get { return Grid; }
    }

    /// <summary>The form's control of the type an example works on.</summary>
    internal TOLAPControlGeneral ControlOf(Type AType)
    {
      if (AType.IsInstanceOfType(Grid)) return Grid;
      if (AType.IsInstanceOfType(GridChart)) return GridChart;
      return null;
    }

    /// <summary>The cube the controls show; each call may give a new one.</summary>
    protected virtual TCyriTia GetCyriTia()
    {
      return null;
    }

    /// <summary>Initialize runs when the form loads, after the derived form's constructor.</summary>
    protected void SuspendInit()
    {
      fInitSuspended = true;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!fInitSuspended) return;
      fInitSuspended = false;
      Initialize();
      if (tvExamples.Nodes.Count > 0 && tvExamples.Nodes[0].Nodes.Count > 0)
        tvExamples.SelectedNode = tvExamples.Nodes[0].Nodes[0];
    }

    /// <summary>Binds the controls to the cube, makes the examples and lists them in the tree.</summary>
    protected virtual void Initialize()
    {
      Grid.Cube = GetCyriTia();
      GridChart.Cube = GetCyriTia();
      InitExampleBrowse();
      InitSampleReports();
      InitListExamples();

      tvExamples.BeginUpdate();
      TreeNode gridNode = new TreeNode("Grid examples", 0, 0);
      TreeNode chartNode = new TreeNode("Chart examples", 1, 1);
      tvExamples.Nodes.Add(gridNode);
      tvExamples.Nodes.Add(chartNode);
      InitExamplesFrom(_ExamplesGrid, gridNode.Nodes, _BrowseGrid, null, _SampleReportsGrid);
      InitExamplesFrom(_ExamplesChart, chartNode.Nodes, _BrowseChart, null, _SampleReportsChart);
      tvExamples.ExpandAll();
      tvExamples.EndUpdate();
    }

    /// <summary>
    /// Lists the examples, then the sample reports and the tips (when there are any) under ANodes;
    /// the MSAS demo adds its cube browser after them.
    /// </summary>
    protected virtual void InitExamplesFrom(IEnumerable<TExample> AList, TreeNodeCollection ANodes,
      TExample BrowsingCube, TExample UsefulTips, TExample SampleReports)
    {
      foreach (TExample example in AList)
        ANodes.Add(new TreeNode(example.DisplayName, 4, 4) { Tag = example });
      if (SampleReports != null)
        ANodes.Add(new TreeNode(SampleReports.DisplayName, 2, 2) { Tag = SampleReports });
      if (UsefulTips != null)
        ANodes.Add(new TreeNode(UsefulTips.DisplayName, 3, 3) { Tag = UsefulTips });
    }

    protected virtual void InitExampleBrowse()
    {
    }

    protected virtual void InitSampleReports()
    {
    }

    protected virtual void InitListExamples()
    {
    }

    private void tvExamples_AfterSelect(object sender, TreeViewEventArgs e)
    {
      TExample example = e.Node.Tag as TExample;
      if (example != null && example != fCurrent)
        RunExample(example);
    }

    /// <summary>Closes the current example and starts the given one.</summary>
    public void RunExample(TExample AExample)
    {
      if (fCurrent != null)
        fCurrent.Close();
      if (btnHelper != null)
        tsHelper.Items.Remove(btnHelper);
      btnHelper = null;
      fCurrent = AExample;
      // closing a control's tab takes the control out of the dock panel (its site then shows no tab
      // text): the site puts it back
      TDashDockPanel.OLAPControlSite site = AExample.Control == Grid ? fGridSite : fChartSite;
      if (site.ControlText == "")
      {
        site.Panel = null;
        site.Panel = DashDockPanel;
      }
      DashDockPanel.ActiveOLAPControl = AExample.Control;
      tbDescription.Text = ReadDescription(AExample.FileShortDescription);
      AExample.Init();
      AExample.SetButton();
      if (btnHelper != null && !tsHelper.Items.Contains(btnHelper))
        tsHelper.Items.Add(btnHelper);
    }

    /// <summary>The example running now.</summary>
    public TExample CurrentExample
    {
      get { return fCurrent; }
    }

    /// <summary>The text of a description file (a name such as html\descrX.htm, beside the exe).</summary>
    private static string ReadDescription(string AFileName)
    {
      if (string.IsNullOrEmpty(AFileName)) return "";
      string path = Path.Combine(new[] { Path.GetDirectoryName(Application.ExecutablePath) }.Concat(AFileName.Split('\\')).ToArray());
      if (!File.Exists(path)) return "";
      string text = Regex.Replace(File.ReadAllText(path), "<[^>]*>", " ");
      return Regex.Replace(System.Net.WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
    }
  }
}

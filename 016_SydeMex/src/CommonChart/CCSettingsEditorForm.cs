/*
 * Implements a modal editor for chart appearance settings: a tree of setting groups on the left
 * picks which page the setup control shows, and each edit is pushed straight into an optional
 * preview control hosted in panelPreview. On load, the form works on a new
 * TChartSettingsAppearance filled by Assign from the adapter's settings. Apply writes that working
 * value to the preview and target controls, and Revert reloads it from the adapter's settings and
 * applies it again. The static ShowDialog copies the working value back into the caller's settings
 * only when the dialog ends with OK. FLockEvent stops tree selection and setup-page selection from
 * feeding back into each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SydeMex.CommonChart
{
  class CCSettingsEditorForm:Form
  {
    private ICCSettingsAdapter FSettingsAdapter;
    /// <summary>
    /// Set while the tree is driving the setup control's page selection; edit notifications and
    /// nested tree selections arriving meanwhile are ignored.
    /// </summary>
    private bool FLockEvent;
    /// <summary>
    /// The selection before the current one, recorded in BeforeSelect and AfterSelect, so
    /// AfterSelect knows which branch to collapse.
    /// </summary>
    private TreeNode FLastSelectedNode;
    private System.ComponentModel.IContainer components = null;
    private CCSettingsSetupControl setupControl;
    private Button buttonOk;
    private Button buttonCancel;
    private Button buttonApply;
    private Button buttonRevert;
    private Panel panelPreview;
    private TreeView treeViewSettings;
    private ImageList imageList;

    public CCSettingsEditorForm()
    {
      InitializeComponent();
      // Runs after InitializeComponent because it rewrites the texts of the tree nodes built
      // there.
      Translate();
    }

    public CCSettingsEditorForm(string title,TChartSettingsAppearance settings,Control control) : this()
    {
      SettingsAdapter = new CCSettingsAdapter(settings,control);
      // A null title falls back to the localized resource name; an empty string is kept as given.
      if(title == null)
        Text = SydeMex.Common.RadarUtils.GetResStr("property_CCChartSettingsAppearance");
      else
        Text = title;
    }

    private void Translate()
    {
      foreach(TreeNode node in treeViewSettings.Nodes)
        Translate(node);
    }

    /// <summary>
    /// Walks the tree depth first and replaces each node's text with a localized name chosen by its
    /// Name. Names not listed keep their text. Any exception is swallowed, so a failed lookup also
    /// leaves that node's text unchanged. Children are still visited afterwards.
    /// </summary>
    private void Translate(TreeNode node)
    {
    	try
    	{
    		string name = node.Name;
    		switch(name)
    		{
  		case "nodeSettings":
  			node.Text = SydeMex.Common.RadarUtils.GetResStr("property_CCChartSettingsAppearance");
  			break;
  		case "nodeAxisX":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("AxisX");
  			break;
  		case "nodeAxisY":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("AxisY");
  			break;
  		case "nodeChartBackground":
  			node.Text = SydeMex.Common.RadarUtils.GetResStr("property_CCChartSettingsAppearance_ChartBackground");
  			break;
  		case "nodeChartLayer":
  			node.Text = SydeMex.Common.RadarUtils.GetResStr("property_CCChartSettingsAppearance_ChartLayer");
  			break;
  		case "nodeSeries":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Series");
  			break;
  		case "nodeCrossApparance":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("CrossAppearance");
  			break;
  		case "nodeSelection":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Selection");
  			break;
  		case "nodeSelectionBars":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionBars");
  			break;
  		case "nodeSelectionBubles":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionBubbles");
  			break;
  		case "nodeSelectionLines":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionLines");
  			break;
  		case "nodeAxisXLabel":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingAxis>.PropertyDisplayName("Label");
  			break;
  		case "nodeAxisYLabel":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingAxis>.PropertyDisplayName("Label");
  			break;
  		case "nodeChartBackgroundHatchHorizontal":
  			node.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("HatchHorizontal");
  			break;
  		case "nodeChartBackgroundHatchVertical":
  			node.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("HatchVertical");
  			break;
  		case "nodeChartBackgroundInterlace":
  			node.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("Interlace");
  			break;
  		case "nodeChartLayerShadow":
  			node.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("Shadow");
  			break;
  		case "nodeChartLayerZeroLine":
  			node.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("ZeroLine");
  			break;
  		case "nodeSeriesBars":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingSeries>.PropertyDisplayName("Bars");
  			break;
  		case "nodeSeriesLines":
  			node.Text= CCSettingsCommonSetupControl<TChartSettingSeries>.PropertyDisplayName("Lines");
  			break;
  		case "nodeSeriesPoints":
  			node.Text = CCSettingsCommonSetupControl<TChartSettingSeries>.PropertyDisplayName("Points");
  			break;
  		case "nodeSelectionOuterLight":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("OuterGlow");
  			break;
  		case "nodeSelectionRadiuses":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("Radiuses");
  			break;
  		case "nodeSelectionBarsOuterLight":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("OuterGlow");
  			break;
  		case "nodeSelectionBublesOuterLight":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("OuterGlow");
  			break;
  		case "nodeSelectionLinesOuterLight":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("OuterGlow");
  			break;
  		case "nodeSelectionBarsRadiuses":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("Radiuses");
  			break;
  		case "nodeSelectionBublesRadiuses":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("Radiuses");
  			break;
  		case "nodeSelectionLinesRadiuses":
  			node.Text = CCSettingsCommonSetupControl<TSettingSelection>.PropertyDisplayName("Radiuses");
  			break;
    		}
    	}
    	catch
    	{
    	}
		foreach(TreeNode n in node.Nodes)
  		Translate(n);
    }

    public TChartSettingsAppearance EditingValue
    {
      get
      {
        return setupControl.EditingValue;
      }
      set
      {
        // A null value falls back to the adapter's Settings object itself, not to a new instance.
        if((value == null) && (FSettingsAdapter != null))
          value = FSettingsAdapter.Settings;
        setupControl.EditingValue = value;
        if((FSettingsAdapter != null) && (FSettingsAdapter.PreviewControl != null))
        {
	        FSettingsAdapter.SettingsToControl(EditingValue,FSettingsAdapter.PreviewControl);
	        // Invalidate followed by Update repaints the preview at once instead of waiting for
	        // the message queue.
	        FSettingsAdapter.PreviewControl.Invalidate();
	        FSettingsAdapter.PreviewControl.Update();
        }
      }
    }

    private void SetupControlEditingValueChanged(object sender,EventArgs e)
    {
    // Ignores changes raised while AfterSelect is selecting a page, so only real edits enable
    // Apply.
    if(FLockEvent)
    return;

      buttonApply.Enabled = true;
      setupControl.SaveEditingValue();
      if((FSettingsAdapter != null) && (FSettingsAdapter.PreviewControl != null))
      {
        FSettingsAdapter.SettingsToControl(EditingValue,FSettingsAdapter.PreviewControl);
        FSettingsAdapter.PreviewControl.Invalidate();
        FSettingsAdapter.PreviewControl.Update();        
      }
      
      string path = setupControl.SelectedSettingsPagePath;
      if(!string.IsNullOrEmpty(path))
      {
	      // Page paths map to tree node names by the "node" prefix, e.g. "AxisXLabel" becomes
	      // "nodeAxisXLabel". Setting SelectedNode in FindNode fires AfterSelect, which keeps the
	      // tree and page in step.
	      path = "node" + path;
	      foreach(TreeNode node in treeViewSettings.Nodes)
	        FindNode(node,path);
      }
    }


    /// <summary>
    /// Depth-first search. A match is expanded and selected, and its children are not searched. If
    /// several nodes share the name, the last one visited stays selected.
    /// </summary>
    private void FindNode(TreeNode node,string name)
    {
if(node.Name == name)
	{
	ExpandNodes(node);
	treeViewSettings.SelectedNode = node;
	return;
	}
    	foreach(TreeNode n in node.Nodes)
    		FindNode(n,name);
    }

    /// <summary>
    /// Recurses up first, so expansion runs top-down. The root itself is never expanded here. For
    /// nodeAxisXLabel, AxisX is expanded, then the Label node.
    /// </summary>
    private void ExpandNodes(TreeNode node)
    {
    	if(node.Parent != null)
	    {
	    	ExpandNodes(node.Parent);
	      node.Expand();
	    }
    }

    private void CCSettingsEditorFormLoad(object sender,EventArgs e)
    {
TChartSettingsAppearance val = new TChartSettingsAppearance();
if(FSettingsAdapter != null)
val.Assign(FSettingsAdapter.Settings);
EditingValue = val;
// Every node in the Nodes collection is a root, so this expands each top-level node.
foreach(TreeNode node in treeViewSettings.Nodes)
if(node.Parent == null)
node.Expand();
// Disabled last, so loading the initial value leaves no pending change.
buttonApply.Enabled = false;
    }

    public ICCSettingsAdapter SettingsAdapter
    {
      get { return FSettingsAdapter; }
      set
      {
        if(FSettingsAdapter != value)
        {
		        // Detaches the previous preview control from the panel before hosting the new one.
		        if((FSettingsAdapter != null) && (FSettingsAdapter.PreviewControl != null))
		        {
		        	FSettingsAdapter.PreviewControl.Hide();
		        	FSettingsAdapter.PreviewControl.Dock = DockStyle.None;
		        	FSettingsAdapter.PreviewControl.Parent = null;
		        }
		        FSettingsAdapter = value;
		        if(FSettingsAdapter != null)
		        {
			        Control control = FSettingsAdapter.PreviewControl;
			        if(control != null)
			        {
			        	control.Hide();
			          control.Parent = this.panelPreview;
			          // Fill docking sizes the preview to the panel.
			          control.Dock = DockStyle.Fill;
			          control.Show();
			        }
		        }
        }
      }
    }

    public void Apply()
    {
      if(FSettingsAdapter != null)
      {
        if(FSettingsAdapter.PreviewControl != null)
          FSettingsAdapter.SettingsToControl(EditingValue,FSettingsAdapter.PreviewControl);
        // The target control is updated on every call, whether or not a preview exists.
        FSettingsAdapter.SettingsToControl(EditingValue,FSettingsAdapter.TargetControl);
      }
    }

    /// <summary>
    /// Reloads the working value from the adapter's settings. Apply then pushes it to the preview
    /// and target, undoing edits already applied.
    /// </summary>
    public void Revert()
    {
    	TChartSettingsAppearance val = new TChartSettingsAppearance();
      if(FSettingsAdapter != null)
	      val.Assign(FSettingsAdapter.Settings);
      EditingValue = val;
		Apply();
    }

    public static DialogResult ShowDialog(string title,TChartSettingsAppearance settings,Control control)
    {
      using(CCSettingsEditorForm form = new CCSettingsEditorForm(title,settings,control))
      {
				DialogResult dr = form.ShowDialog();
		      // Settings are written back only on OK. The control is invalidated in every case,
		      // since Apply or Revert may have changed it.
		      if((dr == DialogResult.OK) && (settings != null))
			      settings.Assign(form.EditingValue);
        if(control != null)
        	control.Invalidate();
        return dr;
      }
    }

    private void buttonOkClick(object sender,EventArgs e)
    {
      // The OK result set next makes the FormClosing handler skip its revert.
      Apply();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void buttonCancelClick(object sender,EventArgs e)
    {
      // FormClosing reverts once more, because the result is Cancel.
      Revert();
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void buttonApplyClick(object sender,EventArgs e)
    {
			Apply();
			// Stays disabled until the next edit re-enables it.
			buttonApply.Enabled = false;
    }

    private void buttonRevertClick(object sender,EventArgs e)
    {
      Revert();
    }

    private void CCSettingsEditorFormClosing(object sender,FormClosingEventArgs e)
    {
			// Any close without OK, such as the title bar button, restores the adapter's settings.
			// A failing revert is swallowed so the form can still close.
			if(DialogResult != DialogResult.OK)
			{
				try
				{
					Revert();
				}
				catch
				{
				}
			}
    }

    private void treeViewSettingsAfterSelect(object sender,TreeViewEventArgs e)
    {
    	if(FLockEvent)
    		return;
    	FLockEvent = true;
    	try
    	{
	      if(treeViewSettings.SelectedNode != null)
	      {
	        string name = treeViewSettings.SelectedNode.Name;
	        if(!string.IsNullOrEmpty(name))
	        {
	        	// Strips the prefix only when something remains: "nodeAxisX" gives "AxisX", while
	        	// a node named just "node" is passed unchanged.
	        	if((name.Length > "node".Length) && name.StartsWith("node"))
	        		name = name.Substring("node".Length);
	          setupControl.SelectSettingsPage(string.Empty,name);
	        }
	      }
    	}
		  finally
		  {
		  	FLockEvent = false;
		  }
      // Collapses the old selection and its ancestors, walking upward until it reaches a node that
      // is the new selection or one of its ancestors. For example, from nodeAxisXLabel to
      // nodeAxisY, the Label and AxisX nodes collapse and the walk stops at nodeSettings.
      if((FLastSelectedNode != null) && (FLastSelectedNode != treeViewSettings.SelectedNode))
      {
        TreeNode node = FLastSelectedNode;
        while(node != null)
        {
		      TreeNode node2 = treeViewSettings.SelectedNode;
		      while(node2 != null)
		      {
		      	if(node2 == node)
		      	{
		      		node = null;
		      		node2 = null;
		      	}
		      	else
		        	node2 = node2.Parent;
		      }
		      if(node != null)
		      {
		      	node.Collapse();
		        node = node.Parent;
		      }
        }
      }
      if(treeViewSettings.SelectedNode != null)
        treeViewSettings.SelectedNode.Expand();
      FLastSelectedNode = treeViewSettings.SelectedNode;
    }

    private void treeViewSettingsBeforeSelect(object sender,TreeViewCancelEventArgs e)
    {
      // Captures the node about to lose selection before AfterSelect runs.
      if(treeViewSettings.SelectedNode != null)
        FLastSelectedNode = treeViewSettings.SelectedNode;
    }

    private void panelPreviewResize(object sender,EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and the settings tree. Node Names here must match both the Translate
    /// cases and the "node" + page path convention. The node texts set here are replaced by
    /// Translate.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Label");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("AxisX",new System.Windows.Forms.TreeNode[] { treeNode1 });
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Label");
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("AxisY",new System.Windows.Forms.TreeNode[] { treeNode3 });
      System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("HatchHorizontal");
      System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("HatchVertical");
      System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Interlace");
      System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("ChartBackground",new System.Windows.Forms.TreeNode[] { treeNode5,treeNode6,treeNode7 });
      System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("ZeroLint");
      System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("ChartLayer",new System.Windows.Forms.TreeNode[] { treeNode9 });
      System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("CrossApparance");
      System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("OuterLight");
      System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Selection",new System.Windows.Forms.TreeNode[] { treeNode12 });
      System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("OuterLight");
      System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("SelectionBars",new System.Windows.Forms.TreeNode[] { treeNode14 });
      System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("OuterLight");
      System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("SelectionBubles",new System.Windows.Forms.TreeNode[] { treeNode16 });
      System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("SelectionLines");
      System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Settings",new System.Windows.Forms.TreeNode[] { treeNode2,treeNode4,treeNode8,treeNode10,treeNode11,treeNode13,treeNode15,treeNode17,treeNode18 });
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCSettingsEditorForm));
      TChartSettingsAppearance tChartSettingsAppearance1 = new TChartSettingsAppearance();
      TSettingDirectedArbitrary tSettingDirectedArbitrary1 = new TSettingDirectedArbitrary();
      TSettingDirectedArbitrary tSettingDirectedArbitrary2 = new TSettingDirectedArbitrary();
      SydeMex.Common.TGradientColor tGradientColor1 = new SydeMex.Common.TGradientColor();
      TSettingLine tSettingLine1 = new TSettingLine();
      TSettingLine tSettingLine2 = new TSettingLine();
      TChartSettingLayer tChartSettingLayer1 = new TChartSettingLayer();
      TChartSettingAllBars tChartSettingAllBars1 = new TChartSettingAllBars();
      SydeMex.Common.TGradientColorMarginal tGradientColorMarginal1 = new SydeMex.Common.TGradientColorMarginal();
      TSettingLine tSettingLine3 = new TSettingLine();
      TSettingLine tSettingLine4 = new TSettingLine();
      SydeMex.Common.TGradientColor tGradientColor2 = new SydeMex.Common.TGradientColor();
      SydeMex.Common.TGradientColor tGradientColor3 = new SydeMex.Common.TGradientColor();
      SydeMex.Common.TGradientColorMarginal tGradientColorMarginal2 = new SydeMex.Common.TGradientColorMarginal();
      TSettingSelection tSettingSelection1 = new TSettingSelection();
      SydeMex.Common.TGradientColor tGradientColor4 = new SydeMex.Common.TGradientColor();
      SydeMex.Common.TGradientColorMarginal tGradientColorMarginal3 = new SydeMex.Common.TGradientColorMarginal();
      TSettingSelection tSettingSelection2 = new TSettingSelection();
      SydeMex.Common.TGradientColor tGradientColor5 = new SydeMex.Common.TGradientColor();
      SydeMex.Common.TGradientColorMarginal tGradientColorMarginal4 = new SydeMex.Common.TGradientColorMarginal();
      TSettingSelection tSettingSelection3 = new TSettingSelection();
      SydeMex.Common.TGradientColor tGradientColor6 = new SydeMex.Common.TGradientColor();
      SydeMex.Common.TGradientColorMarginal tGradientColorMarginal5 = new SydeMex.Common.TGradientColorMarginal();
      TChartSettingSeries tChartSettingSeries1 = new TChartSettingSeries();
      this.buttonOk = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonApply = new System.Windows.Forms.Button();
      this.buttonRevert = new System.Windows.Forms.Button();
      this.panelPreview = new System.Windows.Forms.Panel();
      this.treeViewSettings = new System.Windows.Forms.TreeView();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.setupControl = new CCSettingsSetupControl();
      this.SuspendLayout();
      // 
      // buttonOk
      // 
      this.buttonOk.Location = new System.Drawing.Point(205,409);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(75,23);
      this.buttonOk.TabIndex = 2;
      this.buttonOk.Text = "OK";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new System.EventHandler(this.buttonOkClick);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(286,409);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75,23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancelClick);
      // 
      // buttonApply
      // 
      this.buttonApply.Location = new System.Drawing.Point(367,409);
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Size = new System.Drawing.Size(75,23);
      this.buttonApply.TabIndex = 4;
      this.buttonApply.Text = "Apply";
      this.buttonApply.UseVisualStyleBackColor = true;
      this.buttonApply.Click += new System.EventHandler(this.buttonApplyClick);
      // 
      // buttonRevert
      // 
      this.buttonRevert.Location = new System.Drawing.Point(12,409);
      this.buttonRevert.Name = "buttonRevert";
      this.buttonRevert.Size = new System.Drawing.Size(75,23);
      this.buttonRevert.TabIndex = 5;
      this.buttonRevert.Text = "Revert";
      this.buttonRevert.UseVisualStyleBackColor = true;
      this.buttonRevert.Click += new System.EventHandler(this.buttonRevertClick);
      // 
      // panelPreview
      // 
      this.panelPreview.Location = new System.Drawing.Point(496,12);
      this.panelPreview.Name = "panelPreview";
      this.panelPreview.Size = new System.Drawing.Size(213,197);
      this.panelPreview.TabIndex = 6;
      this.panelPreview.Visible = false;
      // 
      // treeViewSettings
      // 
      this.treeViewSettings.BackColor = System.Drawing.SystemColors.Window;
      this.treeViewSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeViewSettings.HideSelection = false;
      this.treeViewSettings.HotTracking = true;
      this.treeViewSettings.ImageIndex = 0;
      this.treeViewSettings.ImageList = this.imageList;
      this.treeViewSettings.Location = new System.Drawing.Point(12,9);
      this.treeViewSettings.Name = "treeViewSettings";
      treeNode1.ImageKey = "AxisXLabel.bmp";
      treeNode1.Name = "nodeAxisXLabel";
      treeNode1.SelectedImageKey = "AxisXLabel.bmp";
      treeNode1.Text = "Label";
      treeNode2.ImageKey = "AxisX.bmp";
      treeNode2.Name = "nodeAxisX";
      treeNode2.SelectedImageKey = "AxisX.bmp";
      treeNode2.Text = "AxisX";
      treeNode3.ImageKey = "AxisYLabel.bmp";
      treeNode3.Name = "nodeAxisYLabel";
      treeNode3.SelectedImageKey = "AxisYLabel.bmp";
      treeNode3.Text = "Label";
      treeNode4.ImageKey = "AxisY.bmp";
      treeNode4.Name = "nodeAxisY";
      treeNode4.SelectedImageKey = "AxisY.bmp";
      treeNode4.Text = "AxisY";
      treeNode5.ImageKey = "HatchHorizontal.bmp";
      treeNode5.Name = "nodeChartBackgroundHatchHorizontal";
      treeNode5.SelectedImageKey = "HatchHorizontal.bmp";
      treeNode5.Text = "HatchHorizontal";
      treeNode6.ImageKey = "HatchVerticall.bmp";
      treeNode6.Name = "nodeChartBackgroundHatchVertical";
      treeNode6.SelectedImageKey = "HatchVerticall.bmp";
      treeNode6.Text = "HatchVertical";
      treeNode7.ImageKey = "Interlace.bmp";
      treeNode7.Name = "nodeChartBackgroundInterlace";
      treeNode7.SelectedImageKey = "Interlace.bmp";
      treeNode7.Text = "Interlace";
      treeNode8.ImageKey = "ChartBackground.bmp";
      treeNode8.Name = "nodeChartBackground";
      treeNode8.SelectedImageKey = "ChartBackground.bmp";
      treeNode8.Text = "ChartBackground";
      treeNode9.ImageKey = "ZeroLine.bmp";
      treeNode9.Name = "nodeChartLayerZeroLine";
      treeNode9.SelectedImageKey = "ZeroLine.bmp";
      treeNode9.Text = "ZeroLint";
      treeNode10.ImageKey = "ChartLayer.bmp";
      treeNode10.Name = "nodeChartLayer";
      treeNode10.SelectedImageKey = "ChartLayer.bmp";
      treeNode10.Text = "ChartLayer";
      treeNode11.ImageKey = "CrossApparance.bmp";
      treeNode11.Name = "nodeCrossApparance";
      treeNode11.SelectedImageKey = "CrossApparance.bmp";
      treeNode11.Text = "CrossApparance";
      treeNode12.ImageKey = "OuterGlow.bmp";
      treeNode12.Name = "nodeSelectionOuterLight";
      treeNode12.SelectedImageKey = "OuterGlow.bmp";
      treeNode12.Text = "OuterLight";
      treeNode13.ImageKey = "Selection.bmp";
      treeNode13.Name = "nodeSelection";
      treeNode13.SelectedImageKey = "Selection.bmp";
      treeNode13.Text = "Selection";
      treeNode14.ImageKey = "OuterGlow.bmp";
      treeNode14.Name = "nodeSelectionBarsOuterLight";
      treeNode14.SelectedImageKey = "OuterGlow.bmp";
      treeNode14.Text = "OuterLight";
      treeNode15.ImageKey = "SelectionBars.bmp";
      treeNode15.Name = "nodeSelectionBars";
      treeNode15.SelectedImageKey = "SelectionBars.bmp";
      treeNode15.Text = "SelectionBars";
      treeNode16.ImageKey = "OuterGlow.bmp";
      treeNode16.Name = "nodeSelectionBublesOuterLight";
      treeNode16.SelectedImageKey = "OuterGlow.bmp";
      treeNode16.Text = "OuterLight";
      treeNode17.ImageKey = "SelectionBubbles.bmp";
      treeNode17.Name = "nodeSelectionBubles";
      treeNode17.SelectedImageKey = "SelectionBubbles.bmp";
      treeNode17.Text = "SelectionBubles";
      treeNode18.ImageKey = "SelectionLines.bmp";
      treeNode18.Name = "nodeSelectionLines";
      treeNode18.SelectedImageKey = "SelectionLines.bmp";
      treeNode18.Text = "SelectionLines";
      treeNode19.ImageKey = "Settings.bmp";
      treeNode19.Name = "nodeSettings";
      treeNode19.SelectedImageKey = "Settings.bmp";
      treeNode19.Text = "Settings";
      this.treeViewSettings.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode19 });
      this.treeViewSettings.SelectedImageIndex = 0;
      this.treeViewSettings.ShowLines = false;
      this.treeViewSettings.ShowPlusMinus = false;
      this.treeViewSettings.ShowRootLines = false;
      this.treeViewSettings.Size = new System.Drawing.Size(154,369);
      this.treeViewSettings.TabIndex = 7;
      this.treeViewSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSettingsAfterSelect);
      this.treeViewSettings.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewSettingsBeforeSelect);
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0,"AxisX.bmp");
      this.imageList.Images.SetKeyName(1,"AxisXLabel.bmp");
      this.imageList.Images.SetKeyName(2,"AxisY.bmp");
      this.imageList.Images.SetKeyName(3,"AxisYLabel.bmp");
      this.imageList.Images.SetKeyName(4,"ChartBackground.bmp");
      this.imageList.Images.SetKeyName(5,"ChartLayer.bmp");
      this.imageList.Images.SetKeyName(6,"CrossApparance.bmp");
      this.imageList.Images.SetKeyName(7,"HatchHorizontal.bmp");
      this.imageList.Images.SetKeyName(8,"HatchVerticall.bmp");
      this.imageList.Images.SetKeyName(9,"Interlace.bmp");
      this.imageList.Images.SetKeyName(10,"OuterGlow.bmp");
      this.imageList.Images.SetKeyName(11,"Radiuses.bmp");
      this.imageList.Images.SetKeyName(12,"Selection.bmp");
      this.imageList.Images.SetKeyName(13,"SelectionBars.bmp");
      this.imageList.Images.SetKeyName(14,"SelectionBubbles.bmp");
      this.imageList.Images.SetKeyName(15,"SelectionLines.bmp");
      this.imageList.Images.SetKeyName(16,"Settings.bmp");
      this.imageList.Images.SetKeyName(17,"Shadow.bmp");
      this.imageList.Images.SetKeyName(18,"ZeroLine.bmp");
      // 
      // setupControl
      // 
      this.setupControl.AutoScroll = true;
      tChartSettingsAppearance1.AxisX.Background = System.Drawing.Color.White;
      tChartSettingsAppearance1.AxisX.BorderColor = System.Drawing.Color.Transparent;
      tSettingDirectedArbitrary1.AlignLine = System.Drawing.StringAlignment.Center;
      tSettingDirectedArbitrary1.AlignText = System.Drawing.StringAlignment.Center;
      tSettingDirectedArbitrary1.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(204)));
      tSettingDirectedArbitrary1.TextAngle = 0;
      tChartSettingsAppearance1.AxisX.Label = tSettingDirectedArbitrary1;
      tChartSettingsAppearance1.AxisX.TitleShow = SydeMex.Common.TShowMode.smShow;
      tChartSettingsAppearance1.AxisY.Background = System.Drawing.Color.White;
      tChartSettingsAppearance1.AxisY.BorderColor = System.Drawing.Color.Transparent;
      tSettingDirectedArbitrary2.AlignLine = System.Drawing.StringAlignment.Center;
      tSettingDirectedArbitrary2.AlignText = System.Drawing.StringAlignment.Center;
      tSettingDirectedArbitrary2.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(204)));
      tSettingDirectedArbitrary2.TextAngle = 0;
      tChartSettingsAppearance1.AxisY.Label = tSettingDirectedArbitrary2;
      tChartSettingsAppearance1.AxisY.TitleShow = SydeMex.Common.TShowMode.smShow;
      tChartSettingsAppearance1.Background = System.Drawing.SystemColors.Control;
      tChartSettingsAppearance1.BorderColor = System.Drawing.Color.Black;
      tChartSettingsAppearance1.Chart.Background = System.Drawing.Color.White;
      tChartSettingsAppearance1.Chart.BorderColor = System.Drawing.Color.Black;
      tChartSettingsAppearance1.Chart.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor1.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor1.Positions = new float[] { 0F,1F };
      tChartSettingsAppearance1.Chart.Gradient = tGradientColor1;
      tSettingLine1.Color = System.Drawing.Color.LightGray;
      tSettingLine1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      tSettingLine1.Show = true;
      tChartSettingsAppearance1.Chart.HatchHorizontal = tSettingLine1;
      tSettingLine2.Color = System.Drawing.Color.LightGray;
      tSettingLine2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      tSettingLine2.Show = true;
      tChartSettingsAppearance1.Chart.HatchVertical = tSettingLine2;
      tChartSettingsAppearance1.Chart.InterlaceColor = System.Drawing.Color.LightBlue;
      tChartSettingAllBars1.ColumnWidth = 90;
      tChartSettingAllBars1.LeftMargin = 5;
      tChartSettingAllBars1.Margin = 10;
      tChartSettingAllBars1.RightMargin = 5;
      tChartSettingLayer1.AllBars = tChartSettingAllBars1;
      tChartSettingLayer1.ChartView = TChartView.pvPoint;
      tChartSettingsAppearance1.Chart.LayerSettings = tChartSettingLayer1;
      tChartSettingsAppearance1.Chart.PaletteType = TPaletteKind.excel;
      tGradientColorMarginal1.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColorMarginal1.Offset = new System.Drawing.Point(0,0);
      tGradientColorMarginal1.Positions = new float[] { 0F,1F };
      tChartSettingsAppearance1.Chart.Shadow = tGradientColorMarginal1;
      tChartSettingsAppearance1.Chart.ShowShadow = true;
      tSettingLine3.Color = System.Drawing.Color.LightGray;
      tSettingLine3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      tSettingLine3.Show = true;
      tChartSettingsAppearance1.Chart.ZeroLine = tSettingLine3;
      tSettingLine4.Color = System.Drawing.Color.Gray;
      tSettingLine4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      tSettingLine4.Show = true;
      tChartSettingsAppearance1.CrossAppearance = tSettingLine4;
      tChartSettingsAppearance1.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor2.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor2.Positions = new float[] { 0F,1F };
      tChartSettingsAppearance1.Gradient = tGradientColor2;
      tChartSettingsAppearance1.Selection.Background = System.Drawing.Color.FromArgb(150,200,224,255);
      tChartSettingsAppearance1.Selection.BorderColor = System.Drawing.Color.Black;
      tChartSettingsAppearance1.Selection.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor3.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor3.Positions = new float[] { 0F,1F };
      tChartSettingsAppearance1.Selection.Gradient = tGradientColor3;
      tGradientColorMarginal2.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColorMarginal2.Offset = new System.Drawing.Point(0,0);
      tGradientColorMarginal2.Positions = new float[] { 0F,1F };
      tChartSettingsAppearance1.Selection.OuterGlow = tGradientColorMarginal2;
      tChartSettingsAppearance1.Selection.Radiuses.LeftBottom = 2;
      tChartSettingsAppearance1.Selection.Radiuses.LeftTop = 2;
      tChartSettingsAppearance1.Selection.Radiuses.RightBottom = 2;
      tChartSettingsAppearance1.Selection.Radiuses.RightTop = 2;
      tSettingSelection1.Background = System.Drawing.Color.FromArgb(150,200,224,255);
      tSettingSelection1.BorderColor = System.Drawing.Color.Black;
      tSettingSelection1.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor4.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor4.Positions = new float[] { 0F,1F };
      tSettingSelection1.Gradient = tGradientColor4;
      tGradientColorMarginal3.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColorMarginal3.Offset = new System.Drawing.Point(0,0);
      tGradientColorMarginal3.Positions = new float[] { 0F,1F };
      tSettingSelection1.OuterGlow = tGradientColorMarginal3;
      tSettingSelection1.Radiuses.LeftBottom = 2;
      tSettingSelection1.Radiuses.LeftTop = 2;
      tSettingSelection1.Radiuses.RightBottom = 2;
      tSettingSelection1.Radiuses.RightTop = 2;
      tChartSettingsAppearance1.SelectionBars = tSettingSelection1;
      tSettingSelection2.Background = System.Drawing.Color.FromArgb(150,200,224,255);
      tSettingSelection2.BorderColor = System.Drawing.Color.Black;
      tSettingSelection2.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor5.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor5.Positions = new float[] { 0F,1F };
      tSettingSelection2.Gradient = tGradientColor5;
      tGradientColorMarginal4.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColorMarginal4.Offset = new System.Drawing.Point(0,0);
      tGradientColorMarginal4.Positions = new float[] { 0F,1F };
      tSettingSelection2.OuterGlow = tGradientColorMarginal4;
      tSettingSelection2.Radiuses.LeftBottom = 2;
      tSettingSelection2.Radiuses.LeftTop = 2;
      tSettingSelection2.Radiuses.RightBottom = 2;
      tSettingSelection2.Radiuses.RightTop = 2;
      tChartSettingsAppearance1.SelectionBubbles = tSettingSelection2;
      tSettingSelection3.Background = System.Drawing.Color.FromArgb(150,200,224,255);
      tSettingSelection3.BorderColor = System.Drawing.Color.Black;
      tSettingSelection3.FillType = SydeMex.Common.TFillType.gtUsual;
      tGradientColor6.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColor6.Positions = new float[] { 0F,1F };
      tSettingSelection3.Gradient = tGradientColor6;
      tGradientColorMarginal5.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black,System.Drawing.Color.Transparent };
      tGradientColorMarginal5.Offset = new System.Drawing.Point(0,0);
      tGradientColorMarginal5.Positions = new float[] { 0F,1F };
      tSettingSelection3.OuterGlow = tGradientColorMarginal5;
      tSettingSelection3.Radiuses.LeftBottom = 2;
      tSettingSelection3.Radiuses.LeftTop = 2;
      tSettingSelection3.Radiuses.RightBottom = 2;
      tSettingSelection3.Radiuses.RightTop = 2;
      tChartSettingsAppearance1.SelectionLines = tSettingSelection3;
      tChartSettingSeries1.Background = System.Drawing.Color.Red;
      tChartSettingSeries1.Bars.Pseudo3d = TChartBarsStyles.cpOnce;
      tChartSettingSeries1.Bars.View = TColumnView.cvRect;
      tChartSettingSeries1.BorderColor = System.Drawing.Color.Transparent;
      tChartSettingSeries1.Lines.Pseudo3d = TChartPseudo3dLines.None;
      tChartSettingSeries1.Lines.ShowMarker = true;
      tChartSettingSeries1.Lines.View = TLinesView.Line;
      tChartSettingSeries1.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
      tChartSettingSeries1.Points.View = SydeMex.Common.TMarkerType.Bubble;
      tChartSettingSeries1.Points.Width = 8;
      tChartSettingsAppearance1.Series = tChartSettingSeries1;
      this.setupControl.EditingValue = tChartSettingsAppearance1;
      this.setupControl.Location = new System.Drawing.Point(172,9);
      this.setupControl.Name = "controlSettings";
      this.setupControl.Size = new System.Drawing.Size(292,394);
      this.setupControl.TabIndex = 0;
      this.setupControl.EditingValueChanged += new System.EventHandler(this.SetupControlEditingValueChanged);
      // 
      // CCSettingsEditorForm
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(721,444);
      this.Controls.Add(this.treeViewSettings);
      this.Controls.Add(this.panelPreview);
      this.Controls.Add(this.buttonRevert);
      this.Controls.Add(this.buttonApply);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.setupControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CCSettingsEditorForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Chart Settings Editor";
      this.Load += new System.EventHandler(this.CCSettingsEditorFormLoad);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CCSettingsEditorFormClosing);
      this.TextChanged += new System.EventHandler(this.panelPreviewResize);
      this.ResumeLayout(false);
    }
  }
}

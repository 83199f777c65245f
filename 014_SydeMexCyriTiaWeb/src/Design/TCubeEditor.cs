using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
#if CYRITIA_WEB
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
using SydeMex.WinForms.Desktop.Controls;
#endif
using System.Diagnostics;
using System.Drawing.Design;

// Compiled into both libraries: the web library's design-time editor and, without CYRITIA_WEB,
// the WinForms library's cube editor.
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design {
#else
namespace SydeMex.WinForms.Desktop {
  using TImages = SydeMex.WinForms.TOLAPControlGeneral.TImages;
#endif
  public partial class TCubeEditor: Form {

    #region Cube Editor Methods

    // Main methods for Using in Cube Library.
    public static bool Editor(TOLAPCube ACube) {
      EditorInner(ACube);
      return true;
    }
    #endregion

    #region Editor
    /// <summary>
    /// The editor is always disposed, even when showing it throws. True when it was closed with OK.
    /// </summary>
    static internal bool EditorInner(TOLAPCube ACube) {
      TCubeEditor CE = null;
      try {
        CE = new TCubeEditor(ACube);
        return CE.ShowEditor() == DialogResult.OK;
      } catch (Exception e) {
        // ExceptionMessage always returns OK, so every exception is rethrown to the caller.
        if (ExceptionMessage(e) == System.Windows.Forms.DialogResult.OK)
          throw e;
      } finally {
        if (CE != null) {
          CE.Dispose();
          CE = null;
        }
      }
      return false;
    }

    static internal bool EditorNoEmpty(TOLAPCube ACube) {
      EditorInnerNoEmpty(ACube);
      return true;
    }
    
    static private void EditorInnerNoEmpty(TOLAPCube ACube) {
      TCubeEditor CE = null;
      try {
        // A cube with no measures and no dimensions goes straight to the wizard without opening
        // the editor.
        if (ACube.Measures.Count > 0 || ACube.Dimensions.Count > 0) {
          CE = new TCubeEditor(ACube);
          CE.ShowEditor();
        } else
          OLAPCubeWizard.EditCubeHidePreview(ACube);

      } catch (Exception e) {
        if (ExceptionMessage(e) == System.Windows.Forms.DialogResult.OK)
          throw e;
      } finally {
        if (CE != null) {
          CE.Dispose();
          CE = null;
        }
      }
    }
    static internal DialogResult ExceptionMessage(Exception e) {
      return DialogResult.OK;
    }

    /// <summary>The images of the cube trees, in the order of TImages.</summary>
    static internal void LoadImages(ImageList AImageList) {
#if CYRITIA_WEB
      AImageList.Images.Clear();
      AImageList.Images.Add("Root", TCommon.GetResImage("Root"));
      AImageList.Images.Add("MeasuresRoot", TCommon.GetResImage("MeasuresRoot"));
      AImageList.Images.Add("picKPI", TCommon.GetResImage("picKPI"));
      AImageList.Images.Add("NamedSets", TCommon.GetResImage("NamedSets"));
      AImageList.Images.Add("NamedSetsHier", TCommon.GetResImage("NamedSetsHier"));
      AImageList.Images.Add("Folder", TCommon.GetResImage("Folder"));
      AImageList.Images.Add("FolderOpened", TCommon.GetResImage("FolderOpened"));
      AImageList.Images.Add("MeasureFile", TCommon.GetResImage("MeasureFile"));
      AImageList.Images.Add("FolderDimen", TCommon.GetResImage("FolderDimen"));
      AImageList.Images.Add("hoAttribute", TCommon.GetResImage("hoAttribute"));
      AImageList.Images.Add("hoUserDefined", TCommon.GetResImage("hoUserDefined"));
      AImageList.Images.Add("hoParentChild", TCommon.GetResImage("hoParentChild"));
      AImageList.Images.Add("CalcHierarchy", TCommon.GetResImage("CalcHierarchy"));
      AImageList.Images.Add("CalcMeasure", TCommon.GetResImage("CalcMeasure"));
      AImageList.Images.Add("hoEmpty", TCommon.GetResImage("hoEmpty"));
      AImageList.Images.Add("NewDocument", TCommon.GetResImage("NewDocument"));
      AImageList.Images.Add("hoInfoAttribute", (System.Drawing.Image)TCommon.GetResBitmap("hoInfoAttribute"));
#else
      TOLAPControlGeneral.LoadImages(AImageList);
#endif
    }

    PropertyGrid _PropertyGrid = new PropertyGrid();

    /// <summary>
    /// The setter first detaches the field map from the object being replaced. It then builds the
    /// map for the new object and hands the value to the property grid last.
    /// </summary>
    public object SelectedObject {
      get {
        return _PropertyGrid.SelectedObject;
      }
      set {
        if (_PropertyGrid.SelectedObject != value)
          if (SelectedObject is IPropertyGridLinker) {
            IPropertyGridLinker pgl = SelectedObject as IPropertyGridLinker;
            if (pgl != null)
              pgl.TableToIDFields = null;
          }
        // Only objects that link to a source table get the table-to-field map. An info attribute
        // qualifies only if its owning hierarchy can be found.
        IPropertyGridLinker m = value as IPropertyGridLinker;
#if CYRITIA_WEB
        TInfoAttribute InfoAttribute = value as TInfoAttribute;
        if (InfoAttribute != null) {
          TCubeHierarchy IH = Manager.FindHierarchy(InfoAttribute);
          if (IH != null) {
            InfoAttribute.LinkerHierarchy = IH;
            m = InfoAttribute;
          } else
            SydeMex.CyriTia.Web.Tools.Assert("h == null!", m is IPropertyGridLinker);
        }
#endif
        if (m != null) {
          // The map from table name to column names is built once, on first use, and then cached
          // for the editor's lifetime. Tables added later do not appear in it.
          if (_TableToIDFields == null) {
            _TableToIDFields = new Dictionary<string, IList<string>>();
            foreach (TCubeTable ct in CubeTables) {
              List<string> l = new List<string>();
              _TableToIDFields.Add(ct.DataTable.TableName, l);
              foreach (GenericDataColumn col in ct.DataTable.Columns)
                l.Add(col.ColumnName);
            }
          }

          m.TableToIDFields =
            _TableToIDFields as IDictionary<string, IList<string>>;
          // If the object's display field is not a column of its table, it is reset to the table's
          // first column. A table with no columns gives an empty string.
          if (m.DataTable != null
            && m.TableToIDFields != null
            && m.TableToIDFields.ContainsKey(m.DataTable)
            && m.DisplayField != null
            && !m.TableToIDFields[m.DataTable].Contains(m.DisplayField)) {
            if (m.TableToIDFields[m.DataTable].Count > 0)
              m.DisplayField = m.TableToIDFields[m.DataTable][0];
            else
              m.DisplayField = String.Empty;
          }
        } // if(m != null)
        // The grid is assigned last, so it shows the object with its corrected display field.
        _PropertyGrid.SelectedObject = value;
      } // set
    }

    interface IDescription {
      string Description { get; set; }
    }

    Dictionary<string, IList<string>> _TableToIDFields = null;

    internal ImageList ImageList {
      get { return IL; }
    }
    TCubeTables _CubeTables;
    internal TCubeTables CubeTables {
      get { return _CubeTables; }
    }

    TCubeManager _Manager;
    internal TCubeManager Manager {
      get { return _Manager; }
    }
    TEditorHistory _EditorHistory;
    internal TEditorHistory EditorHistory {
      get { return _EditorHistory; }
    } 

    public TOLAPCube Cube {
      get { return _Cube; }
    }

    /// <summary>
    /// True means the tree panel is collapsed (split position 0). The setter keeps the last
    /// non-zero width so showing the panel restores it; the default width is 200.
    /// </summary>
    public bool ShowCubeStruct {
      get { return sptTree.SplitPosition == 0; }
      set {
        if (sptTree.SplitPosition != 0)
          OldWidthTree = sptTree.SplitPosition;
        sptTree.SplitPosition = value ? OldWidthTree : 0;
      }
    }

    internal TCubeEditorTree CubeEditorTree {
      get { return CubeTreeView; }
    }

    TOLAPCube _Cube;
    private DialogResult ResultDialog;
    bool _OLDActivity;
    GenericDataSet FDataSet;
    int OldWidthTree = 200;

    // Constructor
    public TCubeEditor(TOLAPCube ACube) {
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      _Cube = ACube;
      _OLDActivity = _Cube.Active;
      _Cube.Active = false;
      InitializeComponent();
      _PropertyGrid.Parent = splitContainer1.Panel2;
      _EditorHistory = new TEditorHistory(this);
      CubeTables.OnFocusedItemChanged += new TEventBeforFocusedItemChanged(CubeTables_OnFocusedItemChanged);
      // This call with empty arguments sets the initial enabled state of the toolbar.
      CubeTables_OnFocusedItemChanged(this, new TEventBeforFocusedItemChangedArgs(null, null));

      tsbHierarchyDel.Click += new EventHandler(tsbHierarchyDel_Click);
      tsbMeasureAdd.Click += new EventHandler(tsbMeasureAdd_Click); 
      tsbMeasureDel.Click += new EventHandler(tsbMeasureDel_Click);

      sptTree.SplitPosition = 200;
      // After every manager change the tree is rebuilt, items are re-marked, tables are refreshed,
      // and a history snapshot is taken by MakeAction.
      _Manager = new TCubeManager(this);
      _Manager.OnAfterManaring += new TEventAfterManagering(_Manager_OnAfterManaring);
      (this.btnMoreHelp.Image as Bitmap).MakeTransparent(Color.Magenta);

      foreach (ToolStripItem tsi in toolStrip1.Items) {
        tsi.MouseMove += new MouseEventHandler(tsbBtns_MouseMove);
        tsi.MouseLeave += new EventHandler(tsi_MouseLeave);
      }

      this.toolStrip1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsbBtns_MouseMove);
      
    }

    /// <summary>
    /// Items whose hierarchy belongs to the affected dimension get Tag set to true. Data of any
    /// other type is ignored.
    /// </summary>
    private void MarkAllNonActually(object AData) {
      TCubeDimension dimension = AData as TCubeDimension;
      if (dimension == null)
        return;
      TRadarListItem tli = null;
      foreach (Control ctr in CubeTables.Controls) {
        TCubeTable ct = ctr as TCubeTable;
        foreach (Control itemControl in ct.RadarList.Controls) {
          tli = itemControl as TRadarListItem;
          if (tli.Hierarchy!= null && dimension.Hierarchies.Contains(tli.Hierarchy)) {
            tli.Tag = true;
            ct = null;
          }
        }
      }
    }

    /// <summary>
    /// The order matters: the tree must exist before the menus refresh against it, and the snapshot
    /// is taken last so it reflects the finished change.
    /// </summary>
    void _Manager_OnAfterManaring(object sender, TEventAfterManageringArgs e) {
      FillCubeTree();
      CubeTables_OnFocusedItemChanged(sender, new TEventBeforFocusedItemChangedArgs(_CubeTables.FocusedListItem, _CubeTables.FocusedListItem));
      MarkAllNonActually(e.Data);
      CubeTables.RefreshTables(true);
      MakeAction();
    }


    void tsbMeasureDel_Click(object sender, EventArgs e) {
      TCubeEditorTreeItem node = CubeTreeView.SelectedNode as TCubeEditorTreeItem;
      if (CubeTreeView.Focused && node != null) {
        _Manager.RemoveMeasure(this, new TManagerArgs(CubeTables.FactTable, node.Tag as TCubeMeasure));
        TRadarListItem itm = GetItemsByData(node.Tag);
        if (itm != null) {
          itm.DataReset();
          itm.Invalidate();
        }
      } else {
        TRadarListItem li = _CubeTables.FocusedListItem;
        if (li != null)
          li.CMRemoveMeasure(this, EventArgs.Empty);
      }
    }

    void tsbMeasureAdd_Click(object sender, EventArgs e) {
      if (!CubeTreeView.Focused) {
        TRadarListItem li = _CubeTables.FocusedListItem;
        if (li != null)
          li.CMAddMeasure(this, EventArgs.Empty);
       }
    }

    void tsbHierarchyDel_Click(object sender, EventArgs e) {
      if (CubeEditorTree.Focused) {
        TCubeEditorTreeItem item = CubeTreeView.SelectedNode as TCubeEditorTreeItem;
        if (item == null)
          return;
        ToolStripItem tsi = sender as ToolStripItem;
        tsi.Tag = item;
        CMRemoveHierarchy(tsi, EventArgs.Empty);
        return;
      }
      TRadarListItem li = _CubeTables.FocusedListItem;
      if (li == null)
        return;
      li.CMRemoveHierarchy(this, EventArgs.Empty);
    }

    void CubeTables_OnFocusedItemChanged(object sender, TEventBeforFocusedItemChangedArgs e) {
      if (CubeTreeView.Focused) {
        TCubeEditorTreeItem TCEI = CubeTreeView.SelectedNode as TCubeEditorTreeItem;
        if (TCEI != null) {
          RefreshEnabledMenu(TCEI);
        }
      }
      RefreshEnabledMenu(e);
    }

    /// <summary>
    /// Throws if the cube or its data source is missing. The caller's handler rethrows the
    /// exception.
    /// </summary>
    internal void PrepareShowEditor() {
      if (_Cube == null)
        throw new Exception("Null reference exception! Invalid DataSet");
      FDataSet = _Cube.fDataSource;
      if (FDataSet.Source == null)
        throw new Exception(
          "The data source for the Cube is null. Please check the DataSourceID property.");
      SelectedObject = null;

      _PropertyGrid.Dock = DockStyle.Fill;
      splitContainer1.Panel2Collapsed = true;
      _PropertyGrid.PropertyValueChanged +=
        new PropertyValueChangedEventHandler(PropertyGrid_PropertyValueChanged);
      _CubeTables.CubeEditor = this;

      LoadImages(IL);

      MakeAction();

      this.StartPosition = FormStartPosition.CenterScreen;
      // Saved window size and position are restored only if the user placed the tables by hand.
      // The size is skipped for a maximized window.
      if (Cube.CubeTablePositions.HandPlaced) {
        WindowState = Cube.CubeTablePositions.FormWindowState;
        if (WindowState != FormWindowState.Maximized)
          Size = Cube.CubeTablePositions.EditorSize;
        Location = Cube.CubeTablePositions.FormLocation;
      }
      FillTablesData();
      CubeTables.Size = Cube.CubeTablePositions.ScrollValue.Size;
        this.ScrollControlIntoView(this.CubeTables);
      FillCubeTree();
    }

    public DialogResult ShowEditor() {
      PrepareShowEditor();
      this.ShowDialog();
      // the cube, made inactive for the editing, is active again if it was (with the structure made)
      _Cube.Active = _OLDActivity;
      return ResultDialog;
    }

    void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
      PropertyGrid_PropertyValueChanged_Inner(e);   
    }
    
    void PropertyGrid_PropertyValueChanged_Inner(PropertyValueChangedEventArgs e) {
      // The selected object is captured before the tree is rebuilt, because the rebuild replaces
      // every node. The matching node is then found again by its tag.
      object curobj = SelectedObject;
      FillCubeTree();
      if (curobj != null) {
        TCubeEditorTreeItem curNode = 
          CubeEditorTree.FindByTag(CubeEditorTree.Nodes, curobj);
        TRadarListItem curRLItem = CubeTables.FindByData(curobj);

        if (curRLItem != null)
          if (curRLItem.Hierarchy != null)
            if (e.ChangedItem.PropertyDescriptor.Name == "IDField") {
              curRLItem.CubeTable.FillItems();
              curRLItem.CubeTable.RefreshItemsData(false);
            }

        if (curNode != null) {
          CubeEditorTree.SelectedNode = curNode;
          CubeEditorTree.Focus();
          SelectedObject = curNode.Tag;
        }
      }
    }

    private void FillTablesData() {
      _CubeTables.BeginUpdate();
      _CubeTables.LoadOLAPCube(_Cube);
      _CubeTables.EndUpdate();
    }

    public GenericDataSet DataSet {
      get {
        return FDataSet;
      }
    }

    private void toolStripLabel1_Click(object sender, EventArgs e) {
      Cube.CubeTablePositions.Clear();
      FillCubeTree();
      FillTablesData();
    }

    private void toolStripButton1_Click(object sender, EventArgs e) {
      toolStripButton1.Checked = !toolStripButton1.Checked;
      ShowCubeStruct = toolStripButton1.Checked;
    }
    
    /// <summary>
    /// These image indices follow the order in which LoadImages adds entries to the list. In that
    /// order 9 is hoAttribute, 10 hoUserDefined, 11 hoParentChild, 12 CalcHierarchy and 14 hoEmpty.
    /// Adding or reordering entries there shifts these numbers.
    /// </summary>
    internal void SetImagesForDimentionNode(TCubeHierarchy AHierarchy, ref TCubeEditorTreeItem ANode) {
      int imageIndex; // определяем нужный номер иконки из ImageList 
      // An attribute hierarchy counts as calculated when it is calculated by rows and its member
      // type is not imHierarhy, provided no table column backs it. It also counts as calculated
      // when it is calculated by rows with imHierarhy members.
      bool CalculatedMembers = AHierarchy.CalculatedByRows
         && AHierarchy.BIMembersType != TBIMembersType.ltNone
         && !PresentInRealDataColumn(AHierarchy);
      switch (AHierarchy.Origin) {
        case THierarchyOrigin.hoAttribute: {
            if ((AHierarchy.CalculatedByRows
               && AHierarchy.BIMembersType == TBIMembersType.ltNone)
               || CalculatedMembers) {
              imageIndex = 12;
              ANode.TreeNodeType = TTreeNodeType.ntCalculatedHier;
            } else {
              imageIndex = 9;
              ANode.TreeNodeType = TTreeNodeType.ntHierAttr;
            }
            break;
          }
        case THierarchyOrigin.hoUserDefined: {
            imageIndex = 10; ANode.TreeNodeType = TTreeNodeType.ntHierUserDefined;
            break;
          }
        case THierarchyOrigin.hoParentChild: {
            imageIndex = 11; ANode.TreeNodeType = TTreeNodeType.ntHierParentChild;
            break;
          }
        case THierarchyOrigin.hoUnknown: {
            imageIndex = 14; ANode.TreeNodeType = TTreeNodeType.ntNone;
            break;
          }
        default: {
            imageIndex = -1; ANode.TreeNodeType = TTreeNodeType.ntNone;
            break;
          }
      } // switch(Origin)
      ANode.ImageIndex = imageIndex;
      ANode.SelectedImageIndex = imageIndex;
      ANode.Tag = AHierarchy;

    }

    /// <summary>
    /// The match uses the ID field for imHierarhy members and the display field for all other
    /// types. The table name must match in both cases.
    /// </summary>
    private bool PresentInRealDataColumn(TCubeHierarchy AHierarchy) {
      foreach(TCubeTable ct in CubeTables) {
        foreach (TRadarListItem rli in ct) {
          if (AHierarchy.BIMembersType == TBIMembersType.ltNone) {
            if (rli.DataColumn != null && AHierarchy.IDField == rli.DataColumn.ColumnName
             && AHierarchy.DataTable == ct.TableName)
                return true;
          } else {
            if (rli.DataColumn != null && AHierarchy.DisplayField == rli.DataColumn.ColumnName
              && AHierarchy.DataTable == ct.TableName)
              return true;
            
          }
        } // foreach(TRadarListItem rli in ct)
      }
      return false;
    }

    private void SaveExpandedNode(TreeNodeCollection ANodes, System.Collections.Generic.List<string> AExpandedList) {
      foreach (TreeNode TN in ANodes) {
        if (TN.IsExpanded && !AExpandedList.Contains(TN.Text))
          AExpandedList.Add(TN.Text);
        SaveExpandedNode(TN.Nodes, AExpandedList);
      }
    }
    private void LoadExpandedNode(TreeNodeCollection ANodes, System.Collections.Generic.List<string> AExpandedList) {
      foreach (TreeNode TN in ANodes) {
        if (AExpandedList.Contains(TN.Text)) {
            TN.Expand();
        }
        LoadExpandedNode(TN.Nodes, AExpandedList);
      }
    }

    private TCubeEditorTreeItem GetHierarchyNode(TCubeHierarchy AHierarchy) {
      TCubeEditorTreeItem nd = new TCubeEditorTreeItem(AHierarchy.DisplayName);
      nd.ToolTipText = AHierarchy.Description;
      SetImagesForDimentionNode(AHierarchy, ref nd); // назначение иконок
      LoadInfoAttributed(AHierarchy, nd);
      return nd;
    }

    private void LoadInfoAttributed(TCubeHierarchy AHierarchy, TCubeEditorTreeItem AParent) {
      TCubeEditorTreeItem cei;
      foreach(TInfoAttribute infoattr in AHierarchy.InfoAttributes) {
        cei = new TCubeEditorTreeItem(infoattr.DisplayName);
        cei.ToolTipText = infoattr.fDescription;
        cei.Tag = infoattr;
        cei.TreeNodeType = TTreeNodeType.ntInfoAttrubute;
        cei.ImageKey = TImages.hoInfoAttribute.ToString(); cei.SelectedImageKey = TImages.hoInfoAttribute.ToString();
        AParent.Nodes.Add(cei);
      }
    }

    /// <summary>
    /// Expanded nodes are remembered by their text before the tree is cleared and rebuilt. After
    /// the rebuild, every node with the same text is expanded again, including same-named nodes
    /// under other parents.
    /// </summary>
    private void FillCubeTree() {
      System.Collections.Generic.List<string> ExpandedList =
        new System.Collections.Generic.List<string>();
      TCubeEditorTreeItem newnode;
      CubeTreeView.BeginUpdate();
      SaveExpandedNode(CubeTreeView.Nodes, ExpandedList);
      CubeTreeView.Nodes.Clear();
      TCubeEditorTreeItem RootMeasure = new TCubeEditorTreeItem(RadarUtils.GetResStr("rsMeasures"),
        TTreeNodeType.ntMeasureRoot, TImages.MeasuresRoot, TImages.MeasuresRoot);
      CubeTreeView.Nodes.Add(RootMeasure);
      TCubeMeasure m;
      TCubeDimension d;
      TCubeHierarchy h;
      for (int imeasure = 0; imeasure < Cube.Measures.Count; imeasure++) {
        m = Cube.Measures[imeasure];
        // Measures without a display folder sit directly under the measures root. The others go
        // under a folder node, which is created on first use and shared afterwards.
        if (m.DisplayFolder.Length == 0) {
          TTreeNodeType type = TTreeNodeType.itMeasure;
          TImages img = TImages.MeasuresRoot;
          if (m.CalculatedByRows) {
            type = TTreeNodeType.ntCalculatedMeas;
            img = TImages.CalcMeasure;
          }
          newnode = new TCubeEditorTreeItem(m.DisplayName, type, img, img );
          newnode.Tag = m;
          RootMeasure.Nodes.Add(newnode);
        } else {
          newnode = CubeTreeView.FindItemByName(CubeTreeView.Nodes, m.DisplayFolder, true);
          if (newnode == null) {
            newnode = new TCubeEditorTreeItem(m.DisplayFolder,
              TTreeNodeType.ntMeasureRoot, TImages.Folder, TImages.FolderOpened);
            RootMeasure.Nodes.Add(newnode);
          }
          TTreeNodeType type = TTreeNodeType.itMeasure;
          TImages img = TImages.MeasuresRoot;
          if (m.CalculatedByRows) {
            type = TTreeNodeType.ntCalculatedMeas;
            img = TImages.CalcMeasure;
          }
          TCubeEditorTreeItem nNewNode2 = new TCubeEditorTreeItem(m.DisplayName,
            type, img, img);
          nNewNode2.Tag = m;
          newnode.Nodes.Add(nNewNode2);
        }
      }
      for (int idimension = 0; idimension < Cube.Dimensions.Count; idimension++) {
        d = Cube.Dimensions[idimension];
        newnode = new TCubeEditorTreeItem(d.DisplayName, TTreeNodeType.ntDimenstion,
          TImages.FolderDimen, TImages.FolderDimen);
        newnode.Tag = d;
        CubeTreeView.Nodes.Add(newnode);
        h = null;
        for (int ihierarchy = 0; ihierarchy < d.Hierarchies.Count; ihierarchy ++) {
          h = d.Hierarchies[ihierarchy];
          TCubeEditorTreeItem nNewNode;
          if (String.IsNullOrEmpty(h.DisplayFolder)) {
            nNewNode = GetHierarchyNode(h);
            newnode.Nodes.Add(nNewNode);
          } else {
            TCubeEditorTreeItem nNewNode2;
            if (newnode == null)
              nNewNode2 = CubeTreeView.FindItemByName(CubeTreeView.Nodes, h.DisplayFolder, false);
            else
              nNewNode2 = CubeTreeView.FindItemByName(newnode.Nodes, h.DisplayFolder, false);
            if (nNewNode2 == null) {
              nNewNode2 = new TCubeEditorTreeItem(h.DisplayFolder,
                TTreeNodeType.ntDimenstion, TImages.Folder, TImages.FolderOpened);
              newnode.Nodes.Add(nNewNode2);
            }
            nNewNode = GetHierarchyNode(h);
            nNewNode2.Nodes.Add(nNewNode);
          }
          // User-defined hierarchies get their child levels added as nodes after the hierarchy
          // node itself is built.
          if (h.Origin == THierarchyOrigin.hoUserDefined) {
            nNewNode.TreeNodeType = TTreeNodeType.ntHierUserDefined;
            FillHierarchyUserDefined(h, nNewNode);
          }
        } // end foreach(TCubeHierarchy h in d.Hierarchies)
        // create new UD
        TCubeEditorTreeItem nNewUD = new TCubeEditorTreeItem(RadarUtils.GetResStr("d_edNewUDHierarchy"),
          TTreeNodeType.ntNewUserDefined, TImages.NewDocument, TImages.NewDocument);
        nNewUD.ToolTipText = "Drag & drop a table field here";
        newnode.Nodes.Add(nNewUD);
      } // end foreach (TCubeDimension d in Cube.Dimensions)

      newnode = new TCubeEditorTreeItem(
        RadarUtils.GetResStr("d_edNewDimension"),
        TTreeNodeType.ntNewDimention,
        TImages.NewDocument, TImages.NewDocument);
      newnode.ToolTipText = "Drag & drop a table field here";
      CubeTreeView.Nodes.Add(newnode);
      // The tree is sorted before expansion is restored. The placeholder nodes sort together with
      // the real nodes.
      CubeTreeView.Sort();
      LoadExpandedNode(CubeTreeView.Nodes, ExpandedList);
      CubeTreeView.EndUpdate();
    }

    private void FillHierarchyUserDefined(TCubeHierarchy AHierarchy, TCubeEditorTreeItem ANode) {
      int idx = 0;
      foreach (TCubeHierarchy h in AHierarchy.ChildrenList) {
        TCubeEditorTreeItem nNewNode = GetHierarchyNode(h);
        nNewNode.TreeNodeType = TTreeNodeType.ntHierChildAttr;
        // SortOrder preserves the children-list order of a user-defined hierarchy, so the sort
        // does not reorder its levels.
        nNewNode.SortOrder = idx++;
        ANode.Nodes.Add(nNewNode);
      }
    }

    private void toolStripButton2_Click_1(object sender, EventArgs e) {
      CubeTreeView.ExpandAll();
    }

    private void tsbCollapse_Click(object sender, EventArgs e) {
      CubeEditorTree.CollapseAll();
    }

    private void tsbDelete_Click(object sender, EventArgs e) {
      if (CubeTreeView.Focused) {
        bool CalcMeasure = true;
        TCubeEditorTreeItem node = CubeTreeView.SelectedNode as TCubeEditorTreeItem;
        if (node != null) {
          switch (node.TreeNodeType) {
            case TTreeNodeType.ntHierAttr:
            case TTreeNodeType.ntHierUserDefined:
            case TTreeNodeType.ntHierParentChild:
              _Manager.RemoveHierarchy(this, new TManagerArgs(node.Tag as TCubeHierarchy));
              break;
            case TTreeNodeType.ntHierChildAttr:
              ToolStripItem tmHierDel = sender as ToolStripItem;
              tmHierDel.Tag = node;
              CMRemoveHierarchy(tmHierDel, EventArgs.Empty);
              break;
            case TTreeNodeType.itMeasure:
            case TTreeNodeType.ntCalculatedMeas:
              CalcMeasure = _Manager.RemoveMeasure(this, new TManagerArgs(CubeTables.FactTable, node.Tag as TCubeMeasure));
              break;
            case TTreeNodeType.ntDimenstion:
              _Manager.RemoveDimention(this, new TManagerArgs(node.Tag as TCubeDimension, null));
              break;
            case TTreeNodeType.ntCalculatedHier:
              ToolStripItem tmCalcHierDel = sender as ToolStripItem;
              tmCalcHierDel.Tag = node;
              CMRemoveHierarchy(tmCalcHierDel, EventArgs.Empty);
              break;
          }
          TRadarListItem li = _CubeTables.FocusedListItem;
          if (li != null && li.ItemsType != TItemsType.itUDDateTime
            && (ReferenceEquals(li.Measure, node.Tag) || ReferenceEquals(li.Hierarchy, node.Tag)
              || (li.Hierarchy != null && ReferenceEquals(li.Hierarchy.Dimension, node.Tag)))) {
            if (CalcMeasure) {
              _CubeTables.FocusedListItem.Measure = null;
              _CubeTables.FocusedListItem.Hierarchy = null;
            }
          }
        }
      }
      else
        if (_CubeTables.FocusedListItem != null) {
          TRadarListItem li = _CubeTables.FocusedListItem;
          if (li.Hierarchy != null )
            li.CMRemoveHierarchy(this, EventArgs.Empty);
          if (li.Measure != null)
            li.CMRemoveMeasure(this, EventArgs.Empty);
        }
    }


    /// <summary>
    /// Every call first resets the menus. A tree node enables items by node type. Focus-change
    /// arguments then override those settings by the type of the newly focused table item.
    /// </summary>
    private void RefreshEnabledMenu(object AObj) {
      TCubeEditorTreeItem node = AObj as TCubeEditorTreeItem;
      TEventBeforFocusedItemChangedArgs e = AObj as TEventBeforFocusedItemChangedArgs;
      tsbUndo.Enabled = EditorHistory.IsCanUndo;
      tsbRedo.Enabled = EditorHistory.IsCanRedo;
      tsbHierarchy.Enabled = false;
      tsbMeasure.Enabled = false;
      tsbDelete.Enabled = false;
      // The wizard button is enabled only while the cube is empty.
      tsbAutoStructured.Enabled = EmptyCube(_Cube);

      if (node != null) {
        switch (node.TreeNodeType) {
          case TTreeNodeType.ntMeasureRoot:
            break;
          case TTreeNodeType.ntHierAttr:
          case TTreeNodeType.ntHierUserDefined:
          case TTreeNodeType.ntHierChildAttr:
          case TTreeNodeType.ntHierParentChild:
          case TTreeNodeType.ntCalculatedHier:
            tsbDelete.Enabled = true;
            tsbHierarchy.Enabled = true;
            tsbHierarchyAdd.Enabled = false;
            tsbHierarchyUDAdd.Enabled = false;
            tsbHierarchyDel.Enabled = true;
            break;
          case TTreeNodeType.itMeasure:
          case TTreeNodeType.ntCalculatedMeas:
            tsbDelete.Enabled = true;
            tsbMeasure.Enabled = true;
            tsbMeasureAdd.Enabled = false;
            tsbMeasureDel.Enabled = true;
            break;
          case TTreeNodeType.ntDimenstion: {
              tsbDelete.Enabled = true;
              tsbHierarchy.Enabled = false;
              tsbHierarchyAdd.Enabled = false;
              tsbHierarchyUDAdd.Enabled = true;
              break;
            } // applicable for Dimentions
        }
      }

      if(e != null) {
          tsbHierarchy.Enabled = true;
          tsbMeasure.Enabled = true;
          tsbDelete.Enabled = true;
          tsbMeasureAdd.Enabled = true;
          tsbMeasureDel.Enabled = true;
          tsbHierarchy.Enabled = true;
          tsbHierarchyAdd.Enabled = true;
          tsbHierarchyUDAdd.Enabled = false;
          tsbHierarchyDel.Enabled = true;
          TItemsType cRLType = e.ItemNew != null ? e.ItemNew.ItemsType : TItemsType.itNone;
        switch (cRLType) {
          case TItemsType.itNone: {
              // An unused item may become a measure only if it belongs to the fact table.
              TRadarListItem rli = e.ItemNew != null ? e.ItemNew : e.ItemOld;
              if (rli != null) 
              tsbMeasure.Enabled = ReferenceEquals(rli.CubeTable, CubeTables.FactTable);
              else tsbMeasure.Enabled = false;
              tsbHierarchyDel.Enabled = false;
              tsbMeasureDel.Enabled = false;
              tsbDelete.Enabled = false;
              break;
            }
          case TItemsType.itMeasure: {
              tsbHierarchy.Enabled = false;
              tsbMeasureAdd.Enabled = false;
              tsbHierarchyAdd.Enabled = false;
              break;
            }
          case TItemsType.itCalcMeasure:
          case TItemsType.itCalcHierarchy:
            tsbMeasure.Enabled = false;
            tsbHierarchy.Enabled = false;
            tsbDelete.Enabled = false;
            break;
          case TItemsType.itHierAttribute:
          case TItemsType.itHierParendChild:
            tsbMeasure.Enabled = false;
            tsbMeasureAdd.Enabled = false;
            tsbHierarchyAdd.Enabled = false;
            break; // for HierAttribute & HierParentChild
          case TItemsType.itUDDateTime:
            tsbHierarchy.Enabled = false;
            tsbMeasure.Enabled = false;
            tsbDelete.Enabled = false;
            break;
        } // switch 
      }
    }
    
    private void CubeTreeView_MouseDown(object sender, MouseEventArgs e) {
        TCubeEditorTreeItem node = CubeTreeView.GetNodeAt(e.Location) as TCubeEditorTreeItem;
        CubeTreeView.SelectedNode = node;
        SelectedObject = node != null ? node.Tag : null;
        switch (e.Button) {
            case MouseButtons.Left: {
                if (node != null)
                    this.DoDragDrop(node, DragDropEffects.All);
              break;
            }
            case MouseButtons.Right: {
              TContextMenu cm = new TContextMenu();
              FillTreeContextMenu(node, cm);
              cm.Show(Control.MousePosition);
              break;
            }
        }
        // A double click on a placeholder node creates a new dimension or user-defined hierarchy.
        // On a node backed by a table item, it focuses that item instead.
        if (e.Clicks == 2) {
            if(node == null)
                return;
          if (node.Tag != null)
            ShowPropertyGrid = true;
          else
            ShowPropertyGrid |= false;
          TRadarListItem li = Manager.FindTableItemByTag(node.Tag);
          if (li != null) {
            _CubeTables.FocusedListItem = li;
          } else {
            switch (node.TreeNodeType) {
              case TTreeNodeType.ntNewUserDefined:
                TCubeDimension d = node.Parent.Tag as TCubeDimension;
                _Manager.NewUDHierarchy(this, new TManagerArgs(d, RadarUtils.GetResStr("d_edNewUDHierarchy")));
                break;
              case TTreeNodeType.ntNewDimention:
                _Manager.AddNewDimQuery(this, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
                break;

            }
          }
        } // if == 2
    } // Procedure

    TCubeEditorTreeItem[] nodesundermouse = new TCubeEditorTreeItem[2];

    /// <summary>
    /// This keeps the current node under the mouse in slot 0 and the previous one in slot 1. The
    /// slots shift on every real change, and also whenever either value is null.
    /// </summary>
    TCubeEditorTreeItem NodeUnderMouse {
      get { return nodesundermouse[0]; }
      set {
        bool nisnull = value == null || nodesundermouse[0] == null;
        // Repeated moves over the same node leave the history unchanged, so slot 1 keeps the node
        // the mouse actually came from.
        if (!ReferenceEquals(nodesundermouse[0], value) || nisnull) {
          nodesundermouse[1] = nodesundermouse[0];
          nodesundermouse[0] = value;
        }
      }
    }

    private void CubeTreeView_MouseMove(object sender, MouseEventArgs e) {
      NodeUnderMouse = CubeTreeView.GetNodeAt(e.Location) as TCubeEditorTreeItem;
      RefreshStatusHelp(sender, NodeUnderMouse);
    }

    private void CubeTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
      RefreshEnabledMenu(e.Node as TCubeEditorTreeItem);
      if (e.Node != null)
        SelectedObject = e.Node.Tag;
    }

    private void tsbHierarchyUDAdd_Click(object sender, EventArgs e) {
        TCubeEditorTreeItem item = CubeTreeView.SelectedNode as TCubeEditorTreeItem;
        if (item == null)
          return;
        switch (item.TreeNodeType) {
        case TTreeNodeType.ntDimenstion:
        case TTreeNodeType.ntNewDimention: 
          {
          tsbHierarchyUDAdd.Tag = item.Tag;
          CMNewUDHierarchy(tsbHierarchyUDAdd, e);
          break;
        }
      }
    }

    private void tsbHierarchy_MouseEnter(object sender, EventArgs e) {
      TContextMenu pm = new TContextMenu();
      ToolStripMenuItem tsmi = tsbHierarchyAdd;
      ToolStripMenuItem tsmi2 = null;
      tsmi.DropDown.Items.Clear();
      bool valid = false;
      if(CubeTables.FocusedListItem != null && CubeTables.FocusedListItem.DataColumn != null)
        valid = (CubeTables.FocusedListItem.DataColumn.DataType == typeof(DateTime));
      foreach (TCubeDimension cd in Cube.Dimensions) {
        tsmi2 = pm.AddDrop(tsmi, cd.DisplayName, new EventHandler(CMAddHier), cd, "FolderDimen", Color.White);
        if (valid)
          tsmi2.Enabled = !Manager.AlreadyPresentDateTime(cd);
      }
      if (Cube.Dimensions.Count > 0)
        tsmi.DropDown.Items.Add(new ToolStripSeparator());
      pm.AddDrop(tsmi, RadarUtils.GetResStr("d_edCreateInNewDim"), new EventHandler(CMAddHierNewDim), this, "NewDocument", Color.White);
    }

    private void CMAddHierNewDim(object sender, EventArgs e) {
      if (_CubeTables.FocusedListItem == null)
        return;
      TCubeDimension newDim = _Manager.AddNewDimQuery(this, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
      if (newDim != null) {
        if (_CubeTables.FocusedListItem.DataColumn.DataType == typeof(DateTime))
          _Manager.AddHierTIMEToOLDDim(this, new TManagerArgs(_CubeTables.FocusedListItem, newDim));
        else
          _Manager.AddHierToOLDDim(this, new TManagerArgs(_CubeTables.FocusedListItem, newDim));
      }
    }

    private void CMAddHier(object sender, EventArgs e) {
      TCubeDimension d = (sender as ToolStripMenuItem).Tag as TCubeDimension;
      TRadarListItem li = _CubeTables.FocusedListItem;
      if (li != null)
        _Manager.AddHierToOLDDim(this, new TManagerArgs(li.DataColumn, d, li, li.CubeTable));
    }

    private void CMCallInfoEditor(object sender, EventArgs e) {
      TCubeHierarchy sndr = (sender as ToolStripMenuItem).Tag as TCubeHierarchy;
      if (InfoAttributeEditor.Show(sndr, this) == System.Windows.Forms.DialogResult.OK) {
        FillCubeTree();
      }
    }

    internal void CMAddHierToNewDim(object sender, EventArgs e) {
      if (CubeTables.FocusedListItem != null)
        if (CubeTables.FocusedListItem.Data == null)
        Manager.AddHierToNewDim(this, new TManagerArgs(CubeTables.FocusedListItem, (TCubeDimension)null));
    }

    private void CMRemoveDimention(object sender, EventArgs e) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      TCubeDimension dim = tsmi.Tag as TCubeDimension;
      _Manager.RemoveDimention(this, new TManagerArgs(dim, null));
    }

    private void CMRemoveMeasure(object sender, EventArgs e) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      TCubeMeasure m = tsmi.Tag as TCubeMeasure;
      string dName = m.DisplayName;
      _Manager.RemoveMeasure(this, new TManagerArgs(CubeTables.FactTable, m));
      RefreshItemsByName(dName, null);
    }

    /// <summary>
    /// Expects the sender's Tag to hold the tree node. The toolbar handlers set that Tag before
    /// calling this method.
    /// </summary>
    private void CMRemoveHierarchy(object sender, EventArgs e) {
      ToolStripItem tsmi = sender as ToolStripItem;
      TCubeEditorTreeItem item = tsmi.Tag as TCubeEditorTreeItem;
      TCubeHierarchy h = item.Tag as TCubeHierarchy;
      TCubeHierarchy hd = null;
      string dispname = h.FDisplayName;
      TRadarListItem li = GetItemsByData(h);
      switch (item.TreeNodeType) {
        case TTreeNodeType.ntHierAttr:
        case TTreeNodeType.ntHierUserDefined:
        case TTreeNodeType.ntHierParentChild:
        case TTreeNodeType.ntCalculatedHier:
          // The one-argument form is used when no table item shows the hierarchy.
          if (li != null)
            hd = _Manager.RemoveHierarchy(this, new TManagerArgs(h, null));
          else
            hd = _Manager.RemoveHierarchy(this, new TManagerArgs(h));
          break;
        case TTreeNodeType.ntHierChildAttr:
            _Manager.RemoveHierarchyFromChildList(this, new TManagerArgs(h));
            break;
      }
      RefreshItemsByName(dispname, hd);
      CubeTables.RefreshTableByName(h.FDataTable);
      // Only imHierarhy hierarchies hand the item whatever the removal returned.
      if(li != null)
        if(h.BIMembersType == TBIMembersType.ltNone)
          li.Hierarchy = hd;
    }

    private void CMNewDimention(object sender, EventArgs e) {
      _Manager.AddNewDimQuery(this, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
    }

    private void CMNewUDHierarchy(object sender, EventArgs e) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      TCubeDimension dim = tsmi.Tag as TCubeDimension;
      _Manager.NewUDHierarchy(this, new TManagerArgs(dim, null));
    }

    private void CMNewCalculatedMeas(object sender, EventArgs e) {
      _Manager.NewCalculatedMeas(this, new TManagerArgs(""));
    }

    private void CMNewCalculatedHier(object sender, EventArgs e) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      TCubeDimension dim = tsmi.Tag as TCubeDimension;
      _Manager.NewCalculatedHier(this, new TManagerArgs(dim, null));
    }

    internal void CMProperties(object sender, EventArgs e) {
      this.SelectedObject = (sender as ToolStripMenuItem).Tag;
      ShowPropertyGrid = true;
    }

    private void FillTreeContextMenu(TCubeEditorTreeItem node, TContextMenu cm) {
      if (node == null)
        return;
      TCubeDimension dim = node.Tag as TCubeDimension;
      TCubeMeasure m = node.Tag as TCubeMeasure;
      TCubeHierarchy h = node.Tag as TCubeHierarchy;
      ToolStripMenuItem tsmi = null;
      switch (node.TreeNodeType) {
        case TTreeNodeType.ntDimenstion: {
            cm.Add(RadarUtils.GetResStr("d_edRemoveDimension"), new EventHandler(CMRemoveDimention), dim, "delgroup", Color.White);
            tsmi = cm.Add(RadarUtils.GetResStr("d_edAddNewUDhier"), new EventHandler(CMNewUDHierarchy), dim, "NewDocument", Color.White);
            break;
          }
        case TTreeNodeType.itMeasure:
        case TTreeNodeType.ntCalculatedMeas:
          tsmi = cm.Add(RadarUtils.GetResStr("d_edRemoveMeasure"), new EventHandler(CMRemoveMeasure), m, "delgroup", Color.White);
          break;
        case TTreeNodeType.ntHierAttr:
        case TTreeNodeType.ntHierUserDefined:
        case TTreeNodeType.ntHierChildAttr:
        case TTreeNodeType.ntHierParentChild:
        case TTreeNodeType.ntCalculatedHier:
          tsmi = cm.Add(RadarUtils.GetResStr("d_edRemoveHierarchy"), new EventHandler(CMRemoveHierarchy), node, "delgroup", Color.White);
          if (h.Origin == THierarchyOrigin.hoAttribute || 
              h.Origin == THierarchyOrigin.hoParentChild)
              if (h.BIMembersType == TBIMembersType.ltNone) { 
            cm.AddSeparator(); 
            cm.Add(RadarUtils.GetResStr("rsInfoAttributesEditor")+" ...", new EventHandler(CMCallInfoEditor), h, "hoInfoAttribute", Color.Transparent);
          }
          break;
        case TTreeNodeType.ntNewDimention:
          tsmi = cm.Add(RadarUtils.GetResStr("d_edAddNewDimention"), new EventHandler(CMNewDimention), null, "NewDocument", Color.White);
          break;
        case TTreeNodeType.ntNewUserDefined:
          dim = node.Parent.Tag as TCubeDimension;
          tsmi = cm.Add(RadarUtils.GetResStr("d_edAddNewUDhier"), new EventHandler(CMNewUDHierarchy), dim, "NewDocument", Color.White);
          break;
        case TTreeNodeType.ntNewCalculatedMeas:
          cm.Add(RadarUtils.GetResStr("d_edNewCalculatedMeas"), new EventHandler(CMNewCalculatedMeas), dim, "NewDocument", Color.White);
          break;
        case TTreeNodeType.ntNewCalculatedHier:
          cm.Add(RadarUtils.GetResStr("d_edNewCalculatedHier"), new EventHandler(CMNewCalculatedHier), dim, "NewDocument", Color.White);
          break;
      }
      if (tsmi != null) {
        cm.AddSeparator();
        tsmi = cm.Add(RadarUtils.GetResStr("d_edProperties"), new EventHandler(CMProperties), node.Tag, "Properties", Color.White);
        if (node.TreeNodeType == TTreeNodeType.ntNewDimention || node.TreeNodeType == TTreeNodeType.ntNewUserDefined)
          tsmi.Enabled = false;
      }
    }

    private void CubeTreeView_DragOver(object sender, DragEventArgs e) {
      e.Data.GetFormats();
      TCubeEditorTreeItem source = null;
      if (e.Data.GetDataPresent(typeof(TCubeEditorTreeItem))) {
        source = e.Data.GetData(typeof(TCubeEditorTreeItem)) as TCubeEditorTreeItem;
      }
      TRadarListItem lisource = null;
      if (e.Data.GetDataPresent(typeof(TRadarListItem))) {
        lisource = e.Data.GetData(typeof(TRadarListItem)) as TRadarListItem;
      }
      // The effect starts at None and is raised only by a branch that also stores its action under
      // "DMA". Every early return therefore refuses the drop.
      e.Effect = DragDropEffects.None;
      System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
      point = CubeTreeView.PointToClient(point);
      TCubeEditorTreeItem dest = CubeTreeView.GetNodeAt(point.X, point.Y) as TCubeEditorTreeItem;
      TCubeHierarchy ch = null;
      TCubeHierarchy chChild = null;

      if (source != null) {
        if (dest == null)
          return;
        if (ReferenceEquals(source, dest))
          return;
        // Dropping a node onto its own parent would change nothing, so it is refused.
        if (source.Parent != null && ReferenceEquals(source.Parent, dest))
          return;

        bool testBITypeSet = false;

        TCubeHierarchy h = source.Tag as TCubeHierarchy;
        if (h != null) {
          // The check applies to hierarchies whose members are not of the imHierarhy type. Such a
          // hierarchy may only move within its own dimension.
          testBITypeSet = (h.BIMembersType != TBIMembersType.ltNone);
        }

        switch (source.TreeNodeType) {
          case TTreeNodeType.ntHierParentChild: {
              if (dest.TreeNodeType == TTreeNodeType.ntDimenstion) {
                TCubeDimension dim = dest.Tag as TCubeDimension;
                ch = source.Tag as TCubeHierarchy;
                if (dim.Hierarchies.Contains(ch))
                  return;
                e.Effect = DragDropEffects.Move;
                e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtFromDimToDim, ch, dim));
              }
              break;
            } // ntHierParentChild
          case TTreeNodeType.ntHierAttr:
          case TTreeNodeType.ntCalculatedHier: {
              switch (dest.TreeNodeType) {
                case TTreeNodeType.ntDimenstion: {
                    TCubeDimension dim = dest.Tag as TCubeDimension;
                    ch = source.Tag as TCubeHierarchy;
                    if (dim.Hierarchies.Contains(ch))
                      return;
                    if (testBITypeSet && !ReferenceEquals(ch.Dimension, dim))
                      return;
                      e.Effect = DragDropEffects.Move;
                    e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtFromDimToDim, ch, dim));
                    break;
                  }
                case TTreeNodeType.ntHierUserDefined: {
                    ch = source.Tag as TCubeHierarchy;
                    TCubeHierarchy d = dest.Tag as TCubeHierarchy;
                    if (d.ChildrenList.Contains(ch))
                      return;
                    TCubeDimension dim = dest.Parent.Tag as TCubeDimension;
                    if (testBITypeSet && !ReferenceEquals(ch.Dimension, dim))
                      return;
                    // A hierarchy may join a user-defined hierarchy only within its own dimension.
                    // This holds whatever the member type.
                    if (!ReferenceEquals(ch.Dimension, dim))
                      return;
                    e.Effect = DragDropEffects.Move;
                    e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtToUserdefined, ch, d));
                    break;
                  }
              };
              break;
            } // !ntHierAttr
          case TTreeNodeType.ntHierChildAttr: {
              TCubeDimension dim = dest.Tag as TCubeDimension;
              ch = source.Tag as TCubeHierarchy; chChild = null;
              // The drop target may be a dimension or any hierarchy inside it. For a hierarchy the
              // dimension comes from its owner.
              if (dim == null && dest.Tag is TCubeHierarchy) {
                dim = (dest.Tag as TCubeHierarchy).Dimension;
              }
              if (dim != null) {
                // This finds the user-defined hierarchy that currently holds the dragged child, so
                // it can be removed from there.
                foreach (TCubeHierarchy owner in dim.Hierarchies)
                  if (owner.ChildrenList.Contains(ch)) {
                    chChild = owner;
                    break;
                  }
              }
              if (dim != null) {
                // Dropping on the grandparent dimension, or on any sibling under it, takes the
                // child out of its user-defined hierarchy.
                if (ReferenceEquals(source.Parent.Parent, dest)
                    || ReferenceEquals(source.Parent.Parent, dest.Parent)) {
                    e.Effect = DragDropEffects.Move;
                  e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtFromUserDefined, ch, chChild, dim));
                }
              }
              // This assignment comes after the one above, so a drop on a dimension ends up as a
              // dimension move once the owner was found.
              if (dest.TreeNodeType == TTreeNodeType.ntDimenstion && chChild != null) {
                e.Effect = DragDropEffects.Move;
                e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtFromDimToDim,
                  ch, chChild, dim));
              }
              // Two children of the same user-defined hierarchy are reordered by dropping one onto
              // the other.
              if (dest.TreeNodeType == TTreeNodeType.ntHierChildAttr && ReferenceEquals(dest.Parent, source.Parent)) {
                ch = source.Tag as TCubeHierarchy;
                chChild = dest.Tag as TCubeHierarchy;
                TCubeHierarchy h3 = dest.Parent.Tag as TCubeHierarchy;
                if (chChild != null) {
                  e.Effect = DragDropEffects.Move;
                  e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtReorder, ch, chChild, h3));
                }
              }
              break;
            }
        }
      }
      if (lisource != null) {
        TCubeMeasure cmeasure = null;
        // A table item dropped on empty tree space either removes its measure or, if the item is
        // unused, starts a new dimension for it.
        if (dest == null) {
          if (lisource.Data != null) {
            cmeasure = lisource.Data as TCubeMeasure;
            if (cmeasure != null) {
              e.Effect = DragDropEffects.Move;
              e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtRemoveMeas, lisource, cmeasure));
            }
          } else {
            e.Effect = DragDropEffects.Move;
            e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddHierToNewDim, lisource, cmeasure));
          }
        } else {
          // Table items already used as a measure or hierarchy cannot be dropped onto nodes.
          if (lisource.Data != null)
            return;
          switch (dest.TreeNodeType) {
            case TTreeNodeType.itKPIRoot:
            case TTreeNodeType.itKPI:
            case TTreeNodeType.ntHierChildAttr:
            case TTreeNodeType.ntNewUserDefined: {
                break;
              }
            case TTreeNodeType.ntDimenstion:
            case TTreeNodeType.ntHierAttr:
            case TTreeNodeType.ntHierUserDefined:
            case TTreeNodeType.ntHierParentChild: {
                if (lisource.DataColumn.DataType == typeof(DateTime)) {
                  TCubeDimension dimt = dest.Tag as TCubeDimension;
                  // For a drop on a hierarchy node, the dimension is taken from the parent node.
                  // Each dimension may hold only one DateTime hierarchy.
                  if (dimt == null)
                    dimt = dest.Parent.Tag as TCubeDimension;
                  if (dimt == null)
                    break;
                  if (Manager.AlreadyPresentDateTime(dimt)) break;
                  e.Effect = DragDropEffects.Move;
                  e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddHierarchy, lisource, dest.Tag));
                  break;
                }
                e.Effect = DragDropEffects.Move;
                e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddHierarchy, lisource, dest.Tag));
                break;
              }
            case TTreeNodeType.ntNewDimention: {
                e.Effect = DragDropEffects.Move;
                e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddHierToNewDim, lisource, dest.Tag));
                break;
              }
            case TTreeNodeType.ntMeasureRoot: {
                // A measure may come only from the fact table. When no fact table is set yet, any
                // table is accepted.
                if (ReferenceEquals(CubeTables.FactTable, lisource.CubeTable)
                    || CubeTables.FactTable == null) {
                  e.Effect = DragDropEffects.Move;
                  e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddMeasure, lisource, null));
                }
                break;
              }
            case TTreeNodeType.itMeasure:
            case TTreeNodeType.ntNewMeasure: {
                if (ReferenceEquals(CubeTables.FactTable, lisource.CubeTable) || CubeTables.FactTable == null) {
                  e.Effect = DragDropEffects.Move;
                  e.Data.SetData("DMA", new TDragManagerArgs(TDragActionType.dtAddMeasure, lisource, null));
                }
                break;
              } // case != lisource.Data == null
          }// switch
        }// else dest == null 
      }
    } //Procedure

    private void CubeTreeView_DragDrop(object sender, DragEventArgs e) {
      // DragOver stores the planned action under the "DMA" key. A drop with no plan, because
      // DragOver set no effect, ends here without changes.
      TDragManagerArgs tdam = e.Data.GetData("DMA") as TDragManagerArgs; 
      if (tdam == null) 
        return;
      int idxUD;
      switch (tdam.DragType) {
        case TDragActionType.dtFromDimToDim: {
            // The hierarchy leaves its old dimension before Init binds it to the new one. Init
            // therefore runs against a hierarchy that belongs to exactly one dimension.
            tdam.CubeHierarchy.Dimension.Hierarchies.Remove(tdam.CubeHierarchy);
            Manager.RemoveFullFromDimention(tdam.CubeHierarchy);
            tdam.CubeDimension.Hierarchies.Add(tdam.CubeHierarchy);
            tdam.CubeHierarchy.Init(tdam.CubeDimension);
            FillCubeTree();
            return;
          }
        case TDragActionType.dtToUserdefined: {
            tdam.CubeHierarchyUD.ChildrenList.Add(tdam.CubeHierarchy);
            FillCubeTree();
            return;
          }
        case TDragActionType.dtFromUserDefined: {
            tdam.CubeHierarchyUD.ChildrenList.Remove(tdam.CubeHierarchy);
            FillCubeTree();
            return;
          }
        case TDragActionType.dtReorder: {
            // The target's index is read before the dragged child is removed. For children
            // [A,B,C], dropping A on C gives index 2: removing A leaves [B,C], and inserting at 2
            // gives [B,C,A]. Dropping C on A gives index 0 and then [C,A,B].
            idxUD = tdam.CubeHierarchyUD.ChildrenList.IndexOf(tdam.CubeHierarchy2);
            // If the target is no longer in the children list, the order is left unchanged and the
            // tree is only redrawn.
            if (idxUD > -1) {
              tdam.CubeHierarchyUD.ChildrenList.Remove(tdam.CubeHierarchy);
              tdam.CubeHierarchyUD.ChildrenList.Insert(idxUD, tdam.CubeHierarchy);
            }
            FillCubeTree();
            return;
          }
        case TDragActionType.dtRemoveMeas: {
            _Manager.RemoveMeasure(this, new TManagerArgs(CubeTables.FactTable, tdam.Data as TCubeMeasure));
            tdam.RadarListItem.Measure = null;
            return;
          }
        case TDragActionType.dtAddMeasure: {
            // The list item is marked as a measure and focused after the manager creates the
            // measure, so the toolbar refresh sees the new state.
            TCubeMeasure c = _Manager.AddMeasure(this, new TManagerArgs(tdam.RadarListItem, null));
            tdam.RadarListItem.Measure = c;
            tdam.RadarListItem.ItemsType = TItemsType.itMeasure;
            CubeTables.FocusedListItem = tdam.RadarListItem;
            return;
          }
        case TDragActionType.dtAddHierarchy: {
            TCubeDimension cd = tdam.Data as TCubeDimension;
            TCubeHierarchy hd = tdam.Data as TCubeHierarchy;
            if (hd != null)
              cd = hd.Dimension;
            if (tdam.RadarListItem.DataColumn.DataType == typeof(DateTime))
              _Manager.AddHierTIMEToOLDDim(this, new TManagerArgs(tdam.RadarListItem, cd));
            else
              _Manager.AddHierToOLDDim(this, new TManagerArgs(tdam.RadarListItem, cd));
            CubeTables.FocusedListItem = tdam.RadarListItem;
            break;
          }

        case TDragActionType.dtAddHierToNewDim: {
            // The user may cancel the new-dimension prompt; a null dimension means no hierarchy is
            // added.
            TCubeDimension newdim = 
              _Manager.AddNewDimQuery(this, new TManagerArgs(tdam.RadarListItem, (TCubeDimension)null));
            if (newdim == null)
              return;
            // DateTime columns go through the time-hierarchy path. All other types get a plain
            // attribute hierarchy.
            if (tdam.RadarListItem.DataColumn.DataType == typeof(DateTime))
              _Manager.AddHierTIMEToOLDDim(this, new TManagerArgs(tdam.RadarListItem, newdim));
            else
              _Manager.AddHierToOLDDim(this, new TManagerArgs(tdam.RadarListItem, newdim));
            CubeTables.FocusedListItem = tdam.RadarListItem;
            break;
          }
      }
    }

    private void tsbTreeRefresh_Click(object sender, EventArgs e) {
      FillCubeTree();
    }

    /// <summary>
    /// An item is matched by its visible text. Null data leaves matched items unchanged, while data
    /// of any other type clears both the measure and the hierarchy.
    /// </summary>
    private void RefreshItemsByName(string AName, object AData) {
      foreach (TCubeTable cti in _CubeTables.CubeTables) {
        for (int i = 0; i < cti.RadarList.ItemsCount; i++) {
          TRadarListItem tsrli = cti.RadarList.Item(i);
          bool b = tsrli.Text == AName;
          if (b) {
            if (AData is TCubeHierarchy) {
              tsrli.Hierarchy = AData as TCubeHierarchy;
            } else if (AData is TCubeMeasure) {
              tsrli.Measure = AData as TCubeMeasure;
            } else if (AData != null) {
              tsrli.Measure = null;
              tsrli.Hierarchy = null;
            }
          }
        } // for i
      }
    }

    /// <summary>
    /// An item matches when it holds the very same object. Non-imHierarhy hierarchies also match an
    /// item whose hierarchy has the same table, display field and ID field.
    /// </summary>
    internal TRadarListItem GetItemsByData(object AData) {
      foreach (TCubeTable cti in _CubeTables.CubeTables) {
        for (int i = 0; i < cti.RadarList.ItemsCount; i++) {
          TRadarListItem tsrli = cti.RadarList.Item(i);
          if (ReferenceEquals(tsrli.Data, AData))
            return tsrli;
          if (tsrli.Hierarchy != null && tsrli.Hierarchy.BIMembersType != TBIMembersType.ltNone 
              && AData is TCubeHierarchy) {
            TCubeHierarchy ch1 = tsrli.Hierarchy;
            TCubeHierarchy ch2 = AData as TCubeHierarchy;
            if (ch1.FDataTable == ch2.FDataTable && ch1.FDisplayField == ch2.FDisplayField && ch1.FIDField == ch2.FIDField)
              return tsrli;
          }
        } // for i
      }
      return null;
    }

    private void toolStripButton3_Click(object sender, EventArgs e) {
      toolStripButton3.Checked = !toolStripButton3.Checked;
      ShowPropertyGrid = toolStripButton3.Checked;
    }

    public bool ShowPropertyGrid {
      get { return !splitContainer1.Panel2Collapsed; }
      set {
        splitContainer1.Panel2Collapsed = !value;
        toolStripButton3.Checked = value;
      }
    }

    private void _CubeTables_Load(object sender, EventArgs e) {

    }

    /// <summary>
    /// Does nothing while the history is disabled. Otherwise it stores a snapshot of the cube for
    /// undo and re-enables Apply.
    /// </summary>
    private void MakeAction() {
      if (!EditorHistory.Enabled)
        return;
      EditorHistory.SaveState(_Cube);
      RefreshEnabledMenu(null);
      tsbApply.Enabled = true;
    }

    private void tsbOK_Click(object sender, EventArgs e) {
      ResultDialog = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Apply saves a snapshot and then clears the history, so later undo cannot go back past this
    /// point.
    /// </summary>
    private void tsbApply_Click(object sender, EventArgs e) {
      EditorHistory.SaveState(_Cube);
      EditorHistory.Clear();
      RefreshEnabledMenu(null);
      tsbApply.Enabled = false;
    }

    private void tsbCancel_Click(object sender, EventArgs e) {
      // Cancel rolls back every recorded change. If the fact table then has no measures left, the
      // fact table name is cleared.
      EditorHistory.UndoAll(ref _Cube);
      _Cube.MapChanged();
      ResultDialog = DialogResult.Cancel;
      if (CubeTables.FactTable != null) {
        TCubeTable ft = CubeTables.FactTable;
        bool measflag = false;
        foreach (TRadarListItem tcm in ft)
          if (tcm.Measure != null) {
            measflag = true;
            break;
          }
        if (!measflag)
          _Cube.FactTableName = String.Empty;
      }
      this.Close();
    }

    /// <summary>
    /// On close, any hierarchy with both an ID field and a parent field becomes parent-child. The
    /// user is warned, without blocking the close, if there is no dimension, no hierarchy or no
    /// measure.
    /// </summary>
    private void TCubeEditor_FormClosed(object sender, FormClosedEventArgs e) {
      int countdim = 0;
      int counthier = 0;
      foreach (TCubeDimension dim in _Cube.Dimensions) {
        countdim++;
        foreach (TCubeHierarchy hier in dim.Hierarchies) {
          counthier++;
          if (!String.IsNullOrEmpty(hier.IDField)
            && !String.IsNullOrEmpty(hier.ParentField)) {
            hier.Origin = THierarchyOrigin.hoParentChild;
          }
        }
      }
      if (countdim < 1 || counthier < 1) {
        MessageBox.Show(
          "The Cube structure hasn’t been defined completely.\n" +
          "At least one dimension and hierarchy must be defined.",
          "Cube editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      if (_Cube.Measures.Count < 1) {
        MessageBox.Show(
          "The Cube structure hasn’t been defined completely.\n" +
          "At least one measure must be defined.",
          "Cube editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      // The final size and window state are stored with the cube.
      this.TCubeEditor_SizeChanged(this, EventArgs.Empty);
    }

    private void tsbUndo_Click(object sender, EventArgs e) {
      _EditorHistory.Undo(ref _Cube);
      _Cube.MapChanged();
      FillCubeTree();
      CubeTables.RefreshTables(false);
      RefreshEnabledMenu(null);
    }

    private void tsbRedo_Click(object sender, EventArgs e) {
      _EditorHistory.Redo(ref _Cube);
      _Cube.MapChanged();
      FillCubeTree();
      CubeTables.RefreshTables(false);
      RefreshEnabledMenu(null);
    }

    private void tsbLearningMode_Click(object sender, EventArgs e) {
      tsbLearningMode.Checked = !tsbLearningMode.Checked;
      tableLayoutPanel1.Parent = tsbLearningMode.Checked ? pnBackTables : null;
    }

    private void tgLabel1_SizeChanged(object sender, EventArgs e) {
      tableLayoutPanel1.PerformLayout();
      gbBrief.PerformLayout();
      // Each container is 20 pixels taller than its content. For example, a 99-pixel label gives a
      // 119-pixel box and a 139-pixel panel.
      gbBrief.Height = tgLabel1.Height + 20;
      tableLayoutPanel1.Height = gbBrief.Height + 20;
      btnMoreHelp.Height = gbBrief.Height;
      CubeTables.PerformLayout();
      btnMoreHelp.PerformLayout();
    }

    private void tsbAutoPlaced_Click(object sender, EventArgs e) {
      // Turning hand placement off lets the tables lay out automatically. The saved window
      // geometry is then no longer restored on open.
      Cube.CubeTablePositions.HandPlaced = false;

      CubeTables.AutoPlaced(Cube.CubeTablePositions.HandPlaced);
    }

    private void btnMoreHelp_Click(object sender, EventArgs e) {
      System.Diagnostics.Process.Start("http://www.vendor.example/support/redirect.aspx?way=3");
    }

    private void tsbHome_Click(object sender, EventArgs e) {
      System.Diagnostics.Process.Start("http://www.vendor.example");
    }

    /// <summary>
    /// Later checks override earlier ones. A null sender clears the hint, and toolbar buttons show
    /// their own tooltip text.
    /// </summary>
    internal void RefreshStatusHelp(object sender, object AData) {
      string _Hint;
      if (sender == null) _Hint = ""; else   
      _Hint = "It's recommended to use context menus to define a Cube structure";
      if (sender is TCubeEditorTree) {
        _Hint = "The Cube structure area. Drag here table fields to create measures and dimensions";
        if (AData is TCubeEditorTreeItem) {
          TCubeEditorTreeItem treeItem = AData as TCubeEditorTreeItem;
          _Hint = "Contains cube measures. Double click to open/hide the properties window";
          switch(treeItem.TreeNodeType) {
            case TTreeNodeType.itMeasure: 
              _Hint = "Contains cube measures. Double-click to open/hide the properties window. Drag here an unmarked table item to create a new measure"; 
              break;
            case TTreeNodeType.ntDimenstion: 
              _Hint = "Contains a cube hierarchy. Double-click to open/hide the properties window. Drag here an unmarked table item to create new attribute (flat) hierarchy in this dimension"; 
              break;
            case TTreeNodeType.ntHierAttr: 
            case TTreeNodeType.ntHierUserDefined: 
            case TTreeNodeType.ntHierChildAttr:
              _Hint = "You can change the hierarchy position by dragging it."; break;
            case TTreeNodeType.ntNewMeasure: 
              _Hint = "Double-click the node to create a new measure"; 
              break;
            case TTreeNodeType.ntNewDimention: 
              _Hint = "Double-click the node to create a new dimension"; 
              break;
            case TTreeNodeType.ntNewUserDefined: 
              _Hint = "Double-click to create a new multilevel hierarchy"; 
              break;
              
          } // switch == TTreeNodeType
          // The hint for a tree node is also copied into that node's tooltip.
          treeItem.ToolTipText = _Hint;
        }
      }
      if (sender is TRadarListItem) {
        TRadarListItem rli = sender as TRadarListItem;
        switch (rli.ItemsType) {
          case TItemsType.itNone: _Hint = "Drag this item to the Cube structure area to use in in the Cube"; break;
          case TItemsType.itUDDateTime: _Hint = "Press button to edit contents and properties of the hierarchy which based on this item"; break;
          case TItemsType.itMeasure: 
          case TItemsType.itHierAttribute:
          case TItemsType.itHierParendChild:
            _Hint = "To delete the element from the cube drag it to a free area of the cube structure"; break;
        } // switch rli.ItemsType
      }
      if (sender is ToolStripButton) {
        ToolStripButton tsi = sender as ToolStripButton;
        _Hint = tsi.ToolTipText;
      }
      lbHelp.Text = _Hint;
    }

    private void tsbBtns_MouseMove(object sender, MouseEventArgs e) {
      RefreshStatusHelp(sender, null);
    }

    private void tsi_MouseLeave(object sender, EventArgs e) {
      RefreshStatusHelp(null, null);
    }

    private void _CubeTables_Scroll(object sender, ScrollEventArgs e) {
      // A scroll event changes only the coordinate for its orientation. The stored size is kept.
      System.Drawing.Rectangle sclvalue = Cube.CubeTablePositions.ScrollValue;
      switch (e.ScrollOrientation) {
        case ScrollOrientation.HorizontalScroll:
          Cube.CubeTablePositions.ScrollValue = new Rectangle(
            new Point(e.NewValue, sclvalue.Y), sclvalue.Size); break;
        case ScrollOrientation.VerticalScroll:
          Cube.CubeTablePositions.ScrollValue = new Rectangle(
            new Point(sclvalue.X, e.NewValue), sclvalue.Size); break;
        default: return;
      } 
    }

    private void TCubeEditor_SizeChanged(object sender, EventArgs e) {
      Cube.CubeTablePositions.EditorSize = this.Size;
      Cube.CubeTablePositions.FormWindowState = WindowState;
    }

    private void _CubeTables_SizeChanged(object sender, EventArgs e) {
      System.Drawing.Rectangle sclvalue = Cube.CubeTablePositions.ScrollValue;
      Cube.CubeTablePositions.ScrollValue = new Rectangle(sclvalue.Location, CubeTables.Size);
    }

    private void TCubeEditor_LocationChanged(object sender, EventArgs e) {
      Cube.CubeTablePositions.FormLocation = this.Location;
      Cube.CubeTablePositions.FormWindowState = WindowState;
    }

    /// <summary>
    /// The wizard runs only on an empty cube. If the user cancels the wizard, the editor is left
    /// untouched.
    /// </summary>
    internal void tsbAutoStructured_Click(object sender, EventArgs e) {
      if (!EmptyCube(_Cube)) 
        return;
#if CYRITIA_WEB
      if (!OLAPCubeWizard.EditCubeHidePreview(_Cube))
        return;
#else
      // the WinForms wizard opens this editor itself: here the structure is built in place
      AutoStructure();
#endif
      FillTablesData();
      CubeTables.Size = Cube.CubeTablePositions.ScrollValue.Size;
      this.ScrollControlIntoView(this.CubeTables);
      FillCubeTree();
    }

#if !CYRITIA_WEB
    /// <summary>
    /// The structure the wizard makes, field by field as the list items' own commands do: the
    /// numeric fields of the fact table that are no keys become measures, the other fields that are
    /// no keys become attribute hierarchies, one dimension a table, named after it.
    /// </summary>
    private void AutoStructure() {
      TCubeTable fact = CubeTables.FactTable;
      if (fact == null && CubeTables.CubeTables.List.Count == 1)
        fact = CubeTables.CubeTables.List[0];
      foreach (TCubeTable ct in CubeTables) {
        TCubeDimension dim = null;
        foreach (TRadarListItem li in ct) {
          if (li.DataColumn == null || li.IsPrimaryKey || li.ArrowPresent || li.Measure != null || li.Hierarchy != null)
            continue;
          if (ct == fact && Info.IsNumeric(li.DataColumn.DataType)) {
            li.CMAddMeasure(this, EventArgs.Empty);
            continue;
          }
          if (dim == null)
            dim = Manager.AddNewDim(this, ct.TableName);
          li.Hierarchy = Manager.AddHierToOLDDim(li, new TManagerArgs(li, dim));
        }
      }
    }
#endif

    /// <summary>
    /// True only when the cube has no measures and no dimensions.
    /// </summary>
    static internal bool EmptyCube(TOLAPCube ACube) {
      if (ACube.Measures.Count  > 0)
        return false;
      if (ACube.Dimensions.Count > 0)
      return false;
      if (ACube.Measures.Count > 0)
        return false;
      return true;
    }

    /// <summary>
    /// Selects the first node tagged with the data, opens the property grid and expands every
    /// ancestor. The recursion continues into later siblings.
    /// </summary>
    private void ShowNodeWithDataTREE(TreeNodeCollection ANodes, object AData) {
      foreach (TreeNode tn in ANodes) {
        TCubeEditorTreeItem tcti = tn as TCubeEditorTreeItem;
        if (ReferenceEquals(tcti.Tag, AData)) {
          TreeNode top = tn;
          CubeTreeView.SelectedNode = top;
          SelectedObject = AData;
          ShowPropertyGrid = true;
          do {
            top = top.Parent;
            if (top == null)
              break;
            top.Expand();
          } while (top.Parent != null);
          break;
        }
        ShowNodeWithDataTREE(tn.Nodes, AData);
      }
    }

    /// <summary>
    /// The selection is cleared first, so null data leaves nothing selected.
    /// </summary>
    internal void ShowNodeWithData(object AData) {
      CubeTreeView.SelectedNode = null;
      if (AData == null)
        return;
      ShowNodeWithDataTREE(CubeTreeView.Nodes, AData);
      CubeTreeView.Invalidate();
    }
    
    ToolTip _ToolTip;
    /// <summary>
    /// The balloon tooltip is created once and then reused for every control.
    /// </summary>
    internal void SetTooltip(Control AData, object AObj) {
      if(_ToolTip == null) { 
        _ToolTip = new ToolTip(); 
        _ToolTip.ToolTipIcon = ToolTipIcon.Info;
        _ToolTip.IsBalloon =true;
      } 
      SetTooltipText(_ToolTip, AData, AObj);
    }

    internal void SetTooltipText(ToolTip Att, Control AData, object AObj) {
      IDescriptionable idesc = AObj as IDescriptionable;
      if (idesc != null) {
      Att.ToolTipTitle = "Description:";
      Att.SetToolTip(AData, idesc.Description);
      } else
      Att.SetToolTip(AData, String.Empty);
    }

    /// <summary>
    /// Opening an empty cube offers the wizard once, right after the form first appears.
    /// </summary>
    private void TCubeEditor_Shown(object sender, EventArgs e) {
      if (!EmptyCube(_Cube))
        return;
#if CYRITIA_WEB
      if (!OLAPCubeWizard.EditCubeHidePreview(_Cube))
        return;
#else
      TCubeWizard.ShowFor(this);
      if (EmptyCube(_Cube))
        return;
#endif
      FillTablesData();
      CubeTables.Size = Cube.CubeTablePositions.ScrollValue.Size;
      this.ScrollControlIntoView(this.CubeTables);
      FillCubeTree();
    }
    #endregion

    #region auto fill
    //  auto fill
    public static void AutoFillCubeStructure(TOLAPCube cube, 
      string __DEMO_FACT, string[] p) {
      AutoFillCubeStructure_WF(cube, __DEMO_FACT, p);
      // The cube is activated only after the whole structure is filled, whatever Active was
      // before.
      cube.Active = true;
    }
    
    public static void AutoFillCubeStructure_WF(TOLAPCube cube, 
      string factTableName, string[] ignoreFields) {
        // A throwaway editor is built and prepared without ever being shown. This runs the same
        // table loading and the same wizard as the interactive path. The using block disposes it
        // afterwards.
        using (TCubeEditor CE = new TCubeEditor(cube)) {
            CE.PrepareShowEditor();
            foreach (TCubeTable ct in CE.CubeTables) {
                // The fact table is marked before the wizard runs, so the wizard sees which table
                // the caller chose. If no table has that name, nothing is marked.
                if (ct.DataTable.TableName == factTableName) {
                    ct.ItsFactTable = true;
                    break;
                }
            }
            CE.tsbAutoStructured_Click(CE, EventArgs.Empty);
            CE.Cube.CubeTablePositions.HandPlaced = false;
            if (ignoreFields != null &&  ignoreFields.Length > 0) {
              // The measures are copied to an array first because measures are removed inside the
              // loop. Removing from the collection while enumerating it directly would break the
              // enumeration.
              TCubeMeasure[] ms = cube.Measures.ToArray();
              foreach (TCubeMeasure m in ms) {
                  // A measure is dropped when its source field appears in ignoreFields. Names are
                  // compared exactly, with case.
                  if (Array.IndexOf(ignoreFields, m.SourceField) >= 0) {
                    cube.Measures.Remove(m);
                  }
              }
            }
        }
    }
    #endregion
  } // Class TCubeEditor
} // NS design 

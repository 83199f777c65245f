using System;

namespace DEMO.DESKTOP 
{
  partial class TfmMain
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfmMain));
      SydeMex.WinForms.Desktop.TCubeTablePosition Categories_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Customers_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Employees_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition EmployeeTerritories_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Order_Details_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Orders_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Products_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Region_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Shippers_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Territories_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.Desktop.TCubeTablePosition Suppliers_pos = new SydeMex.WinForms.Desktop.TCubeTablePosition();
      SydeMex.WinForms.TCubeDimension cubeDimension3 = new SydeMex.WinForms.TCubeDimension();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy5 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy6 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy7 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy8 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy9 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeDimension cubeDimension4 = new SydeMex.WinForms.TCubeDimension();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy13 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy14 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy15 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy16 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeDimension cubeDimension5 = new SydeMex.WinForms.TCubeDimension();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy22 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TInfoAttribute InfoAttr25 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr26 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr27 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr28 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr29 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr30 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr31 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy23 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy24 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy25 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy26 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy27 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy28 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeDimension cubeDimension6 = new SydeMex.WinForms.TCubeDimension();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy29 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeDimension cubeDimension7 = new SydeMex.WinForms.TCubeDimension();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy30 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TInfoAttribute InfoAttr32 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr33 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr34 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr35 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr36 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr37 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TInfoAttribute InfoAttr38 = new SydeMex.WinForms.TInfoAttribute();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy31 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy32 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy33 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy34 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy35 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeHierarchy cubeHierarchy36 = new SydeMex.WinForms.TCubeHierarchy();
      SydeMex.WinForms.TCubeMeasure cubeMeasure3 = new SydeMex.WinForms.TCubeMeasure();
      SydeMex.WinForms.TCubeMeasure cubeMeasure4 = new SydeMex.WinForms.TCubeMeasure();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo1 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo2 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo3 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo4 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo5 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo6 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo7 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      SydeMex.WinForms.Desktop.TableAdapterInfo TaInfo8 = new SydeMex.WinForms.Desktop.TableAdapterInfo();
      this.northwind = new DEMO.DESKTOP.Northwind();
      this.OLAPCube = new SydeMex.WinForms.Desktop.TOLAPCube();
      ((System.ComponentModel.ISupportInitialize)(this.DashDockPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.northwind)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.OLAPCube)).BeginInit();
      this.SuspendLayout();
      // 
      // IL2
      // 
      this.IL2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL2.ImageStream")));
      this.IL2.Images.SetKeyName(0, "");
      this.IL2.Images.SetKeyName(1, "");
      this.IL2.Images.SetKeyName(2, "");
      this.IL2.Images.SetKeyName(3, "");
      this.IL2.Images.SetKeyName(4, "");
      this.IL2.Images.SetKeyName(5, "");
      this.IL2.Images.SetKeyName(6, "");
      this.IL2.Images.SetKeyName(7, "");
      this.IL2.Images.SetKeyName(8, "");
      this.IL2.Images.SetKeyName(9, "");
      this.IL2.Images.SetKeyName(10, "");
      this.IL2.Images.SetKeyName(11, "");
      this.IL2.Images.SetKeyName(12, "");
      this.IL2.Images.SetKeyName(13, "");
      this.IL2.Images.SetKeyName(14, "");
      this.IL2.Images.SetKeyName(15, "");
      this.IL2.Images.SetKeyName(16, "");
      this.IL2.Images.SetKeyName(17, "");
      this.IL2.Images.SetKeyName(18, "");
      this.IL2.Images.SetKeyName(19, "");
      this.IL2.Images.SetKeyName(20, "");
      this.IL2.Images.SetKeyName(21, "");
      this.IL2.Images.SetKeyName(22, "");
      this.IL2.Images.SetKeyName(23, "");
      this.IL2.Images.SetKeyName(24, "");
      this.IL2.Images.SetKeyName(25, "");
      this.IL2.Images.SetKeyName(26, "");
      this.IL2.Images.SetKeyName(27, "");
      this.IL2.Images.SetKeyName(28, "");
      this.IL2.Images.SetKeyName(29, "");
      // 
      // DashDockPanel
      // 
      this.DashDockPanel.LayoutSerializedStrings = new string[] {
        "<!--DockPanel configuration file. Author: Jane Sample, all rights reserv" +
            "ed.-->",
        "<!--!!! AUTOMATICALLY GENERATED FILE. DO NOT MODIFY !!!-->",
        "<DockPanel FormatVersion=\"1.0\" DockLeftPortion=\"0.25\" DockRightPortion=\"0.2" +
            "5\" DockTopPortion=\"0.25\" DockBottomPortion=\"0.25\" ActiveDocumentPane=\"-1\"" +
            " ActivePane=\"-1\">",
        "  <Contents Count=\"8\">",
        "    <Content ID=\"0\" PersistString=\"QuickFilter\" AutoHidePortion=\"0.25\" IsH" +
            "idden=\"True\" IsFloat=\"False\" />",
        "    <Content ID=\"1\" PersistString=\"Modificators\" AutoHidePortion=\"0.25\" IsH" +
            "idden=\"True\" IsFloat=\"False\" />",
        "    <Content ID=\"2\" PersistString=\"ModificatorsSettings\" AutoHidePortion=\"0." +
            "25\" IsHidden=\"True\" IsFloat=\"False\" />",
        "    <Content ID=\"3\" PersistString=\"Page\" AutoHidePortion=\"0.25\" IsHidden=\"Tr" +
            "ue\" IsFloat=\"False\" />",
        "    <Content ID=\"4\" PersistString=\"Column\" AutoHidePortion=\"0.25\" IsHidden=" +
            "\"True\" IsFloat=\"False\" />",
        "    <Content ID=\"5\" PersistString=\"Tree\" AutoHidePortion=\"0.25\" IsHidden=\"Tr" +
            "ue\" IsFloat=\"False\" />",
        "    <Content ID=\"6\" PersistString=\"Row\" AutoHidePortion=\"0.25\" IsHidden=\"True" +
            "\" IsFloat=\"False\" />",
        "    <Content ID=\"7\" PersistString=\"Measure\" AutoHidePortion=\"0.25\" IsHidden=" +
            "\"True\" IsFloat=\"False\" />",
        "  </Contents>",
        "  <Panes Count=\"8\">",
        "    <Pane ID=\"0\" DockState=\"DockRight\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"0\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"1\" DockState=\"DockRight\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"1\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"2\" DockState=\"DockRight\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"2\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"3\" DockState=\"DockTop\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"3\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"4\" DockState=\"DockTop\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"4\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"5\" DockState=\"DockLeft\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"5\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"6\" DockState=\"DockLeft\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"6\" />",
        "      </Contents>",
        "    </Pane>",
        "    <Pane ID=\"7\" DockState=\"DockLeft\" ActiveContent=\"-1\">",
        "      <Contents Count=\"1\">",
        "        <Content ID=\"0\" RefID=\"7\" />",
        "      </Contents>",
        "    </Pane>",
        "  </Panes>",
        "  <DockWindows>",
        "    <DockWindow ID=\"0\" DockState=\"Document\" ZOrderIndex=\"1\">",
        "      <NestedPanes Count=\"0\" />",
        "    </DockWindow>",
        "    <DockWindow ID=\"1\" DockState=\"DockLeft\" ZOrderIndex=\"5\">",
        "      <NestedPanes Count=\"3\">",
        "        <Pane ID=\"0\" RefID=\"5\" PrevPane=\"-1\" Alignment=\"Bottom\" Proportion=\"0" +
            ".5\" />",
        "        <Pane ID=\"1\" RefID=\"6\" PrevPane=\"5\" Alignment=\"Bottom\" Proportion=\"0." +
            "6\" />",
        "        <Pane ID=\"2\" RefID=\"7\" PrevPane=\"6\" Alignment=\"Bottom\" Proportion=\"0." +
            "5\" />",
        "      </NestedPanes>",
        "    </DockWindow>",
        "    <DockWindow ID=\"2\" DockState=\"DockRight\" ZOrderIndex=\"3\">",
        "      <NestedPanes Count=\"3\">",
        "        <Pane ID=\"0\" RefID=\"0\" PrevPane=\"-1\" Alignment=\"Bottom\" Proportion=\"0.5" +
            "\" />",
        "        <Pane ID=\"1\" RefID=\"1\" PrevPane=\"0\" Alignment=\"Bottom\" Proportion=\"0.7" +
            "\" />",
        "        <Pane ID=\"2\" RefID=\"2\" PrevPane=\"1\" Alignment=\"Bottom\" Proportion=\"0.4" +
            "\" />",
        "      </NestedPanes>",
        "    </DockWindow>",
        "    <DockWindow ID=\"3\" DockState=\"DockTop\" ZOrderIndex=\"4\">",
        "      <NestedPanes Count=\"2\">",
        "        <Pane ID=\"0\" RefID=\"3\" PrevPane=\"-1\" Alignment=\"Right\" Proportion=\"0.5" +
            "\" />",
        "        <Pane ID=\"1\" RefID=\"4\" PrevPane=\"3\" Alignment=\"Bottom\" Proportion=\"0.4" +
            "\" />",
        "      </NestedPanes>",
        "    </DockWindow>",
        "    <DockWindow ID=\"4\" DockState=\"DockBottom\" ZOrderIndex=\"6\">",
        "      <NestedPanes Count=\"0\" />",
        "    </DockWindow>",
        "  </DockWindows>",
        "  <FloatWindows Count=\"0\" />",
        "</DockPanel>"};
      this.DashDockPanel.Size = new System.Drawing.Size(988, 470);
      // 
      // northwind
      // 
      this.northwind.DataSetName = "Northwind";
      this.northwind.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // OLAPCube
      // 
      this.OLAPCube.CubeTablePositions.AddRange(new SydeMex.WinForms.Desktop.TCubeTablePosition[] {
            Categories_pos,
            Customers_pos,
            Employees_pos,
            EmployeeTerritories_pos,
            Order_Details_pos,
            Orders_pos,
            Products_pos,
            Region_pos,
            Shippers_pos,
            Territories_pos,
            Suppliers_pos});
      this.OLAPCube.DataSet = this.northwind;
      Categories_pos.Name = "Categories";
      Categories_pos.Position = new System.Drawing.Point(721, 15);
      Customers_pos.Name = "Customers";
      Customers_pos.Position = new System.Drawing.Point(447, 402);
      Employees_pos.Name = "Employees";
      Employees_pos.Position = new System.Drawing.Point(798, 276);
      EmployeeTerritories_pos.Name = "EmployeeTerritories";
      EmployeeTerritories_pos.Position = new System.Drawing.Point(496, 15);
      Order_Details_pos.Name = "Order Details";
      Order_Details_pos.Position = new System.Drawing.Point(26, 15);
      Orders_pos.Name = "Orders";
      Orders_pos.Position = new System.Drawing.Point(171, 15);
      Products_pos.Name = "Products";
      Products_pos.Position = new System.Drawing.Point(310, 15);
      Region_pos.Name = "Region";
      Region_pos.Position = new System.Drawing.Point(780, 289);
      Shippers_pos.Name = "Shippers";
      Shippers_pos.Position = new System.Drawing.Point(448, 15);
      Territories_pos.Name = "Territories";
      Territories_pos.Position = new System.Drawing.Point(938, 15);
      Suppliers_pos.Name = "Suppliers";
      Suppliers_pos.Position = new System.Drawing.Point(586, 15);
      cubeDimension3.DisplayName = "Products";
      cubeHierarchy9.DataTable = "Products";
      cubeHierarchy9.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy9.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy9.DisplayField = "ProductName";
      cubeHierarchy9.DisplayFieldType = typeof(string);
      cubeHierarchy9.DisplayName = "Products";
      cubeHierarchy9.IDField = null;
      cubeHierarchy9.IDFieldType = null;
      cubeHierarchy9.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy9.ParentFieldType = null;
      cubeHierarchy9.UniqueName = "e1aca328-08af-4ef0-9b3c-cae2a7f88357";
      cubeHierarchy9.UnknownMemberName = "Unknown";
      cubeHierarchy8.DataTable = "Suppliers";
      cubeHierarchy8.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy8.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy8.DisplayField = "CompanyName";
      cubeHierarchy8.DisplayFieldType = typeof(string);
      cubeHierarchy8.DisplayName = "Suppliers";
      cubeHierarchy8.IDField = null;
      cubeHierarchy8.IDFieldType = null;
      cubeHierarchy8.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy8.ParentFieldType = null;
      cubeHierarchy8.UniqueName = "a4c1dc4d-da08-4377-bf1f-23406d635a16";
      cubeHierarchy8.UnknownMemberName = "Unknown";
      cubeHierarchy7.DataTable = "Categories";
      cubeHierarchy7.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy7.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy7.DisplayField = "CategoryName";
      cubeHierarchy7.DisplayFieldType = typeof(string);
      cubeHierarchy7.DisplayName = "Categories";
      cubeHierarchy7.IDField = null;
      cubeHierarchy7.IDFieldType = null;
      cubeHierarchy7.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy7.ParentFieldType = null;
      cubeHierarchy7.UniqueName = "e6acd8b7-e3e3-4fe0-b53e-c0446be6088d";
      cubeHierarchy7.UnknownMemberName = "Unknown";
      cubeHierarchy6.ChildrenList.Add(cubeHierarchy7);
      cubeHierarchy6.ChildrenList.Add(cubeHierarchy9);
      cubeHierarchy6.DataTable = null;
      cubeHierarchy6.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy6.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy6.DisplayField = null;
      cubeHierarchy6.DisplayFieldType = typeof(string);
      cubeHierarchy6.DisplayName = "Products by categories";
      cubeHierarchy6.IDField = null;
      cubeHierarchy6.IDFieldType = null;
      cubeHierarchy6.Origin = SydeMex.Common.THierarchyOrigin.hoUserDefined;
      cubeHierarchy6.ParentFieldType = null;
      cubeHierarchy6.UniqueName = "1a88fb20-f38f-4048-a8de-2823e45c7101";
      cubeHierarchy6.UnknownMemberName = "Unknown";
      cubeHierarchy5.ChildrenList.Add(cubeHierarchy8);
      cubeHierarchy5.ChildrenList.Add(cubeHierarchy9);
      cubeHierarchy5.DataTable = null;
      cubeHierarchy5.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy5.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy5.DisplayField = null;
      cubeHierarchy5.DisplayFieldType = typeof(string);
      cubeHierarchy5.DisplayName = "Products by suppliers";
      cubeHierarchy5.IDField = null;
      cubeHierarchy5.IDFieldType = null;
      cubeHierarchy5.Origin = SydeMex.Common.THierarchyOrigin.hoUserDefined;
      cubeHierarchy5.ParentFieldType = null;
      cubeHierarchy5.UniqueName = "02cb0b4e-b855-4f1d-8256-13b83280e5dd";
      cubeHierarchy5.UnknownMemberName = "Unknown";
      cubeDimension3.Hierarchies.AddRange(new SydeMex.WinForms.TCubeHierarchy[] {
            cubeHierarchy9,
            cubeHierarchy8,
            cubeHierarchy7,
            cubeHierarchy6,
            cubeHierarchy5});
      cubeDimension3.UniqueName = "a94fdd35-3b79-44ff-9a7b-a0a986ef2a28";
      cubeHierarchy14.BIMembersType = SydeMex.Common.TBIMembersType.ltTimeYear;
      cubeHierarchy14.CalculatedByRows = true;
      cubeHierarchy14.DataTable = "Orders";
      cubeHierarchy14.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy14.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy14.DisplayField = "OrderDate";
      cubeHierarchy14.DisplayFieldType = typeof(string);
      cubeHierarchy14.DisplayName = "Year";
      cubeHierarchy14.IDField = null;
      cubeHierarchy14.IDFieldType = null;
      cubeHierarchy14.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy14.ParentFieldType = null;
      cubeHierarchy14.TypeOfMembers = SydeMex.Common.THierarchyDataType.htCommon;
      cubeHierarchy14.UniqueName = "0101ff99-325b-493d-aa6f-c0b32d9d3cb6";
      cubeHierarchy14.UnknownMemberName = "Unknown";
      cubeHierarchy15.BIMembersType = SydeMex.Common.TBIMembersType.ltTimeQuarter;
      cubeHierarchy15.CalculatedByRows = true;
      cubeHierarchy15.DataTable = "Orders";
      cubeHierarchy15.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy15.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy15.DisplayField = "OrderDate";
      cubeHierarchy15.DisplayFieldType = typeof(string);
      cubeHierarchy15.DisplayName = "Quarter";
      cubeHierarchy15.IDField = null;
      cubeHierarchy15.IDFieldType = null;
      cubeHierarchy15.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy15.ParentFieldType = null;
      cubeHierarchy15.TypeOfMembers = SydeMex.Common.THierarchyDataType.htCommon;
      cubeHierarchy15.UniqueName = "d9a148fe-023b-4ed0-b018-525e3e7a01bc";
      cubeHierarchy15.UnknownMemberName = "Unknown";
      cubeHierarchy16.BIMembersType = SydeMex.Common.TBIMembersType.ltTimeMonthLong;
      cubeHierarchy16.CalculatedByRows = true;
      cubeHierarchy16.DataTable = "Orders";
      cubeHierarchy16.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy16.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy16.DisplayField = "OrderDate";
      cubeHierarchy16.DisplayFieldType = typeof(string);
      cubeHierarchy16.DisplayName = "Month (full name)";
      cubeHierarchy16.IDField = null;
      cubeHierarchy16.IDFieldType = null;
      cubeHierarchy16.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy16.ParentFieldType = null;
      cubeHierarchy16.TypeOfMembers = SydeMex.Common.THierarchyDataType.htCommon;
      cubeHierarchy16.UniqueName = "9d659fdd-aa8d-44ff-9640-4aaeaacd5b28";
      cubeHierarchy16.UnknownMemberName = "Unknown";
      cubeHierarchy13.ChildrenList.Add(cubeHierarchy14);
      cubeHierarchy13.ChildrenList.Add(cubeHierarchy15);
      cubeHierarchy13.ChildrenList.Add(cubeHierarchy16);
      cubeHierarchy13.DataTable = "Orders";
      cubeHierarchy13.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy13.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy13.DisplayField = "OrderDate";
      cubeHierarchy13.DisplayFieldType = typeof(System.DateTime);
      cubeHierarchy13.DisplayName = "Date";
      cubeHierarchy13.IDField = null;
      cubeHierarchy13.IDFieldType = null;
      cubeHierarchy13.Origin = SydeMex.Common.THierarchyOrigin.hoUserDefined;
      cubeHierarchy13.ParentFieldType = null;
      cubeHierarchy13.UniqueName = "5f7cdb90-be65-4ca5-b378-d8759c5c0de0";
      cubeHierarchy13.UnknownMemberName = "Unknown";
      cubeDimension4.DisplayName = "Time";
      cubeDimension4.Hierarchies.AddRange(new SydeMex.WinForms.TCubeHierarchy[] {
            cubeHierarchy13,
            cubeHierarchy14,
            cubeHierarchy15,
            cubeHierarchy16});
      cubeDimension4.UniqueName = "f51e95a7-3a7b-461c-84c0-4dc87c54f85e";
      cubeHierarchy22.CalculatedByRows = true;
      cubeHierarchy22.DataTable = "Employees";
      cubeHierarchy22.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy22.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy22.DisplayField = null;
      cubeHierarchy22.DisplayFieldType = typeof(string);
      cubeHierarchy22.DisplayName = "Employee Name";
      cubeHierarchy22.IDField = "EmployeeID";
      cubeHierarchy22.IDFieldType = null;
      InfoAttr25.DisplayName = "Address";
      InfoAttr25.SourceField = "Address";
      InfoAttr25.SourceFieldType = typeof(string);
      InfoAttr25.UniqueName = "693a8488-e4ef-4460-9da7-af1296b48cf2";
      InfoAttr26.DisplayName = "City";
      InfoAttr26.SourceField = "City";
      InfoAttr26.SourceFieldType = typeof(string);
      InfoAttr26.UniqueName = "2f7af8fc-fc22-4e45-acba-552d7cba07eb";
      InfoAttr27.DisplayName = "Region";
      InfoAttr27.SourceField = "Region";
      InfoAttr27.SourceFieldType = typeof(string);
      InfoAttr27.UniqueName = "f2935152-c873-4778-8aa6-8cdc416ef403";
      InfoAttr28.DisplayName = "PostalCode";
      InfoAttr28.SourceField = "PostalCode";
      InfoAttr28.SourceFieldType = typeof(string);
      InfoAttr28.UniqueName = "6b68b748-e449-4076-be50-f01d9712892b";
      InfoAttr29.DisplayName = "Country";
      InfoAttr29.SourceField = "Country";
      InfoAttr29.SourceFieldType = typeof(string);
      InfoAttr29.UniqueName = "f10caf5c-32ad-47c2-baad-57d66ee50392";
      InfoAttr30.DisplayName = "HomePhone";
      InfoAttr30.SourceField = "HomePhone";
      InfoAttr30.SourceFieldType = typeof(string);
      InfoAttr30.UniqueName = "5fcba4da-1213-4f3c-83ea-290dfe005c69";
      InfoAttr31.DisplayName = "Employee Name";
      InfoAttr31.SourceField = "EmployeeID";
      InfoAttr31.SourceFieldType = typeof(string);
      InfoAttr31.UniqueName = "0de099c5-60e5-4d16-8ce3-a9bf906a4fd4";
      cubeHierarchy22.InfoAttributes.Add(InfoAttr25);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr26);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr27);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr28);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr29);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr30);
      cubeHierarchy22.InfoAttributes.Add(InfoAttr31);
      cubeHierarchy22.Origin = SydeMex.Common.THierarchyOrigin.hoParentChild;
      cubeHierarchy22.ParentField = "ReportsTo";
      cubeHierarchy22.ParentFieldType = null;
      cubeHierarchy22.UniqueName = "0de099c5-60e5-4d16-8ce3-a9bf906a4fd4";
      cubeHierarchy22.UnknownMemberName = "Unknown";
      cubeHierarchy23.DataTable = "Employees";
      cubeHierarchy23.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy23.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy23.DisplayField = "Address";
      cubeHierarchy23.DisplayFieldType = typeof(string);
      cubeHierarchy23.DisplayName = "Address";
      cubeHierarchy23.IDField = "Address";
      cubeHierarchy23.IDFieldType = null;
      cubeHierarchy23.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy23.ParentFieldType = null;
      cubeHierarchy23.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy23.UniqueName = "693a8488-e4ef-4460-9da7-af1296b48cf2";
      cubeHierarchy23.UnknownMemberName = "Unknown";
      cubeHierarchy24.DataTable = "Employees";
      cubeHierarchy24.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy24.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy24.DisplayField = "City";
      cubeHierarchy24.DisplayFieldType = typeof(string);
      cubeHierarchy24.DisplayName = "City";
      cubeHierarchy24.IDField = "City";
      cubeHierarchy24.IDFieldType = null;
      cubeHierarchy24.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy24.ParentFieldType = null;
      cubeHierarchy24.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy24.UniqueName = "2f7af8fc-fc22-4e45-acba-552d7cba07eb";
      cubeHierarchy24.UnknownMemberName = "Unknown";
      cubeHierarchy25.DataTable = "Employees";
      cubeHierarchy25.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy25.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy25.DisplayField = "Region";
      cubeHierarchy25.DisplayFieldType = typeof(string);
      cubeHierarchy25.DisplayName = "Region";
      cubeHierarchy25.IDField = "Region";
      cubeHierarchy25.IDFieldType = null;
      cubeHierarchy25.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy25.ParentFieldType = null;
      cubeHierarchy25.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy25.UniqueName = "f2935152-c873-4778-8aa6-8cdc416ef403";
      cubeHierarchy25.UnknownMemberName = "Unknown";
      cubeHierarchy26.DataTable = "Employees";
      cubeHierarchy26.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy26.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy26.DisplayField = "PostalCode";
      cubeHierarchy26.DisplayFieldType = typeof(string);
      cubeHierarchy26.DisplayName = "PostalCode";
      cubeHierarchy26.IDField = "PostalCode";
      cubeHierarchy26.IDFieldType = null;
      cubeHierarchy26.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy26.ParentFieldType = null;
      cubeHierarchy26.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy26.UniqueName = "6b68b748-e449-4076-be50-f01d9712892b";
      cubeHierarchy26.UnknownMemberName = "Unknown";
      cubeHierarchy27.DataTable = "Employees";
      cubeHierarchy27.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy27.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy27.DisplayField = "Country";
      cubeHierarchy27.DisplayFieldType = typeof(string);
      cubeHierarchy27.DisplayName = "Country";
      cubeHierarchy27.IDField = "Country";
      cubeHierarchy27.IDFieldType = null;
      cubeHierarchy27.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy27.ParentFieldType = null;
      cubeHierarchy27.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy27.UniqueName = "f10caf5c-32ad-47c2-baad-57d66ee50392";
      cubeHierarchy27.UnknownMemberName = "Unknown";
      cubeHierarchy28.DataTable = "Employees";
      cubeHierarchy28.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy28.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy28.DisplayField = "HomePhone";
      cubeHierarchy28.DisplayFieldType = typeof(string);
      cubeHierarchy28.DisplayName = "HomePhone";
      cubeHierarchy28.IDField = "HomePhone";
      cubeHierarchy28.IDFieldType = null;
      cubeHierarchy28.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy28.ParentFieldType = null;
      cubeHierarchy28.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy28.UniqueName = "5fcba4da-1213-4f3c-83ea-290dfe005c69";
      cubeHierarchy28.UnknownMemberName = "Unknown";
      cubeDimension5.DisplayName = "Employees";
      cubeDimension5.Hierarchies.AddRange(new SydeMex.WinForms.TCubeHierarchy[] {
            cubeHierarchy22,
            cubeHierarchy23,
            cubeHierarchy24,
            cubeHierarchy25,
            cubeHierarchy26,
            cubeHierarchy27,
            cubeHierarchy28});
      cubeDimension5.UniqueName = "ed9a2265-2c69-49f7-b468-7e5f9005a4bf";
      cubeDimension6.DisplayName = "Shippers";
      cubeHierarchy29.DataTable = "Shippers";
      cubeHierarchy29.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy29.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy29.DisplayField = "CompanyName";
      cubeHierarchy29.DisplayFieldType = typeof(string);
      cubeHierarchy29.DisplayName = "Shippers";
      cubeHierarchy29.IDField = null;
      cubeHierarchy29.IDFieldType = null;
      cubeHierarchy29.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy29.ParentFieldType = null;
      cubeHierarchy29.UniqueName = "1ab8873b-e9cd-474a-b4eb-1191b8ab66fb";
      cubeHierarchy29.UnknownMemberName = "Unknown";
      cubeDimension6.Hierarchies.AddRange(new SydeMex.WinForms.TCubeHierarchy[] {
            cubeHierarchy29});
      cubeDimension6.UniqueName = "748bd3ea-c04b-4ff9-a90d-5e42887595be";
      cubeDimension7.DisplayName = "Customers";
      cubeHierarchy30.DataTable = "Customers";
      cubeHierarchy30.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy30.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy30.DisplayField = "CompanyName";
      cubeHierarchy30.DisplayFieldType = typeof(string);
      cubeHierarchy30.DisplayName = "Customers";
      cubeHierarchy30.IDField = null;
      cubeHierarchy30.IDFieldType = null;
      InfoAttr32.DisplayName = "Customers";
      InfoAttr32.SourceField = "CompanyName";
      InfoAttr32.SourceFieldType = typeof(string);
      InfoAttr32.UniqueName = "cca596ce-1c74-430d-9d2f-2cc83f82f13f";
      InfoAttr33.DisplayName = "Address";
      InfoAttr33.SourceField = "Address";
      InfoAttr33.SourceFieldType = typeof(string);
      InfoAttr33.UniqueName = "af3debca-5279-4135-8096-b7096fe5599d";
      InfoAttr34.DisplayName = "City";
      InfoAttr34.SourceField = "City";
      InfoAttr34.SourceFieldType = typeof(string);
      InfoAttr34.UniqueName = "e94e772f-6e67-492e-b6be-eabd5940dcdc";
      InfoAttr35.DisplayName = "Region";
      InfoAttr35.SourceField = "Region";
      InfoAttr35.SourceFieldType = typeof(string);
      InfoAttr35.UniqueName = "cbaf6ef7-8fd8-4f4f-b799-2991cbee818d";
      InfoAttr36.DisplayName = "PostalCode";
      InfoAttr36.SourceField = "PostalCode";
      InfoAttr36.SourceFieldType = typeof(string);
      InfoAttr36.UniqueName = "82a26935-6df5-4c14-b437-ca298cbb9bff";
      InfoAttr37.DisplayName = "Country";
      InfoAttr37.SourceField = "Country";
      InfoAttr37.SourceFieldType = typeof(string);
      InfoAttr37.UniqueName = "dd88342b-8d41-4f40-a058-2b8c4824d4dd";
      InfoAttr38.DisplayName = "Phone";
      InfoAttr38.SourceField = "Phone";
      InfoAttr38.SourceFieldType = typeof(string);
      InfoAttr38.UniqueName = "58608072-b508-4dd5-85f3-1703713a8c85";
      cubeHierarchy30.InfoAttributes.Add(InfoAttr32);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr33);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr34);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr35);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr36);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr37);
      cubeHierarchy30.InfoAttributes.Add(InfoAttr38);
      cubeHierarchy30.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy30.ParentFieldType = null;
      cubeHierarchy30.UniqueName = "cca596ce-1c74-430d-9d2f-2cc83f82f13f";
      cubeHierarchy30.UnknownMemberName = "Unknown";
      cubeHierarchy31.DataTable = "Customers";
      cubeHierarchy31.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy31.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy31.DisplayField = "Address";
      cubeHierarchy31.DisplayFieldType = typeof(string);
      cubeHierarchy31.DisplayName = "Address";
      cubeHierarchy31.IDField = "Address";
      cubeHierarchy31.IDFieldType = null;
      cubeHierarchy31.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy31.ParentFieldType = null;
      cubeHierarchy31.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy31.UniqueName = "af3debca-5279-4135-8096-b7096fe5599d";
      cubeHierarchy31.UnknownMemberName = "Unknown";
      cubeHierarchy32.DataTable = "Customers";
      cubeHierarchy32.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy32.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy32.DisplayField = "City";
      cubeHierarchy32.DisplayFieldType = typeof(string);
      cubeHierarchy32.DisplayName = "City";
      cubeHierarchy32.IDField = "City";
      cubeHierarchy32.IDFieldType = null;
      cubeHierarchy32.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy32.ParentFieldType = null;
      cubeHierarchy32.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy32.UniqueName = "e94e772f-6e67-492e-b6be-eabd5940dcdc";
      cubeHierarchy32.UnknownMemberName = "Unknown";
      cubeHierarchy33.DataTable = "Customers";
      cubeHierarchy33.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy33.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy33.DisplayField = "Region";
      cubeHierarchy33.DisplayFieldType = typeof(string);
      cubeHierarchy33.DisplayName = "Region";
      cubeHierarchy33.IDField = "Region";
      cubeHierarchy33.IDFieldType = null;
      cubeHierarchy33.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy33.ParentFieldType = null;
      cubeHierarchy33.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy33.UniqueName = "cbaf6ef7-8fd8-4f4f-b799-2991cbee818d";
      cubeHierarchy33.UnknownMemberName = "Unknown";
      cubeHierarchy34.DataTable = "Customers";
      cubeHierarchy34.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy34.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy34.DisplayField = "PostalCode";
      cubeHierarchy34.DisplayFieldType = typeof(string);
      cubeHierarchy34.DisplayName = "PostalCode";
      cubeHierarchy34.IDField = "PostalCode";
      cubeHierarchy34.IDFieldType = null;
      cubeHierarchy34.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy34.ParentFieldType = null;
      cubeHierarchy34.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy34.UniqueName = "82a26935-6df5-4c14-b437-ca298cbb9bff";
      cubeHierarchy34.UnknownMemberName = "Unknown";
      cubeHierarchy35.DataTable = "Customers";
      cubeHierarchy35.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy35.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy35.DisplayField = "Country";
      cubeHierarchy35.DisplayFieldType = typeof(string);
      cubeHierarchy35.DisplayName = "Country";
      cubeHierarchy35.IDField = "Country";
      cubeHierarchy35.IDFieldType = null;
      cubeHierarchy35.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy35.ParentFieldType = null;
      cubeHierarchy35.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy35.UniqueName = "dd88342b-8d41-4f40-a058-2b8c4824d4dd";
      cubeHierarchy35.UnknownMemberName = "Unknown";
      cubeHierarchy36.DataTable = "Customers";
      cubeHierarchy36.DiscretizationBucketFormat = "%{First} - %{Last}";
      cubeHierarchy36.DiscretizationMethod = SydeMex.Common.TDiscretizationMethod.dmNone;
      cubeHierarchy36.DisplayField = "Phone";
      cubeHierarchy36.DisplayFieldType = typeof(string);
      cubeHierarchy36.DisplayName = "Phone";
      cubeHierarchy36.IDField = "Phone";
      cubeHierarchy36.IDFieldType = null;
      cubeHierarchy36.Origin = SydeMex.Common.THierarchyOrigin.hoAttribute;
      cubeHierarchy36.ParentFieldType = null;
      cubeHierarchy36.TypeOfMembers = SydeMex.Common.THierarchyDataType.htStrings;
      cubeHierarchy36.UniqueName = "58608072-b508-4dd5-85f3-1703713a8c85";
      cubeHierarchy36.UnknownMemberName = "Unknown";
      cubeDimension7.Hierarchies.AddRange(new SydeMex.WinForms.TCubeHierarchy[] {
            cubeHierarchy30,
            cubeHierarchy31,
            cubeHierarchy32,
            cubeHierarchy33,
            cubeHierarchy34,
            cubeHierarchy35,
            cubeHierarchy36});
      cubeDimension7.UniqueName = "c93c3580-bc27-4691-9a15-e1f72ffb19ea";
      this.OLAPCube.Dimensions.AddRange(new SydeMex.WinForms.TCubeDimension[] {
            cubeDimension3,
            cubeDimension4,
            cubeDimension5,
            cubeDimension6,
            cubeDimension7});
      TaInfo1.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.Order_DetailsTableAdapter, DEMO.DESKTOP, Ver" +
          "sion=1.0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo1.MethodName = "Fill";
      TaInfo1.TableName = "Order Details";
      TaInfo2.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.OrdersTableAdapter, DEMO.DESKTOP, Version=1." +
          "0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo2.MethodName = "Fill";
      TaInfo2.TableName = "Orders";
      TaInfo3.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.ProductsTableAdapter, DEMO.DESKTOP, Version=1" +
          ".0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo3.MethodName = "Fill";
      TaInfo3.TableName = "Products";
      TaInfo4.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.ShippersTableAdapter, DEMO.DESKTOP, Version=1" +
          ".0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo4.MethodName = "Fill";
      TaInfo4.TableName = "Shippers";
      TaInfo5.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.SuppliersTableAdapter, DEMO.DESKTOP, Version=" +
          "1.0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo5.MethodName = "Fill";
      TaInfo5.TableName = "Suppliers";
      TaInfo6.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.CategoriesTableAdapter, DEMO.DESKTOP, Version" +
          "=1.0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo6.MethodName = "Fill";
      TaInfo6.TableName = "Categories";
      TaInfo7.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.CustomersTableAdapter, DEMO.DESKTOP, Version=" +
          "1.0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo7.MethodName = "Fill";
      TaInfo7.TableName = "Customers";
      TaInfo8.AdapterType = "DEMO.DESKTOP.NorthwindTableAdapters.EmployeesTableAdapter, DEMO.DESKTOP, Version=" +
          "1.0.0.0, Culture=neutral, PublicKeyToken=null";
      TaInfo8.MethodName = "Fill";
      TaInfo8.TableName = "Employees";
      this.OLAPCube.TableAdapters.AddRange(new SydeMex.WinForms.Desktop.TableAdapterInfo[] {
            TaInfo1,
            TaInfo2,
            TaInfo3,
            TaInfo4,
            TaInfo5,
            TaInfo6,
            TaInfo7,
            TaInfo8});
      this.OLAPCube.WorkingDirectory.CustomDirectory = System.IO.Path.GetTempPath();
      this.OLAPCube.OnCalculateField += new SydeMex.WinForms.Desktop.TCalculateFieldEvent(this.tolapCube1_OnCalculateField);
      this.OLAPCube.AfterReadDatabase += new SydeMex.WinForms.Desktop.TAfterReadDatabaseEvent(this.tolapCube1_AfterReadDatabase);
      this.OLAPCube.OnDefineIndex += new SydeMex.WinForms.Desktop.TDefineIndexEvent(this.tolapCube1_OnDefineIndex);
      cubeMeasure3.DataTable = "Order Details";
      cubeMeasure3.DefaultFormat = "#,##0";
      cubeMeasure3.DisplayName = "Quantity";
      cubeMeasure3.SourceField = "Quantity";
      cubeMeasure3.SourceFieldType = typeof(double);
      cubeMeasure3.UniqueName = "b4e49c4b-5125-42a4-bc54-ffde2d1ba02e";
      cubeMeasure4.CalculatedByRows = true;
      cubeMeasure4.DataTable = "Order Details";
      cubeMeasure4.DisplayName = "Sales";
      cubeMeasure4.SourceField = null;
      cubeMeasure4.SourceFieldType = typeof(double);
      cubeMeasure4.UniqueName = "21927d3f-31b5-4868-b332-2257d00fbb18";
      this.OLAPCube.Measures.AddRange(new SydeMex.WinForms.TCubeMeasure[] {
            cubeMeasure3,
            cubeMeasure4});
      // 
      // TfmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(992, 566);
      this.Name = "TfmMain";
      this.Text = "CyriTia Desktop DEMO";
      this.Load += new System.EventHandler(this.frmMain_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.DashDockPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.northwind)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.OLAPCube)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    private void tolapCube1_OnCalculateField(object Sender, SydeMex.WinForms.Desktop.TCalculateFieldArgs e)
    {
      if (e.ThisTable("Employees"))
      {
        e.Row["Employee Name"] = e.Row["FirstName"] + " " + e.Row["LastName"];
      }
      if (e.ThisTable("Order Details"))
      {
        e.Row["Sales"] = Convert.ToDouble(e.Row["Quantity"]) * Convert.ToDouble(e.Row["UnitPrice"]) * (1 - Convert.ToDouble(e.Row["Discount"]));
      }
    }

    private void tolapCube1_AfterReadDatabase(object Sender, SydeMex.WinForms.Desktop.TAfterReadDatabaseArgs Args)
    {
      this.FCategories_Picture = Args.DataSet.FindDataColumn("Categories.Picture");
    }

    private void tolapCube1_OnDefineIndex(object Sender, SydeMex.WinForms.Desktop.TDefineIndexArgs e)
    {
      if (e.ThisTable("Categories"))
      {
        e.Indexes.AddKeyColumns("Category", "CategoryName");
      }
    }
    internal SydeMex.WinForms.Desktop.TDataColumn FCategories_Picture;
    private SydeMex.WinForms.Desktop.TOLAPCube OLAPCube;
    private Northwind northwind;
  }
}

<%@ Page Language="C#" %>
<%@ Import Namespace="SydeMex.CyriTia.Web" %>
<%@ Import Namespace="SydeMex.CyriTia.Common" %>
<%@ Register Assembly="SydeMex.CyriTia.Web" Namespace="SydeMex.CyriTia.Web" TagPrefix="cc" %>
<script runat="server">
    // On the first visit the cube reads its table; the grid links it when it loads.
    protected void Page_Load(object sender, EventArgs e)
    {
        OLAPGrid1.OnDrillthrough += OLAPGrid1_Drillthrough;
        if (!IsPostBack && !IsCallback)
            OLAPCube1.Active = true;
    }

    // Then the regions go on the rows with their products nested (closed), and the amount is shown.
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        if (IsPostBack || IsCallback) return;
        OLAPGrid1.BeginUpdate();
        OLAPGrid1.PivotingLast(OLAPGrid1.Dimensions.FindHierarchy("[Region]"), TLayoutArea.laRow);
        OLAPGrid1.PivotingLast(OLAPGrid1.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
        OLAPGrid1.Measures.Find("[Measures].[Amount]").Visible = true;
        OLAPGrid1.EndUpdate();
        OLAPGrid1.ApplyChanges();
    }

    // A data cell's menu item Drillthrough posts the page back with the cell's fact rows: they are listed under the grid.
    protected void OLAPGrid1_Drillthrough(object sender, DrillthroughActionArgs e)
    {
        DrillthroughRows.DataSource = e.DrillthroughData.Tables[0];
        DrillthroughRows.DataBind();
        e.Handled = true;
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>CyriTia OLAP grid</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ObjectDataSource ID="SalesSource" runat="server" TypeName="SalesData" SelectMethod="GetSales" />
    <cc:TOLAPCube ID="OLAPCube1" runat="server" DataSourceID="SalesSource" FactTableName="DefaultView">
      <Measures>
        <cc:TCubeMeasure DisplayName="Amount" UniqueName="[Measures].[Amount]" DataTable="DefaultView" SourceField="Amount" />
      </Measures>
      <Dimensions>
        <cc:TCubeDimension DisplayName="Region" UniqueName="[Region]">
          <Hierarchies>
            <cc:TCubeHierarchy DisplayName="Region" UniqueName="[Region]" DataTable="DefaultView" DisplayField="Region" />
          </Hierarchies>
        </cc:TCubeDimension>
        <cc:TCubeDimension DisplayName="Product" UniqueName="[Product]">
          <Hierarchies>
            <cc:TCubeHierarchy DisplayName="Product" UniqueName="[Product]" DataTable="DefaultView" DisplayField="Product" />
          </Hierarchies>
        </cc:TCubeDimension>
      </Dimensions>
    </cc:TOLAPCube>
    <cc:TOLAPToolbox ID="OLAPToolbox1" runat="server" GridID="OLAPGrid1" ExportID="OLAPExport1" />
    <cc:TOLAPGrid ID="OLAPGrid1" runat="server" CubeID="OLAPCube1" />
    <asp:GridView ID="DrillthroughRows" runat="server" />
    <cc:TOLAPExport ID="OLAPExport1" runat="server" GridID="OLAPGrid1" />
  </form>
</body>
</html>

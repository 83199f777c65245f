<%@ Page Language="C#" %>
<%@ Import Namespace="SydeMex.CyriTia.Web" %>
<%@ Import Namespace="SydeMex.CyriTia.Common" %>
<%@ Register Assembly="SydeMex.CyriTia.Web" Namespace="SydeMex.CyriTia.Web" TagPrefix="cc" %>
<script runat="server">
    // The cube reads its table on the first visit; the grid starts with Region on the rows and the amount.
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && !IsCallback)
            OLAPCube1.Active = true;
    }

    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        if (IsPostBack || IsCallback) return;
        OLAPGrid1.BeginUpdate();
        OLAPGrid1.PivotingLast(OLAPGrid1.Dimensions.FindHierarchy("[Region]"), TLayoutArea.laRow);
        OLAPGrid1.Measures.Find("[Measures].[Amount]").Visible = true;
        OLAPGrid1.EndUpdate();
        OLAPGrid1.ApplyChanges();
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>CyriTia pivot control and cube structure tree</title></head>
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
    <table>
      <tr>
        <td rowspan="3" valign="top"><cc:TCubeStructureTree ID="CubeTree1" runat="server" GridID="OLAPGrid1" /></td>
        <td>Filter: <cc:TPivotControl ID="PagePivot1" runat="server" GridID="OLAPGrid1" PanelType="PagePivotPanel" Orientation="Horizontal" /></td>
      </tr>
      <tr><td>Columns: <cc:TPivotControl ID="ColumnPivot1" runat="server" GridID="OLAPGrid1" PanelType="ColumnPivotPanel" Orientation="Horizontal" /></td></tr>
      <tr><td>Rows: <cc:TPivotControl ID="RowPivot1" runat="server" GridID="OLAPGrid1" PanelType="RowPivotPanel" /></td></tr>
    </table>
    <cc:TOLAPGrid ID="OLAPGrid1" runat="server" CubeID="OLAPCube1" />
  </form>
</body>
</html>

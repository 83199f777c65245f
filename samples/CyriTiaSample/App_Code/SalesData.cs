using System.Data;

/// <summary>The sample's data: a small table of sales (the cube's fact table), read by the page's ObjectDataSource.</summary>
public static class SalesData
{
    public static DataTable GetSales()
    {
        DataTable sales = new DataTable("Sales");
        sales.Columns.Add("Region", typeof(string));
        sales.Columns.Add("Product", typeof(string));
        sales.Columns.Add("Amount", typeof(double));
        sales.Rows.Add("North", "Apples", 10.0);
        sales.Rows.Add("North", "Pears", 20.0);
        sales.Rows.Add("South", "Apples", 30.0);
        sales.Rows.Add("South", "Plums", 40.0);
        sales.Rows.Add("South", "Apples", 5.0);
        return sales;
    }
}

/*
 * Builds an in-memory Northwind DataSet in code: eleven typed tables, each declaring its columns
 * as name and type pairs, and eleven relations between them. The constructor creates every table,
 * keeps it in a read-only field and adds it to Tables, then links the tables by column name. The
 * adapters in NorthwindTableAdapters fill the tables afterwards, and rows reach related rows
 * through these relations.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace DEMO.DESKTOP
{
  /// <summary>
  /// The typed Northwind DataSet the demo's cube is built on: the tables, columns and relations
  /// the cube's designer names. The table adapters (NorthwindTableAdapters) read the rows from the
  /// Northwind.db file shipped beside the exe.
  /// </summary>
  [DesignerCategory("code")]
  [ToolboxItem(true)]
  public class Northwind : DataSet
  {
    public Northwind()
    {
      DataSetName = "Northwind";
      // Every table is created before any Relate call, because each relation looks up its columns
      // in tables that must already exist.
      Tables.Add(Categories = new CategoriesDataTable());
      Tables.Add(Customers = new CustomersDataTable());
      Tables.Add(Employees = new EmployeesDataTable());
      Tables.Add(EmployeeTerritories = new EmployeeTerritoriesDataTable());
      Tables.Add(Order_Details = new Order_DetailsDataTable());
      Tables.Add(Orders = new OrdersDataTable());
      Tables.Add(Products = new ProductsDataTable());
      Tables.Add(Region = new RegionDataTable());
      Tables.Add(Shippers = new ShippersDataTable());
      Tables.Add(Territories = new TerritoriesDataTable());
      Tables.Add(Suppliers = new SuppliersDataTable());
      Relate("FK_Products_Categories", Categories, "CategoryID", Products, "CategoryID");
      Relate("FK_Products_Suppliers", Suppliers, "SupplierID", Products, "SupplierID");
      Relate("FK_Order_Details_Orders", Orders, "OrderID", Order_Details, "OrderID");
      Relate("FK_Order_Details_Products", Products, "ProductID", Order_Details, "ProductID");
      Relate("FK_Orders_Customers", Customers, "CustomerID", Orders, "CustomerID");
      Relate("FK_Orders_Employees", Employees, "EmployeeID", Orders, "EmployeeID");
      // Column names may differ across a link: Orders.ShipVia is matched against
      // Shippers.ShipperID.
      Relate("FK_Orders_Shippers", Shippers, "ShipperID", Orders, "ShipVia");
      // A relation within one table: an employee's ReportsTo matches another employee's
      // EmployeeID.
      Relate("FK_Employees_Employees", Employees, "EmployeeID", Employees, "ReportsTo");
      Relate("FK_EmployeeTerritories_Employees", Employees, "EmployeeID", EmployeeTerritories, "EmployeeID");
      Relate("FK_EmployeeTerritories_Territories", Territories, "TerritoryID", EmployeeTerritories, "TerritoryID");
      Relate("FK_Territories_Region", Region, "RegionID", Territories, "RegionID");
    }

    /// <summary>
    /// Adds a named relation from the parent column to the child column. The final false builds no
    /// unique or foreign-key constraint, so a row whose key has no match, such as an order for an
    /// unknown customer, still loads, and a parent key may repeat. A misspelt column name yields a
    /// null column, and Relations.Add throws.
    /// </summary>
    private void Relate(string name, DataTable parent, string parentColumn, DataTable child, string childColumn)
    {
      Relations.Add(name, parent.Columns[parentColumn], child.Columns[childColumn], false);
    }

    /// <summary>
    /// Set once in the constructor; these are the same objects that Tables holds.
    /// </summary>
    public readonly CategoriesDataTable Categories;
    public readonly CustomersDataTable Customers;
    public readonly EmployeesDataTable Employees;
    public readonly EmployeeTerritoriesDataTable EmployeeTerritories;
    public readonly Order_DetailsDataTable Order_Details;
    public readonly OrdersDataTable Orders;
    public readonly ProductsDataTable Products;
    public readonly RegionDataTable Region;
    public readonly ShippersDataTable Shippers;
    public readonly TerritoriesDataTable Territories;
    public readonly SuppliersDataTable Suppliers;

    /// <summary>A table with the given columns (name, type pairs); the first is the key.</summary>
    public abstract class NorthwindDataTable : DataTable
    {
      /// <summary>
      /// Reads the columns two at a time: the even index holds the column name and the next holds
      /// its type. So "OrderID", typeof(int), "ProductID", typeof(int) adds two int columns. A list
      /// with an odd count or a wrong element type throws while the table is built.
      /// </summary>
      protected NorthwindDataTable(string name, params object[] columns) : base(name)
      {
        for (int i = 0; i < columns.Length; i += 2)
          Columns.Add((string)columns[i], (Type)columns[i + 1]);
      }
    }

    public class CategoriesDataTable : NorthwindDataTable
    {
      public CategoriesDataTable() : base("Categories", "CategoryID", typeof(int), "CategoryName", typeof(string),
        "Description", typeof(string), "Picture", typeof(byte[])) { }
    }

    public class CustomersDataTable : NorthwindDataTable
    {
      /// <summary>
      /// CustomerID is a string, the same type as the Orders.CustomerID it is related to.
      /// </summary>
      public CustomersDataTable() : base("Customers", "CustomerID", typeof(string), "CompanyName", typeof(string),
        "ContactName", typeof(string), "Address", typeof(string), "City", typeof(string), "Region", typeof(string),
        "PostalCode", typeof(string), "Country", typeof(string), "Phone", typeof(string)) { }
    }

    public class EmployeesDataTable : NorthwindDataTable
    {
      public EmployeesDataTable() : base("Employees", "EmployeeID", typeof(int), "LastName", typeof(string),
        "FirstName", typeof(string), "Title", typeof(string), "Address", typeof(string), "City", typeof(string),
        "Region", typeof(string), "PostalCode", typeof(string), "Country", typeof(string), "HomePhone", typeof(string),
        "ReportsTo", typeof(int)) { }
    }

    public class EmployeeTerritoriesDataTable : NorthwindDataTable
    {
      public EmployeeTerritoriesDataTable() : base("EmployeeTerritories", "EmployeeID", typeof(int), "TerritoryID", typeof(string)) { }
    }

    public class Order_DetailsDataTable : NorthwindDataTable
    {
      /// <summary>
      /// The table name contains a space, like the SQL table [Order Details] that its adapter
      /// reads.
      /// </summary>
      public Order_DetailsDataTable() : base("Order Details", "OrderID", typeof(int), "ProductID", typeof(int),
        "UnitPrice", typeof(decimal), "Quantity", typeof(short), "Discount", typeof(float)) { }
    }

    public class OrdersDataTable : NorthwindDataTable
    {
      public OrdersDataTable() : base("Orders", "OrderID", typeof(int), "CustomerID", typeof(string),
        "EmployeeID", typeof(int), "OrderDate", typeof(DateTime), "ShipVia", typeof(int)) { }
    }

    public class ProductsDataTable : NorthwindDataTable
    {
      public ProductsDataTable() : base("Products", "ProductID", typeof(int), "ProductName", typeof(string),
        "SupplierID", typeof(int), "CategoryID", typeof(int), "UnitPrice", typeof(decimal)) { }
    }

    public class RegionDataTable : NorthwindDataTable
    {
      public RegionDataTable() : base("Region", "RegionID", typeof(int), "RegionDescription", typeof(string)) { }
    }

    public class ShippersDataTable : NorthwindDataTable
    {
      public ShippersDataTable() : base("Shippers", "ShipperID", typeof(int), "CompanyName", typeof(string),
        "Phone", typeof(string)) { }
    }

    public class TerritoriesDataTable : NorthwindDataTable
    {
      /// <summary>
      /// TerritoryID is a string here and in EmployeeTerritories; a relation needs both of its
      /// columns to have the same type.
      /// </summary>
      public TerritoriesDataTable() : base("Territories", "TerritoryID", typeof(string),
        "TerritoryDescription", typeof(string), "RegionID", typeof(int)) { }
    }

    public class SuppliersDataTable : NorthwindDataTable
    {
      public SuppliersDataTable() : base("Suppliers", "SupplierID", typeof(int), "CompanyName", typeof(string),
        "City", typeof(string), "Country", typeof(string)) { }
    }
  }
}

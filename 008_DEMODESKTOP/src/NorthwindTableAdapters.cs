/*
 * Loads the Northwind tables from a SQLite file. Each adapter class passes its own SELECT to the
 * shared base, which builds one command bound to a connection for Northwind.db in the program's
 * folder. Fill runs that command through a SqliteDataAdapter into the matching typed table, and
 * DbCommand hands the same command to code that runs it itself.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace DEMO.DESKTOP.NorthwindTableAdapters
{
  /// <summary>
  /// Reads one Northwind table from Northwind.db (SQLite) beside the exe: DbCommand for the cube,
  /// Fill for a DataTable.
  /// </summary>
  [DesignerCategory("code")]
  public abstract class NorthwindTableAdapter : Component
  {
    private readonly SqliteCommand fCommand;

    protected NorthwindTableAdapter(string selectCommand)
    {
      // The file is looked for beside the running executable, whatever the current directory is.
      string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Northwind.db");
      // The connection is created but not opened here; one command and one connection serve every
      // Fill of this adapter.
      fCommand = new SqliteCommand(selectCommand, new SqliteConnection("Data Source=" + file + ";Version=3"));
    }

    /// <summary>
    /// The raw command shared with FillTable; a caller that executes it directly has to open its
    /// connection first.
    /// </summary>
    public IDbCommand DbCommand
    {
      get { return fCommand; }
    }

    /// <summary>
    /// The data adapter opens the closed connection, reads, closes it again and returns the number
    /// of rows added. Rows are matched to the table's columns by name, which is why each SELECT
    /// lists the DataTable's column names. Filling a table twice adds the rows again, because the
    /// tables set no primary key.
    /// </summary>
    protected int FillTable(DataTable dataTable)
    {
      using (SqliteDataAdapter adapter = new SqliteDataAdapter(fCommand))
        return adapter.Fill(dataTable);
    }
  }

  /// <summary>
  /// DataObject and DataObjectMethod mark the class and its Fill for designer data-source tools;
  /// they do not change how rows are read.
  /// </summary>
  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class CategoriesTableAdapter : NorthwindTableAdapter
  {
    public CategoriesTableAdapter() : base("SELECT CategoryID, CategoryName, Description, Picture FROM Categories") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.CategoriesDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class CustomersTableAdapter : NorthwindTableAdapter
  {
    public CustomersTableAdapter() : base("SELECT CustomerID, CompanyName, ContactName, Address, City, Region, PostalCode, Country, Phone FROM Customers") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.CustomersDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class EmployeesTableAdapter : NorthwindTableAdapter
  {
    public EmployeesTableAdapter() : base("SELECT EmployeeID, LastName, FirstName, Title, Address, City, Region, PostalCode, Country, HomePhone, ReportsTo FROM Employees") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.EmployeesDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class Order_DetailsTableAdapter : NorthwindTableAdapter
  {
    /// <summary>
    /// The brackets quote the table name, which contains a space.
    /// </summary>
    public Order_DetailsTableAdapter() : base("SELECT OrderID, ProductID, UnitPrice, Quantity, Discount FROM [Order Details]") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.Order_DetailsDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class OrdersTableAdapter : NorthwindTableAdapter
  {
    public OrdersTableAdapter() : base("SELECT OrderID, CustomerID, EmployeeID, OrderDate, ShipVia FROM Orders") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.OrdersDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class ProductsTableAdapter : NorthwindTableAdapter
  {
    public ProductsTableAdapter() : base("SELECT ProductID, ProductName, SupplierID, CategoryID, UnitPrice FROM Products") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.ProductsDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class ShippersTableAdapter : NorthwindTableAdapter
  {
    public ShippersTableAdapter() : base("SELECT ShipperID, CompanyName, Phone FROM Shippers") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.ShippersDataTable dataTable) { return FillTable(dataTable); }
  }

  [DataObject(true)]
  [Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner")]
  public class SuppliersTableAdapter : NorthwindTableAdapter
  {
    public SuppliersTableAdapter() : base("SELECT SupplierID, CompanyName, City, Country FROM Suppliers") { }

    [DataObjectMethod(DataObjectMethodType.Fill, true)]
    public int Fill(Northwind.SuppliersDataTable dataTable) { return FillTable(dataTable); }
  }
}

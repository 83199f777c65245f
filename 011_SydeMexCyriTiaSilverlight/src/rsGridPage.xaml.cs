/*
 * Shows a table or a list of dictionaries in a data grid, hosted in a new DialogWindow built for
 * the page. Each grid column binds to a property named "a" plus its column index. Wide tables are
 * first reshaped by GenerateData and passed through DataSourceCreator, while narrower ones bind
 * their rows directly.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;

namespace SydeMex.CyriTia.Silverlight
  {
  public partial class GridPage : UserControl
    {
    OLAPControl _page;

    public GridPage(OLAPControl page)
      {
      _page = page;
      InitializeComponent();
      }
    public void Show(string caption, RDataTable table)
      {
      DialogWindow dw = new DialogWindow(_page);
      for (int i = 0; i < table.Columns.Length; i++)
        {
        DataGridTextColumn column =
          new DataGridTextColumn() { Header = table.Columns[i].Caption, Binding = new System.Windows.Data.Binding("a" + i.ToString()) };
        grid.Columns.Add(column);
        }
      // Above 25 columns each row becomes a dictionary with keys matching the bindings, e.g. 30
      // columns give "a0" to "a29". At 25 or fewer columns table.Rows is bound as it is.
      if (table.Columns.Length > 25)
        {
        grid.ItemsSource = DataSourceCreator.ToDataSource(GenerateData(table));
        }
      else
        grid.ItemsSource = table.Rows;
      dw.Show(caption, this);
      }
    public void Show(string caption, List<IDictionary> data)
      {
      DialogWindow dw = new DialogWindow(_page);
      grid.ItemsSource = DataSourceCreator.ToDataSource(data);
      dw.Show(caption, this);
      }
    public List<IDictionary> GenerateData(RDataTable table)
      {
      List<IDictionary> data =
        new List<IDictionary>(table.Rows.Length);
      foreach (RDataRow row in table.Rows)
        {
        Dictionary<string, object> item = new Dictionary<string, object>();
        // Row items are read by column position, so each row needs at least as many items as there
        // are columns.
        for (int i = 0; i < table.Columns.Length; i++)
          item["a" + i.ToString()] = row.Items[i];
        data.Add(item);
        }
      return data;
      }
    }
  }

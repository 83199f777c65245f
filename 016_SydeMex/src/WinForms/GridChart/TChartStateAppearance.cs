/*
 * Saves the horizontal and vertical zoom of the chart's internal grid and reapplies both later in
 * one zoom-change action. An axis whose list is missing or empty is saved as NaN, which is also
 * the default value of both fields.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SydeMex.Common;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
  public class TChartStateAppearance : IXmlSerializable
  {
    public double ZoomX = double.NaN;
    public double ZoomY = double.NaN;
   

    XmlSchema IXmlSerializable.GetSchema()
    {
      return null;
    }

    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      TxmlSerializator.DeSerialize(reader, this);
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      TxmlSerializator.Serialize(writer, this);
    }

    internal void LoadFrom(TOLAPChartbase grid, bool OnlyGraphicalPart)
    {
      if (grid.ChartsInternalGrid.ListX != null && grid.ChartsInternalGrid.ListX.Count>0)
        ZoomX = grid.ChartsInternalGrid.ListX.Stretch;
      else
        ZoomX = double.NaN;
      if (grid.ChartsInternalGrid.ListY != null && grid.ChartsInternalGrid.ListY.Count > 0)
        ZoomY = grid.ChartsInternalGrid.ListY.Stretch;
      else
        ZoomY = double.NaN;
    }

    internal void LoadTo(TOLAPChartbase grid)
    {
      // Restoring onto a disposed internal grid does nothing, and both values, NaN included, are
      // otherwise passed on unchanged.
      if (grid.ChartsInternalGrid.IsDisposed)
        return;
      grid.ChartsInternalGrid.DoScaleToValues(CommonChart.TChartsGAction.ZoomChange, ZoomX, ZoomY);
    }
  }

}

/*
 * Holds the list of per-axis descriptors for a chart; the list is created with the object and
 * handed out by reference, so callers edit it in place.
 */
using System.Collections.Generic;

using SydeMex.CommonChart;
using SydeMex.Common;


using SydeMex.WinForms.Analysis;

#pragma warning disable 618, 612

namespace SydeMex.WinForms.GridChart
{
 public class TChartAxesDescriptor
  {
    private List<TChartAxisDescriptor> fChartAreas = new List<TChartAxisDescriptor>();
    public List<TChartAxisDescriptor> ChartAreas
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return fChartAreas;
      }
    }
  }
}
#pragma warning restore 618, 612

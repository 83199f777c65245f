/*
 * Implements ISharedGroupsSingle with no behavior: the indexer returns null for any name, and Add
 * stores nothing.
 */
namespace SydeMex.CommonChart {
  using System.Collections.Generic;
  using SydeMex.Common;

  internal class TSharedChartArea : ISharedGroupsSingle {
    private List<TRadarChartAdaptor> mAdaptors;

    public TSharedChartArea() {
    }
    public ISeriesLayer this[string AName] {
      get {
        return null;
      }
    }
    public void Add(string AName) {
    }
  }
}

/*
 * Adds chart zoom styles to the base control settings. The constructor registers one TSettings
 * entry per zoom element in Properties, and each property reads or replaces that entry through the
 * inherited indexer keyed by TControlStyle. Every zoom entry except ZoomLabel ends up with a
 * transparent background.
 */
namespace SydeMex.WinForms.GridChart
{
  using SydeMex.Common;
  using SydeMex.CommonChart;

  public class TOLAPControlSettingsChart : TOLAPControlSettings
  {
    public TOLAPControlSettingsChart()
      : base()
    {
      // Each zoom style gets its own TSettings instance, so changing one entry's colours leaves
      // the other entries as they were.
      Properties.Add(TControlStyle.ZoomLabel, new TSettings());
      Properties.Add(TControlStyle.ZoomMarker, new TSettings());
      TSettings sett = new TSettings();
      sett.Background = System.Drawing.Color.Transparent ;
      Properties.Add(TControlStyle.ZoomMin, new TSettings());
      Properties.Add(TControlStyle.ZoomNormal, new TSettings());
      Properties.Add(TControlStyle.ZoomSpace, new TSettings());
      Properties.Add(TControlStyle.ZoomFrame, new TSettings());
      Properties.Add(TControlStyle.ZoomPanel , new TSettings());
      // Backgrounds are set on the entries fetched back from Properties, so the change reaches the
      // objects the accessors return; ZoomLabel keeps its default background.
      sett = Properties[TControlStyle.ZoomMarker];
      sett.Background = System.Drawing.Color.Transparent;
      sett = Properties[TControlStyle.ZoomMin];
      sett.Background = System.Drawing.Color.Transparent;
      sett = Properties[TControlStyle.ZoomNormal];
      sett.Background = System.Drawing.Color.Transparent;
      sett = Properties[TControlStyle.ZoomSpace];
      sett.Background = System.Drawing.Color.Transparent;
      sett = Properties[TControlStyle.ZoomFrame ];
      sett.Background = System.Drawing.Color.Transparent;
      sett = Properties[TControlStyle.ZoomPanel ];
      sett.Background = System.Drawing.Color.Transparent;
    }

    /// <summary>
    /// Each accessor goes through the inherited indexer, using one of the seven keys the
    /// constructor registered.
    /// </summary>
    public TSettings ZoomLabel
    {
      get { return this[TControlStyle.ZoomLabel]; }
      set { this[TControlStyle.ZoomLabel] = value; }
    }
    public TSettings ZoomMin
    {
      get { return this[TControlStyle.ZoomMin]; }
      set { this[TControlStyle.ZoomMin] = value; }
    }
    public TSettings ZoomNormal
    {
      get { return this[TControlStyle.ZoomNormal]; }
      set { this[TControlStyle.ZoomNormal] = value; }
    }
    public TSettings ZoomSpace
    {
      get { return this[TControlStyle.ZoomSpace]; }
      set { this[TControlStyle.ZoomSpace] = value; }
    }
    public TSettings ZoomMarker
    {
      get { return this[TControlStyle.ZoomMarker]; }
      set { this[TControlStyle.ZoomMarker] = value; }
    }
    public TSettings ZoomFrame
    {
      get { return this[TControlStyle.ZoomFrame]; }
      set { this[TControlStyle.ZoomFrame] = value; }
    }
    public TSettings ZoomPanel
    {
      get { return this[TControlStyle.ZoomPanel]; }
      set { this[TControlStyle.ZoomPanel] = value; }
    }
  }
}

/*
 * Gathers a chart's appearance settings on top of the inherited background and border settings.
 * These cover the two axes, series, the chart-level settings, the dashed cross pointer line,
 * smoothing and several selection styles. The constructor creates every sub-object, so each getter
 * returns an object unless a setter stores null. Assign copies another instance member by member
 * through each sub-object's own Assign, keeping the existing objects, and then lets the base class
 * copy its part.
 */
namespace SydeMex.CommonChart {
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using SydeMex.Common;
  using System.ComponentModel.Design;
  using System.ComponentModel;

  /// <summary>
  /// Container-object which contains all settings for chart appearence
  /// </summary>
  public class TChartSettingsAppearance : TSettingsBackAndBorder{

    /// <summary>
    /// Both axes are created in the constructor. The AxisX setter replaces the xAxis reference,
    /// while the AxisY setter copies into the existing yAxis.
    /// </summary>
    private TChartSettingAxis xAxis;
    private TChartSettingAxis yAxis;

    [Browsable(true), Category("Appearance"),DisplayName("Gradient")]
    public virtual TGradientColor Gradient{
      get { return _Gradient; }
      set { _Gradient = value; }
    }

    [Category("Appearance"), DisplayName("FillType")]
    [Browsable(true)]
    public virtual TFillType FillType {
      get { return _FillType; }
      set { _FillType = value; }
    }

    ///<summary>Selection area settings</summary>
    [Browsable(true), Category("Appearance"),TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettingSelection Selection
    {
      get { return mSelection; }
      set { mSelection = value; }
    }
    /// <summary>
    /// This object determines the selection of a bar in the bars
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TSettingSelection SelectionBars
    {
      get { return mBars; }
      set { mBars = value; }
    }

    /// <summary>
    /// This object determines the selection of a point in the Lines
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TSettingSelection SelectionLines
    {
      get { return mLines; }
      set { mLines = value; }
    }

    /// <summary>
    /// This object determines the selection of a point in the Bubbles
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TSettingSelection SelectionBubbles
    {
      get { return mBubbles; }
      set { mBubbles = value; }
    }


    /// <summary>
    /// This object determines the selection of a point in the Pie
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TSettingSelection SelectionPie
    {
      // By default this is the styled pie selection built at the end of the constructor, not a
      // plain TSettingSelection.
      get { return mSelectionPie; }
      set { mSelectionPie = value; }
    }
    /// <summary>
    /// Provides all settings for chart series.
    /// </summary>
    [Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
    [Category("Appearance")]
    public TChartSettingSeries Series
    {
      get { return mSeries; }
      set { mSeries = value; }
    }
    

    /// <summary>
    /// Smoothing mode for drawing shapes.
    /// </summary>
    [DefaultValue(TDrawSmooth.dsHigh), Category("Appearance"),Browsable(true), 
    TypeConverter(typeof(TEnumTypeConverter)),
    Description("Smooth on drawing object")]
    internal TDrawSmooth SmoothDraw
    {
      get { return mSmoothDraw; }
      set { mSmoothDraw = value; }
    }
    /// <summary>
    /// Starts at dsHigh, the same value named in SmoothDraw's DefaultValue attribute, so a property
    /// grid shows the initial state as unchanged.
    /// </summary>
    TDrawSmooth mSmoothDraw = TDrawSmooth.dsHigh;
    

    /// <summary>
    /// Determines settings of pointer
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter)), Category("Appearance"),Browsable(true)]
    public TSettingLine CrossAppearance
    {
      get { return mCrosssLine; }
      set { mCrosssLine = value; }
    }

    /// <summary>
    /// Determines visibility of pointer
    /// </summary>
    [Browsable(true), TypeConverter(typeof(TEnumTypeConverter)), Category("Appearance")]
    internal TShowMode ShowCross
    {
      // Backed by mShowCross, which starts as smShow.
      get { return mShowCross; }
      set { mShowCross = value; }
    }
    
    /// <summary>
    /// Determines the settings of X axis
    /// </summary>
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(ExpandableObjectConverter)), Browsable(true)]
    public TChartSettingAxis AxisX
    {
      get { return xAxis; }
      // A null value is ignored. Otherwise the given object itself becomes the X axis, so the
      // caller shares it, and Init forces it back to horizontal.
      set {
        if (value != null) {
          xAxis = value;
          xAxis.Init(TAxisDirection.adHorizontal);
        }
      }
    }
    /// <summary>
    /// Determines the settings of Y axis
    /// </summary>
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(ExpandableObjectConverter)), Browsable(true)]
    public TChartSettingAxis AxisY {
      get { return yAxis; }
      // A null value is ignored. Otherwise the values are copied into the existing Y axis object
      // rather than replacing it, and Init then forces vertical direction whatever the source had.
      set {
        if (value != null) {
          yAxis.Assign(value);
          yAxis.Init(TAxisDirection.adVertical);
        }
      }
    }
       
    TOLAPChartSettingAppearance mChart;

    /// <summary>
    /// Determines the appearence of chart depend on the selection axis
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(ExpandableObjectConverter)), Category("Appearance"), Browsable(true)]
    public TOLAPChartSettingAppearance Chart
    {
      get { return mChart; }
      set { mChart = value; }
    }


    internal override void Assign(object source) {
      Assign(source, false);
    }
    /// <summary>
    /// If the source is not a TChartSettingsAppearance, nothing in this class is copied, but the
    /// base class still gets the source. ColorIgnore reaches only Series and the base class. mPie
    /// and mMekkolShapes are copied even though no property here exposes them.
    /// </summary>
    internal override void Assign(object source, 
      bool ColorIgnore)
    {
      TChartSettingsAppearance sApp = source as TChartSettingsAppearance;
      if (sApp != null) {
        SmoothDraw = sApp.SmoothDraw;
        // Assigning through the sub-object keeps the current axis instances, unlike the AxisX
        // setter, which would swap the reference.
        AxisX.Assign(sApp.AxisX);
        AxisY.Assign(sApp.AxisY);
        Chart.Assign(sApp.Chart);
        Series.Assign(sApp.Series, ColorIgnore);
        mShowCross = sApp.mShowCross;
        mCrosssLine.Assign(sApp.mCrosssLine);
        mSelection.Assign(sApp.mSelection);
        mPie.Assign(sApp.mPie);
        mMekkolShapes.Assign(sApp.mMekkolShapes);
        mBubbles.Assign(sApp.mBubbles);
        mLines.Assign(sApp.mLines);
        mBars.Assign(sApp.mBars);
        mSelectionPie.Assign(sApp.mSelectionPie);
      }
      // Runs whether or not the cast succeeded, so background and border settings are handled by
      // the base class in every case.
      base.Assign(source, 
        ColorIgnore);
    }
    internal bool ScaleAllChart;
    internal bool SelectBeforAction = true;


    internal static readonly int textbnd = 3;
    internal static readonly float __MinZoom = 0.1f;
    internal static readonly float __MaxZoom = 5;
    TShowMode mShowCross = TShowMode.smShow;
    TSettingLine mCrosssLine;
    TSettingSelection mSelection;
    TSettingSelection mPie;
    TSettingSelection mMekkolShapes;
    TSettingSelection mBubbles;
    TSettingSelection mLines;
    TSettingSelection mBars;
    TSettingSelection mSelectionPie;
    TChartSettingSeries mSeries;
    
    /// <summary>
    /// Constructor for the class.
    /// </summary>
    public TChartSettingsAppearance()
      : base()
    {
      mSmoothDraw = TDrawSmooth.dsHigh;
      // Each axis gets its direction at creation. The Y title then reads upward (ToTop) while the
      // X title stays horizontal.
      xAxis = new TChartSettingAxis(TAxisDirection.adHorizontal);
      yAxis = new TChartSettingAxis(TAxisDirection.adVertical);
      xAxis.Title.Direction = TTextDirection.Horizontal;
      yAxis.Title.Direction = TTextDirection.ToTop;
      mChart = new TOLAPChartSettingAppearance();
      mSeries = new TChartSettingSeries();
      mCrosssLine = new TSettingLine();
      // The cross pointer defaults to a dashed gray line.
      mCrosssLine.DashStyle = DashStyle.Dash;
      mCrosssLine.Color = Color.Gray;
      mSelection = new TSettingSelection();
      mPie = new TSettingSelection();
      mMekkolShapes = new TSettingSelection();


      // Border and background defaults override whatever the base constructor set: a black border
      // over the system Control color.
      BorderColor = Color.Black;
      Background = System.Drawing.Color.FromKnownColor(KnownColor.Control);

      mBars = new TSettingSelection();
      mLines = new TSettingSelection();
      mBubbles = new TSettingSelection();
      // This plain object is only a placeholder; the styled temp1 replaces it at the end of the
      // constructor.
      mSelectionPie = new TSettingSelection();


      // Builds the default pie selection style: a red background, a brown border and a fill type
      // running to the right.
      TSettingSelection temp1 = new TSettingSelection();
      temp1.Background = System.Drawing.Color.FromArgb(255, 0, 0);
      temp1.BorderColor = System.Drawing.Color.FromArgb(171, 93, 0);
      temp1.FillType = TFillType.gtToRight;

      SydeMex.Common.TGradientColorMarginal gcI = new SydeMex.Common.TGradientColorMarginal();
      // Colors and Positions pair up by index, so both arrays hold three entries. Brown sits at 0
      // and 1, with white near 0.53, giving a light band slightly past the middle.
      gcI.Colors = new System.Drawing.Color[] {
System.Drawing.Color.FromArgb(171, 93, 0), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(171, 93, 0)};
      gcI.Positions = new float[]{0F, 0.525641F, 1F};
      temp1.Gradient = gcI;
      SydeMex.Common.TGradientColorMarginal gc = new SydeMex.Common.TGradientColorMarginal();
      // Color.FromArgb(0x00ffffff) has alpha 0, so the outer glow runs from opaque black at
      // position 0 to fully transparent white at 1. A zero offset keeps the glow centered on the
      // shape.
      gc.Colors = new System.Drawing.Color[] {
System.Drawing.Color.FromArgb(0, 0, 0), System.Drawing.Color.FromArgb(0x00ffffff)};
      gc.Offset = new Point(0, 0);
      gc.Positions = new float[]{0F, 1F};
      temp1.OuterGlow = gc;
      // Each of the four corners gets radius 2.
      temp1.Radiuses.LeftBottom = 2;
      temp1.Radiuses.LeftTop = 2;
      temp1.Radiuses.RightBottom = 2;
      temp1.Radiuses.RightTop = 2;
      mSelectionPie = temp1;
    }

    /// <summary>
    /// Empty virtual hook that subclasses may override.
    /// </summary>
    protected virtual void Close()
    {
    }
  }
}

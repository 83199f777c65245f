/*
 * Holds the settings used when exporting a pivot grid: page size, orientation, units and margins,
 * legend layout, caption printing, document title and author, and styling for each grid cell kind
 * and each pivot element. Both constructors run BindProperties, which fills the Properties and
 * FDivision dictionaries that every cell-view and Modificator accessor indexes by key. When an
 * export host is attached and its grid is not initializing, changing Unit rescales PagePadding.
 * The pixel page size is recomputed from page size and orientation on every read. Assign copies
 * another instance into this one, and TFormatOptionsCSV adds a field separator for CSV output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms
{
  /// <summary>
  /// Base option class for All export formats
  /// </summary>
  public class TExportOptions : TOLAPBaseSettings<TGridCells, TCellView>
  {
    /// <summary>
    /// Initial page margins, given as left 30, top 50, right 10, bottom 30. BindProperties applies
    /// them while FUnit is millimetres.
    /// </summary>
    internal static readonly System.Windows.Forms.Padding __Padding_DEFAULT = new System.Windows.Forms.Padding(30, 50, 10, 30);
    bool FPrintColCaptions;
    bool FPrintRowCaptions;
    Rectangle FSelection;
    /// <summary>
    /// The export host, read only by the Unit setter. It is null after the parameterless
    /// constructor, so Unit changes then leave PagePadding unconverted.
    /// </summary>
    private TOLAPExportBase Fgrid;
    /// <summary>
    /// Maps each pivot element kind to its TSettings. BindProperties adds six keys; the Modificator
    /// properties read and write single entries, and Assign walks all of them. Reading a key that
    /// was never added throws KeyNotFoundException.
    /// </summary>
    Dictionary<TPivotElement, TSettings> FDivision;
    Orientation FOrientation;
    LegendPlacement FLegendPlacement;
    bool FShowLegend = true;

    internal const string EmptyCell = " ";
    internal const int DefaultHeigth = 10; //10 px
    internal const int DefaultWidth = 32; //32 px
    internal const int TextBnd = 3; //3 px

    [Browsable(false)]
    internal Rectangle Selection
    {
      get
      {
        return FSelection;
      }
      set
      {
        FSelection = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the TExportOptions class.
    /// </summary>
    public TExportOptions()
      : base()
    {
      // Without BindProperties the keyed accessors below would have no entries to read.
      BindProperties();
    }

    /// <summary>
    /// Initializes a new instance of the TExportOptions class.
    /// </summary>
    public TExportOptions(TOLAPExportBase AExportGrid)
      : base()
    {
      // Kept so that later Unit changes can convert PagePadding.
      Fgrid = AExportGrid;
      BindProperties();
    }

    /// <summary>
    /// Order matters here: the Properties and FDivision entries must be added before the accessors
    /// below read them, and the Modificator accessors index FDivision directly.
    /// </summary>
    void BindProperties()
    {
      FBorder = System.Drawing.Color.Black;
      FBackground = System.Drawing.Color.White;
      FPrintColCaptions = true;
      FPrintRowCaptions = true;
      Properties.Add(TGridCells.Level, new TCellView());
      Properties.Add(TGridCells.Data, new TCellView());
      Properties.Add(TGridCells.DataTotal, new TCellView());
      Properties.Add(TGridCells.Group, new TCellView());
      Properties.Add(TGridCells.Member, new TCellView());
      Properties.Add(TGridCells.MemberTotal, new TCellView());
      FDivision = new Dictionary<TPivotElement, TSettings>();
      FDivision.Add(TPivotElement.ModificatorContainer, new TSettings());
      FDivision.Add(TPivotElement.ModificatorItem, new TSettings());
      FDivision.Add(TPivotElement.ModificatorSeparator, new TSettings());
      FDivision.Add(TPivotElement.PivotHierarchyItem, new TSettings());
      FDivision.Add(TPivotElement.PivotMeasureItem, new TSettings());
      FDivision.Add(TPivotElement.ModificatorCustom, new TSettings());
      ModificatorContainer.Background = System.Drawing.Color.White;
      ModificatorContainer.BorderColor = System.Drawing.Color.Black;
      ModificatorContainer.Decreases = new System.Windows.Forms.Padding(2);
      ModificatorItem.Background = System.Drawing.Color.White;
      ModificatorItem.BorderColor = System.Drawing.Color.Transparent;
      ModificatorItem.Decreases = new System.Windows.Forms.Padding(1, 3, 1, 1);
      // Builds a bold copy of the item's current font.
      ModificatorItem.Font = new System.Drawing.Font(ModificatorItem.Font, System.Drawing.FontStyle.Bold);

      ModificatorCustom.Background = System.Drawing.Color.White;
      ModificatorCustom.BorderColor = System.Drawing.Color.Transparent;
      ModificatorCustom.Decreases = new System.Windows.Forms.Padding(1, 3, 1, 1);
      ModificatorCustom.Font = new System.Drawing.Font(ModificatorItem.Font, System.Drawing.FontStyle.Bold);

      ModificatorSeparator.Background = System.Drawing.Color.White;
      ModificatorSeparator.Decreases = new System.Windows.Forms.Padding(2);
      ModificatorSeparator.ResetToTransparent();

      ModificatorHierarchy.Background = System.Drawing.Color.White;
      ModificatorHierarchy.AlignLine = StringAlignment.Center;
      ModificatorHierarchy.AlignText = StringAlignment.Near;
      ModificatorHierarchy.Decreases = new System.Windows.Forms.Padding(1);
      ModificatorMeasure.Background = System.Drawing.Color.White;
      ModificatorMeasure.AlignLine = StringAlignment.Center;
      ModificatorMeasure.AlignText = StringAlignment.Near;
      ModificatorMeasure.Decreases = new System.Windows.Forms.Padding(1);

      // CellCaptionView is stored under the Level key, so these caption defaults style level
      // cells.
      CellCaptionView.Background = System.Drawing.SystemColors.Control;
      CellCaptionView.Font = new System.Drawing.Font(CellCaptionView.Font, System.Drawing.FontStyle.Bold);
      CellCaptionView.AlignText = StringAlignment.Center;
      CellCaptionView.AlignLine = StringAlignment.Center;

      // Data cells align text to the far edge, which is the right side in left-to-right layout.
      CellDataView.AlignText = StringAlignment.Far;
      CellDataView.AlignLine = StringAlignment.Center;
      CellDataTotalView.Background = System.Drawing.Color.LightYellow;

      CellGroupView.ForeColor = Color.Blue;
      CellMemberView.Background = System.Drawing.SystemColors.Control;
      CellMemberTotalView.ForeColor = Color.Green;

      FHyphenation = true;
      FTitle = "Title document";
      FAuthor = "Author document";

      // These fields are set directly rather than through their properties, so the Unit setter's
      // margin conversion does not run and FSizePage is only computed on the first read.
      FPageSize = TPredefinedPageSize.csA4Page;
      FPageByLevel = TPageBreakMode.pbColumns;
      FPageOrientation = TPageOrientation.poPortrait;
      FUnit = TMeasureUnits.muMM;
      FPagePadding = __Padding_DEFAULT;
      FShowLegend = true;
      // The legend defaults go through the public properties, which store the values with no other
      // effect.
      LegendOrientation = Orientation.Vertical;
      LegendPlacement = LegendPlacement.Right;
    }

    /// <summary>
    /// Show or hide legend in document
    /// </summary>
    [DefaultValue(true)]
    public bool ShowLegend
    {
      get
      {
        return FShowLegend;
      }
      set
      {
        FShowLegend = value;
      }
    }

    /// <summary>
    /// Legend orientation
    /// </summary>
    [DefaultValue(Orientation.Vertical)]
    public Orientation LegendOrientation
    {
      get
      {
        return FOrientation;
      }
      set
      {
        FOrientation = value;
      }
    }

    /// <summary>
    /// Legend placement
    /// </summary>
    [DefaultValue(LegendPlacement.Right)]
    public LegendPlacement LegendPlacement
    {
      get
      {
        return FLegendPlacement;
      }
      set
      {
        FLegendPlacement = value;
      }
    }

    /// <summary>
    /// Each Modificator property reads and writes one FDivision entry. The setter swaps in the
    /// caller's object, while Assign copies into the existing one.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorContainer
    {
      get
      {
        return FDivision[TPivotElement.ModificatorContainer];
      }
      set
      {
        FDivision[TPivotElement.ModificatorContainer] = value;
      }
    }

    /// <summary>
    /// Backed by the PivotHierarchyItem key, not a key named after the property.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorHierarchy
    {
      get
      {
        return FDivision[TPivotElement.PivotHierarchyItem];
      }
      set
      {
        FDivision[TPivotElement.PivotHierarchyItem] = value;
      }
    }

    /// <summary>
    /// Backed by the PivotMeasureItem key.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorMeasure
    {
      get
      {
        return FDivision[TPivotElement.PivotMeasureItem];
      }
      set
      {
        FDivision[TPivotElement.PivotMeasureItem] = value;
      }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorItem
    {
      get
      {
        return FDivision[TPivotElement.ModificatorItem];
      }
      set
      {
        FDivision[TPivotElement.ModificatorItem] = value;
      }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorCustom
    {
      get
      {
        return FDivision[TPivotElement.ModificatorCustom];
      }
      set
      {
        FDivision[TPivotElement.ModificatorCustom] = value;
      }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSettings ModificatorSeparator
    {
      get
      {
        return FDivision[TPivotElement.ModificatorSeparator];
      }
      set
      {
        FDivision[TPivotElement.ModificatorSeparator] = value;
      }
    }

    Padding FPagePadding;
    TMeasureUnits FUnit;
    [Description("Unit")]
    [DefaultValue(TMeasureUnits.muMM)]
    [TypeConverter(typeof(TEnumTypeConverter))]
    public TMeasureUnits Unit
    {
      get
      {
        return FUnit;
      }
      set
      {
        // Setting the current unit again returns here, so the margins are not converted twice.
        if (FUnit == value)
          return;
        // Conversion happens only when an export host and its grid both exist and the grid is not
        // initializing. Otherwise the stored margins are kept as they are and reinterpreted in the
        // new unit.
        if ((Fgrid != null) && (Fgrid.Grid != null) && (Fgrid.Grid.IsInitializeProcessed == false))
        {
          // FUnit still holds the old unit at this point, which PaddingTo needs as its source.
          Padding NewMargin = TExportCommon.PaddingTo(PagePadding, FUnit, value);
          // Each side is clamped to zero, so a negative result from the conversion can never
          // become a negative margin.
          NewMargin.Left = Math.Max(0, NewMargin.Left);
          NewMargin.Right = Math.Max(0, NewMargin.Right);
          NewMargin.Top = Math.Max(0, NewMargin.Top);
          NewMargin.Bottom = Math.Max(0, NewMargin.Bottom);
          PagePadding = NewMargin;
        }
        // Assigned only after the conversion, since the conversion reads the old value.
        FUnit = value;
      }
    }

    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Padding PagePadding
    {
      get
      {
        return FPagePadding;
      }
      set
      {
        // Writing an equal value returns early and leaves the field untouched.
        if (FPagePadding == value)
          return;
        FPagePadding = value;
      }
    }

    [DefaultValue(true)]
    public bool PrintColCaptions
    {
      get
      {
        return FPrintColCaptions;
      }
      set
      {
        FPrintColCaptions = value;
      }
    }

    [DefaultValue(true)]
    public bool PrintRowCaptions
    {
      get
      {
        return FPrintRowCaptions;
      }
      set
      {
        FPrintRowCaptions = value;
      }
    }

    Color FBackground;
    [DefaultValue(typeof(Color), "White")]
    public Color Background
    {
      get
      {
        return FBackground;
      }
      set
      {
        FBackground = value;
      }
    }

    Color FBorder;
    [DefaultValue(typeof(Color), "Black")]
    public Color Border
    {
      get
      {
        return FBorder;
      }
      set
      {
        FBorder = value;
      }
    }

    /// <summary>
    /// CellCaption view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellCaptionView
    {
      get
      {
        // Backed by the Level entry of Properties.
        return Properties[TGridCells.Level];
      }
      set
      {
        Properties[TGridCells.Level] = value;
      }
    }
    /// <summary>
    /// CellMember view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellMemberView
    {
      get
      {
        return Properties[TGridCells.Member];
      }
      set
      {
        Properties[TGridCells.Member] = value;
      }
    }
    /// <summary>
    /// CellMemberTotal view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellMemberTotalView
    {
      get
      {
        return Properties[TGridCells.MemberTotal];
      }
      set
      {
        Properties[TGridCells.MemberTotal] = value;
      }
    }
    /// <summary>
    /// CellGroup view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellGroupView
    {
      get
      {
        return Properties[TGridCells.Group];
      }
      set
      {
        Properties[TGridCells.Group] = value;
      }
    }

    /// <summary>
    /// CellXData view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellDataView
    {
      get
      {
        return Properties[TGridCells.Data];
      }
      set
      {
        Properties[TGridCells.Data] = value;
      }
    }
    /// <summary>
    /// CellXDataTotal view options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TCellView CellDataTotalView
    {
      get
      {
        return Properties[TGridCells.DataTotal];
      }
      set
      {
        Properties[TGridCells.DataTotal] = value;
      }
    }

    bool FHyphenation;
    [DefaultValue(true)]
    public bool WordHyphenation
    {
      get
      {
        return FHyphenation;
      }
      set
      {
        FHyphenation = value;
      }
    }

    String FTitle;    
    [DefaultValue("Title document")]
    [Description("File title")]
    public String Title
    {
      get
      {
        return FTitle;
      }
      set
      {
        FTitle = value;
      }
    }

    String FAuthor;
    [DefaultValue("Author document")]
    [Description("File author")]
    public String Author
    {
      get
      {
        return FAuthor;
      }
      set
      {
       FAuthor = value;
      }
    }

    Size FSizePage;
    [Browsable(false)]
    internal Size SizePageInPixels
    {
      get
      {
        // The size is recomputed on every read, so FSizePage acts as scratch storage and always
        // matches the current page size and orientation.
        SetSizePage(FPageSize);
        return FSizePage;
      }
    }

    TPredefinedPageSize FPageSize;

    void SetSizePage(TPredefinedPageSize PageSize)
    {
      // Turns the predefined page type and orientation into a pixel size. For example, switching
      // to landscape changes the result on the next read.
      FSizePage = TExportCommon.PageTypeToSize(PageSize, FPageOrientation);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Page size")]
    public TPredefinedPageSize PageSize
    {
      get
      {
        return FPageSize;
      }
      set
      {
        FPageSize = value;
        // Refreshes the cached pixel size right away.
        SetSizePage(value);
      }
    }

    TPageOrientation FPageOrientation;
    [DefaultValue(TPageOrientation.poPortrait)]
    [TypeConverter(typeof(TEnumTypeConverter))]
    [Description("Page orientation")]
    public TPageOrientation PageOrientation
    {
      get
      {
        return FPageOrientation;
      }
      set
      {
        FPageOrientation = value;
        // Orientation changes the pixel size too, so it is recomputed with the current page size.
        SetSizePage(FPageSize);
      }
    }

    HierarchiesDisplayModeForExport FDisplay;

    [DefaultValue(HierarchiesDisplayModeForExport.Default)]
    [Category("Appearance")]
    public HierarchiesDisplayModeForExport HierarchiesDisplayMode
    {
      get
      {
        return FDisplay;
      }
      set
      {
        // Writing the current mode again is ignored.
        if (FDisplay == value)
          return;
        FDisplay = value;
      }
    }

    TPageBreakMode FPageByLevel;
    [Browsable(true)]
    [DefaultValue(TPageBreakMode.pbColumns)]
    [TypeConverter(typeof(TEnumTypeConverter))]
    public TPageBreakMode PageBreakeMode
    {
      get
      {
        return FPageByLevel;
      }
      set
      {
        FPageByLevel = value;
      }
    }

    /// <summary>
    /// Copies every option from o, which must be a TExportOptions. Any other type, or null, leaves
    /// AOptions null, and the first member access then throws NullReferenceException.
    /// </summary>
    internal override void Assign(object o, bool OnlyColored)
    {
      var AOptions = o as TExportOptions;
      Author = (string)AOptions.Author.Clone();
      Background = AOptions.Background;
      Border = AOptions.Border;
      Fgrid = AOptions.Fgrid;
      PageBreakeMode = AOptions.PageBreakeMode;
      // Orientation is set before PageSize, and each setter recomputes the pixel size.
      PageOrientation = AOptions.PageOrientation;
      // The Unit setter may rescale the current margins, but the next line overwrites them with
      // the source's margins. The final PagePadding therefore always equals the source's.
      Unit = AOptions.Unit;
      PagePadding = AOptions.PagePadding;
      LegendOrientation = AOptions.LegendOrientation;
      LegendPlacement = AOptions.LegendPlacement;
      PageSize = AOptions.PageSize;
      PrintColCaptions = AOptions.PrintColCaptions;
      PrintRowCaptions = AOptions.PrintRowCaptions;
      Title = AOptions.Title;
      WordHyphenation = AOptions.WordHyphenation;

      ShowLegend = AOptions.ShowLegend;
      // The cell sizes are copied through their fields and are not validated.
      FDefaultCellWidth = AOptions.FDefaultCellWidth;
      FDefaultCellHeight = AOptions.FDefaultCellHeight;

      // Walks this instance's keys and looks each one up in the source, so a key missing from the
      // source throws. Each existing TSettings receives the source's values through its own
      // Assign, keeping object references held elsewhere valid.
      foreach (KeyValuePair<TPivotElement, TSettings> A in FDivision)
      {
        TSettings Division = AOptions.FDivision[A.Key];
        A.Value.Assign(Division);
      }
      // The base call runs last with OnlyColored passed through unchanged. This override's own
      // copying does not depend on that flag.
      base.Assign(o, OnlyColored);
    }

    /// <summary>
    /// Convenience overload that always copies in full, passing OnlyColored as false.
    /// </summary>
    internal void Assign(TExportOptions o)
    {
      this.Assign(o, false);
    }

    Int32 FDefaultCellWidth;
    /// <summary>
    /// Zero is the default, and the setter accepts any value, including negatives.
    /// </summary>
    [DefaultValue(0)]
    public Int32 DefaultCellWidth
    {
      get
      {
        return FDefaultCellWidth;
      }
      set
      {
        FDefaultCellWidth = value;
      }
    }

    Int32 FDefaultCellHeight;
    [DefaultValue(0)]
    public Int32 DefaultCellHeight
    {
      get
      {
        return FDefaultCellHeight;
      }
      set
      {
        FDefaultCellHeight = value;
      }
    }

  }

  /// <summary>
  /// Empty common base type for format-specific export options.
  /// </summary>
  public class TFormatOptions
  {

  }

  /// <summary>
  /// CSV export options, holding the string placed between fields, which defaults to a comma.
  /// </summary>
  public class TFormatOptionsCSV : TFormatOptions
  {
    public TFormatOptionsCSV()
      : base()
    {
      FBreakSymbol = ",";
    }
    String FBreakSymbol;
    [DefaultValue(",")]
    public String BreakSymbol
    {
      get
      {
        return FBreakSymbol;
      }
      set
      {
        FBreakSymbol = value;
      }
    }

    /// <summary>
    /// Copies only the separator. A null argument throws NullReferenceException.
    /// </summary>
    internal void Assign(TFormatOptionsCSV AFO)
    {
      FBreakSymbol = AFO.BreakSymbol;
    }
  }
}

/*
 * Holds the colour palettes and dialog menu settings used by conditional formatting in an analysis
 * grid or chart. The constructor creates empty per-scheme containers and then fills them with
 * three built-in schemes (System, Rainbow, Bright). Each scheme gets fill, text and chart
 * palettes, one selector colour and an empty image list. The ColorSchemes property picks the
 * active scheme, and the Fill, Chart and Selector shortcuts read and write that scheme's entry, so
 * changing the scheme changes what they return. Init attaches the owning control, and Assign
 * copies settings from another instance and then rebuilds the grid's colour pool. Changes of
 * scheme or mouse selection mode are announced through two internal events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using SydeMex.Common;
using System.Data.SqlClient;
using SydeMex.WinForms.Grid;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show an instance as an expandable node
    /// listing its public properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TConditionalFormat: IDisposable, IXmlSerializable
    {
        /// <summary>
        /// Owning control, set by Init and cleared by Dispose. While it is null, Assign skips the
        /// colour pool refresh.
        /// </summary>
        TOLAPControlGeneral _Grid;
        /// <summary>
        /// Palettes per scheme, keyed by TColorSchemes. FillChemData adds the same three keys to
        /// each container.
        /// </summary>
        TGradientsByThemes _Fills;
        TGradientsByThemes _Charts;
        TGradientsByThemes _Fores;
        /// <summary>
        /// One image list per scheme. FillChemData adds an empty list under each key.
        /// </summary>
        Dictionary<TColorSchemes, TGradientsImage> _Images;
        TGradientByThemes _Selectors;
        TConditionalCommand _SelectedCommand;
        /// <summary>
        /// Starts true and is copied by Assign.
        /// </summary>
        bool _ExportShow = true;

        internal SydeMex.WinForms.Analysis.TOLAPAnalysis Grid
        {
            get
            {
                // The analysis control, grid or chart (TOLAPGrid and TOLAPChart derive from it);
                // null before Init.
                return (SydeMex.WinForms.Analysis.TOLAPAnalysis)this._Grid;
            }
        }

        /// <summary>
        /// Палитра заливки
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TGradientsByThemes Fills
        {
            // Content visibility makes the designer write the contents of the container rather
            // than assign a new one. The setter replaces the whole container, so all schemes
            // change at once.
            get { return _Fills; }
            set { _Fills = value; }
        }

        /// <summary>
        /// Палитра цвета диаграмм
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TGradientsByThemes Charts
        {
            // Filled in FillChemData from the fill gradients. Replacing this container does not
            // touch Fills, and the reverse holds too.
            get { return _Charts; }
            set { _Charts = value; }
        }

        /// <summary>
        /// Палитра цвета текста
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        private TGradientsByThemes Fores
        {
            // Filled in FillChemData with its own gradients. Assign does not copy it.
            get { return _Fores; }
            set { _Fores = value; }
        }

        /// <summary>
        /// Палитра цвета индикаторов
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TGradientByThemes Selectors
        {
            // Holds a single gradient per scheme, not a list. Selector reads the entry for the
            // current scheme.
            get { return _Selectors; }
            set { _Selectors = value; }
        }

        /// <summary>
        /// Показывать последние использованные команды в диалоге условного форматирования
        /// </summary>
        [TypeConverter(typeof(TEnumTypeConverter))]
        [DefaultValue(TShowMode.smShow)]
        [Description("Show last command's")]
        public TShowMode LastCommands
        {
            // Each of the four menu switches starts at smShow, which matches its DefaultValue, so
            // the designer writes only values that differ from it.
            get { return this._ShowLastUsingItems; }
            set { this._ShowLastUsingItems = value; }
        }
        TShowMode _ShowLastUsingItems = TShowMode.smShow;

        /// <summary>
        /// Показывать доступные цветовые палитры в диалоге условного форматирования
        /// </summary>
        [TypeConverter(typeof(TOIColorerChemsTypeConverter))]
        [DefaultValue(TShowMode.smShow)]
        [Description("Show color schemes menu")]
        public TShowMode ColorSchemesMenu
        {
            get { return this._ShowColorSchemes; }
            set { this._ShowColorSchemes = value; }
        }
        TShowMode _ShowColorSchemes = TShowMode.smShow;

        /// <summary>
        /// Показывать доступные операции удаления в диалоге условного форматирования
        /// </summary>
        [TypeConverter(typeof(TEnumTypeConverter))]
        [DefaultValue(TShowMode.smShow)]
        [Description("Show remove command's")]
        public TShowMode RemoveCommands
        {
            get { return this._ShowRemoveItem; }
            set { this._ShowRemoveItem = value; }
        }
        TShowMode _ShowRemoveItem = TShowMode.smShow;

        /// <summary>
        /// Показывать доступные операции выделения в диалоге условного форматирования для данного формата
        /// </summary>
        [TypeConverter(typeof(TEnumTypeConverter))]
        [DefaultValue(TShowMode.smShow)]
        [Description("Show selection mode menu")]
        public TShowMode SelectModeMenu
        {
            get { return this._ShowSelectMode; }
            set { this._ShowSelectMode = value; }
        }
        TShowMode _ShowSelectMode = TShowMode.smShow;

        internal int IndexForSelect
        {
            get { return this._IndexForSelect; }
            set 
            {
                // Assigns only when the value differs and raises no event. The index starts at 0
                // and is copied by Assign.
                if (this._IndexForSelect != value)
                {
                    this._IndexForSelect = value;
                }
            }
        }
        int _IndexForSelect = 0;

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        internal TConditionalCommand SelectedCommand
        {
            get { return this._SelectedCommand; }
            set
            {
                // Assign does not copy the selected command, and Dispose does not clear it.
                if (this._SelectedCommand != value)
                {
                    this._SelectedCommand = value;
                }
            }
        }

        /// <summary>
        /// Режим выделения с помощью мыши
        /// </summary>
        [TypeConverter(typeof(TEnumTypeConverter))]
        [Description("Mouse mind selection mode")]
        [DefaultValue(TConditionalSelectionMode.None)]
        public TConditionalSelectionMode SelectionMode
        {
            get { return this._MindSelectionMode; }
            set
            {
                // Raises OnMindSelectionChanged only on a real change, so setting the same mode
                // twice notifies once.
                if (this._MindSelectionMode != value)
                {
                    this._MindSelectionMode = value;
                    MindSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Показывать условное форматирование при печати/экспорте
        /// </summary>
        [DefaultValue(true)]
        [Description("Show conditional export, print preview formatting")]
        public bool ShowExport
        {
            get { return this._ExportShow; }
            set { this._ExportShow = value; }
        }

        TConditionalSelectionMode _MindSelectionMode = TConditionalSelectionMode.None;
        
        internal TOILastIndexList LastUseIndexes
        {
            // Read-only. A new list is made by the field initializer and again by the constructor,
            // and Assign does not copy it.
            get { return this._LastUseIndexes; }
        }
        TOILastIndexList _LastUseIndexes = new TOILastIndexList();

        /// <summary>
        /// Builds the built-in palettes for three schemes: System, Rainbow and Bright. Each scheme
        /// gets fills, text colours, charts derived from the fills, an empty image list and one
        /// selector.
        /// </summary>
        void FillChemData()
        {
            // Every container is cleared first so that the Add calls below start from empty.
            // Dictionary.Add on _Images would throw for a key that is already present.
            this._Fills.Clear();
            this._Fores.Clear();
            this._Charts.Clear();
            this._Images.Clear();
            this._Selectors.Clear();
            // System scheme: four two-colour fills. Each one starts at the colour where the
            // previous one ends, and the last leads back to the first.
            TGradientsColor lst = new TGradientsColor();
            lst.Add(new TGradientColor("Orange", Color.FromArgb(255, 89, 0), Color.FromArgb(38, 255, 0)));
            lst.Add(new TGradientColor("Green", Color.FromArgb(38, 255, 0), Color.FromArgb(0, 166, 255)));
            lst.Add(new TGradientColor("Blue", Color.FromArgb(0, 166, 255), Color.FromArgb(217, 0, 255)));
            lst.Add(new TGradientColor("Violet", Color.FromArgb(217, 0, 255), Color.FromArgb(255, 89, 0)));
            this._Fills.Add(TColorSchemes.System, lst);

            lst = new TGradientsColor();
            lst.Add(new TGradientColor("Green", Color.FromArgb(38, 255, 0), Color.FromArgb(0, 166, 255)));
            lst.Add(new TGradientColor("Blue", Color.FromArgb(0, 166, 255), Color.FromArgb(217, 0, 255)));
            lst.Add(new TGradientColor("Violet", Color.FromArgb(217, 0, 255), Color.FromArgb(255, 89, 0)));
            this._Fores.Add(TColorSchemes.System, lst);

            lst = new TGradientsColor();
            TGradientColor n;
            // A chart gradient copies the name and data of a fill gradient but makes its first
            // colour translucent. Color.FromArgb(100, c) keeps the RGB and sets alpha to 100 of
            // 255, so Orange's start (255,89,0) becomes ARGB (100,255,89,0). This loop reads the
            // scheme's fills, so it must run after they are added.
            foreach (TGradientColor s in this._Fills[TColorSchemes.System])
            {
                n = new TGradientColor(s.ToString(), s.Data);
                n.From = Color.FromArgb(100, s.From);
                lst.Add(n);
            }
            this._Charts.Add(TColorSchemes.System, lst);

            TGradientsImage ilst = new TGradientsImage();
            this._Images.Add(TColorSchemes.System, ilst);

            // The selector runs from the system ActiveCaption colour to yellow at alpha 50.
            this._Selectors.Add(TColorSchemes.System, new TGradientColor("ActiveCaption-gray", System.Drawing.SystemColors.ActiveCaption,
                Color.FromArgb(50, Color.Yellow)));


            // Rainbow scheme, which is the default chosen in the constructor. Its fills include
            // multi-stop gradients, up to seven colours for "Rainbow".
            lst = new TGradientsColor();
            lst.Add(new TGradientColor("Green-yellow-red", Color.Green, Color.Yellow, Color.Red));
            lst.Add(new TGradientColor("Rainbow", Color.DarkBlue, Color.Blue, Color.SkyBlue, Color.Green, Color.Yellow, Color.Orange, Color.Red));
            lst.Add(new TGradientColor("Red-yellow-green", Color.Red, Color.Yellow, Color.Green));
            lst.Add(new TGradientColor("Blue-yellow-red", Color.Blue, Color.Yellow, Color.Red));
            lst.Add(new TGradientColor("Red-yellow-blue", Color.Red, Color.Yellow, Color.Blue));
            lst.Add(new TGradientColor("AliceBlue-yellow-blue", Color.AliceBlue, Color.Green, Color.Blue));
            this._Fills.Add(TColorSchemes.Rainbow, lst);

            lst = new TGradientsColor();
            lst.Add(new TGradientColor("Skyblue-red-orange", Color.FromArgb(0, 0, 255), Color.FromArgb(255, 0, 138), Color.FromArgb(255, 104, 0)));
            lst.Add(new TGradientColor("Red-orange-yellow", Color.FromArgb(255, 0, 138), Color.FromArgb(255, 104, 0), Color.FromArgb(255, 208, 0)));
            this._Fores.Add(TColorSchemes.Rainbow, lst);

            lst = new TGradientsColor();
            // Same derivation as for System: each fill's first colour is set to alpha 100.
            foreach (TGradientColor s in this._Fills[TColorSchemes.Rainbow])
            {
                n = new TGradientColor(s.ToString(), s.Data);
                n.From = Color.FromArgb(100, s.From);
                lst.Add(n);
            }
            this._Charts.Add(TColorSchemes.Rainbow, lst);

            ilst = new TGradientsImage();
            this._Images.Add(TColorSchemes.Rainbow, ilst);

            // The Rainbow selector runs from red to yellow at alpha 50.
            this._Selectors.Add(TColorSchemes.Rainbow, new TGradientColor("Violet", Color.Red,
                Color.FromArgb(50, Color.Yellow)));



            // Bright scheme. Its first two fills fade to white at alpha 150.
            lst = new TGradientsColor();
            lst.Add(new TGradientColor("Lime", Color.Lime, Color.FromArgb(150, Color.White)));
            lst.Add(new TGradientColor("Violet", Color.Violet, Color.FromArgb(150, Color.White)));
            lst.Add(new TGradientColor("Red-yellow-green", Color.FromArgb(255, 0, 92), Color.FromArgb(255, 248, 0), Color.FromArgb(7, 255, 0)));
            lst.Add(new TGradientColor("Blue-red", Color.FromArgb(0, 7, 255), Color.FromArgb(255, 0, 92)));
            lst.Add(new TGradientColor("Yellow-green", Color.FromArgb(255, 248, 0), Color.FromArgb(7, 255, 248)));
            lst.Add(new TGradientColor("Green-skyblue-blue", Color.FromArgb(7, 255, 0), Color.FromArgb(0, 255, 248), Color.FromArgb(0, 7, 255)));
            lst.Add(new TGradientColor("Violet-yellow", Color.FromArgb(163, 0, 255), Color.FromArgb(255, 248, 0)));
            this._Fills.Add(TColorSchemes.Bright, lst);

            lst = new TGradientsColor();
            lst.Add(new TGradientColor("Red-yellow-green", Color.FromArgb(255, 0, 92), Color.FromArgb(255, 248, 0), Color.FromArgb(7, 255, 0)));
            lst.Add(new TGradientColor("Yellow-green", Color.FromArgb(255, 248, 0), Color.FromArgb(7, 255, 248)));
            this._Fores.Add(TColorSchemes.Bright, lst);

            lst = new TGradientsColor();
            // Charts for Bright are derived from its seven fills in the same way.
            foreach (TGradientColor s in this._Fills[TColorSchemes.Bright])
            {
                n = new TGradientColor(s.ToString(), s.Data);
                n.From = Color.FromArgb(100, s.From);
                lst.Add(n);
            }
            this._Charts.Add(TColorSchemes.Bright, lst);

            ilst = new TGradientsImage();
            this._Images.Add(TColorSchemes.Bright, ilst);

            // The Bright selector runs from DodgerBlue to yellow at alpha 50.
            this._Selectors.Add(TColorSchemes.Bright, new TGradientColor("Dodget blue", Color.DodgerBlue,
                Color.FromArgb(50, Color.Yellow)));
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public TConditionalFormat()
        {
            // Setup order matters: the containers must exist before FillChemData runs, because its
            // first step calls Clear on each of them.
            this._LastUseIndexes = new TOILastIndexList();
            this._IndexForSelect = 0;
            this._MindSelectionMode = TConditionalSelectionMode.None;

            this._Fills = new TGradientsByThemes();
            this._Charts = new TGradientsByThemes();
            this._Fores = new TGradientsByThemes();
            this._Images = new Dictionary<TColorSchemes, TGradientsImage>();
            this._Selectors = new TGradientByThemes();

            // _LastColorSets is already Rainbow when ColorSchemes is set, so the setter sees no
            // change and raises no event. No handlers could be attached yet anyway.
            this._LastColorSets = TColorSchemes.Rainbow;
            this.ColorSchemes = TColorSchemes.Rainbow;

            this.FillChemData();
        }

        /// <summary>
        /// Only stores the reference. Assign uses it to reach the inner grid, and the Grid property
        /// casts it.
        /// </summary>
        internal void Init(TOLAPControlGeneral AGrid)
        {
            this._Grid = AGrid;
        }

        /// <summary>
        /// Picks the palette family by format kind: BackColor uses the fills and ChartBar uses the
        /// charts for the given scheme. Any other kind returns null, so callers must handle a null
        /// list.
        /// </summary>
        internal List<TGradientColor> GetList(TColorSchemes AChem, TFormatType AFormatKind)
        {
            if (AFormatKind == TFormatType.BackColor)
            {
                return this.Fills[AChem];
            }
            else if (AFormatKind == TFormatType.ChartBar)
            {
                return this.Charts[AChem];
            }
            else
            {
                return null;
            }
        }

        [XmlIgnore]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TGradientsColor Fill
        {
            // Reads and writes the fill list of the current scheme. Hidden visibility keeps the
            // designer from writing this shortcut, and the per-scheme Fills container is persisted
            // instead. After ColorSchemes changes, this returns a different list.
            get { return this.Fills[this._LastColorSets]; }
            set { this.Fills[this._LastColorSets] = value; }
        }

        [XmlIgnore]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private TGradientsColor Fore
        {
            get { return this.Fores[this._LastColorSets]; }
            set { this.Fores[this._LastColorSets] = value; }
        }

        [XmlIgnore]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TGradientsColor Chart
        {
            // Same shortcut pattern over Charts, keyed by the current scheme.
            get { return this.Charts[this._LastColorSets]; }
            set { this.Charts[this._LastColorSets] = value; }
        }

        [XmlIgnore]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private TGradientsImage Images
        {
            // Indexes the dictionary directly, so it throws KeyNotFoundException if the current
            // scheme has no image list.
            get { return this._Images[this._LastColorSets]; }
            set { this._Images[this._LastColorSets] = value; }
        }

        [XmlIgnore]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TGradientColor Selector
        {
            // The single selector gradient of the current scheme.
            get { return this.Selectors[this._LastColorSets]; }
            set { this.Selectors[this._LastColorSets] = value; }
        }


        /// <summary>
        /// Backing field for ColorSchemes and the key used by every current-scheme shortcut.
        /// </summary>
        TColorSchemes _LastColorSets;

        /// <summary>
        /// Цветовая палитра стилей
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description ("Color's set")]
        [DefaultValue(typeof(TColorSchemes), "Rainbow")]
        public TColorSchemes ColorSchemes
        {
            get { return this._LastColorSets; }
            set
            {
                // The event fires only when the scheme actually changes. Handlers should read
                // Fill, Chart or Selector again after it fires.
                if (this._LastColorSets != value)
                {
                    this._LastColorSets = value;
                    ColorSetChanged(EventArgs.Empty);
                }
            }
        }

        internal void ColorSetChanged(EventArgs e)
        {
            // The null check skips the call when there are no subscribers. Handlers receive this
            // instance as the sender.
            if (OnColorColorSchemesChanged != null)
            {
                OnColorColorSchemesChanged(this,e);
            }
        }

        internal void MindSelectionChanged(EventArgs e)
        {
            if (OnMindSelectionChanged != null)
            {
                OnMindSelectionChanged(this, e);
            }
        }

        /// <summary>
        /// Raised by ColorSetChanged when ColorSchemes changes. Assign does not raise it.
        /// </summary>
        internal event EventHandler OnColorColorSchemesChanged;

        /// <summary>
        /// Raised by MindSelectionChanged when SelectionMode changes.
        /// </summary>
        internal event EventHandler OnMindSelectionChanged;

        /// <summary>
        /// Always returns the fill list, whatever the format kind. The two-argument overload also
        /// covers charts.
        /// </summary>
        internal List<TGradientColor> GetList(TColorSchemes AChem)
        {
            return this.Fills[AChem];
        }

        #region IDisposable Members

        /// <summary>
        /// Уничтожение объекта
        /// </summary>
        public void Dispose()
        {
            // Drops every reference. Afterwards the palette shortcuts and GetList dereference null
            // containers, so the instance must not be used again.
            this._Charts = null;
            this._Fills = null;
            this._Fores = null;
            this._Grid = null;
            this._Images = null;
            this._LastColorSets = null;
            this._Selectors = null;
        }

        internal void Assign(object o)
        {
            // Anything other than a TConditionalFormat, null included, raises ArgumentException.
            TConditionalFormat f = o as TConditionalFormat;
            if (f == null)
            {
                throw new ArgumentException("o == null");
            }
            // The fields are copied directly, bypassing the setters, so neither event is raised
            // even when the scheme or selection mode differs.
            this._ExportShow = f._ExportShow;
            this._IndexForSelect = f._IndexForSelect;
            this._LastColorSets = f._LastColorSets;
            this._MindSelectionMode = f._MindSelectionMode;
            this._ShowColorSchemes = f._ShowColorSchemes;
            this._ShowLastUsingItems = f._ShowLastUsingItems;
            this._ShowRemoveItem = f._ShowRemoveItem;
            this._ShowSelectMode = f._ShowSelectMode;

            // Only the fill, chart and selector palettes are copied, through Assing on the
            // existing containers. Text colours and images keep their current values.
            this.Fills.Assing(f.Fills);
            this.Charts.Assing(f.Charts);
            this.Selectors.Assing(f.Selectors);

            // After the palettes change, the grid's colour cell pool is emptied and rebuilt so
            // that cells use the new colours. This happens only when an analysis control with an
            // inner grid is attached.
            SydeMex.WinForms.Analysis.TOLAPAnalysis fgrid = this._Grid as SydeMex.WinForms.Analysis.TOLAPAnalysis;

            if (fgrid != null && fgrid.InternalGridInner != null)
            {
                fgrid.InternalGridInner.OIColorer.OICellPool.ClearAll();
                fgrid.InternalGridInner.OIColorer.FillItems();
            }
        }

        /// <summary>
        /// The explicit interface member forwards to the public Dispose, so both routes release the
        /// same references.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // Returning null means no schema is provided for this type.
            return null;
        }

        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            // Reading and writing are both handed to TxmlSerializator, which receives this
            // instance.
            TxmlSerializator.DeSerialize(reader, this);
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            TxmlSerializator.Serialize(writer, this);
        }


        #endregion
    }
}

using System;
using System.ComponentModel;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Display parameters of the pivot panels around the data: the area panels, the hierarchy
    /// buttons on them and their filter buttons, the tool panel, the cube tree, and which areas
    /// are shown.
    /// </summary>
    [Description("Display parameters of the pivot panels")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TOLAPPanelSettings : IOLAPSettingsBase, IDisposable
    {
        private TOLAPControlGeneral FGrid;
        private TSettings FPivotButtons = new TSettings();
        private TSettings FFilterButton = new TSettings();
        private TPanelAreaSettings FPivotAreaPanels = new TPanelAreaSettings();
        private TPanelToolSettings FPivotToolPanel = new TPanelToolSettings();
        private TTreeColored FTreeColored = new TTreeColored();
        private event EventHandler FOnChanged;

        public TOLAPPanelSettings()
        {
            Standalone = true;
            WidthTree = 150;
            BtnBound = 4;
            BtnsShow = true;
            AllowPivotColored = true;
            PivotView = TrsShowAreasOLAPGrid.rsAll;
            PivotStyle = TrsPivotStyle.psStandart;
        }

        /// <summary>Binds the settings to their control.</summary>
        internal void Init(TOLAPControlGeneral AGrid)
        {
            FGrid = AGrid;
        }

        internal TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        internal bool Standalone { get; set; }

        /// <summary>Width of the cube tree panel.</summary>
        [DefaultValue(150)]
        public int WidthTree { get; set; }

        /// <summary>Room kept beside a hierarchy button's filter button.</summary>
        [DefaultValue(4)]
        public int BtnBound { get; set; }

        [DefaultValue(true)]
        public bool BtnsShow { get; set; }

        [DefaultValue(true)]
        public bool AllowPivotColored { get; set; }

        [DefaultValue(TrsShowAreasOLAPGrid.rsAll)]
        public TrsShowAreasOLAPGrid PivotView { get; set; }

        [DefaultValue(TrsPivotStyle.psStandart)]
        public TrsPivotStyle PivotStyle { get; set; }

        /// <summary>The hierarchy buttons on the area panels.</summary>
        public TSettings PivotButtons
        {
            get { return FPivotButtons; }
            set { FPivotButtons = value; }
        }

        /// <summary>The filter buttons on the hierarchy buttons.</summary>
        public TSettings FilterButton
        {
            get { return FFilterButton; }
            set { FFilterButton = value; }
        }

        internal TPanelAreaSettings PivotAreaPanels
        {
            get { return FPivotAreaPanels; }
            set { FPivotAreaPanels = value; }
        }

        internal TPanelToolSettings PivotToolPanel
        {
            get { return FPivotToolPanel; }
            set { FPivotToolPanel = value; }
        }

        public TTreeColored TreeColored
        {
            get { return FTreeColored; }
        }

        internal event EventHandler OnChanged
        {
            add { FOnChanged += value; }
            remove { FOnChanged -= value; }
        }

        internal void Changed(EventArgs e)
        {
            if (FOnChanged != null)
                FOnChanged(this, e);
        }

        void IAssignable.Assign(object o)
        {
            Assign(o, false);
        }

        bool IOLAPSettingsBase.Standalone
        {
            get { return Standalone; }
            set { Standalone = value; }
        }

        void IOLAPSettingsBase.Assign(object o, bool OnlyColored)
        {
            Assign(o, OnlyColored);
        }

        event EventHandler IOLAPSettingsBase.OnChanged
        {
            add { FOnChanged += value; }
            remove { FOnChanged -= value; }
        }

        /// <summary>
        /// Copies the settings of o, a TOLAPPanelSettings; with OnlyColored the sizes and switches
        /// are kept and only the looks are copied.
        /// </summary>
        internal void Assign(object o, bool OnlyColored)
        {
            TOLAPPanelSettings src = o as TOLAPPanelSettings;
            if (src == null)
                return;
            FPivotButtons.Assign(src.FPivotButtons);
            FFilterButton.Assign(src.FFilterButton);
            FPivotAreaPanels.Assign(src.FPivotAreaPanels);
            FPivotToolPanel.Assign(src.FPivotToolPanel);
            FTreeColored.Assign(src.FTreeColored);
            if (!OnlyColored)
            {
                WidthTree = src.WidthTree;
                BtnBound = src.BtnBound;
                BtnsShow = src.BtnsShow;
                AllowPivotColored = src.AllowPivotColored;
                PivotView = src.PivotView;
                PivotStyle = src.PivotStyle;
                Standalone = src.Standalone;
            }
            Changed(EventArgs.Empty);
        }

        public void Dispose()
        {
            FOnChanged = null;
            FGrid = null;
        }
    }
}

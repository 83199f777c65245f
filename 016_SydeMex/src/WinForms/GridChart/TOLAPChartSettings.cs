/*
 * Holds chart-specific view settings on top of the inherited appearance settings: pie diameter,
 * zoom, full-chart selection, modifier settings and a colour-continuation flag. It also links the
 * inherited OnChanged event to the owning chart control's ChangedChart handler, so that edits
 * reach the chart. Init moves that subscription from one control to another, and Close and Dispose
 * detach it. The interface Assign members forward to the class's own Assign. XML reading and
 * writing go through TxmlSerializator.
 */
using System;
using SydeMex.Common;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using SydeMex.CommonChart;
using System.Diagnostics;

namespace SydeMex.WinForms.GridChart
{
    public class TOLAPChartSettings : TChartSettingsAppearance, IOLAPSettingsBase, IAssignable, IXmlSerializable
    {
        private int FPieChartDiameter;
        internal const int __PieChartDiameter = 300;

        [DefaultValue(__PieChartDiameter), XmlAttribute()]
        internal int PieChartDiameter
        {
            get { return FPieChartDiameter; }
            set { FPieChartDiameter = value; }
        }

        private TOLAPChartbase FOLAPGrid;
        private float Flast_ChartZoom;
        private bool Fbut_ZoomAllChart;

        internal TOLAPControlGeneral Grid
        {
            [DebuggerStepThrough]
            get { return FOLAPGrid; }
        }

        internal bool UseContinueColorForNewPlot;

        /// <summary>
        /// A parameterless instance has no grid attached and leaves the zoom at 0, because only the
        /// grid constructor sets it to 1.
        /// </summary>
        public TOLAPChartSettings()
        {
            PieChartDiameter = __PieChartDiameter;
            FModifiersSettings = new TChartSettingModifiers();
        }

        internal TOLAPChartSettings(TOLAPControlGeneral AOLAPGrid) : this()
        {
            Flast_ChartZoom = 1f;
            Init(AOLAPGrid);
        }

        /// <summary>
        /// Removes the handler from the previous grid before adding the new one, so that repeated
        /// calls never leave duplicate or stale subscriptions. The grid passed in must be a
        /// TOLAPChartbase, because the subscription casts to that type directly.
        /// </summary>
        internal void Init(TOLAPControlGeneral AOLAPGrid)
        {
            if (FOLAPGrid != null)
                OnChanged -= FOLAPGrid.ChangedChart;
            if (AOLAPGrid != null)
                OnChanged += ((TOLAPChartbase)AOLAPGrid).ChangedChart;
            FOLAPGrid = AOLAPGrid as TOLAPChartbase;
        }

        TChartSettingModifiers FModifiersSettings;

        [Category("Appearance")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        public TChartSettingModifiers ModifiersSettings
        {
            get { return FModifiersSettings; }
            set { FModifiersSettings = value; }
        }

        internal bool SelectFullChart
        {
            get { return Fbut_ZoomAllChart; }
            set { Fbut_ZoomAllChart = value; }
        }

        internal float Zoom
        {
            get { return Flast_ChartZoom; }
            // Values outside __MinZoom..__MaxZoom are dropped and the previous zoom is kept, so
            // the setter never raises an error.
            set
            {
                if (value <= __MaxZoom && value >= __MinZoom)
                    Flast_ChartZoom = value;
            }
        }

        internal override void Assign(object ASource)
        {
        	TOLAPChartSettings src = ASource as TOLAPChartSettings;
            if (src != null)
            {
                SelectFullChart = src.SelectFullChart;
                // Copying goes through the range-checked setter, so a source zoom that is out of
                // range leaves this zoom unchanged.
                Zoom = src.Zoom;
                ModifiersSettings.Assign(src.ModifiersSettings);
                UseContinueColorForNewPlot = src.UseContinueColorForNewPlot;
            }
            // The base part is copied for any source, even when it is not a TOLAPChartSettings.
            base.Assign(ASource);
        }

        /// <summary>
        /// Detaches the change handler but keeps the grid reference. Dispose clears both.
        /// </summary>
        protected override void Close()
        {
            if (this.FOLAPGrid != null)
                OnChanged -= FOLAPGrid.ChangedChart;
        }

        internal void ChangedInternal(EventArgs e)
        {
            base.Changed(e);
        }

        /// <summary>
        /// OnlyColored is ignored here, and a full copy is always made.
        /// </summary>
        void IOLAPSettingsBase.Assign(object o, bool OnlyColored)
        {
            this.Assign(o);
        }

        /// <summary>
        /// Always reports false, and assignments to it have no effect.
        /// </summary>
        bool IOLAPSettingsBase.Standalone
        {
            get
            {
                return false;
            }
            set
            {
                return;
            }
        }

        void IAssignable.Assign(object o)
        {
            this.Assign(o);
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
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

        event EventHandler IOLAPSettingsBase.OnChanged
        {
            add { OnChanged += value; }
            remove { OnChanged -= value; }
        }

        public override void Dispose()
        {
            // Init(null) unsubscribes from the grid and clears the grid reference before the base
            // is disposed.
            this.Init(null);
            base.Dispose();
        }
    }
}

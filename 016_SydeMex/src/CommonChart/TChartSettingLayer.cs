/*
 * Holds per-layer chart settings: a chart view kind and a TChartSettingAllBars block. The layer
 * reads and writes itself as XML through TxmlSerializator. Setting a different ChartView raises
 * OnPlotViewChanged, while Assign and Clone carry over only the bar settings.
 */
namespace SydeMex.CommonChart
{
    using SydeMex.Common;
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public class TChartSettingLayer : IXmlSerializable
    {
        private TChartView chartView;
        private TChartSettingAllBars allBars;

        public TChartSettingLayer()
        {
            this.chartView = TChartView.pvPoint;
            this.allBars = new TChartSettingAllBars();
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), Category("Appearance"), Browsable(true)]
        public TChartSettingAllBars AllBars
        {
            get
            {
                return this.allBars;
            }
            set
            {
                this.allBars = value;
            }
        }

        [XmlIgnore, Browsable(false), DefaultValue(TChartView.pvBar)]
        public TChartView ChartView
        {
            get
            {
                return this.chartView;
            }
            set
            {
                // The event fires only on a real change, with this layer as sender; setting the
                // same view again does nothing.
                if (this.ChartView != value)
                {
                    this.chartView = value;
                    if (this.OnPlotViewChanged != null)
                    {
                        this.OnPlotViewChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal event EventHandler OnPlotViewChanged;

        internal void Assign(TChartSettingLayer ps)
        {
            this.allBars.Assign(ps.allBars);
        }

        internal TChartSettingLayer Clone()
        {
            // The copy starts from constructor defaults, so its ChartView is pvPoint whatever this
            // layer's view is, and it has no event handlers.
            TChartSettingLayer layer = new TChartSettingLayer();
            layer.Assign(this);
            return layer;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            // Returning null is what IXmlSerializable expects when no schema is supplied.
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
    }
}

using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// One axis of a chart cell set: what is on it (a measure, a measure group, a level or a
    /// hierarchy) and its data over all the cells.
    /// </summary>
    public class TChartAxisDescriptor
    {
        internal IDescriptionable fDescriptor;
        internal TChartAxis fAxisData;

        internal TChartAxisDescriptor(IDescriptionable ADescriptor, TChartAxisFormat AFormat)
        {
            fDescriptor = ADescriptor;
            fAxisData = new TChartAxis(this, AFormat);
        }

        public IDescriptionable DescriptorObject { get { return fDescriptor; } }

        public TChartAxis AxisData { get { return fAxisData; } }
    }
}

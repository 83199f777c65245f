using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The data of one chart axis: the range of the values on it when it is continuous (a
    /// measure), or its members when it is discrete (a level). Min and Max stay NaN until a value
    /// is added.
    /// </summary>
    public class TChartAxis : TDescriptor
    {
        internal double fMin = double.NaN;
        internal double fMax = double.NaN;
        internal TChartAxisFormat fFormat;
        internal TChartAxisDescriptor fDescriptor;
        internal List<TMember> fMembers = new List<TMember>();

        internal TChartAxis(TChartAxisDescriptor ADescriptor, TChartAxisFormat AFormat)
        {
            fDescriptor = ADescriptor;
            fFormat = AFormat;
        }

        public double Min { get { return fMin; } }

        public double Max { get { return fMax; } }

        public TChartAxisFormat Format { get { return fFormat; } }

        public TChartAxisDescriptor Descriptor { get { return fDescriptor; } }

        /// <summary>
        /// The members along a discrete axis, in their order.
        /// </summary>
        public IList<TMember> Members { get { return fMembers.AsReadOnly(); } }

        internal void AddValue(double AValue)
        {
            if (double.IsNaN(AValue) || double.IsInfinity(AValue))
                return;
            if (double.IsNaN(fMin) || AValue < fMin) fMin = AValue;
            if (double.IsNaN(fMax) || AValue > fMax) fMax = AValue;
        }

        internal void AddMember(TMember AMember)
        {
            if (AMember != null && !fMembers.Contains(AMember))
                fMembers.Add(AMember);
        }

        public override string ToString()
        {
            return fFormat == TChartAxisFormat.Continuous
                ? string.Format("{0}..{1}", fMin, fMax)
                : string.Format("{0} members", fMembers.Count);
        }
    }
}

using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The points of one measure in a chart area, for one member of the colour axis when a level or
    /// hierarchy colours the chart.
    /// </summary>
    public class TOLAPChartSeries
    {
        internal TChartArea fArea;
        internal TMeasure fYMeasure;
        internal TMember fColorMember;
        internal List<TChartCellDetails> fData = new List<TChartCellDetails>();

        internal TOLAPChartSeries(TChartArea AArea, TMeasure AYMeasure, TMember AColorMember)
        {
            fArea = AArea;
            fYMeasure = AYMeasure;
            fColorMember = AColorMember;
        }

        public TChartArea Area { get { return fArea; } }

        public TMeasure YMeasure { get { return fYMeasure; } }

        public TMember ColorMember { get { return fColorMember; } }

        public List<TChartCellDetails> Data { get { return fData; } }

        /// <summary>
        /// The series' measure; the same measure in every cell gives the same name, so its
        /// settings are shared across the cells.
        /// </summary>
        public string UniqueName { get { return fYMeasure != null ? fYMeasure.UniqueName : ""; } }

        /// <summary>
        /// The colour member of the series, empty without one.
        /// </summary>
        public string UniqueNameColor { get { return fColorMember != null ? fColorMember.UniqueName : ""; } }

        public string DisplayName
        {
            get
            {
                string result = fYMeasure != null ? fYMeasure.DisplayName : "";
                if (fColorMember != null)
                    result = result.Length > 0 ? result + ", " + fColorMember.DisplayName : fColorMember.DisplayName;
                return result;
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}

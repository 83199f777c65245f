using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// One point of a series: where it stands in the cube, its X and Y values (a member on a
    /// discrete axis, a number on a continuous one) and what the colour, size and shape axes make
    /// of it.
    /// </summary>
    public class TChartCellDetails
    {
        internal TOLAPChartSeries fSeries;
        internal ICubeAddress fAddress;
        internal object fXValue;
        internal object fYValue;
        internal TMeasure fXMeasure;
        internal TMeasure fYMeasure;
        internal TMember fColorMember;
        internal TMember fSizeMember;
        internal TMember fShapeMember;
        internal TMeasure fColorMeasure;
        internal TMeasure fSizeMeasure;
        internal double fColorValue = double.NaN;
        internal double fSizeValue = double.NaN;

        internal TChartCellDetails(TOLAPChartSeries ASeries, ICubeAddress AAddress)
        {
            fSeries = ASeries;
            fAddress = AAddress;
        }

        public TOLAPChartSeries Series { get { return fSeries; } }

        public ICubeAddress Address { get { return fAddress; } }

        public object XValue { get { return fXValue; } }

        public object YValue { get { return fYValue; } }

        public TMeasure XMeasure { get { return fXMeasure; } }

        public TMeasure YMeasure { get { return fYMeasure; } }

        public TMember ColorMember { get { return fColorMember; } }

        public TMember SizeMember { get { return fSizeMember; } }

        public TMember ShapeMember { get { return fShapeMember; } }

        public double ColorValue { get { return fColorValue; } }

        public double SizeValue { get { return fSizeValue; } }

        private IEnumerable<TMember> Members
        {
            get { return fAddress != null ? fAddress.FLevelsAndMembers.Values : Enumerable.Empty<TMember>(); }
        }

        private IEnumerable<KeyValuePair<TMeasure, object>> MeasureValues
        {
            get
            {
                if (fXMeasure != null) yield return new KeyValuePair<TMeasure, object>(fXMeasure, fXValue);
                if (fYMeasure != null) yield return new KeyValuePair<TMeasure, object>(fYMeasure, fYValue);
                if (fColorMeasure != null && !double.IsNaN(fColorValue)) yield return new KeyValuePair<TMeasure, object>(fColorMeasure, fColorValue);
                if (fSizeMeasure != null && !double.IsNaN(fSizeValue)) yield return new KeyValuePair<TMeasure, object>(fSizeMeasure, fSizeValue);
            }
        }

        /// <summary>
        /// The members of the point and its measures with their values, e.g.
        /// "East, 2004 - Sales: 120".
        /// </summary>
        public string Description
        {
            get
            {
                string members = string.Join(", ", Members.Select(m => m.DisplayName).ToArray());
                string values = string.Join("; ", MeasureValues.Where(p => p.Value is double)
                    .Select(p => p.Key.DisplayName + ": " + p.Key.FormatValue((double)p.Value, p.Key.DefaultFormat)).ToArray());
                if (members.Length == 0) return values;
                if (values.Length == 0) return members;
                return members + " - " + values;
            }
        }

        /// <summary>
        /// Adds the point as one row of underlying data: ALevels gets the caption of each level of
        /// the point's members and AMeasures that of each of its measures (both by unique name),
        /// and ARow the member captions and measure values under the same keys.
        /// </summary>
        internal void MakeUnderlyingData(Dictionary<string, string> AMeasures, Dictionary<string, string> ALevels, out Dictionary<string, object> ARow)
        {
            ARow = new Dictionary<string, object>();
            // each member with its path, the members above it first (the year of a month)
            foreach (TMember m in Members.SelectMany(Path))
            {
                TLevel level = m.Level;
                string key = level != null ? level.UniqueName : m.UniqueName;
                if (!ALevels.ContainsKey(key))
                    ALevels.Add(key, level != null ? level.DisplayName : key);
                ARow[key] = m.DisplayName;
            }
            foreach (KeyValuePair<TMeasure, object> p in MeasureValues)
            {
                if (!(p.Value is double)) continue;
                if (!AMeasures.ContainsKey(p.Key.UniqueName))
                    AMeasures.Add(p.Key.UniqueName, p.Key.DisplayName);
                ARow[p.Key.UniqueName] = p.Value;
            }
        }

        private static IEnumerable<TMember> Path(TMember m)
        {
            return m == null ? Enumerable.Empty<TMember>() : Path(m.Parent).Concat(new[] { m });
        }

        public override string ToString()
        {
            return Description;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The context in which a calculated member, a calculated measure or a show mode computes its
    /// value: the address of the cell and the means to read other cells (GetValue, SiblingValue),
    /// with the statistical functions the expressions use.
    /// </summary>
    public class TEvaluator
    {
        internal TCustomOLAPControl fGrid;
        internal ICubeAddress fAddress;

        public TEvaluator(TCustomOLAPControl grid, ICubeAddress address)
        {
            fGrid = grid;
            fAddress = address;
        }

        public TCustomOLAPControl Grid { get { return fGrid; } }

        public ICubeAddress Address { get { return fAddress; } }

        /// <summary>The calculated members of the address being evaluated.</summary>
        public List<TMember> CalculatedMembers
        {
            get
            {
                List<TMember> result = new List<TMember>();
                if (fAddress == null) return result;
                foreach (TMember m in fAddress.FLevelsAndMembers.Values)
                    if (m is TCalculatedMember) result.Add(m);
                return result;
            }
        }

        /// <summary>The value of another cell; calculated members in it are computed too.</summary>
        public object GetValue(ICubeAddress address)
        {
            if (address == null || fGrid == null || fGrid.Engine == null) return null;
            object v;
            fGrid.Engine.GetCellValue(address, out v);
            return v;
        }

        /// <summary>
        /// The value of the cell whose address is the evaluated one with the given members put in
        /// place of those of their hierarchies (or the measure, for a member of the measures level).
        /// </summary>
        public object SiblingValue(params TMember[] members)
        {
            if (fAddress == null) return null;
            ICubeAddress a = fAddress.Clone();
            a.MeasureMode = null;
            foreach (TMember m in members)
                if (m != null) a.AddMember(m);
            return GetValue(a);
        }

        /// <summary>True when the address holds a member of the hierarchy.</summary>
        public bool IsHierarchyDetermined(THierarchy hierarchy)
        {
            return fAddress != null && fAddress.GetMemberByHierarchy(hierarchy) != null;
        }

        public TMeasure FindMeasureByName(string name)
        {
            if (fGrid == null) return null;
            string n = StripBrackets(name);
            TMeasure m = fGrid.Measures.Find(name);
            if (m == null) m = fGrid.Measures.FindByDisplayName(n);
            if (m == null && n.StartsWith("Measures].[", StringComparison.OrdinalIgnoreCase))
                m = fGrid.Measures.FindByDisplayName(n.Substring("Measures].[".Length));
            return m;
        }

        public THierarchy FindHierarchyByName(string name)
        {
            if (fGrid == null) return null;
            THierarchy h = fGrid.Dimensions.FindHierarchy(name);
            if (h == null) h = fGrid.Dimensions.FindHierarchyByDisplayName(StripBrackets(name));
            return h;
        }

        public TLevel FindLevelByName(string name)
        {
            if (fGrid == null) return null;
            TLevel l = fGrid.Dimensions.FindLevel(name);
            if (l != null) return l;
            string n = StripBrackets(name);
            foreach (TDimension d in fGrid.Dimensions)
                foreach (THierarchy h in d.FHierarchies)
                    foreach (TLevel lv in h.Levels)
                        if (string.Compare(lv.DisplayName, n, StringComparison.CurrentCultureIgnoreCase) == 0)
                            return lv;
            return null;
        }

        private static string StripBrackets(string name)
        {
            if (name == null) return "";
            string n = name.Trim();
            if (n.StartsWith("[") && n.EndsWith("]"))
                n = n.Substring(1, n.Length - 2);
            return n;
        }

        #region Statistics

        /// <summary>The variance of the values; of the population when population is true.</summary>
        public static double Variance(IList<double> values, bool population)
        {
            int n = values.Count;
            if (n == 0 || (!population && n < 2)) return double.NaN;
            double mean = values.Average();
            double s = 0;
            foreach (double v in values)
                s += (v - mean) * (v - mean);
            return s / (population ? n : n - 1);
        }

        public static double StdDev(IList<double> values, bool population)
        {
            return Math.Sqrt(Variance(values, population));
        }

        public static double Median(IList<double> values)
        {
            if (values == null || values.Count == 0) return double.NaN;
            List<double> l = new List<double>(values);
            l.Sort();
            int n = l.Count;
            return n % 2 == 1 ? l[n / 2] : (l[n / 2 - 1] + l[n / 2]) / 2;
        }

        public static double Covariance(double[] x, double[] y)
        {
            int n = Math.Min(x.Length, y.Length);
            if (n == 0) return double.NaN;
            double mx = 0, my = 0;
            for (int i = 0; i < n; i++) { mx += x[i]; my += y[i]; }
            mx /= n;
            my /= n;
            double s = 0;
            for (int i = 0; i < n; i++)
                s += (x[i] - mx) * (y[i] - my);
            return s / n;
        }

        public static double Correlation(double[] x, double[] y)
        {
            int n = Math.Min(x.Length, y.Length);
            if (n == 0) return double.NaN;
            double sx = Math.Sqrt(Covariance(x, x)), sy = Math.Sqrt(Covariance(y, y));
            if (sx == 0 || sy == 0) return double.NaN;
            return Covariance(x, y) / (sx * sy);
        }

        /// <summary>
        /// The least-squares line through the values at 0, 1, 2...: value = intercept + slope * x.
        /// </summary>
        public static void LinearTrend(IList<double> values, out double intercept, out double slope)
        {
            int n = values.Count;
            intercept = 0;
            slope = 0;
            if (n == 0) return;
            if (n == 1) { intercept = values[0]; return; }
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = 0; i < n; i++)
            {
                sx += i;
                sy += values[i];
                sxx += (double)i * i;
                sxy += i * values[i];
            }
            slope = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            intercept = (sy - slope * sx) / n;
        }

        #endregion
    }
}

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
    /// A control's access to its cube: the metalines and lines of aggregated values it has read, and
    /// the values of cell addresses, group and calculated members and show modes computed from them.
    /// The cube's own engine (TOLAPEngine) reads the lines from the fact table.
    /// </summary>
    [Serializable]
    public abstract partial class TCubeEngine : IStreamedObject
    {
        [NonSerialized]
        internal TCyriTia FCube;
        [NonSerialized]
        internal TCustomOLAPControl FGrid;
        [NonSerialized]
        internal Dictionary<string, TMetaLine> FMetaLines = new Dictionary<string, TMetaLine>();
        /// <summary>The text the OnCalcMember or OnShowMeasure handler gave the last cell (its ReturnValue).</summary>
        [NonSerialized]
        private string FCalcMemberText;

        internal TCubeEngine(TCyriTia ACube, TCustomOLAPControl AGrid)
        {
            FCube = ACube;
            FGrid = AGrid;
        }

        protected TCubeEngine()
        {
        }

        public TCyriTia Cube { get { return FCube; } }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        #region Lines

        internal abstract TMetaLine CreateMetaline(TCustomOLAPControl Grid, IList<int> LevelIndexes);

        /// <summary>Fills a line with the aggregated values from the cube's data.</summary>
        internal abstract void RetrieveLine2(Dictionary<TLevel, HashSet<TMember>> src, TLine ALine);

        /// <summary>The metaline of a set of levels (the key is ICubeAddress.FLineID).</summary>
        internal TMetaLine GetMetaline(string lineID)
        {
            TMetaLine ml;
            if (FMetaLines.TryGetValue(lineID, out ml))
                return ml;
            List<int> ids = new List<int>();
            if (!string.IsNullOrEmpty(lineID))
                foreach (string s in lineID.Split('.'))
                    ids.Add(int.Parse(s));
            ml = CreateMetaline(FGrid, ids);
            FMetaLines.Add(lineID, ml);
            return ml;
        }

        /// <summary>Drops the values read; they are read again when asked for.</summary>
        public void Clear()
        {
            foreach (TMetaLine ml in FMetaLines.Values)
                ml.ClearData();
            FMetaLines.Clear();
        }

        internal virtual void SetActive(bool Value)
        {
            Clear();
            if (FGrid != null)
                FGrid.SetActive(Value);
        }

        internal void RestoreAfterSerialization(TCustomOLAPControl grid)
        {
            FGrid = grid;
            FCube = grid.Cube;
            if (FCube != null && !FCube.FEngineList.Contains(this))
            {
                FCube.FEngineList.RemoveAll(e => e.FGrid == grid);
                FCube.FEngineList.Add(this);
            }
            grid.FEngine = this;
        }

        #endregion

        #region Values

        public ICubeAddress CreateCubeAddress()
        {
            return new ICubeAddress(FGrid);
        }

        /// <summary>The value of an expression of a calculated measure or member; the cube's engine evaluates MDX.</summary>
        internal virtual object DoCalculateExpression(TCustomOLAPControl Grid, ICubeAddress Address, TEvaluator context)
        {
            return null;
        }

        /// <summary>
        /// The value of the cell at the address in the address's show mode; false when the cell has
        /// no value.
        /// </summary>
        public bool GetCellValue(ICubeAddress Address, out object Value)
        {
            Value = null;
            if (Address == null || Address.Measure == null) return false;
            TMeasureShowMode mode = Address.MeasureMode;
            if (mode == null || mode.FMode == TMeasureShowModeType.smNormal)
                return GetValue(Address, out Value);
            return GetShowModeValue(Address, mode, out Value);
        }

        /// <summary>
        /// The value with the formatting the control's events set (null when none was set).
        /// </summary>
        public bool GetCellValue(ICubeAddress Address, out object Value, out TCellFormattingProperties Properties)
        {
            Properties = null;
            FCalcMemberText = null;
            bool result = GetCellValue(Address, out Value);
            TMeasureShowMode mode = Address != null ? Address.MeasureMode : null;
            if (result && mode != null && IsPercentMode(mode.FMode))
                Properties = new TCellFormattingProperties(Convert.ToDouble(Value).ToString("P"));
            else if (result && FCalcMemberText != null && (mode == null || mode.FMode == TMeasureShowModeType.smNormal || mode.FMode == TMeasureShowModeType.smSpecifiedByEvent))
                Properties = new TCellFormattingProperties(FCalcMemberText);
            return result;
        }

        private static bool IsPercentMode(TMeasureShowModeType mode)
        {
            return mode == TMeasureShowModeType.smPercentColTotal || mode == TMeasureShowModeType.smPercentRowTotal ||
                   mode == TMeasureShowModeType.smPercentGrandTotal || mode == TMeasureShowModeType.smPercentParentColItem ||
                   mode == TMeasureShowModeType.smPercentParentRowItem;
        }

        /// <summary>The plain (aggregated) value of the address.</summary>
        internal bool GetValue(ICubeAddress Address, out object Value)
        {
            Value = null;
            TMeasure measure = Address.Measure;
            if (measure == null) return false;
            if (Address.IsCalculatedByExpression)
            {
                Value = DoCalculateExpression(FGrid, Address, new TEvaluator(FGrid, Address));
                return Value != null;
            }
            if (Address.HasCustomMembers)
                return GetCustomMemberValue(Address, out Value);
            if (measure.FCubeMeasure == null)
                return false;
            TLine line = GetMetaline(Address.FLineID).GetLine(Address.FHierID, measure, Address.MeasureMode);
            if (line == null) return false;
            return line.GetCell(Address, out Value);
        }

        /// <summary>
        /// A calculated member's value comes from the control's OnCalcMember event; a group's is the
        /// aggregate of the values of its members.
        /// </summary>
        private bool GetCustomMemberValue(ICubeAddress Address, out object Value)
        {
            Value = null;
            foreach (TMember m in Address.FLevelsAndMembers.Values)
            {
                TCalculatedMember cm = m as TCalculatedMember;
                if (cm != null)
                {
                    TCalcMemberArgs e = new TCalcMemberArgs(new TEvaluator(FGrid, Address), cm);
                    FGrid.EventCalcMember(e);
                    FCalcMemberText = e.ReturnValue;
                    Value = e.ReturnData;
                    return Value != null;
                }
            }
            foreach (TMember m in Address.FLevelsAndMembers.Values)
            {
                if (m.FCubeMember != null) continue;
                List<object> values = new List<object>();
                List<TMember> parts = new List<TMember>();
                if (m is TGroupMember)
                    parts.AddRange(((TGroupMember)m).FGroupedMembers);
                else
                {
                    parts.AddRange(m.FChildren);
                    parts.AddRange(m.FNextLevelChildren);
                }
                foreach (TMember p in parts)
                {
                    if (!p.FVisible) continue;
                    ICubeAddress a = Address.Clone();
                    a.AddMember(p);
                    object v;
                    if (GetValue(a, out v) && v != null)
                        values.Add(v);
                }
                Value = Aggregate(values, Address.Measure.FFunction);
                return Value != null;
            }
            return false;
        }

        /// <summary>Combines the values of the parts of a group by the measure's function.</summary>
        internal static object Aggregate(List<object> values, TFunction function)
        {
            if (values.Count == 0) return null;
            switch (function)
            {
                case TFunction.stMin:
                    return values.Min(v => Convert.ToDouble(v));
                case TFunction.stMax:
                    return values.Max(v => Convert.ToDouble(v));
                case TFunction.stAverage:
                    return values.Average(v => Convert.ToDouble(v));
                default:
                    if (values.All(v => v is long || v is int))
                        return values.Sum(v => Convert.ToInt64(v));
                    if (values.All(v => v is decimal))
                        return values.Sum(v => (decimal)v);
                    return values.Sum(v => Convert.ToDouble(v));
            }
        }

        /// <summary>
        /// The hierarchies on the rows or the columns of the control, where show modes take their
        /// totals and ranks from.
        /// </summary>
        private List<THierarchy> AxisHierarchies(bool rows)
        {
            List<THierarchy> result = new List<THierarchy>();
            if (FGrid == null || FGrid.AxesLayout == null) return result;
            result.AddRange(rows ? FGrid.AxesLayout.fRowAxis : FGrid.AxesLayout.fColumnAxis);
            return result;
        }

        private static TMember InnermostMember(ICubeAddress a, List<THierarchy> axis)
        {
            for (int i = axis.Count - 1; i >= 0; i--)
            {
                TMember m = a.GetMemberByHierarchy(axis[i]);
                if (m != null) return m;
            }
            return null;
        }

        private bool GetDouble(ICubeAddress a, out double d)
        {
            d = 0;
            object v;
            if (!GetValue(a, out v) || v == null) return false;
            try
            {
                d = Convert.ToDouble(v);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        private bool Percent(ICubeAddress a, ICubeAddress total, out object Value)
        {
            Value = null;
            double v, t;
            if (!GetDouble(a, out v) || !GetDouble(total, out t) || t == 0)
                return false;
            Value = v / t;
            return true;
        }

        private bool Rank(ICubeAddress a, List<THierarchy> axis, out object Value)
        {
            Value = null;
            double v;
            if (!GetDouble(a, out v)) return false;
            TMember m = InnermostMember(a, axis);
            if (m == null) { Value = 1; return true; }
            int rank = 1;
            TMembers siblings = m.SiblingsList;
            if (siblings != null)
                foreach (TMember s in siblings)
                {
                    if (s == m || !s.FVisible) continue;
                    ICubeAddress sa = a.Clone();
                    sa.AddMember(s);
                    double sv;
                    if (GetDouble(sa, out sv) && sv > v) rank++;
                }
            Value = rank;
            return true;
        }

        /// <summary>The children of a member on the next level that the cube holds (no groups or calculated members).</summary>
        private static List<TMember> CubeChildren(TMember m)
        {
            return m.FNextLevelChildren.Where(c => c.FCubeMember != null).ToList();
        }

        /// <summary>
        /// A time intelligence's value at the address, for the address's member of the
        /// intelligence's hierarchy on its level (the expression) or below: to date, the measure
        /// aggregated over the member's level from the start of the level's period that holds the
        /// member up to the member; growth, the member's value less that of its like in the
        /// previous period of the level. No value above the level or without a member.
        /// </summary>
        private bool GetIntelligenceValue(ICubeAddress plain, TIntelligence ti, out object Value)
        {
            Value = null;
            THierarchy h = ti.fHierarchy;
            TLevel level = h.Levels.FirstOrDefault(l => l.FUniqueName == ti.fExpression);
            TMember m = plain.GetMemberByHierarchy(h);
            if (level == null || m == null || m.FCubeMember == null || m.FLevel.FIndex < level.FIndex) return false;
            // The period of the level that holds the member, and the members down from it to the member.
            List<TMember> path = new List<TMember>();
            TMember period = m;
            for (; period != null && period.FLevel != level; period = period.FParent)
                path.Insert(0, period);
            if (period == null) return false;
            List<TMember> periods = new List<TMember>();
            if (ti.fType == TIntelligenceType.itMemberToDate)
            {
                m.FLevel.MembersUnder(period, periods);
                List<object> values = new List<object>();
                foreach (TMember p in periods.Take(periods.IndexOf(m) + 1))
                {
                    if (p.FCubeMember == null) continue;
                    ICubeAddress a = plain.Clone();
                    a.AddMember(p);
                    object v;
                    if (GetValue(a, out v) && v != null) values.Add(v);
                }
                Value = Aggregate(values, plain.Measure.FFunction);
                return Value != null;
            }
            if (ti.fType != TIntelligenceType.itMemberGrowth) return false;
            periods = level.OrderedMembers().Where(p => p.FCubeMember != null).ToList();
            int i = periods.IndexOf(period);
            if (i <= 0) return false;
            TMember previous = periods[i - 1];
            // Down the previous period by the same names (a month of the year before), or else
            // by the same places (the first month of the quarter before).
            foreach (TMember step in path)
            {
                List<TMember> children = CubeChildren(previous);
                int k = step.FParent != null ? CubeChildren(step.FParent).IndexOf(step) : -1;
                previous = children.FirstOrDefault(c => c.FDisplayName == step.FDisplayName) ??
                    (k >= 0 && k < children.Count ? children[k] : null);
                if (previous == null) return false;
            }
            ICubeAddress pa = plain.Clone();
            pa.AddMember(previous);
            double value, previousValue;
            if (!GetDouble(plain, out value) || !GetDouble(pa, out previousValue)) return false;
            Value = value - previousValue;
            return true;
        }

        private bool GetShowModeValue(ICubeAddress Address, TMeasureShowMode mode, out object Value)
        {
            Value = null;
            ICubeAddress plain = Address.Clone();
            plain.MeasureMode = null;
            if (mode.FIntelligence != null)
                return GetIntelligenceValue(plain, mode.FIntelligence, out Value);
            switch (mode.FMode)
            {
                case TMeasureShowModeType.smPercentRowTotal:
                    {
                        ICubeAddress t = plain.Clone();
                        foreach (THierarchy h in AxisHierarchies(false)) t.RemoveHierarchy(h);
                        return Percent(plain, t, out Value);
                    }
                case TMeasureShowModeType.smPercentColTotal:
                    {
                        ICubeAddress t = plain.Clone();
                        foreach (THierarchy h in AxisHierarchies(true)) t.RemoveHierarchy(h);
                        return Percent(plain, t, out Value);
                    }
                case TMeasureShowModeType.smPercentGrandTotal:
                    {
                        ICubeAddress t = plain.Clone();
                        foreach (THierarchy h in AxisHierarchies(true)) t.RemoveHierarchy(h);
                        foreach (THierarchy h in AxisHierarchies(false)) t.RemoveHierarchy(h);
                        return Percent(plain, t, out Value);
                    }
                case TMeasureShowModeType.smPercentParentRowItem:
                case TMeasureShowModeType.smPercentParentColItem:
                    {
                        List<THierarchy> axis = AxisHierarchies(mode.FMode == TMeasureShowModeType.smPercentParentRowItem);
                        TMember m = InnermostMember(plain, axis);
                        ICubeAddress t = plain.Clone();
                        if (m == null) return Percent(plain, t, out Value);
                        if (m.FParent != null) t.AddMember(m.FParent);
                        else t.RemoveHierarchy(m.FLevel.FHierarchy);
                        return Percent(plain, t, out Value);
                    }
                case TMeasureShowModeType.smRowRank:
                    return Rank(plain, AxisHierarchies(false), out Value);
                case TMeasureShowModeType.smColumnRank:
                    return Rank(plain, AxisHierarchies(true), out Value);
                case TMeasureShowModeType.smSpecifiedByEvent:
                    {
                        object original;
                        GetValue(plain, out original);
                        if (FGrid == null || !FGrid.EventShowMeasureAssigned)
                        {
                            Value = original;
                            return Value != null;
                        }
                        TShowMeasureArgs e = new TShowMeasureArgs(new TEvaluator(FGrid, plain), mode, original, Address.Measure.FormatValue(original));
                        TMember rm = InnermostMember(plain, AxisHierarchies(true));
                        if (rm != null && rm.SiblingsList != null) e.FRowSiblings.AddRange(rm.SiblingsList.Where(x => x.FVisible));
                        TMember cm = InnermostMember(plain, AxisHierarchies(false));
                        if (cm != null && cm.SiblingsList != null) e.FColumnSiblings.AddRange(cm.SiblingsList.Where(x => x.FVisible));
                        FGrid.EventShowMeasure(e);
                        FCalcMemberText = e.ReturnValue != e.OriginalValue ? e.ReturnValue : null;
                        Value = e.ReturnData;
                        return Value != null;
                    }
                default:
                    return GetValue(plain, out Value);
            }
        }

        #endregion

        #region Drillthrough and writeback

        public virtual void Drillthrough(ICubeAddress Address, System.Data.DataTable dataTable, int RowsToFetch, ICollection<string> columns)
        {
        }

        public virtual void Drillthrough(ICubeAddress Address, System.Data.DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
        }

        public virtual void Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, System.Data.DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
        }

        /// <summary>Fills the table with the fact rows an MDX drillthrough query selects (cubes over a server).</summary>
        public virtual void Drillthrough(System.Data.DataTable dataTable, string mdx)
        {
            throw new NotSupportedException("This cube has no MDX drillthrough");
        }

        public virtual void Writeback(ICubeAddress Address, object NewValue, TWritebackMethod Method)
        {
        }

        #endregion

        #region IStreamedObject

        /// <summary>The engine keeps no state of its own in a stream; its lines are read again after loading.</summary>
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgList_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgList_EOT; tag = TStreamUtils.ReadTag(reader))
                TStreamUtils.SkipValue(reader);
            TCustomOLAPControl grid = options as TCustomOLAPControl;
            if (grid != null)
            {
                FGrid = grid;
                FCube = grid.Cube;
            }
        }

        #endregion
    }
}

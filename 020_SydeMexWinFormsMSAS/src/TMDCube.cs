namespace SydeMex.WinForms.MSAS
{
    using SydeMex.WinForms;
    using Microsoft.AnalysisServices.AdomdClient;
    using SydeMex.Common;
    
    /// <summary>
    /// Sender is typed as TMDCube, so handlers need no cast.
    /// </summary>
    public delegate void QueryHandler(TMDCube sender, QueryArgs e);
    /// <summary>
    /// Same sender convention as QueryHandler.
    /// </summary>
    public delegate void SubcubeFilterHandler(TMDCube sender, SubcubeFilterArgs e);
}

namespace SydeMex.WinForms.MSAS
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using SydeMex.WinForms.Desktop;
    using Microsoft.AnalysisServices.AdomdClient;
    using SydeMex.Common;

    /// <summary>
    /// A cube of an Analysis Services server, read through ADOMD: its dimensions, hierarchies,
    /// levels, members and measures when it is opened (Active), and the values of the controls'
    /// cells by MDX queries (TMDEngine).
    /// </summary>
    [ToolboxItem(true)]
    [LicenseProvider(typeof(SydeMexLicenseProvider))]
    public class TMDCube : TCyriTia
    {
        private License fLicense;
        private string fConnectionString = "";
        private string fCubeName = "";
        private AdomdConnection fConnection;
        private CubeDef fActiveCube;

        /// <summary>The licence is checked as for the desktop cube (TOLAPCube).</summary>
        public TMDCube()
        {
            fLicense = LicenseManager.Validate(typeof(TMDCube), this);
        }

        /// <summary>The ADOMD connection string (Provider, Data Source, Initial Catalog).</summary>
        [DefaultValue("")]
        public string ConnectionString
        {
            get { return fConnectionString; }
            set { fConnectionString = value ?? ""; }
        }

        /// <summary>The name of the cube on the server.</summary>
        [DefaultValue("")]
        public string CubeName
        {
            get { return fCubeName; }
            set { fCubeName = value ?? ""; }
        }

        /// <summary>The cube open now (null when closed).</summary>
        [Browsable(false)]
        public CubeDef ActiveCube
        {
            get { return fActiveCube; }
        }

        internal override void InternalSetActive(bool value)
        {
            if (value)
            {
                fConnection = new AdomdConnection(fConnectionString);
                fConnection.Open();
                fActiveCube = fConnection.Cubes[fCubeName];
                ReadMetadata();
                MapChanged();
            }
            base.InternalSetActive(value);
            if (!value && fConnection != null)
            {
                fConnection.Close();
                fConnection = null;
                fActiveCube = null;
            }
        }

        /// <summary>The cube's structure with all members: a level a cube level below the (All) member.</summary>
        private void ReadMetadata()
        {
            frcDimensions.Clear();
            frcMeasures.Clear();
            FLevelsList.Clear();
            foreach (Dimension d in fActiveCube.Dimensions)
            {
                if (d.DimensionType == DimensionTypeEnum.Measure) continue;
                TCubeDimension cd = new TCubeDimension { DisplayName = d.Caption, UniqueName = d.UniqueName };
                cd.Init(this);
                if (d.DimensionType == DimensionTypeEnum.Time) cd.fDimensionType = TDimensionType.dtTime;
                frcDimensions.Add(cd);
                foreach (Hierarchy h in d.Hierarchies)
                {
                    TCubeHierarchy ch = new TCubeHierarchy
                    {
                        DisplayName = h.Caption,
                        UniqueName = h.UniqueName,
                        Origin = h.Levels.Count > 1 ? THierarchyOrigin.hoUserDefined : THierarchyOrigin.hoAttribute
                    };
                    ch.Init(cd);
                    cd.Hierarchies.Add(ch);
                    TCubeLevel prev = null;
                    foreach (Level l in h.Levels)
                    {
                        TCubeLevel cl = new TCubeLevel(ch, null, l.Caption, "", l.UniqueName);
                        cl.fLevelIndex = ch.Levels.Count;
                        cl.fParentLevel = prev;
                        ch.Levels.Add(cl);
                        RegisterLevel(cl);
                        foreach (Member m in l.GetMembers())
                        {
                            TCubeMember cm = new TCubeMember(ch, cl, m.Caption, "", m.UniqueName, m.Name, m.ChildCount == 0,
                                m.Parent != null ? m.Parent.UniqueName : null);
                            TCubeMember p = prev != null && m.Parent != null ? prev.FindMemberByUniqueName(m.Parent.UniqueName) : null;
                            if (p == null)
                                cl.FMembers.Add(cm);
                            else
                            {
                                cm.SetParent(p);
                                p.FNextLevelChildren.Add(cm);
                            }
                        }
                        cl.FMembersCount = cl.FAllMembers.Count;
                        prev = cl;
                    }
                }
            }
            foreach (Measure m in fActiveCube.Measures)
            {
                TCubeMeasure cm = new TCubeMeasure { DisplayName = m.Caption, UniqueName = m.UniqueName, DefaultFormat = m.DefaultFormatString ?? "" };
                cm.Init(this);
                frcMeasures.Add(cm);
            }
        }

        protected override TCubeEngine CreateEngine(TCustomOLAPControl Grid)
        {
            return new TMDEngine(this, Grid);
        }

        /// <summary>Runs an MDX query on the open cube.</summary>
        internal CellSet Execute(string mdx)
        {
            return new AdomdCommand(mdx, fConnection).ExecuteCellSet();
        }

        /// <summary>
        /// Shows the result of an MDX query in the control: the hierarchies of its columns and rows
        /// on the control's columns and rows, and those of its slicer in the page area, with only the
        /// members the query names, and its measures.
        /// </summary>
        public void ShowMDXQuery(TOLAPControlGeneral Grid, string MDX)
        {
            CellSet cs;
            // A query the server refuses is shown to the user by the control's error handler.
            try
            {
                cs = Execute(MDX);
            }
            catch (Exception ex)
            {
                Grid.OnError(ex);
                return;
            }
            Grid.BeginUpdate();
            try
            {
                TAxesLayout layout = Grid.AxesLayout;
                foreach (THierarchy h in layout.RowAxis.Concat(layout.ColumnAxis).Concat(layout.PageAxis).ToList())
                    Grid.PivotingOut(h, null);
                // a chart shows the measures in its rows' groups, visible or not
                TOLAPChartbase chart = Grid.CellsetMode == TCellsetMode.cmChart ? Grid as TOLAPChartbase : null;
                foreach (TMeasure m in Grid.Measures)
                {
                    if (chart != null) chart.PivotingOut(m, TLayoutArea.laRow);
                    m.Visible = false;
                }
                // the slicer's hierarchies go to the page area with only its members shown
                List<Axis> axes = cs.Axes.Take(2).Concat(new[] { cs.FilterAxis }).ToList();
                for (int i = 0; i < axes.Count; i++)
                {
                    TLayoutArea area = axes[i] == cs.FilterAxis ? TLayoutArea.laPage : i == 0 ? TLayoutArea.laColumn : TLayoutArea.laRow;
                    Dictionary<THierarchy, HashSet<string>> shown = new Dictionary<THierarchy, HashSet<string>>();
                    foreach (Position p in axes[i].Positions)
                        foreach (Member m in p.Members)
                        {
                            TMeasure measure = Grid.Measures.Find(m.UniqueName);
                            if (measure != null)
                            {
                                if (chart != null) chart.Pivoting(measure, TLayoutArea.laRow); else measure.Visible = true;
                                continue;
                            }
                            THierarchy h = Grid.Dimensions.FindHierarchy(m.ParentLevel.ParentHierarchy.UniqueName);
                            if (h == null) continue;
                            HashSet<string> names;
                            if (!shown.TryGetValue(h, out names))
                            {
                                shown.Add(h, names = new HashSet<string>());
                                Grid.PivotingLast(h, area);
                            }
                            for (Member a = m; a != null; a = a.Parent)
                                names.Add(a.UniqueName);
                        }
                    foreach (KeyValuePair<THierarchy, HashSet<string>> hs in shown)
                    {
                        hs.Key.InitHierarchy(-1);
                        foreach (TLevel l in hs.Key.Levels)
                        {
                            List<TMember> named = l.FAllMembers.Where(m => hs.Value.Contains(m.UniqueName)).ToList();
                            l.Visible = named.Count > 0 || l.Index == 0;
                            // the children of a member the query ends at (none of whose children it names) stay shown: its totals take them
                            HashSet<TMember> parentsNamed = new HashSet<TMember>(named.Select(m => m.Parent));
                            foreach (TMember m in l.FAllMembers)
                                m.Visible = hs.Value.Contains(m.UniqueName) || m.Parent != null && m.Parent.Visible && !parentsNamed.Contains(m.Parent);
                        }
                    }
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }
    }

    /// <summary>
    /// A control's access to a TMDCube: each line (one measure over a set of levels) is read by one
    /// MDX query, with the members the control hides left out of the totals.
    /// </summary>
    [Serializable]
    public class TMDEngine : TCubeEngine
    {
        internal TMDEngine(TCyriTia ACube, TCustomOLAPControl AGrid) : base(ACube, AGrid)
        {
        }

        internal override TMetaLine CreateMetaline(TCustomOLAPControl Grid, IList<int> LevelIndexes)
        {
            return new TOLAPMetaLine(FGrid, LevelIndexes);
        }

        /// <summary>
        /// SELECT {measure} ON COLUMNS, NON EMPTY CrossJoin(level members...) ON ROWS FROM [cube]
        /// WHERE (visible members of the other filtered hierarchies).
        /// </summary>
        internal override void RetrieveLine2(Dictionary<TLevel, HashSet<TMember>> src, TLine ALine)
        {
            TMDCube cube = (TMDCube)FCube;
            TOLAPLine line = (TOLAPLine)ALine;
            if (line.Measure == null || line.Measure.CubeMeasure == null) return;
            StringBuilder mdx = new StringBuilder("SELECT {" + line.Measure.CubeMeasure.UniqueName + "} ON COLUMNS");
            // One set a hierarchy, of its deepest level in the line; the line's upper levels of that
            // hierarchy take the ancestors of its members.
            List<TLevel> queried = line.Levels.Where(l => !line.Levels.Any(o => o.Hierarchy == l.Hierarchy && o.Index > l.Index)).ToList();
            List<string> sets = new List<string>();
            foreach (TLevel l in queried)
            {
                HashSet<TMember> only;
                if (src.TryGetValue(l, out only) && only.Count > 0)
                    sets.Add("{" + string.Join(", ", only.Select(m => m.UniqueName)) + "}");
                else
                    sets.Add(l.CubeLevel.UniqueName + ".Members");
            }
            if (sets.Count > 0)
                mdx.Append(", NON EMPTY " + (sets.Count == 1 ? sets[0] : "CrossJoin(" + string.Join(", ", sets) + ")") + " ON ROWS");
            mdx.Append(" FROM [" + cube.CubeName + "]");
            List<string> slicer = new List<string>();
            foreach (THierarchy h in FGrid.FFilteredHierarchies)
            {
                if (!h.FTakeFiltersIntoCalculations || line.Levels.Any(l => l.Hierarchy == h)) continue;
                h.InitHierarchy(-1);
                // The members of the deepest level that hides one, those shown under shown parents.
                TLevel deepest = h.Levels.LastOrDefault(l => l.FAllMembers.Any(m => !m.Visible));
                if (deepest == null) continue;
                slicer.Add("{" + string.Join(", ", deepest.FAllMembers.Where(m => m.CubeMember != null && Shown(m)).Select(m => m.UniqueName)) + "}");
            }
            if (slicer.Count > 0)
                mdx.Append(" WHERE (" + string.Join(", ", slicer) + ")");

            CellSet cs = cube.Execute(mdx.ToString());
            line.ClearData();
            line.SetLineType(typeof(double));
            if (cs.Axes.Count < 2)
            {
                if (cs.Axes[0].Positions.Count > 0 && cs.Cells[0, 0].Value != null)
                    line.fLineData[0] = new MyPair(cs.Cells[0, 0].Value);
                return;
            }
            List<TMember> members = new List<TMember>(line.Levels.Count);
            for (int r = 0; r < cs.Axes[1].Positions.Count; r++)
            {
                object value = cs.Cells[0, r].Value;
                if (value == null) continue;
                members.Clear();
                Position p = cs.Axes[1].Positions[r];
                foreach (TLevel l in line.Levels)
                {
                    TLevel q = queried.First(o => o.Hierarchy == l.Hierarchy);
                    TCubeMember cm = q.CubeLevel.FindMemberByUniqueName(p.Members[queried.IndexOf(q)].UniqueName);
                    while (cm != null && cm.ParentLevel != l.CubeLevel) cm = cm.Parent;
                    TMember m = l.GetMemberByCubeMember(cm);
                    if (m == null || !Shown(m)) break;
                    members.Add(m);
                }
                if (members.Count == line.Levels.Count)
                    line.fLineData[line.fM.GetLineIdx(members)] = new MyPair(value);
            }
        }

        private static bool Shown(TMember m)
        {
            for (; m != null; m = m.Parent)
                if (!m.Visible) return false;
            return true;
        }
    }
}

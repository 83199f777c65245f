using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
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
    /// The XML form of a control's layout: the hierarchies on each axis, the measures shown, the
    /// filters and the drills. The grid and chart serializers derive from it and add the appearance.
    /// </summary>
    public class TOLAPAxisLayoutSerializer
    {
        /// <summary>The control whose layout is being read (for the readers of the derived serializers).</summary>
        internal static TCustomOLAPControl _SOLAPGrid;

        internal TCustomOLAPControl fGrid;
        internal TWriteProperty fWriteProperty = TWriteProperty.wpAll;

        public TOLAPAxisLayoutSerializer()
        {
        }

        #region Serialized properties

        public string[] RowAxis { get; set; }

        public string[] ColumnAxis { get; set; }

        public string[] PageAxis { get; set; }

        public string[] VisibleMeasures { get; set; }

        /// <summary>The visible levels of each hierarchy on an axis: "hierarchy|0110".</summary>
        public string[] VisibleLevels { get; set; }

        [DefaultValue(TLayoutArea.laColumn)]
        public TLayoutArea MeasureLayout { get; set; } = TLayoutArea.laColumn;

        [DefaultValue(TMeasurePosition.mpLast)]
        public TMeasurePosition MeasurePosition { get; set; } = TMeasurePosition.mpLast;

        public TSerializedHierarchy[] Filters { get; set; }

        public TSerializedMeasure[] MeasureFilters { get; set; }

        /// <summary>The drills: "action|hierarchy" for a whole hierarchy, "action|member|member..." for a member.</summary>
        public string[] Drills { get; set; }

        /// <summary>A chart's measure on X, its measure groups on Y ("measure|measure..."), the
        /// hierarchies of its details area and the items of its colour, size and shape areas.</summary>
        public string XAxisMeasure { get; set; }

        public string[] YAxisMeasures { get; set; }

        public string[] DetailsAxis { get; set; }

        public string ColorAxis { get; set; }

        public string ColorForeAxis { get; set; }

        public string SizeAxis { get; set; }

        public string ShapeAxis { get; set; }

        /// <summary>Any text the program keeps with the layout (OnSerialize event).</summary>
        [DefaultValue(null)]
        public string Data { get; set; }

        #endregion

        #region Taking and applying

        /// <summary>Takes the layout of the control.</summary>
        internal virtual void LoadFrom(TCustomOLAPControl grid, bool OnlyGraphicalPart)
        {
            fGrid = grid;
            if (OnlyGraphicalPart || grid == null || grid.AxesLayout == null) return;
            TAxesLayout l = grid.AxesLayout;
            RowAxis = l.fRowAxis.Select(h => h.UniqueName).ToArray();
            ColumnAxis = l.fColumnAxis.Select(h => h.UniqueName).ToArray();
            PageAxis = l.fPageAxis.Select(h => h.UniqueName).ToArray();
            XAxisMeasure = Name(l.fXAxisMeasure);
            YAxisMeasures = l.fYAxisMeasures.Select(g => string.Join("|", g.Select(m => m.UniqueName).ToArray())).ToArray();
            DetailsAxis = l.fDetailsAxis.Select(h => h.UniqueName).ToArray();
            ColorAxis = Name(l.fColorAxisItem);
            ColorForeAxis = Name(l.fColorForeAxisItem);
            SizeAxis = Name(l.fSizeAxisItem);
            ShapeAxis = Name(l.fShapeAxisItem);
            VisibleLevels = l.fRowAxis.Concat(l.fColumnAxis).Concat(l.fPageAxis)
                .Select(h => h.UniqueName + "|" + new string(h.FLevels.Select(x => x.FVisible ? '1' : '0').ToArray())).ToArray();
            MeasureLayout = l.fMeasureLayout;
            MeasurePosition = l.fMeasurePosition;
            VisibleMeasures = grid.Measures.Where(m => m.Visible).Select(m => m.UniqueName).ToArray();
            Filters = grid.Dimensions.SelectMany(d => d.FHierarchies)
                .Where(h => h.Filtered || h.FilteredByLevelFilters).Select(h => new TSerializedHierarchy(h)).ToArray();
            MeasureFilters = grid.Measures.Where(m => m.Filter != null).Select(m => new TSerializedMeasure(m)).ToArray();
            if (grid.CellSet != null)
                Drills = grid.CellSet.FDrillActions.Select(d =>
                    ((int)d.FAction).ToString() + "|" + (d.FMembers.Count == 0
                        ? (d.FHierarchy != null ? d.FHierarchy.UniqueName : "")
                        : string.Join("|", d.FMembers.Select(m => m.UniqueName).ToArray()))).ToArray();
        }

        /// <summary>Puts the layout into the control.</summary>
        internal virtual void LoadTo(TCustomOLAPControl grid)
        {
            fGrid = grid;
            if (grid == null || grid.AxesLayout == null || RowAxis == null) return;
            grid.BeginUpdate();
            try
            {
                TAxesLayout l = grid.AxesLayout;
                l.fRowAxis.Clear();
                l.fColumnAxis.Clear();
                l.fPageAxis.Clear();
                l.RowNodes = new List<string>(RowAxis);
                l.ColumnNodes = new List<string>(ColumnAxis ?? new string[0]);
                l.PageNodes = new List<string>(PageAxis ?? new string[0]);
                l.fXAxisMeasure = XAxisMeasure == null ? null : grid.Measures.Find(XAxisMeasure);
                l.fYAxisMeasures.Clear();
                foreach (string g in YAxisMeasures ?? new string[0])
                {
                    TMeasureGroup group = new TMeasureGroup();
                    group.AddRange(g.Split('|').Select(n => grid.Measures.Find(n)).Where(m => m != null));
                    if (group.Count > 0) l.fYAxisMeasures.Add(group);
                }
                l.fDetailsAxis.Clear();
                foreach (string n in DetailsAxis ?? new string[0])
                    if (grid.Dimensions.FindHierarchy(n) != null) l.fDetailsAxis.Add(grid.Dimensions.FindHierarchy(n));
                l.ColorBackAxisItem = Item(grid, ColorAxis);
                l.ColorForeAxisItem = Item(grid, ColorForeAxis);
                l.SizeAxisItem = Item(grid, SizeAxis);
                l.ShapeAxisItem = Item(grid, ShapeAxis);
                if (VisibleLevels != null)
                    foreach (string s in VisibleLevels)
                    {
                        int p = s.LastIndexOf('|');
                        if (p < 0) continue;
                        THierarchy h = grid.Dimensions.FindHierarchy(s.Substring(0, p));
                        if (h == null) continue;
                        string flags = s.Substring(p + 1);
                        for (int i = 0; i < flags.Length && i < h.Levels.Count; i++)
                            h.Levels[i].FVisible = flags[i] == '1';
                    }
                l.fMeasureLayout = MeasureLayout;
                l.fMeasurePosition = MeasurePosition;
                HashSet<string> visible = new HashSet<string>(VisibleMeasures ?? new string[0]);
                foreach (TMeasure m in grid.Measures)
                {
                    m.FVisible = visible.Contains(m.UniqueName);
                    TMeasureFilter f = null;
                    if (MeasureFilters != null)
                        foreach (TSerializedMeasure sm in MeasureFilters)
                            if (sm.UniqueName == m.UniqueName && sm.Filter != null)
                            {
                                f = new TMeasureFilter(m, sm.Filter.Condition, sm.Filter.FirstValue, sm.Filter.SecondFalue);
                                f.RestrictsTo = sm.Filter.RestrictsTo;
                            }
                    m.fFilter = f;
                }
                grid.Measures.ClearCache();
                foreach (TDimension d in grid.Dimensions)
                    foreach (THierarchy h in d.FHierarchies)
                        if (h.Filtered || h.FilteredByLevelFilters) h.ResetFilter();
                if (Filters != null)
                    foreach (TSerializedHierarchy sh in Filters)
                        sh.RestoreFilter(grid.Dimensions.FindHierarchy(sh.UniqueName));
                if (grid.CellSet != null)
                {
                    grid.CellSet.FDrillActions.Clear();
                    if (Drills != null)
                        foreach (string s in Drills)
                        {
                            string[] parts = s.Split('|');
                            TPossibleDrillActions action = (TPossibleDrillActions)int.Parse(parts[0]);
                            // "action|name" is a drill of a whole hierarchy or of one member.
                            if (parts.Length == 2)
                            {
                                THierarchy h = grid.Dimensions.FindHierarchy(parts[1]);
                                if (h != null)
                                {
                                    grid.CellSet.FDrillActions.Add(new DrillAction(action, h));
                                    continue;
                                }
                            }
                            List<TMember> members = new List<TMember>();
                            for (int i = 1; i < parts.Length && members != null; i++)
                            {
                                TMember m = grid.Dimensions.FindMember(parts[i]);
                                if (m == null) members = null;
                                else members.Add(m);
                            }
                            if (members != null) grid.CellSet.FDrillActions.Add(new DrillAction(action, members));
                        }
                }
                if (grid.Engine != null) grid.Engine.Clear();
            }
            finally
            {
                grid.EndUpdate();
            }
        }

        static string Name(IDescriptionable AItem)
        {
            return AItem == null ? null : AItem.UniqueName;
        }

        /// <summary>The measure or hierarchy of the unique name.</summary>
        static IDescriptionable Item(TCustomOLAPControl grid, string AName)
        {
            if (AName == null) return null;
            return (IDescriptionable)grid.Measures.Find(AName) ?? grid.Dimensions.FindHierarchy(AName);
        }

        /// <summary>Leaves out of the XML the parts not asked for (the derived serializers clear them).</summary>
        protected virtual void SetAttribute(TWriteProperty AWriteProperty)
        {
            if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpAxisLayout))
            {
                RowAxis = null;
                ColumnAxis = null;
                PageAxis = null;
                VisibleLevels = null;
                VisibleMeasures = null;
                Filters = null;
                MeasureFilters = null;
                Drills = null;
                XAxisMeasure = ColorAxis = ColorForeAxis = SizeAxis = ShapeAxis = null;
                YAxisMeasures = DetailsAxis = null;
            }
        }

        /// <summary>Called for each element as the XML is read.</summary>
        protected virtual void ReadStartElement(XmlReader reader)
        {
        }

        #endregion

        #region XML

        public void WriteXML(Stream stream)
        {
            WriteXML(stream, TWriteProperty.wpAll);
        }

        public void WriteXML(Stream stream, TWriteProperty AWriteProperty)
        {
            if (fGrid != null) LoadFrom(fGrid, false);
            fWriteProperty = AWriteProperty;
            SetAttribute(AWriteProperty);
            XmlSerializer s = new XmlSerializer(GetType());
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
                s.Serialize(w, this);
        }

        public void ReadXML(Stream stream)
        {
            ReadXMLInner(stream);
        }

        /// <summary>Writes the layout to a file (created or overwritten).</summary>
        public void WriteXML(string fileName, TWriteProperty AWriteProperty)
        {
            using (FileStream f = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                WriteXML(f, AWriteProperty);
        }

        /// <summary>Reads a layout from a file written by WriteXML.</summary>
        public void ReadXML(string fileName)
        {
            using (FileStream f = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                ReadXML(f);
        }

        /// <summary>Reads a layout written by WriteXML and applies it to the control.</summary>
        internal virtual void ReadXMLInner(Stream stream)
        {
            _SOLAPGrid = fGrid;
            try
            {
                XmlSerializer s = new XmlSerializer(GetType());
                s.UnknownElement += (sender, e) => { };
                XmlReaderSettings settings = new XmlReaderSettings { CloseInput = false, IgnoreWhitespace = true };
                TOLAPAxisLayoutSerializer read;
                using (XmlReader r = XmlReader.Create(stream, settings))
                    read = (TOLAPAxisLayoutSerializer)s.Deserialize(r);
                read.fGrid = fGrid;
                if (fGrid != null)
                {
                    fGrid._IsReadXMLProcessing = true;
                    try
                    {
                        read.LoadTo(fGrid);
                    }
                    finally
                    {
                        fGrid._IsReadXMLProcessing = false;
                    }
                }
            }
            finally
            {
                _SOLAPGrid = null;
            }
        }

        /// <summary>The layout of the control as XML text; setting it applies the text.</summary>
        [XmlIgnore]
        public string XMLString
        {
            get
            {
                using (MemoryStream m = new MemoryStream())
                {
                    WriteXML(m);
                    return Encoding.UTF8.GetString(m.ToArray());
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                using (MemoryStream m = new MemoryStream(Encoding.UTF8.GetBytes(value)))
                    ReadXML(m);
            }
        }

        #endregion
    }
}

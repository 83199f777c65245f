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
    /// The measures of a control. Level is the level of measures, one member per measure, which
    /// the control's cells use to place measures on an axis.
    /// </summary>
    public partial class TMeasures : List<TMeasure>, IStreamedObject
    {
        internal TCustomOLAPControl FGrid;
        internal TLevel FLevel;

        public TMeasures(TCustomOLAPControl grid)
        {
            FGrid = grid;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public TMeasure Find(string uniqueName)
        {
            foreach (TMeasure m in this)
                if (m.FUniqueName == uniqueName) return m;
            return null;
        }

        public TMeasure FindByDisplayName(string displayName)
        {
            foreach (TMeasure m in this)
                if (string.Compare(m.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return m;
            return null;
        }

        public TMeasure this[string uniqueName]
        {
            get { return Find(uniqueName); }
        }

        /// <summary>The level of measures with one member per measure, made on demand.</summary>
        public TLevel Level
        {
            get
            {
                if (FLevel == null)
                    FLevel = new TLevel(this);
                foreach (TMeasure m in this)
                    if (FLevel.FindMember(m.FUniqueName) == null)
                    {
                        TMember mm = new TMember(FLevel, m.FUniqueName, m.FDisplayName, m.FDescription);
                        mm.FMemberType = TMemberType.mtMeasure;
                        mm.FMeasure = m;
                        mm.FVisible = m.FVisible;
                        FLevel.AddMember(mm);
                        FLevel.FMembers.Add(mm);
                    }
                return FLevel;
            }
        }

        public List<TMeasure> VisibleMeasures
        {
            get { return this.Where(m => m.FVisible).ToList(); }
        }

        /// <summary>Forgets the measure members made from the measures.</summary>
        internal void ClearCache()
        {
            FLevel = null;
        }

        /// <summary>Rebinds the measures to the cube's measures after a read from a stream.</summary>
        internal void RestoreAfterSerialization(TCustomOLAPControl grid)
        {
            TCyriTia cube = grid != null ? grid.Cube : null;
            if (cube == null) return;
            foreach (TMeasure m in this)
            {
                if (m.FCubeMeasure == null)
                    m.FCubeMeasure = cube.Measures.Find(m.FUniqueName);
                // The stream keeps the measure's state, not its names: they come from the cube.
                if (m.FCubeMeasure != null && m.FDisplayName == null)
                {
                    m.FDisplayName = m.FCubeMeasure.FDisplayName;
                    m.FDescription = m.FCubeMeasure.FDescription;
                    m.FDisplayFolder = m.FCubeMeasure.FDisplayFolder;
                    m.FExpression = m.FCubeMeasure.FExpression;
                    m.FVisibleInTree = m.FCubeMeasure.FVisibleInTree;
                }
            }
            ClearCache();
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgList);
            TStreamUtils.WriteTag(writer, Tags.tgList_Count);
            TStreamUtils.WriteInt32(writer, Count);
            foreach (TMeasure m in this)
            {
                TStreamUtils.WriteTag(writer, Tags.tgList_Item);
                StringBuilder modes = new StringBuilder();
                foreach (TMeasureShowMode sm in m.FShowModes)
                    modes.Append(sm.FVisible ? '1' : '0');
                // a measure made on the control (a calculated one) keeps its name and expression too; the cube gives the others'
                TStreamUtils.WriteObject(writer, m.FCubeMeasure != null ? new object[] { m.FUniqueName, m.FVisible, (int)m.FFunction, m.FDefaultFormat, modes.ToString() } :
                    new object[] { m.FUniqueName, m.FVisible, (int)m.FFunction, m.FDefaultFormat, modes.ToString(), m.FDisplayName, m.FExpression });
            }
            foreach (TMeasure m in this)
                if (m.fFilter != null)
                {
                    TStreamUtils.WriteTag(writer, Tags.tgMeasure_Filter);
                    TStreamUtils.WriteObject(writer, new object[] { m.FUniqueName, (int)m.fFilter.fCondition, m.fFilter.FFirstValue, m.fFilter.FSecondValue, (int)m.fFilter.FRestrictsTo });
                }
            TStreamUtils.WriteTag(writer, Tags.tgList_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgList);
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgList_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                if (tag == Tags.tgMeasure_Filter)
                {
                    System.Collections.IList f = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                    TMeasure fm = Find((string)f[0]);
                    fm.fFilter = new TMeasureFilter(fm, (TOLAPFilterCondition)(int)f[1], (string)f[2], (string)f[3]) { FRestrictsTo = (TMeasureFilterRestriction)(int)f[4] };
                    continue;
                }
                if (tag != Tags.tgList_Item)
                {
                    TStreamUtils.SkipValue(reader);
                    continue;
                }
                System.Collections.IList data = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                string uniqueName = (string)data[0];
                TMeasure m = Find(uniqueName);
                if (m == null)
                {
                    m = new TMeasure(FGrid);
                    m.FUniqueName = uniqueName;
                    Add(m);
                }
                m.FVisible = (bool)data[1];
                m.FFunction = (TFunction)(int)data[2];
                m.FDefaultFormat = (string)data[3];
                string modes = (string)data[4];
                for (int i = 0; i < modes.Length && i < m.FShowModes.Count; i++)
                    m.FShowModes[i].FVisible = modes[i] == '1';
                if (data.Count > 6)
                {
                    m.FDisplayName = (string)data[5];
                    m.FExpression = (string)data[6];
                }
            }
            ClearCache();
        }
    }
}

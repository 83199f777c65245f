using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
    /// A hierarchy's filter as a saved layout keeps it: the members hidden and the level filters.
    /// </summary>
    public class TSerializedHierarchy
    {
        public TSerializedHierarchy()
        {
        }

        internal TSerializedHierarchy(THierarchy hierarchy)
        {
            UniqueName = hierarchy.UniqueName;
            HiddenMembers = hierarchy.FLevels.SelectMany(l => l.FAllMembers)
                .Where(m => m != null && !m.FVisible).Select(m => m.UniqueName).ToArray();
            LevelFilters = hierarchy.FLevels.Where(l => l.FFilter != null).Select(l => new TSerializedLevelFilter(l)).ToArray();
        }

        [XmlAttribute]
        public string UniqueName { get; set; }

        public string[] HiddenMembers { get; set; }

        public TSerializedLevelFilter[] LevelFilters { get; set; }

        /// <summary>Hides the saved members of the hierarchy and puts back its level filters.</summary>
        internal void RestoreFilter(THierarchy hierarchy)
        {
            if (hierarchy == null) return;
            hierarchy.InitHierarchy(-1);
            hierarchy.BeginUpdate();
            try
            {
                HashSet<string> hidden = new HashSet<string>(HiddenMembers ?? new string[0]);
                foreach (TLevel l in hierarchy.FLevels)
                    foreach (TMember m in l.FAllMembers)
                        if (m != null) m.FVisible = !hidden.Contains(m.UniqueName);
                if (LevelFilters != null)
                    foreach (TSerializedLevelFilter f in LevelFilters)
                    {
                        TLevel l = hierarchy.FLevels.Find(f.LevelUniqueName);
                        if (l != null)
                            l.Filter = new TFilter(l, f.FilterType, f.Condition, f.FirstValue, f.SecondValue);
                    }
            }
            finally
            {
                hierarchy.EndUpdate();
            }
        }
    }

    /// <summary>A level filter as a saved layout keeps it.</summary>
    public class TSerializedLevelFilter
    {
        public TSerializedLevelFilter()
        {
        }

        internal TSerializedLevelFilter(TLevel level)
        {
            LevelUniqueName = level.UniqueName;
            FilterType = level.FFilter.FilterType;
            Condition = level.FFilter.FilterCondition;
            FirstValue = level.FFilter.FirstValue;
            SecondValue = level.FFilter.SecondValue;
        }

        [XmlAttribute]
        public string LevelUniqueName { get; set; }

        [XmlAttribute]
        public TOLAPFilterType FilterType { get; set; }

        [XmlAttribute]
        public TOLAPFilterCondition Condition { get; set; }

        [XmlAttribute]
        public string FirstValue { get; set; }

        [XmlAttribute]
        public string SecondValue { get; set; }
    }
}

using System;
using System.Collections.Generic;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A time intelligence of a hierarchy (such as a period-to-date or a growth): added to a
    /// measure, it gives the measure one more show mode, named after the intelligence and the
    /// measure, at the end of its show modes.
    /// </summary>
    public class TIntelligence
    {
        internal THierarchy fHierarchy;
        internal string fDisplayName;
        internal string fIntelligenceGroup;
        internal string fExpression;
        internal TIntelligenceType fType;
        internal Dictionary<TMeasure, TMeasureShowMode> fModes = new Dictionary<TMeasure, TMeasureShowMode>();

        public TIntelligence(THierarchy hierarchy, string displayName, string group, TIntelligenceType type, string expression)
        {
            fHierarchy = hierarchy;
            fDisplayName = displayName;
            fIntelligenceGroup = group;
            fType = type;
            fExpression = expression;
        }

        public THierarchy Hierarchy { get { return fHierarchy; } }

        public string DisplayName { get { return fDisplayName; } }

        /// <summary>The name the menus group the intelligences under.</summary>
        public string IntelligenceGroup { get { return fIntelligenceGroup; } }

        public string Expression { get { return fExpression; } }

        public TIntelligenceType IntelligenceType { get { return fType; } }

        /// <summary>The show mode the intelligence gave the measure, or null.</summary>
        public TMeasureShowMode FindShowMode(TMeasure measure)
        {
            TMeasureShowMode mode;
            return measure != null && fModes.TryGetValue(measure, out mode) ? mode : null;
        }

        /// <summary>Gives the measure the show mode of this intelligence (left hidden); the engine computes its values.</summary>
        public void AddMeasure(TMeasure measure)
        {
            if (measure == null || fModes.ContainsKey(measure)) return;
            TMeasureShowMode mode = measure.ShowModes.Add(fDisplayName + " " + measure.DisplayName);
            mode.FIntelligence = this;
            fModes.Add(measure, mode);
        }

        /// <summary>Takes the show mode of this intelligence off the measure.</summary>
        public void RemoveMeasure(TMeasure measure)
        {
            TMeasureShowMode mode = FindShowMode(measure);
            if (mode == null) return;
            fModes.Remove(measure);
            measure.ShowModes.Remove(mode);
            measure.Changed();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A filtered hierarchy or measure as the filter lists show it: its name, and as its
    /// description the filter itself (the measure's condition; the hierarchy's level conditions
    /// and the members left visible on its first level).
    /// </summary>
    public class VM_Filter : TViewModel<IDescriptionable>, IDescriptionable
    {
        public VM_Filter(IDescriptionable AItem)
            : base(AItem)
        {
        }

        public string DisplayName { get { return Model.DisplayName; } }

        public string UniqueName { get { return Model.UniqueName; } }

        public string Description
        {
            get
            {
                TMeasure m = Model as TMeasure;
                if (m != null)
                    return m.Filter != null ? m.Filter.Description : string.Empty;
                THierarchy h = Model as THierarchy;
                if (h == null)
                    return Model.Description;
                List<string> parts = new List<string>();
                foreach (TLevel l in h.Levels)
                    if (l.Filter != null)
                        parts.Add(l.DisplayName + " " + l.Filter.FilterCondition + " " + l.Filter.FirstValue
                            + (string.IsNullOrEmpty(l.Filter.SecondValue) ? "" : " " + l.Filter.SecondValue));
                if (h.Filtered && h.Levels.Count > 0)
                    parts.Add(string.Join(h.Grid != null && h.Grid.Cube != null ? h.Grid.Cube.SubSetSeparator : ", ", h.Levels[0].Members.Where(x => x.Visible).Select(x => x.DisplayName).ToArray()));
                return string.Join("; ", parts.ToArray());
            }
        }
    }
}

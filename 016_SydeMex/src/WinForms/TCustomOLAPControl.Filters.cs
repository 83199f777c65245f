using System.Collections.Generic;

namespace SydeMex.WinForms
{
    public abstract partial class TCustomOLAPControl
    {
        /// <summary>
        /// The filtered hierarchies and measures as the filter lists show them. With AShared every
        /// filtered hierarchy counts (the filters that the slices share); without it only those
        /// the layout places on rows, columns, pages or details.
        /// </summary>
        internal IList<VM_Filter> GetFilterAsIDescriptionableList(bool AShared)
        {
            List<VM_Filter> res = new List<VM_Filter>();
            if (FFilteredHierarchies != null)
                foreach (THierarchy h in FFilteredHierarchies)
                    if (AShared || (FLayout != null && (FLayout.RowAxis.Contains(h) || FLayout.ColumnAxis.Contains(h)
                        || FLayout.PageAxis.Contains(h) || FLayout.DetailsAxis.Contains(h))))
                        res.Add(new VM_Filter(h));
            if (Measures != null)
                foreach (TMeasure m in Measures)
                    if (m.Filter != null)
                        res.Add(new VM_Filter(m));
            return res;
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace SydeMex.WinForms
{
    public abstract partial class TCustomOLAPControl
    {
        /// <summary>
        /// The members of the measures shown in the data area, in the members' order (the cell
        /// set's): the items of the measure list in grid mode.
        /// </summary>
        internal IEnumerable<TMember> MemberForData
        {
            get
            {
                TLevel level = Measures.Level;
                return Measures.VisibleMeasures.Select(m => level.FindMember(m.UniqueName)).OrderBy(m => level.FMembers.IndexOf(m)).ToList();
            }
        }
    }
}

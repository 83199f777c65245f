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
    /// The arguments of a control's OnMemberSort event: the handler compares two members of a
    /// hierarchy whose OverrideSortMethods is set (Result below 0 when MemberLow goes first).
    /// </summary>
    public class TEventMemberSortArgs : EventArgs
    {
        internal TMember FMemberLow;
        internal TMember FMemberHigh;
        internal TMembersSortType FSortingMethod;

        public TEventMemberSortArgs(TMember memberLow, TMember memberHigh, TMembersSortType sortingMethod)
        {
            FMemberLow = memberLow;
            FMemberHigh = memberHigh;
            FSortingMethod = sortingMethod;
        }

        public TMember MemberLow { get { return FMemberLow; } }

        public TMember MemberHigh { get { return FMemberHigh; } }

        public TMembersSortType SortingMethod { get { return FSortingMethod; } }

        public int Result { get; set; }
    }
}

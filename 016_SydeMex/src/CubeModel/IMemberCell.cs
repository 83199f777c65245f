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
    /// A cell with a member on the rows or columns of a control (or a total of one).
    /// </summary>
    public partial interface IMemberCell : ICell
    {
        TMember Member { get; }
        /// <summary>The cell of the level the member is on.</summary>
        ILevelCell Level { get; }
        /// <summary>The member of the given type on the cell's path (the cell's own member, or one of an outer cell).</summary>
        TMember GetMember(TMemberType memberType);
        /// <summary>The cell of the nearest ordinary member on the cell's path (itself, or an outer cell).</summary>
        IMemberCell GetMemberCell();
        /// <summary>The member cell this one is nested in (the outer member or the parent).</summary>
        IMemberCell Parent { get; }
        /// <summary>The member cell of this cell's hierarchy that carries the member (itself, or the member of a total).</summary>
        IMemberCell HierarchyMemberCell { get; }
        int SiblingsCount { get; }
        IMemberCell Siblings(int index);
        int ChildrenCount { get; }
        IMemberCell Children(int index);
        ICubeAddress Address { get; }
        bool IsTotal { get; }
        bool IsGroup { get; }
        bool IsPager { get; }
        int CurrentPage { get; }
        void PageTo(int page);
        byte Indent { get; }
        bool IsRow { get; }
        TPossibleDrillActions PossibleDrillActions { get; }
        /// <summary>Opens (or closes, when already opened so) the member.</summary>
        void DrillAction(TPossibleDrillActions action);
    }
}

#if CYRITIA_WEB
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    // The web grid's members of the cells (the WinForms controls' cells have no such members).
    public partial interface IMemberCell
    {
        /// <summary>The axis of the cell: laRow or laColumn.</summary>
        TLayoutArea Area { get; }
        /// <summary>The cell's name among the cells of its cellset, as the page's drill callbacks send it back.</summary>
        string UniqueName { get; }
        /// <summary>The position of the cell among its siblings (SiblingsCount, Siblings).</summary>
        int SiblingsOrder { get; }
        /// <summary>The user's comment on the cell ("" when none).</summary>
        string Comment { get; set; }
    }

    public partial interface IDataCell
    {
        /// <summary>The user's comment on the cell ("" when none).</summary>
        string Comment { get; set; }
    }

    internal partial class T_MemberCell
    {
        /// <summary>The place of the cell in its cellset (row * ColumnCount + column), which the drill callbacks read.</summary>
        public string UniqueName
        {
            get { return (FNode.FStartRow * FCellSet.ColumnCount + FNode.FStartColumn).ToString(); }
        }

        public int SiblingsOrder
        {
            get { return SiblingNodes.IndexOf(FNode); }
        }

        public string Comment
        {
            get { return FCellSet.GetComment(Address, FNode.FIsRow ? "row:" : "column:"); }
            set { FCellSet.SetComment(Address, value, FNode.FIsRow ? "row:" : "column:"); }
        }
    }

    internal partial class TCellSetDataCell
    {
        public string Comment
        {
            get { return FCellSet.GetComment(FAddress); }
            set { FCellSet.SetComment(FAddress, value); }
        }
    }

    public static partial class Extentions
    {
        /// <summary>The nesting level of a member cell; other cells are not indented.</summary>
        public static int IndentOfCell(this ICell cell)
        {
            IMemberCell mc = cell as IMemberCell;
            return mc == null ? 0 : mc.Indent;
        }
    }
}
#endif

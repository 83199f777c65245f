#if CYRITIA_WEB
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    public partial class TCellSet
    {
        /// <summary>
        /// The users' comments on cells, by the cells' addresses (a member cell's after its axis, as a
        /// data cell of a grand total has the address of its measure's header); they stay when the
        /// cellset is rebuilt.
        /// </summary>
        internal Dictionary<string, string> FComments = new Dictionary<string, string>();

        internal string GetComment(ICubeAddress address, string axis = "")
        {
            string s;
            return address != null && FComments.TryGetValue(axis + address.ToString(), out s) ? s : "";
        }

        internal void SetComment(ICubeAddress address, string comment, string axis = "")
        {
            if (address == null) return;
            if (string.IsNullOrEmpty(comment))
                FComments.Remove(axis + address.ToString());
            else
                FComments[axis + address.ToString()] = comment;
        }

        /// <summary>The cell at the column and row of the current pages (the cellset shows every member, so Cells).</summary>
        public ICell PagedCells(int Column, int Row)
        {
            return Cells(Column, Row);
        }

        /// <summary>The measure the grid's value filters take by default: the first visible one, or the first.</summary>
        public TMeasure DefaultMeasure
        {
            get
            {
                if (FVisibleMeasures.Count > 0) return FVisibleMeasures[0];
                return FGrid != null && FGrid.Measures.Count > 0 ? FGrid.Measures[0] : null;
            }
        }

        /// <summary>The grid hides the measure names: HideMeasureIfPossible with one measure in one mode visible.</summary>
        internal bool HidesMeasures
        {
            get
            {
                return FGrid != null && FGrid.FLayout != null && FGrid.FLayout.FHideMeasureIfPossible &&
                    FVisibleMeasures.Count == 1 && FVisibleMeasures[0].ShowModes.VisibleModes.Count < 2;
            }
        }

        /// <summary>Builds the cells again once the grid read the cellset (its drills) back from the session.</summary>
        internal void RestoreAfterSerialization(TCustomOLAPGrid grid)
        {
            FGrid = grid;
            Rebuild();
        }
    }

    public partial class TCellsetMember
    {
        /// <summary>The page grid wrote the node's cell already (a node spans several cells).</summary>
        internal bool Rendered;

        /// <summary>The node is a pager of a paged level (the cellset shows every member, so never).</summary>
        internal bool FIsPager
        {
            get { return false; }
        }

        /// <summary>The level column (or row) of the axis the node starts in.</summary>
        internal TCellsetLevel FLevel
        {
            get
            {
                List<TCellsetLevel> levels = FIsRow ? FCellSet.FRowLevels : FCellSet.FColumnLevels;
                return FAxisLevel >= 0 && FAxisLevel < levels.Count ? levels[FAxisLevel] : null;
            }
        }
    }
}
#endif

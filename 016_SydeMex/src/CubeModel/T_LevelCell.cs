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
    /// <summary>The caption cell of a level shown on an axis (in the top left corner of a cellset).</summary>
    internal class T_LevelCell : ILevelCell
    {
        private readonly TCellSet FCellSet;
        private readonly TCellsetLevel FLevel;
        private readonly int FColumn;
        private readonly int FRow;

        internal T_LevelCell(TCellSet cellSet, TCellsetLevel level, int column, int row)
        {
            FCellSet = cellSet;
            FLevel = level;
            FColumn = column;
            FRow = row;
        }

        public int StartColumn { get { return FColumn; } }
        public int StartRow { get { return FRow; } }
        public int PagedStartColumn { get { return FColumn; } }
        public int PagedStartRow { get { return FRow; } }
        public int ColSpan { get { return 1; } }
        public int RowSpan { get { return 1; } }
        public string Value { get { return FLevel.FLevel != null ? FLevel.FLevel.DisplayName : ""; } }
        public string Description { get { return FLevel.FLevel != null ? FLevel.FLevel.Description : ""; } }
        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleLeft; } }
        public TCellType CellType { get { return TCellType.ctLevel; } }
        public TCellSet CellSet { get { return FCellSet; } }
        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }
        public TLevel Level { get { return FLevel.FLevel; } }
        public TInfoAttribute Attribute { get { return FLevel.FAttribute; } }
        public byte Indent { get { return 0; } }

        public TPossibleDrillActions PossibleDrillActions
        {
            get
            {
                TLevel l = FLevel.FLevel;
                if (l == null || l.FHierarchy == null) return TPossibleDrillActions.esNone;
                return TPossibleDrillActions.esNextHierarchy | TPossibleDrillActions.esNextLevel |
                       TPossibleDrillActions.esParentChild | TPossibleDrillActions.esCollapsed;
            }
        }

        /// <summary>Opens every member of the level's hierarchy with the action.</summary>
        public void ExpandAllNodes(TPossibleDrillActions Mode)
        {
            TLevel l = FLevel.FLevel;
            if (l == null || l.FHierarchy == null) return;
            FCellSet.FDrillActions.RemoveAll(d => d.FHierarchy == l.FHierarchy && d.FAction == Mode);
            FCellSet.FDrillActions.Add(new DrillAction(Mode, l.FHierarchy));
            FCellSet.Rebuild();
        }

        /// <summary>Closes every member of the level's hierarchy.</summary>
        public void CollapseAllNodes()
        {
            TLevel l = FLevel.FLevel;
            if (l == null || l.FHierarchy == null) return;
            FCellSet.FDrillActions.RemoveAll(d => d.FHierarchy == l.FHierarchy);
            FCellSet.Rebuild();
        }

        public override string ToString()
        {
            return Value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The base of the web OLAP controls (grids and charts): a WebControl bound to a cube (Cube),
    /// holding what the cube model reads from the control it serves: the engine made by the cube
    /// for it, its dimensions, measures and axes (FLayout), the cellset it shows, and the filtered
    /// hierarchies and levels.
    /// </summary>
    public abstract partial class TCustomOLAPGrid : WebControl
    {
        internal TDimensions FDimensions;
        internal TCellSet FCellSet;
        internal TAxesLayout FLayout;
        internal TCubeEngine FEngine;
        internal TMeasures fMeasures;
        /// <summary>Filtered hierarchies.</summary>
        internal List<THierarchy> FFilteredHierarchies;
        /// <summary>Filtered levels.</summary>
        internal List<TLevel> FFilteredLevels;
        /// <summary>Update counter: the cellset is rebuilt when the outermost EndUpdate runs.</summary>
        internal int FUpdateCounter;
        internal TCellsetTableMode fCellSetTableMode;
        internal DataTable fCellSetTable = new DataTable();
        internal string FEmptyDataString = "";
        internal string FCurrencyFormatString = "$#,#.00";
        private TCyriTia FCube;

        /// <summary>The cube the control shows.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TCyriTia Cube
        {
            get { return FCube; }
            set { FCube = value; }
        }

        /// <summary>Keeps the changes made to the control (its state is written to the session).</summary>
        public virtual void ApplyChanges()
        {
        }

        /// <summary>What the control shows its cellset as (a grid or a chart).</summary>
        internal abstract TCellsetMode CellsetMode { get; }

        /// <summary>The cellset of the control's kind.</summary>
        internal abstract TCellSet CreateCellset();
    }
}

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
    /// <summary>A column of the rows axis (or a row of the columns axis) of a cellset: the level shown there.</summary>
    public class TCellsetLevel
    {
        internal TLevel FLevel;
        internal int FIndex;
        internal bool FIsRow;
        internal TInfoAttribute FAttribute;

        internal TCellsetLevel(TLevel level, int index, bool isRow)
        {
            FLevel = level;
            FIndex = index;
            FIsRow = isRow;
        }

        public TLevel Level { get { return FLevel; } }
    }
}

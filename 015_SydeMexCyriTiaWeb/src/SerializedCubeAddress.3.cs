/*
 * Holds the five fields of an ICubeAddress in a Serializable form, so the address can be stored
 * and later rebuilt against a grid.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using SydeMex.CyriTia.DataAdapter;

namespace SydeMex.CyriTia.Web
{
    [Serializable]
    public class SerializedCubeAddress
    {
        string FLineID; int FHierID; long FLineIdx; int FMeasureID; int FModeID;
        public SerializedCubeAddress(ICubeAddress address)
        {
            FLineID = address.FLineID;
            FHierID = address.FHierID;
            FLineIdx = address.FLineIdx;
            FMeasureID = address.FMeasureID;
            FModeID = address.FModeID;
        }
        /// <summary>
        /// Builds a new address from the stored fields. The grid is supplied by the caller because
        /// it is not kept here.
        /// </summary>
        public ICubeAddress RestoreCubeAddress(TCustomOLAPGrid grid)
        {
            return new ICubeAddress(grid, FLineID, FHierID, FLineIdx, FMeasureID, FModeID);
        }
    }
}

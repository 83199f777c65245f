using System;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A cube's state kept in the page's cache from one request to the next (TOLAPCube.OnUnload puts
    /// it there, RestoreCube takes it back): its dimensions, measures, levels, metadata guid and
    /// whether it was active. FromCube takes them out of the cube, ToCube puts them into the cube of
    /// the next request; the derived class adds the cube's data.
    /// </summary>
    internal abstract class ImmanentCube
    {
        internal bool Active;
        private TCubeDimensions fDimensions;
        private TCubeMeasures fMeasures;
        private List<TCubeLevel> fLevelsList;
        private Guid fMetadataGuid;

        internal virtual void FromCube(TCyriTia cube)
        {
            Active = cube.Active;
            fDimensions = cube.frcDimensions;
            fMeasures = cube.frcMeasures;
            fLevelsList = cube.FLevelsList;
            fMetadataGuid = cube.FMetadataGuid;
        }

        internal virtual void ToCube(TCyriTia cube)
        {
            cube.frcDimensions = fDimensions;
            cube.frcMeasures = fMeasures;
            cube.FLevelsList = fLevelsList;
            cube.FMetadataGuid = fMetadataGuid;
            fDimensions.FCube = cube;
            fMeasures.FCube = cube;
            cube.FActive = Active;
        }
    }
}

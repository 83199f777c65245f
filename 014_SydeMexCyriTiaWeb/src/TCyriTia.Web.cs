using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The web part of the cube: a data-bound control of the page whose state lives in the session
    /// between requests.
    /// </summary>
    public abstract partial class TCyriTia
    {
        public override void Dispose()
        {
            FDisposed2 = true;
            foreach (TCubeEngine e in FEngineList.ToArray())
                e.Clear();
            base.Dispose();
        }

        /// <summary>Restores the cube's state before the page loads (Page.PreLoad).</summary>
        internal virtual void DoPreLoad()
        {
        }

        /// <summary>Takes the cube's state back from the previous request; true when it was found.</summary>
        internal virtual bool RestoreCube()
        {
            return false;
        }

        /// <summary>Writes the state of the cube and of the grid's engine into the session.</summary>
        internal virtual void InitSessionData(TCustomOLAPGrid grid)
        {
        }

        /// <summary>The folder the cube keeps its data files in between requests.</summary>
        internal virtual string WorkingDirectory
        {
            get { return SessionState.WorkingDirectoryName; }
        }

        /// <summary>Reads the levels of a cube hierarchy for the grid (cubes that fetch them late).</summary>
        protected internal virtual void RetrieveLevels(TCubeHierarchy AHierarchy, TCustomOLAPGrid grid)
        {
        }
    }
}

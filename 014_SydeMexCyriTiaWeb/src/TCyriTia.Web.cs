using System;
using System.Web;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The web part of the cube: a data-bound control of the page whose state lives in the session
    /// between requests.
    /// </summary>
    public abstract partial class TCyriTia
    {
        /// <summary>True once the page's controls are initialized (Page.InitComplete).</summary>
        internal bool _initCompleted;

        /// <summary>The cube was made by the page's code rather than declared in its markup.</summary>
        internal bool RunTimeMode { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null && !DesignMode)
                Page.InitComplete += delegate { _initCompleted = true; };
        }

        /// <summary>The control of that ID in the page, searched below parent (the page when null).</summary>
        internal System.Web.UI.Control FindControlRecursive(System.Web.UI.Control parent, string id)
        {
            if (parent == null)
                parent = Page;
            if (parent == null || string.IsNullOrEmpty(id))
                return null;
            System.Web.UI.Control found = parent.FindControl(id);
            if (found != null)
                return found;
            foreach (System.Web.UI.Control child in parent.Controls)
            {
                found = FindControlRecursive(child, id);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Removes the files the cube keeps between requests (the folder of its data set, which
        /// TOLAPCube's data set names).
        /// </summary>
        internal virtual void ClearTempDirectory()
        {
        }

        /// <summary>The error an activation raised when no grid was there to report it.</summary>
        internal Exception fCallbackException;
        private TSessionState fSessionState;

        /// <summary>The cube's store in the session; null when the page has no session.</summary>
        internal TSessionState SessionState
        {
            get
            {
                if (fSessionState == null && HttpContext.Current != null && HttpContext.Current.Session != null)
                    fSessionState = new TSessionState(HttpContext.Current);
                return fSessionState;
            }
        }

        /// <summary>
        /// Reconnects the grids whose dimensions and measures were read from an older structure of
        /// the cube than the one it has now.
        /// </summary>
        internal void CheckForNewVersions()
        {
            foreach (TCubeEngine e in FEngineList.ToArray())
            {
                TCustomOLAPGrid grid = e.FGrid;
                if (grid != null && Active && grid.FMetadataGuid != FMetadataGuid)
                    grid.DoReconnect();
            }
        }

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

        /// <summary>
        /// Makes sure the cube's dimensions and measures are there (for the grid's design-time tree):
        /// a cube that reads them from a server fetches them here; a cube defined on the page has them.
        /// </summary>
        internal virtual void RetrieveMetadata()
        {
        }

        /// <summary>Reads the levels of a cube hierarchy for the grid (cubes that fetch them late).</summary>
        protected internal virtual void RetrieveLevels(TCubeHierarchy AHierarchy, TCustomOLAPGrid grid)
        {
        }
    }
}

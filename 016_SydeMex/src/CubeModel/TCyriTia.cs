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
    /// The base of the cubes (TOLAPCube): the cube's metadata (dimensions, hierarchies, levels,
    /// measures), its state, and the engines through which the controls bound to it (their Cube)
    /// read it.
    /// </summary>
    public abstract partial class TCyriTia :
#if CYRITIA_WEB
        System.Web.UI.WebControls.DataBoundControl,
#else
        Component,
#endif
        ISupportInitialize, IStreamedObject
    {
        /// <summary>The version of the streams the cube and the controls write.</summary>
        internal const int VersionNumber = 1;

        internal TCubeDimensions frcDimensions = new TCubeDimensions();
        internal TCubeMeasures frcMeasures = new TCubeMeasures();
        /// <summary>Every level of the cube; a level's ID is its position here.</summary>
        internal List<TCubeLevel> FLevelsList = new List<TCubeLevel>();
        /// <summary>The engines of the controls bound to the cube.</summary>
        internal List<TCubeEngine> FEngineList = new List<TCubeEngine>();
        /// <summary>Changes each time the structure read from the data changes; the controls compare it with their own.</summary>
        internal Guid FMetadataGuid = Guid.Empty;
        internal bool FActive;
        private int FInitCounter;
        private bool FDisposed2;
        private bool FGCThreadFinalizeFlag;

        protected TCyriTia()
        {
            frcDimensions.FCube = this;
            frcMeasures.FCube = this;
        }

        /// <summary>Put between the members of a subset where they are listed as one text (a filter's visible members).</summary>
        [DefaultValue(", ")]
        public string SubSetSeparator { get; set; } = ", ";

        #region Metadata

        public virtual TCubeMeasures Measures
        {
            get { return frcMeasures; }
        }

        public virtual TCubeDimensions Dimensions
        {
            get { return frcDimensions; }
        }

        /// <summary>Gives the level the next ID and lists it.</summary>
        internal void RegisterLevel(TCubeLevel level)
        {
            level.fID = FLevelsList.Count;
            FLevelsList.Add(level);
        }

        /// <summary>The structure read from the data changed; the controls reconnect.</summary>
        internal void MapChanged()
        {
            FMetadataGuid = Guid.NewGuid();
        }

        /// <summary>Parent-child hierarchies are shown as multilevel ones (by the chart).</summary>
        internal virtual void ConvertParentChildToMultilevel()
        {
        }

        #endregion

        #region State

        /// <summary>Opens or closes the cube; the controls bound to it follow.</summary>
        [DefaultValue(false)]
        public virtual bool Active
        {
            get { return FActive; }
            set
            {
                if (FActive == value) return;
                InternalSetActive(value);
            }
        }

        internal virtual void InternalSetActive(bool value)
        {
            FActive = value;
            if (value && FMetadataGuid == Guid.Empty)
                MapChanged();
            foreach (TCubeEngine e in FEngineList.ToArray())
                e.SetActive(value);
        }

        /// <summary>Sets the state kept by the derived cube itself.</summary>
        internal virtual void SetAdditionalActive(bool value)
        {
        }

        internal virtual void DoActivate()
        {
        }

        internal bool IsDesignMode
        {
            get { return DesignMode; }
        }

        internal bool IsDisposed2
        {
            get { return FDisposed2; }
        }

        internal bool GCThreadFinalizeFlag
        {
            get { return FGCThreadFinalizeFlag; }
        }

        /// <summary>True when a chart is bound to the cube (charts need the depths of the parent-child trees).</summary>
        internal bool HasChartConnection
        {
            get
            {
                foreach (TCubeEngine e in FEngineList)
                    if (e.FGrid != null && e.FGrid.CellsetMode == TCellsetMode.cmChart)
                        return true;
                return false;
            }
        }

        internal virtual string PublicName
        {
            get { return GetType().Name; }
        }

        internal virtual string GetProductID()
        {
            return RadarUtils.rsWinFormsDesktop;
        }

        internal bool StreamVersionSupported(int version)
        {
            return version >= 1 && version <= VersionNumber;
        }

        /// <summary>Whether the cube can apply the filter.</summary>
        internal virtual bool IsFilterAllowed(TFilter filter)
        {
            return true;
        }

        /// <summary>Errors of a cube in a designer are shown; at run time they are thrown on.</summary>
        internal void ErrorCatchHandler(Exception e)
        {
            if (DesignMode)
                System.Windows.Forms.MessageBox.Show(e.Message, PublicName);
            else
                throw e;
        }

        internal virtual void ShowCurrentHint(out string CurrentHint, out string CurrentHintLink, out string CurrentTip, out string CurrentTipLink)
        {
            CurrentHint = "";
            CurrentHintLink = "";
            CurrentTip = "";
            CurrentTipLink = "";
        }

        #endregion

        #region Initialization

        public void BeginInit()
        {
            FInitCounter++;
        }

        public void EndInit()
        {
            if (FInitCounter > 0) FInitCounter--;
            if (FInitCounter == 0)
                EndInit_Inner();
        }

        internal bool IsInitBusy
        {
            get { return FInitCounter > 0; }
        }

        protected virtual void EndInit_Inner()
        {
            foreach (TCubeMeasure m in frcMeasures)
                if (m.FCube == null) m.Init(this);
            foreach (TCubeDimension d in frcDimensions)
            {
                if (d.FCube == null) d.Init(this);
                foreach (TCubeHierarchy h in d.FHierarchies)
                {
                    if (h.FDimension == null) h.Init(d);
                    foreach (TCubeHierarchy c in h.FChildrenList)
                        if (c.FDimension == null) c.Init(d);
                }
            }
            DoActivate();
        }

        #endregion

        #region Engines

        protected abstract TCubeEngine CreateEngine(TCustomOLAPControl Grid);

        /// <summary>The engine of the control, made when the control is first bound.</summary>
        internal TCubeEngine GetEngine(TCustomOLAPControl grid)
        {
            foreach (TCubeEngine e in FEngineList)
                if (e.FGrid == grid) return e;
            TCubeEngine engine = CreateEngine(grid);
            FEngineList.Add(engine);
            return engine;
        }

        /// <summary>The grid shows a saved query result instead of reading the cube.</summary>
        internal virtual void RestoreQueryResult(TCustomOLAPControl grid)
        {
        }

        #endregion

        #region Members for the controls' editors

        /// <summary>The number of children of a level (its top members) or of a member, of those the control holds.</summary>
        internal virtual int RetrieveMembersCount(TCustomOLAPControl grid, object source)
        {
            TMember m = source as TMember;
            return source is TLevel ? ((TLevel)source).FMembers.Count : m != null ? m.FChildren.Count + m.FNextLevelChildren.Count : 0;
        }

        /// <summary>The number of children of each member, in the members' order.</summary>
        internal int[] RetrieveMembersCount(TCustomOLAPControl grid, TMember[] members)
        {
            return members.Select(m => RetrieveMembersCount(grid, m)).ToArray();
        }

        /// <summary>The unique names of a page of those children: a member's own children, or its next level's when it has none.</summary>
        internal virtual void RetrieveMembersPartial(TCustomOLAPControl grid, object source, int from, int count, List<string> list, out bool hasNewMembers)
        {
            hasNewMembers = false;
            if (list == null) return;
            list.Clear();
            TMember m = source as TMember;
            TMembers members = source is TLevel ? ((TLevel)source).FMembers : m == null ? null : m.FChildren.Count > 0 ? m.FChildren : m.FNextLevelChildren;
            if (members != null) list.AddRange(members.Skip(from).Take(count).Select(x => x.UniqueName));
        }

        internal virtual void RetrieveMembersFiltered(TCustomOLAPControl grid, THierarchy hierarchy, string filter, List<string> list, out bool hasNewMembers, bool exactMatching, bool VisibleOnly)
        {
            hasNewMembers = false;
        }

        internal virtual object RetrieveInfoAttribute(TCubeMember m, string attributeName)
        {
            return null;
        }

        #endregion

        #region Streams

        internal virtual void _DoWriteStream(BinaryWriter writer, object options)
        {
        }

        internal virtual void _DoReadStream(BinaryReader reader, object options)
        {
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            _DoWriteStream(writer, options);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            _DoReadStream(reader, options);
        }

        #endregion

#if !CYRITIA_WEB
        protected override void Dispose(bool disposing)
        {
            FDisposed2 = true;
            FGCThreadFinalizeFlag = !disposing;
            foreach (TCubeEngine e in FEngineList.ToArray())
                e.Clear();
            base.Dispose(disposing);
        }
#endif
    }
}

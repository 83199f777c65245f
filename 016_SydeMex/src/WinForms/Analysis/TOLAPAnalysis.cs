/*
 * Hosts an OLAP analysis control that shows one cube slice either as a grid or as a chart, and
 * keeps a list of OLAPSlice objects whose saved XML state is swapped in and out of the control. In
 * MDI mode each slice is bound to a dock document: activating a document sets ActiveOLAPSlice,
 * which saves the outgoing slice's state, loads the incoming one and can carry shared filters
 * across. CellsetMode is the switch most members read, and it picks the cell set, the factory, the
 * pivot manager, the internal control and the layout rearrangement. In grid view, statistics of
 * the selected cells are computed with ClosedXML's CalcEngine and shown in a status bar.
 * Conditional formatting actions are captured before each EndChange and reapplied after it.
 */
using ClosedXML.Excel.CalcEngine;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Docking;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Analysis
{
    /// <summary>
    /// The class for displaying and manipulating the cube structure and the data of the current OLAP slice.
    /// </summary>
    [Bindable(true)]
    [Designer(typeof(TOLAPGridDesigner), typeof(IDesigner))]
    [Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice.")]
    [DefaultProperty("Cube")]
    [ToolboxBitmap(typeof(TOLAPAnalysis), "RadarGrid.bmp")]
    public class TOLAPAnalysis : TOLAPChartbase, IOLAPChart, IOLAPViewer, IOLAPGrid
    {

        /// <summary>The gradients the user edited.</summary>
        internal List<TGradientColor> FCustomGradients = new List<TGradientColor>();

        /// <summary>
        /// Backing store for OLAPSlices. In MDI mode it is also the dock panel's DocumentSource, so
        /// adding, inserting or removing here changes the documents shown.
        /// </summary>
        private TObservableCollection<OLAPSlice> oLAPDocuments = new TObservableCollection<OLAPSlice>();
        /// <summary>
        /// Return collection of OLAPSlices. Each OLAPSlice element is a slice of the cube with its own XMLString.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<OLAPSlice> OLAPSlices => oLAPDocuments;

        /// <summary>
        /// Changed only through the OLAPDocumentMode setter, which runs the pruning and
        /// notification steps around the assignment.
        /// </summary>
        OLAPDocumentMode oLAPDocumentMode;
        /// <summary>
        /// Represent OLAP Layout.
        /// </summary>
        [DefaultValue(OLAPDocumentMode.SDI)]
        public OLAPDocumentMode OLAPDocumentMode
        {
            get => oLAPDocumentMode;
            set
            {
                // Assigning the same value returns before any pruning or event.
                if (oLAPDocumentMode == value) { return; }
                // valueChanged0 runs while the field still holds the old mode. An unknown new
                // value throws there, before the field changes, so the mode stays as it was.
                var vOld = OLAPDocumentMode;
                valueChanged0(vOld, value);
                oLAPDocumentMode = value;
                // valueChanged runs after the assignment, so OnOLAPDocumentModeChanged handlers
                // and property-change listeners read the new mode.
                valueChanged(vOld, OLAPDocumentMode);
                // Choosing MDI turns dash MDI off. If it was on, the IsDashMDI setter then binds
                // the dock panel to oLAPDocuments and its document events.
                if (OLAPDocumentMode == OLAPDocumentMode.MDI)
                {
                    IsDashMDI = false;
                }
            }
        }

        void valueChanged0(OLAPDocumentMode ov, OLAPDocumentMode nv)
        {
            // Going to SDI keeps only the active slice: every other slice is removed before the
            // mode field changes, then the document-change notification runs. Example: slices A, B
            // and C with B active leave only B.
            switch (nv)
            {
                case OLAPDocumentMode.SDI:
                    // ToArray takes a snapshot so the removals don't alter the sequence that is
                    // still being filtered.
                    OLAPSlices.Where(IsInactiveSliceBeforeModeChange).ToArray().ForEach(RemoveSliceBeforeModeChange);
                    OLAPDocumentsChangedInner(this, EventArgs.Empty);
                    break;
                case OLAPDocumentMode.MDI: break;
                default: throw new ArgumentOutOfRangeException(nameof(nv), nv, null);
            }
        }

        void valueChanged(OLAPDocumentMode ov, OLAPDocumentMode nv)
        {
            switch (nv)
            {
                case OLAPDocumentMode.SDI:
                    // The same pruning runs again after the assignment, so any slice that is not
                    // active at this point is dropped as well. After that the mode event and the
                    // property notification fire, while MDI only notifies.
                    OLAPSlices.Where(IsInactiveSliceAfterModeChange).ToArray().ForEach(RemoveSliceAfterModeChange);
                    OLAPDocumentsChangedInner(this, EventArgs.Empty);
                    OnOLAPDocumentModeChanged?.Invoke(this, EventArgs.Empty);
                    OnPropertyNameChanged(nameof(OLAPDocumentMode));
                    break;
                case OLAPDocumentMode.MDI:
                    OnOLAPDocumentModeChanged?.Invoke(this, EventArgs.Empty);
                    OnPropertyNameChanged(nameof(OLAPDocumentMode));
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(nv), nv, null);
            }
        }

        /// <summary>
        /// Event occurs after OLAPDocumentMode is changed.
        /// </summary>
        public event EventHandler OnOLAPDocumentModeChanged;

        /// <summary>
        /// Assigned directly only by InitDocumentPanel. Everywhere else the setter is used, because
        /// it also exchanges the slices' XML state.
        /// </summary>
        OLAPSlice activeOLAPSlice;
        /// <summary>
        /// Allows you to select the active OLAPSlice from the <see cref="OLAPSlices"/> collection. Saves the state of the previously active slice and restores the state of the selected one.
        /// </summary>
        [Browsable(false)]
        public OLAPSlice ActiveOLAPSlice
        {
            get => activeOLAPSlice;
            set
            {
                // Repeated or foreign values are ignored: a slice that is not in OLAPSlices can't
                // become active.
                if (activeOLAPSlice == value) { return; }
                if (!OLAPSlices.Contains(value)) { return; }
                // History updates stay open while the outgoing slice's state is captured, and a
                // single History.DoAction then records the step.
                History.Updater.BeginUpdate();
                var v = value;
                if (activeOLAPSlice != null)
                {
                    // Saves the control's current layout as XML into the outgoing slice, so that
                    // returning to it later restores the same view.
                    activeOLAPSlice.XMLString = SerializerwoSlices.XMLString;
                }
                // Shared filters are captured before the new slice's XML replaces the state and
                // are reapplied after it, so the filters carry over to the new slice.
                if (AllowSharedFilter)
                {
                    OnSharedOLAPSliceDataStoring(this, EventArgs.Empty);
                }
                History.DoAction();
                History.Updater.EndUpdate();
                if (v != null)
                {
                    // A slice with no stored XML loads nothing, so it starts from whatever state
                    // the control already has.
                    if (v.XMLString.IsFill())
                    {
                        SerializerwoSlices.XMLString = v.XMLString;
                    }
                }
                if (AllowSharedFilter)
                {
                    OnSharedOLAPSliceDataRestoring(this, EventArgs.Empty);
                }
                // EndChange runs before activeOLAPSlice is updated, so code reached from it still
                // reads the previous slice as ActiveOLAPSlice.
                EndChange(TGridEventType.geActiveSliceChanged);
                activeOLAPSlice = value;
                OnPropertyNameChanged(nameof(ActiveOLAPSlice));
            }
        }

        /// <summary>
        /// Snapshot taken by the default storing step and consumed by the default restoring step.
        /// It is null when nothing is pending.
        /// </summary>
        FilteredData data = null;
        /// <summary>
        /// Stores the shared filter data before another OLAPSlice is activated. If an event handler is assigned, it is called instead.
        /// </summary>
        protected virtual void OnSharedOLAPSliceDataStoring(object sender, EventArgs e)
        {
            // An assigned handler replaces the built-in snapshot entirely, and data is then left
            // untouched.
            if (SharedOLAPSliceDataStoring != null)
            {
                SharedOLAPSliceDataStoring(sender, e);
                return;
            }
            // On every switch a new FilteredData captures this control's filters, replacing any
            // earlier snapshot.
            data = new FilteredData();
            data.Init(this);
        }

        /// <summary>
        /// Restores the stored shared filter data after another OLAPSlice was activated. If an event handler is assigned, it is called instead.
        /// </summary>
        protected virtual void OnSharedOLAPSliceDataRestoring(object sender, EventArgs e)
        {
            if (SharedOLAPSliceDataRestoring != null)
            {
                SharedOLAPSliceDataRestoring(sender, e);
                return;
            }
            // The snapshot is loaded back once, then cleared and dropped, so a later restore
            // without a new store does nothing.
            if (data != null)
            {
                data.Load(this);
                data.Clear();
            }
            data = null;
        }

        /// <summary>
        /// Occurs before another OLAPSlice is activated, to store the shared data.
        /// </summary>
        public event EventHandler SharedOLAPSliceDataStoring;
        /// <summary>
        /// Occurs when a new OLAPSlice document was activated and the data is restored.
        /// </summary>
        public event EventHandler SharedOLAPSliceDataRestoring;

        /// <summary>
        /// Creates a new OLAPSlice with a unique display name.
        /// </summary>
        public OLAPSlice CreateOLAPSlice() => CreateOLAPSlice(null);

        /// <summary>
        /// Creates a new OLAPSlice.
        /// </summary>
        /// <param name="aOLAPSliceName">Display name of the slice. If empty, a unique name is generated.</param>
        protected virtual OLAPSlice CreateOLAPSlice(string aOLAPSliceName)
        {
            // The slice is only built and named here; it is not added to OLAPSlices.
            var s = new OLAPSlice();
            if (aOLAPSliceName.IsNullOrEmpty())
            {
                // Picks the first free name: the base resource string, then the format string
                // filled with 1, 2, 3 and so on. Example: if the base name and the name for 1 are
                // taken, the loop tries 1, then 2, and keeps the name for 2, because n++ passes
                // the value before incrementing it.
                int n = 1;
                var sName = RadarUtils.GetResStr(@"rsOLAPSlice");
                // allNames is a deferred query, so each Contains call reads OLAPSlices again; the
                // collection doesn't change during the loop.
                var allNames = OLAPSlices.Select(x => x.DisplayName);
                while (allNames.Contains(sName))
                {
                    sName = string.Format(RadarUtils.GetResStr(@"rsOLAPSliceFormat"), n++);
                }
                s.DisplayName = sName;
            }
            else
            {
                s.DisplayName = aOLAPSliceName;
            }
            return s;
        }

        void AfterOLAPDocumentsChanged()
        {
        }

        void InitDocumentPanel()
        {
            // Seeds one slice the first time the dock panel is built. The slice goes straight into
            // the collection and the field, bypassing AddOLAPSlice (which throws in SDI mode) and
            // the ActiveOLAPSlice setter, so no XML is exchanged.
            if (oLAPDocuments.Count == 0)
            {
                oLAPDocuments.Add(CreateOLAPSlice());
                activeOLAPSlice = oLAPDocuments.FirstOrDefault();
            }
            // The status-bar menu is filled from StatFunctions each time it opens, in
            // OnStatusContextMenuOpening.
            statusContextMenu = new ContextMenuStrip();
            statusContextMenu.Opening += new CancelEventHandler(OnStatusContextMenuOpening);
            ((OLAPDockPanel as TOLAPDockAnalysis).DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.Document] as RadarDockWindow).StatusPanel.ContextMenuStrip = statusContextMenu;
        }

        void OnDockContentClose(object a, DockContentEventArgs b)
        {
            // While the dock layout is being loaded, closing a document does not remove its slice.
            if (OLAPDockPanel.IsLoadDockFromProcessed) return;
            TDockPivotSliceDummy d = b.Content as TDockPivotSliceDummy;
            // Only slice documents are handled, and the last slice is never removed.
            // RemoveOLAPSlice also moves the active slice elsewhere if the closed one was active.
            if (d != null && oLAPDocuments.Count > 1)
            {
                RemoveOLAPSlice(d.DataContext);
            }
        }

        void OnDockContentRemoved(object a, DockContentEventArgs b)
        {
        }

        /// <summary>
        /// Held open around code that activates dock documents or changes oLAPDocuments itself.
        /// OnActiveDocumentChanged reads its IsBusy and then doesn't push the dock's choice back
        /// into ActiveOLAPSlice. Created on first use.
        /// </summary>
        Updater suspendActiveToDockUpdater;
        internal Updater suspendActiveToDock => suspendActiveToDockUpdater ?? (suspendActiveToDockUpdater = new Updater());

        void OnActiveDocumentChanged(object a, EventArgs b)
        {
            // In dash MDI the dock panel is detached from the slice collection, so document
            // changes are ignored.
            if (IsDashMDI) return;
            // The wait cursor and the suspended layout cover both the reparenting and the slice
            // switch, and both are undone at the end of the method.
            BeginCursorChange(Cursors.WaitCursor);
            SuspendLayout();
            var t = OLAPDockPanel as TOLAPDockAnalysis;
            // The single SliceAnalysis control is moved into whichever document is active: a slice
            // dummy takes it as Content, and a TDockPivotGrid has its controls replaced by it.
            if (t.ActiveDocument != null)
            {
                var d = t.ActiveDocument.DockHandler;
                var x = d.Content as TDockPivotSliceDummy;
                if (x != null)
                {
                    x.Content = SliceAnalysis;
                }
                var s = d.Content as TDockPivotGrid;
                if (s != null)
                {
                    s.Controls.Clear();
                    s.Controls.Add(SliceAnalysis);
                }
            }
            // Maps the active document to a slice. A slice dummy carries its slice in DataContext;
            // any other document's position in Documents is used as the index into oLAPDocuments,
            // which requires both lists to be in the same order.
            if (t.ActiveDocument != null && !suspendActiveToDock.IsBusy)
            {
                int index = t.Documents.ToList().IndexOf(t.ActiveDocument);
                TDockPivotSliceDummy q = t.ActiveDocument as TDockPivotSliceDummy;
                if (q != null)
                {
                    ActiveOLAPSlice = q.DataContext;
                }
                else
                {
                    ActiveOLAPSlice = oLAPDocuments[index];
                }
            }
            ResumeLayout();
            EndCursorChange();
        }

        /// <summary>
        /// Add OLAP Slice and Restore Copoy Active Slice State to its. Always Call Add Slie.
        /// </summary>
        /// <param name="d">Some Slice Instance.</param>
        /// <param name="copyactivestate">Copy Active State Slice to Some Instance Slice.</param>
        internal void AddOLAPDocumentExtended(OLAPSlice d, bool copyactivestate)
        {
            // Slices can be added only in MDI mode with dash MDI off; otherwise an
            // ArgumentException is thrown before anything changes.
            if (OLAPDocumentMode == OLAPDocumentMode.SDI || IsDashMDI) throw
                    new ArgumentException("Unable add Slice in OLAPDocumentMode.SDI mode!");
            // Both updaters stay open until the end: the dock's reaction to the collection change
            // won't set ActiveOLAPSlice, and history is recorded once by fHistory.DoAction.
            suspendActiveToDock.BeginUpdate();
            History.Updater.BeginUpdate();

            // The active slice's current state, kept so it can be put back after a fresh default
            // state has been generated.
            string xml = SerializerwoSlices.XMLString;

            oLAPDocuments.Add(d);

            // A slice that already has XML keeps it. Otherwise it gets either a default state or a
            // copy of the current one.
            if ((d.XMLString.IsNullOrEmpty()))
            {
                if (copyactivestate == false)
                {

                    // Switching Cube.Active off and on inside BeginUpdate/EndUpdate rebuilds the
                    // control's state from the cube, and that fresh state is serialized into the
                    // new slice.
                    BeginUpdate();
                    Cube.Active = false;
                    Cube.Active = true;
                    EndUpdate();

                    d.XMLString = SerializerwoSlices.XMLString;
                    // Puts the active slice's state back before ActiveOLAPSlice = d runs. That
                    // setter saves the serializer's XML into the outgoing slice, so without this
                    // step the outgoing slice would be saved with the default state.
                    SerializerwoSlices.XMLString = xml;
                }
                else
                {
                    // Copy mode: the new slice starts as an exact copy of the active slice's
                    // state.
                    d.XMLString = xml;
                }
            }
            // Activates the new slice through the setter, which saves the outgoing slice and loads
            // d's XML.
            ActiveOLAPSlice = d;
            OLAPDocumentsChangedInner(this, EventArgs.Empty);
            fHistory.DoAction();
            History.Updater.EndUpdate();
            suspendActiveToDock.EndUpdate();
        }

        internal void AddOLAPSliceRestored(OLAPSlice d) => AddOLAPSliceRestored(d, 0);

        internal void ForceUpdateActiveOLAPSlice()
        {
            // Brings the dock panel in line with ActiveOLAPSlice when the active document shows a
            // different slice. Each check returns quietly: no analysis dock, no slice document
            // active, no slice on it, or the two already agree.
            var d = OLAPDockPanel as TOLAPDockAnalysis;
            if (d == null) return;
            var i = (d.ActiveDocument as TDockPivotSliceDummy);
            if (i == null) return;
            var s = i.DataContext;
            if (s == null) return;
            if (s == ActiveOLAPSlice) return;

            // Finds the document bound to ActiveOLAPSlice. Activating it under suspendActiveToDock
            // keeps OnActiveDocumentChanged from setting ActiveOLAPSlice again.
            var u = d.Documents.OfType<TDockPivotSliceDummy>().FirstOrDefault(IsActiveSliceDocument);
            if (u == null) return;
            suspendActiveToDock.BeginUpdate();
            u.Activate();
            suspendActiveToDock.EndUpdate();
        }

        /// <summary>
        /// Add restored OLAP Slice. Saves ot last state. Always Call Add Slie.
        /// </summary>
        /// <param name="d">Restored Instance Slice With State.</param>
        /// <param name="index">Position of the slice in the collection.</param>
        internal void AddOLAPSliceRestored(OLAPSlice d, int index)
        {
            // Inserts a slice that already carries its XML at the given position, without
            // activating it or recording history. If the dock activates the new document,
            // OnActiveDocumentChanged won't switch ActiveOLAPSlice.
            suspendActiveToDock.BeginUpdate();
            oLAPDocuments.Insert(index, d);
            OLAPDocumentsChangedInner(this, EventArgs.Empty);
            suspendActiveToDock.EndUpdate();
        }

        /// <summary>
        /// Ada New OLAP Slice with Default State. Always Call Add Slie.
        /// </summary>
        public OLAPSlice AddOLAPSlice() => AddOLAPSlice(null);
        /// <summary>
        /// Add New OLAP Slice with Copy Curret State. Always Call Add Slie.
        /// </summary>
        public OLAPSlice AddOLAPSliceCopy() => AddOLAPSliceCopy(null);
        /// <summary>
        /// Add New OLAP Slice with Default State and the given display name.
        /// </summary>
        public OLAPSlice AddOLAPSlice(string aOLAPSliceName)
        {
            // CreateOLAPSlice picks a unique name when aOLAPSliceName is null or empty.
            // AddOLAPDocumentExtended then adds the slice with a default state and makes it
            // active, and it throws in SDI mode or in dash MDI.
            var s = CreateOLAPSlice(aOLAPSliceName);
            AddOLAPDocumentExtended(s, false);
            return s;
        }
        /// <summary>
        /// Add New OLAP Slice with Copy Curret State and the given display name.
        /// </summary>
        public OLAPSlice AddOLAPSliceCopy(string aOLAPSliceName)
        {
            // Same as AddOLAPSlice, except that the new slice copies the active slice's state.
            var s = CreateOLAPSlice(aOLAPSliceName);
            AddOLAPDocumentExtended(s, true);
            return s;
        }

        /// <summary>
        /// Remove OLAP Slice from Slices collection.
        /// </summary>
        /// <param name="AOlapSlice">Alredy Added Instance Slice.</param>
        public void RemoveOLAPSlice(OLAPSlice AOlapSlice)
        {
            if (OLAPDocumentMode == OLAPDocumentMode.SDI || IsDashMDI)
                throw new ArgumentException("Unable remove Slice in SDI mode!");
            // The last slice is never removed, and a slice that is not in the collection is
            // ignored; both cases return without an error.
            if (oLAPDocuments.Count == 1) return;
            if (!oLAPDocuments.Contains(AOlapSlice)) { return; }
            History.Updater.BeginUpdate();
            // The active slice is replaced before removal, by the next slice if there is one, else
            // by the previous one. Example: with slices A, B and C, removing B activates C and
            // removing C activates B. The count check above keeps index - 1 from going below zero.
            if (ActiveOLAPSlice == AOlapSlice)
            {
                int index = oLAPDocuments.IndexOf(AOlapSlice);
                if (index < oLAPDocuments.Count - 1)
                {
                    ActiveOLAPSlice = oLAPDocuments[index + 1];
                }
                else
                {
                    ActiveOLAPSlice = oLAPDocuments[index - 1];
                }
            }
            oLAPDocuments.Remove(AOlapSlice);
            OLAPDocumentsChangedInner(this, EventArgs.Empty);
            fHistory.DoAction();
            History.Updater.EndUpdate();
        }

        internal event EventHandler OnOLAPDocumentsChanged;
        /// <summary>
        /// Occurs when a OLAPSlice document was created, added to or removed from a TOLAPDockAnalysis control.
        /// </summary>
        protected virtual void OLAPDocumentsChanged(object sender, EventArgs e) => OnOLAPDocumentsChanged?.Invoke(sender, e);
        /// <summary>
        /// Runs the overridable notification first and the follow-up step after it.
        /// AddOLAPDocumentExtended, AddOLAPSliceRestored, RemoveOLAPSlice and the SDI mode switch
        /// call this after changing oLAPDocuments.
        /// </summary>
        internal void OLAPDocumentsChangedInner(object sender, EventArgs e)
        {
            this.OLAPDocumentsChanged(sender, e);
            AfterOLAPDocumentsChanged();
        }

        /// <summary>
        /// Drops every slice except the active one without raising OnOLAPDocumentsChanged. The
        /// ToList snapshot lets the removals run after the filtering is done.
        /// </summary>
        internal void OLAPDocumentsRemoveAllUnActive()
        {
            oLAPDocuments.Where(IsInactiveSlice).ToList().ForEach(RemoveInactiveSlice);
        }

        /// <summary>
        /// If <b>True</b> , MDI-like layout on default i.e. user can work with the same instance of control vie, but with "documents" like a <b>Visual Studio</b> layout
        /// </summary>
        public override bool IsDashMDI
        {
            get => base.IsDashMDI;
            set
            {
                // An unchanged value does no work.
                if (IsDashMDI == value) return;
                TOLAPDockAnalysis d = OLAPDockPanel as TOLAPDockAnalysis;
                if (value)
                {
                    // Turning dash MDI on keeps only the active slice (in MDI mode), unbinds the
                    // dock panel from the slice collection and from its three event handlers, and
                    // forces SDI mode.
                    if (this.OLAPDocumentMode == OLAPDocumentMode.MDI)
                    {
                        OLAPDocumentsRemoveAllUnActive();
                    }
                    d.DocumentSource = null;
                    d.ActiveDocumentChanged -= new EventHandler(OnActiveDocumentChanged);
                    d.ContentRemoved -= new EventHandler<DockContentEventArgs>(OnDockContentRemoved);
                    d.ContentClose -= new EventHandler<DockContentEventArgs>(OnDockContentClose);
                    // This runs while base.IsDashMDI still holds the old value; the SDI pruning
                    // then keeps just the active slice.
                    OLAPDocumentMode = OLAPDocumentMode.SDI;
                }
                else
                {
                    // Turning dash MDI off binds the dock panel to oLAPDocuments and subscribes
                    // the handlers. Each handler is removed before it is added, so repeated calls
                    // don't subscribe it twice, because delegates built from the same instance
                    // method compare equal.
                    d.DocumentSource = oLAPDocuments;
                    d.ActiveDocumentChanged -= new EventHandler(OnActiveDocumentChanged);
                    d.ActiveDocumentChanged += new EventHandler(OnActiveDocumentChanged);
                    d.DocumentSource = oLAPDocuments;
                    d.ContentRemoved -= new EventHandler<DockContentEventArgs>(OnDockContentRemoved);
                    d.ContentRemoved += new EventHandler<DockContentEventArgs>(OnDockContentRemoved);
                    d.ContentClose -= new EventHandler<DockContentEventArgs>(OnDockContentClose);
                    d.ContentClose += new EventHandler<DockContentEventArgs>(OnDockContentClose);
                    if (oLAPDocuments.Count == 0)
                    {
                        AddOLAPSlice();
                    }
                }
                // The base value changes only after the panel has been rewired.
                base.IsDashMDI = value;
                // Without dash MDI, the toolstrip goes into the document window's tool panel.
                if (!value)
                {
                    (d.DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.Document] as RadarDockWindow).ToolPanel.Controls.Add(OLAPToolStrip);
                }
            }
        }

        #region SharedOLAPOptionalData

        bool allowSharedFilter;
        /// <summary>
        /// If <b>True</b> , support dynamic filter interection between OLAPSlices.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowSharedFilter
        {
            get => allowSharedFilter;
            set
            {
                // Notifies on every assignment, even when the value doesn't change.
                allowSharedFilter = value;
                OnPropertyNameChanged(nameof(AllowSharedFilter));
            }
        }

        /// <summary>
        /// Reset all filters
        /// </summary>
        internal void ResetHierarchyFilters()
        {
            // ToArray takes a snapshot of each axis before its filters are reset, so a reset that
            // changes the axis doesn't disturb the loop. The color back and fore axes are reset
            // only when they hold a hierarchy; after that the filtered hierarchy and level lists
            // are cleared.
            foreach (var h in FLayout.fColumnAxis.ToArray()) { h.ResetFilter(); }
            foreach (var h in FLayout.fRowAxis.ToArray()) { h.ResetFilter(); }
            foreach (var h in FLayout.fPageAxis.ToArray()) { h.ResetFilter(); }
            foreach (var h in FLayout.fDetailsAxis.ToArray()) { h.ResetFilter(); }
            if (FLayout.ColorBackAxisItem is THierarchy)
                ((THierarchy)FLayout.ColorBackAxisItem).ResetFilter();
            if (FLayout.ColorForeAxisItem is THierarchy)
                ((THierarchy)FLayout.ColorForeAxisItem).ResetFilter();
            FilteredHierarchiesClear();
            FilteredLevelsClear();
        }

        /// <summary>
        /// Reset all measures filters
        /// </summary>
        internal void ResetMeasuresFilters()
        {
            // Clears each measure's filter field directly, on a snapshot of Measures; no change
            // event is raised here.
            foreach (var m in Measures.ToArray())
            {
                m.fFilter = null;
            }
        }

        #endregion  // #region SharedOLAPOptionalData

        void IOLAPChart.ChangePlotViewFor_Addition(TChartView aSeriesType)
        {
            base.ChangePlotViewFor_Addition(aSeriesType);
        }

        TOLAPGridSettingsChart IOLAPChart.OLAPGridSettingsGeneral => (TOLAPGridSettingsChart)this.OLAPGridSettingsGeneral;

        #region Toolbox

        /// <summary>
        /// Adds two toggle entries after the base panel entries. Each click flips ShowModificator
        /// or ShowModificatorsSettings.
        /// </summary>
        internal override void FillToolBoxSinglePanel(ToolStripSplitButton AMenu)
        {
            base.FillToolBoxSinglePanel(AMenu);

            AddDockElement(AMenu, ToolboxButtons.PanelModificator, TCommonGC.GetStringCG("mdModificators"),
                ToggleModificator);
            AddDockElement(AMenu, ToolboxButtons.PanelModificatorSettings, TCommonGC.GetStringCG(@"mdModificatorsSettings"),
                ToggleModificatorsSettings);
        }

        internal override void FillToolBoxSinglePanelPalette(ToolStripSplitButton AMenu)
        {
            base.FillToolBoxSinglePanelPalette(AMenu);
            // Without chart commands, the menu stays as the base built it. Otherwise its items are
            // replaced by one menu item per palette command, and the split button itself takes the
            // group's CallCommand.
            if (CommandSet.Properties.Count == 0) return;
            AMenu.DropDownItems.Clear();
            TChartCommandCollection paletteCommands =
                CommandSet.Properties[TChartCommandGroup.Palettes];
            paletteCommands.CallCommand.AssignTo(AMenu, false);
            // Layout is suspended while the items are added and resumed once at the end.
            AMenu.DropDown.SuspendLayout();
            foreach (TChartCommand item in paletteCommands)
            {
                ToolStripMenuItem m = InstanceFabrica.GetToolStripMenuItem();
                item.AssignTo(m, false);
                AMenu.DropDownItems.Add(m);
            }
            AMenu.DropDown.ResumeLayout();
        }
        internal override void OnShowToolboxButton(ToolStripItem item, ToolboxButtons itemType)
        {
            // Grid view only syncs the two panel toggles' checkmarks. Chart view also enables the
            // zoom buttons from the chart's zoom command group, and enables PanelsAllAreas when
            // some dock content sits in no pane.
            switch (CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    switch (itemType)
                    {
                        case ToolboxButtons.PanelModificator:
                            ((ToolStripMenuItem)item).Checked = ShowModificator;
                            break;
                        case ToolboxButtons.PanelModificatorSettings:
                            ((ToolStripMenuItem)item).Checked = ShowModificatorsSettings;
                            break;
                    }

                    base.OnShowToolboxButton(item, itemType);
                    break;

                case TCellsetMode.cmChart:
                    // l stays null when the chart has no commands, which leaves all three zoom
                    // buttons disabled.
                    TChartCommandCollection l = null;
                    if (ChartsInternalGrid.Manager.CommandSet.Properties.Count != 0)
                    {
                        l = this.ManagerChart.CommandSet.Properties[TChartCommandGroup.Zoom];
                    }
                    switch (itemType)
                    {
                        // The zoom group is read by position (0 reset, 1 zoom in, 2 zoom out), the
                        // same positions that CallToolBoxResetZoom, CallToolBoxZoomIn and
                        // CallToolBoxZoomOut execute.
                        case ToolboxButtons.ZoomReset:
                            item.Enabled = (!ReferenceEquals(l, null)) && l[0].Enabled;
                            break;
                        case ToolboxButtons.ZoomIn:
                            item.Enabled = (!ReferenceEquals(l, null)) && l[1].Enabled;
                            break;
                        case ToolboxButtons.ZoomOut:
                            item.Enabled = (!ReferenceEquals(l, null)) && l[2].Enabled;
                            break;
                        // Starts disabled and is enabled at the first dock content whose Pane is
                        // null, meaning a content not shown in any pane.
                        case ToolboxButtons.PanelsAllAreas:
                            item.Enabled = false;
                            foreach (IDockContent item1 in OLAPDockPanel.Contents)
                            {
                                if (((DockContent)item1).Pane == null)
                                {
                                    item.Enabled = true;
                                    break;
                                }
                            }
                            break;
                        case ToolboxButtons.PanelModificator:
                            ((ToolStripMenuItem)item).Checked = ShowModificator;
                            break;
                        case ToolboxButtons.PanelModificatorSettings:
                            ((ToolStripMenuItem)item).Checked = ShowModificatorsSettings;
                            break;

                    }
                    base.OnShowToolboxButton(item, itemType);
                    break;

                default: throw new ArgumentOutOfRangeException();
            }
        }
        internal override void CallToolBoxCopy()
        {
            // Copies from the grid or from the chart, according to AnalysisType.
            switch (AnalysisType)
            {
                case AnalysisType.Grid: _SliceGrid.CopyDataToClipBoard();
                    break;
                case AnalysisType.Chart: ChartsInternalGrid.CopyDataToClipBoard();
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        internal override void CallToolBoxZoom()
        {
        }

        internal override void CallToolBoxResetZoom()
        {
            CommandSet.Properties[TChartCommandGroup.Zoom][0].Execute();
        }
        internal override void CallToolBoxZoomIn()
        {
            CommandSet.Properties[TChartCommandGroup.Zoom][1].Execute();
        }
        internal override void CallToolBoxZoomOut()
        {
            CommandSet.Properties[TChartCommandGroup.Zoom][2].Execute();
        }

        #endregion Toolbox

        #region Properties for designer
        internal TOLAPDockAnalysis DockPanelAnalysis => (TOLAPDockAnalysis)OLAPDockPanel;
        /// <summary>
        /// If <b>True</b> , show analysis modificator panel.
        /// Only IsDashMDI visible.
        /// </summary>
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowModificator
        {
            get
            {
                // Outside dock grid mode the panel doesn't exist, so this reads false.
                if (!IsDockGridMode) return false;
                return DockPanelAnalysis.ShowModificators;
            }
            set
            {
                if (ShowModificator == value) return;
                DockPanelAnalysis.ShowModificators = value;
                // Hiding the panel resets _DockState to None.
                if (!value) _DockState = TDockState.None;
            }
        }

        /// <summary>
        /// If <b>True</b> , show analysis modificator settings panel.
        /// Only IsDashMDI visible.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool ShowModificatorsSettings
        {
            get
            {
                if (!IsDockGridMode) return false;
                return DockPanelAnalysis.ShowModificatorsSettings;
            }
            set
            {
                if (ShowModificatorsSettings == value) return;
                DockPanelAnalysis.ShowModificatorsSettings = value;
                if (!value) _DockState = TDockState.None;
            }
        }
        #endregion


        internal double GetFontSizeFunc(double fs, ICell OLAPCell)
        {
            // Scales a cell's font size by the cell's value on the size axis when that axis holds
            // a measure; a cell that is not a data cell, or has no data, keeps fs. The factor is
            // 0.5 + 0.5·v, so v = 0 halves the size and v = 1 keeps it. Example: fs = 10 with v =
            // 0.5 gives 7.5.
            VM_OLAPAxisLayout AxisLayout = this.VM_AxisLayout;
            if (AxisLayout.SizeAxisItem != null && AxisLayout.SizeAxisItem.IsMeasure)
            {
                if (OLAPCell is IDataCell IC)
                {
                    if (IC.Data == null) return fs;
                    double v = VM_OLAPAxisLayout.GetSizeForValue(IC, this);
                    fs *= 0.5 + 0.5 * v;
                }
            }
            return fs;
        }

        AnalysisType analysisType;
        /// <summary>
        /// Gets or sets the view mode of the OLAP control: "Chart" or "Grid".
        /// </summary>
        [DefaultValue(AnalysisType.Grid)]
        public AnalysisType AnalysisType
        {
            get => analysisType;
            set
            {
                if (analysisType == value)
                    return;
                // The view can't be switched in query-result mode, and the field is left as it
                // was.
                if (Mode == OLAPGridMode.gmQueryResult) { return; }

                analysisType = value;
                // Grid maps to cmGrid and anything else to cmChart; CellsetMode_Set does the
                // actual switch.
                if (value == AnalysisType.Grid)
                {
                    CellsetMode_Set(TCellsetMode.cmGrid);
                }
                else
                {
                    CellsetMode_Set(TCellsetMode.cmChart);
                }
                // Auto status-panel visibility depends on the view, so it is recomputed here.
                UpdateStatusPanelVisibility();
            }
        }

        VM_OLAPAxisLayout vmAxisLayout;

        /// <summary>
        /// Object of ViewModel. Represents axes layout and color analyzing.
        /// </summary>
        [Browsable(false)]
        public VM_OLAPAxisLayout VM_AxisLayout
        {
            get
            {
                // The layout and its view model are created on first read if they don't exist yet.
                if (vmAxisLayout == null)
                    CreateAxisLayout();
                return vmAxisLayout;
            }
        }

        internal TOLAPGridSettingsAnalysis OLAPGridSettings
        {
            get => base.OLAPGridSettings as TOLAPGridSettingsAnalysis;
            set
            {
                if (OLAPGridSettings == value) return;
                base.OLAPGridSettings = value;
                // Assigning different settings hooks the conditional-format event again and
                // refills the colorer.
                InitConditionalFormat();
            }
        }

        internal IOLAPGridSettings IOLAPGridSettings => OLAPGridSettings;
        TAxesLayout IOLAPChart.AxesLayout => FLayout;

        TMeasures IOLAPChart.Measures => Measures;
        BrushManager IOLAPChart.BrushManager => this.VM_AxisLayout.BrushManager;

        internal IEnumerable<AnalysisType> AvaliableAnalysisTypes
        {
            get
            {
                // Chart is always offered, and Grid only while the analysis layout has no X axis.
                yield return AnalysisType.Chart;
                if (AnalysisAxesLayout.XAxis == null) yield return AnalysisType.Grid;
            }
        }

        TCellsetMode cellsetMode;

        internal override TCellsetMode CellsetMode => cellsetMode;

        internal void CellsetMode_Set(TCellsetMode arg)
        {
            // The switch runs in order: clearing of the chart settings pool is suspended,
            // AnalysisTypeChanging lets handlers choose the method in args, the mode changes,
            // EndChange(geAnalysisTypeChanged) rebuilds the cell set when active, clearing
            // resumes, and finally the layout is rearranged according to args.AnalysisTypeMethod.
            if (CellsetMode == arg) return;
            TChartSettingsPool settingsPool = _SliceChart.SettingsPool;
            settingsPool.SuspendClear = true;
            var args = new AnalysisTypeChangingHandlerArgs();
            OnAnalysisTypeChanging(this, args);
            cellsetMode = arg;
            EndAnalysisTypeChange();
            settingsPool.SuspendClear = false;
            switch (arg)
            {

                case TCellsetMode.cmGrid:
                    SetGridLayout(args);
                    break;
                case TCellsetMode.cmChart:
                    SetChartLayout(args);
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(arg));
            }
            // The export types depend on the view, so the cache is dropped and rebuilt on the next
            // read. AnalysisTypeChanged fires last.
            allowedConvertTypes = null;
            OnPropertyNameChanged(nameof(AllowedConvertType));
            OnAnalysisTypeChanged(this, new AnalysisTypeChangedHandlerArgs());
        }

        public event AnalysisTypeChangingHandler AnalysisTypeChanging;

        public event AnalysisTypeChangedHandler AnalysisTypeChanged;

        protected virtual void OnAnalysisTypeChanging(object sender, AnalysisTypeChangingHandlerArgs e)
        {
            AnalysisTypeChanging?.Invoke(this, e);
        }

        protected virtual void OnAnalysisTypeChanged(object sender, AnalysisTypeChangedHandlerArgs e)
        {
            AnalysisTypeChanged?.Invoke(this, e);
        }
        void SetChartLayout(AnalysisTypeChangingHandlerArgs a)
        {
            // Default refreshes the cell set when the control is active, then moves every visible
            // measure to the row area, all inside one BeginUpdate/EndUpdate. Custom leaves the
            // layout to the AnalysisTypeChanging handler.
            var method = a.AnalysisTypeMethod;
            switch (method)
            {
                case AnalysisTypeMethod.Default:
                    BeginUpdate();
                    if (Active) { UpdateCellSet(); }
                    foreach (var m in Measures.VisibleMeasures)
                    {
                        Pivoting(Measures.Find(m.UniqueName), TLayoutArea.laRow);
                    }
                    EndUpdate();

                    break;
                case AnalysisTypeMethod.Custom:
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }
        void SetGridLayout(AnalysisTypeChangingHandlerArgs a)
        {
            // Default refreshes the cell set, pulls every measure off the chart's Y-axis groups
            // and out of the row area, makes it visible, and then fixes hierarchy levels. Custom
            // changes nothing.
            var method = a.AnalysisTypeMethod;
            switch (method)
            {
                case AnalysisTypeMethod.Default:
                    BeginUpdate();
                    UpdateCellSet();
                    // Both loops run on ToArray copies, because PivotingOut changes the groups
                    // they walk.
                    foreach (var item in AxesLayout.fYAxisMeasures.ToArray())
                    {
                        foreach (var m in item.ToArray())
                        {
                            PivotingOut(m, TLayoutArea.laRow);
                            m.Visible = true;
                        }
                    }
                    foreach (var h in Dimensions.SelectMany(x => x.Hierarchies).Where(x => x.Levels != null))
                    {
                        // In each hierarchy, every level before its last visible level is made
                        // visible. Example: levels hidden, hidden, visible, hidden give i = 2, so
                        // levels 0 and 1 are shown. With no visible level, FindLastIndex gives -1
                        // and nothing changes.
                        for (int i = h.Levels.FindLastIndex(x => x.Visible), j = 0; j < i; j++)
                        {
                            // Each level change is made while cellsetMode reads cmChart, and the
                            // field is set back to cmGrid right after, so whatever reacts to the
                            // Visible change sees chart mode.
                            cellsetMode = TCellsetMode.cmChart;
                            h.Levels[j].Visible = true;
                            cellsetMode = TCellsetMode.cmGrid;
                        }
                    }
                    EndUpdate();
                    break;
                case AnalysisTypeMethod.Custom:
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        void EndAnalysisTypeChange()
        {
            EndChange(TGridEventType.geAnalysisTypeChanged);
        }

        internal virtual void CreateAxisLayout()
        {
            // Creates FLayout and its view model only when they are missing; the view model is
            // built over FLayout as an AnalysisAxesLayout.
            if (FLayout == null)
            {
                FLayout = new AnalysisAxesLayout(this);
            }
            if (vmAxisLayout == null)
            {
                vmAxisLayout = new VM_OLAPAxisLayout(this.FLayout as AnalysisAxesLayout, this);
            }
        }

        /// <summary>
        /// ClosedXML's calculation engine, used here for its named functions that summarise the
        /// selected cells.
        /// </summary>
        internal ClosedXML.Excel.CalcEngine.CalcEngine _CalcEngine = new CalcEngine();
        /// <summary>
        /// Whitelist for both selection-function setters: names outside it are dropped.
        /// </summary>
        internal readonly IEnumerable<string> _IsAvaliableFunction = new string[] { "SUM", "AVERAGE", "AVERAGEA", "COUNT", "COUNTA", "COUNTBLANK", "MAX", "MAXA", "MIN", "MINA", "STDEV", "STDEVA", "STDEVP", "STDEVPA", "VAR", "VARA", "VARP", "VARPA", };
        /// <summary>
        /// Functions offered in the status-bar menu; through IsEnabledFunction this list also
        /// filters StatFunctions.
        /// </summary>
        internal List<string> _SelectionAnalysisFunction = new List<string>(new string[] { "SUM", "AVERAGE", "COUNT", "COUNTA", "COUNTBLANK", "MAX", "MIN", "STDEV", "STDEVP", "VAR", "VARP" });
        /// <summary>
        /// Functions currently shown in the status bar, in this order; the menu adds and removes
        /// names here.
        /// </summary>
        internal List<string> _SelectionAnalysisFunctionIsChecked = new List<string>(new string[] { "AVERAGE", "SUM", "COUNT" });
        /// <summary>
        /// Results of these functions are printed as they are, and all others with two decimals.
        /// </summary>
        internal List<string> _IsIntFunction = new List<string>(new string[] { "COUNT", "COUNTA", "COUNTBLANK" });

        internal object GetFunctionResult(string AFunctionName, List<Expression> args)
        {
            // Calls the engine's function of that name, with the cells' values wrapped as
            // expressions.
            return _CalcEngine.Functions[AFunctionName].Function(args);
        }

        List<StatFunction> statFunctions;
        internal IEnumerable<IDescriptionable> StatFunctions
        {
            get
            {
                // Cached list of engine functions that take one to any number of arguments
                // (ParmMin 1, ParmMax int.MaxValue) and are in _SelectionAnalysisFunction. The
                // setters clear the cache, and each read returns a copy.
                if (statFunctions == null)
                    statFunctions = _CalcEngine.Functions.Where(x => x.Value.ParmMin == 1 && x.Value.ParmMax == int.MaxValue)
                        .Where(IsEnabledFunctionEntry).Select(x => new StatFunction(x)).ToList();
                return statFunctions.ToArray();
            }
        }

        [Category("Appearance")]
        [DisplayName("Selection Functions")]
        public string[] SelectionAnalysisFunctions
        {
            get => _SelectionAnalysisFunction.ToArray();
            set
            {
                // null is ignored. Other input is filtered to the whitelist and de-duplicated; for
                // example SUM, FOO, SUM becomes SUM.
                if (value == null) return;
                _SelectionAnalysisFunction = new List<string>(value.Where(IsAvailableFunction).Distinct());
                statFunctions = null;
            }

        }
        [Category("Appearance")]
        [DisplayName("Selection Functions Checked")]
        public string[] SelectionAnalysisFunctionsChecked
        {
            get => _SelectionAnalysisFunctionIsChecked.ToArray();
            set
            {
                // The checked list gets the same filtering against the same whitelist, and the
                // cache is reset too.
                if (value == null) return;
                _SelectionAnalysisFunctionIsChecked = new List<string>(value.Where(IsAvailableCheckedFunction).Distinct());
                statFunctions = null;
            }
        }

        internal bool IsEnabledFunction(string arg) => _SelectionAnalysisFunction.Contains(arg);
        internal override void SetSelectedICells(IEnumerable<IDataCell> cells)
        {
            base.SetSelectedICells(cells);
            // Base handling runs first. The status bar is then cleared in chart view or when
            // SelectionInfo is None.
            if (AnalysisType == AnalysisType.Chart || SelectionInfo == SelectionInfo.None)
            {
                StatusBarText = null;
                return;
            }
            if (cells == null) return;
            // Each selected cell's Data becomes an Expression argument. An empty selection returns
            // and leaves the previous text.
            var exs = cells.Select(x => new Expression(x.Data)).ToList();
            if (exs.Count == 0) return;
            var results = new List<string>();
            // Each checked function is computed over all the cells but shown only if it is in
            // StatFunctions. The parts are joined with two spaces, so three shown functions give
            // three "name: value" parts.
            foreach (var f in _SelectionAnalysisFunctionIsChecked)
            {
                var fm = GetFunctionResult(f, exs);
                var F = StatFunctions.FirstOrDefault(x => x.UniqueName == f);
                if (F != null)
                    results.Add($"{F.DisplayName}: {GetFormattedAnalysisResult(F.UniqueName, fm)}");
            }
            StatusBarText = string.Join("  ", results.ToArray());
        }

        ContextMenuStrip statusContextMenu;

        void OnStatusContextMenuOpening(object sender, CancelEventArgs e)
        {
            // The menu is rebuilt on each opening so the checkmarks match the current checked
            // list. A GetPopupMenu handler can then change it, with -1, -1 passed as the position.
            statusContextMenu.Items.Clear();
            FillStatFunctionItems(statusContextMenu);
            if (PresentGetPopupMenu)
            {
                TEventPopupMenuArgs args = new TEventPopupMenuArgs(this, statusContextMenu, -1, -1);
                GetPopupMenu(args);

            }
        }

        void FillStatFunctionItems(ContextMenuStrip cm)
        {
            foreach (var f in StatFunctions)
            {
                if (_CalcEngine.Functions[f.UniqueName] == null) continue;
                var mi = InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr(@"rsCreateCalcMeasure"), false);
                // Clicking flips the checkmark first, so the handler reads the new state, adds or
                // removes the name, and then recomputes the status text.
                mi.CheckOnClick = true;
                mi.Checked = _SelectionAnalysisFunctionIsChecked.Contains(f.UniqueName);
                mi.Text = f.DisplayName;
                mi.ToolTipText = f.Description;
                // The lambda captures this iteration's mi and f, so each item updates its own
                // function.
                mi.Click += ((a, b) =>
                {
                    if (mi.Checked)
                        _SelectionAnalysisFunctionIsChecked.Add(f.UniqueName);
                    else
                        _SelectionAnalysisFunctionIsChecked.Remove(f.UniqueName);
                    RefreshSelectedAnalysis();
                });
                cm.Items.Add(mi);
            }
            // The separator and the copy item appear only when at least one function item was
            // added.
            if (cm.Items.Count > 0)
            {
                TPivotManager.AddSeparator(cm.Items);
                var mi = InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr(@"rsCreateCalcMeasure"), false);
                mi.Text = RadarUtils.GetResStr("rsCopyValuesToClipboard");
                mi.Image = TCommonWF.GetResBitmap("Copy");
                mi.Click += OnCopyStatusText;
                cm.Items.Add(mi);
            }
        }

        internal string StatusBarText
        {
            get => ((OLAPDockPanel as TOLAPDockAnalysis).DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.Document] as RadarDockWindow).StatusBar.Text;
            set
            {
                // Unchanged text returns early. Otherwise the status panel is resized to the
                // measured text height plus 4 pixels; for example, a measured height of 15.6
                // converts to 16 and gives 20.
                if (StatusBarText == value) return;
                var sp = (OLAPDockPanel as TOLAPDockAnalysis).DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.Document] as RadarDockWindow;
                sp.StatusBar.Text = value;
                using (var g = CreateGraphics())
                {
                    sp.StatusPanel.Height = Convert.ToInt32(g.MeasureString(StatusBarText, sp.StatusPanel.Font).Height) + 4;
                }
            }
        }

        public event SelectionInfoResultFormatHandler SelectionInfoResultFormatHandler;

        protected virtual void OnSelectionInfoResultFormatHandler(object sender, SelectionInfoResultFormatHandlerArgs e)
        {
            SelectionInfoResultFormatHandler?.Invoke(sender, e);
        }

        internal object GetFormattedAnalysisResult(string aFunctionName, object res)
        {
            // Builds the text for one function result: Source keeps the raw value and Result the
            // formatted text. A SelectionInfoResultFormatHandler handler can overwrite Result
            // before it is returned.
            var s = new SelectionInfoResultFormatHandlerArgs(aFunctionName);
            s.Source = res;
            double va = double.NaN;
            try
            {
                va = Convert.ToDouble(res);
            }
            catch (Exception)
            {
                res = null;
            }
            if (res == null) { s.Result = null; }
            if (va.IsInvalid()) { s.Result = null; }
            else
            {
                // Count functions print the value as it is, and the rest use f2. Example: 12.3456
                // from AVERAGE shows as 12.35, with the current culture's decimal separator, and 7
                // from COUNT shows as 7.
                if (_IsIntFunction.Contains(aFunctionName))
                {
                    s.Result = $@"{res}";
                }
                else
                {
                    s.Result = $@"{res:f2}";

                }

            }
            OnSelectionInfoResultFormatHandler(this, s);
            return s.Result;
        }

        internal override void RefreshSelectedAnalysis()
        {
            // Recomputes the statistics from the current grid selection; skipped when
            // SelectionInfo is None or the view is not the grid.
            if (SelectionInfo == SelectionInfo.None || AnalysisType != AnalysisType.Grid) return;
            SetSelectedICells(GetSelectedDataCells());
        }

        IEnumerable<IDataCell> GetSelectedDataCells()
        {
            // Walks the Selection rectangle column by column. Example: X 2, Y 3, width 2 and
            // height 2 give cells (2,3), (2,4), (3,3), (3,4). A cell that is not an IDataCell
            // becomes a null entry.
            var iterlist = new List<IDataCell>();
            var d = Selection;
            for (int col = d.X; col < d.X + d.Width; col++)
            {
                for (int row = d.Y; row < d.Y + d.Height; row++)
                {
                    iterlist.Add(CellSet.Cells(col, row) as IDataCell);
                }

            }

            return iterlist;
        }

        TInstanceFabrica instanceFabricaGrid;
        internal override ICellSet CellSetInterface
        {
            get
            {
                // Grid view exposes the real cell set. Chart view exposes a cached export wrapper
                // that asks GetCellSet for the cell set when it is used.
                switch (CellsetMode)
                {
                    case TCellsetMode.cmGrid:
                        return CellSet;
                    case TCellsetMode.cmChart:
                        return cellSetExport ?? (cellSetExport = new TCellSetExportTEMP(GetCellSet));
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        ICellSet cellSetExport;
        TInstanceFabrica instanceFabricaChart;
        internal override TInstanceFabrica InstanceFabrica
        {
            get
            {
                // One factory per view, each made on first request and kept afterwards.
                switch (CellsetMode)
                {
                    case TCellsetMode.cmGrid: return instanceFabricaGrid ?? (instanceFabricaGrid = new TInstanceFabricaGrid(this));
                    case TCellsetMode.cmChart: return instanceFabricaChart ?? (instanceFabricaChart = new TInstanceFabricaChart(this));
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        internal override TCellSet CreateCellset()
        {
            // The cell set type follows the current view.
            switch (CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    return new TCellSet(this);
                case TCellsetMode.cmChart:
                    return new TChartCellSet(this);
                default: throw new ArgumentOutOfRangeException();
            }
        }

        internal override void UpdateUIGrid(bool DoReFill)
        {
        }

        internal override void BeforePivot(object sender, TPivotEventArgs e)
        {
            base.BeforePivot(sender, e);
        }

        internal override void AfterPivoting(object sender, TPivotEventArgs e)
        {
            base.AfterPivoting(sender, e);
        }

        internal TChartCellSet CellSetChart => FCellSet as TChartCellSet;

        /// <summary>The trend set on a measure's series (its type and colour), or null.</summary>
        internal SerializedTrend TrendGetData(IChartable AItem)
        {
            TTrendPool.TTrendBind bind = TrendPool.GetBind(AItem as TMeasure);
            return bind == null ? null : new SerializedTrend(bind.Color ?? Color.Empty, bind.TrendType);
        }

        /// <summary>
        /// Do after Pivot hierach event.
        /// </summary>
        /// <param name="h">Hierarchi for pivot event.</param>
        /// <param name="from">From Area layout on null mode.</param>
        /// <param name="to">To Area layout pivot.</param>
        protected override void DoAfterPivoting(THierarchy h, TLayoutArea? from, TLayoutArea to)
        {
            base.DoAfterPivoting(h, from, to);
        }

        protected override void DoAfterPivoting(TMeasure m, TLayoutArea? from, TLayoutArea to)
        {
            base.DoAfterPivoting(m, from, to);
        }

        IAxesLayout IOLAPChart.IAxesLayout => FLayout as IAxesLayout;

        ViewModel IOLAPViewer.VM_AxisLayout => this.VM_AxisLayout;

        TOLAPDragDroperChart dragDroperChart;
        TOLAPDragDroper dragDroperGrid;
        internal TOLAPDragDroperChart DragDroperChart => dragDroperChart ?? (dragDroperChart = new TOLAPDragDroperChart(this));
        internal TOLAPDragDroper DragDroperGrid => dragDroperGrid ?? (dragDroperGrid = new TOLAPDragDroper(this));

        public override void EndChange(TGridEventType EventType, params object[] Data)
        {
            // Does nothing once the control is disposed.
            if (IsDisposed2) { return; }
            PrepareEndChange();
            // Copies the conditional actions applied so far before clearing them. They are
            // reapplied at the end, after the base handling has rebuilt the grid.
            TConditionalPerformedActionsList performedActionses = new TConditionalPerformedActionsList();
            performedActionses.AddRange(PerformedActions);
            ClearPerformedActions();

            switch (EventType)
            {
                case TGridEventType.geActiveChanged:
                    AfterActiveChange(this);
                    NotifyActiveChanged(this);
                    break;
                case TGridEventType.gePivotAction:
                    // An inactive control sets the grid's data to null.
                    if (Active)
                        NotifyActiveChanged(this);
                    else
                        InternalGridInner.UpdateDataToNull();
                    break;
                case TGridEventType.geEndUpdate:
                case TGridEventType.geSwapMember:
                    NotifyActiveChanged(this);
                    UpdateTypeP();
                    break;
                case TGridEventType.geRebuildNodes:
                case TGridEventType.geDrillAction:
                    NowIsUpdating(EventType);
                    if (HierarchiesDisplayMode == HierarchiesDisplayMode.TreeLike)
                        BuildTreeNodes();
                    break;
                case TGridEventType.geAnalysisTypeChanged:
                    // After a view switch, the cell set is rebuilt when the control is active, and
                    // FActive is taken from the cube's state.
                    if (Active)
                        UpdateCellSet();
                    if (Cube != null)
                        FActive = Cube.Active;
                    break;
                case TGridEventType.geAddCalculatedMember: break;
                case TGridEventType.geAddGroup: break;
                case TGridEventType.geDeleteCustomMember: break;
                case TGridEventType.geClearGroup: break;
                case TGridEventType.geMoveMemberToGroup: break;
                case TGridEventType.geMoveMemberFromGroup: break;
                case TGridEventType.geFilterAction: break;
            }

            base.EndChange(EventType, Data);
            switch (EventType)
            {
                case TGridEventType.geRebuildNodes: break;
                case TGridEventType.geDrillAction: break;
                case TGridEventType.geSwapMember: break;
                case TGridEventType.gePivotAction: break;
                case TGridEventType.geFilterAction: break;
                case TGridEventType.geActiveChanged: break;
            }
            ApplyConditionalActions(performedActionses);
        }

        void BuildTreeNodes()
        {
        }

        void UpdateTypeP()
        {
        }

        void NotifyActiveChanged(TOLAPAnalysis a)
        {
        }

        void PrepareEndChange()
        {
        }

        internal override bool NowIsUpdating(TGridEventType AGridEventType)
        {
            // Returns true when no update is in progress. On geRebuildNodes outside an update, a
            // pending GridInvalide flag is cleared.
            bool result = !IsUpdating;
            if (GridInvalide)
            {
                if (AGridEventType == TGridEventType.geRebuildNodes)
                {
                    if (!(IsUpdating)) 
                        GridInvalide = false;
                }
            }

            return result;
        }

        TOLAPPivotManagerChart managerChart = null;
        TOLAPPivotManager managerGrid = null;

        internal TOLAPPivotManagerChart ManagerChart
        {
            get
            {
                if (managerChart != null) { return managerChart; }
                // The chart manager needs the chart control, so that control is created first if
                // it is missing.
                if (_SliceChart == null) _SliceChart = CreateSliceChart();
                return managerChart = new TOLAPPivotManagerChart(this, DragDroperChart, _SliceChart);
            }
        }

        internal TOLAPPivotManager ManagerGrid => managerGrid ?? (managerGrid = new TOLAPPivotManager(this, DragDroperGrid, VM_AxisLayout));

        internal override TPivotManager PivotManager
        {
            get
            {
                // Pivoting goes through the grid manager or the chart manager, according to the
                // view.
                switch (CellsetMode)
                {
                    case TCellsetMode.cmGrid: return ManagerGrid;
                    case TCellsetMode.cmChart: return ManagerChart;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        internal override SliceChart ChartsInternalGrid =>  _SliceChart;

        SliceGrid CreateSliceGrid()
        {
            // Both slice controls fill their parent and forward column resizes to SliceAnalysis.
            SliceGrid grid = new SliceGrid(this);
            grid.Dock = DockStyle.Fill;
            grid.OwnerOLAP = this;
            grid.OnColumnResize += OnGridColumnResize;
            return grid;
        }

        SliceChart CreateSliceChart()
        {
            SliceChart s = new SliceChart();
            s.Dock = DockStyle.Fill;
            s.OwnerOLAP = this;
            s.OnColumnResize += OnChartColumnResize;
            s.Init(this);
            return s;
        }

        void OnChartColumnResize(object sender, TEventColumnResizeArgs e)
        {
            this.SliceAnalysis.ColumnResize(e.Col);
        }

        void OnGridColumnResize(object sender, TEventColumnResizeArgs e)
        {
            this.SliceAnalysis.ColumnResize(e.Col);
        }

        internal SliceControl iGrid;
        internal SliceGrid _SliceGrid = null;
        internal SliceChart _SliceChart = null;

        internal override TInternalGridGeneral GetInternalGrid
        {
            get
            {
                switch (CellsetMode)
                {
                    // Each view's internal control is created on first request.
                    case TCellsetMode.cmGrid:
                        if (_SliceGrid == null)
                            _SliceGrid = CreateSliceGrid();
                        return _SliceGrid;
                    case TCellsetMode.cmChart:
                        if (_SliceChart == null) _SliceChart = CreateSliceChart();
                        return _SliceChart;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }


        internal override SydeMex.WinForms.Docking.TOLAPDockPanel OLAPDockPanel
        {
            get
            {
                // The dock panel is created lazily, never after disposal and never outside dock
                // grid mode, where this returns null. _DockPanel is set before InitDocumentPanel
                // runs, because that method reads OLAPDockPanel again and must get this same
                // instance.
                if (_DockPanel == null && !this.IsDisposed && !IsDisposed2 && IsDockGridMode)
                {
                    _DockPanel = new TOLAPDockAnalysis(this, MainPanel);
                    _DockPanel.WM_WINDOWPOSCHANGED += OnDockPanelPositionChanged;
                    InitDocumentPanel();
                    OnPropertyNameChanged(nameof(OLAPDockPanelIsNull));
                }

                return _DockPanel;
            }
        }

        void OnDockPanelPositionChanged(object sender, EventArgs e)
        {
            // On each dock panel position change, the chart is set at the origin to its current
            // size plus one pixel in each direction, which is a real size change.
            var crt = ChartsInternalGrid;
            crt.SetBounds(0, 0, crt.Width + 1, crt.Height + 1, BoundsSpecified.All);
        }

        internal override bool OLAPDockPanelIsNull => _DockPanel == null;

        internal override TIntervalDouble GetMeasureInterval(TMeasure AMeasure)
        {
            // Returns the axis range of a measure in chart view, and an empty interval otherwise.
            // A Y-axis measure uses the range of the chart area with the same group index, if that
            // area exists; after that the X, color and size axes are checked in this order.
            TIntervalDouble result = new TIntervalDouble();
            TChartCellSet CS = this.CellSetChart;
            if (CS == null)
            {
                return result;
            }

            TChartAxis axisData;
            if (AxesLayout.fYAxisMeasures != null)
            {
                for (int i = 0; i < AxesLayout.fYAxisMeasures.Count; i++)
                {
                    for (int j = 0; j < AxesLayout.fYAxisMeasures[i].Count; j++)
                    {
                        if (AxesLayout.fYAxisMeasures[i][j] == AMeasure)
                        {
                            if (CS.YAxesDescriptor != null)
                            {
                                if (TCommon.InLine(i, 0, CS.YAxesDescriptor.ChartAreas.Count - 1))
                                {
                                    TChartAxisDescriptor AreaDescriptor = CS.YAxesDescriptor.ChartAreas[i];
                                    axisData = AreaDescriptor.AxisData;
                                    result.Start = axisData.Min;
                                    result.End = axisData.Max;
                                }
                            }
                            // A Y-axis match returns here even when no matching chart area exists,
                            // leaving the interval empty.
                            return result;
                        }
                    }
                }
            }

            if (AxesLayout.fXAxisMeasure == AMeasure)
            {
                axisData = CS.XAxisDescriptor.AxisData;
                result.Start = axisData.Min;
                result.End = axisData.Max;
                return result;
            }
            if (AxesLayout.fColorAxisItem == AMeasure)
            {
                axisData = CS.ColorAxisDescriptor.AxisData;
                result.Start = axisData.Min;
                result.End = axisData.Max;
                return result;
            }
            if (AxesLayout.fSizeAxisItem == AMeasure)
            {
                axisData = CS.SizeAxisDescriptor.AxisData;
                result.Start = axisData.Min;
                result.End = axisData.Max;
                return result;
            }
            return result;
        }


        internal override TOLAPPivotAppearance OLAPPivotAppearanceGeneral
        {
            get => OLAPPivotAppearance;
            set => OLAPPivotAppearance = (TOLAPPivotAppearanceChart)value;
        }

        internal override TOLAPGridBaseSettings OLAPGridSettingsGeneral
        {
            get => OLAPGridSettings;
            set => OLAPGridSettings = value as TOLAPGridSettingsAnalysis;
        }

        internal override TOLAPControlSettings OLAPControlSettingsGeneral
        {
            get => OLAPControlSettings;
            set => OLAPControlSettings = (TOLAPControlSettingsChart)value;
        }

        internal override SydeMex.WinForms.GridChart.TOLAPPivotAppearanceChart CreateT1Instance()
        {
            // Starts from the chart skin's pivot appearance, then takes the pivot list and the
            // measure item and measure position styles from the grid skin of the same Skin.
            var q = base.CreateT1Instance();
            var ws = (new TSkinFactoryChart(this).CreateSettings(this, Skin) as TSettingsFullChart);
            q.Assign(ws.OLAPPivotAppearance, true);
            var ws1 = (new TSkinFactory(this).CreateSettings(this, Skin) as TSettingsFull);
            q.PivotList.Assign(ws1.OLAPPivotAppearance.PivotList);
            q[TPivotElement.PivotMeasureItem].Assign(ws1.OLAPPivotAppearance[TPivotElement.PivotMeasureItem]);
            q[TPivotElement.PivotMeasurePosition].Assign(ws1.OLAPPivotAppearance[TPivotElement.PivotMeasurePosition]);
            return q;
        }

        internal override bool GetCellText(int ACol, int ARow, out string AText)
        {
            // Only the grid view has cell text; chart view returns false with an empty string.
            if (CellsetMode == TCellsetMode.cmGrid)
            {
                var def = InternalGridInner.GetCellFabrica(ACol, ARow);
                if (def != null)
                {
                    AText = def.Text;
                    return true;
                }
            }
            AText = string.Empty;
            return false;
        }

        internal override void ResetAll()
        {
            // Only the chart view resets its settings to new default objects and clears its draw
            // cache.
            if (CellsetMode == TCellsetMode.cmChart)
            {
                OLAPGridSettings.Assign(new TOLAPGridSettingsChart(), false);
                OLAPPivotAppearanceGeneral.Assign(new TOLAPPivotAppearanceChart(), false);
                OLAPDockSettings.Assign(new TOLAPDockSettings(), false);
                OLAPChartSettings.Assign(new TOLAPChartSettings(), false);
                (InternalGrid as TInternalGridGeneral).DrawDataPool.Clear();
            }
        }

        internal TInternalGrid InternalGridInner => _SliceGrid;

        TOLAPChartSettings olapChartSettings;
        internal TOLAPChartSettings OLAPChartSettings
        {
            get
            {
                // Created on first read from the chart skin factory's default chart settings, in
                // grid view as well. It is not created once the control is disposed or disposing,
                // and then stays null. Init runs whenever the settings have no Grid yet, including
                // settings assigned through the setter.
                if (olapChartSettings == null && !IsDisposed2 && !Disposing)
                {
                    olapChartSettings = new TOLAPChartSettings();
                    // The chart's skins hold the chart settings, in grid mode as well.
                    TSkinFactoryBase skinFactory = (instanceFabricaChart ?? (instanceFabricaChart = new TInstanceFabricaChart(this))).GetSkinFactory();
                    olapChartSettings.Assign(skinFactory.DefaultSettings.Properties[TSettingElement.Chart], true);
                }
                if (olapChartSettings != null && olapChartSettings.Grid == null && !IsDisposed2 && !Disposing)
                {
                    olapChartSettings.Init(this);
                }
                return olapChartSettings;
            }
            set => olapChartSettings = value;
        }

        SliceAnalysis sliceAnalysis;
        internal SliceAnalysis SliceAnalysis
        {
            get
            {
                // Created once, and dropped when it is disposed, so the next read builds a new
                // one.
                if (sliceAnalysis == null)
                {
                    sliceAnalysis = new SliceAnalysis() { OwnerOLAP = this };
                    sliceAnalysis.Disposed += OnSliceAnalysisDisposed;
                }
                return sliceAnalysis;
            }
        }

        void OnSliceAnalysisDisposed(object sender, EventArgs e)
        {
            sliceAnalysis.Disposed -= OnSliceAnalysisDisposed;
            sliceAnalysis = null;
        }

        public TChartAxesLayout AxesLayout => (TChartAxesLayout)FLayout;

        internal override void ChangedScrollFullGrid(EventArgs eventArgs)
        {
            // With ScrollFullGrid on, SliceAnalysis is wrapped in a TScrollable placed inside
            // DecoratorInternalGrid.
            if (OLAPGridSettingsGeneral.ScrollFullGrid)
            {
                DecoratorInternalGrid.Name = "DecoratorInternalGrid";
                DecoratorInternalGrid.BackColor = Color.Transparent;
                Scrollable = new TScrollable(SliceAnalysis) { BackColor = OLAPGridSettingsGeneral.Background };
                DecoratorInternalGrid.BackColor = OLAPGridSettingsGeneral.Background;
                Scrollable.Dock = DockStyle.Fill;
                Scrollable.Parent = DecoratorInternalGrid;
                return;
            }
            // With it off, SliceAnalysis is moved back under the decorator before the scrollable
            // is disposed. Disposing a WinForms control disposes its child controls, so this order
            // keeps SliceAnalysis alive.
            SliceAnalysis.Parent = DecoratorInternalGrid;
            SliceAnalysis.Dock = DockStyle.Fill;
            Scrollable.Parent = null;
            Scrollable.Dispose();
            Scrollable = null;
        }

        internal override int GetRowHeight(int index)
        {
            // Row heights come from the grid's array or, in chart view, from a TSizeManagerRow for
            // that index; SetRowHeight writes through the same two paths.
            switch (AnalysisType)
            {
                case AnalysisType.Grid:
                    return InternalGridInner.RowHeights[index];
                case AnalysisType.Chart:
                    return new TSizeManagerRow(ChartsInternalGrid, index).Value;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        internal override void SetRowHeight(int index, int value)
        {
            switch (AnalysisType)
            {
                case AnalysisType.Grid:
                    InternalGridInner.RowHeights[index] = value;
                    InternalGridInner.UpdateDesigner(-1, true);
                    break;
                case AnalysisType.Chart:
                    new TSizeManagerRow(ChartsInternalGrid, index).Value = value;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        internal override int GetColumnWidth(int index)
        {
            switch (AnalysisType)
            {
                case AnalysisType.Grid:
                    return InternalGridInner.ColWidths[index];
                case AnalysisType.Chart:
                    return new TSizeManagerColumn(ChartsInternalGrid, index).Value;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        internal override void SetColumnWidth(int index, int colWidth)
        {
            switch (AnalysisType)
            {
                case AnalysisType.Grid:
                    // The grid width is stored and copied into every sizing entry for that column,
                    // into both Width and WidthOLD.
                    InternalGridInner.ColWidths[index] = colWidth;
                    InternalGridInner.AddStoredColumnWidth(index);
                    for (int i = 0; i < InternalGridInner.SizingWidths.CountItems; i++)
                    {
                        if (InternalGridInner.SizingWidths[i].Col == index)
                        {
                            InternalGridInner.SizingWidths[i].Width = colWidth;
                            InternalGridInner.SizingWidths[i].WidthOLD = colWidth;
                        }
                    }
                    InternalGridInner.UpdateDesigner(index, false);
                    break;
                case AnalysisType.Chart:
                    new TSizeManagerColumn(ChartsInternalGrid, index).Value = colWidth;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        #region Constructor

        /// <summary>
        /// Constructor of OLAP Grid object
        /// </summary>
        public TOLAPAnalysis() : base(true)
        {
            // Order matters: grid mode and the axis layout come first, then both slice controls,
            // because InitConditionalFormat at the end reaches _SliceGrid.
            allowSharedFilter = false;
            cellsetMode = TCellsetMode.cmGrid;
            CreateAxisLayout();

            if (_SliceChart == null) _SliceChart = CreateSliceChart();
            if (_SliceGrid == null) _SliceGrid = CreateSliceGrid();

            SuspendLayout();
            DecoratorInternalGrid.Parent = MainPanel;
            DecoratorInternalGrid.Dock = DockStyle.Fill;
            SliceAnalysis.Parent = DecoratorInternalGrid;
            SliceAnalysis.SuspendLayout();
            SliceAnalysis.Dock = DockStyle.Fill;
            SliceAnalysis.AllowDrop = true;
            SliceAnalysis.BackColor = OLAPGridSettings.Background;
            ControlAdded += new ControlEventHandler(OnControlAdded);
            ControlRemoved += new ControlEventHandler(OnControlRemoved);

            // In dock grid mode the dock panel is the child that fills the control; otherwise the
            // main panel is.
            if (IsDockGridMode)
            {
                DockPanel.Parent = this;
                DockPanel.Dock = DockStyle.Fill;
            }
            else
            {
                MainPanel.Parent = this;
                MainPanel.Dock = DockStyle.Fill;
            }
            SliceAnalysis.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
            LoadDockState(DockStateDefault);
            // Runs the view-switch handling once to build the initial cell set.
            EndChange(TGridEventType.geAnalysisTypeChanged, new object());

            // Runs last, because the color-scheme handler refills _SliceGrid's colorer.
            InitConditionalFormat();
        }

        #endregion

        internal void InitConditionalFormat()
        {
            // Hooks the color-scheme event and runs the handler immediately, so the colorer
            // matches the current schemes without waiting for a change.
            OLAPGridSettings.ConditionalFormat.OnColorColorSchemesChanged += ConditionalFormat_OnColorColorSchemesChanged;
            ConditionalFormat_OnColorColorSchemesChanged(this, EventArgs.Empty);
        }

        void ConditionalFormat_OnColorColorSchemesChanged(object sender, EventArgs e)
        {
            _SliceGrid.OIColorer.ReFill();
        }

        public override Rectangle Selection
        {
            get
            {
                // Chart view has no cell selection: reads give Rectangle.Empty and writes are
                // ignored.
                if (CellsetMode == TCellsetMode.cmChart)
                    return Rectangle.Empty;
                return InternalGridInner.Selection;
            }
            set
            {
                if (CellsetMode == TCellsetMode.cmChart)
                    return;
                InternalGridInner.Selection = value;

            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        void OnControlRemoved(object sender, ControlEventArgs e)
        {
        }

        internal override void UpdateSkinMenu()
        {
            UpdateSkinMenu(Skin);
        }

        void OnControlAdded(object sender, ControlEventArgs e)
        {
        }

        #region override miss

        public override void ApplySkin(TSkinType ast)
        {
            // Skins are not applied while initialization is in progress.
            if (IsInitializeProcessed)
                return;

            switch (CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    // Grid view saves the measure layout, the measure position and MeasurePos, and
                    // loads the full chart skin. It then copies the measure-position style and the
                    // data and data-total cell styles from the grid skin, and puts the measure
                    // placement back so that a skin change doesn't move measures.
                    var oldMeasureLayout = AxesLayout.MeasureLayout;
                    var oldMeasurePosition = AxesLayout.MeasurePosition;
                    var oldPos = OLAPGridSettings.MeasurePos;

                    TSettingsFull ws = (new TSkinFactory(this).CreateSettings(this, ast) as TSettingsFull);
                    (new TSkinFactoryChart(this).CreateSettings(this, ast) as TSettingsFullChart).LoadTo(this);
                    OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasurePosition].Assign(ws.OLAPPivotAppearance.PivotMeasurePosition);
                    OLAPGridSettings[TGridCells.Data].Assign(ws.OLAPGridSettings[TGridCells.Data]);
                    OLAPGridSettings[TGridCells.DataTotal].Assign(ws.OLAPGridSettings[TGridCells.DataTotal]);

                    AxesLayout.MeasureLayout = oldMeasureLayout;
                    AxesLayout.MeasurePosition = oldMeasurePosition;
                    OLAPGridSettings.MeasurePos = oldPos;

                    RefreshToolboxes();
                    Refresh();
                    LastSkin = ast;
                    UpdateSkinMenu(ast);
                    break;
                case TCellsetMode.cmChart:
                    // Chart view applies the skin through the chart factory and then resets the
                    // chart.
                    InstanceFabrica.GetSkinFactory().AssignTo(this, ast);
                    ResetAllChart();
                    RefreshToolboxes();
                    Refresh();
                    LastSkin = ast;
                    UpdateSkinMenu(ast);
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }


        internal void UpdateSkinMenu(TSkinType AST)
        {
            // Marks the current skin in the menu. Items whose tag is an object array with this
            // control as its first element and a TSkinType as its second are checked when that
            // skin equals AST and unchecked otherwise. Only split-button dropdowns are searched.
            foreach (ToolStripItem smi in Toolbox.Items)
            {
                if (smi is ToolStripSplitButton)
                {
                    foreach (ToolStripItem mi in ((ToolStripSplitButton)smi).DropDownItems)
                    {
                        if (mi is ToolStripMenuItem)
                        {
                            object tag = mi.Tag;
                            if (tag != null && tag is object[] && ((object[])tag).Length >= 2)
                            {
                                object o = ((object[])tag)[0];
                                object o1 = ((object[])tag)[1];
                                if (o != null && o1 != null && o is TOLAPControlGeneral && o1 is TSkinType &&
                                    this == (TOLAPControlGeneral)o)
                                    ((ToolStripMenuItem)mi).Checked = AST == (TSkinType)o1;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region OLAP GridSettings

        TOLAPGridSettingsChart olapGridSettingsChart = null;
        internal TOLAPGridSettingsChart OLAPGridSettingsChart
        {
            get
            {
                // Built and initialized on first read; Close(true) disposes it.
                if (olapGridSettingsChart == null)
                {
                    olapGridSettingsChart = new TOLAPGridSettingsChart();
                    olapGridSettingsChart.Init(this);
                }
                return olapGridSettingsChart;
            }
        }
        #endregion
        internal override void Close(bool dispose)
        {
            lock (this)
            {
                // Only the chart grid settings are disposed here, under a lock on this control;
                // the rest is left to the base.
                if (dispose)
                {
                    olapGridSettingsChart?.Dispose();
                    olapGridSettingsChart = null;
                }
            }
            base.Close(dispose);
        }
        #region AllowSchedule

        public override ReadOnlyCollection<TConvertType> AllowedConvertType
        {
            get
            {
                // Cached list: HTML and PDF, then all types in grid view or only image types in
                // chart view, de-duplicated. CellsetMode_Set clears the cache, so the next read
                // follows the new view.
                if (allowedConvertTypes == null)
                {
                    allowedConvertTypes = new List<TConvertType>() { TConvertType.ctHTML, TConvertType.ctPDF };
                    switch (AnalysisType)
                    {
                        case AnalysisType.Grid:
                            allowedConvertTypes.AddRange(TConvertType.Items);
                            break;
                        case AnalysisType.Chart:
                            allowedConvertTypes.AddRange(TConvertType.Items.Where(x => x.ItsImage));
                            break;
                        default: throw new ArgumentOutOfRangeException();
                    }
                    allowedConvertTypes = allowedConvertTypes.AsReadOnly().Distinct().ToList();
                }
                return allowedConvertTypes.AsReadOnly();
            }
        }

        List<TConvertType> allowedConvertTypes = null;

        #endregion

        internal AnalysisAxesLayout AnalysisAxesLayout => FLayout as AnalysisAxesLayout;

        internal override void DrawThisCellInternal(Graphics FCanvas, TCustomSpan tCustomSpan, TDrawArgs da, TDrawPartCell tDrawPartCell)
        {
            // Chart view draws no grid cells.
            if (CellsetMode == TCellsetMode.cmChart) { return; }
            InternalGridInner.DrawThisCellInternal(FCanvas, tCustomSpan, da, tDrawPartCell);
        }

        #region EventspatchFrame
        public event TEventDrawCellFormat OnDrawCellFormat;

        [Description(("Occurs when a user begins cell editing"))]
        [Browsable(true)]
        public event TEventGetEditText OnGetEditText;

        [Browsable(true)]
        [Description("Occurs when the cell text editing is finished")]
        public event TEventSetEditText OnSetEditText;
        [Browsable(true)]
        [Description("Occurs when altering the cell text")]
        public event TEventChangeEditText OnChangeEditText;

        event TEventFillConditionalMenu fillConditionalMenu;
        public event TEventFillConditionalMenu OnFillConditionalMenu
        {
            add
            {
                // Adding a handler refills the conditional menu items, so the new handler takes
                // part in filling them.
                fillConditionalMenu += value;
                InternalGridInner.OIColorer.FillItems();
            }
            remove
            {
                // Removing refills unless the list was empty both before and after. Example:
                // removing from an empty list returns, while removing the last handler still
                // refills.
                bool c1 = fillConditionalMenu == null;
                fillConditionalMenu -= value;
                bool c2 = fillConditionalMenu == null;
                if (c1 && c2) return;
                InternalGridInner.OIColorer.FillItems();
            }
        }

        internal void EventFillConditionalMenu(TEventFillConditionalMenuArgs args)
        {
            if (fillConditionalMenu != null)
                fillConditionalMenu(this, args);
        }

        internal bool PresentDrawCellFormat => OnDrawCellFormat != null;
        internal bool PresentGetEditText => OnGetEditText != null;
        internal bool PresentSetEditText => OnSetEditText != null;
        internal bool PresentChangeEditText => OnChangeEditText != null;
        internal bool PresentFillConditionalMenu => fillConditionalMenu != null;
        #endregion

        #region Foreground Palette

        public Palette ForegroundPalette
        {
            // ForegroundPalette, ForeroundPalette and ForegroundPalette_inner all read and write
            // the view model's PaletteFore.
            get => this.VM_AxisLayout.PaletteFore;
            set => this.VM_AxisLayout.PaletteFore = value;
        }

        public Palette ForeroundPalette
        {
            get => ForegroundPalette_inner;
            set => ForegroundPalette_inner = value;
        }

        internal override Palette ForegroundPalette_inner
        {
            get => this.VM_AxisLayout.PaletteFore;
            set => this.VM_AxisLayout.PaletteFore = value;
        }

        #endregion
        #region BackgroundPalette
        internal override Palette BackgroundPalette_inner
        {
            get => this.VM_AxisLayout.PaletteBack;
            set => this.VM_AxisLayout.PaletteBack = value;
        }

        #endregion


        #region General stuff
        internal override void Pivoting_Inner(TMeasure source, TLayoutArea destArea)
        {
            // Measures can't be pivoted this way in chart view, which throws. In grid view,
            // laColor sets the background color axis and laColorFore the foreground one, and other
            // areas do nothing.
            if (CellsetMode == TCellsetMode.cmChart)
            {
                throw new ArgumentOutOfRangeException();
            }
            else
            {
                switch (destArea)
                {
                    case TLayoutArea.laColor:
                        BeginUpdate();
                        AnalysisAxesLayout.ColorBackAxisItem = source;
                        EndUpdate();
                        break;
                    case TLayoutArea.laColorFore:
                        BeginUpdate();
                        AnalysisAxesLayout.ColorForeAxisItem = source;
                        EndUpdate();
                        break;
                }
            }
        }


        protected internal virtual void GetEditText(TEventGetEditTextArgs e)
        {
            if (OnGetEditText != null)
                OnGetEditText(this, e);
        }

        protected internal virtual void SetEditText(TEventSetEditTextArgs e)
        {
            if (OnSetEditText != null)
                OnSetEditText(this, e);
        }

        protected internal virtual void ChangeEditText(TEventChangeEditTextArgs e)
        {
            if (OnChangeEditText != null)
                OnChangeEditText(this, e);
        }

        protected internal virtual void DrawCellFormat(TEventDrawCellFormatArgs e)
        {
            if (OnDrawCellFormat != null)
                OnDrawCellFormat(this, e);
        }
        #endregion

        #region IOLAPGrid Support
        bool IOLAPGrid.PresentDrawCellFormat => PresentDrawCellFormat;

        bool IOLAPGrid.PresentChangeEditText => PresentChangeEditText;

        bool IOLAPGrid.PresentGetEditText => PresentGetEditText;

        bool IOLAPGrid.PresentSetEditText => PresentSetEditText;

        bool IOLAPGrid.PresentFillConditionalMenu => PresentFillConditionalMenu;

        void IOLAPGrid.GetEditText(TEventGetEditTextArgs e)
        {
            GetEditText(e);
        }

        void IOLAPGrid.SetEditText(TEventSetEditTextArgs e)
        {
            SetEditText(e);
        }

        void IOLAPGrid.ChangeEditText(TEventChangeEditTextArgs e)
        {
            ChangeEditText(e);
        }

        void IOLAPGrid.DrawCellFormat(TEventDrawCellFormatArgs e)
        {
            DrawCellFormat(e);
        }

        void IOLAPGrid.EventFillConditionalMenu(TEventFillConditionalMenuArgs e)
        {
            EventFillConditionalMenu(e);
        }

        internal override TOLAPGridSettingsChart CreateOLAPGridSettings()
        {
            // MeasurePos starts from the control's value, and later changes to it are pushed back
            // through SetMeasurePos.
            var a = new TOLAPGridSettingsAnalysis() { MeasurePos = this.GetMeasurePos() };
            a.PropertyChanged += OnGridSettingsPropertyChanged;
            a.Init(this);
            return a;
        }

        void OnGridSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to MeasurePos are forwarded to the control.
            if (e.PropertyName == "MeasurePos")
                this.SetMeasurePos(OLAPGridSettings.MeasurePos);
        }

        internal TOLAPGridSettingsAnalysis OLAPGridSettingsAnalysis
        {
            get => OLAPGridSettings;
            set => OLAPGridSettings = value;
        }
        #endregion

        #region Conditional Format
        public void AddAction(TConditionalAction Action) => InternalGridInner.OIColorer.OICellPool.MakeSimilarAction(Action);
        public void RemoveAction(TConditionalAction Action) => InternalGridInner.OIColorer.OICellPool.DeleteMakedAction(Action);
        public void ClearPerformedActions()
        {
            // Conditional actions exist only in grid view.
            if (CellsetMode != TCellsetMode.cmGrid) return;
            InternalGridInner.OIColorer.OICellPool.ClearAll();
        }
        [Browsable(false)]
        public IList<TConditionalAction> PerformedActions
        {
            // A read-only wrapper over the pool's list of applied actions.
            get => new ReadOnlyCollection<TConditionalAction>(InternalGridInner.OIColorer.OICellPool.MakedAction);
        }

        void IOLAPGrid.MakeConditionalAction(TConditionalPerformedActionsList arg)
        {
            ApplyConditionalActions(arg);
        }

        void ApplyConditionalActions(IEnumerable<TConditionalAction> arg)
        {
            // Actions are applied only in grid view with a valid cell set. When the grid's column
            // or row count differs from the cell set, the span data is updated first so that the
            // grid's size agrees with the cell set.
            if (arg == null) return;
            if (CellsetMode != TCellsetMode.cmGrid)
                return;
            if (CellSet == null) return;
            if (InternalGridInner.CellSetInvalid) { return; }
            if (InternalGridInner.ColWidths.Count != CellSet.ColumnCount ||
                InternalGridInner.RowHeights.Count != CellSet.RowCount)
            {
                _SliceGrid.UpDateSpanData(TGridEventType.geEndUpdate);
            }

            foreach (var a in arg) { _SliceGrid.OIColorer.OICellPool.MakeSimilarAction(a); }
        }

        TInternalGrid IOLAPGrid.InternalGridInner => _SliceGrid;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TConditionalFormat ConditionalFormat
        {
            get => OLAPGridSettingsAnalysis.ConditionalFormat;
            set
            {
                // Unhooks the old format's event before assigning, then hooks the new one and
                // refills.
                if (ConditionalFormat == value) return;
                OLAPGridSettings.ConditionalFormat.OnColorColorSchemesChanged -= ConditionalFormat_OnColorColorSchemesChanged;
                OLAPGridSettingsAnalysis.ConditionalFormat = value;
                InitConditionalFormat();
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ConditionalFormatEnabled
        {
            get => OLAPGridSettingsAnalysis.ConditionalFormatEnabled;
            set => OLAPGridSettingsAnalysis.ConditionalFormatEnabled = value;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AllowEditing
        {
            get => OLAPGridSettingsAnalysis.AllowEditing;
            set => OLAPGridSettingsAnalysis.AllowEditing = value;
        }

        /// <summary>Data cells can't be edited in place: the opposite of AllowEditing.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ReadOnly
        {
            get => !AllowEditing;
            set => AllowEditing = !value;
        }

        /// <summary>The chart's zoom (1: none), kept in the chart settings; a value outside 0.1 to 5 is ignored.</summary>
        [DefaultValue(1f)]
        public float ZoomFactor
        {
            get => OLAPChartSettings.Zoom;
            set => OLAPChartSettings.Zoom = value;
        }

        bool showGridLines = true;
        float gridLineWidth = 1;

        /// <summary>Grid lines: the cells' right and bottom border lines, GridLineWidth wide in OLAPGridSettings.LineColor; false: none.</summary>
        [DefaultValue(true)]
        public bool ShowGridLines
        {
            get => showGridLines;
            set { showGridLines = value; ApplyGridLines(); }
        }

        /// <summary>The width of the grid lines, in Units (whole pixels: 1.5 draws 2 lines).</summary>
        [DefaultValue(1f)]
        public float GridLineWidth
        {
            get => gridLineWidth;
            set { gridLineWidth = value; ApplyGridLines(); }
        }

        void ApplyGridLines()
        {
            // The line count is 0 when the lines are hidden, else the width rounded half away from
            // zero with a minimum of 1; for example 0.4 gives 1 and 2.5 gives 3. The same color
            // array goes to the right and bottom borders of the data, data-total, member,
            // member-total and level cells, while top and left get null.
            int n = showGridLines ? Math.Max(1, (int)Math.Round(gridLineWidth, MidpointRounding.AwayFromZero)) : 0;
            Color[] lines = Enumerable.Repeat(OLAPGridSettings.LineColor, n).ToArray();
            foreach (TSettings s in new[] { OLAPGridSettings.CellData, OLAPGridSettings.CellDataTotal, OLAPGridSettings.CellMember,
                OLAPGridSettings.CellMemberTotal, OLAPGridSettings.CellLevel })
                s.Lines3D = new TLines3D(null, null, lines, lines);
        }

        /// <summary>The pivot areas around the data (the hierarchies' and measures' panels): false leaves the data area alone (DockState).</summary>
        [DefaultValue(true)]
        public bool ShowHeader
        {
            // Reads true for any dock state other than DataArea; writing true selects AllArea.
            get => DockState != TDockState.DataArea;
            set => DockState = value ? TDockState.AllArea : TDockState.DataArea;
        }

        /// <summary>How the dock panel holds the OLAP slices: on tabs, or one without tabs.</summary>
        [DefaultValue(TDockContainerType.Single)]
        public TDockContainerType DockContainerType
        {
            // Tabbed maps to DocumentStyle.DockingWindow and Single to DockingSdi; any other style
            // reads as Single.
            get => OLAPDockPanel.DocumentStyle == DocumentStyle.DockingWindow ? TDockContainerType.Tabbed : TDockContainerType.Single;
            set => OLAPDockPanel.DocumentStyle = value == TDockContainerType.Tabbed ? DocumentStyle.DockingWindow : DocumentStyle.DockingSdi;
        }

        #endregion

        #region Custom Analysis

        /// <summary>
        /// Display Mode in Slice Analysis Modificator
        /// </summary>
        [Category("Appearance")]
        [XmlAttribute]
        [DefaultValue(SelectionInfo.Auto)]
        public SelectionInfo SelectionInfo
        {
            get => selectionInfo;
            set
            {
                if (selectionInfo == value) return;
                selectionInfo = value;
                UpdateStatusPanelVisibility();
            }
        }

        SelectionInfo selectionInfo = SelectionInfo.Auto;

        void UpdateStatusPanelVisibility()
        {
            // Returns when there is no analysis dock panel or no document window. None hides the
            // status panel, Always shows it, and Auto shows it only in grid view.
            var d = OLAPDockPanel as TOLAPDockAnalysis;
            if (d == null) return;
            var sp = d.DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.Document] as RadarDockWindow;
            if (sp == null) return;
            switch (SelectionInfo)
            {
                case SelectionInfo.None:
                    sp.StatusPanel.Visible = false;
                    break;
                case SelectionInfo.Auto:
                    sp.StatusPanel.Visible = AnalysisType == AnalysisType.Grid;
                    break;
                case SelectionInfo.Always:
                    sp.StatusPanel.Visible = true;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        bool IsInactiveSliceBeforeModeChange(OLAPSlice a)
        {
            // The predicates below feed the SDI pruning, the dash-MDI pruning and the document
            // lookup, and compare against ActiveOLAPSlice as it stands when they are called.
            return a != ActiveOLAPSlice;
        }

        void RemoveSliceBeforeModeChange(OLAPSlice a)
        {
            oLAPDocuments.Remove(a);
        }

        bool IsInactiveSliceAfterModeChange(OLAPSlice a)
        {
            return a != ActiveOLAPSlice;
        }

        void RemoveSliceAfterModeChange(OLAPSlice a)
        {
            oLAPDocuments.Remove(a);
        }

        bool IsActiveSliceDocument(TDockPivotSliceDummy a)
        {
            return a.DataContext == ActiveOLAPSlice;
        }

        bool IsInactiveSlice(OLAPSlice a)
        {
            return ActiveOLAPSlice != a;
        }

        void RemoveInactiveSlice(OLAPSlice a)
        {
            oLAPDocuments.Remove(a);
        }

        void ToggleModificator(object a, EventArgs b)
        {
            ShowModificator = !ShowModificator;
        }

        void ToggleModificatorsSettings(object a, EventArgs b)
        {
            ShowModificatorsSettings = !ShowModificatorsSettings;
        }

        TCellSet GetCellSet()
        {
            // Delegate target for the chart export wrapper, so the wrapper reads CellSet when it
            // is called rather than when it is created.
            return CellSet;
        }

        bool IsEnabledFunctionEntry(KeyValuePair<string, FunctionDefinition> x)
        {
            return IsEnabledFunction(x.Key);
        }

        bool IsAvailableFunction(string a)
        {
            return _IsAvaliableFunction.Contains(a);
        }

        bool IsAvailableCheckedFunction(string a)
        {
            return _IsAvaliableFunction.Contains(a);
        }

        void OnCopyStatusText(object a, EventArgs b)
        {
            // Copies the status-bar text as Unicode text; the true argument keeps it on the
            // clipboard after the application exits.
            DataObject t = new DataObject();
            t.SetData(DataFormats.UnicodeText, StatusBarText);
            Clipboard.Clear();
            Clipboard.SetDataObject(t, true);
        }

        #endregion
    }
}

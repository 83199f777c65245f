/*
 * An abstract WinForms user control that binds to a TOLAPControlGeneral grid and paints itself
 * from a lazily built TDrawDataAdvanced made from the subclass's Settings. Init(AGrid) swaps the
 * bound grid: it hooks the new grid's change and grid events, rebuilds the draw data, raises
 * OnChangedDrawData, and replays a pivot-action event if the grid is already active. OnPaint goes
 * through IAPContainer.Draw, which draws the background and then lets the grid's PivotManager draw
 * over it. The mouse overrides forward to IAPContainer hooks that are empty here. Layout batching
 * through an Updater, tracking of drag handlers, and Close (run on dispose) complete the
 * lifecycle.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;

using SydeMex.Common;

namespace SydeMex.WinForms {
    internal abstract class TAPContainer : UserControl, IPTPlacementGetSet, IAPContainer, IDescriptionable, IMinSizeable, IOLAPGridParent {
        private Size _minSize;

        public Size MinSize {
            get {
                return _minSize;
            }
            set {
                _minSize = value;
            }
        }
        private Size FRecomendedSize;

        /// <summary>
        /// Supplied by subclasses; while it returns null, DrawData stays null and painting falls
        /// back to the base control.
        /// </summary>
        public abstract ISettings Settings {
            get;
        }

        public Size RecomendedSize {
            get {
                return FRecomendedSize;
            }
            set {
                // Only a real change also resets DesiredSize, so setting the same recommended size
                // again keeps a DesiredSize that was adjusted separately.
                if (FRecomendedSize == value) {
                    return;
                }

                FRecomendedSize = value;
                FDesiredSize = value;
            }
        }

        private Size FDesiredSize;

        public Size DesiredSize {
            get {
                return FDesiredSize;
            }
            set {
                FDesiredSize = value;
            }
        }

        private Size FMaxSize;

        public Size MaxSize {
            get {
                return FMaxSize;
            }
            set {
                FMaxSize = value;
            }
        }

        private TOLAPControlGeneral FOLAP;

        internal TOLAPControlGeneral Grid {
            [System.Diagnostics.DebuggerStepThrough]
            get {
                return FOLAP;
            }
        }

        private TDrawDataAdvanced FDrawData;

        private string FDrawTextStart;

        /// <summary>
        /// Built on first access and cached, but only once a grid is bound and Settings is
        /// non-null; until then it returns null. Text saved in FDrawTextStart by
        /// OLAPAdvancedSettings_OnChanged is copied into the new instance, so the caption survives
        /// the rebuild.
        /// </summary>
        public TDrawDataAdvanced DrawData {
            get {
                if (FDrawData == null) {
                    if (Grid == null) {
                        return null;
                    }

                    if (Settings == null) {
                        return null;
                    }

                    FDrawData = new TDrawDataAdvanced(Settings, true);

                    if (!string.IsNullOrEmpty(FDrawTextStart)) {
                        DrawData.TextSTART = FDrawTextStart;
                    }

                }
                return FDrawData;
            }
        }

        /// <summary>
        /// Runs from the parameterless constructor, before any grid is bound, so every instance
        /// gets user-painted, double-buffered drawing that repaints on resize.
        /// </summary>
        protected virtual void Init() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// Holds a closure over the appearance object captured at bind time, so detaching later
        /// targets that same object even if the grid's appearance property returns another one by
        /// then.
        /// </summary>
        private Action FOnDelGrid;

        public virtual void Init(TOLAPControlGeneral AGrid) {
            // Cleared first so the next DrawData access rebuilds it from the newly bound grid.
            // This also applies when the same grid is passed again and the method returns early.
            FDrawData = null;

            // A null grid unbinds: the old grid's handlers are removed and the saved caption is
            // forgotten.
            if (AGrid == null) {
                if (FOLAP != null) {
                    FOLAP.UnAssignToChangedEvent(OLAPAdvancedSettings_OnChanged, Grid_OnGridEvent);
                    FOLAP = null;
                }
                FDrawData = null;
                FDrawTextStart = null;
                return;
            }

            if (FOLAP == AGrid && FOLAP != null) {
                return;
            }

            if (FOLAP != null) {
                FOLAP.UnAssignToChangedEvent(OLAPAdvancedSettings_OnChanged, Grid_OnGridEvent);
            }
            // Detaches the appearance handler left from the previous binding before the new one is
            // set up.
            if (FOnDelGrid != null) {
                FOnDelGrid();
                FOnDelGrid = null;
            }

            FOLAP = AGrid;
            FOLAP.AssignToChangedEvent(OLAPAdvancedSettings_OnChanged, Grid_OnGridEvent);
            var appearance = FOLAP.OLAPPivotAppearanceGeneral;
            FOnDelGrid = () => appearance.OnChanged -= OLAPAdvancedSettings_OnChanged;
            // This DrawData access builds fresh draw data for the new grid. Refresh and then
            // ChangedDrawData let subclasses react to the rebinding.
            DrawData.Refresh(this, EventArgs.Empty);
            ChangedDrawData(EventArgs.Empty);
            // A grid that is already active raises no initial event, so a pivot-action event is
            // replayed to bring the subclass up to date.
            if (Grid.Active) {
                Grid_OnGridEvent(this, new TGridEventArgs(Grid, TGridEventType.gePivotAction));
            }
        }

        /// <summary>
        /// Subclass hook for grid events; it does nothing here.
        /// </summary>
        protected virtual void Grid_OnGridEvent(object Sender, TGridEventArgs e) {
        }

        /// <summary>
        /// An appearance change keeps the current drawing text and then drops the draw data, so the
        /// next paint rebuilds it with the new settings.
        /// </summary>
        protected virtual void OLAPAdvancedSettings_OnChanged(object sender, EventArgs e) {
            if (FDrawData != null) {
                FDrawTextStart = DrawData.DrawingText;
            }
            FDrawData = null;
            Invalidate();
        }

        /// <summary>
        /// Close is also hooked to Disposed, so it can run twice. A second run finds every field
        /// already null and only removes handlers that are no longer attached, which has no effect.
        /// </summary>
        protected TAPContainer() {
            Init();
            Disposed += (sender, e) => Close();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the control styles are set before the grid is
        /// bound.
        /// </summary>
        protected TAPContainer(TOLAPControlGeneral AGrid) : this() {
            Init(AGrid);
        }

        /// <summary>
        /// Translates parent coordinates into those of child c. For example, a point (50,40) with c
        /// at Left 10, Top 20 and ATopShift 5 becomes (40,15). Button, clicks and delta are passed
        /// through unchanged.
        /// </summary>
        public static MouseEventArgs GetMouseArgs(MouseEventArgs e, IAPContainer c, int ATopShift) {
            return new MouseEventArgs(e.Button, e.Clicks, e.X - c.Left, e.Y - c.Top - ATopShift, e.Delta);
        }

        public static MouseEventArgs GetMouseArgs(MouseEventArgs e, IAPContainer c) {
            return GetMouseArgs(e, c, 0);
        }

        protected override void OnPaint(PaintEventArgs e) {
            ((IAPContainer)this).Draw(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            ((IAPContainer)this).APMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            ((IAPContainer)this).APMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            ((IAPContainer)this).APMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            ((IAPContainer)this).APMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
            ((IAPContainer)this).APMouseWheel(e);
        }

        /// <summary>
        /// Raised by Init after a grid is bound and its draw data refreshed.
        /// </summary>
        protected event EventHandler OnChangedDrawData;

        protected void ChangedDrawData(EventArgs e) {
            if (OnChangedDrawData != null) {
                OnChangedDrawData(this, e);
            }
        }

        TOLAPControlGeneral IOLAPGridParent.Grid {
            [System.Diagnostics.DebuggerStepThrough]
            get { return Grid; }
        }

        void IOLAPGridParent.Init(TOLAPControlGeneral AGrid) {
            Init(AGrid);
        }

        Size IMinSizeable.MaxSize {
            get {
                return MaxSize;
            }
            set {
                MaxSize = value;
            }
        }

        Size IMinSizeable.MinSize {
            get {
                return MinSize;
            }
            set {
                MinSize = value;
            }
        }

        Size IAPContainer.RecomendedSize {
            get {
                return RecomendedSize;
            }
            set {
                if (RecomendedSize == value) {
                    return;
                }

                RecomendedSize = value;
            }
        }

        ISettings IAPContainer.Settings {
            [System.Diagnostics.DebuggerStepThrough]
            get { return Settings; }
        }

        TDrawDataAdvanced IAPContainer.DrawData {
            [System.Diagnostics.DebuggerStepThrough]
            get { return DrawData; }
        }

        int IPTPlacementGetSet.Top {
            get { return Top; }
            set { Top = value; }
        }

        int IPTPlacementGetSet.Left {
            get { return Left; }
            set { Left = value; }
        }

        int IPTPlacementGetSet.Width {
            get { return Width; }
            set { Width = value; }
        }

        int IPTPlacementGetSet.Height {
            get { return Height; }
            set { Height = value; }
        }

        /// <summary>
        /// DisplayName, Description and UniqueName all return the draw data's TextSTART.
        /// </summary>
        string IDescriptionable.DisplayName {
            get { return DrawData.TextSTART; }
        }

        string IDescriptionable.Description {
            get { return DrawData.TextSTART; }
        }

        string IDescriptionable.UniqueName {
            get { return DrawData.TextSTART; }
        }

        void IAPContainer.Invalidate() {
            Invalidate();
        }

        /// <summary>
        /// Without draw data the base control paints. Otherwise the drawing rectangle is Width-1 by
        /// Height-2, so a 100x30 control draws into 0,0,99,28, and nothing is drawn when the clip
        /// rectangle misses it. ResetChanges runs after the grid has drawn over the background.
        /// </summary>
        void IAPContainer.Draw(PaintEventArgs e) {
            if (DrawData == null) {
                base.OnPaint(e);
                return;
            }

            var rect = new Rectangle(0, 0, Width - 1, Height - 2);
            if (!rect.IntersectsWith(e.ClipRectangle)) {
                return;
            }

            FDrawData.Rect = rect;
            TDrawRouting.DrawBackground(e.Graphics, FDrawData);
            Grid.PivotManager.OverDrawData(e.Graphics, this, FDrawData);
            FDrawData.ResetChanges();
        }

        void IAPContainer.Invalidate(Rectangle ARect) {
            Invalidate(ARect);
        }

        event System.EventHandler IAPContainer.Resize {
            add {
                Resize += value;
            }
            remove {
                Resize -= value;
            }
        }

        event PaintEventHandler IAPContainer.Paint {
            add {
                Paint += value;
            }
            remove {
                Paint -= value;
            }
        }

        Image FImage;

        public Image Image {
            get {
                return FImage;
            }
            set {
                FImage = value;
            }
        }

        /// <summary>
        /// Returns null, meaning this container exposes no child containers.
        /// </summary>
        IEnumerable<IAPContainer> IAPContainer.Items {
            get { return null; }
        }

        void IAPContainer.APMouseMove(MouseEventArgs e) {
        }

        void IAPContainer.APMouseDown(MouseEventArgs e) {
        }

        void IAPContainer.APMouseUp(MouseEventArgs e) {
        }

        void IAPContainer.APMouseLeave(EventArgs e) {
        }

        void IAPContainer.APMouseWheel(MouseEventArgs e) {
        }

        int FSuspend;

        private Updater FUpdaterLayout;

        /// <summary>
        /// Created on first use, with UpdateEnd wired to EndLayoutAction so that finishing an
        /// update resumes layout.
        /// </summary>
        internal Updater UpdaterLayout {
            get {
                if (FUpdaterLayout == null) {
                    FUpdaterLayout = new Updater(this);
                    FUpdaterLayout.UpdateEnd += UpdaterLayout_UpdateEnd;
                }
                return FUpdaterLayout;
            }
        }

        private void UpdaterLayout_UpdateEnd(object sender, EventArgs e) {
            EndLayoutAction();
        }

        internal bool NeedToReLayout;

        /// <summary>
        /// Layout is suspended only when the updater is not already busy, so nested BeginLayout
        /// calls suspend once. EndLayout pairs with this call, and layout resumes through
        /// UpdateEnd.
        /// </summary>
        public void BeginLayout() {
            if (!UpdaterLayout.IsBusy) {
                SuspendLayout();
            }
            UpdaterLayout.BeginUpdate();
        }

        /// <summary>
        /// Resumes without forcing an immediate layout pass; subclasses can override this to lay
        /// out their children.
        /// </summary>
        public virtual void EndLayoutAction() {
            ResumeLayout(false);
        }

        public void EndLayout() {
            UpdaterLayout.EndUpdate();
        }

        private bool disposed;
        /// <summary>
        /// Records every handler added through the new DragOver and DragDrop events so ClearEvents
        /// can detach them. ClearEvents removes each one from both events, which is harmless for
        /// the event it was never added to, and leaves this list as it is.
        /// </summary>
        private List<DragEventHandler> dragEvents = new List<DragEventHandler>();

        public new event DragEventHandler DragOver {
            add {
                base.DragOver += value;
                dragEvents.Add(value);
            }
            remove {
                base.DragOver -= value;
                dragEvents.Remove(value);
            }
        }

        public new event DragEventHandler DragDrop {
            add {
                base.DragDrop += value;
                dragEvents.Add(value);
            }
            remove {
                base.DragDrop -= value;
                dragEvents.Remove(value);
            }
        }

        public void ClearEvents() {
            foreach (DragEventHandler d in dragEvents) {
                base.DragOver -= d;
                base.DragDrop -= d;
            }
        }

        /// <summary>
        /// Close runs only if the control is not yet disposed, and it runs before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool AClose) {
            if (!IsDisposed) {
                Close();
            }
            base.Dispose(AClose);
            disposed = true;
        }

        /// <summary>
        /// Order matters: the appearance closure runs first, then the updater hook is removed, then
        /// the grid's handlers. The appearance handler is removed directly only while the grid is
        /// not disposed, and the grid reference is cleared before the draw data is disposed.
        /// </summary>
        protected virtual void Close() {
            if (FOnDelGrid != null) {
                FOnDelGrid();
                FOnDelGrid = null;
            }

            if (FUpdaterLayout != null) {
                FUpdaterLayout.UpdateEnd -= UpdaterLayout_UpdateEnd;
            }

            if (FUpdaterLayout != null) {
                FUpdaterLayout.UpdateEnd -= UpdaterLayout_UpdateEnd;
            }

            if (Grid != null) {
                Grid.OnGridEvent -= Grid_OnGridEvent;
                if (!Grid.IsDisposed && !Grid.IsDisposed2) {
                    Grid.OLAPPivotAppearanceGeneral.OnChanged -= OLAPAdvancedSettings_OnChanged;
                }
            }

            FOLAP = null;

            if (FDrawData != null) {
                FDrawData.Dispose();
                FDrawData = null;
            }
        }

        /// <summary>
        /// Like Close, but it removes the appearance handler without checking whether the grid is
        /// disposed, and it leaves the closure and updater alone.
        /// </summary>
        protected virtual void CloseContainer() {
            if (Grid != null) {
                Grid.OnGridEvent -= Grid_OnGridEvent;
                Grid.OLAPPivotAppearanceGeneral.OnChanged -= OLAPAdvancedSettings_OnChanged;
                FOLAP = null;
            }
            if (FDrawData != null) {
                FDrawData.Dispose();
                FDrawData = null;
            }
        }

        /// <summary>
        /// Shows the draw data's caption once draw data can be built; otherwise it falls back to
        /// the default text.
        /// </summary>
        public override string ToString() {
            return (DrawData != null ? DrawData.TextSTART : base.ToString());
        }

        bool IAPContainer.Visible {
            get { return this.Visible; }
            set { Visible = value; }
        }
    }
}

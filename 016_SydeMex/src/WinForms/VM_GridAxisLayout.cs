/*
 * Keeps the state behind an OLAP grid's colour-by-member axis settings and turns its changes into
 * grid rebuilds. The chosen foreground axis item's unfiltered first-level members are kept in
 * ForegroundMembers, and the MembersWithColoredForeground property publishes them as a lazily
 * built array of VM_ColoredMember wrappers. Those wrappers read and write colours through a
 * BrushManager shared with the analysis axis layout. The array is dropped and rebuilt whenever
 * something changes it: a grid filter action, a palette change, a change of axis item, or an added
 * or removed member. Each drop is announced with a property-changed notification. A changed member
 * colour, gradient or gradient setting rebuilds the grid's cell set.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    [Obsolete("")]
    public sealed class VM_GridAxisLayout : VM_AxisLayout<Analysis.AnalysisAxesLayout>, IVM_ForeAxisLayout, IVM_BackAxisLayout
    {
        private TOLAPControlGeneral FOlapGrid;
        private VM_Descriptionable FColorForeAxisItem;
        private IEnumerable<VM_ColoredMember> CachedMembersWithColoredForeground;
        /// <summary>
        /// The wrapper array is built on first read and then reused until
        /// ColorForegroundAxisItem_PropertyChanged() sets the cache back to null. ToArray makes the
        /// Where/Select query run only once. Without it, each enumeration would create new wrappers
        /// that carry no event subscriptions.
        /// </summary>
        private IEnumerable<VM_ColoredMember> MembersWithColoredForegroundInternal
        {
            get
            {
                if (CachedMembersWithColoredForeground == null)
                {
                    CachedMembersWithColoredForeground = ForegroundMembers
                        .Where(x => !x.Filtered)
                        .Select(x => new VM_ColoredMember(
                            x,
                            UniqueName => BrushManager.GetBrushForeground(UniqueName),
                            (UniqueName, color) => BrushManager.SetBrushForeground(UniqueName, color, PaletteFore))
                        ).ToArray();
                    // A wrapper whose Color changes triggers a cell-set rebuild through this
                    // handler. The parameterless overload removes the handler again before it
                    // discards the array.
                    CachedMembersWithColoredForeground.ForEach(
                        item => item.PropertyChanged += ColorForegroundAxisItem_PropertyChanged);
                }

                return CachedMembersWithColoredForeground;
            }
        }

        protected override void ColorBackAxisItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ColorBackAxisItem_PropertyChanged(sender, e);
        }

        /// <summary>
        /// A back palette change refreshes the back items. A fore palette change drops the cached
        /// wrappers so the next read builds them against the new palette.
        /// </summary>
        protected override void BrushManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PaletteBack")
            {
                RefreshBackItems();
            }
            if (e.PropertyName == "PaletteFore")
            {
                ColorForegroundAxisItem_PropertyChanged();
            }
        }

        /// <summary>
        /// The grid event subscription made here is removed in CleanUp. The brush manager is taken
        /// from the owning analysis's axis layout, so colours set here are shared with it.
        /// </summary>
        internal VM_GridAxisLayout(Grid.GridAxisLayout gridAxisLayout, TOLAPControlGeneral aolapGrid)
            : base(gridAxisLayout)
        {
            FOlapGrid = aolapGrid;
            FOlapGrid.OnGridEvent += OlapGridEvent;
            _brushManager = aolapGrid.AsOLAPAnalysis().VM_AxisLayout.BrushManager;
        }

        public override void CleanUp()
        {
            if (FOlapGrid != null)
            {
                FOlapGrid.OnGridEvent -= OlapGridEvent;
            }
            if (ColorBackAxisItem != null)
            {
                ColorBackAxisItem = null;
            }
            if (ColorForeAxisItem != null)
            {
                ColorForeAxisItem = null;
            }
            FOlapGrid = null;
            base.CleanUp();
        }

        /// <summary>
        /// A filter action can change which members are Filtered, and both member lists exclude
        /// filtered members, so both are rebuilt. All other grid events are ignored.
        /// </summary>
        private void OlapGridEvent(object Sender, TGridEventArgs EventArgs)
        {
            switch (EventArgs.EventType)
            {
                case TGridEventType.geFilterAction:
                    RefreshBackItems();
                    ColorForegroundAxisItem_PropertyChanged();
                    break;
                default:
                    break;
            }
        }

        public VM_Descriptionable ColorForeAxisItem
        {
            get
            {
                return FColorForeAxisItem;
            }
            // The old item is cleaned up and its members are swapped out before the new value is
            // stored. The cache is then cleared so MembersWithColoredForeground reflects the new
            // item.
            internal set
            {
                if (FColorForeAxisItem == value) return;
                if (FColorForeAxisItem != null)
                {
                    FColorForeAxisItem.CleanUp();
                }
                ChangeForeAxisItem(FColorForeAxisItem, value);
                FColorForeAxisItem = value;
                RaisePropertyChanged("ColorForeAxisItem");
                CachedMembersWithColoredForeground = null;
                RaisePropertyChanged("MembersWithColoredForeground");
            }
        }

        /// <summary>
        /// Each unfiltered member of the old item's first visible level is removed from the
        /// foreground list. Each unfiltered member of the new item's first visible level is added
        /// using the colour the brush manager already holds for it. If that level is not yet
        /// initialized, the cell set is rebuilt before its members are read.
        /// </summary>
        private void ChangeForeAxisItem(VM_Descriptionable Oldvalue, VM_Descriptionable Newvalue)
        {
            if (Oldvalue != null && Oldvalue.IsHierarchy)
            {
                Oldvalue.AsHierarchy.FirstVisibleLevel().Members.Where(x => !x.Filtered).ForEach(
                   RemChagnedForeMembers);
            }

            if (Newvalue != null && Newvalue.IsHierarchy)
            {
                if (!Newvalue.AsHierarchy.FirstVisibleLevel().Initialized)
                {
                    FOlapGrid.CellSet.Rebuild();
                }
                Newvalue.AsHierarchy.FirstVisibleLevel().Members.Where(x => !x.Filtered).ForEach(
                    AddChagnedForeMembers);
            }
        }

        private void RemChagnedForeMembers(TMember AMember)
        {
            ForegroundMembers_Remove(AMember);
        }

        private void AddChagnedForeMembers(TMember AMember)
        {
            ForegroundMembers_Add(AMember, this.BrushManager.GetBrushForeground(AMember.UniqueName));
        }

        /// <summary>
        /// Only a change of a gradient's Model or IsDiscrete affects cell colouring, so only those
        /// two rebuild the grid and re-announce SelectedForeColor.
        /// </summary>
        private void ColorFore_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Model" || e.PropertyName == "IsDiscrete")
            {
                FOlapGrid.CellSet.Rebuild();
                RaisePropertyChanged("SelectedForeColor");
            }
        }

        public VM_ColorGradient SelectedForeColor
        {
            get
            {
                return Model.SelectedColorFore;
            }
            set
            {
                if (SelectedForeColor == value)
                {
                    return;
                }

                // A gradient reporting IsNull is stored as null. Any other gradient is replaced by
                // what TryGetGradient returns for it before it is stored.
                if (value != null && value.IsNull)
                {
                    value = null;
                }
                if (value != null)
                {
                    value = TryGetGradient(value);
                }

                // The change handler moves from the previous gradient to the new one, so only the
                // current gradient can trigger rebuilds.
                if (SelectedForeColor != null)
                {
                    SelectedForeColor.PropertyChanged -= ColorFore_PropertyChanged;
                }
                if (value != null)
                {
                    value.PropertyChanged += ColorFore_PropertyChanged;
                }
                Model.SelectedColorFore = value;
                FOlapGrid.CellSet.Rebuild();

                RaisePropertyChanged("SelectedForeColor");
            }
        }

        public IEnumerable<VM_ColoredMember> MembersWithColoredForeground
        {
            get
            {
                return MembersWithColoredForegroundInternal;
            }
        }

        private void ColorForegroundAxisItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Color")
            {
                FOlapGrid.CellSet.Rebuild();
            }
        }

        /// <summary>
        /// The item is compared with both axis items, so an item used for both back and fore
        /// colouring refreshes both lists.
        /// </summary>
        internal override void RefreshItemsOf(VM_Descriptionable avmDescriptionable)
        {
            if (ColorBackAxisItem == avmDescriptionable)
            {
                RefreshBackItems();
            }
            if (ColorForeAxisItem == avmDescriptionable)
            {
                ColorForegroundAxisItem_PropertyChanged();
            }
        }

        /// <summary>
        /// Each old wrapper is cleaned up and unsubscribed before the cache is cleared. This keeps
        /// discarded wrappers from triggering rebuilds.
        /// </summary>
        private void ColorForegroundAxisItem_PropertyChanged()
        {
            if (CachedMembersWithColoredForeground != null)
            {
                CachedMembersWithColoredForeground
                    .ForEach(item =>
                    {
                        item.CleanUp();
                        item.PropertyChanged -= ColorForegroundAxisItem_PropertyChanged;
                    });
            }

            CachedMembersWithColoredForeground = null;
            RaisePropertyChanged("MembersWithColoredForeground");
        }

        #region TAxisLayout
        internal bool ForegroundMembers_Contains(TMember AMember)
        {
            return ForegroundMembers.Contains(AMember);
        }

        void IVM_ForeAxisLayout.ForegroundMembers_Add(TMember AMember)
        {
            ForegroundMembers_Add(AMember);
        }

        void IVM_ForeAxisLayout.ForegroundMembers_Add(TMember AMember, System.Drawing.Color AColor)
        {
            ForegroundMembers_Add(AMember, AColor);
        }

        void IVM_ForeAxisLayout.ForegroundMembers_Remove(TMember AMember)
        {
            ForegroundMembers_Remove(AMember);
        }

        bool IVM_ForeAxisLayout.HierarchyForegrounded
        {
            get { return HierarchyForegrounded; }
        }

        Palette IVM_ForeAxisLayout.ForegroundPalette
        {
            get { return PaletteFore; }
        }
        #endregion
        internal Palette PaletteFore
        {
            get { return BrushManager.PaletteFore; }
            set { BrushManager.PaletteFore = value; }
        }

        List<TMember> ForegroundMembers = new List<TMember>();


        /// <summary>
        /// Opens a colour picker seeded with the member's current foreground brush colour. If the
        /// dialog is closed with anything other than OK, nothing is added.
        /// </summary>
        internal void ForegroundMembers_Add(TMember AMember)
        {
            TColorPicker dialog = new TColorPicker();
            Color color = this.BrushManager.GetBrushForeground(AMember.UniqueName, false);
            if (dialog.ShowDialog(color) != DialogResult.OK)
            {
                return;
            }
            Color selectedColor = dialog.Picker.SelectColor;
            ForegroundMembers_Add(AMember, selectedColor);
        }


        /// <summary>
        /// The member is added and the cache is dropped before the search, so the rebuilt list
        /// contains a wrapper for AMember. If AMember is filtered, foundItem is null and only the
        /// brush is set.
        /// </summary>
        internal void ForegroundMembers_Add(TMember AMember, Color AColor)
        {
            Model.fGrid.BeginUpdate();
            ForegroundMembers.Add(AMember);
            ColorForegroundAxisItem_PropertyChanged();

            var foundItem = MembersWithColoredForeground.FirstOrDefault(x => x.Model == AMember);

            if (foundItem != null)
                foundItem.Color = AColor;
            // The brush is stored with the fore palette of the brush manager returned for the grid
            // by OLAPToVM_AxisConverter. The rename rule is otherwise the wrapper's unique name,
            // falling back to the member's own.
            var staticBrushManager = OLAPToVM_AxisConverter.GetBrushManager(FOlapGrid);
            this.BrushManager.SetBrushForeground(foundItem?.UniqueName ?? AMember.UniqueName, AColor, staticBrushManager.PaletteFore);

            Model.fGrid.CellSet.Rebuild();
            Model.fGrid.EndUpdate();
        }

        /// <summary>
        /// The list change and the rebuilt-cache notification run inside Begin/EndUpdate on the
        /// grid.
        /// </summary>
        internal void ForegroundMembers_Remove(TMember AMember)
        {
            FOlapGrid.BeginUpdate();
            ForegroundMembers.Remove(AMember);
            ColorForegroundAxisItem_PropertyChanged();
            FOlapGrid.EndUpdate();
        }

        internal void ForegroundMembers_Clear()
        {
            // Force rebuild in BrushManager
            Palette old = this.BrushManager.PaletteFore;
            this.BrushManager.PaletteFore = Palette.Black;
            this.BrushManager.PaletteFore = Palette.White;
            this.BrushManager.PaletteFore = old;
            ForegroundMembers.Clear();
            ColorForegroundAxisItem_PropertyChanged();
        }

        /// <summary>
        /// Reading Count() builds the wrapper cache if it is empty. The result is true once at
        /// least one unfiltered foreground member exists.
        /// </summary>
        internal bool HierarchyForegrounded
        {
            get
            {
                return MembersWithColoredForeground != null &&
                       MembersWithColoredForeground.Count() > 0;
            }
        }

        internal bool IsForegrounded(string p)
        {
            return ColorBackAxisItem != null &&
                ColorBackAxisItem.UniqueName == p;
        }

        internal bool IsBackgrounded(string p)
        {
            return ColorForeAxisItem != null &&
                ColorForeAxisItem.UniqueName == p;
        }
    }
}

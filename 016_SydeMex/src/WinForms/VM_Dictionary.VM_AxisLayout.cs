/*
 * Binds an axes layout model to the grid's background coloring. It lazily builds a BrushManager
 * seeded from the grid's OLAP analysis palettes, keeps the model's list of color gradients and the
 * selected gradient, and tracks which members get their own background color. Members added
 * explicitly are kept in _MembersWithColoredBackground_List. The VM_ColoredMember set is built
 * lazily from that list plus the members of the first visible level of ColorBackAxisItem's
 * hierarchy, and RefreshBackItems discards it when it must be rebuilt. Changes to the selected
 * gradient or to member colors rebuild the grid's cell set, and CleanUp detaches handlers and
 * drops the brush manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SydeMex.Common;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
    #region VM_AxisLayout Declariation
    public class VM_AxisLayout<T> : TViewModel<T>, IVM_BackAxisLayout where T : TAxesLayout
    {
        #region Color gradients
        /// <summary>
        /// Backing field, created on the first read of BrushManager and set back to null by
        /// CleanUp.
        /// </summary>
        internal BrushManager _brushManager;

        internal Palette PaletteBack { get { return BrushManager.PaletteBack; } set { BrushManager.PaletteBack = value;  } }
        internal VM_Descriptionable TooltipAxisItem { get; set; }
        #endregion

        /// <summary>
        /// Creates the manager on first access. If the grid has an OLAP analysis, its background
        /// and foreground palettes are copied; otherwise both are set to Colored. The change
        /// handler is attached once here and detached in CleanUp.
        /// </summary>
        internal BrushManager BrushManager
        {
            get
            {
                if (_brushManager == null)
                {
                    _brushManager = new BrushManager();
                    if (Model.fGrid.AsOLAPAnalysis() != null)
                    {
                        _brushManager.PaletteBack = Model.fGrid.AsOLAPAnalysis().BackgroundPalette;
                        _brushManager.PaletteFore = Model.fGrid.AsOLAPAnalysis().ForegroundPalette;
                    }
                    if (Model.fGrid.AsOLAPAnalysis() == null)
                    {
                        _brushManager.PaletteBack = Palette.Colored;
                        _brushManager.PaletteFore = Palette.Colored;
                    }

                    _brushManager.PropertyChanged += BrushManager_PropertyChanged;
                }
                return _brushManager;
            }
        }
        /// <summary>
        /// Empty hook that derived classes can override to react to brush manager property changes.
        /// </summary>
        protected virtual void BrushManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public override void CleanUp()
        {
            base.CleanUp();
            // If BrushManager was never read, there is no manager and no handler to detach.
            if (_brushManager == null)
                return;
            _brushManager.PropertyChanged -= BrushManager_PropertyChanged;
            _brushManager.CleanUp();
            _brushManager = null;
        }
        /// <summary>
        /// Members explicitly given a background color; these form the first part of
        /// MembersWithColoredBackground.
        /// </summary>
        protected List<TMember> _MembersWithColoredBackground_List = new List<TMember>();
        public VM_AxisLayout(T Arg) : base(Arg)
        {
            
        }
        #region Background
        internal VM_ColorGradient TryGetGradient(VM_ColorGradient scb)
        {
            return TryGetGradient(scb, false);
        }
        /// <summary>
        /// Returns the entry in GradientCollection that IsEqualsTo scb. If there is none, scb is
        /// added to the model's ColorList, the cached collection is reset, the change is raised,
        /// and the lookup runs again. Callers therefore get the instance held by the collection.
        /// </summary>
        internal VM_ColorGradient TryGetGradient(VM_ColorGradient scb, bool isDefault)
        {
            var f = GradientCollection.FirstOrDefault(x => x.IsEqualsTo(scb));
            if (f != null)
                return f;
            Model.ColorList.Add(scb);
            _GradientCollection = null;
            this.RaisePropertyChanged("GradientCollection");

            scb = GradientCollection.FirstOrDefault(x => x.IsEqualsTo(scb));

            return scb;
        }
        internal void AddGradient(VM_ColorGradient vM_ColorGradient)
        {
            Model.ColorList.Add(vM_ColorGradient);
            _GradientCollection = null;
            this.RaisePropertyChanged("GradientCollection");

        }
        internal bool IsDefaultGradient(VM_ColorGradient aVM_ColorGradient)
        {
            return Model.DefaultColorList.Contains(aVM_ColorGradient);
        }

        IEnumerable<VM_ColorGradient> _GradientCollection;
        public IEnumerable<VM_ColorGradient> GradientCollection
        {
            get
            {
                // Cached snapshot of ColorList. OrderBy(x => x != null) puts false before true, so
                // null entries come first and the rest keep their order because OrderBy is stable.
                // The cache is reset whenever a gradient is added.
                return _GradientCollection??(_GradientCollection = Model.ColorList.OrderBy((x) => x != null).ToArray());
            }
        }

        /// <summary>
        /// A gradient whose IsNull is true is stored as null. Any other value is swapped for the
        /// equal instance from the collection, which is added if it is missing. The handler then
        /// moves from the old gradient to the new one, and the cell set is rebuilt if one exists.
        /// </summary>
        public VM_ColorGradient SelectedBackColor
        {
            get { return Model.SelectedColorBack; }
            set
            {
                if (SelectedBackColor == value)
                    return;
                var old = SelectedBackColor;
                if (value != null && value.IsNull)
                    value = null;
                if (value != null)
                {
                    value = TryGetGradient(value);
                }

                if (SelectedBackColor != null)
                    SelectedBackColor.PropertyChanged -= SelectedBackColor_PropertyChanged;
                if (value != null)
                    value.PropertyChanged += SelectedBackColor_PropertyChanged;

                Model.SelectedColorBack = value;
                if (Model.fGrid.CellSet != null)
                    Model.fGrid.CellSet.Rebuild();
                RaisePropertyChanged("SelectedBackColor");
                // The new value is read back from the model, so it may be the collection's
                // instance rather than the object that was assigned.
                OnSelectedBackColorChanged(this, new ValueChangedEventArgs<VM_ColorGradient>(old, SelectedBackColor));
            }
        }
        protected virtual void OnSelectedBackColorChanged(object sender, ValueChangedEventArgs<VM_ColorGradient> e)
        {
            if (SelectedBackColorChanged != null)
                SelectedBackColorChanged.Invoke(this, e);
        }
        /// <summary>
        /// Public delegate field; OnSelectedBackColorChanged invokes it only when it has
        /// subscribers.
        /// </summary>
        public ValueChangedEvent<VM_ColorGradient> SelectedBackColorChanged;
        IEnumerable<VM_Descriptionable> _descriptionableMembersBack;
        internal IEnumerable<VM_Descriptionable> DescriptionableMembersBack
        {
            get
            {
                // Only a hierarchy has levels, so a measure item or no item yields null.
                if (ColorBackAxisItem == null || !ColorBackAxisItem.IsHierarchy)
                    return null;
                // TakeWhile stops at the first hidden level, so visible levels after it are left
                // out. The result is cached until ColorBackAxisItem changes.
                return _descriptionableMembersBack ?? (_descriptionableMembersBack = ColorBackAxisItem.AsHierarchy.Levels.TakeWhile(x => x.Visible).Select(x => new VM_Descriptionable(x, TLayoutArea.laColor)).ToArray());
            }
        }
        VM_Descriptionable _colorBackAxisItem;
        public VM_Descriptionable ColorBackAxisItem
        {
            get { return _colorBackAxisItem; }
            // Cleans up the previous item and resets both caches, so the next reads rebuild them
            // for the new item.
            internal set
            {
                if (_colorBackAxisItem == value)
                    return;
                if (_colorBackAxisItem != null)
                {
                    this._colorBackAxisItem.CleanUp();
                }
                _colorBackAxisItem = value;
                _descriptionableMembersBack = null;
                RaisePropertyChanged("ColorBackAxisItem");
                _MembersWithColoredBackground = null;
                RaisePropertyChanged("MembersWithColoredBackground");
            }
        }
        internal bool HierarchyBackgrounded
        {
            get
            {
                // Reading MembersWithColoredBackground builds the set if it is not cached.
                return MembersWithColoredBackground != null && MembersWithColoredBackground.Any();
            }
        }

        protected IEnumerable<VM_ColoredMember> _MembersWithColoredBackground;
        public IEnumerable<VM_ColoredMember> MembersWithColoredBackground
        {
            get
            {
                MembersWithColoredBackground_Changed();
                return _MembersWithColoredBackground;
            }
        }

        /// <summary>
        /// Builds the set only when the cache is null. Unfiltered members from the explicit list
        /// are wrapped first, then unfiltered members of the first visible level are appended.
        /// Distinct with VM_ColoredMember.Comparer drops duplicates, so a member present in both
        /// places keeps its first wrapper. Each wrapper reads its color from BrushManager and
        /// subscribes to ColorBackAxisItem_PropertyChanged.
        /// </summary>
        protected virtual void MembersWithColoredBackground_Changed()
        {
            if (_MembersWithColoredBackground == null)
            {
                // The setter lambdas capture vm and read its BackgroundPalette only when a color
                // is written, not at build time.
                var vm = OLAPToVM_AxisConverter.VmAxisLayout(Model.Grid);
		        _MembersWithColoredBackground = 
                    _MembersWithColoredBackground_List.Where(x=>!x.Filtered)
                    .Select(x => new VM_ColoredMember(x, GetMemberBackground,
                        (x1, x2) => BrushManager.SetBrushBackground(x1, x2, vm.BackgroundPalette)))
                    .ToArray();
                if (ColorBackAxisItem != null && ColorBackAxisItem.AsHierarchy != null && ColorBackAxisItem.AsHierarchy.FirstVisibleLevel() != null)
                {
                    _MembersWithColoredBackground = _MembersWithColoredBackground.Concat(ColorBackAxisItem.AsHierarchy.FirstVisibleLevel().Members.Where(x => !x.Filtered)
                        .Select(
                            x =>
                            new VM_ColoredMember(x, GetLevelMemberBackground,
                                (x1, x2) => BrushManager.SetBrushBackground(x1, x2, vm.BackgroundPalette))))
                        .Distinct(new VM_ColoredMember.Comparer())
                        .ToArray();
                }
                _MembersWithColoredBackground.ForEach(a => a.PropertyChanged += this.ColorBackAxisItem_PropertyChanged);
            }
        }
        protected virtual void ColorBackAxisItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Color changes trigger a rebuild; other property changes of a colored member are
            // ignored.
            if (e.PropertyName == "Color")
            {
                Model.fGrid.CellSet.Rebuild();
            }
        }
        protected void SelectedBackColor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to the gradient's Model or IsDiscrete rebuilds the cells and raises
            // SelectedBackColor again, even though the reference is unchanged.
            if (e.PropertyName == "Model" || e.PropertyName == "IsDiscrete")
            {
                Model.fGrid.CellSet.Rebuild();
                RaisePropertyChanged("SelectedBackColor");
            }
        }


        /// <summary>
        /// Each wrapper is cleaned and unsubscribed before the cache is dropped, so the next read
        /// rebuilds from the current list and hierarchy.
        /// </summary>
        protected void RefreshBackItems()
        {
            if(_MembersWithColoredBackground != null)
                _MembersWithColoredBackground.ForEach(a =>
                                                          {
                                                              a.CleanUp();
                                                              a.PropertyChanged -= this.ColorBackAxisItem_PropertyChanged;
                                                          });
            _MembersWithColoredBackground = null;
            RaisePropertyChanged("MembersWithColoredBackground");
        }
        internal virtual void RefreshItemsOf(VM_Descriptionable avmDescriptionable)
        {
            // Does nothing unless the given item is the current color item.
            if (ColorBackAxisItem == avmDescriptionable)
                RefreshBackItems();
        }
        #endregion


        #region IVM_BackAxisLayout
        /// <summary>
        /// The explicit interface members below forward to the internal implementations.
        /// </summary>
        void IVM_BackAxisLayout.BackgroundMembers_Add(TMember AMember)
        {
            BackgroundMembers_Add(AMember);
        }

        void IVM_BackAxisLayout.BackgroundMembers_Add(TMember AMember, Color AColor)
        {
            BackgroundMembers_Add(AMember, AColor);
        }

        void IVM_BackAxisLayout.BackgroundMembers_Remove(TMember AMember)
        {
            BackgroundMembers_Remove(AMember);
        }

        bool IVM_BackAxisLayout.HierarchyBackgrounded
        {
            get { return HierarchyBackgrounded; }
        }

        Palette IVM_BackAxisLayout.BackgroundPalette
        {
            get { return PaletteBack; }
        }

        VM_ColorGradient IVM_BackAxisLayout.TryGetGradient(VM_ColorGradient scb, bool isDefault)
        {
            return TryGetGradient(scb, isDefault);
        }

        #endregion
        /// <summary>
        /// Opens a color picker preset to the member's current background, looked up by UniqueName.
        /// If the dialog does not return OK, nothing changes.
        /// </summary>
        internal void BackgroundMembers_Add(TMember AMember)
        {
            var picker = new TColorPicker();
            var color = BrushManager.GetBrushBackground(AMember.UniqueName, false);
            if (picker.ShowDialog(color) != DialogResult.OK)
                return;
            var clr = picker.Picker.SelectColor;
            BackgroundMembers_Add(AMember, clr);
        }


        internal void BackgroundMembers_Add(TMember AMember, Color AColor)
        {
            // If a wrapper already exists, whether from the list or from the hierarchy level, only
            // its color is updated and the list stays unchanged.
            var item = MembersWithColoredBackground.FirstOrDefault(x => x.Model == AMember);
            if (item != null)
            {
                item.Color = AColor;
                return;
            }

            _MembersWithColoredBackground_List.Add(AMember);
            RefreshBackItems();
            // A filtered member gets no wrapper, so it stays in the list but its color is not
            // applied.
            item = MembersWithColoredBackground.FirstOrDefault(x => x.Model == AMember);
            if(item != null)
            {
                item.Color = AColor;
            }
        }

        internal void BackgroundMembers_Clear()
        {
            var p = this.BrushManager.PaletteBack;
            this.BrushManager.PaletteBack = Palette.Black;
            this.BrushManager.PaletteBack = Palette.White;

            // PaletteBack ends as it was before the call, after passing through Black and White
            // via BrushManager's setter.
            this.BrushManager.PaletteBack = p;
            // After clearing, the rebuilt set holds only the hierarchy level members. The cell set
            // is rebuilt without the null check used by SelectedBackColor.
            _MembersWithColoredBackground_List.Clear();
            RefreshBackItems();
            Model.fGrid.CellSet.Rebuild();
        }

        internal void BackgroundMembers_Remove(TMember AMember)
        {
            // The removal and the refresh run between BeginUpdate and EndUpdate. A member that
            // also belongs to the first visible level is re-added by the rebuild.
            Model.fGrid.BeginUpdate();
            _MembersWithColoredBackground_List.Remove(AMember);
            
            RefreshBackItems();

            Model.fGrid.EndUpdate();
        }

        internal bool BackgroundMembers_Contains(TMember AMember)
        {
            // Checks only the explicit list, not members that come from the hierarchy level.
            return _MembersWithColoredBackground_List.Contains(AMember);
        }

        public Color GetColorForValue(double value)
        {
            // Returns Blue when there is no color item or the item is not a measure.
            if (ColorBackAxisItem == null || !ColorBackAxisItem.IsMeasure)
                return Color.Blue;
            var ranges = SydeMex.Common.RadarUtils.GetRangeAxis(ColorBackAxisItem.AsMeasure, Model.fGrid);
            var diff = ranges.Item2 - ranges.Item1;
            // Maps value to its fraction of the measure's range. For example, with a range of 10
            // to 30, the value 25 gives (25 - 10) / 20 = 0.75, which is passed to ColorBetween. If
            // no gradient is selected, the method returns Black.
            var res = (value - ranges.Item1) / diff;
            if (SelectedBackColor != null)
                return SelectedBackColor.ColorBetween(res);
            return Color.Black;
        }
        /// <summary>
        /// Color getter for wrappers of hierarchy level members; it uses the same lookup as
        /// GetMemberBackground.
        /// </summary>
        private Color GetLevelMemberBackground(string a)
        {
            return this.BrushManager.GetBrushBackground(a);
        }
        /// <summary>
        /// Color getter for wrappers of explicitly added members, reading BrushManager by member
        /// name.
        /// </summary>
        private Color GetMemberBackground(string a)
        {
            return this.BrushManager.GetBrushBackground(a);
        }
    }
	#endregion
}

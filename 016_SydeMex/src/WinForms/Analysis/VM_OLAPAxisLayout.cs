/*
 * Exposes the axis layout of an OLAP analysis as bindable lists of shape, size, detail and
 * foreground-colored members, and keeps them in step with the analysis grid. The constructor
 * subscribes to the analysis's grid events, and CleanUp detaches that handler again. When nodes
 * are rebuilt, the handler refreshes the back colors, shape and size lists. The shape, size and
 * foreground lists are built lazily: setters and refresh methods null the backing field and raise
 * a notification, and the next getter read rebuilds the list. Foreground color and gradient
 * changes rebuild the grid's cell set.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SydeMex.WinForms.Analysis
{
    public class VM_OLAPAxisLayout : VM_AxisLayout<AnalysisAxesLayout>, IVM_BackAxisLayout, IVM_ForeAxisLayout, IVM_SizeAxisLayout, IVM_DetailsAxisLayout, IVM_ShapeAxisLayout
    {
		private TOLAPAnalysis fOLAPChart;
		internal TOLAPAnalysis OLAPAnalysis { get { return fOLAPChart; } }



		/// <summary>
		/// Lets the base notify first, then runs side effects keyed by property name. The nested
		/// call for "ColorAxisItems" matches no branch, so it does not recurse further.
		/// </summary>
		protected override void RaisePropertyChanged(string propertyName)
		{
			base.RaisePropertyChanged(propertyName);

			if (propertyName == "ColorBackAxisItem")
			{
				ColorBackAxisItem_Changed();
				RaisePropertyChanged("ColorAxisItems");
			}

            if (propertyName == "ColorForeAxisItem")
            {
                RefreshForeItems();
            }

            if (propertyName == "DetailsAxisItems")
            {
                DetailsAxisItems_Changed();
            }

            // The cell set is rebuilt for a new size mode only while the analysis is not inside an
            // update batch.
            if (propertyName == "SizeMode" && !OLAPAnalysis.IsUpdating)
            {
                OLAPAnalysis.CellSet.Rebuild();
            }
        }



        // Foregound
        private List<TMember> fMembersFore = new List<TMember>();



        // Shape
        private IEnumerable<VM_ShapeMember> fShape = null;
        private VM_Descriptionable fShapeAxisItem = null;



        // Size
        private List<TMember> fMembersSize = new List<TMember>();
        private IEnumerable<VM_SizeMember> fSize = null;
		private SizeMode fSizeMode;
		private VM_Descriptionable fSizeAxisItem = null;



		// Dtails
		private IEnumerable<VM_Descriptionable> fDetails;
        /// <summary>
        /// Foreground colored members; null means stale, and GetCache rebuilds it on the next read
        /// of MembersWithColoredForeground.
        /// </summary>
        private IEnumerable<VM_ColoredMember> cache;

        private VM_Descriptionable fColorForeAxisItem = null;


		#region CTOR

		internal VM_OLAPAxisLayout(AnalysisAxesLayout gridAxisLayout
									, TOLAPAnalysis aOLAPChart)
			: base(gridAxisLayout)
		{
			this.fOLAPChart = aOLAPChart;

			OLAPAnalysis.OnGridEvent += GridEventHandler;
		}


		public override void CleanUp()
		{
			// fOLAPChart is nulled just below, so this check lets a second CleanUp call pass
			// without touching the analysis.
			if (OLAPAnalysis != null)
			{
				OLAPAnalysis.OnGridEvent -= GridEventHandler;
			}

            fOLAPChart = null;

			base.CleanUp();
		}


		void GridEventHandler(object a, TGridEventArgs b)
		{
			// Only node rebuilds are handled; every other grid event type is ignored here.
			switch (b.EventType)
			{
				case TGridEventType.geRebuildNodes:
					ColorBackAxisItem_Changed();
					ShapeAxisItem_Changed();
					SizeAxisItem_Changed();
					DetailsAxisItems_Changed();
					break;
			}
		}

		private void ColorBackAxisItem_Changed()
		{
			RefreshBackItems();
			RaisePropertyChanged("ColorAxisItems");
		}

		private void ShapeAxisItem_Changed()
		{
			// Old members are cleaned up before the list is replaced.
			if (fShape != null)
			{
                fShape.ForEach(x => x.CleanUp());
			}

			List<VM_ShapeMember> newItems = new List<VM_ShapeMember>();
			// With no chart or no shape members, fShape becomes an empty list rather than null, so
			// the getter does not keep rebuilding it.
			if (OLAPAnalysis.CellSetChart != null
					&& OLAPAnalysis.CellSetChart.ShapeChartMembers != null)
			{
				newItems.AddRange(OLAPAnalysis.CellSetChart.ShapeChartMembers
									.Select(cm => new VM_ShapeMember(cm)));
			}

			fShape = newItems;

			RaisePropertyChanged("ShapeAxisItems");
		}

        private void SizeAxisItem_Changed()
		{
			if (fSize != null)
			{
                fSize.ForEach(x => x.CleanUp());
			}

			List<VM_SizeMember> newItems = new List<VM_SizeMember>();
			if (OLAPAnalysis.CellSetChart != null
					&& OLAPAnalysis.CellSetChart.SizeChartMembers != null)
			{
				newItems.AddRange(OLAPAnalysis.CellSetChart.SizeChartMembers
									.Select(cm => new VM_SizeMember(cm)));
			}

			fSize = newItems;

			RaisePropertyChanged("SizeAxisItems");
		}

		private void DetailsAxisItems_Changed()
		{
		}
        #endregion


        [Obsolete("Use MembersWithColoredBackground properties")]
        public IEnumerable<VM_ColoredMember> ColorAxisItems => MembersWithColoredBackground;

        public IEnumerable<VM_ShapeMember> ShapeAxisItems
		{
			get
			{
				if (fShape == null)
					ShapeAxisItem_Changed();
				return fShape;
			}
		}

        public VM_Descriptionable ShapeAxisItem
        {
            get
            {
                return fShapeAxisItem;
            }
            internal set
            {
                // Assigning the current item is a no-op; otherwise the outgoing item is cleaned up
                // before being replaced.
                if (fShapeAxisItem == value)
                    return;

                if (fShapeAxisItem != null)
                {
                    fShapeAxisItem.CleanUp();
                }

                fShapeAxisItem = value;

                RaisePropertyChanged("ShapeAxisItem");

                // Nulling fShape makes the next ShapeAxisItems read rebuild the list from the
                // chart.
                fShape = null;
                RaisePropertyChanged("ShapeAxisItems");
            }
        }
        public IEnumerable<VM_SizeMember> SizeAxisItems
		{
			get
			{
				if (fSize == null)
					SizeAxisItem_Changed();
				return fSize;
			}
		}
        public SizeMode SizeMode
		{
			get
			{
				return fSizeMode;
			}
			set
			{
				if (fSizeMode == value)
					return;

				fSizeMode = value;

				RaisePropertyChanged("SizeMode");

				// Size members are rebuilt lazily on the next SizeAxisItems read, so they pick up
				// the new mode.
				fSize = null;
				RaisePropertyChanged("SizeAxisItems");
			}
		}

        public VM_Descriptionable SizeAxisItem
        {
            get
            {
                return fSizeAxisItem;
            }
            internal set
            {
                if (fSizeAxisItem == value)
                    return;

                if (fSizeAxisItem != null)
                {
                    fSizeAxisItem.CleanUp();
                }

                fSizeAxisItem = value;

                RaisePropertyChanged("SizeAxisItem");

                fSize = null;
                RaisePropertyChanged("SizeAxisItems");
            }
        }
        public IEnumerable<IDescriptionable> DetailsAxisItems
		{
			get
			{
				return fDetails;
			}
			internal set
			{
				// The casts force a reference comparison, bypassing any == overload on the element
				// types.
				if ((object)fDetails == (object)value)
					return;

				if (fDetails != null)
				{
                    fDetails.ForEach(x => x.CleanUp());
				}

				fDetails = value as IEnumerable<VM_Descriptionable>;

				RaisePropertyChanged("DetailsAxisItems");
			}
		}
		
        public VM_Descriptionable ColorForeAxisItem
        {
            get
            {
                return fColorForeAxisItem;
            }
            internal set
            {
                if (fColorForeAxisItem == value)
                    return;

                if (fColorForeAxisItem != null)
                {
                    fColorForeAxisItem.CleanUp();
                }

                fColorForeAxisItem = value;

                RaisePropertyChanged("ColorForeAxisItem");

                cache = null;
                RaisePropertyChanged("MembersWithColoredForeground");
            }
        }
        /// <summary>
        /// The gradient lives on the model, not in this class, so reading it always reflects
        /// Model.SelectedColorFore.
        /// </summary>
        public VM_ColorGradient SelectedForeColor
		{
			get
			{
                return this.Model.SelectedColorFore;
			}
			set
			{
				if (SelectedForeColor == value)
					return;

                VM_ColorGradient oldValue = SelectedForeColor;

				// A gradient that reports IsNull is stored as null, which means no foreground
				// gradient.
				if (value != null && value.IsNull) {
                    value = null;
                }

				if (value != null)
					value = TryGetGradient(value);

                // The change handler moves from the old gradient to the new one, so only the
                // selected gradient can trigger cell rebuilds.
                if (SelectedForeColor != null)
                {
                    SelectedForeColor.PropertyChanged -= SelectedForeColor_PropertyChanged;
                }

                if (value != null)
                {
                    value.PropertyChanged += SelectedForeColor_PropertyChanged;
                }

                this.Model.SelectedColorFore = value;
                Model.fGrid.CellSet.Rebuild();

                RaisePropertyChanged("SelectedForeColor");

				// Listeners receive the value read before the change and the value stored after
				// normalization.
				OnSelectedForeColorChanged(this, new ValueChangedEventArgs<VM_ColorGradient>(oldValue, SelectedForeColor));
			}
		}
        /// <summary>
        /// A plain delegate field, not an event; OnSelectedForeColorChanged invokes it only when it
        /// is non-null.
        /// </summary>
        public ValueChangedEvent<VM_ColorGradient> SelectedForeColorChanged;
		protected virtual void OnSelectedForeColorChanged(object sender, ValueChangedEventArgs<VM_ColorGradient> e)
		{
			if (SelectedForeColorChanged != null)
			{
				SelectedForeColorChanged(this, e);
			}
		}

        void SelectedForeColor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Model or IsDiscrete on the selected gradient affect cell rendering;
            // other property changes are ignored.
            if (e.PropertyName == "Model" || e.PropertyName == "IsDiscrete")
            {
                Model.fGrid.CellSet.Rebuild();
                RaisePropertyChanged("SelectedForeColor");
            }
        }
        /// <summary>
        /// Attached to every cached colored member, so a member color change repaints the cells.
        /// </summary>
        void memCol_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Color")
            {
                Model.fGrid.CellSet.Rebuild();
            }
        }
        /// <summary>
        /// Reading this builds the foreground cache if it is stale; it is true when at least one
        /// colored member exists.
        /// </summary>
        internal bool HierarchyForegrounded =>
            this.MembersWithColoredForeground != null && this.MembersWithColoredForeground.Count() > 0;
        public IEnumerable<VM_ColoredMember> MembersWithColoredForeground
        {
            get
            {
                GetCache();
                return cache;
            }
        }

        /// <summary>
        /// Builds the cache from explicitly added foreground members first, then appends the
        /// unfiltered members of the foreground hierarchy's first visible level. Distinct keeps the
        /// first occurrence, so an explicitly added member wins over a level member that the
        /// comparer treats as equal. Each member reads its color from BrushManager and writes it
        /// back under the palette of the VM resolved for the grid.
        /// </summary>
        void GetCache()
        {
            if (cache != null)
            {
                return;
            }
            IVM_ForeAxisLayout vm = OLAPToVM_AxisConverter.VmForeAxisLayout(Model.Grid);
            cache = fMembersFore
                .Where(x => !x.Filtered)
                .Select(x => new VM_ColoredMember(
                    x,
                    GetMemberColor,
                    (x1, x2) => BrushManager.SetBrushForeground(x1, x2, vm.ForegroundPalette)))
                .ToArray();

            if (ColorForeAxisItem?.AsHierarchy?.FirstVisibleLevel() != null)
            {
                cache = cache
                    .Concat(
                    ColorForeAxisItem.AsHierarchy.FirstVisibleLevel().Members
                        .Where(x => !x.Filtered)
                        .Select(x => new VM_ColoredMember(
                            x,
                            GetLevelMemberColor,
                            (x1, x2) => BrushManager.SetBrushForeground(x1, x2, vm.ForegroundPalette))) )
                    .Distinct(new VM_ColoredMember.Comparer())
                    .ToArray();
            }

            // Subscribing here pairs with the unsubscribe in RefreshForeItems, so each cache
            // generation is detached before being dropped.
            cache.ForEach(a => a.PropertyChanged += memCol_PropertyChanged);

            System.Drawing.Color GetMemberColor(string a) => BrushManager.GetBrushForeground(a);
            System.Drawing.Color GetLevelMemberColor(string a) => BrushManager.GetBrushForeground(a);
        }

        /// <summary>
        /// Uses the current size axis item and size mode of this layout.
        /// </summary>
        public double GetSizeForValue(double value) => VM_ChartAxisLayout.GetSizeForValue(value, SizeAxisItem, SizeMode, OLAPAnalysis);

        /// <summary>
        /// Cleans up and detaches every cached member, then invalidates the cache so the next read
        /// rebuilds it.
        /// </summary>
        protected void RefreshForeItems()
		{
			if (cache != null)
			{
				cache.ForEach(a =>
				{
					a.CleanUp();
					a.PropertyChanged -= memCol_PropertyChanged;
				});
			}
			cache = null;
            RaisePropertyChanged("MembersWithColoredForeground");
		}

		/// <summary>
		/// The explicit interface members forward to the internal methods below.
		/// </summary>
		void IVM_ForeAxisLayout.ForegroundMembers_Add(TMember AMember)
		{
			ForegroundMembers_Add(AMember);
		}

		void IVM_ForeAxisLayout.ForegroundMembers_Add(TMember AMember, Color AColor)
		{
			ForegroundMembers_Add(AMember, AColor);
		}

		void IVM_ForeAxisLayout.ForegroundMembers_Remove(TMember AMember)
		{
			ForegroundMembers_Remove(AMember);
		}

		bool IVM_ForeAxisLayout.HierarchyForegrounded => HierarchyForegrounded;

		Palette IVM_ForeAxisLayout.ForegroundPalette => BrushManager.PaletteFore;

		internal Palette PaletteFore
		{
			get { return BrushManager.PaletteFore; }
			set { BrushManager.PaletteFore = value; }
		}

		/// <summary>
		/// Opens a color picker seeded with the member's current foreground brush; if the dialog is
		/// cancelled, nothing changes.
		/// </summary>
		internal void ForegroundMembers_Add(TMember AMember)
		{
			TColorPicker PickerDlg = new TColorPicker();

			Color ACurrentBrushColor = BrushManager.GetBrushForeground(AMember.UniqueName, false);

			if (PickerDlg.ShowDialog(ACurrentBrushColor) != DialogResult.OK)
			{
				return;
			}

			Color AColor = PickerDlg.Picker.SelectColor;

			ForegroundMembers_Add(AMember, AColor);
		}

		/// <summary>
		/// The grid update bracket groups the list change, color assignment and cell rebuild into
		/// one batch.
		/// </summary>
		internal void ForegroundMembers_Add(TMember AMember, Color AColor)
		{
			Model.fGrid.BeginUpdate();

			fMembersFore.Add(AMember);

			// The cache is invalidated and then rebuilt by the next line's read, so it includes
			// the newly added member.
			RefreshForeItems();
			var vm = MembersWithColoredForeground.FirstOrDefault(x => x.Model == AMember);
			// FirstOrDefault returns null when the member is filtered out of the cache.
			if (vm != null)
				vm.Color = AColor;

			// The brush is stored even when the member was filtered out, falling back to the
			// member's own unique name.
			BrushManager.SetBrushForeground(vm?.UniqueName ?? AMember.UniqueName, AColor, OLAPAnalysis.ForegroundPalette);
			Model.fGrid.CellSet.Rebuild();
			Model.fGrid.EndUpdate();
		}

		internal void ForegroundMembers_Remove(TMember AMember)
		{
			OLAPAnalysis.BeginUpdate();

			// List.Remove drops only the first matching entry and does nothing if the member is
			// absent.
			fMembersFore.Remove(AMember);

			RefreshForeItems();

			OLAPAnalysis.EndUpdate();
		}

		/// <summary>
		/// Turns a cell value into a size. Null data gives 1. Otherwise the value is converted to
		/// double, and a non-numeric value throws out of this method. The result then passes
		/// through GetFontSize with the cell address and the analysis's current size mode, so data
		/// 5 goes in as 5.0.
		/// </summary>
		internal static double GetSizeForValue(IDataCell p, TOLAPAnalysis tOLAPAnalysis)
		{
			if (p.Data == null)
			{
				return 1;
			}

			double s = 1;
			try
			{
				s = System.Convert.ToDouble(p.Data);
			}
			catch (Exception)
			{
				throw;
			}

			s = tOLAPAnalysis.GetFontSize(p.Address, s, tOLAPAnalysis.VM_AxisLayout.SizeMode);
			return s;
		}




        /// <summary>
        /// The built-in gradient over AModel is replaced by one over a copy of it, so the built-in
        /// list keeps the gradient as it was while AModel goes on as an edited gradient.
        /// </summary>
        internal void ReplaceGradient(TGradientColor AModel)
        {
            // The gradient is found by model reference; if AModel is not in the built-in list,
            // nothing is replaced.
            int i = Model.DefaultColorList.FindIndex(x => x.Model == AModel);
            if (i < 0) return;
            TGradientColor copy = new TGradientColor();
            copy.Assign(AModel);
            // The slot gets a new VM_ColorGradient over the copy, so the previous wrapper around
            // AModel is no longer in the list.
            Model.DefaultColorList[i] = new VM_ColorGradient(copy);
        }
	}
}

/*
 * Puts a measure entry in the simple pivot list and, when its measure is the one bound to the
 * back-color or fore-color axis, shows a legend control for that axis below it. CreateDrawData
 * decides which legends exist, grows the item's desired height to fit them and builds FSDD, which
 * OnDraw uses to paint the background behind them. Changes from the grid and its view model lead
 * to a relayout, a new selection in the legends, or a full rebuild. Legend selections and clicks
 * are written back to the grid's axis layout view models or sent to its delete and edit-gradient
 * commands. Close removes every subscription and disposes the legends.
 */
#pragma warning disable 1591

namespace SydeMex.WinForms
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.ComponentModel;
	using SydeMex.Common;

	internal class TAPSIMPLEListMeasItem : TAPSIMPLEListItemBtn
	{
		/// <summary>
		/// Second draw data that OnDraw paints over the container's full height, so the background
		/// also covers the legend strip.
		/// </summary>
		TDrawDataAdvanced FSDD = null;

		/// <summary>
		/// Legends are added to _List's Controls, not to this item, so
		/// RefreshLayoutForLegendsElements places them in list coordinates.
		/// </summary>
		TMeasureLegend backLegendComboBox = null;
		TMeasureLegend foreLegendComboBox = null;

		/// <summary>
		/// Running this action unsubscribes from the pivot view model and then sets itself to null,
		/// so calling Close a second time does nothing more.
		/// </summary>
		private Action _propertyChangedDelegate;

		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				if (base.Height == value)
					return;

				base.Height = value;
			}
		}

		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		internal override SydeMex.Common.ISettings Settings
		{
			get { return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasureItem]; }
		}

		public TAPSIMPLEListMeasItem(TAPSIMPLEList AList,
			TDrawDataChangeAbleAdvanced ADrawDataChange, object AData)
			: base(AList, ADrawDataChange, AData)
		{
			Smallest = false;
			if (_List.Grid != null)
			{
				// This view model reports changes to the selected colors and to the gradient list.
				INotifyPropertyChanged pivot = _List.Grid.GetVM_NotifyPropertyChanged();
				pivot.PropertyChanged += OnPivotPropertyChanged;
				if (_propertyChangedDelegate != null)
				{
					_propertyChangedDelegate();
				}
				// The closure holds the same pivot instance that was subscribed, so the same
				// instance is the one unsubscribed later.
				_propertyChangedDelegate = () =>
				{
					pivot.PropertyChanged -= OnPivotPropertyChanged;
					pivot = null;
					_propertyChangedDelegate = null;
				};
			}
			// Only the "Skin" change is acted on, and Close removes this handler.
			_List.Grid.PropertyNameChanged += OnGridPropertyNameChanged;
		}

		private void OnGridPropertyNameChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Skin")
			{
				RefreshLayoutForLegendsElements();
			}
		}

		protected override void RaisePropertyChanged(string propertyName)
		{
			base.RaisePropertyChanged(propertyName);

			// Legends are placed from the item's Top, Left, Width and Height, so a change to any
			// of them moves the legends too.
			if (propertyName == "Top" ||
				propertyName == "Left" ||
				propertyName == "Width" ||
				propertyName == "Height")
			{
				RefreshLayoutForLegendsElements();
			}
		}

		private void OnPivotPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedBackColor")
			{
				// This updates the selection in both legends, not only the back one.
				RefreshSelectedGradients();
			}
			if (e.PropertyName == "GradientCollection")
			{
				InvalidateDrawData();
				// The legends are closed first so that CreateDrawData builds new ones and refills
				// their Items from the new gradient list; an open legend would otherwise be kept
				// with its old items.
				CloseBackLegendControl();
				CloseForeLegendControl();
				CreateDrawData();
			}
		}

		private void RefreshSelectedGradients()
		{
			if (backLegendComboBox != null)
			{
				var backLayout = _List.Grid.VmAxisLayout();
				var legend = backLayout.SelectedBackColor;
				// When the view model has no selection, the legend keeps the selection it already
				// shows.
				if (legend != null)
					backLegendComboBox.SelectedIndex = backLegendComboBox.Items.IndexOf(legend);
			}
			if (foreLegendComboBox != null)
			{
				var foreLayout = _List.Grid.VmForeAxisLayout();
				var foreLegend = foreLayout.SelectedForeColor;
				if (foreLegend != null)
					foreLegendComboBox.SelectedIndex = foreLegendComboBox.Items.IndexOf(foreLegend);
			}
		}

		public override void ClearEvents()
		{
			// The item's own handlers and legends are released before the base class clears its
			// events.
			Close();

			base.ClearEvents();
		}

		protected override void Close()
		{
			if (_List != null && _List.Grid != null)
			{
				_List.Grid.PropertyNameChanged -= OnGridPropertyNameChanged;
			}
			if (_propertyChangedDelegate != null)
			{
				_propertyChangedDelegate();
			}
			CloseBackLegendControl();
			CloseForeLegendControl();
			base.Close();
		}

		private void CloseForeLegendControl()
		{
			if (foreLegendComboBox != null)
			{
				foreLegendComboBox.EditClick -= OnForeLegendEditClicked;
				foreLegendComboBox.CloseClick -= OnForeLegendCloseClicked;
				foreLegendComboBox.SelectedIndexChanged -= OnForeLegendSelectedIndexChanged;
				// The legend is detached from _List before it is disposed, so the list no longer
				// holds a disposed child.
				foreLegendComboBox.Parent = null;
				foreLegendComboBox.Dispose();
			}

			foreLegendComboBox = null;
		}

		private void CloseBackLegendControl()
		{
			if (backLegendComboBox != null)
			{
				backLegendComboBox.EditClick -= OnBackLegendEditClicked;
				backLegendComboBox.CloseClick -= OnBackLegendCloseClicked;
				backLegendComboBox.SelectedIndexChanged -= OnBackLegendSelectedIndexChanged;
				backLegendComboBox.Parent = null;
				backLegendComboBox.Dispose();
			}

			backLegendComboBox = null;
		}

		protected override void Grid_OnGridEvent(Object Sender, TGridEventArgs e)
		{
			base.Grid_OnGridEvent(Sender, e);
		}

		protected override void CreateDrawData()
		{
			base.CreateDrawData();

			// The base call may run after the item is disposed; in that case no legends or FSDD
			// are built.
			if (IsDisposed)
			{
				return;
			}

			// FSDD is recreated below only when at least one legend exists. It stays null
			// otherwise.
			if (FSDD != null)
			{
				FSDD.Dispose();
				FSDD = null;
			}

			IAPContainer container = this;
			IAPDragItem cont = this;

			// Height grows by each legend's height plus its vertical padding. For example, a
			// recommended height of 20 plus a back legend 22 high with Padding(2) gives 20+22+4 =
			// 46. A fore legend 22 high with Padding(1) then gives 46+22+2 = 70, and the extra
			// pixel makes it 71.
			int width = container.RecomendedSize.Width;
			int height = container.RecomendedSize.Height;

			// A legend the item still shows is kept, and one it no longer shows is torn down, so
			// repeated calls never leave duplicate controls in _List. Under Mono a transparent child
			// of a legend is painted through the legend and _List, whose items make their draw data
			// on the way: disposing that legend there broke the paint (after a loaded state).

			var backLayoutVm = _List.Grid.VmAxisLayout();
			var foreLayoutVm = _List.Grid.VmForeAxisLayout();
			var gradientCollection = _List.Grid.GetGradientCollection();
			// A legend appears only when the axis item's measure has the same UniqueName as this
			// item's data.
			if (backLayoutVm != null
					&& backLayoutVm.ColorBackAxisItem != null
					&& backLayoutVm.ColorBackAxisItem.AsMeasure != null
					&& backLayoutVm.ColorBackAxisItem.AsMeasure.UniqueName == ((IDescriptionable)cont.Data).UniqueName)
			{
				if (backLegendComboBox == null)
				{
					backLegendComboBox = new TMeasureLegend(_List.Grid);
					backLegendComboBox.Paint += OnLegendList_Paint;
					backLegendComboBox.Padding = new System.Windows.Forms.Padding(2);
					backLegendComboBox.LayoutArea = TLayoutArea.laColor;
					backLegendComboBox.Width = container.RecomendedSize.Width;
					backLegendComboBox.EditClick += OnBackLegendEditClicked;
					backLegendComboBox.CloseClick += OnBackLegendCloseClicked;
					// Items and the initial selection are set before SelectedIndexChanged is
					// hooked, so filling the legend does not write back to the view model.
					NotifyCollectionChangedEventHandlerForLegendComboBox(gradientCollection, backLegendComboBox);
					backLegendComboBox.SelectedIndexChanged += OnBackLegendSelectedIndexChanged;
					_List.Controls.Add(backLegendComboBox);
				}
				height += backLegendComboBox.Height + backLegendComboBox.Padding.Vertical;
			}
			else
				CloseBackLegendControl();

			if (foreLayoutVm != null
					&& foreLayoutVm.ColorForeAxisItem != null
					&& foreLayoutVm.ColorForeAxisItem.AsMeasure != null
					&& foreLayoutVm.ColorForeAxisItem.AsMeasure.UniqueName == ((IDescriptionable)cont.Data).UniqueName)
			{
				if (foreLegendComboBox == null)
				{
					foreLegendComboBox = new TMeasureLegend(_List.Grid);
					foreLegendComboBox.Paint += OnLegendList_Paint;
					foreLegendComboBox.Padding = new System.Windows.Forms.Padding(1);
					foreLegendComboBox.LayoutArea = TLayoutArea.laColorFore;
					foreLegendComboBox.Width = container.RecomendedSize.Width;
					foreLegendComboBox.EditClick += OnForeLegendEditClicked;
					foreLegendComboBox.CloseClick += OnForeLegendCloseClicked;
					NotifyCollectionChangedEventHandlerForLegendComboBox(gradientCollection, foreLegendComboBox);
					foreLegendComboBox.SelectedIndexChanged += OnForeLegendSelectedIndexChanged;
					_List.Controls.Add(foreLegendComboBox);
				}
				height += foreLegendComboBox.Height + foreLegendComboBox.Padding.Vertical;
			}
			else
				CloseForeLegendControl();

			if (backLegendComboBox != null || foreLegendComboBox != null)
			{
				// FSDD copies the item's model but gets its own fresh settings.
				FSDD = new TDrawDataAdvanced(
					_DrawData.Model,
					true);
				FSDD.DrawDataChangeble = new TDrawDataChangeAbleAdvanced(new SydeMex.Common.TSettings());
				FSDD.Assign(_DrawData.Model);

				height++;
			}

			// The desired size is set before the relayout, so the legends end up below the item's
			// final placement.
			container.DesiredSize = new Size(width, height);
			RefreshLayoutForLegendsElements();
		}

		private void OnLegendList_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (backLegendComboBox != null)
			{
				// Each paint gives the legends the item's current background so they blend with
				// it.
				backLegendComboBox.BackColor = GetCurrentBackgroundColor();
			}
			if (foreLegendComboBox != null)
			{
				foreLegendComboBox.BackColor = GetCurrentBackgroundColor();
			}
		}

		private void NotifyCollectionChangedEventHandlerForLegendComboBox(IEnumerable<VM_ColorGradient> aradientCollection, TMeasureLegend a)
		{
			if (a == null)
				return;
			// Items are rebuilt from scratch, so calling this again does not create duplicates.
			a.Items.Clear();
			foreach (var b in aradientCollection)
			{
				a.Items.Add(b);
			}
			RefreshSelectedGradients();
		}

		private void OnBackLegendCloseClicked(object sender, EventArgs e)
		{
			TMember backLegend = ((IAPDragItem)this).Data as TMember;
			// The close button removes this measure from the color area through the grid's delete
			// command.
			VM_Descriptionable item = new VM_Descriptionable(_List.Grid.Measures.Find(backLegend.UniqueName), TLayoutArea.laColor);
			_List.Grid.DeleteCommandExecuted(this, new ExecutedRoutedEventArgs(item));
		}

		private void OnBackLegendEditClicked(object sender, EventArgs e)
		{
			var itemClicked = backLegendComboBox.SelectedItem;
			// An edit click with no gradient selected is ignored.
			if (itemClicked == null)
			{
				return;
			}
			_List.Grid.EditGradientCommandExecuted(this, new ExecutedRoutedEventArgs(backLegendComboBox, itemClicked));
		}

		private void OnForeLegendEditClicked(object sender, EventArgs e)
		{
			var itemClicked = foreLegendComboBox.SelectedItem;
			if (itemClicked == null)
			{
				return;
			}
			_List.Grid.EditGradientCommandExecuted(this, new ExecutedRoutedEventArgs(foreLegendComboBox, itemClicked));
		}

		private void OnBackLegendSelectedIndexChanged(object sender, EventArgs e)
		{
			var itemClicked = backLegendComboBox.SelectedItem;
			if (itemClicked == null)
			{
				return;
			}
			// Setting this raises SelectedBackColor, and RefreshSelectedGradients then selects the
			// same item again.
			_List.Grid.VmAxisLayout().SelectedBackColor = itemClicked;
		}

		private void OnForeLegendCloseClicked(object sender, EventArgs e)
		{
			TMember foreLegend = ((IAPDragItem)this).Data as TMember;
			VM_Descriptionable item = new VM_Descriptionable((_List.Grid
				.Measures.Find(foreLegend.UniqueName)), TLayoutArea.laColorFore);
			_List.Grid.DeleteCommandExecuted(this, new ExecutedRoutedEventArgs(item));
		}

		private void OnForeLegendSelectedIndexChanged(object sender, EventArgs e)
		{
			var itemClicked = foreLegendComboBox.SelectedItem;
			if (itemClicked == null)
			{
				return;
			}
			_List.Grid.VmForeAxisLayout().SelectedForeColor = itemClicked;
		}

		protected override void OnDraw(PaintEventArgs e)
		{
			if (FSDD != null)
			{
				IAPContainer container = this;
				// FSDD takes the item's rectangle but stretches it to the container's height,
				// which includes the legend strip.
				FSDD.Rect = DrawData.Rect;
				FSDD.Rect = new Rectangle(FSDD.Rect.Left, FSDD.Rect.Top,
					FSDD.Rect.Width, container.Height);

				FSDD.Background = Color.Transparent;
				FSDD.FillType = TFillType.gtUsual;
				// Fresh radiuses are used for the legend background.
				FSDD.Radiuses = new TRadiuses();
				FSDD.Background = GetCurrentBackgroundColor();
				TDrawRouting.DrawBackground(e.Graphics, FSDD);
			}

			// The base draw runs with the item's height set to its recommended size, and
			// DrawData.Rect is restored afterwards.
			var old = DrawData.Rect;

			TAPSIMPLEListMeasItem listItem = this;
			(listItem as IPTPlacementGetSet).Height = (listItem as IAPContainer).RecomendedSize.Height;

			base.OnDraw(e);
			DrawData.Rect = old;

		}

		private Color GetCurrentBackgroundColor()
		{
			// A plain fill, or a gradient that is missing or has no colors, uses Background;
			// otherwise the gradient's To color is used.
			if (_DrawData.FillType == TFillType.gtUsual
				|| _DrawData.Gradient == null
				|| _DrawData.Gradient.Colors.Length == 0)
			{
				return _DrawData.Background;
			}
			return _DrawData.Gradient.To;
		}

		private void RefreshLayoutForLegendsElements()
		{
			IAPContainer container = this;
			// Legends stack below the item's own area. For example, with Top 100, a recommended
			// height of 20 and Decreases.Bottom 2, the back legend sits at 122; if it is 22 high,
			// the fore legend sits at 144.
			int top = container.Top + container.RecomendedSize.Height + _DrawData.Decreases.Bottom;
			if (backLegendComboBox != null)
			{
				// Each legend is indented by the left constraint and narrowed by the horizontal
				// constraints.
				backLegendComboBox.Left = container.Left + _DrawData.Constraints.Left;
				backLegendComboBox.Top = top;
				backLegendComboBox.Width = container.Width - _DrawData.Constraints.Horizontal;

				top += backLegendComboBox.Height;
			}
			if (foreLegendComboBox != null)
			{
				foreLegendComboBox.Left = container.Left + _DrawData.Constraints.Left;
				foreLegendComboBox.Top = top;
				foreLegendComboBox.Width = container.Width - _DrawData.Constraints.Horizontal;

				top += foreLegendComboBox.Height;
			}
		}
	}
}

#pragma warning restore 1591

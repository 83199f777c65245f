/*
 * Quick-filter panels for an OLAP grid. The measure panel builds a toolbar, two integer text boxes
 * and a two-thumb tracker. It sets the tracker range from the grid's interval for the measure,
 * then stores a between filter in the grid's _MeasureFilterVisiblity. The text boxes and the
 * tracker mirror each other, and each handler detaches itself while it writes back so the edits do
 * not loop. How a filter is applied depends on the grid's _IsMagnificantQuickFilter flag: when
 * set, the grid is rebuilt in an update block; when clear, only the cells are invalidated. The
 * hierarchy panel wraps a TGridHierEditorControl and forwards its toolbar and close event to it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	/// <summary>
	/// Range filter on one measure. InitState must run after the text boxes and tracker exist,
	/// because it writes to both.
	/// </summary>
	internal class TMeasureFilterControl : TOLAPControl
	{
		/// <summary>
		/// Backing delegate for OnCloseFilter; CloseButtonClick raises it when the close button is
		/// pressed.
		/// </summary>
		public event System.EventHandler _OnCloseFilter;
		public override event System.EventHandler OnCloseFilter
		{
			add
			{
				this._OnCloseFilter += value;
			}
			remove
			{
				this._OnCloseFilter -= value;
			}
		}
		private SydeMex.Common.TPanelTransparent fMainPanel;
		private SydeMex.Common.TPanelTransparent fMenuPanel;
		private SydeMex.Common.TPanelTransparent fEditPanel;
		private SydeMex.Common.TPanelTransparent fLabelPanel;
		private System.Windows.Forms.ToolStripButton fPreviewButton;
		private System.Windows.Forms.ToolStripButton fCloseButton;
		private System.Windows.Forms.ToolStripButton fClearButton;
		private System.Windows.Forms.ToolStripButton fApplyButton;
		private System.Windows.Forms.ToolStripDropDownButton fModeButton;
		private System.Windows.Forms.ToolStripMenuItem fRescaleItem;
		private System.Windows.Forms.ToolStripMenuItem fSegmentDataItem;
		private TDoubleTracker fTracker;
		private System.Windows.Forms.TextBox fMinTextBox;
		private System.Windows.Forms.TextBox fMaxTextBox;
		private System.Windows.Forms.Label fMinLabel;
		private System.Windows.Forms.Label fMaxLabel;
		private System.Windows.Forms.Label fCaptionLabel;
		/// <summary>
		/// Preferred width of each text box, set to 40 in the constructor; EditPanelResize shrinks
		/// the boxes below it only when the panel is too narrow.
		/// </summary>
		private int fTextBoxWidth;
		#region Измерения
		private TMeasure fMeasure;
		public TMeasure Measure
		{
			get
			{
				return fMeasure;
			}
		}
		#endregion
		private Dictionary<TMeasure, TIntervalDouble> fIntervals;
		internal TIntervalDouble GetMeasureInterval(TMeasure AMeasure)
		{
			return Grid.GetMeasureInterval(fMeasure);
		}
		private bool GetMagnificantQuickFilter()
		{
			return Grid._IsMagnificantQuickFilter;
		}
		/// <summary>
		/// Stores the mode on the grid and keeps exactly one of the two menu items checked. The
		/// empty BeginUpdate/EndUpdate pair rebuilds the grid, and it runs only when the flag
		/// actually changed.
		/// </summary>
		private void SetMagnificantQuickFilter(bool value)
		{
			bool changed = !(this.Grid._IsMagnificantQuickFilter == value);
			this.Grid._IsMagnificantQuickFilter = value;
			fRescaleItem.Checked = value;
			fSegmentDataItem.Checked = !value;
			if (changed)
			{
				Grid.BeginUpdate();
				Grid.EndUpdate();
			}
		}
		/// <summary>
		/// Resets the tracker and text boxes from the grid's current state. The text handlers are
		/// detached first, so setting tracker values cannot echo back through the text boxes, and
		/// they are reattached at the end. A filter that belongs to another measure is cleared
		/// before the range is read.
		/// </summary>
		internal override void InitState(System.Nullable<SydeMex.Common.TGridEventType> AEvent)
		{
			fMinTextBox.TextChanged -= new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged -= new System.EventHandler(MaxTextBoxTextChanged);

			this.Grid.OLAPDockPanel.DockQuickFilter.Text = SydeMex.Common.RadarUtils.GetResStr("rsQuickFilter") + ": " +
			                                               fMeasure.DisplayName;
			if (this.Grid._MeasureFilterVisiblity != null)
			{
				if (fMeasure != this.Grid._MeasureFilterVisiblity.Measure)
				{
					this.ClearFilter(this, System.EventArgs.Empty);
				}
			}

			TIntervalDouble interval = GetMeasureInterval(fMeasure);
			double firstValue;
			double secondValue;
			TMeasureFilter filter = this.Grid._MeasureFilterVisiblity;
			// With no usable interval, the bounds of an existing between filter, where they parse
			// as numbers, are used as the interval instead.
			if (interval.IsEmpty || interval.IsInvalide)
			{
				if (filter != null && filter.FilterCondition == SydeMex.Common.TOLAPFilterCondition.fcBetween)
				{
					if (double.TryParse(filter.FirstValue, out firstValue))
					{
						interval.Start = firstValue;
					}
					if (double.TryParse(filter.SecondValue, out secondValue))
					{
						interval.End = secondValue;
					}
				}
			}
			if (!interval.IsInvalide)
			{
				fMinTextBox.ReadOnly = false;
				fMaxTextBox.ReadOnly = false;
				fTracker.Enabled = true;
				fMinLabel.Text = fMeasure.FormatValue(interval.Start, fMeasure.DefaultFormat);
				fMaxLabel.Text = fMeasure.FormatValue(interval.End, fMeasure.DefaultFormat);
				// The range is first opened to the full int span, so the new minimum is never
				// assigned against a smaller leftover maximum.
				fTracker.MaximumValue = int.MaxValue;
				fTracker.MinimumValue = int.MinValue;
				// Floor here and Ceiling below make the integer range cover the whole interval:
				// for example, 2.3..7.1 becomes 2..8.
				fTracker.MinimumValue = (int)System.Math.Floor(interval.Start);
				// An empty interval gets a one-unit range. The int.MaxValue check keeps
				// MinimumValue + 1 from overflowing.
				if (interval.IsEmpty)
				{
					if (fTracker.MinimumValue == int.MaxValue)
					{
						fTracker.MinimumValue = int.MaxValue - 1;
					}
					fTracker.MaximumValue = fTracker.MinimumValue + 1;
				}
				else
				{
					fTracker.MaximumValue = (int)System.Math.Ceiling(interval.End);
				}
				fTracker.Value1 = fTracker.MinimumValue;
				fTracker.Value2 = fTracker.MaximumValue;
			}
			else
			{
				// Invalid interval: editing is locked and the tracker shows a placeholder range of
				// 0..100.
				fMinTextBox.ReadOnly = true;
				fMaxTextBox.ReadOnly = true;
				fTracker.Enabled = false;
				fTracker.MaximumValue = int.MaxValue;
				fTracker.MinimumValue = int.MinValue;
				fTracker.MinimumValue = 0;
				fTracker.MaximumValue = 100;
				fTracker.Value1 = 0;
				fTracker.Value2 = 100;
			}
			// Thumbs are restored from an existing between filter. The cast truncates toward zero,
			// so "3.9" puts the thumb at 3.
			if (filter != null && filter.FilterCondition == SydeMex.Common.TOLAPFilterCondition.fcBetween)
			{
				if (double.TryParse(filter.FirstValue, out firstValue))
				{
					fTracker.Value1 = (int)firstValue;
				}
				if (double.TryParse(filter.SecondValue, out secondValue))
				{
					fTracker.Value2 = (int)secondValue;
				}
			}
			fMinTextBox.TextChanged += new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged += new System.EventHandler(MaxTextBoxTextChanged);
		}

		/// <summary>
		/// Builds the layout: a fixed 24-pixel toolbar panel above a filling main panel, which
		/// holds the edit row and the tracker.
		/// </summary>
		public TMeasureFilterControl(TMeasure AMeasure, TOLAPControlGeneral AGrid) : base(AGrid)
		{
			fMeasure = AMeasure;
			Controls.Clear();
			fMainPanel = new TPanelTransparent();
			fMainPanel.Padding = Padding.Empty;
			fMainPanel.Parent = this;
			fMainPanel.Dock = DockStyle.Fill;
			fMainPanel.BorderStyle = BorderStyle.Fixed3D;
			fMainPanel.Margin = new Padding(3);
			fMainPanel.Padding = new Padding(3);
			fMainPanel.Size = new Size(100, 100);
			fMainPanel.Paint += new PaintEventHandler(MainPanelPaint);
			fMenuPanel = new TPanelTransparent();
			fMenuPanel.Parent = this;
			fMenuPanel.Dock = DockStyle.Top;
			// tsMenu is the toolbar property inherited from TOLAPControl.
			tsMenu = new ToolStrip();
			tsMenu.GripStyle = ToolStripGripStyle.Hidden;
			tsMenu.Parent = fMenuPanel;
			tsMenu.Dock = DockStyle.Fill;
			fMenuPanel.Height = 24;
			fPreviewButton = new ToolStripButton();
			fPreviewButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			fPreviewButton.CheckOnClick = true;
			fPreviewButton.Click += new System.EventHandler(PreviewButtonClick);
			fPreviewButton.Text = SydeMex.Common.RadarUtils.GetResStr("rsPreview");
			fCloseButton = new ToolStripButton();
			fCloseButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			fCloseButton.Click += new System.EventHandler(CloseButtonClick);
			fCloseButton.Text = SydeMex.Common.RadarUtils.GetResStr("rsClose");
			fApplyButton = new ToolStripButton();
			fApplyButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			fApplyButton.Click += new System.EventHandler(ApplyButtonClick);
			fApplyButton.Text = SydeMex.Common.RadarUtils.GetResStr("rsApply");
			// Apply starts disabled; it becomes enabled only when the tracker moves and leaves a
			// change pending.
			fApplyButton.Enabled = false;
			fClearButton = new ToolStripButton();
			fClearButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			fClearButton.Click += new System.EventHandler(ClearFilter);
			fClearButton.Text = SydeMex.Common.RadarUtils.GetResStr("rep_Clear");
			
			fModeButton = new ToolStripDropDownButton();
			fModeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			fModeButton.Image = TCommonWF.GetResBitmap("Filtering_of_range");
				fModeButton.ToolTipText = SydeMex.Common.RadarUtils.GetResStr("rsFilterMode");
				fRescaleItem = new ToolStripMenuItem();
				fRescaleItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
				fRescaleItem.Click += new System.EventHandler(RescaleItemClick);
				fRescaleItem.Text = SydeMex.Common.RadarUtils.GetResStr("rsFilterRescale");
				fRescaleItem.ToolTipText = SydeMex.Common.RadarUtils.GetResStr("rsFilterRescaleHint");
				fSegmentDataItem = new ToolStripMenuItem();
				fSegmentDataItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
				fSegmentDataItem.Click += new System.EventHandler(SegmentDataItemClick);
				fSegmentDataItem.Text = SydeMex.Common.RadarUtils.GetResStr("rsFilterShowSegmentData");
				fSegmentDataItem.ToolTipText = SydeMex.Common.RadarUtils.GetResStr("rsFilterShowSegmentDataHint");
				// With no active filter, "segment data" is shown as the mode in use.
				if (Grid._MeasureFilterVisiblity == null)
				    fSegmentDataItem.Checked = true;
				fModeButton.DropDownItems.Add(fRescaleItem);
				fModeButton.DropDownItems.Add(fSegmentDataItem);
			
				tsMenu.Items.Add(fModeButton);
				tsMenu.Items.Add(new ToolStripSeparator());
			tsMenu.Items.Add(fApplyButton);
			tsMenu.Items.Add(fClearButton);
			tsMenu.Items.Add(new ToolStripSeparator());
			tsMenu.Items.Add(fCloseButton);
			fEditPanel = new TPanelTransparent();
			fEditPanel.Dock = DockStyle.Top;
			fEditPanel.Resize += new System.EventHandler(EditPanelResize);
			fMinTextBox = new TextBox();
			fMinTextBox.ReadOnly = true;
			fMinTextBox.Dock = DockStyle.Left;
			fMinTextBox.Parent = fEditPanel;
			fMaxTextBox = new TextBox();
			fMaxTextBox.ReadOnly = true;
			fMaxTextBox.Dock = DockStyle.Right;
			fMaxTextBox.Parent = fEditPanel;
			fTracker = new TDoubleTracker();
			fTracker.SliderChangeFinished += new System.EventHandler(TrackerSliderChangeFinished);
			// The tracker's layout stays suspended until it is parented, and is resumed at the end
			// of the constructor.
			fTracker.SuspendLayout();
			fTracker.Dock = DockStyle.Top;
			fTracker.ValueChanged += new TDoubleTracker.ValueChangedEventDelegate(TrackerValueChanged);
			fTracker.BackColor = Color.Transparent;
			fTracker.SliderSettings = this.Grid.OLAPControlSettingsGeneral.TrackBarSlider;
			fTracker.LineSettings = this.Grid.OLAPControlSettingsGeneral.TrackBar;
			// Tracker colours follow later changes to the grid's settings through
			// ControlSettingsChanged.
			this.Grid.OLAPControlSettingsGeneral.OnChanged += new System.EventHandler(ControlSettingsChanged);
			fLabelPanel = new TPanelTransparent();
			fLabelPanel.Dock = DockStyle.Top;
			fMinLabel = new Label();
			fMinLabel.Text = " ";
			fMinLabel.Dock = DockStyle.Left;
			fMinLabel.Parent = fLabelPanel;
			fMaxLabel = new Label();
			fMaxLabel.Text = " ";
			fMaxLabel.Dock = DockStyle.Right;
			fMaxLabel.Parent = fLabelPanel;
			fCaptionLabel = new Label();
			fCaptionLabel.Text = " ";
			fCaptionLabel.Dock = DockStyle.Top;
			fCaptionLabel.Padding = new Padding(2, 2, 0, 0);
			fMinLabel.AutoSize = true;
			fMaxLabel.AutoSize = true;
			fCaptionLabel.AutoSize = true;
			fLabelPanel.Height = System.Math.Max(fMaxLabel.Height, fMinLabel.Height);
			InitState(null);
			fEditPanel.Padding = new Padding(4);
			// Edit row height is the text box height plus 8 pixels of vertical padding.
			fEditPanel.Height = fMinTextBox.Height + fEditPanel.Padding.Vertical;
			fTextBoxWidth = 40;
			fMinTextBox.Width = fTextBoxWidth;
			fMaxTextBox.Width = fTextBoxWidth;
			// Both children dock Top, and the control added later is docked first. So the edit row
			// sits at the top and the tracker below it.
			fTracker.Parent = fMainPanel;
			fEditPanel.Parent = fMainPanel;
			// Re-adding fMainPanel and then fMenuPanel makes docking place the menu strip at the
			// top before the fill panel takes the rest.
			fMainPanel.Parent = null;
			fMenuPanel.Parent = null;
			fMainPanel.Parent = this;
			fMenuPanel.Parent = this;
			fTracker.ResumeLayout();
		}

		private void SegmentDataItemClick(object sender, System.EventArgs e)
		{
			SetMagnificantQuickFilter(false);
		}
		private void RescaleItemClick(object sender, System.EventArgs e)
		{
			SetMagnificantQuickFilter(true);
		}
		/// <summary>
		/// Releasing a thumb applies the filter at once, so no change is left pending for the Apply
		/// button.
		/// </summary>
		private void TrackerSliderChangeFinished(object sender, System.EventArgs e)
		{
			ApplyFilter();
			fApplyButton.Enabled = false;
		}
		private void ControlSettingsChanged(object sender, System.EventArgs e)
		{
			fTracker.SliderSettings = this.Grid.OLAPControlSettingsGeneral.TrackBarSlider;
			fTracker.LineSettings = this.Grid.OLAPControlSettingsGeneral.TrackBar;
		}
		private SydeMex.Common.TDrawDataAdvanced fDrawData;
		/// <summary>
		/// Lazily builds the background drawing data from the grid appearance's
		/// ModificatorContainers entry. It subscribes to appearance changes when the data is
		/// created.
		/// </summary>
		private SydeMex.Common.TDrawDataAdvanced GetDrawData()
		{
			if (fDrawData == null)
			{
				fDrawData = new SydeMex.Common.TDrawDataAdvanced(
				    Grid.OLAPPivotAppearanceGeneral.Properties[TPivotElement.ModificatorContainers]);
				this.Grid.OLAPPivotAppearanceGeneral.OnChanged += PivotAppearanceChanged;
			}
			return fDrawData;
		}
		/// <summary>
		/// Drops the cached drawing data so the next paint rebuilds it from the new appearance, and
		/// forces that repaint.
		/// </summary>
		private void PivotAppearanceChanged(object sender, System.EventArgs e)
		{
			fDrawData = null;
			Invalidate();
		}
		#region Events
		/// <summary>
		/// Draws the themed background into a rectangle 5 pixels smaller than the panel in width
		/// and height.
		/// </summary>
		private void MainPanelPaint(object sender,
		                         System.Windows.Forms.PaintEventArgs e)
		{
			if (GetDrawData() == null)
				return;
			GetDrawData().Rect = new Rectangle(0, 0,
			                                   fMainPanel.Width - 5, fMainPanel.Height - 5);
			TDrawRouting.DrawBackground(e.Graphics, GetDrawData());
		}
		/// <summary>
		/// Moves both thumbs to the ends of the range and removes the grid's measure filter. The
		/// text boxes are updated with their handlers detached, so the write does not re-enter
		/// them. The grid is then redrawn in an update block, and Apply is disabled because nothing
		/// is pending.
		/// </summary>
		private void ClearFilter(object sender,
		                         System.EventArgs e)
		{
			GetMeasureInterval(fMeasure);
			fTracker.Value1 = fTracker.MinimumValue;
			fTracker.Value2 = fTracker.MaximumValue;
			Grid._MeasureFilterVisiblity = null;
			fMinTextBox.TextChanged -= new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged -= new System.EventHandler(MaxTextBoxTextChanged);
			fMinTextBox.Text = fTracker.Value1.ToString();
			fMaxTextBox.Text = fTracker.Value2.ToString();
			fMinTextBox.TextChanged += new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged += new System.EventHandler(MaxTextBoxTextChanged);
			Grid.BeginUpdate();
			Grid._MeasureFilterVisiblity = null;
			Grid.EndUpdate();
			fApplyButton.Enabled = false;
		}
		/// <summary>
		/// Typed minimum: an integer is accepted only if TCommon.InLine accepts it between
		/// MinimumValue and Value2; otherwise the text stays as typed. Non-numeric or empty text
		/// snaps back to the minimum. For example, with range 0..100 and Value2 at 60, "70" is
		/// ignored and "abc" becomes "0". The handler is detached so its own reset write does not
		/// call it again.
		/// </summary>
		private void MinTextBoxTextChanged(object sender,
		                         System.EventArgs e)
		{
			fMinTextBox.TextChanged -= new System.EventHandler(MinTextBoxTextChanged);
			int value;
			if (int.TryParse(fMinTextBox.Text, out value))
			{
				if (SydeMex.Common.TCommon.InLine(value,
				                                    fTracker.MinimumValue,
				                                    fTracker.Value2))
				{
					fTracker.Value1 = value;
				}
			}
			else
			{
				fMinTextBox.Text = fTracker.MinimumValue.ToString();
				fTracker.Value1 = fTracker.MinimumValue;
			}
			fMinTextBox.TextChanged += new System.EventHandler(MinTextBoxTextChanged);
		}
		/// <summary>
		/// Mirror of MinTextBoxTextChanged for the upper bound. A value is checked between Value1
		/// and MaximumValue, and bad text snaps to the maximum.
		/// </summary>
		private void MaxTextBoxTextChanged(object sender,
		                         System.EventArgs e)
		{
			fMaxTextBox.TextChanged -= new System.EventHandler(MaxTextBoxTextChanged);
			int value;
			if (int.TryParse(fMaxTextBox.Text, out value))
			{
				if (SydeMex.Common.TCommon.InLine(value,
				                                    fTracker.Value1,
				                                    fTracker.MaximumValue))
				{
					fTracker.Value2 = value;
				}
			}
			else
			{
				fMaxTextBox.Text = fTracker.MaximumValue.ToString();
				fTracker.Value2 = fTracker.MaximumValue;
			}
			fMaxTextBox.TextChanged += new System.EventHandler(MaxTextBoxTextChanged);
		}
		/// <summary>
		/// Marks a change as pending and copies the thumb values into the text boxes. In preview
		/// mode the filter is applied live. The tracker event is detached because writing the text
		/// runs the text handlers, and they set the tracker values again.
		/// </summary>
		private void TrackerValueChanged(object sender,
		                         DoubleTrackerValueChangedEventArgs e)
		{
			fTracker.ValueChanged -= new TDoubleTracker.ValueChangedEventDelegate(TrackerValueChanged);

			fApplyButton.Enabled = true;
			fMinTextBox.Text = fTracker.Value1.ToString();
			fMaxTextBox.Text = fTracker.Value2.ToString();
			if (fPreviewButton.Checked)
			{
				ApplyFilter();
			}
			fTracker.ValueChanged += new TDoubleTracker.ValueChangedEventDelegate(TrackerValueChanged);
		}
		/// <summary>
		/// The boxes shrink when the panel is narrower than 2 * 40 + 2 * 8 = 96 pixels. Each box
		/// then gets half the width minus the horizontal padding: for example, a width of 80 gives
		/// 40 - 8 = 32 pixels per box.
		/// </summary>
		private void EditPanelResize(object sender, System.EventArgs e)
		{
			if (fEditPanel.Width < (2 * fTextBoxWidth + 2 * fEditPanel.Padding.Horizontal))
			{
				fMinTextBox.Width = fEditPanel.Width / 2 - fEditPanel.Padding.Horizontal;
				fMaxTextBox.Width = fEditPanel.Width / 2 - fEditPanel.Padding.Horizontal;
			}
			else
			{
				fMinTextBox.Width = fTextBoxWidth;
				fMaxTextBox.Width = fTextBoxWidth;
			}
		}
		private void ApplyButtonClick(object sender, System.EventArgs e)
		{
			ApplyFilter();
			fApplyButton.Enabled = false;
		}
		/// <summary>
		/// Writes the thumb values to the text boxes and builds a between filter from that text. A
		/// selection that spans the whole range clears the filter instead of storing a filter that
		/// would pass everything.
		/// </summary>
		private void ApplyFilter()
		{
			fMinTextBox.TextChanged -= new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged -= new System.EventHandler(MaxTextBoxTextChanged);
			fMinTextBox.Text = fTracker.Value1.ToString();
			fMaxTextBox.Text = fTracker.Value2.ToString();
			fMinTextBox.TextChanged += new System.EventHandler(MinTextBoxTextChanged);
			fMaxTextBox.TextChanged += new System.EventHandler(MaxTextBoxTextChanged);

			if (fTracker.Value1 == fTracker.MinimumValue &&
			    fTracker.Value2 == fTracker.MaximumValue)
			{
				ClearFilter(this, EventArgs.Empty);
				return;
			}
			TMeasureFilter filter =
			    new TMeasureFilter(fMeasure,
			                       SydeMex.Common.TOLAPFilterCondition.fcBetween,
			                       fMinTextBox.Text, fMaxTextBox.Text);
			// Rescale mode rebuilds the grid through an update block. Segment mode keeps the
			// layout and only repaints the cells with the new filter.
			if (GetMagnificantQuickFilter())
			{
				Grid._MeasureFilterVisiblity = filter;
				Grid.BeginUpdate();
				Grid.EndUpdate();
			}
			else
			{
				Grid._MeasureFilterVisiblity = filter;
				Grid.GetInternalGrid.InvalidateCells(null);
				Grid.InternalGrid.Invalidate();
			}
			Grid.Refresh();
		}
		/// <summary>
		/// Preview applies on every tracker move, so the Apply button is hidden while preview is
		/// on, and the current values are applied at once.
		/// </summary>
		private void PreviewButtonClick(object sender, System.EventArgs e)
		{
			if (fPreviewButton.Checked)
			{
				fApplyButton.Visible = false;
				ApplyFilter();
			}
			else
			{
				fApplyButton.Visible = true;
			}
		}
		/// <summary>
		/// Raises the close event only when a subscriber exists.
		/// </summary>
		private void CloseButtonClick(object sender, EventArgs e)
		{
			if (_OnCloseFilter != null)
			{
				_OnCloseFilter(this, EventArgs.Empty);
			}
		}

		#endregion
	}

	/// <summary>
	/// Hierarchy quick filter, which delegates everything to a TGridHierEditorControl that fills
	/// the panel.
	/// </summary>
	internal class THierarchyFilterControl : TOLAPControl
	{
		private TGridHierEditorControl fEditor;

		/// <summary>
		/// The toolbar is the editor's own, so callers reading or replacing tsMenu act on the
		/// embedded editor.
		/// </summary>
		public override System.Windows.Forms.ToolStrip tsMenu
		{
			get
			{
				return fEditor.tsMenu;
			}
			set
			{
				fEditor.tsMenu = value;
			}
		}

		public THierarchyFilterControl(THierarchy H, TOLAPControlGeneral AGrid) : base(AGrid)
		{
			fEditor = new TGridHierEditorControl(H, AGrid);
			fEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			fEditor.Parent = this;
		}
		/// <summary>
		/// Subscriptions are forwarded to the editor. Any made while fEditor is still null are
		/// dropped.
		/// </summary>
		public override event System.EventHandler OnCloseFilter
		{
			add
			{
				if (fEditor != null)
				{
					fEditor.OnCloseFilter += value;
				}
			}
			remove
			{
				if (fEditor != null)
				{
					fEditor.OnCloseFilter -= value;
				}
			}
		}
	}
}

/*
 * Defines the panel buttons used in the layout areas of an OLAP grid. TgFilterButton is a small
 * panel that draws one of four filter images, chosen by whether the mouse is over it and whether
 * its hierarchy is filtered, and it opens the hierarchy editor on mouse-up. TgAreaButton draws its
 * background and caption, leaving room on the left for a filter button kept as its first child
 * control, and it computes a recommended size whenever Caption is set. Both classes subscribe to
 * SettingsPanel.OnChanged in their constructors and unsubscribe in Close. TgFilterButton rebuilds
 * its draw data lazily after a settings change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	internal class TgFilterButton : TgCustomPanel, System.IDisposable
	{
		protected int FRow;
		protected int FCol;
		internal bool FFocused;
		private THierarchy FHierarchy;
		internal bool FPressed;
		/// <summary>
		/// Cached draw data: built on demand by DrawData, cleared when the settings change, and
		/// disposed in Close.
		/// </summary>
		private TDrawData FDrawData;

		protected TDrawData DrawData
		{
			get
			{
				// Stays null until both the grid and its general settings exist; OnPaint then
				// falls back to the base painting.
				if (Grid == null)
					return null;

				if (Grid.OLAPGridSettingsGeneral == null)
					return null;

				if (FDrawData == null)
					FDrawData = new TDrawData(Grid.OLAPPanelSettings.FilterButton, true);
				return FDrawData;
			}
		}

		private void SettingsPanel_OnChanged(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				// Clearing the cache makes the next DrawData read rebuild it from the current
				// FilterButton settings. The IsDisposed check skips events that arrive after
				// disposal.
				FDrawData = null;
				Invalidate();
			}
		}

		public TgFilterButton(TOLAPControlGeneral AGrid)
			: base(AGrid)
		{
			FFocused = false;
			this.FHierarchy = null;
			FPressed = false;
			SettingsPanel.OnChanged += SettingsPanel_OnChanged;
			// Alpha 0 keeps the inherited RGB but makes the background transparent.
			BackColor = Color.FromArgb(0, BackColor);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			IDrawData dd = DrawData;
			// Limits background painting to the draw data's path shape.
			if (dd != null && dd.GraphicsPath != null)
				e.Graphics.Clip = new Region(dd.GraphicsPath);

			base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var Graphics = e.Graphics;
			IDrawData dd = DrawData;

			Rectangle ARect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			if (DrawData == null)
			{
				base.OnPaint(e);
				return;
			}

			DrawData.ResetChanges();
			DrawData.Rect = ARect;

			// Draw border
			var lines = dd.Lines3D;
			// When pressed, the 3D lines are swapped only if no single All line is set, and the
			// gradient is reversed.
			if (Pressed)
			{
				if (lines.All == null)
				{
					lines.SwapLines();
				}
				dd.Gradient.Reverse();
			}

			if (FFocused)
			{
				// On hover, ColorBrightDown is applied to the border colour with 80.
				dd.BorderColor = TCommon.ColorBrightDown(dd.BorderColor, 80);
			}

			dd.Lines3D = lines;

			dd.ClipInPaint = true;
			dd.Outer = Color.FromArgb(0, dd.Outer);

			Padding padding = this.FDrawData.Constraints;
			Size BtnSize = SettingsGRID.ButtonFilterSize;
			// Centres the button: a width of 21 with a filter size width of 13 gives X = 4.
			Point pt = new Point((this.Width - BtnSize.Width) / 2, (this.Height - BtnSize.Height) / 2);

			// Chooses one of four images by hover and filter state; each is scaled to 13x13.
			if (FFocused)
			{
				if (Filtered)
					FDrawData.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonFilteredFocused, new Size(13, 13));
				else
					FDrawData.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonNotFilteredFocused, new Size(13, 13));
			}
			else if (Filtered)
				FDrawData.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonFiltered, new Size(13, 13));
			else
				FDrawData.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonNotFiltered, new Size(13, 13));

			Graphics.DrawImage(FDrawData.Image, pt.X, pt.Y);

			FDrawData.ResetChanges();
		}

		public bool Filtered
		{
			get
			{
				var h = Hierarhy;
				// Counts both a direct filter and level filters; with no hierarchy the button is
				// never shown as filtered.
				return h != null && (h.Filtered || h.FilteredByLevelFilters);
			}
		}

		public bool FocusedOLAP
		{
			get
			{
				return this.FFocused;
			}
			set
			{
				this.FFocused = value;
			}
		}

		public bool Pressed
		{
			get
			{
				return FPressed;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);

			int Size = 0;
			Size = Math.Max(Grid.OLAPGridSettingsGeneral.ButtonFilterSize.Width, Size);
			Size = Math.Max(Grid.OLAPGridSettingsGeneral.ButtonFilterSize.Height, Size);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			FPressed = true;
			this.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			FPressed = false;
			this.Invalidate();
			ShowFilterEditor();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving clears both hover and pressed, so a press dragged outside is no longer drawn
			// as pressed.
			this.FFocused = false;
			FPressed = false;
			this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			this.FFocused = true;
			this.Invalidate();
		}

		private void ShowFilterEditor()
		{
			// Opens the editor only for hierarchies that allow filtering.
			if (!FHierarchy.AllowFilter)
				return;
			THierarchyEditor.ShowEditor(this.FHierarchy, this.Grid);
		}

		public THierarchy Hierarhy
		{
			get
			{
				return this.FHierarchy;
			}
			set
			{
				this.FHierarchy = value;
				// A hierarchy that disallows filtering disables and hides the button, unless the
				// grid shows the hierarchy close button.
				if ((this.FHierarchy != null) && (!this.FHierarchy.AllowFilter))
				{
					if (Grid == null || !Grid.ShowHierarchyCloseButton)
					{
						Enabled = false;
						Visible = false;
					}
				}
			}
		}

		public int Row
		{
			get { return this.FRow; }
		}

		public int Col
		{
			get { return this.FCol; }
		}

		protected override void Close(bool disposing)
		{
			// On disposing, unsubscribes from the settings, disposes the draw data and detaches
			// from the parent before the base close runs.
			lock (this)
			{
				if (disposing == true)
				{
					if (SettingsPanel != null)
						SettingsPanel.OnChanged -= SettingsPanel_OnChanged;
					if (FDrawData != null)
					{
						FDrawData.Dispose();
						FDrawData = null;
					}
					FHierarchy = null;
					if (Parent != null && Parent.Controls.Contains(this))
						Parent.Controls.Remove(this);
					Parent = null;
				}
			}
			base.Close(disposing);
		}
	}

	internal class TgFilterPivotButton : TgFilterButton
	{
		public TgFilterPivotButton(TOLAPControlGeneral AGrid)
			: base(AGrid)
		{
		}
	}

	internal class TgAreaButton : TgCustomButton, IDrawAvaliable, System.IDisposable
	{
		IDrawData IDrawAvaliable.DrawData
		{
			get { return FDrawData; }
		}

		private void SettingsPanel_OnChanged(object sender, EventArgs e)
		{
			this.Invalidate();
			// Invalidates first, then refreshes the draw data from the changed settings.
			FDrawData.Refresh(this, EventArgs.Empty);
		}

		private Size FRecomendedSize = new Size(0, 0);
		private int FIndexInPanel;
		private TDrawData FDrawData;

		public TgAreaButton(TOLAPControlGeneral AGrid, TLayoutArea TLA)
			: base(AGrid)
		{
			Direction = TSpanDirect.rsLeft;
			FIndexInPanel = 0;

			if (TLA == TLayoutArea.laRow)
				Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			else
				Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);

			if (TLA == TLayoutArea.laRow)
				Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			else
				Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// Draw data is built from the PivotButtons settings and reused for every paint.
			FDrawData = new TDrawData(SettingsPanel.PivotButtons, true);
			SettingsPanel.OnChanged += SettingsPanel_OnChanged;
		}

		/// <summary>
		/// Unsubscribes from the panel settings when the button is disposed through the base
		/// Control type, before the base close drops the settings.
		/// </summary>
		protected override void Close(bool disposing)
		{
			if (disposing && SettingsPanel != null)
				SettingsPanel.OnChanged -= SettingsPanel_OnChanged;
			base.Close(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int i;
			TgFilterButton lFilterButton = null;
			Rectangle ARect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			Rectangle _DrawRect = ARect;
			_DrawRect.Inflate(-1, -1);
			Rectangle DrawRect = _DrawRect;
			DrawRect.Inflate(-1, -1);
			var Graphics = e.Graphics;

			FDrawData.Rect = ARect;
			FDrawData.ResetChanges();

			IDrawData dd = FDrawData;
			// A button without a Tag draws its caption in bold.
			if (Tag == null)
				dd.Font = new Font(dd.Font, FontStyle.Bold);
			TDrawRouting.DrawBackground(Graphics, FDrawData);

			i = 0;
			// Shifts the caption right by the filter button width plus 2, but only when the first
			// child's hierarchy allows filtering: a 15-pixel button gives an offset of 17.
			if (Controls.Count > 0)
			{
				lFilterButton = ((TgFilterButton)Controls[0]);
				if ((lFilterButton.Hierarhy != null) && (lFilterButton.Hierarhy.AllowFilter))
					i = lFilterButton.Width + 2;
			}

			Font lFont;
			if (Tag == null)
				lFont = new Font(Grid.OLAPPanelSettings.PivotButtons.Font, FontStyle.Bold);
			else
				lFont = Grid.OLAPPanelSettings.PivotButtons.Font;

			Rectangle CaptionRect = new Rectangle(ARect.X + i, ARect.Y, ARect.Width - i, ARect.Height);

			StringFormat sFormat = new StringFormat(StringFormatFlags.NoWrap);
			sFormat.Alignment = SettingsPanel.PivotButtons.AlignText;
			sFormat.LineAlignment = StringAlignment.Center;
			sFormat.Trimming = StringTrimming.EllipsisCharacter;
			// Draws a single line, centred vertically and trimmed with an ellipsis, with the
			// horizontal alignment taken from the settings.
			Graphics.DrawString(Caption, dd.Font, DrawCaches.GetBrush(dd.ForeColor), CaptionRect, sFormat);
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);

			if (HasChildren)
			{
				// Places the filter child 2 pixels from the left and centres it vertically.
				TgFilterButton btn = this.Controls[0] as TgFilterButton;
				if (btn != null)
				{
					btn.Left = 2;
					btn.Top = (this.Height - btn.Height) / 2;
				}
			}
		}

		protected Size FilterBtnSize
		{
			get
			{
				if (Controls.Count > 0)
				{
					TgFilterButton btn = this.Controls[0] as TgFilterButton;
					// With a child, the width includes BtnBound; without children the size is
					// zero.
					return new Size(btn.Width + SettingsPanel.BtnBound, btn.Height);
				}
				else
					return new Size(0, 0);
			}
		}

		public int IndexInPanel
		{
			get { return FIndexInPanel; }
			set { FIndexInPanel = value; }
		}

		public bool itsMeasures
		{
			get { return Tag is TMeasures; }
		}

		public bool itsMeasure
		{
			get { return Tag is TMeasure; }
		}

		public bool itsHierarhy
		{
			get { return Tag is THierarchy; }
		}

		public THierarchy Hierarhy
		{
			get { return Tag as THierarchy; }
		}

		public new string Caption
		{
			get
			{
				return base.Caption;
			}
			set
			{
				base.Caption = value;
				// Recommended size example: a 60x14 caption, a 15-pixel filter button with
				// BtnBound 3, and constraints of 2 on every side give a width of 60 + 4 + 18 = 82
				// and a height of max(14 + 4, 13 + 4 + 4) = 21 when the filter size width is 13.
				Padding constraints = FDrawData.Constraints;

				Size sz = SizeCaption(SettingsPanel.PivotButtons.Font);
				sz.Width = sz.Width + 4 + FilterBtnSize.Width;
				sz.Height = Math.Max(sz.Height + constraints.Vertical, SettingsGRID.ButtonFilterSize.Width + 4 + constraints.Horizontal);
				FRecomendedSize = sz;
			}
		}

		internal Size RecomendedSize
		{
			get { return FRecomendedSize; }
		}

		/// <summary>
		/// Hides the base Dispose, so it runs only when the variable's static type is TgAreaButton;
		/// otherwise the Close override does the unsubscribing.
		/// </summary>
		new public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			lock (this)
			{
				if (disposing)
				{
					// Unsubscribes and releases the draw data before the base disposal.
					SettingsPanel.OnChanged -= SettingsPanel_OnChanged;
					FDrawData.Dispose();
					FDrawData = null;
				}
			}

			base.Dispose();
		}
	}
}

/*
 * Builds the menu items of the grid's conditional colouring menu. Each item wraps a
 * TConditionalCommand and a TOICellsPool. It draws its own 24×24 icon from the command's action
 * maker when the command has none, and highlights itself while its command is the colourer's
 * selected command. The manager item previews its rules while the pointer is over it, removes them
 * when the pointer leaves, marks the command as selected on a right click and applies it on any
 * other button. A separate item shows a colour scheme as a gradient swatch.
 */
namespace SydeMex.WinForms.Grid
{
    using SydeMex.Common;

	using System;

	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Data.OleDb;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// _CountItems is static in a generic class, so each closed type, such as
	/// TOIColorerItem&lt;Color&gt;, keeps its own counter.
	/// </summary>
	internal class TOIColorerItem< T > : ToolStripMenuItem
	{
		private TOICellsPool _Pool;
		private TConditionalCommand _Command;
		private static int _CountItems;
		private int _ItemIndex;

		public TConditionalCommand Command { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Command; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { this._Command = value; } }
		public TOICellsPool Pool { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Pool; } }
		/// <summary>
		/// Write-only; lets callers reset the counter from which new items take their ItemIndex.
		/// </summary>
		public static int CountItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { TOIColorerItem<T>._CountItems = value; } }
		public int ItemIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._ItemIndex; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { this._ItemIndex = value; } }

		/// <summary>
		/// Each new item takes the current counter as its ItemIndex and then increments it, so
		/// items get 0, 1, 2 … in creation order until CountItems is reset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected TOIColorerItem(TOICellsPool APool, TConditionalCommand ACommand)
		{
			_Pool = APool;
			_Command = ACommand;
			Text = ACommand.Text;
			Image = ACommand.Image;
			_ItemIndex = TOIColorerItem<T>._CountItems;
			TOIColorerItem<T>._CountItems++;
		}
        /// <summary>
        /// Draws a selection marker over the normal item when its command matches the selected one
        /// by EqualsStandard. The clip rectangle is shrunk by 4 px on each side and 2 px at top and
        /// bottom, then loses one more pixel of height. A SkyBlue fade from alpha 5 to 200 fills
        /// its rightmost 50 px, and the ConditionalSelectionLeft bitmap goes in a 16×16 square at
        /// its right edge, 3 px from the top.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (TConditionalCommand.EqualsStandard(_Command, _Pool.OIColorer.ColorerOptions.SelectedCommand))
            {
                Graphics G = e.Graphics;
                Rectangle r = e.ClipRectangle;
                r.Inflate(-4, -2);
                r.Height--;
                TRectUsial r1 = new TRectUsial(r);
                r1.Left = r1.Right - 50;
                LinearGradientBrush gb = new LinearGradientBrush(new Point(r.Right - 50, r.Top), new Point(r.Right, r.Top), Color.FromArgb(5, Color.SkyBlue), Color.FromArgb(200, Color.SkyBlue));
                G.FillRectangle(gb, r1.RectSharp);

                G.DrawRectangle(Pens.SkyBlue, r);
                r = new Rectangle(r.Right - 16, 3, 16, 16);
                G.DrawImage(TCommonGrid.GetResBitmap("ConditionalSelectionLeft"), r);
                gb.Dispose();
            }
        }

		/// <summary>
		/// Drops the command reference; Dispose in TOIColorerInfo reaches this through Close.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Close()
		{
			_Command = null;
		}
	}

	/// <summary>
	/// Joins the colourer's ListOIColorerItems on construction and can draw an icon for its
	/// command's action maker.
	/// </summary>
	internal class TOIColorerInfo : TOIColorerItem< Color >
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIColorerInfo(TOICellsPool APool, TConditionalCommand ACommand) : base(APool, ACommand)
		{
			APool.OIColorer.ListOIColorerItems.Add(this);

			// A command image takes precedence; without one DrawBitmap may still return null,
			// leaving the item with no image.
			if (ACommand.Image == null)
			{
				Image = DrawBitmap(ACommand.ActionMaker, ACommand.Part);
			}

			ImageScaling = ToolStripItemImageScaling.None;
			ImageAlign = ContentAlignment.MiddleCenter;
		}
		/// <summary>
		/// Returns a 24×24 icon, or null when the maker is not a TActionMakerStats or no branch
		/// drew anything. Gradient icons are drawn only for TActionMakerMoreSmooth with a
		/// back-colour, fore-colour or bar action. Order icons are drawn for makers whose direct
		/// base is TActionMakerOrder. Colours come from the options read as TOIOptionValueSmoolth.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bitmap DrawBitmap(TActionMakerEmpty AAction, double APart)
		{
			int[] _VerticalLines = null;
			Bitmap Bitmap1 = new Bitmap(24, 24);
			Graphics G = Graphics.FromImage(Bitmap1);
			G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			bool drawn = false;
			Pen penBlack = new Pen(System.Drawing.Color.Black);
			SolidBrush spbBlack = new SolidBrush(System.Drawing.Color.Black);
			TActionMakerStats stat;
			stat = AAction as TActionMakerStats;

			if (stat == null)
				return null;

			TOIOptionValueSmoolth option = stat.Options as TOIOptionValueSmoolth;

			if (AAction.GetType() == typeof(TActionMakerMoreSmooth))
			{
				// Back colour: the whole square is filled with the gradient from bottom to top,
				// with InterpolationColors replacing the two end colours by the full blend of
				// option.Data.
				if (stat.ActionType == typeof(TOIActionBackColor))
				{
					drawn = true;
					LinearGradientBrush gradbr = new LinearGradientBrush(new Point(0, 23), new Point(0, 0), option.ConvertTo(null, 0), option.ConvertTo(null, 1));
					gradbr.InterpolationColors = TGradientColor.ColorBlend(option.Data);
					G.FillRectangle(gradbr, new Rectangle(0, 0, 23, 23));
				}

				// Fore colour: a letter T painted with the gradient from top to bottom.
				if (stat.ActionType == typeof(TOIActionForeColor))
				{
					drawn = true;
					LinearGradientBrush gradbr = new LinearGradientBrush(new Point(0, 0), new Point(0, 23), option.ConvertTo(null, 0), option.ConvertTo(null, 1));
					gradbr.InterpolationColors = TGradientColor.ColorBlend(option.Data);
					G.DrawString("T", SystemFonts.DefaultFont, gradbr, 4f, 4f, StringFormat.GenericTypographic);
				}

				// Bar: three outlined gradient bars stacked down the square, each brush spanning
				// its own rectangle so every bar shows the full blend; option.Data must hold at
				// least one colour.
				if (stat.ActionType == typeof(TOIActionBar))
				{
					drawn = true;
					Color[] ac = option.Data;

					LinearGradientBrush gradbr = null;
					TRectUsial rs = new TRectUsial(0, 0, 18, 6);

					gradbr = new LinearGradientBrush(rs.Location, rs.RBCorner, ac[0], ac[ac.Length - 1]);
					gradbr.InterpolationColors = TGradientColor.ColorBlend(option.Data);
					G.FillRectangle(gradbr, rs.RectSharp);
					G.DrawRectangle(Pens.Black, rs.RectSharp);

					rs = new TRectUsial(0, 8, 10, 15);

					gradbr = new LinearGradientBrush(rs.Location, rs.RBCorner, ac[0], ac[ac.Length - 1]);
					gradbr.InterpolationColors = TGradientColor.ColorBlend(option.Data);
					G.FillRectangle(gradbr, rs.RectSharp);
					G.DrawRectangle(Pens.Black, rs.RectSharp);

					rs = new TRectUsial(0, 16, 23, 23);
					gradbr = new LinearGradientBrush(rs.Location, rs.RBCorner, ac[0], ac[ac.Length - 1]);
					gradbr.InterpolationColors = TGradientColor.ColorBlend(option.Data);
					G.FillRectangle(gradbr, rs.RectSharp);
					G.DrawRectangle(Pens.Black, rs.RectSharp);
				}
			}

			// Only direct subclasses pass this check. The picture is two axes and a closed
			// bell-shaped curve through nine points, peaking at (13, 1). The part where the test
			// holds is filled with ConvertTo(null, 0) and the rest with ConvertTo(null, 1),
			// matching the 0 and 1 that AddOrderAction passes.
			if (AAction.GetType().BaseType == typeof(TActionMakerOrder))
			{
				drawn = true;
				G.DrawLine(Pens.Black, new Point(2, 0), new Point(2, 22));
				G.DrawLine(Pens.Black, new Point(0, 24), new Point(22, 24));

				System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
				Point[] _Points = new Point[]{new Point(3, 20), new Point(7, 15), new Point(9, 9), new Point(10, 4), new Point(13, 1), new Point(16, 4), new Point(17, 9), new Point(19, 15), new Point(23, 20)};
				gp.AddCurve(_Points);
				gp.CloseFigure();
				Region rg = new Region(gp);

				Region TrueRegion = null;
				Region FalseRegion = null;

				// The threshold line sits at 6 + 14 × Command.Part, so Part 0.5 puts it at x 13
				// under the peak; the area to its left is the matching part.
				if (AAction.GetType() == typeof(TActionMakerBelowThan))
				{
					_VerticalLines = new int[]{Convert.ToInt32(3 + _Points[0].X + 14 * Command.Part)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_Points[0].X, 0, _VerticalLines[0], _Points[0].Y));
				}

				if (AAction.GetType() == typeof(TActionMakerMoreThan))
				{
					_VerticalLines = new int[]{Convert.ToInt32(3 + _Points[0].X + 14 * Command.Part)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_VerticalLines[0], 0, _Points[_Points.Length - 1].X, _Points[0].Y));
				}

				// Both average makers draw the line at x 13 and mark the area from there to the
				// right end of the curve.
				if (AAction.GetType() == typeof(TActionMakerBelowAver))
				{
					_VerticalLines = new int[]{Convert.ToInt32(3 + _Points[0].X + 7)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_VerticalLines[0], 0, _Points[_Points.Length - 1].X, _Points[0].Y));
				}

				if (AAction.GetType() == typeof(TActionMakerMoreAver))
				{
					_VerticalLines = new int[]{Convert.ToInt32(3 + _Points[0].X + 7)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_VerticalLines[0], 0, _Points[_Points.Length - 1].X, _Points[0].Y));
				}

				// Band of half-width 7 × Part around x 13: Part 0.25 gives lines at
				// Convert.ToInt32(11.25) = 11 and Convert.ToInt32(14.75) = 15, and the inside of
				// the band matches.
				if (AAction.GetType() == typeof(TActionMakerNearAver))
				{
					_VerticalLines = new int[]{Convert.ToInt32(13 - 7 * Command.Part), Convert.ToInt32(13 + 7 * Command.Part)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_VerticalLines[0], 0, _VerticalLines[1], _Points[0].Y));
				}

				// Complement turns the band into the part of the curve outside it, so the two
				// tails become the matching area.
				if (AAction.GetType() == typeof(TActionMakerFarAver))
				{
					_VerticalLines = new int[]{Convert.ToInt32(13 - 7 * Command.Part), Convert.ToInt32(13 + 7 * Command.Part)};
					TrueRegion = new Region(SydeMex.Common.TCommon.RectangleLTRB(_VerticalLines[0], 0, _VerticalLines[1], _Points[0].Y));
					TrueRegion.Complement(gp);
				}

				// Clips the matching area to the curve and takes the rest of the curve as the
				// non-matching area.
				if (TrueRegion != null)
				{
					TrueRegion.Intersect(gp);
					FalseRegion = new Region(gp);
					FalseRegion.Exclude(TrueRegion);
					G.FillRegion(new SolidBrush(option.ConvertTo(null, 0)), TrueRegion);
				}

				if (FalseRegion != null)
				{
					G.FillRegion(new SolidBrush(option.ConvertTo(null, 1)), FalseRegion);
				}

				// The lines are drawn after the fills so they stay visible, and the outline is
				// drawn last, on top of everything.
				if (_VerticalLines != null)
				{
					foreach(int _Line in _VerticalLines)
					{
						G.DrawLine(Pens.Black, _Line, 1, _Line, 21);
					}
				}

				G.DrawPath(Pens.Black, gp);
			}

			if (!drawn)
			{
				return null;
			}

			return Bitmap1;
		}
		/// <summary>
		/// Copies the text, index and command from another TOIColorerInfo; any other source,
		/// including null, is ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void Assign(Object ASource)
		{
			TOIColorerInfo _Source = ASource as TOIColorerInfo;

			if (_Source == null)
				return;

			Text = _Source.Text;
			ItemIndex = _Source.ItemIndex;
			Command = _Source.Command;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Close()
		{
			base.Close();
		}

		/// <summary>
		/// Clears the command through Close before the base disposes the item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Close();
			base.Dispose();
		}
	}

	internal class TOIColorerManager : TOIColorerInfo
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIColorerManager(TOICellsPool APool, TConditionalCommand ACommand) : base(APool, ACommand)
		{
		}

		/// <summary>
		/// Sets the grid to preview state and appends the command's rules; OnMouseLeave undoes
		/// both, so the two handlers must stay paired.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseEnter(EventArgs e)
		{
			Pool.OIColorer.Grid.GridState = TrsGridState.gsOIPreview;
			Pool.AddRulesToLast(Command);
			base.OnMouseEnter(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			Pool.OIColorer.Grid.GridState = TrsGridState.gsNormal;
			Pool.RemoveRulesFromLast();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// The right button makes this command the selected one, and invalidating the parent
		/// repaints it so OnPaint moves the marker. Any other button applies the action, passing
		/// this item and its text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				Pool.OIColorer.ColorerOptions.SelectedCommand = Command;

				if (Parent != null)
				Parent.Invalidate();
			}
			else
			{
				Pool.ApplyActionToLast(this, Text);
			}

			base.OnMouseDown(e);
		}
	}

	internal class TOIColorerRemover : TOIColorerInfo
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIColorerRemover(TOICellsPool APool, TConditionalCommand ACommand) : base(APool, ACommand)
		{
			// Stamps a 10×10 delgroup bitmap at (15, 1) onto the icon in place; when there is no
			// icon, nothing is drawn.
			if (Image != null)
			{
				Graphics.FromImage(Image).DrawImage(SydeMex.Common.TCommon.GetResBitmap("delgroup"), new Rectangle(15, 1, 10, 10));
			}
		}

		/// <summary>
		/// The new item takes a fresh ItemIndex and joins ListOIColorerItems in its constructor.
		/// Assign then overwrites that index with this item's, while the counter has still
		/// advanced.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Object Clone()
		{
			TOIColorerRemover _Clone = new TOIColorerRemover(Pool, Command);
			_Clone.Assign(this);
			return _Clone;
		}
	}

	[TypeConverter(typeof(SydeMex.WinForms.Grid.TOIColorerChemsTypeConverter))]
	internal class TOIColorerChems : ToolStripMenuItem
	{
		private TColorSchemes _Chem;
		private TOIColorer _Colorer;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIColorerChems(TOIColorer AColorer, String AText, TColorSchemes AChem)
		{
			_Colorer = AColorer;
			Text = AText;
			_Chem = AChem;
			Image = DrawChemImage(AChem);
			ImageScaling = ToolStripItemImageScaling.None;
			ImageAlign = ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Uses only the first gradient in the scheme's list, drawn as a 24×24 swatch from left to
		/// right with its full blend; an empty list yields no image.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.Drawing.Image DrawChemImage(TColorSchemes a)
		{
			System.Collections.Generic.List< TGradientColor > gradients = _Colorer.ColorerOptions.GetList(a);

			if (gradients.Count == 0)
			{
				return null;
			}

			Bitmap Bitmap1 = new Bitmap(24, 24);
			Graphics G = Graphics.FromImage(Bitmap1);
			LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(24, 0), gradients[0].From, gradients[0].To);
			brush.InterpolationColors = TGradientColor.ColorBlend(gradients[0].Data);
			G.FillRectangle(brush, new Rectangle(0, 0, 24, 24));
			return Bitmap1;
		}
	}
}

/*
 * Builds and applies conditional formatting for grid cells. A maker derived from TActionMakerStats
 * first scans the cells of a TConditionalAction for max, min, sum, count and average. It then
 * creates one action per cell by reflection from the format kind's ActionCreator type, passing the
 * owner, the options, the cell value and a part number. Each action adds itself to the owner's
 * Actions list, and the maker adds it to the cell's OIActions. Color actions later rewrite cell or
 * span settings, while bar and image actions draw on screen or into a PDF page; statistics must be
 * computed before the per-cell step because that step reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	#region OILeftAction

	/// <summary>
	/// Base of all per-cell actions: holds the owner, the cell value and a part number that later
	/// code turns into a color, bar length or image.
	/// </summary>
	internal class TOIActionEmpty : IDisposable
	{
		/// <summary>
		/// Part as clamped at construction; kept apart from _PartChanged so it stays fixed when
		/// Part is reassigned.
		/// </summary>
		private double _Part;
		double _PartChanged;
		private double _Val;
		private TConditionalAction _Owner;
		/// <summary>
		/// Set to BackColor by the base constructor; subclasses overwrite it (the bar uses
		/// ChartBar), and the fore-color action keeps BackColor.
		/// </summary>
		protected TFormatType _FormatKind;

		/// <summary>
		/// Clamps parts above 1 to 1 but leaves values below 0 as they are, so 1.7 becomes 1 and
		/// -0.2 stays -0.2. AOwner must not be null because the constructor registers the new
		/// action in AOwner.Actions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIActionEmpty(TConditionalAction AOwner, double AValue, double APart)
		{
			_Owner = AOwner;
			if (APart > 1)
			{
				_Part = 1;
				_PartChanged = 1;
			}
			else
			{
				_Part = APart;
				_PartChanged = APart;
			}
			_Val = AValue;
			AOwner.Actions.Add(this);
			_FormatKind = TFormatType.BackColor;
		}

		/// <summary>
		/// Returns the part as fixed at construction, unaffected by later writes to Part.
		/// </summary>
		internal double PartReal
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Part; }
		}

		/// <summary>
		/// Starts equal to PartReal and can be reassigned afterwards; the fore-color, bar and image
		/// drawing read this value.
		/// </summary>
		public double Part
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PartChanged; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _PartChanged = value; }
		}

		public double Value
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Val; }
		}

		public TConditionalAction Parent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Owner; }
		}

		internal TFormatType FormatKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _FormatKind; }
		}

		/// <summary>
		/// Returns null once Close has cleared the owner, so callers must handle a disposed action.
		/// </summary>
		internal TConditionalCommand Command
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (_Owner == null)
					return null;
				return _Owner.Command;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Only drops the owner reference; subclasses override it to release their own references
		/// and call this first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Close()
		{
			_Owner = null;
		}
	}

	/// <summary>
	/// Adds the option object that converts a part into a value of type T, such as a color or an
	/// image.
	/// </summary>
	internal class TOIAction<T> : TOIActionEmpty
	{
		private TOIOption<T> _Option;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIAction(TConditionalAction AOwner, TOIOption<T> AOption, double AValue, double APart)
			: base(AOwner, AValue, APart)
		{
			_Option = AOption;
		}
		public TOIOption<T> Option
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Option; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_Option = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Close()
		{
			base.Close();
			_Option = null;
		}
	}

	/// <summary>
	/// Fore-color action; the color is recomputed from the current Part on every Change call, so
	/// reassigning Part affects the next apply.
	/// </summary>
	internal class TOIActionForeColor : TOIAction<Color>, IOIChangeAble
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIActionForeColor(TConditionalAction AOwner, TOIOptionValue AOption, double AValue, double APart)
			: base(AOwner, AOption, AValue, APart)
		{
		}

		#region IOIChangeAble Members
		/// <summary>
		/// Applies the color to a span's settings; ASpan.DBU must implement ISettingsColor or the
		/// cast throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Change(TCustomSpan ASpan)
		{
			((ISettingsColor)ASpan.DBU).ForeColor = Option.ConvertTo(this, Part);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Change(TCell ACell)
		{
			ACell.View.ForeColor = Option.ConvertTo(this, Part);
		}

		#endregion

	}

	/// <summary>
	/// Back-color action; unlike the fore-color action it converts the color once, in the
	/// constructor.
	/// </summary>
	internal class TOIActionBackColor : TOIAction<Color>, IOIChangeAble
	{
		private Color _Color;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIActionBackColor(TConditionalAction AOwner, TOIOptionValue AOption, double AValue, double APart)
			: base(AOwner, AOption, AValue, APart)
		{
			_FormatKind = TFormatType.BackColor;
			// Uses PartReal, so later writes to Part do not change the background this action
			// applies.
			_Color = Option.ConvertTo(this, PartReal);
		}

		#region IOIChangeAble Members
		/// <summary>
		/// Also forces a solid fill so that the stored color is shown instead of any gradient
		/// already set on the span.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Change(TCustomSpan ASpan)
		{
			((ISettingsColor)ASpan.DBU).Background = _Color;
			((ISettingsColor)ASpan.DBU).FillType = TFillType.SolidFill;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Change(TCell ACell)
		{
			((TSettingsBackAndBorder)ACell.View).Background = _Color;
		}

		#endregion

	}

	/// <summary>
	/// Draws a horizontal bar whose length follows Part, either on a Graphics surface or as a
	/// rectangle in a PDF page.
	/// </summary>
	internal class TOIActionBar : TOIAction<Color>, IOIDrawAble
	{
		/// <summary>
		/// Two slots each for max and min cell size; _Index picks slot 0 for the grid or slot 1 for
		/// export.
		/// </summary>
		private Size[] _MaxCell;
		private Size[] _MinCell;
		private int _Index;


		const int __CallFromGrid = 0;
		const int __CallFromExport = 1;


		/// <summary>
		/// Created for each gradient draw and disposed at the end of that same draw.
		/// </summary>
		private LinearGradientBrush _brush;

		/// <summary>
		/// True selects slot 0; setting false switches MaxCell and MinCell to slot 1.
		/// </summary>
		public bool UseinOLAPGrid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _Index == 0;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_Index = value ? 0 : 1;
			}
		}

		public Size MaxCell
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _MaxCell[_Index];
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_MaxCell[_Index] = value;
			}
		}

		public Size MinCell
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _MinCell[_Index];
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_MinCell[_Index] = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIActionBar(TConditionalAction AOwner, TOIOptionValue AOptions, double AValue, double APart)
			: base(AOwner, AOptions, AValue, APart)
		{
			_Index = __CallFromGrid;
			_MaxCell = new Size[2] { Size.Empty, Size.Empty };
			_MinCell = new Size[2] { Size.Empty, Size.Empty };
			_FormatKind = TFormatType.ChartBar;
		}

		#region IOIDrawAble Members

		/// <summary>
		/// Gets the bar length from Part, shrinks the rectangle, then fills it with either the
		/// settings the option returns or a gradient built from Option.Data.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Draw(Graphics g, Rectangle ARect)
		{
			var lOption = (TOIOptionValue)Option;
			double lPart;
			// Maps part 0..1 onto 0.05..1 so the lowest cell still shows a short bar; for example,
			// part 0 gives 0.05 and part 0.5 gives 0.525.
			lPart = lPart = Part * 0.95 + 0.05;
			// When both sizes for the current slot are set, bars start from MinCell's width, so
			// bars in cells of different widths share one full length.
			if (_MinCell[_Index] != Size.Empty && _MaxCell[_Index] != Size.Empty)
				ARect.Width = MinCell.Width;
			// Shrinks the rectangle by 3 pixels on each side, then shifts it 2 pixels left. A 100
			// by 20 cell becomes 94 by 14.
			ARect.Inflate(-3, -3);
			ARect.X -= 2;
			// With width 94 and part 0.525 the product is 49.35, which Convert.ToInt32 rounds to
			// 49.
			ARect.Width = Convert.ToInt32(ARect.Width * lPart);
			// PartReal is used here, so the fill style follows the original part while the bar
			// length follows Part.
			ISettings lSettings = lOption.ConvertAction(this, PartReal);

			if (lSettings != null)
			{
				TDrawDataAdvanced lData = new TDrawDataAdvanced(lSettings);
				lData.Rect = ARect;
				TDrawRouting.DrawBackground(g, lData);
			}
			else
			{
				// The brush runs horizontally along the bar from one pixel left of its start. The
				// transparent end colors are replaced by the blend set on the next line.
				_brush = new LinearGradientBrush(new Point(ARect.X - 1, ARect.Y), new Point(ARect.Right, ARect.Top), Color.Transparent, Color.Transparent);
				_brush.InterpolationColors = TGradientColor.ColorBlend(Option.Data);
				g.FillRectangle(_brush, ARect);
				_brush.Dispose();
			}
		}

		/// <summary>
		/// PDF version of the bar: it uses the same length scaling with a 2-pixel inset and appends
		/// one rectangle element to the page.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Draw(pdfPage APage, rectangleElement AElem)
		{
			TOIOptionValue lOption = (TOIOptionValue)Option;
			// Only the element's width and height are used; the output position is taken from
			// AElem's coordinates.
			Rectangle lRect = new Rectangle(0, 0, AElem.width, AElem.height);
			double lPart;
			lPart = lPart = Part * 0.95 + 0.05;
			if (_MinCell[_Index] != Size.Empty && _MaxCell[_Index] != Size.Empty)
				lRect.Width = MinCell.Width;
			lRect.Inflate(-2, -2);
			lRect.X -= 3;
			lRect.Width = Convert.ToInt32(lRect.Width * lPart);
			// Each rectangle element gets two colors: the option's color at part 0 and a second
			// color picked below.
			rectangleElement lElem = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + lRect.Width, AElem.coordY + lRect.Height, new pdfColor(Option.ConvertTo(this, 0d)), new pdfColor(Option.ConvertTo(this, 1d)));
			ISettings lSettings = lOption.ConvertAction(this, PartReal);

			if (lSettings != null)
			{
				Color lColor;
				// For a solid fill the second color is the settings background; otherwise it is
				// the gradient's From color, which requires the gradient to be a TGradient<Color>.
				if (((ISettingsColor)lSettings).FillType == TFillType.SolidFill)
				{
					lColor = ((ISettingsColor)lSettings).Background;
				}
				else
				{
					lColor = ((TGradient<Color>)((ISettingsColor)lSettings).Gradient).From;
				}
				lElem = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + lRect.Width, AElem.coordY + lRect.Height, new pdfColor(Option.ConvertTo(this, 0d)), new pdfColor(lColor));
			}
			else
			{
				lElem = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + lRect.Width, AElem.coordY + lRect.Height, new pdfColor(Option.ConvertTo(this, 0d)), new pdfColor(Option.ConvertTo(this, 1d)));
			}

			// The page takes the element in every branch, so each call adds exactly one rectangle.
			APage.addElement(lElem);
		}

		#endregion
	}

	/// <summary>
	/// Image action: draws the image the option gives for the current Part and adds nothing to a
	/// PDF export.
	/// </summary>
	internal class TOIActionImage : TOIAction<Image>, IOIDrawAble
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOIActionImage(TConditionalAction AOwner, TOIOptionImage AOptions, double AValue, double APart)
			: base(AOwner, AOptions, AValue, APart)
		{
		}

		#region IOIDrawAble Members
		/// <summary>
		/// Draws at the rectangle's top-left corner at the image's own size, without scaling; if
		/// the option returns null, nothing is drawn.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Draw(Graphics g, Rectangle ARect)
		{
			Image lImage = Option.ConvertTo(this, Part);

			if (lImage == null)
				return;

			g.DrawImage(Option.ConvertTo(this, Part), ARect.Location);
		}

		/// <summary>
		/// Returns at once, so image actions never appear in PDF output.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Draw(pdfPage APage, rectangleElement ARectElem)
		{
			return;
		}
		#endregion
	}
	#endregion

	#region OIActionMaker
	/// <summary>
	/// Root of the makers that fill a TConditionalAction's cells with per-cell actions.
	/// </summary>
	internal abstract class TActionMakerEmpty
	{
		protected TConditionalAction _OIMakedAction;

		protected TActivityType _ActivityKind;

		/// <summary>
		/// Stores the target action for SetAction in subclasses and resets the activity kind to
		/// Gradient.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			_OIMakedAction = AOIMakedAction;
			_ActivityKind = TActivityType.Gradient;
		}

		/// <summary>
		/// This virtual property is hidden, not overridden, by TActionMaker&lt;T&gt;.ActivityKind,
		/// so a base-typed reference gets _ActivityKind while a derived reference gets the
		/// dictionary lookup.
		/// </summary>
		internal virtual TActivityType ActivityKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ActivityKind; }
		}
	}

	/// <summary>
	/// Binds an option object to a format kind; the format kind's ActionCreator decides which
	/// action class is created for each cell.
	/// </summary>
	internal abstract class TActionMaker<T> : TActionMakerEmpty
	{
		private TOIOption<T> _Options;
		private TFormatType _FormatKind;

		public TFormatType FormatKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _FormatKind; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _FormatKind = value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMaker(TOIOption<T> AOptions, TFormatType AFormatKind)
		{
			_Options = AOptions;
			_FormatKind = AFormatKind;
		}

		/// <summary>
		/// Registers this maker on the action so the action can reach it later.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.ActionMaker = this;
		}

		public TOIOption<T> Options
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Options; }
		}

		/// <summary>
		/// Must name a class with a constructor that accepts owner, option, value and part in that
		/// order, because SetAction builds it through Activator.CreateInstance.
		/// </summary>
		public Type ActionType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _FormatKind.ActionCreator; }
		}

		/// <summary>
		/// Finds the activity whose TypeCreator equals this maker's runtime type; returns null if
		/// no entry in TActivityType.Dict matches.
		/// </summary>
		public TActivityType ActivityKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				Type lType = this.GetType();
				foreach (TActivityType lKind in TActivityType.Dict.Values)
					if (lType == lKind.TypeCreator)
						return lKind;
				return null;
			}
		}
	}

	/// <summary>
	/// Adds statistics over the owner's cells. Part here is the maker's threshold or share, not the
	/// part stored in each action.
	/// </summary>
	internal class TActionMakerStats : TActionMaker<Color>
	{
		private double _Part;
		private double _Max;
		private double _Min;
		private double _Aver;
		private int _Count;
		private double _Sum;

		public double Part
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Part; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerStats(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind)
		{
			_Part = APart;
		}

		/// <summary>
		/// Subclasses call this first, so Max, Min and Aver are ready before any SetAction runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			List<TOICell> lCells = AOIMakedAction.Cells;
			_Count = lCells.Count;
			// With no cells only Count becomes 0; Max, Min, Aver and Sum keep their earlier
			// values, which are 0 on a new maker.
			if (lCells.Count == 0)
				return;
			_Aver = 0;
			// Seeds Max and Min with the first cell; DoMaxMin then visits every cell, the first
			// included, while _Aver temporarily holds the running sum.
			_Max = lCells[0].ToDouble();
			_Min = _Max;
			lCells.ForEach(new Action<TOICell>(DoMaxMin));
			// For cells 2, 4 and 9: Max 9, Min 2, Sum 15, Aver 5.
			_Sum = _Aver;
			_Aver = 1d * _Aver / lCells.Count;
		}

		/// <summary>
		/// Adds each cell's value to the running sum and widens the max and min bounds when it
		/// falls outside them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DoMaxMin(TOICell cell)
		{
			_Max = Math.Max(_Max, cell.ToDouble());
			_Min = Math.Min(_Min, cell.ToDouble());
			_Aver += cell.ToDouble();
		}

		public double Max
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Max; }
		}

		public double Min
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Min; }
		}

		public double Aver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Aver; }
		}

		public int Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Count; }
		}

		public double Sum
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Sum; }
		}
	}

	/// <summary>
	/// Gives each cell a part equal to its position between Min and Max, which yields a smooth
	/// scale across the cells.
	/// </summary>
	internal class TActionMakerMoreSmooth : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreSmooth(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.Cells.ForEach(new Action<TOICell>(SetAction));
		}

		/// <summary>
		/// Computes (value - Min) / (Max - Min). With Min 2 and Max 10, a cell of 6 gets 0.5, the
		/// min cell gets 0 and the max cell gets 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetAction(TOICell cell)
		{
			object[] lParams = null;
			lParams = new object[] { _OIMakedAction, Options, cell.ToDouble(), 0 };
			double lFullInterval = 0;
			if (Max > Min)
				lFullInterval = 1d / (Max - Min);
			lParams[3] = lFullInterval * cell.ToDouble() - Min * lFullInterval;
			// If all cells are equal the range is zero, so every cell gets part 0 and no division
			// by zero takes place.
			if (Max == Min)
				lParams[3] = 0;

			// The new action also adds itself to the owner's Actions list through the base
			// constructor.
			object lObject = Activator.CreateInstance(ActionType, lParams);
			cell.OIActions.Add(lObject as TOIActionEmpty);
		}
	}

	#region ActionMakerAsIs
	/// <summary>
	/// Computes each cell's part exactly as TActionMakerMoreSmooth does; the maker's Part placed
	/// first in lParams is overwritten.
	/// </summary>
	internal class TActionMakerReal : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerReal(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.Cells.ForEach(new Action<TOICell>(SetAction));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetAction(TOICell cell)
		{
			object[] lParams = null;
			lParams = new object[] { _OIMakedAction, Options, cell.ToDouble(), Part };

			double lFullInterval = 0;
			if (Max > Min)
				lFullInterval = 1d / (Max - Min);
			lParams[3] = lFullInterval * cell.ToDouble() - Min * lFullInterval;

			if (Max == Min)
				lParams[3] = 0;

			object lObject = Activator.CreateInstance(ActionType, lParams);
			cell.OIActions.Add(lObject as TOIActionEmpty);
		}
	}
	#endregion

	#region ActionMakerOrder
	/// <summary>
	/// Two-level maker: each cell gets part 0 if ComparerValue accepts it and 1 otherwise. The
	/// constructor is protected, so only subclasses are created.
	/// </summary>
	internal class TActionMakerOrder : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected TActionMakerOrder(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// The base test accepts no cell, so a plain instance would give every cell part 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ComparerValue(TOICell cell)
		{
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			_OIMakedAction = AOIMakedAction;
			AOIMakedAction.Cells.ForEach(new Action<TOICell>(SetAction));

		}

		/// <summary>
		/// Matching cells get part 0 and all others get part 1; the cell value is still passed as
		/// the action's Value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetAction(TOICell cell)
		{
			object[] lParams = null;
			lParams = new object[] { _OIMakedAction, Options, cell.ToDouble(), Part };
			if (ComparerValue(cell))
				lParams[3] = 0;
			else
				lParams[3] = 1;
			object lObject = Activator.CreateInstance(ActionType, lParams);
			cell.OIActions.Add(lObject as TOIActionEmpty);
		}
	}

	/// <summary>
	/// Matches cells strictly below Part times Max. For example, with Part 0.5 and Max 200, a cell
	/// matches when its value is under 100.
	/// </summary>
	internal class TActionMakerBelowThan : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerBelowThan(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() < Part * Max;
		}
	}

	/// <summary>
	/// Matches cells strictly above Part times Max; a cell exactly at the threshold matches neither
	/// this maker nor the below-than maker.
	/// </summary>
	internal class TActionMakerMoreThan : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreThan(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() > Part * Max;
		}
	}

	/// <summary>
	/// Matches cells strictly below the average; a cell equal to Aver does not match.
	/// </summary>
	internal class TActionMakerBelowAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerBelowAver(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() < Aver;
		}
	}

	internal class TActionMakerMoreAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreAver(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// Strictly above the average; a cell equal to Aver matches neither this test nor the
		/// below-average test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() > Aver;
		}
	}

	internal class TActionMakerNearAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerNearAver(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// Distance from the average, measured as a share of the range, must be below Part. With
		/// Min 0, Max 100, Aver 40 and Part 0.1, values between 30 and 50 match (both ends
		/// excluded). When all cells are equal, nothing matches and the division is skipped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return Max > Min && Math.Abs(cell.ToDouble() - Aver) / (Max - Min) < Part;
		}
	}

	internal class TActionMakerFarAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerFarAver(TOIOption<Color> AOptions, TFormatType AFormatKind, double APart)
			: base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// Mirror of the near-average test: the distance share must exceed Part, and nothing
		/// matches when Max equals Min.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return Max > Min && Math.Abs(cell.ToDouble() - Aver) / (Max - Min) > Part;
		}
	}

	#endregion

	#endregion

	#region OIItems
	/// <summary>
	/// Menu item for one conditional command; it marks itself when its command is the colorer's
	/// selected command.
	/// </summary>
	internal class TOIColorerItem<T> : System.Windows.Forms.ToolStripMenuItem
	{
		private TOICellsPool _Pool;
		private TConditionalCommand _Command;

		/// <summary>
		/// Static per closed generic type, so items with different T keep separate counters.
		/// </summary>
		private static int _CountItems;
		private int _ItemIndex;

		public TConditionalCommand Command
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Command; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_Command = value;
			}
		}

		public TOICellsPool Pool
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Pool; }
		}

		/// <summary>
		/// Write-only; resets the counter that gives the next created item its index.
		/// </summary>
		public static int CountItems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_CountItems = value;
			}
		}

		public int ItemIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ItemIndex; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ItemIndex = value;
			}
		}
		/// <summary>
		/// ACommand must not be null because its Text and Image are read. Each new item takes the
		/// current counter as its index and then increments it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected TOIColorerItem(TOICellsPool APool, TConditionalCommand ACommand)
			: base()
		{
			_Pool = APool;
			_Command = ACommand;
			Text = ACommand.Text;
			Image = ACommand.Image;

			_ItemIndex = _CountItems;
			_CountItems++;
		}

		/// <summary>
		/// The highlight is painted after the base item, so it lies on top of the standard menu
		/// rendering.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			if (TConditionalCommand.EqualsStandard(_Command, _Pool.OIColorer.ColorerOptions.SelectedCommand))
			{
				Graphics g = e.Graphics;
				Rectangle lAllRect = e.ClipRectangle;
				// Shrinks the clip area by 4 pixels horizontally and 2 vertically, then removes
				// one more pixel of height before drawing the outline.
				lAllRect.Inflate(-4, -2);
				lAllRect.Height -= 1;
				TRectUsial lSelectionRect = new TRectUsial(lAllRect);
				// Limits the gradient to the rightmost 50 pixels, fading from almost transparent
				// to a stronger sky blue toward the right edge.
				lSelectionRect.Left = lSelectionRect.Right - 50;
				LinearGradientBrush lBrush = new LinearGradientBrush(new Point(lAllRect.Right - 50, lAllRect.Top),
					new Point(lAllRect.Right, lAllRect.Top),
					Color.FromArgb(5, Color.SkyBlue), Color.FromArgb(200, Color.SkyBlue));
				g.FillRectangle(lBrush, lSelectionRect.RectSharp);
				g.DrawRectangle(Pens.SkyBlue, lAllRect);
				// Places a 16 by 16 marker image at the right edge, 3 pixels from the top.
				lAllRect = new Rectangle(lAllRect.Right - 16, 3, 16, 16);
				g.DrawImage(TCommonGrid.GetResBitmap("ConditionalSelectionLeft"), lAllRect);
				lBrush.Dispose();
			}
		}

		/// <summary>
		/// Clears only the command reference; the pool reference is kept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Close()
		{
			_Command = null;
		}
	}
	#endregion
}

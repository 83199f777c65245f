/*
 * Builds per-cell formatting actions for a conditional rule. A maker is handed a
 * TConditionalAction, links itself to it, and for each of its cells creates an object of the
 * format's ActionType by reflection, adding it to that cell's OIActions. TActionMakerStats first
 * computes Count, Min, Max, Sum and the mean over the cells. Every subclass reads those values in
 * its own per-cell loop, so each override calls base.MakeActionsFor before looping. Gradient
 * makers pass each value scaled into 0..1 by the range; order makers pass 0 for cells that meet
 * their test and 1 for the rest.
 */
namespace SydeMex.WinForms.Grid
{
	using System;

	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Holds the action currently being built and an activity kind; DrawBitmap in the colourer menu
	/// receives makers through this type.
	/// </summary>
	internal abstract class TActionMakerEmpty
	{
		internal virtual TActivityType ActivityKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _ActivityKind;
			}
		}


		/// <summary>
		/// Stores the target action that the per-cell callbacks read through _OIMakedAction, and
		/// resets the kind to Gradient; overrides call this before looping over cells.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			this._OIMakedAction = AOIMakedAction;
			this._ActivityKind = TActivityType.Gradient;
		}

		protected TConditionalAction _OIMakedAction;
		protected TActivityType _ActivityKind;
	}

	internal abstract class TActionMaker< T > : TActionMakerEmpty
	{
		private TFormatType _FormatKind;
		public TFormatType FormatKind { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._FormatKind; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { this._FormatKind = value; } }


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMaker(TOIOption< T > AOptions, TFormatType AFormatKind)
		{
			this._Options = AOptions;
			_FormatKind = AFormatKind;
		}

		/// <summary>
		/// Records the action in the base first, then registers this maker on the action so the
		/// action can reach it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.ActionMaker = this;
		}

		public TOIOption< T > Options { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Options; } }
		/// <summary>
		/// Type instantiated for every cell. Its constructor must accept the four values the
		/// subclasses build (action, options, cell value and a fourth value), or
		/// Activator.CreateInstance throws.
		/// </summary>
		public Type ActionType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._FormatKind.ActionCreator; } }

		/// <summary>
		/// Hides rather than overrides the base property: through a TActionMakerEmpty reference
		/// callers get _ActivityKind, through this type they get this lookup. It scans
		/// TActivityType.Dict for the entry whose TypeCreator is the runtime type, so each subclass
		/// resolves to its own entry, and returns null when none is registered.
		/// </summary>
		public TActivityType ActivityKind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				Type makerType = this.GetType();
				foreach(TActivityType activity in TActivityType.Dict.Values)
				{
					if (makerType == activity.TypeCreator)
						return activity;
				}
				return null;
			}
		}

		private TOIOption< T > _Options;
	}

	//Gradient
	internal class TActionMakerStats : TActionMaker< Color >
	{
		/// <summary>
		/// Part is the caller's threshold or tolerance, which the order makers' tests read.
		/// </summary>
		public double Part { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Part; } }


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerStats(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind)
		{
			_Part = APart;
		}

		/// <summary>
		/// Computes the statistics the subclasses use. With no cells only Count is set to 0, and
		/// Min, Max, Aver and Sum keep their earlier values. Max and Min start from the first cell,
		/// which is then visited again without effect, and _Aver holds the running total until the
		/// division. Example: values 2, 5 and 8 give Min 2, Max 8, Sum 15 and Aver 5.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			System.Collections.Generic.List< TOICell > cells = AOIMakedAction.Cells;
			_Count = cells.Count;

			if (cells.Count == 0)
				return;

			_Aver = 0;

			_Max = cells[0].ToDouble();
			_Min = _Max;

			cells.ForEach(AccumulateStats);
			_Sum = _Aver;
			_Aver = 1.0 * _Aver / cells.Count;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AccumulateStats(TOICell a)
		{
			_Max = Math.Max(_Max, a.ToDouble());
			_Min = Math.Min(_Min, a.ToDouble());
			_Aver += a.ToDouble();
		}

		public double Max { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Max; } }
		public double Min { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Min; } }
		public double Aver { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Aver; } }
		public int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Count; } }
		public double Sum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return this._Sum; } }
		private double _Part;
		private double _Max, _Min, _Aver;
		private int _Count;
		private double _Sum;
	}

	/// <summary>
	/// Gradient maker: each cell's action gets the cell value mapped linearly onto 0..1 between Min
	/// and Max.
	/// </summary>
	internal class TActionMakerMoreSmooth : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreSmooth(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// The statistics must be filled before AddSmoothAction runs, since it reads Min and Max.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.Cells.ForEach(AddSmoothAction);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddSmoothAction(TOICell a)
		{
			object[] _Params = null;
			_Params = new object[]{_OIMakedAction, this.Options, a.ToDouble(), 0};
			double scale = 0;

			// Example: Min 2, Max 8 and value 5 give a scale of 1/6 and 5/6 − 2/6 = 0.5; Min maps
			// to 0 and Max to 1.
			if (Max > Min)
			{
				scale = 1.0 / (Max - Min);
			}

			_Params[3] = scale * a.ToDouble() - Min * scale;
			// When every cell holds the same value, the range is zero and scale stays 0, so every
			// cell maps to 0.
			if (Max == Min)
				_Params[3] = 0;

			// Appends to the cell's own action list, after any actions already there.
			Object CreatedAction = Activator.CreateInstance(ActionType, _Params);
			a.OIActions.Add(CreatedAction as TOIActionEmpty);
		}
	}

	/// <summary>
	/// Same as TActionMakerMoreSmooth except that Part goes into index 3 first. That slot is
	/// replaced by the scaled value before the action is created, so both makers pass the same
	/// numbers.
	/// </summary>
	internal class TActionMakerReal : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerReal(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			AOIMakedAction.Cells.ForEach(AddRealAction);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddRealAction(TOICell a)
		{
			object[] _Params = null;
			_Params = new object[]{_OIMakedAction, this.Options, a.ToDouble(), Part};
			double scale = 0;

			if (Max > Min)
			{
				scale = 1.0 / (Max - Min);
			}

			_Params[3] = scale * a.ToDouble() - Min * scale;
			if (Max == Min)
				_Params[3] = 0;

			Object CreatedAction = Activator.CreateInstance(ActionType, _Params);
			a.OIActions.Add(CreatedAction as TOIActionEmpty);
		}
	}

	/// <summary>
	/// Base for threshold makers: subclasses supply ComparerValue, and each cell's action gets 0
	/// when the test holds and 1 otherwise. The constructor is protected, so only subclasses are
	/// built.
	/// </summary>
	internal class TActionMakerOrder : TActionMakerStats
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected TActionMakerOrder(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// The default test matches nothing, so every cell gets 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ComparerValue(TOICell cell)
		{
			return false;
		}

		/// <summary>
		/// base.MakeActionsFor computes Max, Min and Aver first, and the overridden ComparerValue
		/// reads them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MakeActionsFor(TConditionalAction AOIMakedAction)
		{
			base.MakeActionsFor(AOIMakedAction);
			_OIMakedAction = AOIMakedAction;
			AOIMakedAction.Cells.ForEach(AddOrderAction);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddOrderAction(TOICell a)
		{
			object[] _Params = null;
			_Params = new object[]{_OIMakedAction, this.Options, a.ToDouble(), this.Part};

			// DrawBitmap's icon paints the matching part with option.ConvertTo(null, 0) and the
			// rest with ConvertTo(null, 1), mirroring these two values.
			if (ComparerValue(a))
			{
				_Params[3] = 0;
			}
			else
			{
				_Params[3] = 1;
			}

			Object CreatedAction = Activator.CreateInstance(ActionType, _Params);
			a.OIActions.Add(CreatedAction as TOIActionEmpty);
		}
	}

	//TActionMakerBelowThan
	internal class TActionMakerBelowThan : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerBelowThan(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// Example: Part 0.5 and Max 8 put the cut at 4, so 3 matches and 4 does not. The cut
		/// scales Max alone, not the range from Min.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() < Part * Max;
		}
	}

	//TActionMakerMoreThan
	internal class TActionMakerMoreThan : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreThan(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// Strictly above Part × Max; with Part 0.5 and Max 8, only values above 4 match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() > Part * Max;
		}
	}

	//TActionMakerBelowAver
	internal class TActionMakerBelowAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerBelowAver(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// A cell exactly equal to the mean fails both this test and the MoreAver test, so it gets
		/// 1 in either maker.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() < Aver;
		}
	}

	//TActionMakerMoreAver
	internal class TActionMakerMoreAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerMoreAver(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return cell.ToDouble() > Aver;
		}
	}

	//TActionMakerNearAver
	internal class TActionMakerNearAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerNearAver(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// The distance from the mean, as a share of the range, must be under Part. Example: with
		/// Min 2, Max 8, Aver 5 and Part 0.25, the value 6 gives 1/6 and matches, while 8 gives 0.5
		/// and does not. A zero range matches no cell and is never divided by.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return Max > Min && Math.Abs(cell.ToDouble() - Aver) / (Max - Min) < Part;
		}
	}

	//TActionMakerFarAver
	internal class TActionMakerFarAver : TActionMakerOrder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TActionMakerFarAver(TOIOption< Color > AOptions, TFormatType AFormatKind, double APart) : base(AOptions, AFormatKind, APart)
		{
		}

		/// <summary>
		/// The opposite test uses a strict greater-than, so a cell exactly at Part is neither near
		/// nor far; a zero range again matches no cell.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ComparerValue(TOICell cell)
		{
			return Max > Min && Math.Abs(cell.ToDouble() - Aver) / (Max - Min) > Part;
		}
	}
}

/*
 * Wraps a gradient model for binding and keeps a cached display version, ViewBrush, which is
 * rebuilt on demand. When IsDiscrete is false, the cache is the model itself. When it is true, the
 * cache is a copy in which each stop's colour holds flat until just before the next stop, giving
 * hard colour steps. Changes to the model, its positions, its colours or the discrete flag clear
 * the cache and raise ViewBrush. Copies are made through a serialized form of offsets, colour
 * strings and the discrete flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SydeMex.Common;


namespace SydeMex.WinForms
{
	public sealed class VM_ColorGradient : TViewModel<TGradientColor>
	{

		protected override void RaisePropertyChanged(string propertyName)
		{
			// The nested ViewBrush notification matches neither branch, so it passes straight to
			// the base.
			if (propertyName == "Model")
			{
				_ViewBrush = null;
				this.RaisePropertyChanged("ViewBrush");
			}
			if (propertyName == "Positions")
			{
				_ViewBrush = null;
				this.RaisePropertyChanged("ViewBrush");
			}
			base.RaisePropertyChanged(propertyName);
		}

		internal Boolean IsNull { get { return Model == null; } }

		private TGradientColor _ViewBrush;
		public TGradientColor ViewBrush
		{
			get
			{
				if (_ViewBrush == null)
				{
					_ViewBrush = GetCorrectedModel();
				}
				return _ViewBrush;
			}
		}

		private TGradientColor GetCorrectedModel()
		{
			if (!IsDiscrete)
				return Model;
			return PrepareDiscreteBrush(Model);
		}



		private static TGradientColor PrepareDiscreteBrush(TGradientColor parNonDiscreteBrush)
		{
			// Round-trips through serialization so that the stops added below go into a separate
			// copy, not into the caller's model.
			TGradientColor l_retVal = new VM_ColorGradient(parNonDiscreteBrush).Clone().Model;
			// Counted before the loop, so the loop runs once per original stop even as stops are
			// added.
			Int32 l_numGradientStops = l_retVal.GradientStops.Count();
			GradientStop l_gradientStopToDiscretize;
			Double l_maxGSOffset = l_retVal.GradientStops.Select(x => x.Offset).Max();
			for (int i = 0; i < l_numGradientStops; i++)
			{
				l_gradientStopToDiscretize = l_retVal.GradientStops.ElementAt(i);
				// Example: stops at 0, 0.5 and 1 add copies of the first two colours at 0.499999
				// and 0.999999. The stop at 1 is the maximum and gets no copy, so each colour
				// holds flat until its successor takes over.
				Double l_nextGSOffset = NextGradientStopOffset(l_retVal, l_gradientStopToDiscretize);
				if (l_gradientStopToDiscretize.Offset < l_maxGSOffset)
				{
					GradientStop l_newGS = new GradientStop(l_gradientStopToDiscretize.Color, l_nextGSOffset);
					l_retVal.GradientStops_Add(l_newGS);
				}
			}
			SetIsDiscrete(l_retVal, true);
			l_retVal.Normalize();

			// If the last position after Normalize is not 1, the last colour is repeated at 1 so
			// the steps cover the whole range.
			if (l_retVal.Positions[l_retVal.Positions.Length - 1] != 1) l_retVal.GradientStops_Add(new GradientStop(l_retVal.Colors[l_retVal.Colors.Length - 1], 1));
			return l_retVal;
		}

		private static Double _DISCRETE_EPSILON => 0.000001;

		/// <summary>
		/// Finds the smallest offset strictly above the given stop's offset, or 1 if there is none,
		/// then pulls it back by the epsilon so the copy sits just before that neighbour. The
		/// strict comparison skips stops at the same offset.
		/// </summary>
		private static Double NextGradientStopOffset(TGradientColor parBrushToSearchIn, GradientStop parGradientStop)
		{
			Double l_res = 1;
			foreach (Double d in parBrushToSearchIn.GradientStops.Select(x => x.Offset))
			{
				if ((d > parGradientStop.Offset) && (d < l_res))
				{
					l_res = d;
				}
			}
			return l_res - _DISCRETE_EPSILON;
		}

		public VM_ColorGradient(TGradientColor aLinearGradientBrush)
			: base(aLinearGradientBrush)
		{
			Model.Normalize();
		}

		internal void Assign(VM_ColorGradient source)
		{
			// Skipping self-assignment matters, because clearing the model first would erase the
			// stops about to be copied. Notifications are raised in both cases, so the cache is
			// rebuilt either way.
			if (source != this)
			{
				Model.Clear();
				source.Model.GradientStops.ForEach(x => this.Add(x.Color, x.Offset));
				IsDiscrete = source.IsDiscrete;
			}
			RaisePropertyChanged("Model");
			RaisePropertyChanged("Positions");
		}
		internal void Add(Color color, Double p)
		{
			GradientStop l_newGS = new GradientStop(color, p);
			Model.GradientStops_Add(l_newGS);
		}

		internal TSerializedGradient GetSerializedGradient()
		{
			TSerializedGradient l_retVal = new TSerializedGradient();
			List<TSerializedGradientStop> l_gss = new List<TSerializedGradientStop>();
			foreach (GradientStop gs in Model.GradientStops)
			{
				l_gss.Add(new TSerializedGradientStop { Offset = gs.Offset, Color = RadarUtils.ColorToStringMedia(gs.Color) });
			}
			l_retVal.GradientStops = l_gss.ToArray();
			l_retVal.IsDiscrete = IsDiscrete;
			return l_retVal;
		}


		public Boolean IsDiscrete
		{
			get { return GetIsDiscrete(Model); }
			set
			{
				// Returns early when the value is unchanged, so no cache reset or notification
				// happens.
				if (IsDiscrete == value) return;
				SetIsDiscrete(Model, value);
				_ViewBrush = null;
				this.RaisePropertyChanged("ViewBrush");
				this.RaisePropertyChanged("IsDiscrete");
			}
		}
		private static Boolean GetIsDiscrete(TGradientColor aLinearGradientBrush)
		{
			return aLinearGradientBrush.IsDiscrete;
		}
		private static void SetIsDiscrete(TGradientColor aLinearGradientBrush, Boolean arg)
		{
			aLinearGradientBrush.IsDiscrete = arg;
		}	

		public float[] Positions
		{
			get
			{
				return Model.Positions;
			}
			set
			{
				if (RadarUtils.IsEqualsArrayFloat(Model.Positions, value)) return;
				Model.Positions = value;
				this.RaisePropertyChanged("Positions");
			}
		}
		internal Color[] Colors
		{
			get
			{
				return Model.Colors;
			}
			set
			{
				if (TCommon.ColorArrayEQ(Model.Colors, value)) return;
				Model.Colors = value;
				// Raises Positions rather than Colors; RaisePropertyChanged treats Positions as a
				// cache-invalidating change, so ViewBrush is rebuilt.
				this.RaisePropertyChanged("Positions");
			}
		}

		internal static VM_ColorGradient RestoreFromSerializedGradient(TSerializedGradient arg)
		{
			// A null input or a null stop array gives null rather than an empty gradient.
			if (arg == null) return null;
			if (arg.GradientStops == null) return null;
			List<GradientStop> lgs = new List<GradientStop>(arg.GradientStops.Count());
			foreach (TSerializedGradientStop tsgs in arg.GradientStops)
			{
				lgs.Add(new GradientStop(tsgs.Color.GetColorFromString(), tsgs.Offset));
			}
			TGradientColor model = new TGradientColor();
			// Clears whatever stops a new TGradientColor starts with, so only the serialized stops
			// remain.
			model.Clear();
			lgs.ForEach(x => model.GradientStops_Add(x));
			// The object initializer sets the flag after the constructor has normalized the model.
			return new VM_ColorGradient(model) { IsDiscrete = arg.IsDiscrete };
		}

		internal bool IsEqualsTo(VM_ColorGradient scb)
		{
			if (scb == null) return false;
			// Compares stop counts, the discrete flag, then each stop in order. Offsets must match
			// exactly, so the same stops in a different order, or offsets that differ by rounding,
			// count as unequal.
			if (scb.Model.GradientStops.Count() != Model.GradientStops.Count()) return false;
			if (scb.IsDiscrete != IsDiscrete) return false;
			for (int i = 0; i < Model.GradientStops.Count(); i++)
			{
				if (!Equals(scb.Model.GradientStops.ElementAt(i).Offset, Model.GradientStops.ElementAt(i).Offset)) return false;
				if (scb.Model.GradientStops.ElementAt(i).Color != Model.GradientStops.ElementAt(i).Color) return false;
			}
			return true;
		}

		internal VM_ColorGradient Clone()
		{
			// The copy has its own model; colours pass through their string form and back.
			return RestoreFromSerializedGradient(GetSerializedGradient());
		}

		/// <summary>
		/// The colour at APart (0 to 1) of the gradient as it is shown, stepped when discrete.
		/// </summary>
		internal Color ColorBetween(double APart)
		{
			return ViewBrush.ColorBetween(APart);
		}
	}
}

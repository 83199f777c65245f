/*
 * Holds a minimum, maximum and current value, loaded either from an axis list's stretch settings
 * or from a chart axis, and reports whether the triple is usable. IsInvalide rejects non-finite
 * fields, a reversed range, and a Val that TCommon.InLine says falls outside Min..Max.
 */
using System;
using System.Runtime.CompilerServices;
using SydeMex.Common;



using SydeMex;

namespace SydeMex.WinForms.GridChart
{
	class TValues
	{
		public double Min;
		public double Max;
		public double Val;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TValues()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InvalideValue(double AVal)
		{
			// NaN and either infinity count as invalid; IsInfinity alone already covers both
			// infinities.
			if (Double.IsNegativeInfinity(AVal) || Double.IsPositiveInfinity(AVal) || Double.IsInfinity(AVal) || Double.IsNaN(AVal))
				return true;
			else
				return false;
		}

		public bool IsInvalide
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (InvalideValue(Min) || InvalideValue(Max) || InvalideValue(Val))
					return true;
				// The range order is checked before InLine, so a reversed range is rejected on
				// that test alone.
				if (Min > Max)
					return true;
				if (!TCommon.InLine(Val, Min, Max))
					return true;
				return false;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(TListAxis AList)
		{
			Min = AList.StretchMin;
			Max = AList.StretchMax;
			Val = AList.Stretch;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadFrom(TChartAxis axis)
		{
			Min = axis.Min;
			Max = axis.Max;
			// A value loaded from an axis starts at its maximum.
			Val = Max;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			return String.Format("Min={0}, Max={1}, Val={2}", Min, Max, Val);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (obj.GetType() != this.GetType())
				return false;
			else
			{
				TValues obj2 = (TValues)obj;
				if (obj2.Val != this.Val)
					return false;

				if (obj2.Min != this.Min)
					return false;

				if (obj2.Max != this.Max)
					return false;
				return true;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			// Only Val is hashed, which still agrees with Equals because equal instances always
			// share Val.
			return Val.GetHashCode();
		}
	}
}

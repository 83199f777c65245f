/*
 * Turns a raw data interval into a rounded axis range with a tick count. The constructor checks
 * the inputs and runs AdjustRange, which scales the ends to at least three digits and picks a
 * round step from the leading digits of the range. It then widens the result until it covers the
 * input. The adjusted ends and count are kept twice: as START fields, which bound the Min and Max
 * setters and which Reset restores, and as current fields, which SetGoodCount, InitAccuracyCount
 * and RestrictWithZero change later. GetContinuesLabelValues turns the current state into evenly
 * spaced tick values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
    internal class TPlotAxisInitiator
    {
        /// <summary>
        /// A leading range digit above this makes AdjustRange cut the range into that many slices;
        /// at or below it the two leading digits are used, so a range starting with 1 to 4 gets 10
        /// to 49 slices instead of 1 to 4.
        /// </summary>
        private static int _digitThreshold = 4;
        /// <summary>
        /// The START fields hold the range and count as last set by the constructor or
        /// RestrictWithZero. Min may not rise above _minStart, Max may not fall below _maxStart,
        /// and Reset copies all three back.
        /// </summary>
        private double _minStart;
        private double _maxStart;
        private int _countStart;
        private double _min;
        private double _max;
        private double _step;
        /// <summary>
        /// This is the finest step AdjustRange found, taken before the count is halved, in the
        /// caller's units; GetCountMax divides the current range by it.
        /// </summary>
        private double _stepMin;
        private int _count;

        /// <summary>
        /// Stores a number's decimal exponent, the ceiling of log10 of its magnitude, and its first
        /// |exponent| significant digits as magnitudes; for example, 4400 gives exponent 4 and the
        /// digits 4, 4, 0, 0.
        /// </summary>
        private class DigitSet
        {
            private System.Collections.Generic.List<int> _digits;
            private double _value;
            private int _exponent;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void Decompose(double value)
            {
                double rest = value;
                double log = System.Math.Log10(System.Math.Abs(value));
                // Zero keeps the exponent at 0, so the loop runs no times and the set has no
                // digits.
                if (value != 0d)
                {
                    this._exponent = System.Convert.ToInt32(System.Math.Ceiling(log));
                }
                // Dividing by 10^exponent brings the magnitude into (0.1, 1]. An exact power of
                // ten such as 100 gets exponent 2 and a remainder of 1, so its first digit comes
                // out as 10.
                rest /= System.Math.Pow(10d, (double)this._exponent);
                for (int index = 0; index < System.Math.Abs(this._exponent); index++)
                {
                    rest *= 10d;
                    int digit = 0;
                    // Rounding toward zero lets a negative value shrink the same way as a positive
                    // one; only the magnitude of each digit is stored.
                    if (rest > 0d)
                    {
                        digit = System.Convert.ToInt32(System.Math.Floor(rest));
                    }
                    else
                    {
                        digit = System.Convert.ToInt32(System.Math.Ceiling(rest));
                    }
                    rest -= digit;
                    this._digits.Add(System.Math.Abs(digit));
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public DigitSet(double value)
            {
                this._digits = new System.Collections.Generic.List<int>();
                this._value = value;
                this.Decompose(this._value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public double GetValue()
            {
                return this._value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public int GetExponent()
            {
                return this._exponent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public double GetLog()
            {
                if (this._value == 0d)
                {
                    return 0d;
                }
                return System.Math.Log10(System.Math.Abs(this._value));
            }

            /// <summary>
            /// Floors the value to a multiple of 10^e, where e is the step's exponent but at least
            /// 0. With step 200 (e = 3), 1234 becomes 1000; with step 100 (e = 2) it becomes 1200.
            /// A negative value moves away from zero, so −1234 with step 100 gives −1300. A zero
            /// value returns 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public double RoundDownToStep(double step)
            {
                if (this.GetValue() == 0d)
                {
                    return 0d;
                }
                TPlotAxisInitiator.DigitSet stepDigits = new TPlotAxisInitiator.DigitSet(step);
                double value = this.GetValue();
                double unit;
                if (stepDigits.GetExponent() == stepDigits.GetLog())
                {
                    unit = System.Math.Pow(10d, (double)System.Math.Max(stepDigits.GetExponent(), 0));
                }
                else
                {
                    unit = System.Math.Pow(10d, System.Math.Max(stepDigits.GetExponent() - 0d, 0d));
                }
                return System.Math.Floor(value / unit) * unit;
            }

            public int Count
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return this._digits.Count;
                }
            }

            public int this[int index]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return this._digits[index];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    this._digits[index] = value;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddDigit(int digit)
            {
                this._digits.Add(digit);
            }
        }

        public double MinSTART
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._minStart;
            }
        }

        public double MaxSTART
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._maxStart;
            }
        }

        public int CountSTART
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._countStart;
            }
        }

        public double StepMIN
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._stepMin;
            }
        }

        /// <summary>
        /// Divides the current range by the finest step and rounds to the nearest integer;
        /// Convert.ToInt32 rounds halves to even. A range of 3..51 with StepMIN 1 gives 48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetCountMax()
        {
            return System.Convert.ToInt32(this.GetRange() / this.StepMIN);
        }

        /// <summary>
        /// Equal ends are accepted and fall into AdjustRange's zero-range case. A count below 1, or
        /// a min above the max, throws ArgumentException before any field is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPlotAxisInitiator(double AMin, double AMax, int ACount)
        {
            if (ACount < 1)
            {
                throw new System.ArgumentException("Count must be more than 1!");
            }
            if (AMin > AMax)
            {
                throw new System.ArgumentException("Max > Min must be true!");
            }
            this._min = AMin;
            this._max = AMax;
            this._count = ACount;
            this.AdjustRange(ref this._min, ref this._max, ref this._count);
            this._minStart = this._min;
            this._maxStart = this._max;
            this._countStart = this._count;
        }

        /// <summary>
        /// Returns the inputs and the adjusted values side by side, separated by tabs. The
        /// adjustment works on parameter copies, so this instance's range and count stay as they
        /// are, but AdjustRange still overwrites _step and _stepMin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string DescribeAdjustment(double min, double max, int count)
        {
            string before = string.Format("min:{0}\tmax:{1}\tcount{2}|", min, max, count);
            this.AdjustRange(ref min, ref max, ref count);
            return before + string.Format("\tmin:{0}\tmax:{1}\tcount{2}|", min, max, count);
        }

        /// <summary>
        /// Works in scaled units and rounds the ends outward to hundreds. It picks a step from the
        /// leading digits of the range and trims it to a power of ten, then halves the count
        /// (doubling the step) while the count is above 8. Finally it unscales and adds whole steps
        /// until the original ends are covered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AdjustRange(ref double min, ref double max, ref int count)
        {
            double originalMin = min;
            double originalMax = max;
            int scale = 0;
            // Both ends are multiplied by ten together until every nonzero end has a magnitude of
            // at least 100, and scale counts the factors so they can be divided back out. A zero
            // end does not keep the loop going.
            while ((System.Math.Abs(min) < 100d && min != 0d) || (System.Math.Abs(max) < 100d && max != 0d))
            {
                min *= 10d;
                max *= 10d;
                scale++;
            }
            // Min rounds down and max rounds up to whole hundreds, so the range can only grow; a
            // negative min moves further from zero.
            min = System.Math.Floor(min / 100d) * 100d;
            max = System.Math.Ceiling(max / 100d) * 100d;
            double range = max - min;
            double step = range / count;
            TPlotAxisInitiator.DigitSet rangeDigits = new TPlotAxisInitiator.DigitSet(range);
            TPlotAxisInitiator.DigitSet minDigits = new TPlotAxisInitiator.DigitSet(min);
            // A zero range gives no digits; min and max go back to the input unscaled (equal ends
            // round to themselves), count stays, and the smallest step is the hundred the ends
            // were rounded to, unscaled, so GetCountMax gives 0.
            if (rangeDigits.Count == 0)
            {
                min = originalMin;
                max = originalMax;
                this._stepMin = 100d / System.Math.Pow(10d, (double)scale);
                return;
            }
            // Example for 3..47: scaling twice gives 300..4700 and a range of 4400 with digits 4,
            // 4, 0, 0. Since 4 is not above the threshold, the step is 4400 / 44 = 100, min stays
            // 300 and the count is 44.
            if (rangeDigits[0] > TPlotAxisInitiator._digitThreshold)
            {
                step = range / rangeDigits[0];
            }
            else
            {
                if (rangeDigits.Count > 1)
                {
                    step = range / (rangeDigits[0] * 10 + rangeDigits[1]);
                }
                else
                {
                    step = range / rangeDigits[0];
                }
            }
            // Rounding log10 to the nearest integer and then flooring trims the step to one power
            // of ten: 7330 / 7 ≈ 1047 has a log of about 3.02 and becomes 1000.
            double log = System.Math.Log10(step);
            double magnitude = System.Math.Pow(10d, (double)System.Convert.ToInt32(log));
            step = System.Math.Floor(step / magnitude) * magnitude;
            // Floors min to a multiple of the power of ten given by the step's exponent; 300 with
            // step 100 stays 300.
            min = minDigits.RoundDownToStep(step);
            count = System.Convert.ToInt32(System.Math.Floor((max - min) / step));
            this._step = step;
            // Taken before the halving below, so it keeps the finest step: 100 / 10² = 1 for
            // 3..47.
            this._stepMin = step / System.Math.Pow(10d, (double)scale);
            // Continuing 3..47: the count goes 44 → 22 → 11 → 5 while the step grows 100 → 200 →
            // 400 → 800, so max becomes 300 + 4000 = 4300. Unscaled, that is 3..43 with step 8,
            // and one more step lifts max to 51 with count 6.
            while (count > 8)
            {
                count /= 2;
                step *= 2d;
            }
            // A max of exactly zero keeps the range anchored at zero and places min whole steps
            // below it; otherwise min is kept and max is rebuilt from the whole steps.
            if (max == 0d)
            {
                min = 0d - step * (double)count;
            }
            else
            {
                max = min + step * (double)count;
            }
            min /= System.Math.Pow(10d, (double)scale);
            max /= System.Math.Pow(10d, (double)scale);
            step /= System.Math.Pow(10d, (double)scale);
            // Each added step raises the count, so on return min is at or below the input min and
            // max is at or above the input max.
            while (min > originalMin)
            {
                min -= step;
                count++;
            }
            while (max < originalMax)
            {
                max += step;
                count++;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExpandMAXToUp(int AMaxCount)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExpandMINToDown(int AMaxCount)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetRange()
        {
            return this.Max - this.Min;
        }

        /// <summary>
        /// The current range split by the current count; 3..51 in 6 gives 8. With Count 0 the
        /// double division yields infinity, or NaN when the range is also zero.
        /// </summary>
        internal double Step
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.GetRange() / (double)this.Count;
            }
        }

        /// <summary>
        /// Rebuilds the range so that zero lands on a tick, with maxCount as the tick limit. A
        /// non-negative min gets one range from 0 up to max, whose count is divided down. Otherwise
        /// separate ranges below and above zero share the smaller of their steps, which is
        /// multiplied until both sides together fit the limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RestrictWithZeroCore(int maxCount)
        {
            if (this._min >= 0d)
            {
                // Example 0..47: the helper becomes 0..48 with count 6 and StepMIN 1. With
                // maxCount 4, the even 6 halves to 3 and the loop stops. With maxCount 2 the loop
                // also stops at 3, which is still too many, so the count falls back to 1.
                TPlotAxisInitiator positive = new TPlotAxisInitiator(0d, this._max, this._count);
                double zeroMin = 0d;
                double maxValue = this._max;
                int requestedCount = maxCount;
                positive.AdjustRange(ref zeroMin, ref maxValue, ref requestedCount);
                this._minStart = positive.Min;
                this._maxStart = positive.Max;
                this._countStart = positive.Count;
                System.Collections.Generic.List<int> divisors = new System.Collections.Generic.List<int>();
                divisors.AddRange(new int[]
                        {
                            13, 
                            11, 
                            7, 
                            5, 
                            3
                        });
                // Even counts halve. An odd count is replaced by the helper's range over its
                // finest step, which can be larger, and is then divided by the first of 13, 11, 7,
                // 5, 3 that divides it; 48 becomes 16. Counts of 4 or less are not reduced, and a
                // pass that changes nothing ends the loop.
                while (this._countStart > maxCount && this._countStart > 4)
                {
                    int previous = this._countStart;
                    if (this._countStart % 2 == 0)
                    {
                        this._countStart /= 2;
                    }
                    else
                    {
                        this._countStart = positive.GetCountMax();
                        foreach (int divisor in divisors)
                        {
                            if (this._countStart % divisor == 0)
                            {
                                this._countStart /= divisor;
                                break;
                            }
                        }
                    }
                    if (previous == this._countStart)
                    {
                        break;
                    }
                }
                if (this._countStart > maxCount)
                {
                    this._countStart = 1;
                }
                this._count = this._countStart;
                this._min = positive.Min;
                this._max = positive.Max;
                return;
            }
            // Each side is first fitted on its own with half the current count, at least 1.
            TPlotAxisInitiator lower = new TPlotAxisInitiator(this._min, 0d, System.Math.Max(1, this._count / 2));
            TPlotAxisInitiator upper;
            if (this._max > 0d)
            {
                upper = new TPlotAxisInitiator(0d, this._max, System.Math.Max(1, this._count / 2));
            }
            else
            {
                // Here max is not positive, so this gives 0. The upper helper then spans 0..0 with
                // step 0, which the step choice below passes over.
                this._max = System.Math.Max(System.Math.Max(this._min, this._max), 0d);
                this._max = System.Math.Abs(this._max);
                upper = new TPlotAxisInitiator(0d, this._max, System.Math.Max(1, this._count / 2));
            }
            double lowerStep = lower.GetRange() / (double)lower.Count;
            double upperStep = upper.GetRange() / (double)upper.Count;
            // The smaller of the two nonzero steps is used on both sides so neither half gets
            // coarser ticks than it needs.
            double step = upperStep > 0d ? System.Math.Min(lowerStep, upperStep) : lowerStep;
            // START is set to 0 before Min, so the Min setter, which rejects values above
            // MinSTART, accepts 0 and every step below it. The same order lets upper.Max start at
            // 0 and only grow.
            lower._minStart = 0d;
            lower.Min = 0d;
            // Whole steps outward from zero until the data end is passed, so zero and both ends
            // fall on multiples of the step.
            while (lower.Min > this._min)
            {
                lower.Min -= step;
            }
            upper._maxStart = 0d;
            upper.Max = 0d;
            while (upper.Max < this._max)
            {
                upper.Max += step;
            }
            this._min = lower.Min;
            this._max = upper.Max;
            double currentStep = step;
            maxCount = System.Math.Max(maxCount, 3);
            int multiplier = 1;
            // Each pass tries step × 1, × 2, × 3, and so on, recounting whole steps from zero out
            // to the widened ends; limits below 3 count as 3. Example −30..47 with maxCount 6:
            // both sides settle on step 4 and ends −32..48. Step 4 gives 8 + 12 ticks, 8 gives 4 +
            // 6, 12 gives 3 + 4, and 16 gives 2 + 3 = 5, so the result is −32..48 in 5 steps of
            // 16.
            while (lower.Count + upper.Count > maxCount)
            {
                currentStep = step * (double)multiplier++;
                lower.Min = 0d;
                lower.Count = 0;
                while (lower.Min > this._min)
                {
                    lower.Min -= currentStep;
                    lower.Count++;
                }
                upper.Max = 0d;
                upper.Count = 0;
                while (upper.Max < this._max)
                {
                    upper.Max += currentStep;
                    upper.Count++;
                }
            }
            this._minStart = lower.Min;
            this._maxStart = upper.Max;
            this._min = this._minStart;
            this._max = this._maxStart;
            this._countStart = System.Convert.ToInt32((this._max - this._min) / currentStep);
            this._count = this._countStart;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static TPlotAxisInitiator.DigitSet SplitDigits(double value)
        {
            TPlotAxisInitiator.DigitSet result = new TPlotAxisInitiator.DigitSet(value);
            double rest = value;
            int upCount = 0;
            int downCount = 0;
            while (rest >= 1d)
            {
                rest /= 10d;
                upCount++;
            }
            while (rest < 0.1 && rest != 0d)
            {
                rest *= 10d;
                downCount++;
                break;
            }
            for (int index = 0; index < System.Math.Max(upCount, downCount); index++)
            {
                rest *= 10d;
                int digit = System.Convert.ToInt32(System.Math.Floor(rest));
                rest -= (double)digit;
                result.AddDigit(digit);
            }
            return result;
        }

        /// <summary>
        /// Min can only move to or below MinSTART, so the range may widen downward but never cut
        /// into the adjusted start; Max below mirrors this upward.
        /// </summary>
        public double Min
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._min;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value > this.MinSTART)
                {
                    throw new System.ArgumentOutOfRangeException("value < MaxSTART");
                }
                this._min = value;
            }
        }

        public double Max
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._max;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value < this.MaxSTART)
                {
                    throw new System.ArgumentOutOfRangeException("value < MaxSTART");
                }
                this._max = value;
            }
        }

        /// <summary>
        /// Negative values are ignored without an error; zero is stored.
        /// </summary>
        public int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._count;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value > -1)
                {
                    this._count = value;
                }
            }
        }

        /// <summary>
        /// Returns Count + 1 values starting at Min in Step increments, built by repeated addition.
        /// 0..48 with Count 3 gives 0, 16, 32, 48, and Count 0 gives Min alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double[] GetContinuesLabelValues()
        {
            double[] values = new double[this.Count + 1];
            double num = this._min;
            double step = this.Step;
            for (int i = 0; i <= this.Count; i++)
            {
                values[i] = num;
                num += step;
            }
            return values;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Reset()
        {
            this._min = this._minStart;
            this._max = this._maxStart;
            this._count = this._countStart;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetGoodCount(int count)
        {
            // The START count is the upper limit; requests of it or more get it.
            if (count >= this._countStart)
            {
                this._count = this._countStart;
                return;
            }
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            int num = System.Math.Min(count, this._countStart - 1);
            // Candidates are the numbers up to the request that divide the START count or the
            // range truncated to an int, and the largest one wins. START 6, range 48, request 5:
            // 1, 2 and 3 divide 6, 4 divides 48, and 5 divides neither, so Count becomes 4. Since
            // 1 always qualifies, the fallback of 2 is reached only for requests below 1.
            for (int i = 1; i <= num; i++)
            {
                if (this.CountSTART % i == 0)
                {
                    list.Add(i);
                }
                else
                {
                    if ((int)this.GetRange() % i == 0)
                    {
                        list.Add(i);
                    }
                }
            }
            if (list.Count > 0)
            {
                this._count = list[list.Count - 1];
                return;
            }
            this._count = 2;
        }

        /// <summary>
        /// The new instance is first re-adjusted from the START values. The initializer then copies
        /// START back before Min, Max and Count, in that order, so the setters check against the
        /// source's limits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal object Clone()
        {
            return new TPlotAxisInitiator(this.MinSTART, this.MaxSTART, this.CountSTART)
                  {
                      _minStart = this.MinSTART, 
                      _maxStart = this.MaxSTART, 
                      _countStart = this.CountSTART, 
                      Min = this.Min, 
                      Max = this.Max, 
                      Count = this.Count
                  };
        }

        /// <summary>
        /// Both ends are excluded: a value equal to Min or Max is not contained.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ContainValue(double AParam)
        {
            return AParam > this.Min && AParam < this.Max;
        }

        /// <summary>
        /// Replaces the ends before the core runs. p is the tick-count limit, while the current
        /// Count still sets the helpers' counts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RestrictWithZero(double AMin, double AMax, int p)
        {
            this._min = AMin;
            this._max = AMax;
            this.RestrictWithZeroCore(p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetCountSTART(int ACountSTART)
        {
        }

        /// <summary>
        /// Lowers Count toward ACount by dividing by 2 or 3. An odd count not divisible by 3 first
        /// gains a tick, with Max moved up by the current step so the step is unchanged. Example
        /// with Count 7 and ACount 3: 7 becomes 8 with Max one step higher, then 8 → 4 → 2, and the
        /// last loop raises it to 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitAccuracyCount(int ACount)
        {
            if (this.Count == ACount)
            {
                return;
            }
            while (this.Count > ACount)
            {
                if (this.Count % 2 == 0)
                {
                    this.Count /= 2;
                }
                else if (this.Count % 3 == 0)
                {
                    this.Count /= 3;
                }
                else
                {
                    this.Count++;
                    this.Max += this.GetRange() / (double)(this.Count - 1);
                }
            }
            while (this.Count != ACount)
            {
                if (this.Count < ACount)
                {
                    this.Count++;
                }
            }
        }
    }

    internal class TChartControlAdaptor : TRadarChartAdaptor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TChartControlAdaptor(System.Type AChartType, TPlotAxisBase X, TPlotAxisBase Y) : base(AChartType, X, Y)
        {
        }

        /// <summary>
        /// All four fields of the base rectangle are replaced. The area starts at the Y axis width
        /// from the left and at the top, with the Y axis height and the X axis width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override System.Drawing.Rectangle GetBounds()
        {
            System.Drawing.Rectangle rect = base.GetBounds();
            rect.X = base.AxisY.GetWidthNow;
            rect.Y = 0;
            rect.Height = base.AxisY.GetHeightNow;
            rect.Width = base.AxisX.GetWidthNow;
            return rect;
        }
    }
}

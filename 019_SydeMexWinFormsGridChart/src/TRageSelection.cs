using SydeMex.CommonChart;
using SydeMex.Common;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// A range of labels selected along one axis, between a start point (Min) and an end point
    /// (Max).
    /// </summary>
    internal class TRageSelection
    {
        public TPointObject Min;
        public TPointObject Max;
        public TAxisDirection Direction;
        public TAxisDirection DirectionLast;
        public IChartable MeasureGroup;
        public bool StoredIfNeed;
        public List<object> ListData;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRageSelection()
        {
            ListData = new List<object>();
            Min = new TPointObject();
            Max = new TPointObject();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            Min.Clear();
            Max.Clear();
            Direction = TAxisDirection.GorizontalDirection;
            MeasureGroup = null;
            ListData.Clear();
            StoredIfNeed = false;
        }

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Min.IsEmpty && Max.IsEmpty; }
        }

        public bool IsInvalide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A stored selection counts as valid even when its endpoints lie on different axes
                // or have no axis.
                if (StoredIfNeed)
                {
                    return false;
                }
                else if (Min.Axis != Max.Axis || Min.Axis == null || Max.Axis == null)
                {
                    return true;
                }
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSelection(TChartLabel ALabel, Point ALocation, bool ALoadStartPoint)
        {
            // The start point goes into Min and the end point into Max. Direction comes from the
            // start, and the covered data list is rebuilt only when the end point is loaded.
            TPointObject p = ALoadStartPoint ? Min : Max;
            if (ALabel == null)
            {
                p.Clear();
                return;
            }
            p.Clear();
            p.Axis = ALabel.Axis;
            // IndexOf returns -1 when the label is not in the axis's real labels, and then no
            // range data is collected.
            p.IndexLabel = p.Axis.RealLabels.list.IndexOf(ALabel);
            if (ALoadStartPoint)
            {
                Direction = ALabel.Axis.Direction;
            }
            else
            {
                DirectionLast = ALabel.Axis.Direction;
                p.obj = ALabel.Data;
                ListData.Clear();
                object o = null;
                if (Min.IndexLabel != -1 && Max.IndexLabel != -1)
                {
                    // The endpoints may be in either order; the upper index is capped to the last
                    // label, so the loop stays in bounds.
                    int i1 = Math.Min(Min.IndexLabel, Max.IndexLabel);
                    int i2 = Math.Max(Min.IndexLabel, Max.IndexLabel);
                    i2 = Math.Min(p.Axis.RealLabels.Count - 1, i2);
                    for (int index = i1; index <= i2; index++)
                    {
                        o = p.Axis.RealLabels[index].Data;
                        ListData.Add(o);
                    }
                }
            }
            ALabel.SetObjectDataFrom(ALocation, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Contains(TChartPoint ACouple)
        {
            TPlotAxisBase a1 = null;
            switch (Direction)
            {
                case TAxisDirection.GorizontalDirection:
                    {
                        a1 = ACouple.Adaptor.AxisX;
                        break;
                    }
                case TAxisDirection.VerticalDirection:
                    {
                        a1 = ACouple.Adaptor.AxisY;
                        break;
                    }
                default:
                    {
                        throw new Exception("Unxpected TAxisDirection value");
                    }
            }

            // The coordinate checked is the one along the selection's axis, Y for vertical and X
            // otherwise.
            object o = Direction == TAxisDirection.VerticalDirection ? ACouple.Y : ACouple.X;
            if (a1.ItsContunues)
            {
                if (RadarUtils.IsNumeric(o))
                {
                    double v3 = Convert.ToDouble(o);
                    // On a continuous axis a point is inside when its value lies between the
                    // endpoints, in either order.
                    if (TCommon.InLineAnyDirection(v3, Min.val, Max.val))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // On a discrete axis membership is by reference identity for the endpoints, and by
                // Equals through List.Contains for the range data.
                if (o == Min.obj)
                {
                    return true;
                }
                if (o == Max.obj)
                {
                    return true;
                }
                if (ListData.Contains(o))
                {
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryNumeric(object Value)
        {
            try
            {
                Convert.ToDouble(Value);
                return true;
            }
            catch
            {
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("Min:{0}; Max:{1}", Min.ToString(), Max.ToString());
        }
    }
}

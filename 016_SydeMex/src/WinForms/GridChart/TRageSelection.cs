using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// A row or column selection for olap grid
	/// </summary>
	internal class TRageSelection
	{
		/// <summary>
		/// Min holds the start point and Max the end point of the drag. They are end points in drag
		/// order, not sorted bounds, so Min may lie after Max on the axis.
		/// </summary>
		public TPointObject Min, Max;
		public TAxisDirection Direction,
			DirectionLast;
        public IChartable MeasureGroup;
		public bool StoredIfNeed;

		/// <summary>
		/// Label data from every label between the two end points, inclusive. It is filled only
		/// when the end point is loaded and both indexes are known.
		/// </summary>
		public List<object> ListData;

		/// <summary>
		/// Creater selection
		/// </summary>
		public TRageSelection()
		{
			ListData = new List<object>();

			Min = new TPointObject();
			Max = new TPointObject();
		}

		/// <summary>
		/// Clear selection
		/// </summary>
		public void Clear()
		{
			Min.Clear();
			Max.Clear();
			// Direction is reset but DirectionLast is left as it was.
			Direction = TAxisDirection.adHorizontal;
			MeasureGroup = null;
			ListData.Clear();
			StoredIfNeed = false;
		}

		/// <summary>
		/// Current selection is empty
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return Min.IsEmpty && Max.IsEmpty;
			}
		}

		/// <summary>
		/// Current selection is not valide
		/// </summary>
		public bool IsInvalide
		{
			get
			{
				// A stored selection counts as valid even when its end points lie on different
				// axes or have no axis.
				if (StoredIfNeed) 
					return false;

				return ( Min.Axis != Max.Axis ) || Min.Axis == null || Max.Axis == null;
			}
		}
		
		/// <summary>
		/// Load selection
		/// </summary>
		/// <param name="ALabel">A chart label</param>
		/// <param name="ALocation">Location</param>
		/// <param name="ALoadStartPoint">True to load the initial point</param>
		public void LoadSelection(TChartLabel ALabel, Point ALocation, bool ALoadStartPoint)
		{
			// The start point loads into Min and the end point into Max. Callers must load the
			// start first, because the range walk below reads Min.IndexLabel.
			TPointObject plabel = (ALoadStartPoint) ? Min : Max;

			// A null label clears only the point being loaded. The other point and ListData stay
			// unchanged.
			if (ALabel == null)
			{
				plabel.Clear();
				return;
			}

			plabel.Clear();
			plabel.Axis = ALabel.Axis;
			// IndexOf gives -1 when the label is not in RealLabels. The range walk below is then
			// skipped.
			plabel.IndexLabel = plabel.Axis.RealLabels.list.IndexOf(ALabel);
			
			if (ALoadStartPoint)
				Direction = ALabel.Axis.Direction;
			else 
			{
				DirectionLast = ALabel.Axis.Direction;

				plabel.obj = ALabel.Data;

				ListData.Clear();
				object data = null;

				if (Min.IndexLabel != -1 && Max.IndexLabel != -1)
				{
					// The indexes are ordered here, so dragging backwards gives the same range.
					// For example, start 5 and end 2 walk the labels 2 through 5.
					int min = Math.Min(Min.IndexLabel, Max.IndexLabel);
					int max = Math.Max(Min.IndexLabel, Max.IndexLabel);

					// Both indexes come from label lists that may differ if the two points were on
					// different axes, so the upper index is capped to this axis.
					max = Math.Min(plabel.Axis.RealLabels.Count - 1, max); // Ensure the value does not exceed

					for (int labelIndex = min; labelIndex <= max; labelIndex++)
					{
						data = plabel.Axis.RealLabels[labelIndex].Data;
						ListData.Add(data);
					}
				}
				
			}

			ALabel.SetObjectDataFrom(ALocation, plabel);
		}

		/// <summary>
		/// Contains
		/// </summary>
		/// <param name="ACouple">Chart point</param>
		/// <returns>True if the point is included</returns>
		internal bool Contains(TChartPoint ACouple)
		{
			TPlotAxisBase axis = null;

			// The axis and the coordinate are chosen by the start direction only. DirectionLast
			// plays no part in the test.
			switch (Direction)
			{
				case TAxisDirection.adHorizontal:   // Along the horizontal axis of the point
					axis = ACouple.Adaptor.AxisX; 
					break;
				case TAxisDirection.adVertical:		// Along the vertical axis of the point
					axis = ACouple.Adaptor.AxisY;	
					break;
				default:
					throw new Exception("Unxpected TAxisDirection value");
			}

			// Any direction other than vertical takes X, which matches the axis chosen by the
			// switch above.
			object pdata = (Direction == TAxisDirection.adVertical) ? ACouple.Y : ACouple.X;
			
			if (axis.ItsContunues)
			{
				// On a continuous axis a non-numeric value never matches. The bounds may be in
				// either order.
				if( RadarUtils.IsNumeric(pdata) && TCommon.InLineAnyDirection( Convert.ToDouble( pdata), Min.val, Max.val ) )
					return true;
			}
			else
			{
				/* Heterogeneous data (characters and numbers) require comparison - Object */

				if( pdata == Min.obj)
					return true;

				// These checks compare references, so boxed numbers or different string instances
				// equal in value fail here. ListData.Contains below uses Equals and can still
				// match them.
				if (pdata == Max.obj)
					return true;

				if (ListData.Contains(pdata))
					return true;

			}

			return false;
		}

		/// <summary>
		/// TryNumeric - tries to convert to a number
		/// </summary>
		/// <param name="Value"></param>
		/// <returns>true if the data is numerical</returns>
		public static bool TryNumeric(object Value)
		{
			// Any conversion failure, including a bad format or overflow, is reported as not
			// numeric. Null converts to 0 and so counts as numeric.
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

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>Info selection</returns>
		public override string ToString()
		{
			return string.Format("Min:{0}; Max:{1}",Min.ToString(), Max.ToString());
		}
	}
}

/*
 * Static helpers for a Silverlight chart UI. They search the visual tree for elements of a given
 * type, data points or drag-drop receivers, and parse colour, series-type and trend-type strings.
 * They also place a popup inside its owner's bounds, shorten text with an ellipsis and show a
 * prompt dialog. None of them keeps state, so they can be called in any order.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using System.IO.IsolatedStorage;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using System.Windows.Media.Effects;
using System.Windows.Browser;
using SydeMex.CyriTia.QueryInterfaces;
using System.Collections;
using System.Windows.Controls.DataVisualizationModified;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Linq;


namespace SydeMex.CyriTia.Silverlight
{
	public class RadarUtils
	{
		public static bool IsNumeric (object Value)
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
		
		/// <summary>
		/// Depth-first search that stops descending at a match, so matches nested inside a matching
		/// element are not yielded.
		/// </summary>
		public static IEnumerable<TResult> GetElemenstOfType<TResult>(DependencyObject src) where TResult : UIElement
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(src); ++i)
			{
				DependencyObject o = VisualTreeHelper.GetChild(src, i);
				if (o is TResult)
					yield return (TResult)o;
				else
					foreach (TResult dp in GetElemenstOfType<TResult>(o))
						yield return dp;
			}
		}

		internal static IEnumerable<IDataPoint> GetDataPoints(DependencyObject src)
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(src); ++i)
			{
				DependencyObject o = VisualTreeHelper.GetChild(src, i);
				if (o is IDataPoint)
					yield return (IDataPoint)o;
				else
					foreach (IDataPoint dp in GetDataPoints(o))
						yield return dp;
			}
		}
		
		/// <summary>
		/// Unlike the other two searches, it keeps descending into a receiver, so receivers nested
		/// inside receivers are also yielded.
		/// </summary>
		internal static IEnumerable<IDragDropReceiver> GetDragDropReceivers(DependencyObject  src)
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(src); ++i)
			{
				DependencyObject o = VisualTreeHelper.GetChild(src, i);
				if (o is IDragDropReceiver)
					 yield return (IDragDropReceiver)o;
				foreach (IDragDropReceiver dp in GetDragDropReceivers(o))
					yield return dp;
			}
		}

		/// <summary>
		/// Reads characters 1–6 as red, green and blue hex pairs with full alpha, so "#FF8000"
		/// gives 255, 128, 0; shorter strings throw.
		/// </summary>
		internal static Color ColorFromString(string s)
		{
			byte a = (byte)Convert.ToUInt32(s.Substring(1, 2), 16);
			byte b = (byte)Convert.ToUInt32(s.Substring(3, 2), 16);
			byte c = (byte)Convert.ToUInt32(s.Substring(5, 2), 16);
			return Color.FromArgb(255, a, b, c);
		}

		internal static SeriesType SeriesTypeFromString(string s)
		{
			switch (s)
			{
				case "Line": return SeriesType.Line;
				case "Column": return SeriesType.Column;
				case "Bar": return SeriesType.Bar;
				case "Spline": return SeriesType.Spline;
				case "Pie": return SeriesType.Pie;
				case "Step": return SeriesType.Step;

				// Any unmatched name, null included, falls back to Scatter.
				default: return SeriesType.Scatter;
			}
		}

		public static Point CalcPopupPoint(Point leftPoint, Point rightPoint, Size DesiredSize)
		{
			Math.Max(leftPoint.Owner().ActualHeight - leftPoint.Y, leftPoint.Y);
			Math.Max(leftPoint.Owner().ActualWidth - leftPoint.X, rightPoint.Y);
			double Y = leftPoint.Y;
			// If the popup would overflow below leftPoint, it opens above it: owner height 300, Y
			// 250, popup height 100 gives Y 150.
			if (DesiredSize.Height > leftPoint.Owner().ActualHeight - leftPoint.Y)	Y = Y - DesiredSize.Height;
			double X = rightPoint.X;
			// With equal X values the popup is pulled left to touch the owner's right edge.
			// Otherwise it moves left of leftPoint, or to the right edge if that goes negative.
			if (leftPoint.X == rightPoint.X)
			{
				if (leftPoint.Owner().ActualWidth - X < DesiredSize.Width) X = leftPoint.Owner().ActualWidth - DesiredSize.Width;
			}
			else
				if (leftPoint.Owner().ActualWidth - X < DesiredSize.Width)
				{
					X = leftPoint.X - DesiredSize.Width;
					if (X < 0.0) X = leftPoint.Owner().ActualWidth - DesiredSize.Width; 
				}
			// Last clamp keeps the bottom edge inside the owner.
			if (leftPoint.Owner().ActualHeight - Y < DesiredSize.Height) Y = leftPoint.Owner().ActualHeight - DesiredSize.Height;
			return new Point(X, Y);
		}

		/// <summary>
		/// Returns false with the source unchanged when it fits. Otherwise it searches back up to
		/// five characters for a space; with none, "abcdefghij" at MaxLength 5 becomes "abcd...".
		/// </summary>
		public static bool CutText (string source, int MaxLength, out string result)
		{
			if (source.Length <= MaxLength)
			{
				result = source;
				return false;
			}
			int i = MaxLength - 1;
			for (int j = i; j > i - 5; j--)
			{
				if (source[j] == ' ')
				{
					i = j - 1;
					break;
				}
			}
			result = source.Substring(0, i) + "...";
			return true;
		}
		
		
		/// <summary>
		/// Fills the prompt's query and default text, shows it in a window tied to page, and
		/// returns that window.
		/// </summary>
		public static DialogWindow Prompt(string query, string defaultValue, OLAPControl page)
		{
			UserPrompt UserPrompt = new UserPrompt();
			UserPrompt.tbPromptQuery.Text = query;
			UserPrompt.tbPromptValue.Text = defaultValue;
			DialogWindow DiaWin = new DialogWindow(page);
			DiaWin.Show(query, UserPrompt);
			return DiaWin;
		}

		internal static TrendType TrendTypeFromString(string p)
		{
			string[] parts = p.Split(new char[]{' '});
			// Uses the second space-separated word, so "Trend Quadre" gives Quadre; input without
			// a space throws.
			switch (parts[1])
			{
				case "Quadre": 
					return TrendType.Quadre;
				case "Bar":
				case "Cubic":
					return TrendType.Cubic;
				default:
					return TrendType.Line;
			}
		}
	}
}

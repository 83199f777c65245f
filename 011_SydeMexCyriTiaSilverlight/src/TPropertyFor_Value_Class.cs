/*
 * Two holders keep a current value in slot 0 and the previous one in slot 1. Setting Value shifts
 * slot 0 into slot 1 and raises OnChanged only when the new value differs by Equals. For example,
 * setting 5 on an int holder gives Value 5 and ValueLast 0, and setting 5 again does nothing.
 */
using System;
using System.Windows.Controls.DataVisualizationModified.Charting;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Silverlight
{
	internal class TPropertyForValue<T>
        where T:struct
	{
		private T[] _Values;
		public T ValueLast
		{
			get { return _Values[1]; }
		}
		public T Value
		{
			get { return _Values[0]; }
			set
			{
				if (!value.Equals(_Values[0]))
				{
					_Values[1] = _Values[0];
					_Values[0] = value;
					if (OnChanged != null)
						OnChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler OnChanged;

		public TPropertyForValue()
		{
			_Values = new T[2] { default(T), default(T) } ;
		}
	}

	internal class TPropertyForClass<T>
		where T:class
	{
		private T[] _Values;
		public T ValueLast
		{
			get { return _Values[1]; }
		}
		public T Value
		{
			get { return _Values[0]; }
			set
			{
				// Null to null counts as no change, null to non-null and back count as changes,
				// and otherwise the new value's Equals decides.
				if (value != null && !value.Equals(_Values[0]) || value == null && _Values[0] != null)
				{
					_Values[1] = _Values[0];
					_Values[0] = value;
					if (OnChanged != null)
						OnChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler OnChanged;

		public TPropertyForClass()
		{
			_Values = new T[2] { default(T), default(T) };
		}
	}
}

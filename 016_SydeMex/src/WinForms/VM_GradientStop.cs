/*
 * Exposes one gradient stop's colour and offset for binding. Each setter writes to the wrapped
 * stop and raises its own property name, but only when the value actually changes.
 */
using System;
using SydeMex.Common;
using System.Drawing;
using System.Windows;

namespace SydeMex.WinForms
{
	class VM_GradientStop : TViewModel<GradientStop>
	{

		public Color Color
		{
			get
			{
				return Model.Color;
			}
			set
			{
				if (Color == value) return;
				Model.Color = value;
				RaisePropertyChanged("Color");
			}
		}

		public Double Offset
		{
			get { return Model.Offset; }
			set
			{
				// Exact comparison, so any different double, however close, counts as a change.
				if (Offset == value) return;
				Model.Offset = value;
				RaisePropertyChanged("Offset");
			}
		}

		public VM_GradientStop(GradientStop AGradientStop)
			: base(AGradientStop)
		{

		}
	}
}

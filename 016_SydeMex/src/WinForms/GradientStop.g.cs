#pragma warning disable 1591

namespace SydeMex.WinForms
{
    using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Drawing;
	using System.Windows.Forms;

    internal class GradientStop
    {
        public Color Color { get;set;}
        public Double Offset { get;set;}

        public GradientStop()
        {
        }

        public GradientStop(Color color, Double AOffset) : this()
        {
            Color = color;
            Offset = AOffset;
        }


    }

}
#pragma warning restore 1591

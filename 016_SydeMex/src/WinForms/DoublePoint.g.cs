#pragma warning disable 1591

namespace SydeMex.WinForms {


    internal class DoublePoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public DoublePoint() { }
        public DoublePoint(double aX, double aY)
            : this()
        {
            X = aX;
            Y = aY;
        }

    }

}
#pragma warning restore 1591

namespace SydeMex.Common
{
    /// <summary>
    /// A range of values from Start to End. A new interval has neither end set and is invalid
    /// until both are; one whose ends are equal is empty.
    /// </summary>
    public class TIntervalDouble
    {
        public double Start { get; set; } = double.NaN;

        public double End { get; set; } = double.NaN;

        public bool IsInvalide
        {
            get { return double.IsNaN(Start) || double.IsNaN(End) || double.IsInfinity(Start) || double.IsInfinity(End) || Start > End; }
        }

        public bool IsEmpty
        {
            get { return Start == End; }
        }
    }
}

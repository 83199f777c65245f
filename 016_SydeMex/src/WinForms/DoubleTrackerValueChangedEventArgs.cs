using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A handle of a TDoubleTracker moved; the tracker's Value1 and Value2 give the range.
    /// </summary>
    public class DoubleTrackerValueChangedEventArgs : EventArgs
    {
    }
}

using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Carries the new zoom factor for each axis.
    /// </summary>
    internal class EventArgsScale : EventArgs
    {
        public Double ZoomX;
        public Double ZoomY; 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventArgsScale(double AZoomX, double AZoomY)
        {
            ZoomX = AZoomX;
            ZoomY = AZoomY;
        }
    }
}

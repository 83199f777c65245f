using System;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Arguments of the control's grid event: what happened to the layout or the cell set, and
    /// the objects it happened to.
    /// </summary>
    public class TGridEventArgs : EventArgs
    {
        private readonly TCustomOLAPControl FGrid;
        private readonly TGridEventType FEventType;
        private readonly object[] FData;

        public TGridEventArgs(TCustomOLAPControl AGrid, TGridEventType AEventType)
            : this(AGrid, AEventType, new object[0])
        {
        }

        public TGridEventArgs(TCustomOLAPControl AGrid, TGridEventType AEventType, object[] AData)
        {
            FGrid = AGrid;
            FEventType = AEventType;
            FData = AData ?? new object[0];
        }

        public TCustomOLAPControl Grid
        {
            get { return FGrid; }
        }

        public TGridEventType EventType
        {
            get { return FEventType; }
        }

        /// <summary>
        /// The objects the event concerns (a hierarchy, a member...), possibly none.
        /// </summary>
        public object[] Data
        {
            get { return FData; }
        }
    }
}

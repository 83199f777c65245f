using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Arguments of the TEventReorderItem event; the event carries nothing beyond its sender.
    /// </summary>
    internal class TEventReorderItemArg : EventArgs
    {
    }
}

using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Arguments of the TEventRemoveItem event; the event carries nothing beyond its sender.
    /// </summary>
    internal class TEventRemoveItemArg : EventArgs
    {
    }
}

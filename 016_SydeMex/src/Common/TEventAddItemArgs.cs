using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Arguments of the TEventAddItem event; the event carries nothing beyond its sender.
    /// </summary>
    internal class TEventAddItemArgs : EventArgs
    {
    }
}

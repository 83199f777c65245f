using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Arguments of a list editor's OnChanged event; the editor's ToArray gives the new items.
    /// </summary>
    internal class TEventItemChangeArgs : EventArgs
    {
    }
}

using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of the columnTableEvent event; the event carries nothing beyond its sender.
    /// </summary>
    internal class columnTableEventArgs : EventArgs
    {
    }
}

using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of the VisitDirectoryEntry event; the event carries nothing beyond its sender.
    /// </summary>
    internal class VisitDirectoryEntryArgs : EventArgs
    {
    }
}

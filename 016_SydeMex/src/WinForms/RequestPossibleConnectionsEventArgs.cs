using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of the request for possible data-source connections.
    /// </summary>
    public class RequestPossibleConnectionsEventArgs : EventArgs
    {
    }
}

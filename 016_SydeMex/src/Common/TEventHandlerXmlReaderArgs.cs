using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Arguments of the TEventHandlerXmlReader event; the event carries nothing beyond its sender.
    /// </summary>
    internal class TEventHandlerXmlReaderArgs : EventArgs
    {
    }
}

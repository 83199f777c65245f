using System;
using System.Collections.Generic;
using System.Threading;

namespace SydeMex.Common
{
    /// <summary>
    /// Makes the XML serializers of the wrapper types on a background thread while a control
    /// initializes (not in the designer), so the first save or load does not wait for them.
    /// </summary>
    internal static class TxmlSerializatorHelper
    {
        static Thread FThread;

        internal static void DoThread(object AControl, bool ADesignMode)
        {
            if (ADesignMode || (FThread != null && FThread.IsAlive)) return;
            var types = new List<Type>(TxmlSerializator._ConvertTo.Values);
            FThread = new Thread(() =>
            {
                foreach (Type t in types)
                    TxmlSerializator.GetXmlSerializer(t);
            });
            FThread.IsBackground = true;
            FThread.Start();
        }

        /// <summary>Waits for the thread to finish.</summary>
        internal static void StopThread()
        {
            Thread t = FThread;
            if (t != null && t.IsAlive && t != Thread.CurrentThread)
                t.Join();
            FThread = null;
        }
    }
}

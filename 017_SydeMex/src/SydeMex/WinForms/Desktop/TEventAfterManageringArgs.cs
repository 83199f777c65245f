using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Carries an optional payload raised after a manager action. It is null when built without an
    /// argument.
    /// </summary>
    internal class TEventAfterManageringArgs : EventArgs
    {
        object data;
        public object Data
        {
            get
            {
                return data;
            }
        }
        public TEventAfterManageringArgs()
            : base()
        {
            data = null;
        }

        public TEventAfterManageringArgs(object AData)
            : this()
        {
            data = AData;
        }
    }
}

/*
 * Event arguments carrying an object and a SerializeAction, both fixed by the constructor and
 * exposed only through getters.
 */
using System;

namespace SydeMex.Common
{
    internal class EventSerializeProcessingArgs : EventArgs
    {
        private readonly object _ActiveObject;
        private readonly SerializeAction _SerializeAction;

        internal SerializeAction SerializeAction
        {
            get { return _SerializeAction; }
        }

        public object ActiveObject
        {
            get { return _ActiveObject; }
        }

        /// <summary>
        /// AActiveObject is stored without a null check, so ActiveObject may be null.
        /// </summary>
        public EventSerializeProcessingArgs(object AActiveObject, SerializeAction ASerializeAction)
        {
            _ActiveObject = AActiveObject;
            _SerializeAction = ASerializeAction;
            return;
        }
    }
}

/*
 * Carries a Type fixed at construction and a writable PropertyInfo array, so whoever receives the
 * event can assign properties for that type.
 */
using System;
using System.Reflection;

namespace SydeMex.Common
{
    internal class EventPropertyListGetterArgs : EventArgs
    {
        readonly Type _Type;
        /// <summary>
        /// Not readonly, unlike _Type; it stays null until the setter assigns it.
        /// </summary>
        PropertyInfo[] _PropertyInfo;

        public Type Type
        {
            get { return _Type; }
        }

        public PropertyInfo[] PropertyInfo
        {
            get { return _PropertyInfo; }
            set { _PropertyInfo = value; }
        }

        public EventPropertyListGetterArgs(Type AType)
        {
            _Type = AType;
            return;
        }
    }
}

/*
 * Defines an internal sealed attribute holding three boolean flags, each exposed as a read-write
 * property. It can be placed on assemblies, types, members, parameters and delegates, may appear
 * several times on one target, and is not inherited by derived types.
 */
using System;

namespace IntelliLock
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [AttributeUsage(AttributeTargets.Assembly
        | AttributeTargets.Class
        | AttributeTargets.Struct 
        | AttributeTargets.Enum
        | AttributeTargets.Method
        | AttributeTargets.Property 
        | AttributeTargets.Field
        | AttributeTargets.Event
        | AttributeTargets.Interface 
        | AttributeTargets.Parameter
        | AttributeTargets.Delegate,
        Inherited = false, // being explicit here
        AllowMultiple = true)]
    internal sealed class ObfuscationAttribute : Attribute
    {        
        #region Fields
        /// <summary>
        /// Each flag starts as true, so a usage with no named arguments sets all three; a named
        /// argument such as Exclude = false clears only that one.
        /// </summary>
        private bool applyToMembers = true;        
        private bool exclude = true;
        private bool strip = true;
        #endregion // Fields

        #region Properties
        public bool ApplyToMembers
        {
            get { return applyToMembers; }
            set { applyToMembers = value; }
        }
        public bool Exclude
        {
            get { return exclude; }
            set { exclude = value; }
        }
        public bool StripAfterObfuscation
        {
            get { return strip; }
            set { strip = value; }
        }
        #endregion // Properties
    }
}

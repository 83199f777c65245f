/*
 * Defines an internal, sealed attribute that carries three boolean flags and no behaviour of its
 * own. The constructor turns all three flags on, and each flag is exposed through a read-write
 * property that can be set in the attribute usage, for example Exclude = false.
 */
namespace IntelliLock
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Allowed on the assembly and on nearly every kind of type, member and parameter;
    /// AllowMultiple lets one target carry several instances, and Inherited=false keeps an instance
    /// from applying to derived classes or overriding members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter, AllowMultiple=true, Inherited=false)]
    [ComVisible(true)]
    internal sealed class ObfuscationAttribute : Attribute
    {
        private bool strip;
        private bool exclude;
        private bool applyToMembers;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObfuscationAttribute()
        {
            // An attribute written without named arguments therefore has every flag set to true.
            this.applyToMembers = true;
            this.exclude = true;
            this.strip = true;
        }
        
        public bool ApplyToMembers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.applyToMembers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.applyToMembers = value;
            }
        }
        
        public bool Exclude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.exclude;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.exclude = value;
            }
        }
        
        public bool StripAfterObfuscation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.strip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.strip = value;
            }
        }
    }
}

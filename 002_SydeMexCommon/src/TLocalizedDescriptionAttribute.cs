using System;
using System.ComponentModel;

namespace SydeMex.Common
{

    /// <summary>
    /// Localized description attribute for member or whole class.
    /// Calls RadarUtils.GetResStr at first time
    /// call to get localized string with Key=parameter.
    /// If the resource string no found, 
    /// the Key value is used.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    internal sealed class TLocalizedDescriptionAttribute : DescriptionAttribute
    {

        /// <summary>
        /// Set after the first lookup, so later reads return the stored text without looking it up
        /// again.
        /// </summary>
        bool m_initialized;

        /// <summary>
	    /// Construct TLocalizedDescriptionAttribute
	    /// </summary>
        /// <param name="key">
	    /// Key for resource manager.
	    /// </param>
        public TLocalizedDescriptionAttribute(string key)
            : base(key)
        {
            DescriptionValue = key;
        }

        /// <summary>
        /// Returns localized strign resource by key=this.DescriptionValue.
        /// RadarUtils.GetResStr uses property RadarUtils.ResourceManager  
        /// to get string resource.
        /// </summary>
        public override string Description
        {
            get
            {
                if (!m_initialized)
                {
                    // Before the first lookup DescriptionValue still holds the key, so
                    // base.Description returns it here; afterwards it holds the translated text.
                    string key = base.Description;
                    DescriptionValue = RadarUtils.GetResStr(key);
                    // A null or empty resource string falls back to the key itself.
                    if (string.IsNullOrEmpty(DescriptionValue))
                    {
                        DescriptionValue = key;
                    }
                    m_initialized = true;
                }
                return DescriptionValue;
            }
        }
    }
}

using System;
using System.Globalization;
using System.Resources;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Common
{
    /// <summary>
    /// The web library's part of the product's utilities: its string table (OLAPRes), read in the
    /// page's preferred language when one is given.
    /// </summary>
    public static partial class RadarUtils
    {
        /// <summary>The string table of the export formats (the library's own table).</summary>
        internal static ResourceManager ResFileName
        {
            get { return OLAPRes.ResourceManager; }
        }

        /// <summary>The assembly's string table that GetResStr reads.</summary>
        internal static ResourceManager ResourceManager
        {
            get { return OLAPRes.ResourceManager; }
        }

        /// <summary>The string stored under the name, or null when there is none.</summary>
        internal static string GetResStr(string name)
        {
            return ResourceManager.GetString(name);
        }

        /// <summary>
        /// The string stored under the name in the language given ("en", "de-DE"...); the neutral
        /// strings when the language is empty or unknown.
        /// </summary>
        internal static string GetResStr(string name, string lang)
        {
            CultureInfo culture = null;
            if (!string.IsNullOrEmpty(lang))
            {
                try { culture = CultureInfo.GetCultureInfo(lang); }
                catch (ArgumentException) { }
            }
            return ResourceManager.GetString(name, culture);
        }

        /// <summary>The string stored under the name, its {0}, {1}... filled with the arguments.</summary>
        internal static string GetResStr(string name, params object[] args)
        {
            return string.Format(GetResStr(name) ?? name, args);
        }

        /// <summary>The unique name of a top object (a dimension) of that display name.</summary>
        internal static string MakeUniqueName(string displayName)
        {
            return MakeUniqueName(displayName, null);
        }

        /// <summary>The string stored under the name in the given string table.</summary>
        internal static string GetResStr(ResourceManager file, string name)
        {
            return file.GetString(name);
        }
    }
}

using System;

namespace OLAPSenseLite
{
    /// <summary>The user's special folders, by their CSIDL numbers.</summary>
    internal static class modGetDefaultFolders
    {
        public enum enuCSIDLPhysical
        {
            /// <summary>The user's documents.</summary>
            Personal = 5
        }

        public static string GetSpecialFolderPath(enuCSIDLPhysical folder)
        {
            // Environment.SpecialFolder numbers its folders by CSIDL.
            return Environment.GetFolderPath((Environment.SpecialFolder)folder);
        }
    }
}

using Microsoft.Win32;

namespace HelpdeskOLAPStatistics
{
    /// <summary>Reads and writes string values under a key of a registry hive.</summary>
    internal static class mRegistry
    {
        public static void WriteToRegistry(RegistryHive hive, string strKey, string strName, string strValue)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = root.CreateSubKey(strKey))
                key.SetValue(strName, strValue);
        }

        /// <summary>The value, also given as text in strValue; "" when the key or value is not there.</summary>
        public static object ReadFromRegistry(RegistryHive hive, string strKey, string strName, ref string strValue)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = root.OpenSubKey(strKey))
            {
                object value = key == null ? null : key.GetValue(strName);
                strValue = value == null ? "" : value.ToString();
                return value ?? "";
            }
        }
    }
}

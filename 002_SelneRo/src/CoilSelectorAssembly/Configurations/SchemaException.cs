using System;
using Microsoft.Win32;

namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Reads settings stored in the registry.
    /// </summary>
    public static class SchemaException
    {
        /// <summary>
        /// Returns the text of the value valueName under keyName, or defaultValue when the key or
        /// the value is missing. keyName is a full key path; a path without a registry root
        /// (HKEY_...) is read under HKEY_CURRENT_USER.
        /// </summary>
        public static string OrderTask(string keyName, string valueName, string defaultValue)
        {
            if (!keyName.StartsWith("HKEY_", StringComparison.OrdinalIgnoreCase))
                keyName = Registry.CurrentUser.Name + "\\" + keyName;
            object value = Registry.GetValue(keyName, valueName, defaultValue);
            return value == null ? defaultValue : value.ToString();
        }
    }
}

using System;
using Microsoft.Win32;

namespace Elnerex.UsageLog.Common.Utilities
{
    /// <summary>
    /// Registry helpers.
    /// </summary>
    public static class RegistryUtils
    {
        /// <summary>
        /// Reads a value under HKEY_LOCAL_MACHINE. A missing key or value throws.
        /// </summary>
        /// <param name="key">The key path.</param>
        /// <param name="name">The value name.</param>
        public static object ReadHklmRegistryValue(string key, string name)
        {
            return ReadRegistryValue(Registry.LocalMachine, key, name);
        }

        /// <summary>
        /// Reads a value under HKEY_CURRENT_USER. A missing key or value throws.
        /// </summary>
        /// <param name="key">The key path.</param>
        /// <param name="name">The value name.</param>
        public static object ReadHkcuRegistryValue(string key, string name)
        {
            return ReadRegistryValue(Registry.CurrentUser, key, name);
        }

        /// <summary>
        /// Reads a value under a registry root.
        /// </summary>
        private static object ReadRegistryValue(RegistryKey root, string key, string name)
        {
            using (RegistryKey subKey = root.OpenSubKey(key))
            {
                object value = (subKey == null) ? null : subKey.GetValue(name);
                if (value == null)
                {
                    throw new ArgumentException(string.Format(
                        "The registry value {0}\\{1}{2} does not exist.", root.Name, key, name));
                }
                return value;
            }
        }
    }
}

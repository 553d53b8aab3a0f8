/*
 * Opens a writable registry subkey under a parent path, creating it when absent; creation throws
 * an exception if the parent path itself is missing.
 */
using System;
using Microsoft.Win32;

namespace ralroNor
{
    public static class RegistryKeyExtension
    {
        public static RegistryKey GetOrCreateSubKey(this RegistryKey registryKey, string parentString, string subString)
        {
            // Opening with write access lets callers set values on the returned key; a null
            // result, not an exception, signals that the key is absent.
            var destKey = registryKey.OpenSubKey(parentString + "\\" + subString, true);
            if (destKey == null)
            {
                destKey = CreateSubKey(registryKey, parentString, subString);
            }

            return destKey;
        }

        public static RegistryKey CreateSubKey(this RegistryKey registryKey, string parentString, string subString)
        {
            var subKey = registryKey.OpenSubKey(parentString, true);
            if (subKey == null)
            {
                throw new Exception("BUG : parent key " + parentString + " is not exist.");
            }

            return subKey.CreateSubKey(subString);
        }
    }
}

/*
 * Stores and fetches string settings under HKEY_CURRENT_USER\Software, in a fixed root key, then
 * appName, then subKeyName. The two methods share one static flag: after the first registry
 * failure in either one, later writes are skipped and later reads return the caller's default
 * instead of throwing.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace JavaTranslator
{
    internal static class RegistryAccess
    {
        private const string REGISTRY_ROOT = "Brightfield Labs";
        /// <summary>
        /// Never reset, so one failure turns off registry access for the rest of the process.
        /// </summary>
        private static bool encounteredException = false;

        internal static void WriteRegistryString(
            string appName,
            string subKeyName,
            string valueName,
            string valueData)
        {
            // Ignore very rare exceptions of not being able to access the registry.
            if (encounteredException)
                return;

            try
            {
                RegistryKey subKey = null;

                // Opened writable because SetValue needs write access; it gives null when the key
                // path doesn't exist yet.
                subKey = Registry.CurrentUser.OpenSubKey(
                    "Software\\" + REGISTRY_ROOT + "\\" + appName + "\\" + subKeyName, true);

                // Create if it doesn't exist.
                if (subKey == null)
                {
                    Registry.CurrentUser.CreateSubKey(
                        "Software\\" + REGISTRY_ROOT + "\\" + appName + "\\" + subKeyName);

                    // CreateSubKey also creates any missing parent keys; reopening here gives a
                    // writable handle for SetValue.
                    subKey = Registry.CurrentUser.OpenSubKey(
                        "Software\\" + REGISTRY_ROOT + "\\" + appName + "\\" + subKeyName, true);
                }

                subKey.SetValue(valueName, valueData);
                subKey.Close();
            }
            catch
            {
                // No problem, just won't save the settings.
                encounteredException = true;
            }
        }

        internal static string ReadRegistryString(
            string appName,
            string subKeyName,
            string valueName,
            string defaultData)
        {
            if (encounteredException)
                return defaultData;

            string returnValue = "";

            try
            {
                RegistryKey subKey = null;

                subKey = Registry.CurrentUser.OpenSubKey(
                    "Software\\" + REGISTRY_ROOT + "\\" + appName + "\\" + subKeyName, false);

                if (subKey != null)
                {
                    // Only a missing value falls back to defaultData; a value of another registry
                    // type is converted with ToString.
                    returnValue = subKey.GetValue(valueName, defaultData).ToString();
                    subKey.Close();
                }
                else
                    returnValue = defaultData;

                return returnValue;
            }
            catch
            {
                encounteredException = true;
                return defaultData;
            }
        } // ReadRegistryString()
    } // RegistryAccess
}

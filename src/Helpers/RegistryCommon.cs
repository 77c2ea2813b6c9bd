/*
 * Stores and reads window placement values as named values under one registry key in the current
 * user's hive, with the key's root name and path taken from application settings. RegistryWriter
 * fans a window's five values out to WriteRegistryKey, which makes sure the key exists before each
 * write. The read and check methods look these values up again, and
 * DeleteAllRegistryKeysFromSubKey removes the whole key.
 */
using Microsoft.Win32;
using Small_DisplayTS.Properties;

namespace Small_DisplayTS.Helpers
{
    public static class RegistryCommon
    {
        /// <summary>
        /// Value names are the window name plus a suffix, so a window named Main gets MainTop,
        /// MainLeft, MainHeight, MainWidth and MainState.
        /// </summary>
        public static void RegistryWriter(string window, object top, object left, object height, object width, object wstate)
        {
            WriteRegistryKey(window + "Top", top);
            WriteRegistryKey(window + "Left", left);
            WriteRegistryKey(window + "Height", height);
            WriteRegistryKey(window + "Width", width);
            WriteRegistryKey(window + "State", wstate);
        }

        static void WriteRegistryKey(string keyName, object myValue)
        {
            string keyPath = userRoot + "\\" + subKey;
            // With either setting empty, the application is shut down and nothing is written.
            if (string.IsNullOrEmpty(userRoot) || string.IsNullOrEmpty(subKey))
            {
                System.Windows.Application.Current.Shutdown();
                return;
            }

            // Creates the key when it is missing; Registry.SetValue below then addresses it by its
            // full path.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(userSubKey);
            if (key == null)
                key = Registry.CurrentUser.CreateSubKey(userSubKey);
            key.Dispose();

            Registry.SetValue(keyPath, keyName, myValue);
        }

        public static object ReadRegistryKeyPosition(string keyName)
        {
            string keyPath = userRoot + "\\" + subKey + "\\";
            // Registry.GetValue gives 0 when the key exists without this value, and null when the
            // key itself is missing.
            return Registry.GetValue(keyPath, keyName, 0);
        }

        public static void DeleteAllRegistryKeysFromSubKey()
        {
            Registry.CurrentUser.DeleteSubKey(userSubKey, false);
        }

        public static bool CheckForSubKeyExist()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(userSubKey, false);

            if (key == null)
                return (false);
            key.Dispose();

            return (true);
        }

        static bool CheckForSubKeyExist(string keyName)
        {
            string keyPath = userRoot + "\\" + subKey + "\\";
            RegistryKey key = Registry.CurrentUser.OpenSubKey(userSubKey, false);

            if (key == null) return (false);
            key.Dispose();
            object myValue = Registry.GetValue(keyPath, keyName, 0);
            if (myValue == null)
                return (false);
            return (true);
        }

        public static bool CheckAllWindowsItems(string windowName)
        {
            // rc turns true at the first missing value and the later checks are skipped, so true
            // comes back only when all four exist; the State value is not checked.
            bool rc = !CheckForSubKeyExist(windowName + "Top");
            if (!rc) rc = !CheckForSubKeyExist(windowName + "Left");
            if (!rc) rc = !CheckForSubKeyExist(windowName + "Height");
            if (!rc) rc = !CheckForSubKeyExist(windowName + "Width");
            return !rc;
        }

        private static readonly string subKey = Settings.Default.subKey1;
        private static readonly string userRoot = Settings.Default.userRoot1;
        /// <summary>
        /// The same key as a path below HKEY_CURRENT_USER, without the root name userRoot begins
        /// with, for the Registry.CurrentUser calls.
        /// </summary>
        private static readonly string userSubKey = (userRoot + "\\" + subKey).Split('\\', 2)[1];
    }
}

/*
 * Saves a window's position, size and state into the registry through RegistryCommon and restores
 * them from there, keying all values by the window's Name.
 */
using System;
using System.Windows;

namespace Small_DisplayTS.Helpers
{
    public static class WindowCommon
    {
        public static void SaveWindowPos(object sender)
        {
            Window window = (Window)sender;
            RegistryCommon.RegistryWriter(
                window.Name,
                window.Top,
                window.Left,
                window.ActualHeight,
                window.ActualWidth,
                window.WindowState);
        }

        public static void SetWindowPos(object sender)
        {
            if (!RegistryCommon.CheckForSubKeyExist()) return; //no entry in registry found
            Window window = (Window)sender;
            string windowName = window.Name;
            bool rc = RegistryCommon.CheckAllWindowsItems(windowName);
            // Values are applied only when all four size and position values exist.
            if (rc)
            {
                double i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Top"));
                window.Top = i;
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Left"));
                window.Left = i;
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Height"));
                // A stored size below the minimum is raised to it: 120 with MinHeight 200 gives
                // 200.
                window.Height = i >= window.MinHeight ? i : window.MinHeight;
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Width"));
                window.Width = i >= window.MinWidth ? i : window.MinWidth;
                var state = RegistryCommon.ReadRegistryKeyPosition(windowName + "State").ToString();
                if (!string.IsNullOrEmpty(state.GetType().ToString()))
                    if (state == "Normal")
                    {
                        window.WindowState = WindowState.Normal;
                    }
                    else if (state == "Maximized")
                    {
                        window.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        // Any other state, Minimized included, reopens the window as Normal.
                        window.WindowState = WindowState.Normal;
                    }
            }
            else
            {
                window.WindowState = WindowState.Normal;
            }
        }
        
    }
}

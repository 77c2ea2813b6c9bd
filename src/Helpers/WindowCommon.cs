using System;
using System.Windows;

namespace Small_DisplayTS.Helpers
{
    public static class WindowCommon
    {
        /// <summary>
        /// sender must be a Window; its Name becomes the prefix of the value names, so windows need
        /// distinct names.
        /// </summary>
        public static void SaveWindowPos(object sender)
        {
            RegistryCommon.RegistryWriter(
                ((Window)sender).Name,
                ((Window)sender).Top,
                ((Window)sender).Left,
                ((Window)sender).ActualHeight,
                ((Window)sender).ActualWidth,
                ((Window)sender).WindowState);
        }

        /// <summary>
        /// Restores values written by SaveWindowPos; with no stored set the state is forced to
        /// Normal.
        /// </summary>
        public static void SetWindowPos(object sender)
        {
            if (!RegistryCommon.CheckForSubKeyExist()) return; //no entry in registry found
            string windowName = ((Window)sender).Name;
            bool rc = RegistryCommon.CheckAllWindowsItems(windowName);
            if (rc)
            {
                double i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Top"));
                ((Window)sender).Top = i;
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Left"));
                ((Window)sender).Left = i;
                // Size is held to at least the window's minimum.
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Height"));
                ((Window)sender).Height = i >= ((Window)sender).MinHeight ? i : ((Window)sender).MinHeight;
                i = Convert.ToDouble(RegistryCommon.ReadRegistryKeyPosition(windowName + "Width"));
                ((Window)sender).Width = i >= ((Window)sender).MinWidth ? i : ((Window)sender).MinWidth;
                // WindowState was stored as its name; Minimized and any other value restore as
                // Normal.
                var state = RegistryCommon.ReadRegistryKeyPosition(windowName + "State").ToString();
                if (!string.IsNullOrEmpty(state.GetType().ToString()))
                    if (state == "Normal")
                    {
                        ((Window)sender).WindowState = WindowState.Normal;
                    }
                    else if (state == "Maximized")
                    {
                        ((Window)sender).WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        ((Window)sender).WindowState = WindowState.Normal;
                    }
            }
            else
            {
                ((Window)sender).WindowState = WindowState.Normal;
            }
        }
        
    }
}

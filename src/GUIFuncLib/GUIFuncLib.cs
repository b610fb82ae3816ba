using System;
using System.Diagnostics;
using System.Drawing;

namespace CyreZo
{
    /// <summary>
    /// The plug-in's library of GUI functions. Its handlers live in namespace GUIFuncLib and
    /// are offered here under the same names, so that GUIFuncLib.ActiveLang and ActiveLang
    /// (with "using GUIFuncLib;") are one and the same.
    /// </summary>
    public class GUIFuncLib
    {
        /// <summary>
        /// The nested classes derive from the handlers in namespace GUIFuncLib, so their static
        /// members are reachable through these names, as in GUIFuncLib.ActiveSkin.FONTS_DATA.
        /// </summary>
        public class ActiveBugsHandler : global::GUIFuncLib.ActiveBugsHandler { }
        public class ActiveLang : global::GUIFuncLib.ActiveLang { }
        public class ActiveSkin : global::GUIFuncLib.ActiveSkin { }
        public class DataHandler : global::GUIFuncLib.DataHandler { }

        /// <summary>
        /// Gives a button of a report screen the skin's look.
        /// </summary>
        public static void initImgButton2(ImgButton button)
        {
            button.Font = ActiveSkin.FONTS_DATA;
            button.BackColor = ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            button.ForeColor = Color.Black;
        }

        /// <summary>
        /// Gives a button of the host's toolbar the skin's look.
        /// </summary>
        public static void initToolbarImgButton(ImgButton button)
        {
            button.BackColor = ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            button.ForeColor = Color.Black;
            button.CaptionAtBottom = true;
        }

        /// <summary>
        /// Returns the device plug-in that the host has loaded for a network key, or null.
        /// </summary>
        public static object GetActivePlugin(NetworkType key)
        {
            return DevicePlugin.ActivePlugins[key];
        }

        /// <summary>
        /// Repairs the network connection: renews the IP address (and, on Windows, empties the
        /// DNS cache) with the system's own tools.
        /// </summary>
        public static void RepairNetworkConnection()
        {
            // On Win32NT there are two ipconfig runs, renew then flushdns. Elsewhere dhclient runs
            // once with an empty argument string.
            string[][] commands = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? new string[][] { new string[] { "ipconfig", "/renew" }, new string[] { "ipconfig", "/flushdns" } }
                : new string[][] { new string[] { "dhclient", "" } };
            // Each process is waited for before the next starts, so the DNS flush runs only after
            // the renew has finished.
            foreach (string[] command in commands)
                using (Process process = Process.Start(command[0], command[1]))
                    process.WaitForExit();
        }
    }
}

// Stand-in for the CyreZo device plug-ins (the drivers of the cellular card, the WLAN radio, ...)
// that the host loads: the types the GUI plug-in sees, and two plain devices that the host
// stand-in registers so that GUIFuncLib.GetActivePlugin finds them.
using System.Collections;

namespace CyreZo
{
    /// <summary>
    /// A device plug-in loaded by the host.
    /// </summary>
    public class DevicePlugin
    {
        /// <summary>
        /// The device plug-ins the host has loaded, by their NetworkType key.
        /// </summary>
        public static readonly Hashtable ActivePlugins = new Hashtable();
    }

    /// <summary>
    /// A device that switches between two cellular networks (GPRS and UMTS).
    /// </summary>
    public interface ISwitchableNetwork
    {
        event StateChangedDelegate NetworkSwitched;
    }

    /// <summary>
    /// A device with a radio that can be on or off.
    /// </summary>
    public interface IRadio
    {
        bool Enabled { get; }
    }

    /// <summary>
    /// A network that a device has found.
    /// </summary>
    public class Network
    {
        public string Name;
    }

    /// <summary>
    /// A 2.5G (cellular) network and its provider's name.
    /// </summary>
    public class Gen25Network : Network
    {
    }

    /// <summary>
    /// A cellular card that reports when it switches between GPRS and UMTS.
    /// </summary>
    public class CellularDevice : DevicePlugin, ISwitchableNetwork
    {
        public event StateChangedDelegate NetworkSwitched;

        public void Switch(NetworkType key)
        {
            if (NetworkSwitched != null)
                NetworkSwitched(key, 0, key.ToString());
        }
    }

    /// <summary>
    /// A WLAN card whose radio the user turns on or off.
    /// </summary>
    public class WlanDevice : DevicePlugin, IRadio
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}

// Stand-in for the host contract of the CyreZo client application (ClientInterfaces /
// CommonInterfaces): the interfaces, delegates and codes through which the host loads a GUI
// plug-in, raises its events at it and answers its calls. Only what the plug-in uses is here.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// Network families; the flag values are the ones stored in the session logs.
    /// The Key values name the device plug-ins that connect to a family.
    /// </summary>
    public enum NetworkType
    {
        LAN = 1,
        WLAN = 2,
        DIALUP = 4,
        GSM = 8,
        GPRS = 16,
        EDGE = 32,
        UMTS = 64,
        SATELLITE = 128,
        SMS = 256,
        CDMA = 4096,
        KeyWLAN = 8192,
        KeyGPRS = 16384,
        KeyUMTS = 32768
    }

    /// <summary>
    /// The acts a plug-in can ask of the host's main window.
    /// </summary>
    public enum MainPluginActs
    {
        actGotoMainForm,
        CLOSE_THIS_DIALOG,
        OPEN_SMSMGR,
        OPEN_WLANMGR,
        OPEN_PROFILEMGR
    }

    public enum UserAction
    {
        Create
    }

    public delegate void ApplicationOpenDelegate();
    public delegate void ApplicationCloseDelegate();
    public delegate void GUIEventDelegate(CommonInterfaces.GUIEvents eventCode, object arguments);
    public delegate void StateChangedDelegate(NetworkType networkType, int code, string message);
    public delegate void ConInitInfoDelegate(string homeNetwork, bool isRoaming);
    public delegate void ConnectErrorDelegate(NetworkType networkType, int errorNumber, string errorMessage);
    public delegate void ConnectInfoUpdateDelegate(NetworkType networkType, string profileName, string deviceName, string driverName,
        string serviceProvider, int signalStrength, int bytesSent, int bytesRecd, string connectionSpeed, string ipAddress);
    public delegate void ToolbarInitDelegate(CommonInterfaces.MainPluginToolButtons parent, ref ArrayList buttons);
    public delegate void ToolbarStateChangeDelegate(CommonInterfaces.MainPluginToolButtons parent);
    public delegate void NetworkSpecDelegate(NetworkType netType, int code, object argument1, object argument2, object argument3);
}

namespace CommonInterfaces
{
    /// <summary>
    /// The host's toolbar groups that a plug-in may add buttons to.
    /// </summary>
    public enum MainPluginToolButtons
    {
        MII_STATUS
    }

    /// <summary>
    /// GUI events of the host; none is raised at this plug-in.
    /// </summary>
    public enum GUIEvents
    {
    }
}

namespace ClientInterfaces
{
    using CyreZo;
    using CommonInterfaces;

    public interface IGUIPlugin
    {
        GUIPluginMenus LoadMenus();
        void UnloadMenus();
        void SetControllerRef(IGUIPluginController refToController);
        bool IsActSupported(int actCode);
        object[] PerformAct(int actCode, object[] arguments);
    }

    public interface IGUIPluginExtension
    {
        object[] PerformAct(int actCode, object[] arguments, out string flag);
    }

    /// <summary>
    /// What the host offers a GUI plug-in.
    /// </summary>
    public interface IGUIPluginController
    {
        event ApplicationOpenDelegate ApplicationOpened;
        event ApplicationCloseDelegate ApplicationClosing;
        event GUIEventDelegate GUIEventOccurred;
        event ConnectInfoUpdateDelegate ConnectionInfoUpdated;
        event ConnectErrorDelegate ConnectionErrorOccurred;
        event StateChangedDelegate ConnectionStateChanged;
        event ConInitInfoDelegate ConnectionInitInfoUpdated;
        event ToolbarInitDelegate ToolbarInitialized;
        event ToolbarStateChangeDelegate ToolbarButtonStateChanged;
        event NetworkSpecDelegate NetworkEventOccurred;

        string StatusMesaages { get; set; }
        void ShowMDIClient(Form form);
        void PerformGUIAct(MainPluginActs act);
        object[] PerformPluginAct(int pluginCode, object[] arguments);
        void ConnectViaPlugin(NetworkType typeOfNetwork, Profile profile);
        void NotifyProfileInfoUpdated(UserAction currentAct, string sourcePath, string targetPath, Profile targetProfile);
        bool ConfigConnectDialog(NetworkType typeOfNetwork, ref Profile profile, ref bool oneTimeConnect, ref bool setAsDefault, string message, bool isBookmark);
    }

    public class GUIPluginMenus : List<GUIPluginMenu>
    {
    }

    public class GUIPluginMenu
    {
        public ToolStripMenuItem PluginMenu = new ToolStripMenuItem();
    }
}

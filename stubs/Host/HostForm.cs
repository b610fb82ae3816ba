// Stand-in for the CyreZo client application, the host that loads this plug-in: an MDI main
// window that creates the plug-in, hands it this IGUIPluginController, puts its toolbar buttons
// up, shows its screens as MDI children and does the host's plain part of what the plug-in asks.
// Its Devices menu stands in for the device plug-ins: a simulated connection, WLAN scans,
// a cellular provider, SMS events, a UMTS/GPRS switch and the WLAN radio.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ClientInterfaces;
using CommonInterfaces;

namespace CyreZo.Host
{
    public class HostForm : Form, IGUIPluginController
    {
        private const int SESSION_PLUGIN_CODE = 200;
        private const int LOCATION_DATABASE_CODE = 100;

        private readonly IGUIPlugin plugin = GUISessionPlugin.Instance();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private readonly Timer connectionTimer = new Timer { Interval = 1000 };
        private readonly Random random = new Random();
        private readonly CellularDevice cellularDevice = new CellularDevice();
        private readonly WlanDevice wlanDevice = new WlanDevice();
        private readonly ToolStripMenuItem errorWhileConnecting = new ToolStripMenuItem("Error while connecting") { CheckOnClick = true };
        private NetworkType cellularKey = NetworkType.KeyUMTS;
        private NetworkType? connectedNetwork;
        private string connectedProfile;
        private int bytesSent;
        private int bytesRecd;

        public event ApplicationOpenDelegate ApplicationOpened;
        public event ApplicationCloseDelegate ApplicationClosing;
        public event GUIEventDelegate GUIEventOccurred;
        public event ConnectInfoUpdateDelegate ConnectionInfoUpdated;
        public event ConnectErrorDelegate ConnectionErrorOccurred;
        public event StateChangedDelegate ConnectionStateChanged;
        public event ConInitInfoDelegate ConnectionInitInfoUpdated;
        public event ToolbarInitDelegate ToolbarInitialized;
        public event ToolbarStateChangeDelegate ToolbarButtonStateChanged;
        public event NetworkSpecDelegate NetworkEventOccurred;

        [STAThread]
        private static void Main()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT && Environment.GetEnvironmentVariable("FONTCONFIG_FILE") == null)
                Environment.SetEnvironmentVariable("FONTCONFIG_FILE", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts.conf"));
            Application.Run(new HostForm());
        }

        public HostForm()
        {
            Text = "CyreZo (host stand-in)";
            IsMdiContainer = true;
            ClientSize = new Size(820, 620);
            DevicePlugin.ActivePlugins[NetworkType.KeyUMTS] = cellularDevice;
            DevicePlugin.ActivePlugins[NetworkType.KeyWLAN] = wlanDevice;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem screens = new ToolStripMenuItem("Plug-in");
            screens.DropDownItems.Add("Connectivity Options", null, delegate { plugin.PerformAct(SESSION_PLUGIN_CODE, new object[] { "OPEN_CO" }); });
            screens.DropDownItems.Add("Usage Report", null, delegate { plugin.PerformAct(SESSION_PLUGIN_CODE, new object[] { "OPENUSAGEREPORT" }); });
            screens.DropDownItems.Add("Session Report", null, delegate { plugin.PerformAct(SESSION_PLUGIN_CODE, new object[] { "OPENSESSIONREPORT" }); });
            ToolStripMenuItem devices = new ToolStripMenuItem("Devices");
            devices.DropDownItems.Add("Disconnect", null, delegate { Disconnect(); });
            devices.DropDownItems.Add(errorWhileConnecting);
            devices.DropDownItems.Add("WLAN scan", null, delegate { RaiseNetworkEvent(NetworkType.WLAN, 0, ScanAccessPoints()); });
            devices.DropDownItems.Add("Cellular provider", null, delegate { RaiseNetworkEvent(NetworkType.GPRS, 0, new Gen25Network { Name = "CyreNet " + random.Next(1, 10) }); });
            devices.DropDownItems.Add("SMS received", null, delegate { RaiseNetworkEvent(NetworkType.SMS, 50407, 1); });
            devices.DropDownItems.Add("SMS sent", null, delegate { RaiseNetworkEvent(NetworkType.SMS, 50408, 1); });
            devices.DropDownItems.Add("SMS read", null, delegate { RaiseNetworkEvent(NetworkType.SMS, 50409, 1); });
            devices.DropDownItems.Add("Switch UMTS/GPRS", null, delegate
            {
                cellularKey = cellularKey == NetworkType.KeyUMTS ? NetworkType.KeyGPRS : NetworkType.KeyUMTS;
                cellularDevice.Switch(cellularKey);
                StatusMesaages = "Cellular card switched to " + cellularKey;
            });
            devices.DropDownItems.Add(new ToolStripMenuItem("WLAN radio on", null, delegate(object sender, EventArgs e) { wlanDevice.Enabled = ((ToolStripMenuItem)sender).Checked; }) { CheckOnClick = true, Checked = true });
            menu.Items.Add(screens);
            menu.Items.Add(devices);

            FlowLayoutPanel toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 52, Padding = new Padding(4) };
            StatusStrip status = new StatusStrip();
            status.Items.Add(statusLabel);
            Controls.Add(toolbar);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;

            connectionTimer.Tick += delegate { RaiseConnectionInfo(); };

            plugin.SetControllerRef(this);
            foreach (GUIPluginMenu pluginMenu in plugin.LoadMenus())
                screens.DropDownItems.Add(pluginMenu.PluginMenu);
            if (ApplicationOpened != null)
                ApplicationOpened();
            ArrayList buttons = new ArrayList();
            if (ToolbarInitialized != null)
                ToolbarInitialized(MainPluginToolButtons.MII_STATUS, ref buttons);
            foreach (Control button in buttons)
                toolbar.Controls.Add(button);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Disconnect();
            if (ApplicationClosing != null)
                ApplicationClosing();
            plugin.UnloadMenus();
            base.OnFormClosing(e);
        }

        public string StatusMesaages
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        public void ShowMDIClient(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        public void PerformGUIAct(MainPluginActs act)
        {
            if (act == MainPluginActs.actGotoMainForm && ActiveMdiChild != null)
                ActiveMdiChild.Close();
            else
                StatusMesaages = "The plug-in asked for " + act;
        }

        public object[] PerformPluginAct(int pluginCode, object[] arguments)
        {
            if (pluginCode != LOCATION_DATABASE_CODE)
                throw new ArgumentException("No plug-in is loaded with the code " + pluginCode);
            if (arguments != null)
                StatusMesaages = "Location Database plug-in: " + arguments[0];
            return null;
        }

        public void NotifyProfileInfoUpdated(UserAction currentAct, string sourcePath, string targetPath, Profile targetProfile)
        {
            StatusMesaages = "Profile " + targetProfile.Name + ": " + currentAct + " " + targetPath;
        }

        public bool ConfigConnectDialog(NetworkType typeOfNetwork, ref Profile profile, ref bool oneTimeConnect, ref bool setAsDefault, string message, bool isBookmark)
        {
            using (CredentialsDialog dialog = new CredentialsDialog(typeOfNetwork))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                profile.Name = dialog.ProfileName;
                oneTimeConnect = !dialog.Save;
                setAsDefault = dialog.SetAsDefault;
                return true;
            }
        }

        /// <summary>
        /// Connects through the device of the network: connecting, connected, the home network,
        /// then the connection's details every second until Disconnect.
        /// </summary>
        public void ConnectViaPlugin(NetworkType typeOfNetwork, Profile profile)
        {
            if (connectedNetwork.HasValue)
            {
                StatusMesaages = "Already connected via " + connectedNetwork;
                return;
            }
            connectedNetwork = typeOfNetwork == NetworkType.KeyWLAN ? NetworkType.WLAN
                : typeOfNetwork == NetworkType.KeyGPRS ? NetworkType.GPRS
                : typeOfNetwork == NetworkType.KeyUMTS ? NetworkType.UMTS : typeOfNetwork;
            connectedProfile = profile.Name;
            RaiseState(10207, "Connecting");
            RaiseState(10202, "Connected");
            if (ConnectionInitInfoUpdated != null)
                ConnectionInitInfoUpdated("CyreNet Home", false);
            if (errorWhileConnecting.Checked && ConnectionErrorOccurred != null)
                ConnectionErrorOccurred(connectedNetwork.Value, 720, "No PPP control protocols configured, retried");
            if (connectedNetwork == NetworkType.LAN)
                plugin.PerformAct(SESSION_PLUGIN_CODE, new object[] { "LANCONNECTED" });
            bytesSent = random.Next(100000);
            bytesRecd = random.Next(100000);
            RaiseConnectionInfo();
            connectionTimer.Start();
            StatusMesaages = "Connected via " + connectedNetwork + " with the profile " + connectedProfile;
        }

        private void Disconnect()
        {
            if (!connectedNetwork.HasValue)
                return;
            connectionTimer.Stop();
            NetworkType network = connectedNetwork.Value;
            connectedNetwork = null;
            RaiseState(10204, "Disconnected");
            if (network == NetworkType.LAN)
                plugin.PerformAct(SESSION_PLUGIN_CODE, new object[] { "LANDISCONNECTED" });
            StatusMesaages = "Disconnected from " + network;
        }

        private void RaiseState(int code, string message)
        {
            if (ConnectionStateChanged != null)
                ConnectionStateChanged(connectedNetwork ?? NetworkType.LAN, code, message);
        }

        private void RaiseConnectionInfo()
        {
            bytesSent += random.Next(5000, 50000);
            bytesRecd += random.Next(20000, 200000);
            if (ConnectionInfoUpdated != null)
                ConnectionInfoUpdated(connectedNetwork.Value, connectedProfile, "Simulated " + connectedNetwork + " device",
                    "sim" + connectedNetwork.ToString().ToLower() + ".sys", connectedNetwork == NetworkType.WLAN ? "CyreNet HotSpot" : "CyreNet",
                    random.Next(60, 100), bytesSent, bytesRecd, connectedNetwork == NetworkType.WLAN ? "54 Mbps" : "384 kbps", "192.0.2.15");
        }

        private void RaiseNetworkEvent(NetworkType networkType, int code, object argument)
        {
            if (NetworkEventOccurred != null)
                NetworkEventOccurred(networkType, code, argument, null, null);
        }

        private Network[] ScanAccessPoints()
        {
            Network[] accessPoints = new Network[random.Next(1, 6)];
            for (int i = 0; i < accessPoints.Length; i++)
                accessPoints[i] = new Network { Name = "CyreNet AP " + (i + 1) };
            return accessPoints;
        }
    }
}

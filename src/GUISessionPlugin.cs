/*
 * Implements the IGUIPlugin interfaces to track connection sessions, network lists and SMS counts,
 * and opens the session, usage and connectivity forms. SetControllerRef must run first: it stores
 * the controller in a static field and subscribes the handlers here, and most other methods call
 * through that field. Controller events update a large set of public static counters and captions,
 * refresh any open forms, and write session and SMS rows through the data helper. Connection state
 * changes open and close the session database and raise ChangeConnectionState, which the toolbar
 * button built in OnToolbarInitialized follows. NetworkColor maps single-bit network type values
 * to colours.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.IO;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;

using CyreZo;
using GUIFuncLib;
using CYREZO.GUISessionPlugin.ModGlobal;
using ClientInterfaces;
using CommonInterfaces;
using GUISessionLib;

using AppDataHandler;
using CYREZO.AppTelephony;

namespace CyreZo
{
    public partial class GUISessionPlugin : IGUIPlugin, IGUIPluginExtension
    {
        #region delegates

        /// <summary>
        /// Raised with true or false only from OnConnectionStateChanged. The toolbar button's
        /// Enabled state follows it through the anonymous handler added in OnToolbarInitialized.
        /// The null checks before raising cover the time before any handler is attached.
        /// </summary>
        public delegate void SessionReportDelegate(bool stateOfConnection);
        public event SessionReportDelegate ChangeConnectionState;

        #endregion

        #region private members

        private static System.Threading.Timer timerMDI = null;

        /// <summary>
        /// Set by SetControllerRef and shared by every instance. The openers and forwarding methods
        /// all call through it, so before it is set the try-wrapped openers throw and log a
        /// NullReferenceException, and the forwarders do nothing.
        /// </summary>
        internal static IGUIPluginController sessionPluginController = null;

        /// <summary>
        /// Kilobytes per megabyte. Squared, it gives the 1048576 KB threshold for the gigabyte
        /// branch in getDataVolumeInUnit.
        /// </summary>
        private const int INT_KB_DIV = 1024;
        /// <summary>
        /// The only act code that IsActSupported accepts and PerformAct handles. PerformAct returns
        /// null for any other code without acting.
        /// </summary>
        private const int INT_ACT_PLUGIN_CODE = 200;

        private GUISessionDataHelper dataHelper;
        private GUISessionPlugin.SessionData objSessionData;
        private ImgButton imgButtonSessionReport;
        private GUIPluginMenu sessionGUIPluginMenu;
        private GUIPluginMenu usageGUIPluginMenu;
        private GUIPluginMenu connectivityGUIPluginMenu;
        /// <summary>
        /// Created lazily by Instance(). The constructor is public, so other instances can still be
        /// made, and all of them share the static state declared here.
        /// </summary>
        private static GUISessionPlugin instance;
        private static int intNetworktype;
        /// <summary>
        /// Holds the value InsertSessionLogs returns and is the key in UpdateSessionData's where
        /// clause. It is reset to 0 by NOTFIRSTUPDATE, LANCONNECTED and state code 10202.
        /// </summary>
        private static long sessionID;
        private static string strVolUnit;

        /// <summary>
        /// The most recently opened forms. The session and usage forms are replaced on every open,
        /// while a non-null connectivity form blocks opening another one.
        /// </summary>
        internal static FrmSessionReport frmSessionReport;
        internal static FrmConnectivityOptions frmConnectivityOptions;
        internal static FrmUsageReport frmUsageReport;

        #endregion

        /// <summary>
        /// Starts as the localized Disconnect text. OnConnectionStateChanged switches it between
        /// the Connect and Disconnect strings and a fixed literal.
        /// </summary>
        internal static string captionConnecting;
        public static int initSent;
        public static int initRecd;
        public static int currSignalStrength;
        public static long currConnectionDurationInSec;
        public static string CurrentGPRSNetwork;
        public static string currProfileName;
        public static string currServiceProvider;
        public static string currNetworkName;
        public static string currDeviceName;
        public static string currDriverName;
        public static string currAvgThroughput;
        public static string currDataTransfer;
        public static string currConnectionDuration;
        public static string currObtainedIPaddress;
        /// <summary>
        /// Set true by FIRSTUPDATE and state code 10202, and false by NOTFIRSTUPDATE and state code
        /// 10204.
        /// </summary>
        public static bool boolFirstUpdate;
        /// <summary>
        /// Replaced as a whole on each WLAN network event, and CurrentAccessPoints is set to its
        /// length.
        /// </summary>
        public static Network[] WLANnetworks;
        /// <summary>
        /// Holds the last network object from any GPRS, CDMA or satellite event.
        /// </summary>
        public static Network GPRSnetworks;

        #region Plugin Interface Members

        /// <summary>
        /// Creates the shared instance on the first call and returns the same object afterwards.
        /// Any exception is logged and the current field value is returned, which is null if
        /// creation never completed.
        /// </summary>
        public static GUISessionPlugin Instance()
        {
            try
            {
                ActiveBugsHandler.Log(LogInfoLevel.DETAILED_INFO, "Plugin Handle BeginInvoke", "CyreZo");
                if (instance == null)
                    instance = new GUISessionPlugin();
                ActiveBugsHandler.Log(LogInfoLevel.DETAILED_INFO, "Plugin Handle EndInvoke", "CyreZo");
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return instance;
        }

        /// <summary>
        /// The SMS manager must exist before initSMSValues runs, because both count lookups use it.
        /// Because captionConnecting is static, every new instance resets it to the Disconnect
        /// text. A failure at any step is logged and the remaining steps are skipped.
        /// </summary>
        public GUISessionPlugin()
        {
            try
            {
                dataHelper = GUISessionDataHelper.Instance;
                objSMSManager = new SMSManager();
                initSMSValues();
                captionConnecting = ActiveLang.getString(Common.Disconnect);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        public bool IsActSupported(int actCode)
        {
            if (actCode == INT_ACT_PLUGIN_CODE)
                return true;
            return false;
        }

        /// <summary>
        /// Dispatches on the string form of arguments[0]. The array must hold at least one non-null
        /// element, because that element is read outside any try block. The command strings are
        /// distinct, so at most one branch runs even though the tests are separate ifs, and every
        /// path returns null.
        /// </summary>
        public object[] PerformAct(int actCode, object[] arguments)
        {
            if (actCode == INT_ACT_PLUGIN_CODE && arguments != null)
            {
                // Goes through the same checks as the menu path, so nothing opens for the embedded
                // OEM configuration or while a connectivity form is already recorded.
                if (arguments[0].ToString() == "OPEN_CO")
                    OnClickConnectivityOptions(this, EventArgs.Empty);
                if (arguments[0].ToString() == "OPENSESSIONREPORT")
                {
                    // Unlike the connectivity form, a new session report form is created on each
                    // request.
                    frmSessionReport = new FrmSessionReport();
                    sessionPluginController.ShowMDIClient(frmSessionReport);
                }
                if (arguments[0].ToString() == "OPENUSAGEREPORT")
                {
                    frmUsageReport = new FrmUsageReport();
                    sessionPluginController.ShowMDIClient(frmUsageReport);
                }

                if (arguments[0].ToString() == "FIRSTUPDATE")
                    GUISessionPlugin.boolFirstUpdate = true;
                if (arguments[0].ToString() == "NOTFIRSTUPDATE")
                {
                    // Clearing the id as well means UpdateSessionData would target row 0 until
                    // InsertSessionData stores a new id.
                    GUISessionPlugin.boolFirstUpdate = false;
                    GUISessionPlugin.sessionID = 0L;
                }

                // Added for changing state of UsageRepor and enabling Session Button as Connected
                if (arguments[0].ToString() == "LANCONNECTED")
                {
                    try
                    {
                        // The flag and id change before the form is touched. If the usage report
                        // was never opened, the button access throws into the empty catch, but
                        // these two changes remain.
                        GUISessionPlugin.sessionID = 0L;
                        GUISessionPlugin.boolChangeConnectionState = true;
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Focus();
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Enabled = true;
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Refresh();
                    }
                    catch
                    {

                    }

                }
                if (arguments[0].ToString() == "LANDISCONNECTED")
                {
                    try
                    {
                        // As with LANCONNECTED, the flag changes even when no usage report form
                        // exists.
                        GUISessionPlugin.boolChangeConnectionState = false;
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Focus();
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Enabled = false;
                        GUISessionPlugin.frmUsageReport.imgButtonSessionReport.Refresh();
                    }
                    catch
                    {

                    }

                }
            }
            return null;
        }

        public object[] PerformAct(int actCode, object[] arguments, out string flag)
        {
            flag = "";
            return null;
        }

        /// <summary>
        /// Builds a new, empty menu collection on each call and returns it. On failure, the
        /// previous collection is returned; it starts as null.
        /// </summary>
        public GUIPluginMenus LoadMenus()
        {
            try
            {
                sessionGUIPluginMenus = new GUIPluginMenus();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return sessionGUIPluginMenus;
        }

        /// <summary>
        /// Stores the controller and attaches ten handlers to it. A null reference is only logged
        /// and leaves any earlier controller in place. Each call adds another full set of handlers,
        /// and UnloadMenus removes one set.
        /// </summary>
        public void SetControllerRef(IGUIPluginController refToController)
        {
            try
            {
                if (refToController != null)
                {
                    sessionPluginController = refToController;
                    sessionPluginController.ApplicationOpened += new ApplicationOpenDelegate(OnApplicationStart);
                    sessionPluginController.ApplicationClosing += new ApplicationCloseDelegate(OnApplicationClose);
                    sessionPluginController.GUIEventOccurred += new GUIEventDelegate(OnGUIEventOccurred);
                    sessionPluginController.ConnectionInfoUpdated += new ConnectInfoUpdateDelegate(OnConnectionInfoUpdated);
                    sessionPluginController.ConnectionErrorOccurred += new ConnectErrorDelegate(OnConnectionErrorOccurred);
                    sessionPluginController.ConnectionStateChanged += new StateChangedDelegate(OnConnectionStateChanged);
                    sessionPluginController.ConnectionInitInfoUpdated += new ConInitInfoDelegate(OnConnectionInitInfoUpdated);
                    sessionPluginController.ToolbarInitialized += new ToolbarInitDelegate(OnToolbarInitialized);
                    sessionPluginController.ToolbarButtonStateChanged += new ToolbarStateChangeDelegate(OnToolbarButtonStateChanged);
                    sessionPluginController.NetworkEventOccurred += new NetworkSpecDelegate(OnNetworkEventOccurred);
                }
                else
                    ActiveBugsHandler.Log(LogInfoLevel.DETAILED_INFO, "refTOController is null", "CyreZo");
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Removal works with freshly built delegates because delegate equality compares target and
        /// method. Each line therefore cancels the matching subscription from SetControllerRef. The
        /// controller handlers are removed before the menu lookup, so an exception from indexing
        /// the menu collection is logged only after they are gone.
        /// </summary>
        public void UnloadMenus()
        {
            try
            {
                if (sessionPluginController != null)
                {
                    sessionPluginController.ApplicationClosing -= new ApplicationCloseDelegate(OnApplicationClose);
                    sessionPluginController.ApplicationOpened -= new ApplicationOpenDelegate(OnApplicationStart);
                    sessionPluginController.ConnectionInfoUpdated -= new ConnectInfoUpdateDelegate(OnConnectionInfoUpdated);
                    sessionPluginController.ConnectionInitInfoUpdated -= new ConInitInfoDelegate(OnConnectionInitInfoUpdated);
                    sessionPluginController.ToolbarInitialized -= new ToolbarInitDelegate(OnToolbarInitialized);
                    sessionPluginController.ToolbarButtonStateChanged -= new ToolbarStateChangeDelegate(OnToolbarButtonStateChanged);
                    sessionPluginController.ConnectionStateChanged -= new StateChangedDelegate(OnConnectionStateChanged);
                    sessionPluginController.GUIEventOccurred -= new GUIEventDelegate(OnGUIEventOccurred);
                    sessionPluginController.ConnectionErrorOccurred -= new ConnectErrorDelegate(OnConnectionErrorOccurred);
                    sessionPluginController.NetworkEventOccurred -= new NetworkSpecDelegate(OnNetworkEventOccurred);
                }
                if (sessionGUIPluginMenus != null)
                    sessionGUIPluginMenus[0].PluginMenu.Click -= new EventHandler(this.OnSessionReportClicked);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        #endregion Plugin Interface Members

        #region events handling

        /// <summary>
        /// Static, so it can be attached as a handler without an instance. Each call creates a new
        /// form and hands it to the controller's ShowMDIClient.
        /// </summary>
        public static void OnClickSessionReport(object sender, EventArgs e)
        {
            try
            {
                frmSessionReport = new FrmSessionReport();
                sessionPluginController.ShowMDIClient(frmSessionReport);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "ZM");
            }
        }

        public static void OnClickUsageReport(object sender, EventArgs e)
        {
            try
            {
                frmUsageReport = new FrmUsageReport();
                sessionPluginController.ShowMDIClient(frmUsageReport);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Opens the form only outside the embedded OEM configuration and only while no
        /// connectivity form is recorded. If creating or showing it throws, the field is cleared so
        /// a later call can try again.
        /// </summary>
        public static void OnClickConnectivityOptions(object sender, EventArgs e)
        {
            try
            {
                if (!(AppDataHandler.Instance.CriticalDetails.Edition == ZMEdition.OEM && AppDataHandler.Instance.CriticalDetails.OEMFlag == OEMCard.Embedded)
                    && frmConnectivityOptions == null)
                {
                    frmConnectivityOptions = new FrmConnectivityOptions();
                    sessionPluginController.ShowMDIClient(frmConnectivityOptions);
                }
            }
            catch (Exception ex)
            {
                frmConnectivityOptions = null;
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        private void OnGUIEventOccurred(GUIEvents eventCode, object arguments)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// netType decides how argument1 is read: a Network array for WLAN, a Gen25Network for
        /// GPRS, CDMA and satellite, and an int count for SMS. A null argument1 is skipped in the
        /// network cases. Cast failures and other exceptions are logged by the catch.
        /// </summary>
        private void OnNetworkEventOccurred(NetworkType netType, int code, object argument1, object argument2, object argument3)
        {
            try
            {
                switch (netType)
                {
                    case NetworkType.WLAN:
                        if (argument1 != null)
                        {
                            // The count comes from the array just stored, so CurrentAccessPoints
                            // always matches WLANnetworks.
                            WLANnetworks = (Network[])argument1;
                            CurrentAccessPoints = WLANnetworks.Length;
                            if (frmConnectivityOptions != null)
                                frmConnectivityOptions.RefreshAP();
                        }
                        break;
                    case NetworkType.GPRS:
                    case NetworkType.CDMA:
                    case NetworkType.SATELLITE:
                        if (argument1 != null)
                        {
                            // GPRSnetworks is assigned before the Gen25Network cast. An argument
                            // that is a Network but not a Gen25Network updates it, then throws
                            // before the provider name changes.
                            GPRSnetworks = (Network)argument1;
                            CurrentGPRSprovider = ((Gen25Network)argument1).Name;
                            if (frmConnectivityOptions != null)
                                frmConnectivityOptions.RefreshSP();
                        }
                        break;
                    case NetworkType.SMS:
                        // SMS counts are strings, so each update parses, adjusts and re-formats
                        // them. For example, CurrentRecdSMS "3" with argument1 2 becomes "5" under
                        // code 50407.
                        if (code == 50407)
                        {
                            CurrentRecdSMS = (Convert.ToInt32(CurrentRecdSMS) + (int)argument1).ToString();
                            // Action 1 records received messages through fillSMSSessionData, while
                            // code 50408 below uses action 2 for sent ones.
                            this.fillSMSSessionData(1, (int)argument1);
                            if (frmUsageReport != null)
                                frmUsageReport.RefreshSMSReport();
                            if (frmConnectivityOptions != null)
                                frmConnectivityOptions.RefreshSMS();
                        }
                        else if (code == 50408)
                        {
                            CurrentSentSMS = (Convert.ToInt32(CurrentSentSMS) + (int)argument1).ToString();
                            this.fillSMSSessionData(2, (int)argument1);
                            if (frmUsageReport != null)
                                frmUsageReport.RefreshSMSReport();
                        }
                        else if (code == 50409)
                        {
                            // Subtracts with no database write and no usage report refresh, unlike
                            // the two codes above. For example, "5" with argument1 2 becomes "3".
                            CurrentRecdSMS = (Convert.ToInt32(CurrentRecdSMS) - (int)argument1).ToString();
                            if (frmConnectivityOptions != null)
                                frmConnectivityOptions.RefreshSMS();
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Instance counterpart of OnClickSessionReport. It is attached to the toolbar button, and
        /// UnloadMenus detaches it from the first menu item.
        /// </summary>
        private void OnSessionReportClicked(object sender, EventArgs e)
        {
            try
            {
                frmSessionReport = new FrmSessionReport();
                sessionPluginController.ShowMDIClient(frmSessionReport);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        #endregion

        #region user defined methods

        /// <summary>
        /// Picks the unit by size and rounds to two decimals, then appends the localized unit
        /// label. For example, 512 stays 512 KB, 1536 becomes 1.5 MB, and 1572864, at or above 1024
        /// squared, becomes 1.5 GB. Negative values take the KB branch. The number is formatted for
        /// the current culture, and a failure returns an empty string.
        /// </summary>
        internal string getDataVolumeInUnit(decimal dataVolumeKB)
        {
            string strDataVolume = string.Empty;
            try
            {
                if (dataVolumeKB < INT_KB_DIV)
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.KB);
                else if (dataVolumeKB >= INT_KB_DIV && dataVolumeKB < 1048576)
                {
                    dataVolumeKB = dataVolumeKB / INT_KB_DIV;
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.MB);
                }
                else if (dataVolumeKB >= 1048576)
                {
                    dataVolumeKB = dataVolumeKB / (INT_KB_DIV * INT_KB_DIV);
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.GB);
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return strDataVolume;
        }

        /// <summary>
        /// Chooses the unit the same way as the overload above and also returns the rounded number
        /// as a float. For example, 2048 KB gives 2 and the MB string. Both outputs stay at their
        /// empty or zero starting values if no branch completes.
        /// </summary>
        internal string getDataVolumeInUnit(decimal dataVolumeKB, out float dataVolumeF)
        {
            string strDataVolume = string.Empty;
            dataVolumeF = 0.0f;
            try
            {
                if (dataVolumeKB < INT_KB_DIV)
                {
                    dataVolumeF = (float)decimal.Round(dataVolumeKB, 2);
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.KB);
                }
                else if (dataVolumeKB >= INT_KB_DIV && dataVolumeKB < 1048576)
                {
                    dataVolumeKB = dataVolumeKB / INT_KB_DIV;
                    dataVolumeF = (float)decimal.Round(dataVolumeKB, 2);
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.MB);
                }
                else if (dataVolumeKB >= 1048576)
                {
                    dataVolumeKB = dataVolumeKB / (INT_KB_DIV * INT_KB_DIV);
                    dataVolumeF = (float)decimal.Round(dataVolumeKB, 2);
                    strDataVolume = decimal.Round(dataVolumeKB, 2).ToString() + " " + ActiveLang.getString(Common.GB);
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return strDataVolume;
        }

        /// <summary>
        /// Formats seconds by size. For example, 45 gives 45 with the seconds label, 125 gives 2:05
        /// with the minute label, and 3725 gives 1:02:05 with the hour label, where 3725 % 3600 =
        /// 125 supplies 02 minutes and 05 seconds. Negative input falls into the first branch
        /// unchanged.
        /// </summary>
        private string getConnectionDuration(int connectionDuration)
        {
            string strConDuration = string.Empty;
            try
            {
                if (connectionDuration < 60)
                    strConDuration = connectionDuration.ToString() + " " + ActiveLang.getString(Common.Seconds);
                else if (connectionDuration >= 60 && connectionDuration < 3600)
                {
                    // PadLeft keeps the seconds two digits wide, so 120 shows 2:00 rather than
                    // 2:0.
                    strConDuration = (connectionDuration / 60) + ":" + System.Convert.ToString((connectionDuration % 60)).PadLeft(2, '0');
                    strConDuration = strConDuration + " " + ActiveLang.getString(Common.Minute);
                }
                else if (connectionDuration >= 3600)
                {
                    int intRemainderSec = connectionDuration % 3600;
                    strConDuration = (connectionDuration / 3600) + ":" + System.Convert.ToString((intRemainderSec / 60)).PadLeft(2, '0') + ":" + System.Convert.ToString((intRemainderSec % 60)).PadLeft(2, '0');
                    strConDuration = strConDuration + " " + ActiveLang.getString(Common.Hour);
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return strConDuration;
        }
        /// <summary>
        /// Returns true at once when the stored details already say activated. Otherwise it asks
        /// the data helper for an id; only a positive id marks the details activated, stores the id
        /// and saves them. A zero or negative id, or any exception, yields false.
        /// </summary>
        private bool getActivationStatus()
        {
            bool result = false;
            try
            {
                if (DataHandler.CriticalDetails.Activated == false)
                {
                    int actId = this.getActivationId();
                    if (actId > 0)
                    {
                        DataHandler.CriticalDetails.Activated = true;
                        DataHandler.CriticalDetails.ServerDetails.ActivationId = actId;
                        // The save runs only after both the flag and the id are set, so the stored
                        // data gets them together.
                        DataHandler.UpdateCriticalData();
                        result = true;
                    }
                }
                else
                    result = true;
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return result;
        }

        private int getActivationId()
        {
            return dataHelper.FetchActivationId();
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. Null passes through and is concatenated as an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion user defined methods

        #region private handlers

        /// <summary>
        /// Acts on three state codes and ignores all others. Code 10202 starts a new session and
        /// opens the session database, code 10204 closes it, and code 10207 only changes the
        /// caption. Each branch that changes boolChangeConnectionState also raises
        /// ChangeConnectionState with the same value.
        /// </summary>
        private void OnConnectionStateChanged(NetworkType networkType, int code, string message)
        {
            try
            {
                if (code == 10202)
                {
                    // The new object is what OnConnectionInitInfoUpdated fills in. Before the
                    // first 10202, the field is null and that handler does nothing.
                    objSessionData = new GUISessionPlugin.SessionData();
                    GUISessionPlugin.sessionID = 0L;
                    GUISessionPlugin.captionConnecting = ActiveLang.getString(Common.Connect);
                    GUISessionPlugin.boolChangeConnectionState = true;
                    if (ChangeConnectionState != null)
                        ChangeConnectionState(true);
                    GUISessionPlugin.boolFirstUpdate = true;
                    GUISessionPlugin.currConnectionDurationInSec = 0L;
                    // The database stays open until code 10204 closes it, so fillSMSSessionData
                    // finds it open and skips its own open and close.
                    GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
                }
                else if (code == 10204)
                {
                    GUISessionPlugin.captionConnecting = ActiveLang.getString(Common.Disconnect);
                    GUISessionPlugin.boolChangeConnectionState = false;
                    if (ChangeConnectionState != null)
                        ChangeConnectionState(false);
                    GUISessionPlugin.boolFirstUpdate = false;
                    GUISessionDataHelper.Close();
                }
                else if (code == 10207)
                    GUISessionPlugin.captionConnecting = "Connecting...";
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Fills data only when a session object exists. Single quotes are removed rather than
        /// doubled, because HomeNetwork is concatenated into the insert statement without
        /// EscapeSqlText. A null homeNetwork throws and is logged.
        /// </summary>
        private void OnConnectionInitInfoUpdated(string homeNetwork, bool isRoaming)
        {
            try
            {
                if (objSessionData != null)
                {
                    objSessionData.HomeNetwork = homeNetwork.Replace("'", "");
                    objSessionData.IsRoaming = isRoaming;
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Forwards to the controller and does nothing before SetControllerRef has run.
        /// </summary>
        public void OnProfileInfoUpdated(UserAction currentAct, string sourcePath, string targetPath, Profile targetProfile)
        {
            if (GUISessionPlugin.sessionPluginController != null)
                GUISessionPlugin.sessionPluginController.NotifyProfileInfoUpdated(currentAct, sourcePath, targetPath, targetProfile);
        }

        /// <summary>
        /// Returns false when no controller is set or the call throws; otherwise it returns the
        /// controller's answer, and the ref arguments may come back changed. An empty string is
        /// passed as the fifth argument.
        /// </summary>
        public bool OnConfigConnectDialog(NetworkType typeOfNetwork, ref Profile profile, ref bool oneTimeConnect, ref bool setAsDefault, bool isbookmark)
        {
            bool result = false;
            try
            {
                if (sessionPluginController != null)
                    result = sessionPluginController.ConfigConnectDialog(typeOfNetwork, ref profile, ref oneTimeConnect, ref setAsDefault, "", isbookmark);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return result;
        }

        public void OnConnectViaPlugin(NetworkType typeOfNetwork, Profile profile)
        {
            try
            {
                if (sessionPluginController != null)
                    sessionPluginController.ConnectViaPlugin(typeOfNetwork, profile);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Adds the session button only for the status group. The button starts disabled, then
        /// follows ChangeConnectionState through the anonymous handler, so it enables on state code
        /// 10202 and disables on 10204.
        /// </summary>
        public void OnToolbarInitialized(MainPluginToolButtons parent, ref ArrayList buttons)
        {
            try
            {
                if (MainPluginToolButtons.MII_STATUS == parent)
                {
                    imgButtonSessionReport = new ImgButton("Connection Info", null, null);
                    imgButtonSessionReport.Click += new EventHandler(OnSessionReportClicked);
                    imgButtonSessionReport.Font = ActiveSkin.FONTS_DATA;
                    imgButtonSessionReport.AutoSize = true;
                    imgButtonSessionReport.Enabled = false;
                    ChangeConnectionState += delegate(bool connected) { imgButtonSessionReport.Enabled = connected; };
                    GUIFuncLib.initToolbarImgButton(imgButtonSessionReport);
                    buttons.Add(imgButtonSessionReport);
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        public void OnToolbarButtonStateChanged(MainPluginToolButtons parent)
        {
        }

        private void OnApplicationClose()
        {
            try
            {

            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        private void OnApplicationStart()
        {
            try
            {
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Like the other ViaPlugin forwarders, this does nothing until a controller is set, and
        /// exceptions are only logged.
        /// </summary>
        public void OnOpenWLANMgrViaPlugin()
        {
            try
            {
                if (sessionPluginController != null)
                    sessionPluginController.PerformGUIAct(MainPluginActs.OPEN_WLANMGR);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        public void OnOpenSMSViaPlugin()
        {
            try
            {
                if (sessionPluginController != null)
                    sessionPluginController.PerformGUIAct(MainPluginActs.OPEN_SMSMGR);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Unlike the neighbouring forwarders, this goes through PerformPluginAct with code 100 and
        /// a single OPEN argument.
        /// </summary>
        public void OnOpenLDBViaPlugin()
        {
            object[] pluginArguments = new object[] { "OPEN" };

            try
            {
                if (sessionPluginController != null)
                    sessionPluginController.PerformPluginAct(100, pluginArguments);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        internal void OnOpenProfileManager()
        {
            try
            {
                if (sessionPluginController != null)
                    sessionPluginController.PerformGUIAct(MainPluginActs.OPEN_PROFILEMGR);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Builds one insert statement by concatenation, in the listed column order, and stores the
        /// returned id in sessionID for UpdateSessionData. Text values pass through EscapeSqlText
        /// except HomeNetwork, whose quotes were already stripped. IsRoaming concatenates as True
        /// or False, and both dates use their current-culture ToString inside quotes. A null
        /// objSessionData throws and is logged, leaving sessionID unchanged.
        /// </summary>
        private void InsertSessionData()
        {
            string insertCmdStr = "";
            try
            {
                insertCmdStr = "insert into  tblSessionLogs  (intNetworkType,strHomeNetwork,strServiceProvider,blnIsRoaming,dtBeganOn,dtEndOn,lngTotalDuration,lngVolumeSent,lngVolumeRecd,strVolUnit,blnLogged,intConnErrorNum,strConnErrorStr,strConnection_speed,intNetwork_Auth,intData_Encryption,intAuth_type,strLoggedinUser) values ("
                                      + this.objSessionData.TypeOfNetwork
                                      + ",'"
                            + this.objSessionData.HomeNetwork
                            + "','"
                            + EscapeSqlText(GUISessionPlugin.currServiceProvider)
                            + "',"
                            + this.objSessionData.IsRoaming
                                      + ",'"
                            + this.objSessionData.BeganOn
                            + "','"
                            + this.objSessionData.EndOn
                                      + "',"
                            + GUISessionPlugin.currConnectionDurationInSec
                            + ","
                            + this.objSessionData.VolumeSent
                            + ","
                            + this.objSessionData.VolumeRecd
                                      + ",'"
                            + EscapeSqlText(GUISessionPlugin.strVolUnit)
                                      + "',"
                            + this.objSessionData.Logged
                            + ","
                            + this.objSessionData.ConnErrorNo
                            + ",'"
                            + EscapeSqlText(this.objSessionData.ConnErrorMessage)
                            + "','"
                            + EscapeSqlText(this.objSessionData.ConnSpeed)
                                      + "',"
                            + this.objSessionData.NetworkAuthentication
                            + ","
                            + this.objSessionData.DataEncryption
                            + ","
                            + this.objSessionData.AuthenticationType
                                      + ",'"
                            + EscapeSqlText(System.Environment.UserName)
                                      + "')";

                GUISessionPlugin.sessionID = dataHelper.InsertSessionLogs(insertCmdStr);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Rewrites only the end time, duration, volumes and logged flag of the row keyed by
        /// sessionID, so InsertSessionData must have stored that id first. When sessionID is 0, the
        /// where clause targets id 0.
        /// </summary>
        private void UpdateSessionData()
        {
            string updateCmdStr = "";
            try
            {
                updateCmdStr = "update tblSessionLogs set dtEndOn ='"
                                + this.objSessionData.EndOn
                                + "',lngTotalDuration ="
                                + GUISessionPlugin.currConnectionDurationInSec
                                + ",lngVolumeSent="
                                + this.objSessionData.VolumeSent
                                + ",lngVolumeRecd="
                                + this.objSessionData.VolumeRecd
                                + ",blnLogged="
                                + this.objSessionData.Logged
                                + " where intSessionId ="
                                + GUISessionPlugin.sessionID;
                dataHelper.UpdateSessionLogs(updateCmdStr);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Each lookup has its own try, so a failure while reading received messages still lets the
        /// sent count load.
        /// </summary>
        private void initSMSValues()
        {
            try
            {
                this.getRecdSMS();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            try
            {
                this.getSentSMS();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Points the shared SMS manager at the inbox under the application's Messages directory.
        /// If the messages file is missing, the count keeps its current value, which is "0" at
        /// startup. The stored figure is the unread count, not the total inbox count.
        /// </summary>
        private void getRecdSMS()
        {
            try
            {
                this.objSMSManager.MessagesFolder = SMSFolderType.Inbox;
                this.objSMSManager.SMSFolderPath = Path.Combine(Application.StartupPath, "Messages");
                String file = this.objSMSManager.GetMessagesXML();

                if (!File.Exists(file)) return;

                GUISessionPlugin.CurrentRecdSMS = this.objSMSManager.GetMessages().GetUnreadMessages().ToString();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Reads the sent-items file into a DataSet and uses the row count of the first table as
        /// the sent total. A DataSet with no tables leaves the count unchanged.
        /// </summary>
        private void getSentSMS()
        {
            try
            {
                this.objSMSManager.MessagesFolder = SMSFolderType.SentItem;
                this.objSMSManager.SMSFolderPath = Path.Combine(Application.StartupPath, "Messages");
                String file = this.objSMSManager.GetMessagesXML();

                if (!File.Exists(file)) return;
                DataSet dsMessages = new DataSet();
                dsMessages.ReadXml(this.objSMSManager.GetMessagesXML());

                if (dsMessages.Tables.Count > 0)
                    GUISessionPlugin.CurrentSentSMS = dsMessages.Tables[0].Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        /// <summary>
        /// Opens the database only if it is closed, and in finally closes it only in that case. A
        /// session database opened by state code 10202 therefore stays open. Action 1 comes from
        /// the received-SMS event and action 2 from the sent one.
        /// </summary>
        private void fillSMSSessionData(int action, int count)
        {
            bool dbOpen = false;
            try
            {
                dbOpen = GUISessionDataHelper.IsOpen;
                if (!dbOpen)
                    GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
                dataHelper.UpdateSMSInfo(action, count);
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            finally
            {
                if (!dbOpen)
                    GUISessionDataHelper.Close();
            }
        }
        /// <summary>
        /// Treats a PerformPluginAct call with null arguments that returns without throwing as
        /// proof that the plugin is available. A missing controller or any exception gives false,
        /// and the act is actually performed by the probe.
        /// </summary>
        internal bool isPluginAvailable(int pluginCode)
        {
            object[] pluginArguments = null;
            bool isAvailable = false;
            try
            {
                if (sessionPluginController != null)
                {
                    sessionPluginController.PerformPluginAct(pluginCode, pluginArguments);
                    isAvailable = true;
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return isAvailable;
        }

        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so this null is replaced by the
        /// SMSManager the constructor creates.
        /// </summary>
        private SMSManager objSMSManager = null;
        private GUIPluginMenus sessionGUIPluginMenus = null;

        #region commands

        private MenuCommand sessionMenuCommand = null;
        private MenuCommand usageMenuCommand = null;
        private MenuCommand connectivityMenuCommand = null;

        #endregion commands

        static public int CurrentAccessPoints = 0;
        /// <summary>
        /// Counts are decimal strings parsed with Convert.ToInt32 on each SMS event. They start at
        /// "0" so the first parse succeeds.
        /// </summary>
        static public string CurrentRecdSMS = "0";
        static public string CurrentSentSMS = "0";
        static public string CurrentGPRSprovider = "No service";
        static public bool boolChangeConnectionState = false;
        static public bool boolPreferences = true;

        /// <summary>
        /// Per-session values, created fresh on state code 10202 and read by the insert and update
        /// statements. The constructor zeroes the numbers and empties the strings, while BeganOn
        /// and EndOn start at DateTime.MinValue and IsRoaming at false.
        /// </summary>
        private class SessionData
        {
            public int TypeOfNetwork;
            public string HomeNetwork;
            public string ServiceProvider;
            public bool IsRoaming;
            public DateTime BeganOn;
            public DateTime EndOn;
            public long VolumeSent;
            public long VolumeRecd;
            public int SessionId;
            public int Logged;
            public int ConnErrorNo;
            public string ConnErrorMessage;
            public int DataEncryption;
            public int NetworkAuthentication;
            public int AuthenticationType;
            public string ConnSpeed;
            public string LoggedinUser;
            public SessionData()
            {
                TypeOfNetwork = 0;
                HomeNetwork = "";
                ServiceProvider = "";
                VolumeSent = 0;
                VolumeRecd = 0;
                SessionId = 0;
                Logged = 0;
                ConnSpeed = "";
                ConnErrorMessage = "";
                ConnErrorNo = 0;
                DataEncryption = 0;
                AuthenticationType = 0;
                NetworkAuthentication = 0;
                LoggedinUser = "";
            }
        }
    }

    public class NetworkColor
    {
        /// <summary>
        /// Maps each single-bit value from 1 to 2048 to its own colour. Any other value, including
        /// 0 or a combination such as 3, gets White, so the Color.Empty start value is never
        /// returned.
        /// </summary>
        public static Color GetNetworkColor(int networkType)
        {
            Color clr = Color.Empty;
            try
            {
                switch (networkType)
                {
                    case 1:
                        {
                            clr = Color.OrangeRed;
                            break;
                        }
                    case 2:
                        {
                            clr = Color.ForestGreen;
                            break;
                        }
                    case 4:
                        {
                            clr = Color.DarkViolet;
                            break;
                        }
                    case 8:
                        {
                            clr = Color.Lime;
                            break;
                        }
                    case 16:
                        {
                            clr = Color.Blue;
                            break;
                        }
                    case 32:
                        {
                            clr = Color.SandyBrown;
                            break;
                        }
                    case 64:
                        {
                            clr = Color.Aqua;
                            break;
                        }
                    case 128:
                        {
                            clr = Color.SaddleBrown;
                            break;
                        }
                    case 256:
                        {
                            clr = Color.Fuchsia;
                            break;
                        }
                    case 512:
                        {
                            clr = Color.SeaGreen;
                            break;
                        }
                    case 1024:
                        {
                            clr = Color.OldLace;
                            break;
                        }
                    case 2048:
                        {
                            clr = Color.LightGray;
                            break;
                        }
                    default:
                        {
                            clr = Color.White;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "ZM");
            }
            return clr;
        }
    }
    #region delegates

    public delegate void MDIClientDelegate(Form form);

    #endregion delegates

    public enum ReportRange {Today, CurrentWeek, CurrentMonth, PreviousMonth, SpecificPeriod}
}

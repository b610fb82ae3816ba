/*
 * Builds the shared fixture for the tests: one FakeHost in place of the plug-in's controller, one
 * plug-in instance loaded against it in Plugin's static constructor, a single STA thread that runs
 * every test body, and helpers that read and write the session-log file with SQLite. A test passes
 * its body to Plugin.Run. Run queues the body on the Ui thread, resets the host and removes saved
 * profiles before it, and rethrows any failure on the test's own thread. Parallel test runs are
 * turned off because every test shares these statics, that thread and the database file.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ClientInterfaces;
using CommonInterfaces;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyreZo.Tests
{
    /// <summary>
    /// The host's side, as the tests play it: raises the host's events at the plug-in and
    /// records what the plug-in asks of the host.
    /// </summary>
    public class FakeHost : IGUIPluginController
    {
        /// <summary>
        /// The test methods below raise these events directly, with no null check, so raising one
        /// that has no subscriber throws NullReferenceException.
        /// </summary>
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

        /// <summary>
        /// Records of what the plug-in asked of the host, kept in call order; Reset empties them.
        /// </summary>
        public readonly List<Form> Shown = new List<Form>();
        public readonly List<MainPluginActs> GUIActs = new List<MainPluginActs>();
        public readonly List<object[]> LocationDatabaseActs = new List<object[]>();
        public readonly List<KeyValuePair<NetworkType, Profile>> Connects = new List<KeyValuePair<NetworkType, Profile>>();
        public readonly List<string> ProfileNotices = new List<string>();
        /// <summary>
        /// While false, PerformPluginAct throws for every call, even for code 100.
        /// </summary>
        public bool LocationDatabaseLoaded = true;
        /// <summary>
        /// Scripted answers for ConfigConnectDialog; Reset sets them back to null and false.
        /// </summary>
        public string DialogProfileName;
        public bool DialogSave;
        public bool DialogSetAsDefault;
        public int Dialogs;

        public string StatusMesaages { get; set; }

        public void ShowMDIClient(Form form)
        {
            // Recorded before Show, so Plugin.Act can pick up the newest form of a type from this
            // list.
            Shown.Add(form);
            form.Show();
        }

        public void PerformGUIAct(MainPluginActs act)
        {
            GUIActs.Add(act);
        }

        public object[] PerformPluginAct(int pluginCode, object[] arguments)
        {
            // Only plug-in code 100 is answered, and only while LocationDatabaseLoaded is true;
            // anything else throws ArgumentException.
            if (pluginCode != 100 || !LocationDatabaseLoaded)
                throw new ArgumentException("no plug-in " + pluginCode);
            LocationDatabaseActs.Add(arguments);
            return null;
        }

        public void ConnectViaPlugin(NetworkType typeOfNetwork, Profile profile)
        {
            Connects.Add(new KeyValuePair<NetworkType, Profile>(typeOfNetwork, profile));
        }

        public void NotifyProfileInfoUpdated(UserAction currentAct, string sourcePath, string targetPath, Profile targetProfile)
        {
            ProfileNotices.Add(targetPath);
        }

        public bool ConfigConnectDialog(NetworkType typeOfNetwork, ref Profile profile, ref bool oneTimeConnect, ref bool setAsDefault, string message, bool isBookmark)
        {
            Dialogs++;
            // The scripted name is written into the caller's profile even when it is null; the
            // dialog returns true only when a name was scripted, and DialogSave true turns the
            // one-time flag off.
            profile.Name = DialogProfileName;
            oneTimeConnect = !DialogSave;
            setAsDefault = DialogSetAsDefault;
            return DialogProfileName != null;
        }

        public int SubscribedEvents
        {
            get
            {
                // Counts the event fields that still hold a handler, so a test can see how many of
                // the ten the plug-in has subscribed to.
                return new Delegate[] { ApplicationOpened, ApplicationClosing, GUIEventOccurred, ConnectionInfoUpdated, ConnectionErrorOccurred,
                    ConnectionStateChanged, ConnectionInitInfoUpdated, ToolbarInitialized, ToolbarButtonStateChanged, NetworkEventOccurred }.Count(handler => handler != null);
            }
        }

        public void ForgetSubscribers()
        {
            ApplicationOpened = null;
            ApplicationClosing = null;
            GUIEventOccurred = null;
            ConnectionInfoUpdated = null;
            ConnectionErrorOccurred = null;
            ConnectionStateChanged = null;
            ConnectionInitInfoUpdated = null;
            ToolbarInitialized = null;
            ToolbarButtonStateChanged = null;
            NetworkEventOccurred = null;
        }

        public ArrayList InitToolbar()
        {
            ArrayList buttons = new ArrayList();
            // Subscribers add their buttons to the list for MII_STATUS; Plugin takes entry 0 as
            // the plug-in's toolbar button.
            ToolbarInitialized(MainPluginToolButtons.MII_STATUS, ref buttons);
            return buttons;
        }

        public void Connect(NetworkType network)
        {
            // Two state changes and then the init info, always in this order; each test brings a
            // network up this way.
            ConnectionStateChanged(network, 10207, "Connecting");
            ConnectionStateChanged(network, 10202, "Connected");
            ConnectionInitInfoUpdated("Home'Net", true);
        }

        public void Update(NetworkType network, int bytesSent, int bytesRecd)
        {
            // Only the byte counts come from the caller; every other field of the update is fixed.
            ConnectionInfoUpdated(network, "Office", "Card", "card.sys", "Provider", 80, bytesSent, bytesRecd, "54 Mbps", "192.0.2.7");
        }

        public void Error(NetworkType network, int number, string text)
        {
            ConnectionErrorOccurred(network, number, text);
        }

        public void Disconnect(NetworkType network)
        {
            ConnectionStateChanged(network, 10204, "Disconnected");
        }

        public void Network(NetworkType network, int code, object argument)
        {
            NetworkEventOccurred(network, code, argument, null, null);
        }

        public void Reset()
        {
            // Disposes every form that was shown, clears all records and restores the default
            // answers; event subscriptions are left as they are.
            foreach (Form form in Shown)
                form.Dispose();
            Shown.Clear();
            GUIActs.Clear();
            LocationDatabaseActs.Clear();
            Connects.Clear();
            ProfileNotices.Clear();
            LocationDatabaseLoaded = true;
            DialogProfileName = null;
            DialogSave = DialogSetAsDefault = false;
            Dialogs = 0;
        }
    }

    /// <summary>
    /// The plug-in as the host loads it, once for all tests, with two unread and one read
    /// message in the inbox, three sent ones, and a UMTS card and a WLAN radio loaded.
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// Base folder of the test run; the message stores, the Profiles folder and the database
        /// all sit under it.
        /// </summary>
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly FakeHost Host = new FakeHost();
        public static readonly CellularDevice Cellular = new CellularDevice();
        public static readonly WlanDevice Wlan = new WlanDevice();
        public static readonly GUISessionPlugin Instance;
        public static readonly string UnreadAtStart;
        public static readonly string SentAtStart;
        public static readonly ImgButton ToolbarButton;

        static Plugin()
        {
            // The message stores are written and the old database removed before the plug-in is
            // created, so it starts from three inbox messages (two unread) and three sent ones.
            Directory.CreateDirectory(Path.Combine(Folder, "Messages"));
            File.WriteAllText(Path.Combine(Folder, "Messages/Inbox.xml"),
                "<Messages><Message><Read>false</Read></Message><Message><Read>true</Read></Message><Message><Read>false</Read></Message></Messages>");
            File.WriteAllText(Path.Combine(Folder, "Messages/Sent Items.xml"),
                "<Messages><Message><Text>a</Text></Message><Message><Text>b</Text></Message><Message><Text>c</Text></Message></Messages>");
            File.Delete(Db.File);
            // Devices are registered before Instance() so the plug-in finds the UMTS and WLAN
            // devices when it loads.
            DevicePlugin.ActivePlugins[NetworkType.KeyUMTS] = Cellular;
            DevicePlugin.ActivePlugins[NetworkType.KeyWLAN] = Wlan;

            Instance = GUISessionPlugin.Instance();
            // The unread and sent counts are read right after creation, before any test can change
            // the stores.
            UnreadAtStart = GUISessionPlugin.CurrentRecdSMS;
            SentAtStart = GUISessionPlugin.CurrentSentSMS;
            Instance.SetControllerRef(Host);
            Instance.LoadMenus();
            // InitToolbar raises ToolbarInitialized and throws when nothing has subscribed, so it
            // has to come after the plug-in's setup calls.
            ToolbarButton = (ImgButton)Host.InitToolbar()[0];
            // Opens and closes the data helper once during setup.
            GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
            GUISessionDataHelper.Close();
        }

        /// <summary>
        /// Runs a test on the UI thread, with no screen open, no connection and no profiles.
        /// </summary>
        public static void Run(Action test)
        {
            Ui.Run(delegate
            {
                Host.Reset();
                // An open connection left over from an earlier test is ended with a WLAN
                // disconnect, whatever network it was on.
                if (GUISessionPlugin.boolChangeConnectionState)
                    Host.Disconnect(NetworkType.WLAN);
                // The Profiles folder is removed with everything in it, so each test starts with
                // no saved profiles.
                if (Directory.Exists(Path.Combine(Folder, "Profiles")))
                    Directory.Delete(Path.Combine(Folder, "Profiles"), true);
                test();
                // If the test throws, this second Reset is skipped; the first Reset of the next
                // Run clears what was left.
                Host.Reset();
            });
        }

        public static T Act<T>(string act) where T : Form
        {
            // Sends act code 200 with the act name, then returns the newest shown form of type T;
            // Last throws InvalidOperationException if no such form was shown.
            Instance.PerformAct(200, new object[] { act });
            return Host.Shown.OfType<T>().Last();
        }
    }

    /// <summary>
    /// One thread for all the WinForms work of the tests.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Work items are run one at a time, in the order they were added, by the single thread
        /// started below.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // WinForms needs an STA thread; as a background thread it does not keep the test
            // process alive.
            Thread thread = new Thread(delegate() { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            // The body's exception is caught on the UI thread and rethrown here through
            // ExceptionDispatchInfo, which keeps its original stack trace.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(delegate
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            // After two minutes the caller gives up, but the stuck item keeps the thread busy, so
            // every later Run waits behind it.
            if (!done.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the UI thread is stuck");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Get<T>(object owner, string field)
        {
            // Reads a public or private instance field by name; a name that does not exist leads
            // to a NullReferenceException here.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Click(Control control)
        {
            // Calls the protected Control.OnClick, which raises Click on any kind of control, not
            // only on buttons, and without a visible window.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Click(object form, string control)
        {
            Click(Get<Control>(form, control));
        }

        /// <summary>
        /// Runs an action that shows a DisplayMessage; answers it, and returns its text.
        /// </summary>
        public static string Message(Action action)
        {
            string text = null;
            // The timer ticks on this same UI thread, so it only fires while the action pumps
            // messages, for example in the modal loop of the message box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Every 50 ms it looks for an open DisplayMessage, reads the text of its only
                // Label (Single throws unless there is exactly one) and closes it, which lets the
                // action return.
                DisplayMessage message = Application.OpenForms.OfType<DisplayMessage>().FirstOrDefault();
                if (message == null)
                    return;
                text = message.Controls.OfType<Label>().Single().Text;
                message.Close();
            };
            timer.Start();
            action();
            timer.Dispose();
            // Null when no DisplayMessage was shown while the action ran.
            return text;
        }
    }

    /// <summary>
    /// The session-log database, read and written beside the plug-in.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// The database the plug-in keeps under GUIPlugins; Plugin's static constructor deletes it
        /// before the plug-in loads.
        /// </summary>
        public static readonly string File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GUIPlugins", "ZM2SessionLogs.mdb");

        public static void Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + File + ";Version=3"))
            {
                connection.Open();
                SqliteCommand command = new SqliteCommand(sql, connection);
                // The values fill the ? placeholders by position, in the order they are given.
                foreach (object value in values)
                    command.Parameters.Add(new SqliteParameter { Value = value });
                command.ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql)
        {
            DataTable table = new DataTable();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + File + ";Version=3"))
                new SqliteDataAdapter(sql, connection).Fill(table);
            return table;
        }

        /// <summary>
        /// Logs a finished session of an hour that began at the given time.
        /// </summary>
        public static void Session(NetworkType network, string provider, DateTime began, long sentKB, long recdKB)
        {
            // Each logged session lasts 3600 seconds, and the end is written as text one hour
            // after the start; a session begun today at 00:00:00 ends at 01:00:00.
            Execute("insert into tblSessionLogs (intNetworkType, strServiceProvider, dtBeganOn, dtEndOn, lngTotalDuration, lngVolumeSent, lngVolumeRecd, strVolUnit) values (?,?,?,?,3600,?,?,'KB')",
                (int)network, provider, began.ToString("yyyy-MM-dd HH:mm:ss"), began.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), sentKB, recdKB);
        }
    }
}

/*
 * xUnit tests that exercise the session plug-in one feature at a time. Each test hands its body to
 * Plugin.Run and works the plug-in through Plugin.Host, by connecting, sending updates, errors and
 * network events, or through act 200 with a screen name. It then checks labels and buttons on the
 * opened forms, rows in tblSessionLogs and tblSMSdata, or the exported CSV file. Tests that count
 * rows first delete the rows already in the tables they read, so earlier sessions cannot change
 * the expected totals. Some tests rely on state the plug-in keeps between calls, such as the SMS
 * counters and the cellular card's current key.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CyreZo.Tests
{
    /// <summary>
    /// One test a feature of the plug-in, driven the way the host drives it.
    /// </summary>
    public class FeatureTests
    {
        /// <summary>
        /// The controller declares ten events, so ten means the plug-in handles every one of them.
        /// Act 200 is the session plug-in's own code; 100, the Location Database code in the host,
        /// is not. Pointing the plug-in at another host and unloading must leave that host with no
        /// handlers. The first host, once its old handlers are forgotten, must get all ten back on
        /// the next SetControllerRef.
        /// </summary>
        [Fact]
        public void LoadingSubscribesToEveryHostEventAndAcceptsAct200()
        {
            Plugin.Run(delegate
            {
                Assert.Equal(10, Plugin.Host.SubscribedEvents);
                Assert.True(Plugin.Instance.IsActSupported(200));
                Assert.False(Plugin.Instance.IsActSupported(100));

                FakeHost other = new FakeHost();
                Plugin.Instance.SetControllerRef(other);
                Plugin.Instance.UnloadMenus();
                Assert.Equal(0, other.SubscribedEvents);
                Plugin.Host.ForgetSubscribers();
                Plugin.Instance.SetControllerRef(Plugin.Host);
                Assert.Equal(10, Plugin.Host.SubscribedEvents);
            });
        }

        /// <summary>
        /// The toolbar button starts disabled and follows the connection: it is enabled once
        /// connected and disabled again on disconnect. Clicking it must show exactly one form, the
        /// session report.
        /// </summary>
        [Fact]
        public void ToolbarButtonFollowsTheConnectionAndOpensTheSessionReport()
        {
            Plugin.Run(delegate
            {
                Assert.Equal("Connection Info", Plugin.ToolbarButton.Caption);
                Assert.False(Plugin.ToolbarButton.Enabled);
                Plugin.Host.Connect(NetworkType.WLAN);
                Assert.True(Plugin.ToolbarButton.Enabled);
                Ui.Click(Plugin.ToolbarButton);
                Assert.IsType<FrmSessionReport>(Plugin.Host.Shown.Single());
                Plugin.Host.Disconnect(NetworkType.WLAN);
                Assert.False(Plugin.ToolbarButton.Enabled);
            });
        }

        /// <summary>
        /// Worked figures: the second update adds 512 KiB sent and 1536 KiB received to the first,
        /// 2 MiB in all, shown as "2 MB". The third update brings that to 1 + 2 = 3 MiB, so after
        /// Refresh the transfer label reads "3 MB", which proves the report redraws from the latest
        /// update.
        /// </summary>
        [Fact]
        public void SessionReportShowsTheCurrentConnectionAndRedrawsOnUpdates()
        {
            Plugin.Run(delegate
            {
                Plugin.Host.Connect(NetworkType.WLAN);
                Plugin.Host.Update(NetworkType.WLAN, 1000, 2000);
                Plugin.Host.Update(NetworkType.WLAN, 1000 + 512 * 1024, 2000 + 1536 * 1024);
                FrmSessionReport report = Plugin.Act<FrmSessionReport>("OPENSESSIONREPORT");
                report.Refresh();
                Assert.Equal("WLAN", Ui.Get<Label>(report, "lblNetworkValue").Text);
                Assert.Equal("Office", Ui.Get<Label>(report, "lblProfileValue").Text);
                Assert.Equal("Card", Ui.Get<Label>(report, "lblDeviceValue").Text);
                Assert.Equal("card.sys", Ui.Get<Label>(report, "lblDriverValue").Text);
                Assert.Equal("2 MB/s", Ui.Get<Label>(report, "lblAvgThroughputvalue").Text);
                Assert.Equal("2 MB", Ui.Get<Label>(report, "lblDatatransferValue").Text);
                Assert.EndsWith(" Seconds", Ui.Get<Label>(report, "lblDurationValue").Text);
                Assert.Equal("192.0.2.7", Ui.Get<Label>(report, "lblIPvalue").Text);

                Plugin.Host.Update(NetworkType.WLAN, 1000 + 1024 * 1024, 2000 + 2048 * 1024);
                report.Refresh();
                Assert.Equal("3 MB", Ui.Get<Label>(report, "lblDatatransferValue").Text);

                // The detail button must open the usage report as the newest shown form, and Close
                // must ask the host for exactly one act, actGotoMainForm.
                Ui.Click(report, "imgButtonDetailUsage");
                Assert.IsType<FrmUsageReport>(Plugin.Host.Shown.Last());
                Ui.Click(report, "imgButtonClose");
                Assert.Equal(MainPluginActs.actGotoMainForm, Plugin.Host.GUIActs.Single());
            });
        }

        /// <summary>
        /// Exactly one row must be logged for the connect and disconnect pair, and intNetworkType
        /// holds the flag value of NetworkType.WLAN, 2. The volumes count only what came after the
        /// first update: sent is 14336 − 10240 = 4096 bytes, 4 KB, and received is 30720 − 20480 =
        /// 10240 bytes, 10 KB, with "KB" stored as the unit. The start must not fall before Connect
        /// or after the end, and the error number and text come back as sent, apostrophe included.
        /// </summary>
        [Fact]
        public void OneSessionIsLoggedWithWhatTheHostSent()
        {
            Plugin.Run(delegate
            {
                // Any earlier row would make Single fail, so the log is emptied first.
                Db.Execute("delete from tblSessionLogs");
                DateTime before = DateTime.Now.AddSeconds(-1);
                Plugin.Host.Connect(NetworkType.WLAN);
                Plugin.Host.Error(NetworkType.WLAN, 720, "It's retried");
                Plugin.Host.Update(NetworkType.WLAN, 10240, 20480);
                Plugin.Host.Update(NetworkType.WLAN, 10240 + 3072, 20480 + 8192);
                Plugin.Host.Update(NetworkType.WLAN, 10240 + 4096, 20480 + 10240);
                Plugin.Host.Disconnect(NetworkType.WLAN);

                DataRow row = Db.Query("select * from tblSessionLogs").Rows.Cast<DataRow>().Single();
                Assert.Equal(2L, row["intNetworkType"]);
                Assert.Equal("HomeNet", row["strHomeNetwork"]);
                Assert.Equal("Provider", row["strServiceProvider"]);
                Assert.Equal(true, row["blnIsRoaming"]);
                Assert.InRange((DateTime)row["dtBeganOn"], before, (DateTime)row["dtEndOn"]);
                Assert.InRange((DateTime)row["dtEndOn"], before, DateTime.Now);
                Assert.Equal(4L, row["lngVolumeSent"]);
                Assert.Equal(10L, row["lngVolumeRecd"]);
                Assert.Equal("KB", row["strVolUnit"]);
                Assert.Equal(720L, row["intConnErrorNum"]);
                Assert.Equal("It's retried", row["strConnErrorStr"]);
                Assert.Equal("54 Mbps", row["strConnection_speed"]);
                Assert.Equal(Environment.UserName, row["strLoggedinUser"]);
            });
        }

        /// <summary>
        /// Worked figures, reading the volumes as KB as the labels do: WLAN has 2048 + 2048 = 4096
        /// KB, shown as "4 MB". GPRS 200 + 100 and UMTS 0 + 127 add to 427 KB on one CELLULAR bar,
        /// so GPRS and UMTS share a family. The CELLULAR bar comes first, and the larger WLAN total
        /// gives the larger bar value. In tblSMSdata, action 1 counts received and action 2 sent
        /// messages, so 3 and 1 reach the two SMS labels.
        /// </summary>
        [Fact]
        public void UsageReportShowsABarAndColouredGridRowsPerNetworkFamily()
        {
            Plugin.Run(delegate
            {
                Db.Execute("delete from tblSessionLogs");
                Db.Execute("delete from tblSMSdata");
                Db.Session(NetworkType.WLAN, "HotSpot", DateTime.Today, 2048, 2048);
                Db.Session(NetworkType.GPRS, "CyreNet", DateTime.Today, 200, 100);
                Db.Session(NetworkType.UMTS, "CyreNet", DateTime.Today, 0, 127);
                Db.Execute("insert into tblSMSdata values (?, 1, 3)", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Db.Execute("insert into tblSMSdata values (?, 2, 1)", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                FrmUsageReport report = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");

                FlexBar bars = Ui.Get<FlexBar>(report, "flexBarUsage");
                Assert.Equal(new[] { "CELLULAR", "WLAN" }, bars.Bars.Select(bar => bar.LeftItemText));
                Assert.Equal(new[] { "427 KB", "4 MB" }, bars.Bars.Select(bar => bar.Label));
                Assert.True(bars.Bars[1].Value > bars.Bars[0].Value);
                // The grid holds one row per session, labelled by family rather than by GPRS or
                // UMTS. The rows are sorted here so the check does not depend on the grid's own
                // order. Each row's text colour must match the fill colour of its family's bar.
                DataGridView grid = Ui.Get<ZMAdvanceDataGrid>(report, "zmdgDetails").Controls.OfType<DataGridView>().Single();
                Assert.Equal(new[] { "Connection Type", "Service Provider", "Number of Connections" }, grid.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
                Assert.Equal(new[] { "WLAN HotSpot 1", "CELLULAR CyreNet 1", "CELLULAR CyreNet 1" },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))).OrderByDescending(text => text));
                foreach (DataGridViewRow row in grid.Rows)
                    Assert.Equal(bars.Bars.Single(bar => bar.LeftItemText == (string)row.Cells[0].Value).FillColor, row.DefaultCellStyle.ForeColor);
                Assert.Equal("3", Ui.Get<Label>(report, "lblSmsReceivedValue").Text);
                Assert.Equal("1", Ui.Get<Label>(report, "lblSmsSentValue").Text);
            });
        }

        /// <summary>
        /// This month's session is 1024 + 2048 = 3072 KB, 3 MB, and last month's is 512 + 512 = 1
        /// MB, each expected to count as one hour. The last CSV row holds this month, last month
        /// and year to date. In January, last month falls in the previous year, so year to date is
        /// only this month's 3 MB and one hour; otherwise it is both sessions' 4 MB and two hours.
        /// The second and third rows carry the user name and today's short date.
        /// </summary>
        [Fact]
        public void ExportWritesTheUsedNetworksToTheDesktop()
        {
            Plugin.Run(delegate
            {
                Db.Execute("delete from tblSessionLogs");
                Db.Session(NetworkType.WLAN, "HotSpot", DateTime.Today, 1024, 2048);
                Db.Session(NetworkType.WLAN, "HotSpot", DateTime.Today.AddMonths(-1), 512, 512);
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                Directory.CreateDirectory(desktop);
                // The old file is deleted so that ReadAllLines sees only this export.
                File.Delete(Path.Combine(desktop, "UsageReport.csv"));
                FrmUsageReport report = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");

                string message = Ui.Message(delegate { Ui.Click(report, "imgButtonExporttocsv"); });

                Assert.Equal(GUIFuncLib.ActiveLang.getString(Common.UsageReportExported), message);
                string[] lines = File.ReadAllLines(Path.Combine(desktop, "UsageReport.csv"));
                Assert.Equal("User Name ," + Environment.UserName, lines[1]);
                Assert.Equal("Report Date ," + DateTime.Now.ToShortDateString(), lines[2]);
                string yearToDate = DateTime.Today.Month == 1 ? "3 MB,01:00:00" : "4 MB,02:00:00";
                Assert.Equal("WLAN,,3 MB,01:00:00,,1 MB,01:00:00,," + yearToDate, lines.Last());

                // Holding the file open with FileShare.None blocks the second export from writing
                // it, and then no message at all is expected, not the success message.
                using (new FileStream(Path.Combine(desktop, "UsageReport.csv"), FileMode.Open, FileAccess.Read, FileShare.None))
                    Assert.Null(Ui.Message(delegate { Ui.Click(report, "imgButtonExporttocsv"); }));
            });
        }

        /// <summary>
        /// The counters start at 2 unread and 3 sent. Event code 50407 adds its count to the unread
        /// total and to today's received figure, and 50408 adds to the sent total and sent figure.
        /// Code 50409 marks messages read, taking the unread total from unread + 2 down to unread +
        /// 1. Only receiving and sending are logged: the table ends with action 1 count 2 and
        /// action 2 count 1, all dated today in local time.
        /// </summary>
        [Fact]
        public void SmsEventsMoveTheCountersAndAreLogged()
        {
            Plugin.Run(delegate
            {
                Assert.Equal("2", Plugin.UnreadAtStart);
                Assert.Equal("3", Plugin.SentAtStart);
                // The SMS table is cleared so the usage report counts only these events, while the
                // plug-in's unread and sent totals are read back as the baseline.
                Db.Execute("delete from tblSMSdata");
                int unread = int.Parse(GUISessionPlugin.CurrentRecdSMS);
                int sent = int.Parse(GUISessionPlugin.CurrentSentSMS);
                FrmUsageReport usage = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");
                FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");

                Plugin.Host.Network(NetworkType.SMS, 50407, 2);
                Assert.Equal((unread + 2).ToString(), Ui.Get<Label>(options, "lblSMSCount").Text);
                Assert.Equal("2", Ui.Get<Label>(usage, "lblSmsReceivedValue").Text);
                Plugin.Host.Network(NetworkType.SMS, 50408, 1);
                Assert.Equal((sent + 1).ToString(), GUISessionPlugin.CurrentSentSMS);
                Assert.Equal("1", Ui.Get<Label>(usage, "lblSmsSentValue").Text);
                Plugin.Host.Network(NetworkType.SMS, 50409, 1);
                Assert.Equal((unread + 1).ToString(), Ui.Get<Label>(options, "lblSMSCount").Text);

                Assert.Equal(new[] { "1 2", "2 1" }, Db.Query("select Action, Count from tblSMSdata").Rows.Cast<DataRow>()
                    .Select(row => row[0] + " " + row[1]).OrderBy(text => text));
                Assert.Equal(0, Db.Query("select * from tblSMSdata where date(dtYearMonth) <> date('now', 'localtime')").Rows.Count);
            });
        }

        /// <summary>
        /// A WLAN network event carries the access points found, and the provider label shows how
        /// many there are, 3; the entries are null, so the label rests only on the array's length.
        /// A GPRS event carries a Gen25Network, whose name goes on the GPRS label. The cellular
        /// tooltip follows the card's NetworkSwitched event, and the card is switched back to UMTS
        /// so the key is as it started. While a connection is up, all four connect buttons are
        /// disabled.
        /// </summary>
        [Fact]
        public void ConnectivityOptionsShowsTheNetworksAndRefreshesLive()
        {
            Plugin.Run(delegate
            {
                FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                Assert.Equal("None", Ui.Get<Label>(options, "lblWLANProfileName").Text);
                Assert.Equal("LAN", Ui.Get<Label>(options, "lblLANProvider").Text);
                Assert.Equal("Dial-up", Ui.Get<Label>(options, "lblDIALUPProvider").Text);
                Assert.Equal(GUISessionPlugin.CurrentRecdSMS, Ui.Get<Label>(options, "lblSMSCount").Text);

                Plugin.Host.Network(NetworkType.WLAN, 0, new Network[3]);
                Assert.Equal("3", Ui.Get<Label>(options, "lblWLANProvider").Text);
                Plugin.Host.Network(NetworkType.GPRS, 0, new Gen25Network { Name = "CyreNet" });
                Assert.Equal("CyreNet", Ui.Get<Label>(options, "lblGPRSProvider").Text);

                ToolTip tooltip = Ui.Get<ToolTip>(options, "pluginTooltip");
                ImgButton cellular = Ui.Get<ImgButton>(options, "imgButtonConnectGprs");
                Assert.Equal("Connect to UMTS", tooltip.GetToolTip(cellular));
                Plugin.Cellular.Switch(NetworkType.KeyGPRS);
                Assert.Equal("Connect to GPRS", tooltip.GetToolTip(cellular));
                Plugin.Cellular.Switch(NetworkType.KeyUMTS);

                string[] connectButtons = { "imgButtonConnectGprs", "imgButtonConnectWlan", "imgButtonConnectLan", "imgButtonConnectDial" };
                Plugin.Host.Connect(NetworkType.LAN);
                Assert.All(connectButtons, name => Assert.False(Ui.Get<ImgButton>(options, name).Enabled));
                Plugin.Host.Disconnect(NetworkType.LAN);
                Assert.All(connectButtons, name => Assert.True(Ui.Get<ImgButton>(options, name).Enabled));
            });
        }

        /// <summary>
        /// With no default WLAN profile, the first click asks for one through ConfigConnectDialog.
        /// Saving it as the default writes Profiles/UserDefined/WLAN/Office WLAN.xml with order
        /// number 1, passes that path to the host and connects with KeyWLAN. A fresh screen then
        /// shows the default's name and connects with it without a second dialog. The cellular, LAN
        /// and dial-up buttons each ask once more, bringing the dialogs to 4, and connect with
        /// KeyUMTS, LAN and DIALUP.
        /// </summary>
        [Fact]
        public void ConnectsWithTheDefaultProfileOrAsksForOne()
        {
            Plugin.Run(delegate
            {
                FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                Plugin.Host.DialogProfileName = "Office WLAN";
                Plugin.Host.DialogSave = Plugin.Host.DialogSetAsDefault = true;
                Ui.Click(options, "imgButtonConnectWlan");

                string file = Path.Combine(Plugin.Folder, "Profiles", "UserDefined", "WLAN", "Office WLAN.xml");
                Assert.Contains("<ProfileOrderNo>1</ProfileOrderNo>", File.ReadAllText(file));
                Assert.Equal(new[] { file }, Plugin.Host.ProfileNotices);
                Assert.Equal(NetworkType.KeyWLAN, Plugin.Host.Connects.Single().Key);
                Assert.Equal("Office WLAN", Plugin.Host.Connects.Single().Value.Name);

                // The first screen is disposed so the second one is built anew and reads the saved
                // default.
                options.Dispose();
                options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                Assert.Equal("Office WLAN", Ui.Get<Label>(options, "lblWLANProfileName").Text);
                Ui.Click(options, "imgButtonConnectWlan");
                Assert.Equal(1, Plugin.Host.Dialogs);
                Assert.Equal("Office WLAN", Plugin.Host.Connects.Last().Value.Name);

                Plugin.Host.DialogSave = false;
                Ui.Click(options, "imgButtonConnectGprs");
                Ui.Click(options, "imgButtonConnectLan");
                Ui.Click(options, "imgButtonConnectDial");
                Assert.Equal(new[] { NetworkType.KeyUMTS, NetworkType.LAN, NetworkType.DIALUP }, Plugin.Host.Connects.Skip(2).Select(connect => connect.Key).ToArray());
                Assert.Equal(4, Plugin.Host.Dialogs);
            });
        }

        /// <summary>
        /// The Location Database panel must be visible and the WLAN manager button enabled. The
        /// Location Database button goes to another plug-in with "OPEN" as its first argument,
        /// while the SMS and WLAN manager buttons ask the host's main window for OPEN_SMSMGR and
        /// OPEN_WLANMGR, in click order.
        /// </summary>
        [Fact]
        public void ToolButtonsAskTheHostForTheirTools()
        {
            Plugin.Run(delegate
            {
                FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                Assert.True(Ui.Get<Panel>(options, "pnlLdb").Visible);
                Assert.True(Ui.Get<ImgButton>(options, "imgButtonConnectWlanMgr").Enabled);
                Ui.Click(options, "imgButtonConnectLdb");
                Ui.Click(options, "imgButtonConnectSms");
                Ui.Click(options, "imgButtonConnectWlanMgr");
                Assert.Equal("OPEN", Plugin.Host.LocationDatabaseActs.Last()[0]);
                Assert.Equal(new[] { MainPluginActs.OPEN_SMSMGR, MainPluginActs.OPEN_WLANMGR }, Plugin.Host.GUIActs.ToArray());
            });
        }

        /// <summary>
        /// Act 200 takes a screen or state name as its first argument, and each of the three
        /// screens must be shown through the host. LANCONNECTED and LANDISCONNECTED enable and
        /// disable the usage report's connection-info button. FIRSTUPDATE and NOTFIRSTUPDATE set
        /// and clear GUISessionPlugin.boolFirstUpdate.
        /// </summary>
        [Fact]
        public void Act200OpensTheScreensAndFollowsTheLanState()
        {
            Plugin.Run(delegate
            {
                Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                Plugin.Act<FrmSessionReport>("OPENSESSIONREPORT");
                FrmUsageReport usage = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");
                Assert.Equal(3, Plugin.Host.Shown.Count);

                ImgButton connectionInfo = Ui.Get<ImgButton>(usage, "imgButtonSessionReport");
                Assert.False(connectionInfo.Enabled);
                Plugin.Instance.PerformAct(200, new object[] { "LANCONNECTED" });
                Assert.True(connectionInfo.Enabled);
                Plugin.Instance.PerformAct(200, new object[] { "LANDISCONNECTED" });
                Assert.False(connectionInfo.Enabled);

                Plugin.Instance.PerformAct(200, new object[] { "FIRSTUPDATE" });
                Assert.True(GUISessionPlugin.boolFirstUpdate);
                Plugin.Instance.PerformAct(200, new object[] { "NOTFIRSTUPDATE" });
                Assert.False(GUISessionPlugin.boolFirstUpdate);
            });
        }
    }
}

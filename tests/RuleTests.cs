/*
 * Tests the plug-in's formatting rules, session logging, database grouping, usage-report periods
 * and the rules for opening connectivity options. Each test drives the plug-in through Plugin.Run
 * and the fake host. It then checks the result on the forms, in the host's records or in the
 * session table itself.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppDataHandler;
using Xunit;

namespace CyreZo.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the features rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void DataVolumesChangeUnitAtTheirBoundaries()
        {
            Plugin.Run(delegate
            {
                // Inputs are in KB: below 1024 the value stays in KB, and 1024 becomes 1 MB.
                Assert.Equal("1023.5 KB", Plugin.Instance.getDataVolumeInUnit(1023.5m));
                Assert.Equal("1 MB", Plugin.Instance.getDataVolumeInUnit(1024m));
                // 1048575 / 1024 = 1023.999..., which rounds to two decimals as 1024.00 MB; one
                // more KB switches to 1 GB.
                Assert.Equal("1024.00 MB", Plugin.Instance.getDataVolumeInUnit(1048575m));
                Assert.Equal("1 GB", Plugin.Instance.getDataVolumeInUnit(1048576m));
                float value;
                // The overload with an out value also returns the number it shows, here 2560 /
                // 1024 = 2.5.
                Assert.Equal("2.5 MB", Plugin.Instance.getDataVolumeInUnit(2560m, out value));
                Assert.Equal(2.5f, value);
            });
        }

        [Fact]
        public void DurationsChangeFormAtTheirBoundaries()
        {
            Plugin.Run(delegate
            {
                // The duration formatter is private, so it is called through reflection.
                MethodInfo duration = typeof(GUISessionPlugin).GetMethod("getConnectionDuration", BindingFlags.Instance | BindingFlags.NonPublic);
                Func<int, string> format = seconds => (string)duration.Invoke(Plugin.Instance, new object[] { seconds });
                Assert.Equal("59 Seconds", format(59));
                Assert.Equal("1:00 Minutes", format(60));
                Assert.Equal("59:59 Minutes", format(3599));
                Assert.Equal("1:00:00 Hours", format(3600));
                // 90065 = 25 × 3600 + 1 × 60 + 5, so the hours keep counting past a day instead of
                // wrapping.
                Assert.Equal("25:01:05 Hours", format(90065));
            });
        }

        [Fact]
        public void SessionRowIsUpdatedUntilDisconnectAndANewOneStartsAfterIt()
        {
            Plugin.Run(delegate
            {
                Db.Execute("delete from tblSessionLogs");
                Plugin.Host.Connect(NetworkType.GPRS);
                Plugin.Host.Update(NetworkType.GPRS, 0, 0);
                FrmUsageReport report = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");
                // The export runs while the GPRS session is still open; Ui.Message answers the
                // message box that the export shows.
                Ui.Message(delegate { Ui.Click(report, "imgButtonExporttocsv"); });
                // 2048 and 4096 bytes are expected in the first row as 2 and 4, that is bytes
                // divided by 1024.
                Plugin.Host.Update(NetworkType.GPRS, 2048, 4096);
                Plugin.Host.Disconnect(NetworkType.GPRS);
                Plugin.Host.Connect(NetworkType.LAN);
                Plugin.Host.Update(NetworkType.LAN, 5000, 5000);
                Plugin.Host.Disconnect(NetworkType.LAN);

                // Ordering by session id lists the rows in the order they were written, GPRS
                // first; the LAN row is expected with zero volumes although 5000 bytes were
                // reported.
                Assert.Equal(new[] { "16 2 4 0", "1 0 0 0" }, Db.Query("select intNetworkType, lngVolumeSent, lngVolumeRecd, intConnErrorNum from tblSessionLogs order by intSessionId")
                    .Rows.Cast<DataRow>().Select(row => string.Join(" ", row.ItemArray)));
            });
        }

        [Fact]
        public void DatabaseGroupsNetworksIntoFamilies()
        {
            Plugin.Run(delegate
            {
                Db.Execute("delete from tblSessionLogs");
                // Three one-hour sessions today, with volumes of 1, 2 and 3 KB each way.
                Db.Session(NetworkType.GSM, "A", DateTime.Today, 1, 1);
                Db.Session(NetworkType.CDMA, "B", DateTime.Today, 2, 2);
                Db.Session(NetworkType.LAN, "", DateTime.Today, 3, 3);
                GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
                try
                {
                    // GSM and CDMA fall in this code list and come back as one row under code 8:
                    // sent 1+2=3, received 3, total 6, duration 2×3600=7200, unit KB.
                    DataView cellular = GUISessionDataHelper.GetData(DateTime.Today, DateTime.Today, "8,16,32,64,4096");
                    Assert.Equal(new object[] { 8L, 3L, 3L, 6L, 7200L, "KB" }, cellular.Table.Rows.Cast<DataRow>().Single().ItemArray);

                    DataView dialup = GUISessionDataHelper.GetData(DateTime.Today, DateTime.Today, "4");
                    // With no matching session the query still returns one row, and every value in
                    // it is DBNull.
                    Assert.True(dialup.Table.Rows.Cast<DataRow>().Single().ItemArray.All(value => value is DBNull));
                    GUISessionDataHelper.MergeDataViews(ref cellular, dialup);
                    GUISessionDataHelper.MergeDataViews(ref cellular, GUISessionDataHelper.GetData(DateTime.Today, DateTime.Today, "1,1024"));
                    // Merging the empty row adds nothing, while the LAN group adds its row under
                    // code 1.
                    Assert.Equal(new object[] { 8L, 1L }, cellular.Table.Rows.Cast<DataRow>().Select(row => row["network"]));
                    GUISessionDataHelper.RemoveNullData(ref dialup);
                    Assert.Empty(dialup.Table.Rows);

                    // A day with no sessions gives no rows at all.
                    Assert.Empty(GUISessionDataHelper.GetData(DateTime.Today.AddDays(1), DateTime.Today.AddDays(1), null).Table.Rows);
                    // Provider rows list the family, the provider and a count; the empty LAN
                    // provider leaves two spaces in a row.
                    Assert.Equal(new[] { "CELLULAR A 1", "CELLULAR B 1", "LAN  1" }, GUISessionDataHelper.GetServiceProviderData(DateTime.Today, DateTime.Today, null)
                        .Table.Rows.Cast<DataRow>().Select(row => string.Join(" ", row.ItemArray)).OrderBy(text => text));
                }
                finally
                {
                    // Close runs even when an assertion fails, so the next Open starts from a
                    // closed helper.
                    GUISessionDataHelper.Close();
                }
            });
        }

        [Fact]
        public void UsageReportPeriodsSelectSessionsByTheirDates()
        {
            Plugin.Run(delegate
            {
                // The 1st of this month, one month back, plus nine days, gives the 10th of last
                // month.
                DateTime lastMonth = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1).AddDays(9);
                // DayOfWeek counts Sunday as 0, so this is the Sunday that starts this week.
                DateTime weekStart = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
                Db.Execute("delete from tblSessionLogs");
                Db.Session(NetworkType.WLAN, "Today", DateTime.Today, 1, 1);
                Db.Session(NetworkType.LAN, "Last month", lastMonth, 1, 1);
                Db.Session(NetworkType.DIALUP, "Before this week", weekStart.AddDays(-1), 1, 1);
                FrmUsageReport report = Plugin.Act<FrmUsageReport>("OPENUSAGEREPORT");
                FlexBar bars = Ui.Get<FlexBar>(report, "flexBarUsage");
                Func<string, string> select = delegate(string button)
                {
                    Ui.Get<RadioButton>(report, button).PerformClick();
                    return string.Join(",", bars.Bars.Select(bar => bar.LeftItemText));
                };

                Assert.Equal("WLAN", select("rbToday"));
                Assert.Equal("WLAN", select("rbCurrentWeek"));
                // The dial-up session falls on the Saturday before that Sunday, which can be in
                // this month or in last month; on a Wednesday the 3rd, for example, it falls in
                // last month, so the current month shows only WLAN and the previous month shows
                // LAN,DIALUP.
                Assert.Equal(weekStart.AddDays(-1).Month == DateTime.Today.Month ? "WLAN,DIALUP" : "WLAN", select("rbCurrentMonth"));
                Assert.Equal(weekStart.AddDays(-1).Month == lastMonth.Month ? "LAN,DIALUP" : "LAN", select("rbPreviousMonth"));

                DateTimePicker from = Ui.Get<DateTimePicker>(report, "dateTimePickerFrom");
                DateTimePicker to = Ui.Get<DateTimePicker>(report, "dateTimePickerTo");
                // With the pickers as the form opens, the period shows no message, so a null
                // result counts as empty.
                Assert.Equal("", Ui.Message(delegate { select("rbPeriod"); }) ?? "");
                // Changing From updates the bars without another click, and the wider period
                // covers all three sessions.
                from.Value = lastMonth;
                Assert.Equal("LAN,WLAN,DIALUP", string.Join(",", bars.Bars.Select(bar => bar.LeftItemText)));

                // the pickers keep the period valid; set it backwards behind their backs
                to.ValueChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), report, "dateTimePickerTo_ValueChanged");
                // With the handler gone, MinDate is lowered so To can be set one day before From
                // without being put back.
                to.MinDate = DateTimePicker.MinimumDateTime;
                to.Value = lastMonth.AddDays(-1);
                Assert.Equal(GUIFuncLib.ActiveLang.getString(Common.SelectValidDates), Ui.Message(delegate { select("rbPeriod"); }));
            });
        }

        [Fact]
        public void ConnectivityOptionsOpensOnceAndNeverForTheEmbeddedOemEdition()
        {
            Plugin.Run(delegate
            {
                CriticalDetails details = AppDataHandler.Instance.CriticalDetails;
                // The edition settings are shared state; the three requests try the embedded OEM
                // case, OEM with no card, and Standard.
                details.Edition = ZMEdition.OEM;
                details.OEMFlag = OEMCard.Embedded;
                Plugin.Instance.PerformAct(200, new object[] { "OPEN_CO" });
                details.OEMFlag = OEMCard.None;
                Plugin.Instance.PerformAct(200, new object[] { "OPEN_CO" });
                details.Edition = ZMEdition.Standard;
                Plugin.Instance.PerformAct(200, new object[] { "OPEN_CO" });
                // Only one form is shown across the three requests.
                Assert.Single(Plugin.Host.Shown);

                // Once the form is disposed, the next request shows a second one.
                Plugin.Host.Shown[0].Dispose();
                Plugin.Instance.PerformAct(200, new object[] { "OPEN_CO" });
                Assert.Equal(2, Plugin.Host.Shown.Count);
            });
        }

        [Fact]
        public void ToolsAreOfferedOnlyWhereTheHostHasThem()
        {
            Plugin.Run(delegate
            {
                // With this flag off, every plug-in act the host is asked for throws, and the LDB
                // panel is expected to stay hidden.
                Plugin.Host.LocationDatabaseLoaded = false;
                Plugin.Wlan.Enabled = false;
                try
                {
                    FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                    Assert.False(Ui.Get<Panel>(options, "pnlLdb").Visible);
                    Assert.False(Ui.Get<ImgButton>(options, "imgButtonConnectWlanMgr").Enabled);
                }
                finally
                {
                    // The WLAN device is shared by every test, so it is enabled again even when an
                    // assertion fails; Host.Reset restores the host's flag.
                    Plugin.Wlan.Enabled = true;
                }
            });
        }

        [Fact]
        public void WlanProfilesAreNumberedAndOnlyADefaultOneIsKept()
        {
            Plugin.Run(delegate
            {
                FrmConnectivityOptions options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                // Saved, not one-time, profiles are written as XML files under
                // Profiles/UserDefined/WLAN.
                Plugin.Host.DialogSave = true;
                foreach (string name in new[] { "First", "Second" })
                {
                    Plugin.Host.DialogProfileName = name;
                    Ui.Click(options, "imgButtonConnectWlan");
                }
                // A null name makes the dialog return false, so this third click adds no
                // connection, and Connects keeps two entries.
                Plugin.Host.DialogProfileName = null;
                Ui.Click(options, "imgButtonConnectWlan");

                string folder = Path.Combine(Plugin.Folder, "Profiles", "UserDefined", "WLAN");
                // The second saved profile carries order number 2.
                Assert.Contains("<ProfileOrderNo>2</ProfileOrderNo>", File.ReadAllText(Path.Combine(folder, "Second.xml")));
                Assert.Equal(new[] { "First", "Second" }, Plugin.Host.Connects.Select(connect => connect.Value.Name));
                options.Dispose();
                options = Plugin.Act<FrmConnectivityOptions>("OPEN_CO");
                // DialogSetAsDefault stays false, so after reopening no default profile is shown
                // and the label's Tag is null.
                Assert.Equal("None", Ui.Get<Label>(options, "lblWLANProfileName").Text);
                Assert.Null(Ui.Get<Label>(options, "lblWLANProfileName").Tag);
            });
        }
    }
}

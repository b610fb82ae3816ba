/*
 * Maps each text key of the plug-in to a fixed English string, which getString returns; the shown
 * code holds one language only.
 */
using System.Collections.Generic;
using CyreZo;

namespace CyreZo
{
    /// <summary>
    /// The keys of the plug-in's texts.
    /// </summary>
    public enum Common
    {
        /// <summary>
        /// Minute and Hour give the plural texts Minutes and Hours.
        /// </summary>
        Bytes, KB, MB, GB, Seconds, Minute, Hour,
        Connect, Disconnect, Close,
        GPRS, UMTS, LAN, Dialup,
        ConnectToGPRS, ConnectToUMTS, ConnectToWLAN, ConnectToLAN, ConnectToDIALUP,
        LocationSearch, OpenMessages, WLANMgr,
        /// <summary>
        /// Label_IsAvailableFor and Label_Access hold sentence fragments, one starting lowercase
        /// and one ending in a period, so they read right only when joined with other text.
        /// </summary>
        Label_NoService, Label_IsAvailableFor, Label_Access, Label_ConnectivityOptions,
        FormTitle_SessionReport, FormTitle_UsageReport,
        /// <summary>
        /// SessionReportAppearing and UsageReportAppearing give the same texts as the matching
        /// FormTitle keys. UsageReportExportCSV gives the short text Usage Report exported, while
        /// UsageReportExported gives the full sentence.
        /// </summary>
        SessionReportAppearing, UsageReportAppearing, UsageReportExportCSV, UsageReportExported,
        SelectValidDates
    }
}

namespace GUIFuncLib
{
    /// <summary>
    /// The active language: the English text of each key.
    /// </summary>
    public class ActiveLang
    {
        /// <summary>
        /// Holds an entry for every member of Common, so getString finds each declared key. A key
        /// added to the enum but not here makes getString throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Common, string> texts = new Dictionary<Common, string>
        {
            { Common.Bytes, "Bytes" }, { Common.KB, "KB" }, { Common.MB, "MB" }, { Common.GB, "GB" },
            { Common.Seconds, "Seconds" }, { Common.Minute, "Minutes" }, { Common.Hour, "Hours" },
            { Common.Connect, "Connect" }, { Common.Disconnect, "Disconnect" }, { Common.Close, "Close" },
            { Common.GPRS, "GPRS" }, { Common.UMTS, "UMTS" }, { Common.LAN, "LAN" }, { Common.Dialup, "Dial-up" },
            { Common.ConnectToGPRS, "Connect to GPRS" }, { Common.ConnectToUMTS, "Connect to UMTS" },
            { Common.ConnectToWLAN, "Connect to WLAN" }, { Common.ConnectToLAN, "Connect to LAN" },
            { Common.ConnectToDIALUP, "Connect to Dial-up" },
            { Common.LocationSearch, "Search the Location Database" }, { Common.OpenMessages, "Open SMS Messages" },
            { Common.WLANMgr, "Open the WLAN Manager" },
            { Common.Label_NoService, "No service" }, { Common.Label_IsAvailableFor, "is available for" },
            { Common.Label_Access, "access." }, { Common.Label_ConnectivityOptions, "Connectivity Options" },
            { Common.FormTitle_SessionReport, "Session Report" }, { Common.FormTitle_UsageReport, "Usage Report" },
            { Common.SessionReportAppearing, "Session Report" }, { Common.UsageReportAppearing, "Usage Report" },
            { Common.UsageReportExportCSV, "Usage Report exported" },
            { Common.UsageReportExported, "The Usage Report has been exported to UsageReport.csv on your Desktop." },
            { Common.SelectValidDates, "Please select valid dates: the start date must not be after the end date." }
        };

        /// <summary>
        /// The protected constructor leaves the class to its static members; only a subclass can
        /// make an instance.
        /// </summary>
        protected ActiveLang()
        {
        }

        public static string getString(Common key)
        {
            return texts[key];
        }
    }
}

using System;
using GUIFuncLib;

namespace CyreZo
{
    public partial class GUISessionPlugin
    {
        #region connection handlers

        /// <summary>
        /// Raised by the host while connected: keeps the current session's details for the
        /// Session Report and logs the session, inserting its row on the first update after
        /// a connect and updating it after that.
        /// </summary>
        private void OnConnectionInfoUpdated(NetworkType networkType, string profileName, string deviceName, string driverName,
            string serviceProvider, int signalStrength, int bytesSent, int bytesRecd, string connectionSpeed, string ipAddress)
        {
            try
            {
                // The first update after a reset takes the host's running byte counters as the
                // baseline and stamps the start time. Clearing the flag here keeps BeganOn and the
                // baseline fixed for the rest of the session.
                if (GUISessionPlugin.boolFirstUpdate)
                {
                    GUISessionPlugin.initSent = bytesSent;
                    GUISessionPlugin.initRecd = bytesRecd;
                    this.objSessionData.BeganOn = DateTime.Now;
                    GUISessionPlugin.boolFirstUpdate = false;
                }
                this.objSessionData.EndOn = DateTime.Now;
                GUISessionPlugin.currConnectionDurationInSec = (long)(this.objSessionData.EndOn - this.objSessionData.BeganOn).TotalSeconds;

                // The counters are cumulative bytes, so only the growth since the baseline is
                // counted. For example, 5120 bytes sent against a baseline of 1024 gives 4 KB.
                decimal sentKB = (decimal)(bytesSent - GUISessionPlugin.initSent) / INT_KB_DIV;
                decimal recdKB = (decimal)(bytesRecd - GUISessionPlugin.initRecd) / INT_KB_DIV;

                GUISessionPlugin.intNetworktype = (int)networkType;
                GUISessionPlugin.strVolUnit = ActiveLang.getString(Common.KB);
                GUISessionPlugin.currNetworkName = networkType.ToString();
                GUISessionPlugin.currProfileName = profileName;
                GUISessionPlugin.currDeviceName = deviceName;
                GUISessionPlugin.currDriverName = driverName;
                GUISessionPlugin.currServiceProvider = serviceProvider;
                GUISessionPlugin.currSignalStrength = signalStrength;
                GUISessionPlugin.currObtainedIPaddress = ipAddress;
                GUISessionPlugin.currDataTransfer = getDataVolumeInUnit(sentKB + recdKB);
                // Math.Max keeps the divisor at least 1. On the first update, with 0 seconds
                // elapsed, throughput therefore equals the total instead of dividing by zero.
                GUISessionPlugin.currAvgThroughput = getDataVolumeInUnit((sentKB + recdKB) / Math.Max(1L, GUISessionPlugin.currConnectionDurationInSec)) + "/s";
                GUISessionPlugin.currConnectionDuration = getConnectionDuration((int)GUISessionPlugin.currConnectionDurationInSec);

                this.objSessionData.TypeOfNetwork = GUISessionPlugin.intNetworktype;
                this.objSessionData.ServiceProvider = serviceProvider;
                // The cast truncates the fractional KB, so 3.9 KB is stored as 3.
                this.objSessionData.VolumeSent = (long)sentKB;
                this.objSessionData.VolumeRecd = (long)recdKB;
                this.objSessionData.ConnSpeed = connectionSpeed;

                // sessionID stays 0 until InsertSessionData gets an id back. If the insert throws,
                // it stays 0 and the next update tries the insert again.
                if (GUISessionPlugin.sessionID == 0L)
                    InsertSessionData();
                else
                    UpdateSessionData();

                if (frmSessionReport != null)
                    frmSessionReport.GetCurrentSessionDetails();
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Raised by the host when a connection fails: the session's row records the error.
        /// </summary>
        private void OnConnectionErrorOccurred(NetworkType networkType, int errorNumber, string errorMessage)
        {
            try
            {
                // Only the in-memory record changes here. The error columns are written by the
                // insert statement, not by the update statement.
                this.objSessionData.ConnErrorNo = errorNumber;
                this.objSessionData.ConnErrorMessage = errorMessage;
            }
            catch (Exception ex)
            {
                ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        #endregion
    }
}

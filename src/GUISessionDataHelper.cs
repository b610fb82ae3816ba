/*
 * Reads and writes session logs and SMS counts in a Jet database file under the application's
 * GUIPlugins folder, through one static OleDb connection and data adapter that every member
 * shares. The static constructor builds the singleton, and its private constructor creates those
 * shared objects. Open builds the connection string and opens it. InsertSessionLogs and
 * FetchActivationId call Open themselves when IsOpen is false, while the other database methods
 * use the connection as they find it. Writes run inside a transaction and roll back on failure,
 * and reads aggregate tblSessionLogs or tblSMSdata into read-only DataViews or ref counters. The
 * database methods log and swallow their errors, so a failure shows up as a default result: 0,
 * null or unchanged arguments.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Data.OleDb;
using Infragistics.Win.UltraWinGrid;

namespace CyreZo
{
    /// <summary>
    /// helper class for accessing session-logs from the supplied MDB file
    /// </summary>
    public class GUISessionDataHelper
    {
        /// <summary>
        /// Password required to access the session log database.
        /// </summary>
        private const string MDB_PASSWORD = "";

        /// <summary>
        /// Name of the database containing session-logs.
        /// </summary>
        private const string MDB_FILE = "ZM2SessionLogs.mdb";

        /// <summary>
        /// Global singleton object.
        /// </summary>
        private static readonly GUISessionDataHelper instance;

        /// <summary>
        /// Object referencing the session-log database table.
        /// </summary>
        private static OleDbDataAdapter oleDbDataAdapter;

        /// <summary>
        /// Object referencing the connection to the session-log database.
        /// </summary>
        private static OleDbConnection oleDbConnection;

        /// <summary>
        /// The static constructor to create the singleton instance.
        /// </summary>
        static GUISessionDataHelper()
        {
            // A failure while building the singleton is logged, not rethrown, so the type still
            // loads; instance then stays null and Instance returns null.
            try
            {
                instance = new GUISessionDataHelper();
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// A private constructor that initializes the OLE objects.
        /// </summary>
        private GUISessionDataHelper()
        {
            try
            {
                // These static fields are filled by the instance constructor, so static and
                // instance methods all share one connection; it has no connection string until
                // Open sets one.
                oleDbConnection = new OleDbConnection();
                oleDbDataAdapter = new OleDbDataAdapter();
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Opens the connection to the session log database with access as mentioned in the ole connection string.
        /// </summary>
        /// <param name="Provider">Provider to use to access the database.</param>
        /// <param name="UserID">User-ID to use while opening the database.</param>
        /// <param name="Password">Password to use to access the database.</param>
        /// <param name="DatabaseName">The name of the database under default path.</param>
        /// <param name="Mode">The access-mode to use while opening the database table.</param>
        internal static void Open(string Provider, string UserID, string Password, string DatabaseName, string Mode)
        {
            try
            {
                // The database path is built from the executable's startup folder, a GUIPlugins
                // subfolder and MDB_FILE.
                string dbFile = Path.Combine(Path.Combine(Application.StartupPath, "GUIPlugins"), MDB_FILE);

                StringBuilder oleServerDBConnString = new StringBuilder();
                // The Mode value goes straight into the Jet connection string; the callers in this
                // class pass "ReadWrite".
                oleServerDBConnString.AppendFormat("Provider={0};Jet OLEDB:Database Password=\"{1}\";User ID={2};Data Source={3};Mode={4}", Provider, MDB_PASSWORD, UserID, dbFile, Mode);

                // An open OleDbConnection refuses a ConnectionString change, so an open connection
                // is closed first; this lets Open be called again to reopen with new settings.
                if (oleDbConnection != null && oleDbConnection.State == ConnectionState.Open)
                    oleDbConnection.Close();

                oleDbConnection.ConnectionString = oleServerDBConnString.ToString();
                oleDbConnection.Open();

            }
            catch (Exception ex)
            {
                // A failed Open is only logged; callers find out through IsOpen or when their next
                // command fails.
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Closes the connection to the session database.
        /// </summary>
        internal static void Close()
        {
            try
            {
                // Closing an already closed OleDbConnection does nothing, so Close can be called
                // repeatedly.
                if (oleDbConnection != null)
                    oleDbConnection.Close();
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        /// <summary>
        /// Returns the singleton object to invoke methods on.
        /// </summary>
        public static GUISessionDataHelper Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns true or false depending on whether the database is open/available or not.
        /// </summary>
        public static bool IsOpen
        {
            get
            {
                if (oleDbConnection != null)
                {
                    // Executing and Fetching also count as open, so a connection busy with a
                    // command is not reopened by callers that call Open whenever IsOpen is false.
                    if (oleDbConnection.State == ConnectionState.Open || oleDbConnection.State == ConnectionState.Executing || oleDbConnection.State == ConnectionState.Fetching)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Updates the database with the current sms counts for sending/receiving
        /// </summary>
        public void UpdateSMSInfo(int action, int count)
        {
            // This method neither checks IsOpen nor calls Open, so the shared connection must
            // already be open.
            string sqlQuery;
            OleDbTransaction transaction = null;
            OleDbCommand oleDbCommand = null;

            try
            {

                // The insert runs in a transaction so that a failure part way is rolled back in
                // the catch below.
                transaction = oleDbConnection.BeginTransaction();

                // OleDb binds ? placeholders by position and ignores parameter names, so the three
                // Add calls must stay in the same order as the column list.
                sqlQuery = "insert into tblSMSdata ([dtYearMonth],[Action],[Count]) values (?,?,?)";
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection, transaction);
                oleDbCommand.CommandType = CommandType.Text;
                // The full current timestamp is stored; the monthly SMS reports later match only
                // its month and year.
                oleDbCommand.Parameters.Add("@dtYearMonth", OleDbType.Date).Value = System.DateTime.Now;
                oleDbCommand.Parameters.Add("@Action", OleDbType.Integer).Value = action;
                oleDbCommand.Parameters.Add("@Count", OleDbType.Integer).Value = count;
                oleDbCommand.ExecuteNonQuery();

                transaction.Commit();

            }
            catch (Exception exp)
            {
                // transaction is still null when BeginTransaction itself threw, and then the error
                // is only logged.
                if (transaction != null)
                    transaction.Rollback();
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
            }
        }

        /// <summary>
        /// Inserts a new tuple in the session-database and returns the newly generated session-unique-id.
        /// </summary>
        /// <param name="sqlQuery">The sql query string to insert a new tuple.</param>
        /// <returns>The session ID of the inserted tuple.</returns>
        public long InsertSessionLogs(string sqlQuery)
        {
            // 0 is returned on any failure, so callers can treat 0 as "no session id".
            long retVal = 0;
            OleDbTransaction transaction = null;

            try
            {
                // Opens lazily with the Jet 4.0 provider, the Admin user and read-write mode.
                if (!IsOpen)
                    Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");

                transaction = oleDbConnection.BeginTransaction();

                OleDbCommand oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection, transaction);
                oleDbCommand.CommandType = CommandType.Text;
                oleDbCommand.ExecuteNonQuery();

                transaction.Commit();
                // Cleared after the commit so that a failure in the id lookup below does not reach
                // Rollback on a committed transaction.
                transaction = null;

                // get the session id
                sqlQuery = "select max(intSessionId) from tblSessionLogs";
                // The new row's id is taken as the largest intSessionId in tblSessionLogs, read
                // after the commit and outside the transaction.
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                oleDbCommand.CommandType = CommandType.Text;
                object sessionId = oleDbCommand.ExecuteScalar();
                retVal = Convert.ToInt64(sessionId);
            }
            catch (Exception exp)
            {
                if (transaction != null)
                    transaction.Rollback();
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
            }
            return retVal;
        }

        public void UpdateSessionLogs(string sqlQuery)
        {
            OleDbTransaction transaction = null;

            try
            {
                // Only checks that the connection object exists; unlike InsertSessionLogs it does
                // not test IsOpen or call Open.
                if (oleDbConnection != null)
                {
                    // Each step is logged with a plain message, so the log shows how far the
                    // update got before any failure.
                    GUIFuncLib.ActiveBugsHandler.Log(sqlQuery);
                    transaction = oleDbConnection.BeginTransaction();
                    GUIFuncLib.ActiveBugsHandler.Log("start transaction");
                    OleDbCommand oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection, transaction);
                    GUIFuncLib.ActiveBugsHandler.Log("command obj");
                    oleDbCommand.CommandType = CommandType.Text;
                    oleDbCommand.ExecuteNonQuery();
                    GUIFuncLib.ActiveBugsHandler.Log("Exc query");
                    transaction.Commit();
                    GUIFuncLib.ActiveBugsHandler.Log("commit transaction");
                }
            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
                // Rollback sits in its own try because transaction is null when BeginTransaction
                // failed, or the rollback may fail itself; the inner catch logs either case, so
                // this method never throws.
                try
                {
                    transaction.Rollback();
                }
                catch (Exception ex)
                {
                    GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
                }
            }
        }

        /// <summary>
        /// Fetches the last activation id (if any) from the session-logs database.
        /// returns 0 if no activation id was found.
        /// </summary>
        /// <returns>The stored activation count or '0' if not found.</returns>
        public int FetchActivationId()
        {
            // The 0 default covers both an empty table and a failed query.
            int activationId = 0;
            try
            {
                if (!IsOpen)
                    Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");

                string sqlQuery = "select max(intActivationID) from tblGeneralInformation";
                OleDbCommand command = new OleDbCommand(sqlQuery, oleDbConnection);
                command.CommandType = CommandType.Text;
                object id = command.ExecuteScalar();
                // MAX over no rows yields DBNull rather than a number, which is mapped to 0 here.
                if (!id.Equals(DBNull.Value))
                    activationId = Convert.ToInt32(id);
                else
                    activationId = 0;
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
            return activationId;
        }

        public static void UpdateConnectionType(ref DataTable finalData, DataTable dataTable)
        {
            // Each source row becomes a new row of finalData, with the columns copied by position,
            // so finalData needs at least as many columns as dataTable.
            int totRows = dataTable.Rows.Count;
            for (int i = 0; i < totRows; i++)
            {
                DataRow finalRow = finalData.NewRow();
                DataRow dataRow = dataTable.Rows[i];
                // Column 0 holds the network type. Enum.Parse accepts either a member name or a
                // numeric string, and ToString gives the member name, or the number itself when no
                // member matches.
                string connectionType = Enum.Parse(typeof(NetworkType), dataRow[0].ToString()).ToString();
                // The five cellular technologies share one CELLULAR label, and the other types
                // keep their enum names. Rows are not merged, so several CELLULAR rows can appear,
                // one per original type and provider pair.
                if (connectionType == "GSM" || connectionType == "GPRS" || connectionType == "EDGE" || connectionType == "UMTS" || connectionType == "CDMA")
                    connectionType = "CELLULAR";
                for (int j = 0; j < dataRow.ItemArray.Length; j++)
                {
                    if (j == 0)
                        finalRow[0] = connectionType;
                    else
                        finalRow[j] = dataRow[j];
                }
                finalData.Rows.Add(finalRow);
            }
        }

        public static void MergeDataViews(ref DataView dv1, DataView dv2)
        {
            // Walks the underlying table of dv2, not the view, so the view's sort or row filter
            // has no effect on which rows are copied.
            int totRows = dv2.Table.Rows.Count;
            for (int i = 0; i < totRows; i++)
            {
                try
                {
                    bool include = true;
                    DataRow dr = dv2.Table.Rows[i];
                    object[] itemObject = new object[dr.ItemArray.Length];
                    for (int j = 0; j < dr.ItemArray.Length; j++)
                    {
                        // A row with any DBNull value is dropped whole; for example a row (1,
                        // DBNull, 5) is skipped while (1, 2, 5) is appended to dv1's table.
                        if (dr[j] is DBNull)
                        {
                            include = false;
                            break;
                        }
                        else
                        {
                            itemObject[j] = dr[j];
                        }
                    }
                    // Rows.Add(object[]) maps values by position, so dv1's table needs compatible
                    // columns; a failure for one row is swallowed by the empty catch and the loop
                    // goes on.
                    if (include)
                        dv1.Table.Rows.Add(itemObject);
                }
                catch
                {
                }
            }
        }

        public static void RemoveNullData(ref DataView dv2)
        {
            // Loops from the last row down so that removing row i does not shift rows not yet
            // visited; a forward loop would skip the row after each removal.
            for (int i = dv2.Table.Rows.Count - 1; i >= 0; i--)
            {
                try
                {
                    DataRow dr = dv2.Table.Rows[i];
                    // Only the first column is tested: rows whose first value is DBNull are
                    // removed, and nulls in other columns stay.
                    if (dr.ItemArray.Length > 0 && dr[0] is DBNull)
                        dv2.Table.Rows.Remove(dr);
                }
                catch
                {
                }
            }
        }

        public static void GetCurrentMonthSMSReport(ref int recdSms, ref int sentSms)
        {
            // Like UpdateSMSInfo, this relies on the shared connection having been opened earlier.
            string sqlQuery;
            object result;
            OleDbCommand oleDbCommand = null;

            try
            {
                // Action 1 is summed into recdSms, matched against the month and year of the
                // database's own Now().
                sqlQuery = " select sum([count]) as totRecd from tblSMSdata where action=1 and Month([dtYearMonth])=Month(Now()) and Year([dtYearMonth])=Year(Now()) ";
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                oleDbCommand.CommandType = CommandType.Text;
                result = oleDbCommand.ExecuteScalar();

                // SUM over no rows is DBNull, and then the ref argument keeps the caller's value,
                // so callers should initialise both counters, for example to 0.
                if (result != DBNull.Value)
                    recdSms = Convert.ToInt32(result);

                sqlQuery = " select sum([count]) as totSent from tblSMSdata where action=2 and Month([dtYearMonth])=Month(Now()) and Year([dtYearMonth])=Year(Now()) ";
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                oleDbCommand.CommandType = CommandType.Text;
                result = oleDbCommand.ExecuteScalar();

                if (result != DBNull.Value)
                    sentSms = Convert.ToInt32(result);

            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
            }
        }

        /// <summary>
        /// Keeps only the numeric entries of a comma separated list of network types.
        /// </summary>
        private static string SanitizeNetworkTypes(string networktype)
        {
            StringBuilder list = new StringBuilder();
            // Each entry is trimmed and kept only if it parses as an int, so " 1, x,07" becomes
            // "1,7"; only digits and commas reach the IN lists built by GetData and
            // GetServiceProviderData.
            foreach (string item in networktype.Split(','))
            {
                int value;
                if (int.TryParse(item.Trim(), out value))
                {
                    if (list.Length > 0)
                        list.Append(",");
                    list.Append(value);
                }
            }
            return list.ToString();
        }

        /// <summary>
        /// Returns data from the tblSessionLogs after applying the filter criterias (by date and network).
        /// </summary>
        /// <param name="dt1">The begin date from which to fetch the session logs.</param>
        /// <param name="dt2">The end date until which to fetch the session logs.</param>
        /// <param name="networktype">A comma separated list of the network types for which to fetch the logs.</param>
        /// <returns>A DataView containing the network data</returns>
        public static DataView GetData(DateTime dt1, DateTime dt2, string networktype)
        {
            string sqlQuery;
            DataView dataView = null;
            try
            {
                // A fresh adapter replaces the shared one on each call; GetPreviousMonthData later
                // reuses whichever adapter is stored at that point.
                oleDbDataAdapter = new OleDbDataAdapter();

                // Jet date literals take the form #M/D/YYYY# with the month first; only the date
                // part of dt1 is used, so the range starts at midnight of that day.
                string dt1Str = dt1.Month.ToString() + "/" + dt1.Day.ToString() + "/" + dt1.Year.ToString();
                dt1Str = "#" + dt1Str + "#";

                // The end date is moved to midnight of the following day so the whole end day is
                // included: an end day D at 14:00 becomes midnight of D+1, and dtEndOn <= that
                // keeps every session ending on D.
                dt2 = dt2.Date.AddDays(1);

                string dt2Str = dt2.Month.ToString() + "/" + dt2.Day.ToString() + "/" + dt2.Year.ToString();
                dt2Str = "#" + dt2Str + "#";

                // With no filter the query groups by intNetworkType and returns one row per
                // network type.
                if (networktype == null || networktype == "")
                {
                    sqlQuery = " select intNetworkType as network,sum(lngVolumeSent) as totsent,sum(lngVolumeRecd) as totrecd,sum((lngVolumeSent+lngVolumeRecd)) as tottraffic, sum(lngTotalDuration) as totalduration,  max(strVolUnit) as volunit  "
                        + "from tblSessionLogs WHERE (((tblSessionLogs.dtBeganOn)>= " + dt1Str + " And (tblSessionLogs.dtEndOn)<= " + dt2Str + " )) group by intNetworkType";
                }
                else
                {
                    // With a filter there is no GROUP BY, so this returns a single row summed over
                    // all listed types, and First reports one of their type values as network.
                    sqlQuery = "SELECT First(tblSessionLogs.intNetworkType) AS network, Sum(tblSessionLogs.lngVolumeSent) AS totsent, Sum(tblSessionLogs.lngVolumeRecd) AS totrecd, Sum(tblSessionLogs.lngVolumeSent+tblSessionLogs.lngVolumeRecd) AS tottraffic, Sum(tblSessionLogs.lngTotalDuration) AS totalduration, Max(tblSessionLogs.strVolUnit) AS volunit FROM tblSessionLogs WHERE (((tblSessionLogs.dtBeganOn)>="
                         + dt1Str + ") AND ((tblSessionLogs.dtEndOn)<=" + dt2Str + ") AND ((tblSessionLogs.intNetworkType) In (" + SanitizeNetworkTypes(networktype) + ")))";
                }

                oleDbDataAdapter.SelectCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                DataTable dataTable = new DataTable("CurrNetworkData");
                // Fill opens the connection itself if it is closed and then closes it again, but
                // leaves an open connection open.
                oleDbDataAdapter.Fill(dataTable);
                dataView = dataTable.DefaultView;
                // The view is made read-only because it is only used for display.
                dataView.AllowDelete = false;
                dataView.AllowEdit = dataView.AllowNew = false;
            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");

            }
            return dataView;
        }

        /// <summary>
        /// Returns data from the tblSessionLogs after applying the filter criterias (by date and network).
        /// </summary>
        /// <param name="dt1">The begin date from which to fetch the session logs.</param>
        /// <param name="dt2">The end date until which to fetch the session logs.</param>
        /// <param name="networktype">A comma separated list of the network types for which to fetch the logs.</param>
        /// <returns>A DataView containing the network data</returns>
        public static DataView GetServiceProviderData(DateTime dt1, DateTime dt2, string networktype)
        {
            string sqlQuery;
            DataView dataView = null;
            try
            {
                DataTable dataTable;
                // Columns are created with short names and then renamed to the display captions
                // used as query aliases. They are string columns by default, so counts are stored
                // as text.
                DataTable tempTable = new DataTable("tempTable");
                tempTable.Columns.Add("connectionType");
                tempTable.Columns["connectionType"].ColumnName = "Connection Type";

                tempTable.Columns.Add("serviceProvider");
                tempTable.Columns["serviceProvider"].ColumnName = "Service Provider";

                tempTable.Columns.Add("noOfConnections");
                tempTable.Columns["noOfConnections"].ColumnName = "Number of Connections";

                oleDbDataAdapter = new OleDbDataAdapter();

                string dt1Str = dt1.Month.ToString() + "/" + dt1.Day.ToString() + "/" + dt1.Year.ToString();
                dt1Str = "#" + dt1Str + "#";

                dt2 = dt2.Date.AddDays(1);
                string dt2Str = dt2.Month.ToString() + "/" + dt2.Day.ToString() + "/" + dt2.Year.ToString();
                dt2Str = "#" + dt2Str + "#";

                if (networktype == null || networktype == "")
                {
                    // Both branches return one row per network type and service provider pair with
                    // its session count; the filter only narrows which types are counted.
                    sqlQuery = "SELECT tblSessionLogs.intNetworkType AS [Connection Type], tblSessionLogs.strServiceProvider AS [Service Provider], Count(*) AS [Number of Connections]"
                        + "FROM tblSessionLogs WHERE (((tblSessionLogs.dtBeganOn)>= " + dt1Str + " AND (tblSessionLogs.dtEndOn)<=" + dt2Str + "))"
                        + "GROUP BY tblSessionLogs.intNetworkType, tblSessionLogs.strServiceProvider";
                }
                else
                {
                    sqlQuery = "SELECT tblSessionLogs.intNetworkType AS [Connection Type], tblSessionLogs.strServiceProvider AS [Service Provider], Count(*) AS [Number of Connections]"
                        + "FROM  tblSessionLogs WHERE (((tblSessionLogs.dtBeganOn)>=" + dt1Str + ") AND ((tblSessionLogs.dtEndOn)<=" + dt2Str
                        + ") AND ((tblSessionLogs.intNetworkType) In (" + SanitizeNetworkTypes(networktype) + ")))"
                        + " GROUP BY tblSessionLogs.intNetworkType, tblSessionLogs.strServiceProvider";

                }

                oleDbDataAdapter.SelectCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                dataTable = new DataTable("CurrNetworkData");
                oleDbDataAdapter.Fill(dataTable);

                // Copies the result into tempTable by position, turning type numbers into enum
                // names and cellular types into CELLULAR, so the SELECT column order must stay
                // type, provider, count.
                UpdateConnectionType(ref tempTable, dataTable);

                dataView = tempTable.DefaultView;
                dataView.AllowDelete = false;
                dataView.AllowEdit = dataView.AllowNew = false;
            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "ZM");

            }
            return dataView;
        }


        public static void GetPreviousMonthSMSReport(ref int recdSms, ref int sentSms)
        {
            string sqlQuery;
            object result;
            OleDbCommand oleDbCommand = null;

            try
            {
                // In January the previous month is December of the previous year; otherwise it is
                // the current month minus one in the same year, so month 7 queries month 6.
                if (DateTime.Now.Month == 1)
                    sqlQuery = " select sum([count]) as totRecd from tblSMSdata where action=1 and Month([dtYearMonth])=12 and Year([dtYearMonth])=Year(Now())-1 ";
                else
                    sqlQuery = " select sum([count]) as totRecd from tblSMSdata where action=1 and Month([dtYearMonth])=Month(Now())-1 and Year([dtYearMonth])=Year(Now()) ";
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                oleDbCommand.CommandType = CommandType.Text;
                result = oleDbCommand.ExecuteScalar();

                if (result != DBNull.Value)
                    recdSms = Convert.ToInt32(result);

                // The alias in this query is irrelevant because ExecuteScalar reads only the first
                // column; the action 2 sum goes into sentSms.
                if (DateTime.Now.Month == 1)
                    sqlQuery = " select sum([count]) as totRecd from tblSMSdata where action=2 and Month([dtYearMonth])=12 and Year([dtYearMonth])=Year(Now())-1 ";
                else
                    sqlQuery = " select sum([count]) as totRecd from tblSMSdata where action=2 and Month([dtYearMonth])=Month(Now())-1 and Year([dtYearMonth])=Year(Now()) ";
                oleDbCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                oleDbCommand.CommandType = CommandType.Text;
                result = oleDbCommand.ExecuteScalar();

                if (result != DBNull.Value)
                    sentSms = Convert.ToInt32(result);
            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
            }
        }

        /// <summary>
        /// Groups the previous month's sessions by network type, judging the month by dtEndOn
        /// alone, so a session that crosses a month boundary counts in the month it ended.
        /// </summary>
        public static DataView GetPreviousMonthData()
        {
            string sqlQuery;
            DataView dataView = null;
            try
            {
                if (DateTime.Now.Month == 1)
                    sqlQuery = " select intNetworkType as network,sum(lngVolumeSent) as totsent,sum(lngVolumeRecd) as totrecd,sum(lngVolumeSent+lngVolumeRecd) as tottraffic , sum(lngTotalDuration) as totalduration,  max(strVolUnit) as volunit  "
                        + "from tblSessionLogs where Month([dtEndOn])=12 and Year([dtEndOn])=Year(Now())-1 group by intNetworkType ";
                else
                    sqlQuery = " select intNetworkType as network,sum(lngVolumeSent) as totsent,sum(lngVolumeRecd) as totrecd,sum(lngVolumeSent+lngVolumeRecd) as tottraffic , sum(lngTotalDuration) as totalduration,  max(strVolUnit) as volunit  "
                        + "from tblSessionLogs where Month([dtEndOn])=Month(Now())-1 and Year([dtEndOn])=Year(Now()) group by intNetworkType ";

                // Reuses the shared adapter as last set by the constructor, GetData or
                // GetServiceProviderData, replacing only its SelectCommand.
                oleDbDataAdapter.SelectCommand = new OleDbCommand(sqlQuery, oleDbConnection);
                DataTable dataTable = new DataTable("CurrNetworkData");
                oleDbDataAdapter.Fill(dataTable);
                dataView = dataTable.DefaultView;
                dataView.AllowDelete = false;
                dataView.AllowEdit = dataView.AllowNew = false;
            }
            catch (Exception exp)
            {
                GUIFuncLib.ActiveBugsHandler.Log(exp, "CyreZo");
            }
            return dataView;
        }
    }
}

// Stand-in for the Jet OLE DB provider ("Microsoft.Jet.OLEDB.4.0") behind System.Data.OleDb,
// which Mono does not implement. Compiled into the plug-in only where the OS is not Windows;
// it hands the work to SQLite (Mono.Data.Sqlite) and gives Jet's answers to the plug-in's SQL:
// #m/d/yyyy# literals and DateTime.ToString() text become ISO date-time text, DateTime
// parameters too, and Month(), Year(), Now() and First() are SQLite functions. The database
// file that Data Source names is created from the schema beside it (same name, .sql) when missing.
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal enum OleDbType
    {
        Date,
        Integer
    }

    internal class OleDbConnection
    {
        internal const string IsoDateTime = "yyyy-MM-dd HH:mm:ss";
        private static readonly Regex literals = new Regex(@"'(?:[^']|'')*'|#(\d{1,2})/(\d{1,2})/(\d{4})#");
        internal SqliteConnection Sqlite;

        public string ConnectionString;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(MonthFunction));
            SqliteFunction.RegisterFunction(typeof(YearFunction));
            SqliteFunction.RegisterFunction(typeof(NowFunction));
            SqliteFunction.RegisterFunction(typeof(FirstFunction));
        }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            string file = (string)builder["Data Source"];
            bool create = !File.Exists(file);
            // Calling Open again replaces the connection with a new one, whereas the real
            // OleDbConnection throws InvalidOperationException when it is already open.
            Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3");
            Sqlite.Open();
            if (create)
                new OleDbCommand(File.ReadAllText(Path.ChangeExtension(file, ".sql")).Replace("COUNTER", "INTEGER"), this).ExecuteNonQuery();
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            // Before Open, Sqlite is null, so this throws NullReferenceException where the real
            // class throws InvalidOperationException.
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }

        /// <summary>
        /// Turns Jet's date literals, and date-time text in the current culture, into ISO text.
        /// </summary>
        internal static string ToSqlite(string jetSql)
        {
            return literals.Replace(jetSql, delegate(Match literal)
            {
                DateTime value;
                if (literal.Value.StartsWith("#"))
                    return "'" + new DateTime(int.Parse(literal.Groups[3].Value), int.Parse(literal.Groups[1].Value), int.Parse(literal.Groups[2].Value)).ToString(IsoDateTime) + "'";
                if (DateTime.TryParseExact(literal.Value.Trim('\''), CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns('G'), CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
                    return "'" + value.ToString(IsoDateTime) + "'";
                return literal.Value;
            });
        }

        private static DateTime? ToDate(object value)
        {
            if (value == null || value is DBNull)
                return null;
            return DateTime.ParseExact(value.ToString(), IsoDateTime, CultureInfo.InvariantCulture);
        }

        [SqliteFunction(Name = "Month", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class MonthFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime? date = ToDate(args[0]);
                return date.HasValue ? (object)date.Value.Month : null;
            }
        }

        [SqliteFunction(Name = "Year", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class YearFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime? date = ToDate(args[0]);
                return date.HasValue ? (object)date.Value.Year : null;
            }
        }

        [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class NowFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString(IsoDateTime);
            }
        }

        [SqliteFunction(Name = "First", Arguments = 1, FuncType = FunctionType.Aggregate)]
        private class FirstFunction : SqliteFunction
        {
            public override void Step(object[] args, int stepNumber, ref object contextData)
            {
                if (stepNumber == 1)
                    contextData = args[0];
            }

            public override object Final(object contextData)
            {
                return contextData;
            }
        }
    }

    internal class OleDbTransaction
    {
        internal readonly SqliteTransaction Sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Sqlite = transaction;
        }

        public void Commit()
        {
            Sqlite.Commit();
        }

        public void Rollback()
        {
            Sqlite.Rollback();
        }
    }

    internal class OleDbParameter
    {
        public object Value;
    }

    internal class OleDbParameterCollection : Collections.Generic.List<OleDbParameter>
    {
        /// <summary>
        /// The name and type are dropped. Values bind by position and pass unconverted, apart from
        /// DateTime, which ToSqlite turns into ISO text. The real collection keeps both, and the
        /// provider converts each value to the given OleDbType.
        /// </summary>
        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter parameter = new OleDbParameter();
            Add(parameter);
            return parameter;
        }
    }

    internal class OleDbCommand
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;
        private readonly OleDbTransaction transaction;

        /// <summary>
        /// CommandType is never read and the text always runs as SQL, while the real OleDbCommand
        /// treats StoredProcedure and TableDirect differently.
        /// </summary>
        public CommandType CommandType = CommandType.Text;
        public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection) : this(commandText, connection, null)
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
        {
            this.commandText = commandText;
            this.connection = connection;
            this.transaction = transaction;
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(OleDbConnection.ToSqlite(commandText), connection.Sqlite);
            if (transaction != null)
                command.Transaction = transaction.Sqlite;
            foreach (OleDbParameter parameter in Parameters)
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value is DateTime ? ((DateTime)parameter.Value).ToString(OleDbConnection.IsoDateTime) : parameter.Value });
            return command;
        }

        public int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return ToSqlite().ExecuteScalar();
        }
    }

    internal class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;

        public int Fill(DataTable dataTable)
        {
            return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataTable);
        }
    }
}

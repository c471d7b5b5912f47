// Stand-in for the framework's System.Data.OracleClient, which needs an Oracle client and server
// that this machine cannot have. It keeps only the members that DIS_SCAN's DataAccess calls and
// hands each statement, mapped from Oracle's dialect by OracleDialect, to PostgreSQL through Npgsql.
// Each call runs on a pooled connection of its own, so a connection the caller never closes holds
// no server session.
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OracleClient
{
    public enum OracleType { Blob, Int32 }

    public sealed class OracleConnection
    {
        private readonly string npgsqlConnectionString;

        public OracleConnection(string connectionString)
        {
            // Oracle's keys: User ID, Password and Data Source as easy-connect host:port/database.
            DbConnectionStringBuilder oracle = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object source, user, password;
            oracle.TryGetValue("Data Source", out source);
            oracle.TryGetValue("User ID", out user);
            oracle.TryGetValue("Password", out password);
            string[] hostAndDatabase = Convert.ToString(source).Split('/');
            string[] hostAndPort = hostAndDatabase[0].Split(':');
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();
            builder.Host = hostAndPort[0];
            if (hostAndPort.Length > 1) builder.Port = Convert.ToInt32(hostAndPort[1]);
            if (hostAndDatabase.Length > 1) builder.Database = hostAndDatabase[1];
            builder.Username = Convert.ToString(user);
            builder.Password = Convert.ToString(password);
            npgsqlConnectionString = builder.ConnectionString;
        }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            // Unlike Oracle's Open, this keeps no session: a server connection is opened only to
            // test the settings and is closed at once, and State is just a flag that Run checks.
            using (NpgsqlConnection server = Connect()) { }
            State = ConnectionState.Open;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        internal NpgsqlConnection Connect()
        {
            NpgsqlConnection server = new NpgsqlConnection(npgsqlConnectionString);
            server.Open();
            return server;
        }
    }

    public sealed class OracleParameter
    {
        public OracleType OracleType { get; set; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection
    {
        internal readonly List<OracleParameter> Items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }

        public OracleParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OracleParameter { ParameterName = parameterName, Value = value });
        }
    }

    public sealed class OracleCommand
    {
        private readonly string commandText;

        public OracleCommand(string commandText) : this(commandText, null) { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            this.commandText = commandText;
            Connection = connection;
            Parameters = new OracleParameterCollection();
        }

        public OracleConnection Connection { get; set; }
        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return Run(command => command.ExecuteScalar());
        }

        public OracleDataReader ExecuteReader()
        {
            return new OracleDataReader(Run(command => OracleDataAdapter.Load(command)));
        }

        /// <summary>The rows are read in full at once, so CloseConnection closes the connection now.</summary>
        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            OracleDataReader reader = ExecuteReader();
            if (behavior == CommandBehavior.CloseConnection) Connection.Close();
            return reader;
        }

        internal T Run<T>(Func<NpgsqlCommand, T> work)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection must be open for this operation");
            // Every statement gets its own server connection. On Oracle, all commands on one
            // OracleConnection share a session; here nothing, such as an open transaction or a
            // session setting, carries over from one statement to the next.
            using (NpgsqlConnection server = Connection.Connect())
            using (NpgsqlCommand command = new NpgsqlCommand(OracleDialect.Translate(commandText), server))
            {
                foreach (OracleParameter parameter in Parameters.Items)
                    command.Parameters.Add(ToNpgsql(parameter));
                return work(command);
            }
        }

        private static NpgsqlParameter ToNpgsql(OracleParameter parameter)
        {
            // As on Oracle, an empty string is NULL.
            object value = parameter.Value == null || "".Equals(parameter.Value) ? DBNull.Value : parameter.Value;
            NpgsqlParameter result = new NpgsqlParameter(parameter.ParameterName, value);
            if (parameter.OracleType == OracleType.Blob && value is byte[])
                result.NpgsqlDbType = NpgsqlDbType.Bytea;
            else if (parameter.OracleType == OracleType.Int32 && value != DBNull.Value)
            {
                result.NpgsqlDbType = NpgsqlDbType.Integer;
                result.Value = Convert.ToInt32(value);
            }
            return result;
        }
    }

    /// <summary>The rows are read in full when the command runs, so the reader holds no connection.</summary>
    public sealed class OracleDataReader
    {
        private readonly DataTable table;

        internal OracleDataReader(DataTable table)
        {
            this.table = table;
        }

        public bool HasRows
        {
            get { return table.Rows.Count > 0; }
        }
    }

    public sealed class OracleDataAdapter
    {
        private readonly OracleCommand command;

        public OracleDataAdapter(string selectCommandText, OracleConnection connection)
        {
            command = new OracleCommand(selectCommandText, connection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = command.Run(Load);
            table.TableName = srcTable;
            // DbDataAdapter.Fill adds rows to a table of that name already in the DataSet, but
            // this replaces the table, so its earlier rows and any columns the caller added are
            // lost.
            if (dataSet.Tables.Contains(srcTable)) dataSet.Tables.Remove(srcTable);
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        /// <summary>Column names come back upper-case, as Oracle gives unquoted names.</summary>
        internal static DataTable Load(NpgsqlCommand command)
        {
            DataTable table = new DataTable();
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
                adapter.Fill(table);
            foreach (DataColumn column in table.Columns)
                column.ColumnName = column.ColumnName.ToUpperInvariant();
            return table;
        }
    }
}

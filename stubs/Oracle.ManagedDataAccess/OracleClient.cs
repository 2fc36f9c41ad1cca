// Stand-in for Oracle's .NET client (Oracle.ManagedDataAccess.Client), which is not served here,
// with only what Service1 calls. It hands on to PostgreSQL through Npgsql: the connection string
// goes to Npgsql as it is, and a stored procedure runs as CALL name(...) with the values bound by
// position in the order they were added, as Oracle's client binds by default; names are not sent.
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Varchar2
    }

    public class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection Connection;

        public OracleConnection(string connectionString)
        {
            Connection = new NpgsqlConnection(connectionString);
        }

        public void Open() => Connection.Open();

        public void Close() => Connection.Close();

        public void Dispose() => Connection.Dispose();
    }

    public class OracleParameter
    {
        public object Value { get; set; }
    }

    public class OracleParameterCollection
    {
        internal readonly List<OracleParameter> Items = new List<OracleParameter>();

        public OracleParameter Add(string name, OracleDbType type)
        {
            var parameter = new OracleParameter();
            Items.Add(parameter);
            return parameter;
        }
    }

    public class OracleCommand : IDisposable
    {
        private readonly string commandText;
        private readonly OracleConnection connection;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            var names = new List<string>();
            using (var command = new NpgsqlCommand { Connection = connection.Connection })
            {
                foreach (OracleParameter parameter in Parameters.Items)
                {
                    string name = "p" + names.Count;
                    names.Add("@" + name);
                    command.Parameters.AddWithValue(name, NpgsqlDbType.Varchar, parameter.Value ?? DBNull.Value);
                }
                command.CommandText = CommandType == CommandType.StoredProcedure
                    ? "CALL " + commandText + "(" + string.Join(", ", names) + ")"
                    : commandText;
                return command.ExecuteNonQuery();
            }
        }

        // Holds nothing to release: the Npgsql command lives only inside ExecuteNonQuery.
        public void Dispose()
        {
        }
    }
}

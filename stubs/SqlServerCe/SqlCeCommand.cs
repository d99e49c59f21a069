// Stand-in for SQL Server Compact's SqlCeCommand, which needs Windows' native engine:
// runs the SQL through Mono.Data.Sqlite and reads each result fully into memory, so an
// undisposed reader never holds the database while the next command runs.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        private readonly string commandText;
        private readonly SqlCeConnection connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
            Parameters = new SqlCeParameterCollection();
        }

        public SqlCeParameterCollection Parameters { get; }

        public SqlCeDataReader ExecuteReader()
        {
            try
            {
                using (SqliteCommand command = Build())
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    return new SqlCeDataReader(rows);
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand command = Build())
                {
                    return command.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public void Dispose()
        {
        }

        // Parameters the SQL text does not name are ignored by Mono.Data.Sqlite, as by SQL CE.
        private SqliteCommand Build()
        {
            var command = new SqliteCommand(commandText, connection.Inner);
            foreach (SqlCeParameter parameter in Parameters.Items)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            }
            return command;
        }
    }
}

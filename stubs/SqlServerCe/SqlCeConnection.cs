// Stand-in for SQL Server Compact's SqlCeConnection, which needs Windows' native engine:
// opens the .sdf file as an SQLite database through Mono.Data.Sqlite.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string dataSource;
        private SqliteConnection inner;

        public SqlCeConnection(string connectionString)
        {
            dataSource = ReadDataSource(connectionString);
        }

        internal SqliteConnection Inner
        {
            get
            {
                if (inner == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return inner;
            }
        }

        public void Open()
        {
            if (inner != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (string.IsNullOrEmpty(dataSource) || !File.Exists(dataSource))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + dataSource + " ]", 25046);
            }
            // ISO8601 binds DateTime as sortable text "yyyy-MM-dd HH:mm:ss[.fffffff]" and reads
            // columns declared DATETIME back as DateTime. No Password is passed: SQLite has no encryption.
            var builder = new SqliteConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.FailIfMissing = true;
            builder.DateTimeFormat = SQLiteDateFormats.ISO8601;
            var connection = new SqliteConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw SqlCeException.From(e);
            }
            inner = connection;
        }

        public void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        // Takes the value of "Data Source" out of "Data Source=x;Password=y;...".
        private static string ReadDataSource(string connectionString)
        {
            if (connectionString == null)
            {
                return null;
            }
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string key = part.Substring(0, eq).Trim().Replace(" ", "");
                if (key.Equals("DataSource", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(eq + 1).Trim().Trim('"', '\'');
                }
            }
            return null;
        }
    }
}

// Stand-in for SQL Server Compact's SqlCeException, which needs Windows' native engine:
// carries an SQLite error as SQL CE would report it (25016 for a duplicate key).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        // SQL CE's native error number for "A duplicate value cannot be inserted into a unique index".
        internal const int DuplicateKey = 25016;

        public SqlCeException(string message, int nativeError)
            : base(message)
        {
            NativeError = nativeError;
        }

        public SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            NativeError = nativeError;
        }

        public int NativeError { get; }

        internal static SqlCeException From(SqliteException e)
        {
            int code = (int)e.ErrorCode;
            string message = e.Message ?? "";
            if (e.ErrorCode == SQLiteErrorCode.Constraint
                && (message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0
                    || message.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) >= 0
                    || message.IndexOf("not unique", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                code = DuplicateKey;
            }
            return new SqlCeException(message, code, e);
        }
    }
}

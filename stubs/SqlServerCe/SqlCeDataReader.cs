// Stand-in for SQL Server Compact's SqlCeDataReader, which needs Windows' native engine:
// walks rows that SqlCeCommand already read from Mono.Data.Sqlite.
using System;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly List<object[]> rows;
        private int position = -1;

        internal SqlCeDataReader(List<object[]> rows)
        {
            this.rows = rows;
        }

        public object this[int ordinal]
        {
            get
            {
                if (position < 0 || position >= rows.Count)
                {
                    throw new InvalidOperationException("No data exists for the row/column.");
                }
                return rows[position][ordinal];
            }
        }

        public bool Read()
        {
            if (position < rows.Count)
            {
                position++;
            }
            return position < rows.Count;
        }

        public void Dispose()
        {
        }
    }
}

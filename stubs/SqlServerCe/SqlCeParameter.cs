// Stand-in for SQL Server Compact's parameter types, which need Windows' native engine:
// keeps name/value pairs until the command hands them to Mono.Data.Sqlite.
using System;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter
    {
        internal SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        internal IEnumerable<SqlCeParameter> Items
        {
            get { return items; }
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlCeParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }
    }
}

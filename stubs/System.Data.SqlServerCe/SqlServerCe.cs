// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which no registry serves for this
// machine. It holds only the members the data layer calls and hands the real work on to SQLite
// through Microsoft.Data.Sqlite, behaving as SQL Server Compact does where the data layer relies on
// it: `\` in the Data Source path, no new database for a missing file, the Password keyword
// accepted, and each column typed from its declared type.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private SqliteConnection _connection;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal SqliteConnection Inner
        {
            get
            {
                if (_connection == null)
                {
                    var given = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
                    // SQLite has no password; a missing file is an error rather than a new database.
                    var sqlite = new SqliteConnectionStringBuilder
                    {
                        DataSource = ((string)given["Data Source"]).Replace('\\', '/'),
                        Mode = SqliteOpenMode.ReadWrite
                    };
                    _connection = new SqliteConnection(sqlite.ToString());
                }
                return _connection;
            }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            if (_connection != null) _connection.Close();
        }

        public void Dispose()
        {
            if (_connection != null) _connection.Dispose();
        }
    }

    public sealed class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public byte Precision { get; set; }
        public int Size { get; set; }
        public byte Scale { get; set; }
        public string SourceColumn { get; set; }
        public ParameterDirection Direction { get; set; }
        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _items.Add(value);
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter { ParameterName = parameterName, Value = value });
        }

        public bool Contains(string parameterName)
        {
            return _items.Exists(p => p.ParameterName == parameterName);
        }

        public SqlCeParameter this[string parameterName]
        {
            get
            {
                var found = _items.Find(p => p.ParameterName == parameterName);
                if (found == null)
                    throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
                return found;
            }
        }

        internal IEnumerable<SqlCeParameter> Items
        {
            get { return _items; }
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeConnection Connection { get; set; }

        public SqlCeParameterCollection Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// SQL Server Compact names a result column `T.Col` Col and lets ORDER BY use that name even
        /// where Col is in more than one table; SQLite does so only for an alias, so each such
        /// column of the select list gets one.
        /// </summary>
        private static string NameSelectedColumns(string sql)
        {
            var select = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?(?<list>.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!select.Success) return sql;
            var list = select.Groups["list"];
            var columns = list.Value.Split(',').Select(c => Regex.Replace(c, @"^(\s*[\w\[\]]+\.(\[?(?<name>\w+)\]?))\s*$", "$1 AS ${name}"));
            return sql.Substring(0, list.Index) + string.Join(",", columns) + sql.Substring(list.Index + list.Length);
        }

        internal SqliteCommand Prepare()
        {
            var command = Connection.Inner.CreateCommand();
            command.CommandText = NameSelectedColumns(CommandText);
            foreach (var p in _parameters.Items)
                command.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (var command = Prepare())
                return command.ExecuteNonQuery();
        }

        public void Dispose() { }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand _selectCommand;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            _selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            var table = new DataTable("Table");
            dataSet.Tables.Add(table);
            return Fill(table);
        }

        /// <summary>
        /// Opens a closed connection for the query and closes it again, as a data adapter does.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            var connection = _selectCommand.Connection.Inner;
            bool wasClosed = connection.State != ConnectionState.Open;
            if (wasClosed) connection.Open();
            try
            {
                using (var command = _selectCommand.Prepare())
                using (var reader = command.ExecuteReader())
                {
                    var types = new Type[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        types[i] = ColumnType(reader.GetDataTypeName(i));
                        if (!dataTable.Columns.Contains(reader.GetName(i)))
                            dataTable.Columns.Add(reader.GetName(i), types[i]);
                    }
                    int rows = 0;
                    while (reader.Read())
                    {
                        var row = dataTable.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? DBNull.Value : Read(reader, i, types[i]);
                        dataTable.Rows.Add(row);
                        rows++;
                    }
                    return rows;
                }
            }
            finally
            {
                if (wasClosed) connection.Close();
            }
        }

        /// <summary>
        /// The declared type of the column, in SQL Server Compact's names; a column with none, such
        /// as MAX(ID), gets the name of its value's storage class, and an integer one is an Int32.
        /// </summary>
        private static Type ColumnType(string declaredType)
        {
            switch (declaredType.ToLowerInvariant())
            {
                case "smallint": return typeof(short);
                case "int": case "integer": return typeof(int);
                case "bigint": return typeof(long);
                case "bit": return typeof(bool);
                case "datetime": return typeof(DateTime);
                case "real": case "float": return typeof(double);
                case "nvarchar": case "ntext": case "nchar": case "text": return typeof(string);
                default: return typeof(object);
            }
        }

        private static object Read(SqliteDataReader reader, int i, Type type)
        {
            if (type == typeof(short)) return reader.GetInt16(i);
            if (type == typeof(int)) return reader.GetInt32(i);
            if (type == typeof(long)) return reader.GetInt64(i);
            if (type == typeof(bool)) return reader.GetBoolean(i);
            if (type == typeof(DateTime)) return reader.GetDateTime(i);
            if (type == typeof(double)) return reader.GetDouble(i);
            if (type == typeof(string)) return reader.GetString(i);
            return reader.GetValue(i);
        }

        public void Dispose() { }
    }
}

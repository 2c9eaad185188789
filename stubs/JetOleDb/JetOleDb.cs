// Stand-in for the Jet 4.0 OLE DB provider (System.Data.OleDb over Microsoft.Jet.OLEDB.4.0), which
// cannot be had off Windows. Only the System.Data.OleDb members that FendaLix.AccessDB calls, as
// thin wrappers that hand on to Mono.Data.Sqlite over the file the connection string's Data Source
// names (CFC.mdb is an SQLite file here). It is compiled as source into FendaLix.AccessDB, so the
// given code binds to these internal types unchanged. It takes the Jet dialect the given SQL uses:
// ? and @name markers bound by position, DBTimeStamp values given as text, Now(), DateAdd('d',n,d),
// Len(), String(n,c), IIf, [table.column], UPDATE t SET t.col=..., @@IDENTITY, integers as Int32 and a
// duplicate key as SQLState 3022.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Holds only five of OleDbType's members, numbered 0 to 4 here, unlike System.Data.OleDb,
	/// whose values are OLE DB type codes.
	/// </summary>
	internal enum OleDbType
	{
		Boolean,
		Char,
		DBTimeStamp,
		Integer,
		Variant
	}

	internal class OleDbConnection
	{
		private string dataSource;
		private SqliteConnection sqlite;
		private List<OleDbDataReader> readers = new List<OleDbDataReader>();

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetNow));
			SqliteFunction.RegisterFunction(typeof(JetDateAdd));
			SqliteFunction.RegisterFunction(typeof(JetLen));
			SqliteFunction.RegisterFunction(typeof(JetString));
		}

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object source;
			// Only Data Source is read and Provider is ignored, unlike OleDbConnection, which
			// loads the provider the string names.
			builder.TryGetValue("Data Source", out source);
			dataSource = (string) source;
		}

		public string DataSource
		{
			get { return dataSource; }
		}

		public ConnectionState State
		{
			get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public void Open()
		{
			if (sqlite != null)
				throw new InvalidOperationException("The connection is already open.");
			if (!IO.File.Exists(dataSource))
				throw new OleDbException("Could not find file '" + dataSource + "'.", "3024");
			sqlite = new SqliteConnection("Data Source=" + dataSource);
			sqlite.Open();
			using (SqliteCommand wait = new SqliteCommand("PRAGMA busy_timeout=30000", sqlite))
				wait.ExecuteNonQuery();
		}

		public void Close()
		{
			foreach (OleDbDataReader reader in readers.ToArray())
				reader.Close();
			if (sqlite != null)
				sqlite.Close();
			sqlite = null;
		}

		internal SqliteConnection Sqlite
		{
			get
			{
				if (sqlite == null)
					throw new InvalidOperationException("The connection is not open.");
				return sqlite;
			}
		}

		internal List<OleDbDataReader> Readers
		{
			get { return readers; }
		}
	}

	internal class OleDbParameter
	{
		private string name;
		private OleDbType type;
		private object value;

		public OleDbParameter(string name, OleDbType type)
		{
			this.name = name;
			this.type = type;
		}

		/// <summary>
		/// The size is dropped here, unlike OleDbParameter, which keeps it in Size.
		/// </summary>
		public OleDbParameter(string name, OleDbType type, int size) : this(name, type)
		{
		}

		public string ParameterName
		{
			get { return name; }
		}

		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		// The value as SQLite stores it: times as sortable text, booleans as 0 and 1.
		internal object SqliteValue()
		{
			if (value is DateTime)
				return Jet.TimeText((DateTime) value);
			if (value is bool)
				return (bool) value ? 1 : 0;
			if (type == OleDbType.DBTimeStamp && value is string)
				return Jet.TimeText(DateTime.Parse((string) value, CultureInfo.CurrentCulture));
			return value ?? DBNull.Value;
		}
	}

	internal class OleDbParameterCollection
	{
		private List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}

		public OleDbParameter this[int index]
		{
			get { return list[index]; }
		}

		public OleDbParameter this[string name]
		{
			// A name not in the collection gives null here, unlike OleDbParameterCollection, which
			// throws IndexOutOfRangeException.
			get { return list.Find(p => p.ParameterName == name); }
		}

		public int Count
		{
			get { return list.Count; }
		}
	}

	internal class OleDbCommand
	{
		private string commandText;
		private OleDbConnection connection;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandText = commandText;
			this.connection = connection;
		}

		public OleDbConnection Connection
		{
			get { return connection; }
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Only stored: Prepare always runs the text as SQL, so setting a stored-procedure type
		/// changes nothing here.
		/// </summary>
		public CommandType CommandType { get; set; }

		public UpdateRowSource UpdatedRowSource { get; set; }

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand command = Prepare();
			try
			{
				OleDbDataReader reader = new OleDbDataReader(command.ExecuteReader(), connection);
				connection.Readers.Add(reader);
				return reader;
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return Prepare().ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
		}

		public object ExecuteScalar()
		{
			try
			{
				object value = Prepare().ExecuteScalar();
				return value == null ? null : Jet.Value(value);
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
		}

		// Jet SQL to SQLite: markers become ? bound in the order the parameters were added.
		private SqliteCommand Prepare()
		{
			string sql = Regex.Replace(commandText, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"@\w+", "?");
			sql = Regex.Replace(sql, @"\[(\w+)\.(\w+)\]", "$1.$2");
			Match update = Regex.Match(sql, @"^\s*UPDATE\s+(\w+)\s", RegexOptions.IgnoreCase);
			if (update.Success)
				sql = Regex.Replace(sql, @"\b" + update.Groups[1].Value + @"\.", "");
			SqliteCommand command = new SqliteCommand(sql, connection.Sqlite);
			int markers = sql.Split('?').Length - 1;
			// Markers past the last parameter stay unbound and read as NULL in SQLite, where Jet
			// fails with no value given for a required parameter.
			for (int i = 0; i < markers && i < parameters.Count; i++)
				command.Parameters.Add(new SqliteParameter { Value = parameters[i].SqliteValue() });
			return command;
		}
	}

	internal class OleDbDataReader
	{
		private SqliteDataReader reader;
		private OleDbConnection connection;

		internal OleDbDataReader(SqliteDataReader reader, OleDbConnection connection)
		{
			this.reader = reader;
			this.connection = connection;
		}

		public int FieldCount
		{
			get { return reader.FieldCount; }
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
			connection.Readers.Remove(this);
		}

		public string GetName(int i)
		{
			return reader.GetName(i);
		}

		public object GetValue(int i)
		{
			return Jet.Value(reader.GetValue(i));
		}

		public bool IsDBNull(int i)
		{
			return reader.IsDBNull(i);
		}

		/// <summary>
		/// The typed getters convert with Convert, unlike OleDbDataReader's, which throw
		/// InvalidCastException for a column of another type.
		/// </summary>
		public string GetString(int i)
		{
			return Convert.ToString(GetValue(i), CultureInfo.InvariantCulture);
		}

		public int GetInt32(int i)
		{
			return Convert.ToInt32(GetValue(i));
		}

		public short GetInt16(int i)
		{
			return Convert.ToInt16(GetValue(i));
		}

		public double GetDouble(int i)
		{
			return Convert.ToDouble(GetValue(i));
		}

		public decimal GetDecimal(int i)
		{
			return Convert.ToDecimal(GetValue(i));
		}

		public bool GetBoolean(int i)
		{
			return Convert.ToBoolean(GetValue(i));
		}

		public DateTime GetDateTime(int i)
		{
			object value = GetValue(i);
			return value is DateTime ? (DateTime) value : DateTime.Parse((string) value, CultureInfo.InvariantCulture);
		}
	}

	internal class OleDbDataAdapter
	{
		private DataTableMappingCollection tableMappings = new DataTableMappingCollection();

		public OleDbCommand SelectCommand { get; set; }

		public DataTableMappingCollection TableMappings
		{
			get { return tableMappings; }
		}

		public int Fill(DataSet dataSet)
		{
			OleDbConnection connection = SelectCommand.Connection;
			bool opened = connection.State == ConnectionState.Closed;
			if (opened)
				connection.Open();
			List<object[]> rows = new List<object[]>();
			DataTable table = new DataTable(tableMappings.Contains("Table") ? tableMappings["Table"].DataSetTable : "Table");
			try
			{
				OleDbDataReader reader = SelectCommand.ExecuteReader();
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i));
				while (reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					for (int i = 0; i < row.Length; i++)
						row[i] = reader.GetValue(i);
					rows.Add(row);
				}
				reader.Close();
			}
			finally
			{
				if (opened)
					connection.Close();
			}
			// Each column takes the type of its first value.
			foreach (DataColumn column in table.Columns)
			{
				// A column null in every row keeps DataColumn's default type, string, unlike
				// OleDbDataAdapter, which takes types from the result's schema.
				object[] first = rows.Find(r => !(r[column.Ordinal] is DBNull));
				if (first != null)
					column.DataType = first[column.Ordinal].GetType();
			}
			foreach (object[] row in rows)
				table.Rows.Add(row);
			dataSet.Tables.Add(table);
			return rows.Count;
		}
	}

	internal class OleDbError
	{
		private string sqlState;

		internal OleDbError(string sqlState)
		{
			this.sqlState = sqlState;
		}

		public string SQLState
		{
			get { return sqlState; }
		}
	}

	internal class OleDbErrorCollection
	{
		private OleDbError error;

		internal OleDbErrorCollection(OleDbError error)
		{
			this.error = error;
		}

		public OleDbError this[int index]
		{
			get
			{
				if (index != 0)
					throw new ArgumentOutOfRangeException("index");
				return error;
			}
		}

		public int Count
		{
			get { return 1; }
		}
	}

	internal class OleDbException : Exception
	{
		private OleDbErrorCollection errors;

		internal OleDbException(string message, string sqlState) : base(message)
		{
			errors = new OleDbErrorCollection(new OleDbError(sqlState));
		}

		// A unique or primary key clash is Jet's error 3022.
		internal OleDbException(SqliteException e)
			: base(e.Message, e)
		{
			errors = new OleDbErrorCollection(new OleDbError(e.ErrorCode == SQLiteErrorCode.Constraint ? "3022" : "3000"));
		}

		public OleDbErrorCollection Errors
		{
			get { return errors; }
		}
	}

	// Conversions between Jet's values and SQLite's.
	internal static class Jet
	{
		internal static string TimeText(DateTime value)
		{
			return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		// Jet has no 64-bit integers.
		internal static object Value(object value)
		{
			if (value is long)
				return Convert.ToInt32((long) value);
			return value;
		}
	}

	[SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
	internal class JetNow : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return Jet.TimeText(DateTime.Now);
		}
	}

	// Only the day interval ('d') is used by the given SQL.
	[SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
	internal class JetDateAdd : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (Convert.ToString(args[0]) != "d")
				throw new NotSupportedException("DateAdd interval " + args[0]);
			DateTime date = DateTime.Parse(Convert.ToString(args[2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			return Jet.TimeText(date.AddDays(Convert.ToDouble(args[1])));
		}
	}

	[SqliteFunction(Name = "Len", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal class JetLen : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return args[0] is DBNull ? (object) DBNull.Value : Convert.ToString(args[0]).Length;
		}
	}

	[SqliteFunction(Name = "String", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class JetString : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			// A numeric character argument is read as text, so String(3, 65) gives "666" here,
			// where Jet takes 65 as a character code and gives "AAA".
			return new string(Convert.ToString(args[1])[0], Convert.ToInt32(args[0]));
		}
	}
}

namespace SelveDex.DataBase.Procedures
{
	using System;
	using System.Linq;
	using System.Data;
	using System.Data.SqlClient;
    using System.Data.SqlServerCe;
	using SelveDex.DataObjects;
	using SelveDex.DataObjects.Tables;

	using System.Data.Common;

	/// <summary>
	/// Provides managed access to the GetJuzs stored procedure.
	/// </summary>
	internal static class GetJuzs
	{
		/// <summary>
		/// Method to check if the connection string is for a server database
		/// </summary>
		/// <param name="connectionString">Connection String used for Database connectivity</param>
		/// <returns></returns>
		private static bool IsServerDataBase(string connectionString)
		{
			// Any string containing ".vdb3" (case-sensitive match) counts as not a server
			// database. A null string throws.
			if ((connectionString.Contains(".vdb3")))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Method to prepare SQL CE Command
		/// </summary>
		/// <returns></returns>
		private static SqlCeCommand PrepareSQLServerCommandWPF()
		{
			var cmd = new SqlCeCommand();
			cmd.CommandType = CommandType.Text;

			// The compact path sorts the rows by JuzID.
			cmd.CommandText = "SELECT * FROM Juz ORDER BY JuzID"; 
			return cmd;
		}

		/// <summary>
		/// Method to prepare Sql Server Command
		/// </summary>
		/// <returns></returns>
		private static SqlCommand PrepareSQLServerCommand()
		{
			var cmd = new SqlCommand();
			cmd.CommandType = CommandType.StoredProcedure;

			// The CommandType.Text on the next line replaces the StoredProcedure setting, so this
			// runs as a plain query. It has no ORDER BY, so row order is left to the server,
			// unlike the compact path.
			cmd.CommandText = "SELECT * FROM Juz"; 
			cmd.CommandType = CommandType.Text;

			#region Return Value parameter

			var returnValueParam = new SqlParameter
				{
					ParameterName = "@RETURN_VALUE",
					SqlDbType = SqlDbType.Int,
					Precision = 0,
					Size = 0,
					Scale = 0,
					SourceColumn = null,
					Direction = ParameterDirection.ReturnValue
				};

			cmd.Parameters.Add(returnValueParam);

			#endregion

			return cmd;
		}

		#region Database Access Methods

		/// <summary>
		/// Execute a SQLServerCommand (that returns no resultset) against the database specified in the connection string
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <returns>An integer code returned from the procedure</returns>
        public static int Execute(string connectionString)
        {
            var result = 0;
			var cmd = PrepareSQLServerCommand();

			using (var conn = new SqlConnection())
			{
				conn.ConnectionString = connectionString;
				conn.Open();
				cmd.Connection = conn;
				cmd.ExecuteNonQuery();
				// A text query fills no return value, so it counts as status 0.
				result = cmd.Parameters["@RETURN_VALUE"].Value as int? ?? 0;
				conn.Close();
			}

			return result;
		}

		/// <summary>
		/// Execute a SqlCommand (that returns a resultset) and return the results in a System.Data.DataTable.
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <returns>A System.Data.DataTable filled with the results of the stored procedure or query.</returns>
		public static DataTable ToDataTable(string connectionString)
		{
			var returnValue = new DataTable();

			// Only strings with ".sdf" after position 0 take the compact path, and the match is
			// case-sensitive. All other strings go to SQL Server.
			if (connectionString.IndexOf(".sdf") > 0)
			{
				var cmd = PrepareSQLServerCommandWPF();
				using (var dbConn = new SqlCeConnection(connectionString))
				{
					cmd.Connection = dbConn;
					using (var adapter = new SqlCeDataAdapter(cmd))
					{
						// Fill opens the compact connection itself and closes it again afterwards.
						adapter.Fill(returnValue);
						cmd.Dispose();
					}
				}
			}
			else
			{
				var cmd = PrepareSQLServerCommand();
				using (var dbConn = new SqlConnection(connectionString))
				{
					cmd.Connection = dbConn;
					using (var adapter = new SqlDataAdapter(cmd))
					{
						adapter.Fill(returnValue);
						cmd.Dispose();
					}
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Execute a SqlCommand (that returns a resultset) and return the results in a System.Data.DataSet.
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <returns>A System.Data.DataSet filled with the results of the stored procedure or query.</returns>
		public static DataSet ToDataSet(string connectionString)
		{
			// A compact database file is read by the compact query of ToDataTable; any other
			// connection string uses SqlConnection.
			var returnValue = new DataSet();
			if (connectionString.IndexOf(".sdf") > 0)
				return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));

			var cmd = PrepareSQLServerCommand();

			using (var dbConn = new SqlConnection(connectionString))
			{
				cmd.Connection = dbConn;
				using (var adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(returnValue);
					cmd.Dispose();
				}
			}
			
			return returnValue;
		}

		#endregion
	}
}

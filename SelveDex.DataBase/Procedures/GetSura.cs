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
	/// Provides managed access to the GetSura stored procedure.
	/// </summary>
	internal static class GetSura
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
		/// Method to prepare Sql Server Command
		/// </summary>
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <returns></returns>
		private static SqlCommand PrepareSQLServerCommand(Int64 suraID)
		{
			// This procedure has only a SQL Server path, with no compact-database query.
			var cmd = new SqlCommand();
			cmd.CommandType = CommandType.StoredProcedure;

			#region Wrapper-level code

			cmd.CommandText = "GetSura";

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

			// BigInt matches the Int64 argument, unlike the SmallInt IDs in the sibling
			// procedures. The .NET type and the declared SqlDbType have to change together.
			var suraIDParam = new SqlParameter
				{
					ParameterName = "@SuraID",
					SqlDbType = SqlDbType.BigInt,
					Precision = 0,
					Size = 0,
					Scale = 0,
					SourceColumn = null,
					Direction = ParameterDirection.Input,
					Value = suraID
				};

			cmd.Parameters.Add(suraIDParam);

			#endregion

			return cmd;
		}

		#region Database Access Methods

		/// <summary>
		/// Execute a SQLServerCommand (that returns no resultset) against the database specified in the connection string
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <returns>An integer code returned from the procedure</returns>
		public static int Execute(string connectionString, Int64 suraID)
		{
			var result = 0;
			var cmd = PrepareSQLServerCommand(suraID);

			using (var conn = new SqlConnection())
			{
				conn.ConnectionString = connectionString;
				conn.Open();
				cmd.Connection = conn;
				cmd.ExecuteNonQuery();
				// The return code is available only after execution, so it is read after
				// ExecuteNonQuery.
				result = (int)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
			}

			return result;
		}

		/// <summary>
		/// Execute a SqlCommand (that returns a resultset) and return the results in a System.Data.DataTable.
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataTable filled with the results of the stored procedure or query.</returns>
		public static DataTable ToDataTable(string connectionString, Int64 suraID)
		{
			var returnValue = new DataTable();

			var cmd = PrepareSQLServerCommand(suraID);

			using (var dbConn= new SqlConnection(connectionString))
			{
				cmd.Connection = dbConn;
				using (var adapter = new SqlDataAdapter(cmd))
				{
					// Fill opens and closes the connection itself, and the table holds only the
					// first result set.
					adapter.Fill(returnValue);
					cmd.Dispose();
				}
			}
			
			return returnValue;
		}

		/// <summary>
		/// Execute a SqlCommand (that returns a resultset) and return the results in a System.Data.DataSet.
		/// using the provided parameters.
		/// </summary>
		/// <param name="connectionString">A valid connection string for a SqlConnection</param>
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataSet filled with the results of the stored procedure or query.</returns>
		public static DataSet ToDataSet(string connectionString, Int64 suraID)
		{
			var returnValue = new DataSet();

			var cmd = PrepareSQLServerCommand(suraID);

			using (var dbConn = new SqlConnection(connectionString))
			{
				cmd.Connection = dbConn;
				using (var adapter = new SqlDataAdapter(cmd))
				{
					// Each result set becomes a separate table in the DataSet.
					adapter.Fill(returnValue);
					cmd.Dispose();
				}
			}
			
			return returnValue;
		}

		#endregion
	}
}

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
	/// Provides managed access to the GetSuraByLang stored procedure.
	/// </summary>
	internal static class GetSuraByLang
	{
		/// <summary>
		/// Method to check if the connection string is for a server database
		/// </summary>
		/// <param name="connectionString">Connection String used for Database connectivity</param>
		/// <returns></returns>
		private static bool IsServerDataBase(string connectionString)
		{
			// Any string containing ".vdb3" (case-sensitive match) counts as not a server
			// database, and every other string counts as a server database. A null string throws
			// before anything is compared.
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
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns></returns>
		private static SqlCommand PrepareSQLServerCommand(short suraID, short langID)
		{
			// This class has only a SQL Server path, so every method here needs a connection
			// string that SqlConnection accepts.
			var cmd = new SqlCommand();
			cmd.CommandType = CommandType.StoredProcedure;

			#region Wrapper-level code

			cmd.CommandText = "GetSuraByLang";

			#region Return Value parameter

			// The procedure's return code is declared as a parameter so that Execute can read it
			// back once the call has run.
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

			// Declaring the return code does not stop the result set from being returned to
			// ToDataTable or ToDataSet.
			cmd.Parameters.Add(returnValueParam);

			#endregion

			// SmallInt matches the Int16 argument. Zero size, precision and scale leave those to
			// the fixed-width type.
			var suraIDParam = new SqlParameter
				{
					ParameterName = "@SuraID",
					SqlDbType = SqlDbType.SmallInt,
					Precision = 0,
					Size = 0,
					Scale = 0,
					SourceColumn = null,
					Direction = ParameterDirection.Input,
					Value = suraID
				};

			cmd.Parameters.Add(suraIDParam);

			var langIDParam = new SqlParameter
				{
					ParameterName = "@LangID",
					SqlDbType = SqlDbType.SmallInt,
					Precision = 0,
					Size = 0,
					Scale = 0,
					SourceColumn = null,
					Direction = ParameterDirection.Input,
					Value = langID
				};

			cmd.Parameters.Add(langIDParam);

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
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns>An integer code returned from the procedure</returns>
		public static int Execute(string connectionString, Int16 suraID, Int16 langID)
		{
			var result = 0;
			var cmd = PrepareSQLServerCommand(suraID, langID);

			using (var conn = new SqlConnection())
			{
				conn.ConnectionString = connectionString;
				conn.Open();
				cmd.Connection = conn;
				cmd.ExecuteNonQuery();
				// The return value is filled in only after the command has executed, so it has to
				// be read after ExecuteNonQuery.
				result = (int) cmd.Parameters["@RETURN_VALUE"].Value;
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
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataTable filled with the results of the stored procedure or query.</returns>
		public static DataTable ToDataTable(string connectionString, Int16 suraID, Int16 langID)
		{
			var returnValue = new DataTable();

			var cmd = PrepareSQLServerCommand(suraID, langID);

			using (var dbConn= new SqlConnection(connectionString))
			{
				cmd.Connection = dbConn;
				using (var adapter = new SqlDataAdapter(cmd))
				{
					// Fill opens a closed connection itself and closes it again, so no explicit
					// Open is needed. The table receives only the first result set.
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
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataSet filled with the results of the stored procedure or query.</returns>
		public static DataSet ToDataSet(string connectionString, Int16 suraID, Int16 langID)
		{
			var returnValue = new DataSet();

			var cmd = PrepareSQLServerCommand(suraID, langID);

			using (var dbConn = new SqlConnection(connectionString))
			{
				cmd.Connection = dbConn;
				using (var adapter = new SqlDataAdapter(cmd))
				{
					// Each result set the procedure returns becomes its own table in the DataSet,
					// in the order they are returned.
					adapter.Fill(returnValue);
					cmd.Dispose();
				}
			}
			
			return returnValue;
		}

		#endregion
	}
}

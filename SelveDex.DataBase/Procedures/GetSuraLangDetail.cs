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
	/// Provides managed access to the GetSuraLangDetail stored procedure.
	/// </summary>
	internal static class GetSuraLangDetail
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
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns></returns>
		private static SqlCeCommand PrepareSQLServerCommandWPF(Int16 suraID, Int16 langID)
		{
			// This is the compact-database query used in place of the stored procedure. It returns
			// the chapter name with the language name, alignment and font for one language.
			var cmd = new SqlCeCommand();
			cmd.CommandType = CommandType.Text;
			// The OR also brings back the row with SuraID 0, and ORDER BY puts that row first. For
			// example, suraID 5 and langID 2 return the language-2 rows for SuraID 0 and then
			// SuraID 5. With suraID 0, only the SuraID 0 row comes back.
			cmd.CommandText = "SELECT SuraDetail.SuraName, LanguageName, LangAlign, FontName " +
							  "FROM SuraDetail INNER JOIN " +
							  "Language ON SuraDetail.LangID = Language.LanguageID " +
							  "WHERE (SuraDetail.LangID = @LangID) AND (SuraDetail.SuraID = 0 OR SuraDetail.SuraID = @SuraID) " +
							  "ORDER BY SuraDetail.SuraID";
			// The parameter types are inferred from the Int16 arguments.
			cmd.Parameters.AddWithValue("@LangID", langID);
			cmd.Parameters.AddWithValue("@SuraID", suraID);
			return cmd;
		}

		/// <summary>
		/// Method to prepare Sql Server Command
		/// </summary>
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns></returns>
		private static SqlCommand PrepareSQLServerCommand(Int16 suraID, Int16 langID)
		{
			var cmd = new SqlCommand();
			cmd.CommandType = CommandType.StoredProcedure;

			#region Wrapper-level code

			cmd.CommandText = "GetSuraLangDetail";

			#region Return Value parameter

			// The return code is declared so that Execute can read it back once the procedure has
			// run.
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
				// The return value is set only after execution, so it is read after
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
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataTable filled with the results of the stored procedure or query.</returns>
		public static DataTable ToDataTable(string connectionString, Int16 suraID, Int16 langID)
		{
			var returnValue = new DataTable();

			// Only strings with ".sdf" after position 0 take the compact path, and the match is
			// case-sensitive. Every other string, including one starting with ".sdf", goes to SQL
			// Server.
			if (connectionString.IndexOf(".sdf") > 0)
			{
				var cmd = PrepareSQLServerCommandWPF(suraID, langID);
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
				using (var dbConn = new SqlConnection(connectionString))
				{
					// Building the command inside or outside the using block makes no difference,
					// because Fill opens the connection.
					var cmd = PrepareSQLServerCommand(suraID, langID);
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
		/// <param name="suraID">Parameter for the Stored Procedure</param>
		/// <param name="langID">Parameter for the Stored Procedure</param>
		/// <returns>A System.Data.DataSet filled with the results of the stored procedure or query.</returns>
		public static DataSet ToDataSet(string connectionString, Int16 suraID, Int16 langID)
		{
			var returnValue = new DataSet();
			// A compact database file is read by the compact query of ToDataTable.
			if (connectionString.IndexOf(".sdf") > 0)
				return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, suraID, langID));

			// Any other connection string uses SqlConnection.
			var cmd = PrepareSQLServerCommand(suraID, langID);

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

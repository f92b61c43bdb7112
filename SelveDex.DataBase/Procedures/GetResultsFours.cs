/*
 * Runs a text search over verse resource values for one resource and picks the database engine
 * from the connection string. ToDataTable and ToDataSet send a connection string with ".sdf" past
 * its first character to SQL Server Compact with an inline SELECT. Any other connection string
 * goes to SQL Server's GetResultsFours stored procedure. Execute always uses the stored procedure
 * and returns its integer status rather than rows. Each public call builds a fresh command, so no
 * state is shared between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace SelveDex.DataBase.Procedures
{
internal static class GetResultsFours
{
	private static bool IsServerDataBase(string connectionString)
	{
		if (connectionString.Contains(".vdb3") == true)
		{
			return false;
		}
		else
			return true;	
	}
    
	private static SqlCeCommand PrepareSQLServerCommandWPF(String searchText, Int16 resoID)
	{
		SqlCeCommand command = new SqlCeCommand();
		command.CommandType = System.Data.CommandType.Text;
		// resoID is written into the SQL text as a number, so 12 gives "Resource.ResourceID = 12".
		// The search text goes in as a parameter.
		command.CommandText = "SELECT Sura.SuraID, SuraNameEng, RevealedAt, VerseNum, [Value], [Resource].ResourceID, [Resource].ResourceName, ResourceTypeID FROM VerseResources INNER JOIN Verse ON VerseResources.VerseID = Verse.VerseID INNER JOIN Sura ON Verse.SuraID = Sura.SuraID " +
              "INNER JOIN [Resource] ON VerseResources.ResourceID = [Resource].ResourceID WHERE [Resource].ApplyInProduction = 1 AND [Resource].[Enabled]= 1 AND [Value] LIKE @SearchText" + 
              " AND Resource.ResourceID = "  + resoID + " ORDER BY Sura.SuraID, VerseNum, ResourceID";
		// A null search text is sent as an empty string. No wildcards are added, so the caller's
		// text is the whole LIKE pattern, and an empty pattern matches only empty values.
		command.Parameters.AddWithValue("@SearchText", searchText ?? String.Empty);
		return command;
	}
    
	private static SqlCommand PrepareSQLServerCommand(String searchText, Int16 resoID)
	{
		SqlCommand command = new SqlCommand();
		command.CommandType = System.Data.CommandType.StoredProcedure;
		command.CommandText = "GetResultsFours";

		System.Data.SqlClient.SqlParameter parameter;
		parameter = new System.Data.SqlClient.SqlParameter();
		// Receives the procedure's integer status, which Execute reads once the call has run.
		parameter.ParameterName = "@RETURN_VALUE";
		parameter.SqlDbType = System.Data.SqlDbType.Int;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.ReturnValue;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@SearchText";
		parameter.SqlDbType = System.Data.SqlDbType.NVarChar;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("4000");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = searchText;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@ResoID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = resoID;
		command.Parameters.Add(parameter);
		return command;
	}
	
	
	public static int Execute(string connectionString, String searchText, Int16 resoID)
	{
		int ReturnValue = 0;
		SqlCommand command = PrepareSQLServerCommand(searchText,resoID);
		using (SqlConnection connection = new SqlConnection())
		{
			connection.ConnectionString = connectionString;
			connection.Open();
			command.Connection = connection;
			command.ExecuteNonQuery();
			ReturnValue = (Int32)command.Parameters["@RETURN_VALUE"].Value;
			connection.Close();
		}
		return ReturnValue;
	}

	/// <summary>
	/// Returns the matching rows as one table. Neither branch calls Open, because the data
	/// adapter's Fill opens a closed connection and closes it again afterwards.
	/// </summary>
	public static System.Data.DataTable ToDataTable(string connectionString, String searchText, Int16 resoID)
	{
		System.Data.DataTable resultTable = new System.Data.DataTable();
		
		// IndexOf returns -1 when the text is absent and 0 when it starts the string; neither
		// selects the compact path. For example, "Data Source=a.sdf" finds it at index 13, which
		// does select it.
		if (connectionString.IndexOf(".sdf") > 0)
		{
			SqlCeCommand command;
			command = PrepareSQLServerCommandWPF(searchText, resoID);

			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				command.Connection = connection;
				using (System.Data.SqlServerCe.SqlCeDataAdapter tempAdapter = new System.Data.SqlServerCe.SqlCeDataAdapter(command))
				{
					tempAdapter.Fill(resultTable);
					command.Dispose();
				}
				
			}
		
		}
		else
		{
			SqlCommand command;
			command = PrepareSQLServerCommand(searchText, resoID);

			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				command.Connection = connection;
				using (System.Data.SqlClient.SqlDataAdapter tempAdapter = new System.Data.SqlClient.SqlDataAdapter(command))
				{
					tempAdapter.Fill(resultTable);
					command.Dispose();
				}

			}
		
		}
		
		
		return resultTable;
	}	

	/// <summary>
	/// Returns every result set from the search procedure, or the compact query's rows.
	/// </summary>
	public static System.Data.DataSet ToDataSet(string connectionString, String searchText, Int16 resoID)
	{
		// This is created before the branch but returned only on the server path. The compact path
		// builds its result from ToDataTable instead.
		System.Data.DataSet resultSet = new System.Data.DataSet();
		// A compact database file is read by the compact query of ToDataTable.
		if (connectionString.IndexOf(".sdf") > 0)
			return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, searchText, resoID));

		SqlCommand command;
		command = PrepareSQLServerCommand(searchText, resoID);

		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			command.Connection = connection;
			using (System.Data.SqlClient.SqlDataAdapter tempAdapter = new System.Data.SqlClient.SqlDataAdapter(command))
			{
				// The adapter names the filled tables in order: Table, Table1 and so on.
				tempAdapter.Fill(resultSet);
				command.Dispose();
			}
		}
		
		return resultSet;
	}	

}
}

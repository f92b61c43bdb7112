/*
 * Lists the verses of one juz, read either from a SQL Server Compact file or from SQL Server's
 * GetVersesByJuz stored procedure. ToDataTable and ToDataSet choose the engine by finding ".sdf"
 * past the first character of the connection string. Execute always calls the stored procedure and
 * returns only its status. Each call builds its own command and connection, so calls share
 * nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace SelveDex.DataBase.Procedures
{
internal static class GetVersesByJuz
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
    
	private static SqlCeCommand PrepareSqlCeServerCommandWPF(Int16 juzID)
	{
		SqlCeCommand command = new SqlCeCommand();
		command.CommandType = System.Data.CommandType.Text;
		// Returns SuraID, VerseNum, QtrHizb and RukuNum for the juz in sura then verse order.
		// juzID is written into the text, so 30 gives "WHERE JuzID = 30".
		command.CommandText = "SELECT SuraID, VerseNum, QtrHizb, RukuNum FROM Verse WHERE JuzID = " + juzID + " ORDER BY SuraID,VerseNum";

		return command;
	}
	
	private static SqlCommand PrepareSQLServerCommand(Int16 juzID)
	{
		SqlCommand command = new SqlCommand();
		command.CommandType = System.Data.CommandType.StoredProcedure;
		command.CommandText = "GetVersesByJuz";

		System.Data.SqlClient.SqlParameter parameter;
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@RETURN_VALUE";
		parameter.SqlDbType = System.Data.SqlDbType.Int;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.ReturnValue;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@JuzID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = juzID;
		command.Parameters.Add(parameter);
		return command;
	}
	
	
	/// <summary>
	/// Runs the procedure only for its status; ExecuteNonQuery discards any rows it selects. The
	/// connection must be opened here because ExecuteNonQuery needs an open connection.
	/// </summary>
	public static int Execute(string connectionString, Int16 juzID)
	{
		int ReturnValue = 0;
		SqlCommand command = PrepareSQLServerCommand(juzID);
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
	/// Fill opens and closes the connection itself, so neither branch calls Open. A juz with no
	/// verses gives an empty table, not null.
	/// </summary>
	public static System.Data.DataTable ToDataTable(string connectionString, Int16 juzID)
	{
		System.Data.DataTable resultTable = new System.Data.DataTable();
		
		if (connectionString.IndexOf(".sdf") > 0)
		{
			SqlCeCommand command;
			command = PrepareSqlCeServerCommandWPF(juzID);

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
			command = PrepareSQLServerCommand(juzID);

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
	/// Returns every result set from the procedure, or the compact query's rows.
	/// </summary>
	public static System.Data.DataSet ToDataSet(string connectionString, Int16 juzID)
	{
		// This is returned only on the server path, where Fill adds one table per result set,
		// named Table, Table1 and so on.
		System.Data.DataSet resultSet = new System.Data.DataSet();
		// A compact database file is read by the compact query of ToDataTable.
		if (connectionString.IndexOf(".sdf") > 0)
			return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, juzID));

		SqlCommand command;
		command = PrepareSQLServerCommand(juzID);

		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			command.Connection = connection;
			using (System.Data.SqlClient.SqlDataAdapter tempAdapter = new System.Data.SqlClient.SqlDataAdapter(command))
			{
				tempAdapter.Fill(resultSet);
				command.Dispose();
			}
		}
		
		return resultSet;
	}	

}
}

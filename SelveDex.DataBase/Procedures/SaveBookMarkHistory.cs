/*
 * Saves one bookmark history entry, either by a parameterised INSERT into a SQL Server Compact
 * file or through SQL Server's SaveBookMarkHistory stored procedure. Execute picks the engine by
 * finding ".sdf" past the first character of the connection string. It reports the outcome
 * differently per engine: 1 or 0 from the affected row count on the compact path, and the
 * procedure's return value on the server path. ToDataTable and ToDataSet only ever run the stored
 * procedure over SqlClient and collect whatever rows it returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace SelveDex.DataBase.Procedures
{
internal static class SaveBookMarkHistory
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
    
	/// <summary>
	/// Builds the compact INSERT, which writes all five columns, ID included, straight from the
	/// arguments rather than letting the database assign the ID.
	/// </summary>
	private static SqlCeCommand PrepareSQLServerCommandWPF(Int16 iD, String title, String bookMark, Int16 catID, DateTime bMDTime)
	{
		SqlCeCommand command = new SqlCeCommand();
		command.CommandType = System.Data.CommandType.Text;
		command.CommandText = "INSERT INTO BookMarkHistory (ID, Title, BookMark, CatID, BMDTime) VALUES(@ID, @Title, @BookMark, @CatID, @BMDTime)";
		// Lowers the category by one before it is bound, so on this path catID 3 is stored as 2;
		// the server command passes catID unchanged. Int16 is a value type, so the caller's
		// variable is not changed.
		catID--;
		
		SqlCeParameter parameter;
		parameter = new SqlCeParameter();
		parameter.ParameterName = "@ID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = iD;
		command.Parameters.Add(parameter);
		parameter = new SqlCeParameter();
		parameter.ParameterName = "@Title";
		parameter.SqlDbType = System.Data.SqlDbType.NVarChar;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("100");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = title;
		command.Parameters.Add(parameter);
		parameter = new SqlCeParameter();
		parameter.ParameterName = "@BookMark";
		parameter.SqlDbType = System.Data.SqlDbType.NVarChar;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("100");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = bookMark;
		command.Parameters.Add(parameter);
		parameter = new SqlCeParameter();
		parameter.ParameterName = "@CatID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = catID;
		command.Parameters.Add(parameter);
		parameter = new SqlCeParameter();
		parameter.ParameterName = "@BMDTime";
		// On this path the time is bound as DateTime, so its full value is sent.
		parameter.SqlDbType = System.Data.SqlDbType.DateTime;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = bMDTime;
		command.Parameters.Add(parameter);
		return command;
	}
    
	/// <summary>
	/// Builds the stored procedure call with the same five inputs plus a ReturnValue parameter,
	/// which Execute reads back.
	/// </summary>
	private static SqlCommand PrepareSQLServerCommand(Int16 iD, String title, String bookMark, Int16 catID, DateTime bMDTime)
	{
		SqlCommand command = new SqlCommand();
		command.CommandType = System.Data.CommandType.StoredProcedure;
		command.CommandText = "SaveBookMarkHistory";
		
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
		parameter.ParameterName = "@ID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = iD;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@Title";
		parameter.SqlDbType = System.Data.SqlDbType.NVarChar;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("100");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = title;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@BookMark";
		parameter.SqlDbType = System.Data.SqlDbType.NVarChar;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("100");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = bookMark;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@CatID";
		parameter.SqlDbType = System.Data.SqlDbType.SmallInt;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = catID;
		command.Parameters.Add(parameter);
		parameter = new System.Data.SqlClient.SqlParameter();
		parameter.ParameterName = "@BMDTime";
		// The server path sends the time as SmallDateTime. SQL Server rounds that type to the
		// nearest minute and gives it a narrower range than DateTime, so seconds are not kept and
		// times far in the past or future are rejected.
		parameter.SqlDbType = System.Data.SqlDbType.SmallDateTime;
		parameter.Precision = System.Convert.ToByte("0");
		parameter.Size = System.Convert.ToInt32("0");
		parameter.Scale = System.Convert.ToByte("0");
		parameter.SourceColumn = null;
		parameter.Direction = System.Data.ParameterDirection.Input;
		parameter.Value = bMDTime;
		command.Parameters.Add(parameter);
		return command;
	}
	
	
	/// <summary>
	/// On the compact path this returns 1 when the INSERT changed at least one row and 0 otherwise.
	/// On the server path it returns whatever status the procedure sets, so callers cannot read
	/// both results the same way.
	/// </summary>
	public static int Execute(string connectionString, Int16 iD, String title, String bookMark, Int16 catID, DateTime bMDTime)
	{
		int ReturnValue = 0;

		if (connectionString.IndexOf(".sdf") > 0)
		{		
			SqlCeCommand command = PrepareSQLServerCommandWPF(iD,title,bookMark,catID,bMDTime);
			// Execute opens the connection itself, because ExecuteNonQuery needs an open
			// connection, unlike the adapter-based methods.
			using (SqlCeConnection connection = new SqlCeConnection())
			{
				connection.ConnectionString = connectionString;
				connection.Open();
				command.Connection = connection;
				// Errors raised by the database throw from ExecuteNonQuery instead of giving 0.
				if (command.ExecuteNonQuery() > 0)
					ReturnValue = 1;
				else
					ReturnValue = 0;
				connection.Close();
			}
		}
		else
		{
			SqlCommand command = PrepareSQLServerCommand(iD,title,bookMark,catID,bMDTime);
			using (SqlConnection connection = new SqlConnection())
			{
				connection.ConnectionString = connectionString;
				connection.Open();
				command.Connection = connection;
				command.ExecuteNonQuery();
				// The return value is filled in only after ExecuteNonQuery completes. The cast to
				// Int32 expects the procedure to have set an integer status.
				ReturnValue = (Int32)command.Parameters["@RETURN_VALUE"].Value;
				connection.Close();
			}
		
		}
		return ReturnValue;
	}

	/// <summary>
	/// There is no compact branch: this always builds the SqlClient procedure call, so the save
	/// runs through Fill and any rows the procedure selects become the table.
	/// </summary>
	public static System.Data.DataTable ToDataTable(string connectionString, Int16 iD, String title, String bookMark, Int16 catID, DateTime bMDTime)
	{
		System.Data.DataTable resultTable = new System.Data.DataTable();
		
		SqlCommand command;
		command = PrepareSQLServerCommand(iD,title,bookMark,catID,bMDTime);
		
		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			command.Connection = connection;
			using (System.Data.SqlClient.SqlDataAdapter tempAdapter = new System.Data.SqlClient.SqlDataAdapter(command))
			{
				tempAdapter.Fill(resultTable);
				command.Dispose();
			}
		}
		
		return resultTable;
	}	

	/// <summary>
	/// Works like ToDataTable, but Fill keeps each result set the procedure returns as its own
	/// table, named Table, Table1 and so on.
	/// </summary>
	public static System.Data.DataSet ToDataSet(string connectionString, Int16 iD, String title, String bookMark, Int16 catID, DateTime bMDTime)
	{
		System.Data.DataSet resultSet = new System.Data.DataSet();

		SqlCommand command;
		command = PrepareSQLServerCommand(iD,title,bookMark,catID,bMDTime);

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

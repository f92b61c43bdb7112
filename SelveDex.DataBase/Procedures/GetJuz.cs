/*
 * Runs the server procedure GetJuz for one juz ID over SqlClient, whatever the connection string.
 * PrepareSQLServerCommand builds a fresh command holding a return-value slot and the BigInt @JuzID
 * input. Each public method makes its own command and connection. Execute reads only the integer
 * return status, while ToDataTable and ToDataSet let a SqlDataAdapter fill in the rows the
 * procedure selects. No state is kept between calls.
 */
namespace SelveDex.DataBase.Procedures
{
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.OleDb;


    /// <summary>
    /// This object is represents the stored procedure GetJuz.
    /// </summary>
    internal static class GetJuz
    {
        #region helper functions

        /// <summary>
        /// Returns false only when the connection string contains ".vdb3", matched
        /// case-sensitively, and true for everything else, including an .sdf path.
        /// </summary>
        private static bool IsServerDataBase(string connectionString)
        {
            if (connectionString.Contains(".vdb3"))
            {
                return(false);
            }
            return true;
        }
        #endregion

      
        #region Original functions

        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure GetJuz.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(long juzID)
        {
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            // With the StoredProcedure command type, CommandText holds the procedure's name rather
            // than SQL text.
            sqlCommand.CommandText = "GetJuz";
            SqlParameter sqlParam;

            sqlParam = new SqlParameter();
            // The return slot is added first, and Execute reads it back by the name @RETURN_VALUE
            // after the call, so that name must stay the same.
            sqlParam.ParameterName = "@RETURN_VALUE";
            sqlParam.SqlDbType = System.Data.SqlDbType.Int;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
          
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.ReturnValue;
           
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@JuzID";
            // BigInt matches the long juzID, so any long value passes without narrowing.
            sqlParam.SqlDbType = System.Data.SqlDbType.BigInt;
            sqlParam.Precision = 0;
          
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
        
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            
            sqlParam.Value = juzID;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure GetJuz returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, long juzID)
        {
            int result = 0;
            
            SqlCommand sqlCommand = PrepareSQLServerCommand(juzID);
            // The connection is opened by hand because ExecuteNonQuery needs an open connection;
            // the using block closes it even if the call throws.
            using(SqlConnection sqlConnection = new SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                // The return status is set only after ExecuteNonQuery finishes; the cast expects
                // the boxed int that the Int-typed return slot holds.
                result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                sqlConnection.Close();
            }
            return result;
        }

        /// <summary>
        ///This function executes the stored procedure GetJuz returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString, long juzID)
        {
            DataTable result = new DataTable();
            SqlCommand sqlCommand = PrepareSQLServerCommand(juzID);
           
            // The connection is never opened here, because SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again when done.
            using(SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
             
                
                sqlCommand.Connection = sqlConnection;
                
                using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
                  
                    // Fill adds one row for each row selected; if the procedure selects nothing, a
                    // table with no rows comes back rather than null.
                    adapter.Fill(result);
                    sqlCommand.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        ///This function executes the stored procedure GetJuz returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString, long juzID)
        {
            DataSet result = new DataSet();
            SqlCommand sqlCommand = PrepareSQLServerCommand(juzID);
           
            using(SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
            
                
                sqlCommand.Connection = sqlConnection;
                using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
               
                    // Fill adds one table for each result set the procedure returns, named Table,
                    // Table1 and so on.
                    adapter.Fill(result);
                    sqlCommand.Dispose();
                }
                
            }
            return result;
            }
    }
}

/*
 * Updates the title and category of one bookmark history entry, chosen by ID. Execute picks its
 * path from the connection string. With ".sdf" it runs a direct UPDATE on a compact file through
 * PrepareSQLServerCommandWPF and reports 1 or 0 from the affected row count. Otherwise it calls
 * the server procedure SaveBookMarkHistoryUpd and returns its return status. ToDataTable and
 * ToDataSet always use the server procedure, and each call builds its own command and connection.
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
    /// This object is represents the stored procedure SaveBookMarkHistoryUpd.
    /// </summary>
    internal static class SaveBookMarkHistoryUpd
    {
        #region helper functions

        /// <summary>
        /// Returns false only for a connection string containing ".vdb3"; the paths in this class
        /// are chosen by ".sdf" instead.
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

        #region WPF functions
        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure SaveBookMarkHistoryUpd.
        /// </summary>
        private static SqlCeCommand PrepareSQLServerCommandWPF(Int16 iD, string title, Int16 catID)
        {
            SqlCeCommand sqlComm = new SqlCeCommand();
            
            sqlComm.CommandType = System.Data.CommandType.Text;

            // The @ID, @Title and @CatID placeholders in this text are filled, by name, from the
            // three parameters added below.
            sqlComm.CommandText = "UPDATE BookMarkHistory SET Title = @Title, CatID = @CatID WHERE ID = @ID";
            // On the compact path the category is stored one lower than given, so a catID of 3 is
            // written as 2. This must run before the @CatID value is set below, which copies the
            // decremented short; the server path passes catID unchanged.
            catID--;
            SqlCeParameter param;

            param = new SqlCeParameter();
            param.ParameterName = "@ID";
            param.SqlDbType = System.Data.SqlDbType.SmallInt;
            param.Precision = 0;
           
            param.Size = 0;
           
            param.Scale = 0;
           
            param.SourceColumn = null;
            
            param.Direction = System.Data.ParameterDirection.Input;
            
            // iD picks the single row to change; if no row has that ID, nothing is updated and
            // Execute returns 0.
            param.Value = iD;
            
            sqlComm.Parameters.Add(param);

            param = new SqlCeParameter();
            param.ParameterName = "@Title";
            param.SqlDbType = System.Data.SqlDbType.NVarChar;
            param.Precision = 0;
            
            param.Size = 100;
           
            param.Scale = 0;
            
            param.SourceColumn = null;
            
            param.Direction = System.Data.ParameterDirection.Input;
            
            param.Value = title;
            
            sqlComm.Parameters.Add(param);

            param = new SqlCeParameter();
            param.ParameterName = "@CatID";
            param.SqlDbType = System.Data.SqlDbType.SmallInt;
            param.Precision = 0;
            
            param.Size = 0;
           
            param.Scale = 0;
           
            param.SourceColumn = null;
          
            param.Direction = System.Data.ParameterDirection.Input;
           
            param.Value = catID;
           
            sqlComm.Parameters.Add(param);

            return sqlComm;
        }
        #endregion

        #region Original SQL Server Functions
        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure SaveBookMarkHistoryUpd.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(Int16 iD, string title, Int16 catID)
        {
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            // On the server path, the procedure named here decides what is written, and its
            // integer return status is what Execute passes back.
            sqlCommand.CommandText = "SaveBookMarkHistoryUpd";
            SqlParameter sqlParam;

            sqlParam = new SqlParameter();
            // The return slot must keep the name @RETURN_VALUE, because Execute reads it back by
            // that name.
            sqlParam.ParameterName = "@RETURN_VALUE";
            sqlParam.SqlDbType = System.Data.SqlDbType.Int;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
            
            sqlParam.Direction = System.Data.ParameterDirection.ReturnValue;
            
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@ID";
            sqlParam.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
     
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            
            sqlParam.Value = iD;
           
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@Title";
            sqlParam.SqlDbType = System.Data.SqlDbType.NVarChar;
            sqlParam.Precision = 0;
           
            // For SqlParameter, Size 100 caps the value that is sent: a longer title is cut to 100
            // characters.
            sqlParam.Size = 100;
          
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
          
            sqlParam.Direction = System.Data.ParameterDirection.Input;
          
            sqlParam.Value = title;
          
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@CatID";
            sqlParam.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParam.Precision = 0;
            
            sqlParam.Size = 0;
            
            sqlParam.Scale = 0;
            
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.Input;
       
            sqlParam.Value = catID;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure SaveBookMarkHistoryUpd returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, Int16 iD, string title, Int16 catID)
        {
            int result = 0;
            // IndexOf(".sdf") > 0 needs ".sdf" to come after at least one character and matches it
            // case-sensitively; any other connection string takes the server branch.
            if (connectionString.IndexOf(".sdf") > 0) {
                SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF(iD, title, catID);
                using (SqlCeConnection sqlConnection = new SqlCeConnection())
                {
                    sqlConnection.ConnectionString = connectionString;
                    // The compact connection is opened by hand because ExecuteNonQuery needs it
                    // open; the using block closes it if the update throws.
                    sqlConnection.Open();
                    sqlCommand.Connection = sqlConnection;

                    // ExecuteNonQuery returns the number of rows changed, and any count above zero
                    // becomes 1, so an ID that matches no row gives 0. The compact path reads no
                    // return status, only this count.
                    if (sqlCommand.ExecuteNonQuery() > 0)
                        result = 1;
                    else
                        result = 0;

                    sqlConnection.Close();
                }
                }
                else { 
                SqlCommand sqlCommand = PrepareSQLServerCommand(iD, title, catID);
              
                using(SqlConnection sqlConnection = new SqlConnection())
                {
                
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                // The server result is the procedure's own return status rather than a row count,
                // so it is not limited to the 0 or 1 of the compact path.
                result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                sqlConnection.Close();
            }
                }
            return result;
        }

        /// <summary>
        ///This function executes the stored procedure SaveBookMarkHistoryUpd returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString, Int16 iD, string title, Int16 catID)
        {
            DataTable result = new DataTable();
            // Filling a table runs the update itself through the procedure; the table holds any
            // rows the procedure selects and stays empty if it selects none.
            SqlCommand sqlCommand = PrepareSQLServerCommand(iD, title, catID);
           
            // Fill opens the closed connection itself and closes it afterwards.
            using(SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
            
                sqlCommand.Connection = sqlConnection;
                
            using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
            {

                adapter.Fill(result);
                sqlCommand.Dispose();
            }
            }
            return result;
        }
        /// <summary>
        ///This function executes the stored procedure SaveBookMarkHistoryUpd returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString, Int16 iD, string title, Int16 catID)
        {
            DataSet result = new DataSet();
            SqlCommand sqlCommand = PrepareSQLServerCommand(iD, title, catID);
            
            using(SqlConnection sqlConnection = new SqlConnection(connectionString))
            {              
                sqlCommand.Connection = sqlConnection;
                using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
               
                    // Fill adds one table for each result set the procedure returns, and the
                    // update runs again every time this method is called.
                    adapter.Fill(result);
                    sqlCommand.Dispose();
                }                           
            }
            return result;
        }
    }
}

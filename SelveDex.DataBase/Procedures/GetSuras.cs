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
    /// This object is represents the stored procedure GetSuras.
    /// </summary>
    internal static class GetSuras
    {
        #region helper functions

        /// <summary>
        /// Returns true unless the connection string contains ".vdb3". ToDataTable chooses its path
        /// by ".sdf" instead.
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
        /// Embedded query that skips SuraID 0 and any negative IDs and renames SuraNameEng to
        /// SuraName. Rows come back in SuraID order.
        /// </summary>
        private static SqlCeCommand PrepareSQLServerCommandWPF()
        {
            SqlCeCommand sqlCommand = new SqlCeCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.Text;
           
            sqlCommand.CommandText = "SELECT SuraID, SuraNameEng AS SuraName, [Description], RevealedAt, TotalRuku FROM Sura WHERE SuraID > 0 ORDER BY SuraID";

            return sqlCommand;
        }
        #endregion
        #region Original Functions

        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure GetSuras.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand()
        {
            // Only the return-value parameter is added, because the procedure call passes no
            // inputs.
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            sqlCommand.CommandText = "GetSuras";
            SqlParameter sqlParam;

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@RETURN_VALUE";
            sqlParam.SqlDbType = System.Data.SqlDbType.Int;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
       
            sqlParam.Direction = System.Data.ParameterDirection.ReturnValue;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure GetSuras returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString)
        {
            int result = 0;
            // Always uses the server path. Rows the procedure selects are discarded and only its
            // return code is kept.
            SqlCommand sqlCommand = PrepareSQLServerCommand();
            using(SqlConnection sqlConnection = new SqlConnection())
            {
                
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                sqlConnection.Close();
            }
            return result;
        }

        /// <summary>
        ///This function executes the stored procedure GetSuras returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString)
        {
            DataTable result = new DataTable();
            // Only a ".sdf" found after the first character selects the embedded query. Every
            // other string goes to SQL Server, and a null string throws.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF();
                using (SqlCeConnection sqlConnection = new SqlCeConnection(connectionString))
                {

                    sqlCommand.Connection = sqlConnection;

                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlCommand))
                    {

                        // The adapter opens the closed connection for the fill and closes it
                        // again.
                        adapter.Fill(result);
                        sqlCommand.Dispose();
                    }
                }
            }
             else {
                SqlCommand sqlCommand = PrepareSQLServerCommand();
                using(SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                
                    sqlCommand.Connection = sqlConnection;
                    
                    using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                    {

                        adapter.Fill(result);
                        sqlCommand.Dispose();
                    }
                    
                }
            }
            return result;
        }
        /// <summary>
        ///This function executes the stored procedure GetSuras returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString)
        {
            DataSet result = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));
            // Any other connection string calls the server procedure.
            SqlCommand sqlCommand = PrepareSQLServerCommand();
            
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
    }
}

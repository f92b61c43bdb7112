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
    /// This object is represents the stored procedure GetVersesByHizb.
    /// </summary>
    internal static class GetVersesByHizb
    {
        #region helper functions

        /// <summary>
        /// Returns true unless the connection string contains ".vdb3". The methods below choose
        /// their path by ".sdf" instead.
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
        /// Embedded-database query. The short hizb is written into the SQL text as a decimal
        /// literal, so 5 gives "Qtrhizb = 5". It returns the verses of that quarter, in sura and
        /// then verse order, as a quarter can span suras.
        /// </summary>
        private static SqlCeCommand PrepareSqlCeServerCommandWPF(short hizb)
        {
            SqlCeCommand sqlCommand = new SqlCeCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.Text;
           
            sqlCommand.CommandText = "SELECT JuzID, SuraID, Qtrhizb, RukuNum, VerseNum FROM Verse WHERE Qtrhizb = " + hizb + " ORDER BY QtrHizb, SuraID, VerseNum";

            return sqlCommand;
        }
        #endregion
        #region Original SQL Server Functions

        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure GetVersesByHizb.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(short hizb)
        {
            // Server form calls the GetVersesByHizb procedure with @Hizb. Which rows come back is
            // decided by the procedure, not here.
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            sqlCommand.CommandText = "GetVersesByHizb";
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

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@Hizb";
            sqlParam.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;

            sqlParam.Direction = System.Data.ParameterDirection.Input;
            
            sqlParam.Value = hizb;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure GetVersesByHizb returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, short hizb)
        {
            int result = 0;
            // Always uses the server path. Rows the procedure selects are discarded and only its
            // return code is kept.
            SqlCommand sqlCommand = PrepareSQLServerCommand(hizb);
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
        ///This function executes the stored procedure GetVersesByHizb returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString, short hizb)
        {
            DataTable result = new DataTable();
            // Only a ".sdf" found after the first character selects the embedded query. Every
            // other string goes to SQL Server, and a null string throws.
            if (connectionString.IndexOf(".sdf") > 0)
            {

                SqlCeCommand sqlCommand = PrepareSqlCeServerCommandWPF(hizb);

                using (SqlCeConnection sqlCeConnection = new SqlCeConnection(connectionString))
                {

                    sqlCommand.Connection = sqlCeConnection;

                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlCommand))
                    {

                        // The adapter opens the closed connection for the fill and closes it
                        // again, so no explicit Open is needed.
                        adapter.Fill(result);
                        sqlCommand.Dispose();
                    }
                }
            }
            else {
                SqlCommand sqlCommand = PrepareSQLServerCommand(hizb);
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
        ///This function executes the stored procedure GetVersesByHizb returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString, short hizb)
        {
            DataSet result = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, hizb));
            // Any other connection string calls the server procedure.
            SqlCommand sqlCommand = PrepareSQLServerCommand(hizb);
            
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

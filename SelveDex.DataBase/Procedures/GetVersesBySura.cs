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
    /// This object is represents the stored procedure GetVersesBySura.
    /// </summary>
    internal static partial class GetVersesBySura
    {
        #region helper functions

        /// <summary>
        /// Returns true unless the connection string contains ".vdb3". Nothing in this class
        /// calls it; ToDataTable picks the kind of database by ".sdf".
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

         /// <summary>
         /// A compact database file runs plain SQL text. suraID is a short, so the text inserted
         /// into the query is always a whole number.
         /// </summary>
         private static SqlCeCommand PrepareSqlCeServerCommandWPF(short suraID)
        {
           	SqlCeCommand cmd = new SqlCeCommand();
            cmd.CommandType = CommandType.Text;
            // The ORDER BY returns verses in VerseNum order within the chapter. Only the five
            // listed columns are returned.
            cmd.CommandText = "SELECT JuzID, SuraID, VerseNum, QtrHizb, RukuNum FROM Verse WHERE SuraID = " + suraID + " ORDER BY SuraID, VerseNum";
                    
                    return cmd;
         }
       
        #region Original Functions

        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure GetVersesBySura.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(Int16 suraID)
        {
            // Execute sends the GetVersesBySura procedure over SqlConnection, whatever the
            // connection string; ToDataTable and ToDataSet query a compact file directly.
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            sqlCommand.CommandText = "GetVersesBySura";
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
            sqlParam.ParameterName = "@SuraID";
            sqlParam.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
            
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            
            sqlParam.Value = suraID;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure GetVersesBySura returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, Int16 suraID)
        {
            int result = 0;
            // Runs the procedure for its return code only, and any rows it selects are discarded.
            SqlCommand sqlCommand = PrepareSQLServerCommand(suraID);
            using(SqlConnection sqlConnection = new SqlConnection())
            {
                
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                // Convert.ToInt32 maps a null value to 0 where a direct cast would throw.
                result =System.Convert.ToInt32(sqlCommand.Parameters["@RETURN_VALUE"].Value);
                sqlConnection.Close();
            }
            return result;
        }

        /// <summary>
        ///This function executes the stored procedure GetVersesBySura returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString, Int16 suraID)
        {
            DataTable result = new DataTable();
            // The connection string picks the engine. ".sdf" found after position 0 selects the
            // compact file, as in "Data Source=quran.sdf". Anything else, including a string that
            // starts with ".sdf", goes to the server.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                SqlCeCommand cmdwpf = PrepareSqlCeServerCommandWPF(suraID);
                using (SqlCeConnection cn = new SqlCeConnection(connectionString))
                {
                    cmdwpf.Connection = cn;
                    using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmdwpf))
                    {
                        ad.Fill(result);
                        cmdwpf.Dispose();
                    }
                }
                return result;
            }
            // The adapter opens the closed connection for the fill and closes it again, so no
            // explicit Open is needed.
            SqlCommand sqlCommand = PrepareSQLServerCommand(suraID);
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
        ///This function executes the stored procedure GetVersesBySura returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString, Int16 suraID)
        {
            DataSet result = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, suraID));
            // Each result set the procedure returns becomes one table in the DataSet.
            SqlCommand sqlCommand = PrepareSQLServerCommand(suraID);
           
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

/*
 * Saves a sura's ID and name through the SaveSura stored procedure on a SQL Server connection,
 * with no compact database path. PrepareSQLServerCommand builds the command with its return value
 * and two input parameters. Execute runs it and returns the integer status. ToDataTable and
 * ToDataSet run the same procedure through a data adapter and return any rows it selects, so each
 * of the three methods carries out the save.
 */
namespace SelveDex.DataBase.Procedures {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    /// <summary>
    /// Class insert data SaveSura
    /// </summary>
    internal static class SaveSura
    {
        /// <summary>
        /// Gives false only when the string contains ".vdb3". No method in this class calls it.
        /// </summary>
        private static bool IsServerDataBase(string connectionString) {
            if ((connectionString.Contains(".vdb3") == true)) {
                return false;
            }
            else {
                return true;
            }
        }
        
        
         private static SqlCommand PrepareSQLServerCommand(long suraID, string suraName)
        {
           	SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "SaveSura";
                    
                    SqlParameter aReturn_valueParam = new SqlParameter();
                    aReturn_valueParam.ParameterName = "@RETURN_VALUE";
                    aReturn_valueParam.SqlDbType = SqlDbType.Int;
                    aReturn_valueParam.Precision = 0;
                    aReturn_valueParam.Size = 0;
                    aReturn_valueParam.Scale = 0;
                    aReturn_valueParam.SourceColumn = null;
                    aReturn_valueParam.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(aReturn_valueParam);
            
                    SqlParameter aSuraIDParam = new SqlParameter();
                    aSuraIDParam.ParameterName = "@SuraID";
                    aSuraIDParam.SqlDbType = SqlDbType.BigInt;
                    aSuraIDParam.Precision = 0;
                    aSuraIDParam.Size = 0;
                    aSuraIDParam.Scale = 0;
                    aSuraIDParam.SourceColumn = null;
                    aSuraIDParam.Direction = ParameterDirection.Input;
                    aSuraIDParam.Value = suraID;
                    cmd.Parameters.Add(aSuraIDParam);
                    
                    SqlParameter aSuraNameParam = new SqlParameter();
                    aSuraNameParam.ParameterName = "@SuraName";
                    aSuraNameParam.SqlDbType = SqlDbType.NVarChar;
                    aSuraNameParam.Precision = 0;
                    aSuraNameParam.Size = 100;
                    aSuraNameParam.Scale = 0;
                    aSuraNameParam.SourceColumn = null;
                    aSuraNameParam.Direction = ParameterDirection.Input;
                    aSuraNameParam.Value = suraName;
                    cmd.Parameters.Add(aSuraNameParam);
                   return cmd;
         }
         /// <summary>
         /// Opens the connection by hand because ExecuteNonQuery, unlike an adapter's Fill, needs
         /// an open connection.
         /// </summary>
         public static int Execute(string connectionString, long suraID, string suraName)
         {
            int resultValue = 0;
            SqlCommand cmd = PrepareSQLServerCommand(suraID, suraName);
            
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = connectionString;
                    cn.Open();
					cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                    // The return value can only be read after execution, and the procedure's own
                    // status comes back here.
                    resultValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                    
                    cn.Close();
                }
            return resultValue;
         }
         /// <summary>
         /// Fill runs the procedure, so the save happens here as well. If the procedure selects
         /// nothing, the table comes back with no rows.
         /// </summary>
         public static DataTable ToDataTable(string connectionString, long suraID, string suraName)
         {
            DataTable resultValue = new DataTable();
            SqlCommand cmd = PrepareSQLServerCommand(suraID, suraName);
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
					cmd.Connection = cn;
                    
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(resultValue);
                        
                        cmd.Dispose();
                    }
                }
            return resultValue;
         }
         /// <summary>
         /// Also performs the save. Any result sets the procedure selects become the tables of the
         /// DataSet.
         /// </summary>
         public static DataSet ToDataSet(string connectionString, long suraID, string suraName)
         {
            DataSet resultValue = new DataSet();
            SqlCommand cmd = PrepareSQLServerCommand(suraID, suraName);
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
					cmd.Connection = cn;
                    
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(resultValue);
                        
                        cmd.Dispose();
                    }
                }
            return resultValue;
         }
    }
}

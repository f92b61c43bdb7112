/*
 * Reads the SuraDetail rows for one language, ordered by SuraID. The query text is the same for
 * the compact engine and for SQL Server, and langID is written straight into it. ToDataTable picks
 * the engine by whether ".sdf" appears in the connection string, while Execute and ToDataSet
 * always use the compact engine.
 */
namespace SelveDex.DataBase.Procedures {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    /// <summary>
    /// Class read data GetSurasByLang
    /// </summary>
    internal static class GetSurasByLang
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
        
        
           private static SqlCeCommand PrepareSQLServerCommandWPF(short langID)
            {
	            SqlCeCommand cmd = new SqlCeCommand();
		            cmd.CommandType = CommandType.Text;
		            // langID is a short, so only an optional minus sign and digits can enter the
		            // text. For example, 2 gives "… AND LangID = 2 ORDER BY SuraID". Rows with
		            // SuraID 0 or less are left out.
		            cmd.CommandText = "SELECT * FROM SuraDetail WHERE SuraID > 0 AND LangID = " + langID + " ORDER BY SuraID";
                    return cmd;
            }
            /// <summary>
            /// Same text as the compact command, run as plain text rather than as a stored
            /// procedure.
            /// </summary>
            private static SqlCommand PrepareSQLServerCommand(short langID)
            {
	            SqlCommand cmd = new SqlCommand();
		            cmd.CommandType = CommandType.Text;
		            cmd.CommandText = "SELECT * FROM SuraDetail WHERE SuraID > 0 AND LangID = " + langID + " ORDER BY SuraID";
                    return cmd;
            }
         /// <summary>
         /// Uses a compact connection even when the string names a server database. The rows the
         /// query selects are not returned.
         /// </summary>
         public static int Execute(string connectionString, short langID)
         {
            int resultValue = 0;
	            SqlCeCommand cmdwpf = PrepareSQLServerCommandWPF(langID);
		            using (SqlCeConnection cn = new SqlCeConnection())
		            {
			            cn.ConnectionString = connectionString;
			            cn.Open();
			            cmdwpf.Connection = cn;
			            cmdwpf.ExecuteNonQuery();
			            // The text query has no return value parameter, so its status is 0.
			            resultValue = cmdwpf.Parameters.Contains("@RETURN_VALUE") ? (int)cmdwpf.Parameters["@RETURN_VALUE"].Value : 0;
			            cn.Close();
		            }
            return resultValue;
         }
         public static DataTable ToDataTable(string connectionString, short langID)
         {
            DataTable resultValue = new DataTable();
            
            // A string with ".sdf" past its first character uses the compact engine, and any other
            // string uses SQL Server.
            if (connectionString.IndexOf(".sdf") > 0)
                {
                    SqlCeCommand cmdwpf = PrepareSQLServerCommandWPF(langID);
                    using (SqlCeConnection cn = new SqlCeConnection(connectionString))
			        {
				        cmdwpf.Connection = cn;
                    
				        using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmdwpf))
				        {
					        ad.Fill(resultValue);
					        cmdwpf.Dispose();
				        }
			        }                   
                }
            else
            {
            SqlCommand cmd = PrepareSQLServerCommand(langID);
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
					cmd.Connection = cn;
                    
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(resultValue);
                        
                        cmd.Dispose();
                    }
                }
            }
            return resultValue;
         }
         /// <summary>
         /// Unlike ToDataTable, this always uses the compact engine. Fill names the table "Table".
         /// </summary>
         public static DataSet ToDataSet(string connectionString, short langID)
         {
            DataSet resultValue = new DataSet();
            SqlCeCommand cmdwpf = PrepareSQLServerCommandWPF(langID);
                using (SqlCeConnection cn = new SqlCeConnection(connectionString))
                {
					cmdwpf.Connection = cn;
                    
                    using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmdwpf))
                    {
                        ad.Fill(resultValue);
                        
                        cmdwpf.Dispose();
                    }
                }
            return resultValue;
         }
    }
}

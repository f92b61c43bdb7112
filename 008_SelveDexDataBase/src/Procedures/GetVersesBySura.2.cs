namespace SelveDex.DataBase.Procedures {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    /// <summary>
    /// Class read data GetVersesBySura
    /// </summary>
    internal static class GetVersesBySura
    {
        /// <summary>
        /// Returns false only when the connection string contains ".vdb3". Any other string counts
        /// as a server database.
        /// </summary>
        private static bool IsServerDataBase(string connectionString) {
            if ((connectionString.Contains(".vdb3") == true)) {
                return false;
            }
            else {
                return true;
            }
        }
        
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
        /// <summary>
        /// The server path calls the "GetVersesBySura" procedure. SmallInt matches the short range
        /// of suraID.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(short suraID)
        {
           	SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "GetVersesBySura";
                    
                    SqlParameter aReturn_valueParam = new SqlParameter();
                    aReturn_valueParam.ParameterName = "@RETURN_VALUE";
                    aReturn_valueParam.SqlDbType = SqlDbType.Int;
                    aReturn_valueParam.Precision = byte.Parse("0");
                    aReturn_valueParam.Size = int.Parse("0");
                    aReturn_valueParam.Scale = byte.Parse("0");
                    aReturn_valueParam.SourceColumn = null;
                    aReturn_valueParam.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(aReturn_valueParam);
            
                    SqlParameter aSuraIDParam = new SqlParameter();
                    aSuraIDParam.ParameterName = "@SuraID";
                    aSuraIDParam.SqlDbType = SqlDbType.SmallInt;
                    aSuraIDParam.Precision = byte.Parse("0");
                    aSuraIDParam.Size = int.Parse("0");
                    aSuraIDParam.Scale = byte.Parse("0");
                    aSuraIDParam.SourceColumn = null;
                    aSuraIDParam.Direction = ParameterDirection.Input;
                    aSuraIDParam.Value = suraID;
                    cmd.Parameters.Add(aSuraIDParam);
                   return cmd;
         }
         /// <summary>
         /// Always runs against the server, whatever the connection string names.
         /// </summary>
         public static int Execute(string connectionString, short suraID)
         {
            int resultValue = 0;
            SqlCommand cmd = PrepareSQLServerCommand(suraID);
            
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = connectionString;
                    cn.Open();
					cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                    resultValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                    
                    cn.Close();
                }
            return resultValue;
         }
         /// <summary>
         /// The connection string picks the engine. ".sdf" found after position 0 selects the
         /// compact file, as in "Data Source=quran.sdf". Anything else, including a string that
         /// starts with ".sdf", goes to the server.
         /// </summary>
         public static DataTable ToDataTable(string connectionString, short suraID)
         {
            DataTable resultValue = new DataTable();
            
            if (connectionString.IndexOf(".sdf") > 0)
                {
                    SqlCeCommand cmdwpf = PrepareSqlCeServerCommandWPF(suraID);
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
            SqlCommand cmd = PrepareSQLServerCommand(suraID);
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
         /// Unlike ToDataTable, this always uses the server path.
         /// </summary>
         public static DataSet ToDataSet(string connectionString, short suraID)
         {
            DataSet resultValue = new DataSet();
            SqlCommand cmd = PrepareSQLServerCommand(suraID);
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

/*
 * Reads the list of resources, either through a text query on a compact database file or through
 * the GetResourcesAlls stored procedure on a server. Each command is built fresh by a Prepare
 * method. ToDataTable and ToDataSet choose the engine by whether ".sdf" appears after the first
 * character of the connection string. Execute always uses the server and returns only the
 * procedure's integer status, not rows.
 */
namespace SelveDex.DataBase.Procedures {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    /// <summary>
    /// Class read data GetResourcesAlls
    /// </summary>
    internal static class GetResourcesAlls
    {
        /// <summary>
        /// Gives false only when the string contains ".vdb3". The read methods test for ".sdf"
        /// instead.
        /// </summary>
        private static bool IsServerDataBase(string connectionString) {
            if ((connectionString.Contains(".vdb3") == true)) {
                return false;
            }
            else {
                return true;
            }
        }
        
        
            private static SqlCeCommand PrepareSQLServerCommandWPF()
            {
	            SqlCeCommand cmd = new SqlCeCommand();
		            cmd.CommandType = CommandType.Text;
		            // Keeps only rows whose ResourceTypeID is 1, 3 or 5 and that have both Enabled
		            // and ApplyInProduction set to 1, ordered by OrderID. It returns five columns:
		            // ResourceID, ResourceName, All_Language_Related, SubCategory and LanguageID.
		            cmd.CommandText = "SELECT ResourceID, ResourceName, All_Language_Related, SubCategory, LanguageID FROM [Resource] WHERE (ResourceTypeID = 1 OR ResourceTypeID = 3 OR ResourceTypeID = 5) AND [Enabled] = 1 AND ApplyInProduction = 1 ORDER BY OrderID";
                    return cmd;
            }
            /// <summary>
            /// The server procedure has the same name as the class, and only a return value
            /// parameter is registered.
            /// </summary>
            private static SqlCommand PrepareSQLServerCommand()
            {
	            SqlCommand cmd = new SqlCommand();
		            cmd.CommandType = CommandType.StoredProcedure;
			        cmd.CommandText = "GetResourcesAlls";
            
                    		        SqlParameter areturn_valueParam = new SqlParameter();
                                    areturn_valueParam.ParameterName = "@RETURN_VALUE";
                                    areturn_valueParam.SqlDbType = SqlDbType.Int;
                                    areturn_valueParam.Precision = 0;
                                    areturn_valueParam.Size = 0;
                                    areturn_valueParam.Scale = 0;
                                    areturn_valueParam.SourceColumn = null;
                                    areturn_valueParam.Direction = ParameterDirection.ReturnValue;
                                    cmd.Parameters.Add(areturn_valueParam);
                    return cmd;
            }
         public static int Execute(string connectionString)
         {
            int resultValue = 0;
	            SqlCommand cmd = PrepareSQLServerCommand();
            
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = connectionString;
                    cn.Open();
					cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                    // Read after ExecuteNonQuery, when the return value has been filled in. Any
                    // rows the procedure selects are thrown away here.
                    resultValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                    
                    cn.Close();
                }
            return resultValue;
         }
         public static DataTable ToDataTable(string connectionString)
         {
            DataTable resultValue = new DataTable();
            
            // A string like "Data Source=res.sdf" has ".sdf" at an index above 0 and so takes the
            // compact query.
            if (connectionString.IndexOf(".sdf") > 0)
                {
                    SqlCeCommand cmdwpf = PrepareSQLServerCommandWPF();
                    using (SqlCeConnection cn = new SqlCeConnection(connectionString))
			        {
				        cmdwpf.Connection = cn;
                    
				        using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmdwpf))
				        {
					        // Fill opens and closes the compact connection itself, so no explicit
					        // Open is needed.
					        ad.Fill(resultValue);
					        cmdwpf.Dispose();
				        }
			        }                   
                }
            else
            {
            // Server path: the adapter runs the stored procedure and loads its first result set.
            SqlCommand cmd = PrepareSQLServerCommand();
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
         /// Like ToDataTable, a compact file takes the compact query and anything else the server.
         /// </summary>
         public static DataSet ToDataSet(string connectionString)
         {
            DataSet resultValue = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));
            // Server path: Fill names its first table "Table", the same name the compact branch
            // gives.
            SqlCommand cmd = PrepareSQLServerCommand();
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

namespace SelveDex.DataBase.Procedures {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    /// <summary>
    /// Class insert data SaveCustomer
    /// </summary>
    internal static class SaveCustomer
    {
        private static bool IsServerDataBase(string connectionString) {
            if ((connectionString.Contains(".vdb3") == true)) {
                return false;
            }
            else {
                return true;
            }
        }
        
        
         /// <summary>
         /// Builds a call to the "SaveCustomer" stored procedure. Parameter names must match the
         /// names the procedure declares. No compact-file variant exists here, so every method in
         /// this class needs a server connection string.
         /// </summary>
         private static SqlCommand PrepareSQLServerCommand(long customerID, string firstName, string lastName)
        {
           	SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "SaveCustomer";
                    
                    // This receives the procedure's RETURN status. Execute reads it back by the
                    // name "@RETURN_VALUE", so the two names must stay identical.
                    SqlParameter aReturn_valueParam = new SqlParameter();
                    aReturn_valueParam.ParameterName = "@RETURN_VALUE";
                    aReturn_valueParam.SqlDbType = SqlDbType.Int;
                    aReturn_valueParam.Precision = byte.Parse("0");
                    aReturn_valueParam.Size = int.Parse("0");
                    aReturn_valueParam.Scale = byte.Parse("0");
                    aReturn_valueParam.SourceColumn = null;
                    aReturn_valueParam.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(aReturn_valueParam);
            
                    SqlParameter aCustomerIDParam = new SqlParameter();
                    aCustomerIDParam.ParameterName = "@CustomerID";
                    // BigInt matches the long argument, so the full range of customerID passes
                    // through unchanged.
                    aCustomerIDParam.SqlDbType = SqlDbType.BigInt;
                    aCustomerIDParam.Precision = byte.Parse("0");
                    aCustomerIDParam.Size = int.Parse("0");
                    aCustomerIDParam.Scale = byte.Parse("0");
                    aCustomerIDParam.SourceColumn = null;
                    aCustomerIDParam.Direction = ParameterDirection.Input;
                    aCustomerIDParam.Value = customerID;
                    cmd.Parameters.Add(aCustomerIDParam);
                    
                    SqlParameter aFirstNameParam = new SqlParameter();
                    aFirstNameParam.ParameterName = "@FirstName";
                    aFirstNameParam.SqlDbType = SqlDbType.NVarChar;
                    aFirstNameParam.Precision = byte.Parse("0");
                    // For a variable-length type, Size is the most data sent. A first name longer
                    // than 200 characters is cut to 200 before it reaches the server.
                    aFirstNameParam.Size = int.Parse("200");
                    aFirstNameParam.Scale = byte.Parse("0");
                    aFirstNameParam.SourceColumn = null;
                    aFirstNameParam.Direction = ParameterDirection.Input;
                    aFirstNameParam.Value = firstName;
                    cmd.Parameters.Add(aFirstNameParam);
                    
                    SqlParameter aLastNameParam = new SqlParameter();
                    aLastNameParam.ParameterName = "@LastName";
                    aLastNameParam.SqlDbType = SqlDbType.NVarChar;
                    aLastNameParam.Precision = byte.Parse("0");
                    // The last name has the same 200-character limit as the first name.
                    aLastNameParam.Size = int.Parse("200");
                    aLastNameParam.Scale = byte.Parse("0");
                    aLastNameParam.SourceColumn = null;
                    aLastNameParam.Direction = ParameterDirection.Input;
                    aLastNameParam.Value = lastName;
                    cmd.Parameters.Add(aLastNameParam);
                   return cmd;
         }
         /// <summary>
         /// Runs the procedure and returns its RETURN status. SQL Server returns 0 when the
         /// procedure sets no status explicitly. The using block closes the connection even when
         /// ExecuteNonQuery throws.
         /// </summary>
         public static int Execute(string connectionString, long customerID, string firstName, string lastName)
         {
            int resultValue = 0;
            SqlCommand cmd = PrepareSQLServerCommand(customerID, firstName, lastName);
            
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = connectionString;
                    cn.Open();
					cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                    // The cast to int matches the Int type of the return-value parameter.
                    resultValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                    
                    cn.Close();
                }
            return resultValue;
         }
         /// <summary>
         /// SqlDataAdapter.Fill opens the closed connection itself and closes it again afterwards,
         /// so Open is not called here. Only the first result set lands in the table.
         /// </summary>
         public static DataTable ToDataTable(string connectionString, long customerID, string firstName, string lastName)
         {
            DataTable resultValue = new DataTable();
            SqlCommand cmd = PrepareSQLServerCommand(customerID, firstName, lastName);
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
         /// Each result set of the procedure becomes its own table in the DataSet (Table, Table1,
         /// ...).
         /// </summary>
         public static DataSet ToDataSet(string connectionString, long customerID, string firstName, string lastName)
         {
            DataSet resultValue = new DataSet();
            SqlCommand cmd = PrepareSQLServerCommand(customerID, firstName, lastName);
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

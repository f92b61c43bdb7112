namespace SelveDex.DataBase.Procedures
{
    /// <summary>
    /// Lists resources of one resource type. A compact database file gets inline SQL, and a server
    /// gets a stored procedure of the same name that also receives the flag.
    /// </summary>
    internal static class GetResourcesByTypFlag
    {

        /// <summary>
        /// The IsServerDataBase function determines whether the given connection string refers to a server database.
        /// <param name="connectionString">The connection string to be checked</param>
        /// </summary>
        private static bool IsServerDataBase(string connectionString)
        {
            return !connectionString.Contains(".vdb3");
        }
        /// <summary>
        /// The PrepareSQLServerCommandWPF function creates a SqlCeCommand object that can be used to execute
        /// Parameters:
        /// flag - not used by the query
        /// resourceTyp - The type of resource you want
        ///
        /// Returns a SqlCeCommand object with the following properties:
        /// CommandType = CommandType.Text; 
        /// CommandText = String containing the query
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF(bool flag, short resourceTyp)
        {            
            System.Data.SqlServerCe.SqlCeCommand sqlCommand = new System.Data.SqlServerCe.SqlCeCommand();
            sqlCommand.CommandType = System.Data.CommandType.Text;
            // Only resources that are both Enabled and ApplyInProduction are listed, sorted by
            // name. SELECT * returns every column of Resource in table order, so callers reading
            // columns by position depend on that layout.
            sqlCommand.CommandText = "SELECT * FROM Resource WHERE ResourceTypeID = @ResourceTyp AND [Enabled] = 1 AND ApplyInProduction = 1 ORDER BY ResourceName";
            sqlCommand.Parameters.AddWithValue("@ResourceTyp", resourceTyp);

            return sqlCommand;
        }
        /// <summary>
        /// The PrepareSQLServerCommand function creates a SqlCommand object that can be used to execute
        /// Parameters:
        /// flag - the boolean flag passed to the stored procedure
        /// resourceTyp - The type of resource you want
        ///
        /// Returns a SqlCommand object with the following properties:
        /// CommandType = CommandType.StoredProcedure; 
        /// CommandText = GetResourcesByTypFlag" 
        /// Parameters = return value, flag and resourceTyp
        private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand(bool flag, short resourceTyp)
        {            
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The text is the procedure name, so the server must hold a procedure called
            // GetResourcesByTypFlag with matching parameter names.
            sqlCommand.CommandText = "GetResourcesByTypFlag";

            System.Data.SqlClient.SqlParameter sqlParameter;

            #region "parameters"
            
            // Read back by name in Execute after the call.
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@RETURN_VALUE";
            sqlParameter.SqlDbType = System.Data.SqlDbType.Int;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.ReturnValue;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@Flag";
            // Sent as a bit: true goes as 1 and false as 0.
            sqlParameter.SqlDbType = System.Data.SqlDbType.Bit;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = flag;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@ResourceTyp";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = resourceTyp;
            sqlCommand.Parameters.Add(sqlParameter);
            #endregion

            return sqlCommand;
        }
        /// <summary>
        /// The Execute function executes the stored procedure and returns an int value.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        /// <param name="flag">The flag parameter passed to the stored procedure.</param>
        /// <param name="resourceTyp">The ResourceTypeID of resource to be fetched.</param>
        public static int Execute(string connectionString, bool flag, short resourceTyp)
        {
            int execResult = 0;

            // Execute always uses the server client, whatever the connection string names.
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(flag, resourceTyp);
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    // Rows from the procedure are discarded; only the return value is kept.
                    sqlCommand.ExecuteNonQuery();

                    // Available only once the procedure has finished, then unboxed as an int.
                    execResult = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                }
                sqlConnection.Close();
            }
            return execResult;
        }
        /// <summary>
        /// ToDataTable function returns a DataTable object that allows you to work with the data in your database as if it were a table.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        /// <param name="flag">The flag parameter passed to the stored procedure.</param>
        /// <param name="resourceTyp">Resource TypeID when resources is to fetched for respective category</param>
        public static System.Data.DataTable ToDataTable(string connectionString, bool flag, short resourceTyp)
        {
            var datTable = new System.Data.DataTable();
            // ".sdf" after the first character, matched with case, picks the compact file path.
            // Any other string is used as a server connection.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF(flag, resourceTyp);
                // Fill opens this closed connection and closes it again, so there is no explicit
                // Open.
                using (var cn = new System.Data.SqlServerCe.SqlCeConnection(connectionString))
                {
                    if (sqlCommand != null)
                    {
                        sqlCommand.Connection = cn;
                        using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sqlCommand))
                        {
                            da.Fill(datTable);
                            sqlCommand.Dispose();
                        }
                    }
                }
            }
            else
            {
                // On this path the rows returned depend on how the procedure uses the flag.
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(flag, resourceTyp);
                using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    if (sqlCommand != null)
                    {
                        sqlCommand.Connection = sqlConnection;
                        using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand))
                        {
                            sqlAdapter.Fill(datTable);
                            sqlCommand.Dispose();
                        }
                    }
                }
            }
            return datTable;
        }
        /// <summary>
        /// The ToDataSet function accepts a connection string, flag and resourceTyp as parameters and returns a DataSet object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        /// <param name="flag">The flag parameter passed to the stored procedure.</param>
        /// <param name="resourceTyp">Resource TypeID when resources is to fetched for respective category</param>
        public static System.Data.DataSet ToDataSet(string connectionString, bool flag, short resourceTyp)
        {
            var dataSet = new System.Data.DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, flag, resourceTyp));
            // Any other connection string calls the stored procedure.
            System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(flag, resourceTyp);
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand))
                    {
                        // Rows go into a new table named "Table" inside the set.
                        sqlAdapter.Fill(dataSet);
                        sqlCommand.Dispose();
                    }
                }
            }
            return dataSet;
        }

    }
}

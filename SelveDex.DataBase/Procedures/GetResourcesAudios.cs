namespace SelveDex.DataBase.Procedures
{
    /// <summary>
    /// Lists audio resources. It takes no filter input beyond the connection string. A compact
    /// database file gets inline SQL, and a server gets a stored procedure of the same name.
    /// </summary>
    internal static class GetResourcesAudios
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
        /// Returns a SqlCeCommand object with the following properties:
        /// CommandType = CommandType.Text; 
        /// CommandText = String containing the query
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF()
        {            
            System.Data.SqlServerCe.SqlCeCommand sqlCommand = new System.Data.SqlServerCe.SqlCeCommand();
            sqlCommand.CommandType = System.Data.CommandType.Text;
            // Only resources with both Audio and Enabled set are listed. Just the id, name and
            // type columns are returned, sorted by name.
            sqlCommand.CommandText = "SELECT ResourceID, ResourceName, ResourceTypeID FROM Resource WHERE Audio = 1 AND Enabled = 1 ORDER BY ResourceName";

            return sqlCommand;
        }
        /// <summary>
        /// The PrepareSQLServerCommand function creates a SqlCommand object that can be used to execute
        /// Returns a SqlCommand object with the following properties:
        /// CommandType = CommandType.StoredProcedure; 
        /// CommandText = GetResourcesAudios" 
        private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand()
        {            
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The text is the procedure name, so the server must hold a procedure called
            // GetResourcesAudios.
            sqlCommand.CommandText = "GetResourcesAudios";

            System.Data.SqlClient.SqlParameter sqlParameter;

            #region "parameters"
            
            // The only parameter is the return value, read back by name in Execute.
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@RETURN_VALUE";
            sqlParameter.SqlDbType = System.Data.SqlDbType.Int;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.ReturnValue;
            sqlCommand.Parameters.Add(sqlParameter);
            #endregion

            return sqlCommand;
        }
        /// <summary>
        /// The Execute function executes the stored procedure and returns an int value.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        public static int Execute(string connectionString)
        {
            int execResult = 0;

            // Execute always uses the server client, whatever the connection string names.
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    // The procedure's rows are discarded; only its return value is kept.
                    sqlCommand.ExecuteNonQuery();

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
        public static System.Data.DataTable ToDataTable(string connectionString)
        {
            var datTable = new System.Data.DataTable();
            // The compact file path needs ".sdf" after the first character, matched with case.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF();
                // Fill opens and closes this connection itself.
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
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand();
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
        /// The ToDataSet function accepts a connection string as parameter and returns a DataSet object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        public static System.Data.DataSet ToDataSet(string connectionString)
        {
            var dataSet = new System.Data.DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));
            // Any other connection string calls the stored procedure.
            System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand();
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand))
                    {
                        // The rows end up in a table named "Table" inside the set.
                        sqlAdapter.Fill(dataSet);
                        sqlCommand.Dispose();
                    }
                }
            }
            return dataSet;
        }

    }
}

namespace SelveDex.DataBase.Procedures
{
    /// <summary>
    /// Finds the highest bookmark category ID. A compact database file gets inline SQL, and a
    /// server gets a stored procedure of the same name.
    /// </summary>
    internal static class GetMaxBookMarkCategoryID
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
            // The result is always a single row with a single MaxID column. For IDs 1, 2 and 7 it
            // holds 7. On an empty table the row is still there, but MaxID is DBNull instead of a
            // number, so readers must check for DBNull before converting.
            sqlCommand.CommandText = "SELECT MAX(ID) AS MaxID FROM BookMarkCategory";

            return sqlCommand;
        }
        /// <summary>
        /// The PrepareSQLServerCommand function creates a SqlCommand object that can be used to execute
        /// Returns a SqlCommand object with the following properties:
        /// CommandType = CommandType.StoredProcedure; 
        /// CommandText = GetMaxBookMarkCategoryID" 
        private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand()
        {            
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The text is the procedure name, so the server must hold a procedure called
            // GetMaxBookMarkCategoryID.
            sqlCommand.CommandText = "GetMaxBookMarkCategoryID";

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

            using (var sqlConnection = new System.Data.SqlClient.SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    // Any MaxID row the procedure selects is discarded. Execute yields only the
                    // value passed by the procedure's RETURN, which is separate from any selected
                    // row.
                    sqlCommand.ExecuteNonQuery();

                    // Unboxed as an int once the procedure has finished.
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
            // ".sdf" after the first character, matched with case, picks the compact file path.
            // Other strings go to the server.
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
                        // The row goes into a table named "Table" inside the set.
                        sqlAdapter.Fill(dataSet);
                        sqlCommand.Dispose();
                    }
                }
            }
            return dataSet;
        }

    }
}

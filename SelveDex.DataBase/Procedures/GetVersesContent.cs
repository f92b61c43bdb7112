namespace SelveDex.DataBase.Procedures
{
    /// <summary>
    /// Reads the text of one resource for an inclusive range of verses in one sura. A compact
    /// database file gets inline SQL, and a server gets a stored procedure of the same name. Every
    /// call opens and closes its own connection, so the class holds no state between calls.
    /// </summary>
    internal static class GetVersesContent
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
        /// sura - the Sura ID of the verse
        /// fVer - the first verse number of the range
        /// tVer - the last verse number of the range
        /// resourceID - The ID of the resource that is being requested
        ///
        /// Returns a SqlCeCommand object with the following properties:
        /// CommandType = CommandType.Text; 
        /// CommandText = String containing the query
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF(short sura, short fVer, short tVer, short resourceID)
        {            
            System.Data.SqlServerCe.SqlCeCommand sqlCommand = new System.Data.SqlServerCe.SqlCeCommand();
            sqlCommand.CommandType = System.Data.CommandType.Text;
            // Both ends of the range are inclusive: fVer 3 and tVer 5 give verses 3, 4 and 5 in
            // that order. With fVer greater than tVer no verse matches and the result has no rows.
            // Only the Value column is selected, so callers get one column per row.
            sqlCommand.CommandText = "SELECT VerseResources.Value " +

                            "FROM VerseResources INNER JOIN Verse ON " +
                            "VerseResources.VerseID = Verse.VerseID " +

                            "WHERE (Verse.SuraID = @Sura) AND " +
                            "(Verse.VerseNum >= @FVer) AND " +
                            "(Verse.VerseNum <= @TVer) AND " +
                            "(VerseResources.ResourceID = @ResourceID) " +

                            "ORDER BY Verse.VerseNum";
            // AddWithValue takes its type from the argument, so these short values are sent as
            // smallint, matching the server-side parameters.
            sqlCommand.Parameters.AddWithValue("@Sura", sura);
            sqlCommand.Parameters.AddWithValue("@FVer", fVer);
            sqlCommand.Parameters.AddWithValue("@TVer", tVer);
            sqlCommand.Parameters.AddWithValue("@ResourceID", resourceID);

            return sqlCommand;
        }
        /// <summary>
        /// The PrepareSQLServerCommand function creates a SqlCommand object that can be used to execute
        /// Parameters:
        /// sura - the Sura ID of the verse
        /// fVer - the first verse number of the range
        /// tVer - the last verse number of the range
        /// resourceID - The ID of the resource that is being requested
        ///
        /// Returns a SqlCommand object with the following properties:
        /// CommandType = CommandType.StoredProcedure; 
        /// CommandText = GetVersesContent" 
        /// Parameters = return value, sura, fVer, tVer and resourceID
        private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand(short sura, short fVer, short tVer, short resourceID)
        {            
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The text is the procedure name, so the server must hold a procedure called
            // GetVersesContent whose parameter names match the ones added below.
            sqlCommand.CommandText = "GetVersesContent";

            System.Data.SqlClient.SqlParameter sqlParameter;

            #region "parameters"
            
            // The return value parameter is added first and read back by name in Execute. Renaming
            // it here means changing that lookup too.
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@RETURN_VALUE";
            sqlParameter.SqlDbType = System.Data.SqlDbType.Int;
            // Zero precision, size and scale leave these to the provider, which is enough for
            // fixed-size types such as int and smallint.
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.ReturnValue;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@Sura";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = sura;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@FVer";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = fVer;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@TVer";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = tVer;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@ResourceID";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = resourceID;
            sqlCommand.Parameters.Add(sqlParameter);
            #endregion

            return sqlCommand;
        }
        /// <summary>
        /// The Execute function executes the stored procedure and returns an int value.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        /// <param name="sura">The sura parameter is used to filter the stored procedure by the current sura.</param>
        /// <param name="fVer">The first verse number of the range</param>
        /// <param name="tVer">The last verse number of the range</param>
        /// <param name="resourceID">The ID of the resource to be retrieved</param>
        public static int Execute(string connectionString, short sura, short fVer, short tVer, short resourceID)
        {
            // Stays 0 when no command is run.
            int execResult = 0;

            // Execute always goes through the server client, whatever file name the connection
            // string holds.
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(sura, fVer, tVer, resourceID);
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    // Any rows the procedure selects are discarded; only its return value is kept.
                    sqlCommand.ExecuteNonQuery();

                    // The return value can only be read after the procedure has finished. The cast
                    // unboxes it as an int.
                    execResult = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                }
                sqlConnection.Close();
            }
            return execResult;
        }
        /// <summary>
        /// The ToDataTable function accepts a connection string, sura number, first verse number and last verse number of the range as parameters and returns a DataTable object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to the database.</param>
        /// <param name="sura">The sura parameter is used to filter the stored procedure by a sura number</param>
        /// <param name="fVer">The first verse number of the range</param>
        /// <param name="tVer">The last verse number of the range</param>
        /// <param name="resourceID">The ID of the resource that is being requested</param>
        public static System.Data.DataTable ToDataTable(string connectionString, short sura, short fVer, short tVer, short resourceID)
        {
            var datTable = new System.Data.DataTable();
            // The compact file path is taken only when ".sdf" appears after the first character.
            // The match is case-sensitive, so ".SDF", or a string starting with ".sdf", goes to
            // the server path.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF(sura, fVer, tVer, resourceID);
                // The connection is not opened here because Fill opens a closed connection itself
                // and closes it again when done.
                using (var cn = new System.Data.SqlServerCe.SqlCeConnection(connectionString))
                {
                    if (sqlCommand != null)
                    {
                        sqlCommand.Connection = cn;
                        using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sqlCommand))
                        {
                            da.Fill(datTable);
                            // Disposing the command leaves the connection alone; the outer using
                            // closes it.
                            sqlCommand.Dispose();
                        }
                    }
                }
            }
            else
            {
                // The server path returns the same single Value column only if the procedure
                // selects it.
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(sura, fVer, tVer, resourceID);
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
        /// The ToDataSet function accepts a connection string, sura number, first verse number and last verse number of the range as parameters and returns a DataSet object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to the database.</param>
        /// <param name="sura">The sura parameter is used to filter the stored procedure by a sura number</param>
        /// <param name="fVer">The first verse number of the range</param>
        /// <param name="tVer">The last verse number of the range</param>
        /// <param name="resourceID">The ID of the resource that is being requested</param>
        public static System.Data.DataSet ToDataSet(string connectionString, short sura, short fVer, short tVer, short resourceID)
        {
            var dataSet = new System.Data.DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, sura, fVer, tVer, resourceID));
            // Any other connection string uses the stored procedure.
            System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(sura, fVer, tVer, resourceID);
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand))
                    {
                        // Fill puts the rows into a new table named "Table" inside the set.
                        sqlAdapter.Fill(dataSet);
                        sqlCommand.Dispose();
                    }
                }
            }
            return dataSet;
        }

    }
}

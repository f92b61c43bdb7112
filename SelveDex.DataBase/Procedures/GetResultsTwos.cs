namespace SelveDex.DataBase.Procedures
{
    /// <summary>
    /// Searches verse text within one sura for one language, returning sura, verse and resource
    /// details for every match. A compact database file gets inline SQL, and a server gets a stored
    /// procedure of the same name.
    /// </summary>
    internal static class GetResultsTwos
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
        /// searchText - the text to be searched
        /// langID - the language ID of the language you want the verse in
        /// suraID - the ID number of the Sura that you want to search through
        ///
        /// Returns a SqlCeCommand object with the following properties:
        /// CommandType = CommandType.Text; 
        /// CommandText = String containing the query
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF(string searchText, short langID, short suraID)
        {            
            System.Data.SqlServerCe.SqlCeCommand sqlCommand = new System.Data.SqlServerCe.SqlCeCommand();
            sqlCommand.CommandType = System.Data.CommandType.Text;
            // Only resources flagged both ApplyInProduction and Enabled are searched. Rows come
            // ordered by sura, verse number and then resource, so several matching resources for
            // one verse sit next to each other.
            sqlCommand.CommandText = "SELECT Sura.SuraID, SuraNameEng, RevealedAt, VerseNum, [Value], " +
                                        "[Resource].ResourceID, [Resource].ResourceName, ResourceTypeID " + 

                                        "FROM VerseResources INNER JOIN " +

                                        "Verse ON VerseResources.VerseID = Verse.VerseID INNER JOIN " +
                                        "Sura ON Verse.SuraID = Sura.SuraID INNER JOIN " +
                                        "[Resource] ON VerseResources.ResourceID = [Resource].ResourceID " + 

                                        "WHERE [Resource].ApplyInProduction = 1 " +
                                        "AND [Resource].[Enabled]= 1 " +
                                        "AND [Value] LIKE @SearchText" +
                                        " AND LanguageID = @LangID" + 
                                        " AND Sura.SuraID = @SuraID" +
                                        " ORDER BY Sura.SuraID, VerseNum, ResourceID";
            // A null search text is sent as an empty string instead of null.
            sqlCommand.Parameters.AddWithValue("@SearchText", searchText ?? string.Empty);
            sqlCommand.Parameters.AddWithValue("@LangID", langID);
            sqlCommand.Parameters.AddWithValue("@SuraID", suraID);
            
            return sqlCommand;
        }
        /// <summary>
        /// The PrepareSQLServerCommand function creates a SqlCommand object that can be used to execute
        /// Parameters:
        /// searchText - the text to be searched
        /// langID - The ID of the language to search
        /// suraID - the id of the Sura you want to search through
        ///
        /// Returns a SqlCommand object with the following properties:
        /// CommandType = CommandType.StoredProcedure; 
        /// CommandText = GetResultsTwos" 
        /// Parameters = return value, searchText, langID and suraID
        private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand(string searchText, short langID, short suraID)
        {            
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The text is the procedure name, so the server must hold a procedure called
            // GetResultsTwos with the parameter names below.
            sqlCommand.CommandText = "GetResultsTwos";

            System.Data.SqlClient.SqlParameter sqlParameter;

            #region "parameters"
            
            // Read back by name in Execute after the procedure runs.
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
            sqlParameter.ParameterName = "@SearchText";
            sqlParameter.SqlDbType = System.Data.SqlDbType.NVarChar;
            sqlParameter.Precision = 0;
            // Search text longer than 4000 characters is cut to that length when sent.
            sqlParameter.Size = 4000;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = searchText;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@LangID";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = langID;
            sqlCommand.Parameters.Add(sqlParameter);
            
            sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.ParameterName = "@SuraID";
            sqlParameter.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParameter.Precision = 0;
            sqlParameter.Size = 0;
            sqlParameter.Scale = 0;
            sqlParameter.SourceColumn = null;
			sqlParameter.Direction = System.Data.ParameterDirection.Input;
			sqlParameter.Value = suraID;
            sqlCommand.Parameters.Add(sqlParameter);
            #endregion

            return sqlCommand;
        }
        /// <summary>
        /// The Execute function executes the stored procedure and returns an int value.
        /// </summary>
        /// <param name="connectionString">The connection string to use when connecting to the database.</param>
        /// <param name="searchText">The search text will search through all the verses</param>
        /// <param name="langID">The language id of the text to search</param>
        /// <param name="suraID">The sura ID parameter is used to filter the stored procedure by sura id</param>
        public static int Execute(string connectionString, string searchText, short langID, short suraID)
        {
            int execResult = 0;

            // Execute always uses the server client, whatever file name the connection string
            // holds.
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection())
            {
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID, suraID);
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    // Any matching rows the procedure returns are discarded here; only the return
                    // value survives.
                    sqlCommand.ExecuteNonQuery();

                    // Read only after the procedure has finished, then unboxed as an int.
                    execResult = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                }
                sqlConnection.Close();
            }
            return execResult;
        }
        /// <summary>
        /// The ToDataTable function accepts a connection string, sura number, search text and language id as parameters and returns a DataTable object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to the database.</param>
        /// <param name="searchText">The search text will search through all the verses</param>
        /// <param name="langID">The language id of the text to search</param>
        /// <param name="suraID">The sura ID parameter is used to filter the stored procedure by sura id</param>
        public static System.Data.DataTable ToDataTable(string connectionString, string searchText, short langID, short suraID)
        {
            var datTable = new System.Data.DataTable();
            // The compact file path needs ".sdf" after the first character, matched with case.
            // Everything else is treated as a server connection string.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF(searchText, langID, suraID);
                // Not opened here; Fill opens and closes the connection around the query.
                using (var cn = new System.Data.SqlServerCe.SqlCeConnection(connectionString))
                {
                    if (sqlCommand != null)
                    {
                        sqlCommand.Connection = cn;
                        using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sqlCommand))
                        {
                            da.Fill(datTable);
                            // Disposing the command does not close the connection; the enclosing
                            // using does.
                            sqlCommand.Dispose();
                        }
                    }
                }
            }
            else
            {
                System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID, suraID);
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
        /// The ToDataSet function accepts a connection string, sura number, search text and language id as parameters and returns a DataSet object containing the result of the query.
        /// </summary>
        /// <param name="connectionString">The connection string to the database.</param>
        /// <param name="searchText">The search text will search through all the verses</param>
        /// <param name="langID">The language id of the text to search</param>
        /// <param name="suraID">The sura ID parameter is used to filter the stored procedure by sura id</param>
        public static System.Data.DataSet ToDataSet(string connectionString, string searchText, short langID, short suraID)
        {
            var dataSet = new System.Data.DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, searchText, langID, suraID));
            // Any other connection string calls the stored procedure.
            System.Data.SqlClient.SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID, suraID);
            using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = sqlConnection;
                    using (var sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand))
                    {
                        // The results land in a table named "Table" inside the returned set.
                        sqlAdapter.Fill(dataSet);
                        sqlCommand.Dispose();
                    }
                }
            }
            return dataSet;
        }

    }
}

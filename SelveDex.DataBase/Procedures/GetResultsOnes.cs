/*
 * Searches verse text by a search pattern and a language, choosing the kind of database from the
 * connection string. ToDataTable sends a connection string holding ".sdf" to a compact file, using
 * a fixed SQL query built by PrepareSQLServerCommandWPF. Any other string goes to the server
 * procedure GetResultsOnes, built by PrepareSQLServerCommand. ToDataSet follows the same split,
 * while Execute always calls the server procedure. Each call builds its own command and connection
 * and keeps no state.
 */
namespace SelveDex.DataBase.Procedures
{
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.OleDb;


    /// <summary>
    /// This object is represents the stored procedure GetResultsOnes.
    /// </summary>
    internal static class GetResultsOnes
    {
        #region helper functions

        /// <summary>
        /// True unless the connection string contains ".vdb3"; the choice of database in this class
        /// rests on ".sdf" instead.
        /// </summary>
        private static bool IsServerDataBase(string connectionString)
        {
            if (connectionString.Contains(".vdb3"))
            {
                return(false);
            }
            return true;
        }
        #endregion

        #region WPF functions
        private static SqlCeCommand PrepareSQLServerCommandWPF(string searchText, short langID)
        {
            SqlCeCommand sqlCommand = new SqlCeCommand ();
          
            sqlCommand.CommandType = System.Data.CommandType.Text;

            // The query joins each verse value to its sura and its resource, keeps only resources
            // that are flagged for production and enabled, and sorts by sura, verse number and
            // resource. The text is matched with LIKE exactly as given, so any % or _ wildcards
            // must already be in searchText. langID is a short written into the SQL as a decimal
            // literal, so 2 gives "AND LanguageID = 2"; only the search text travels as a
            // parameter.
            sqlCommand.CommandText = "SELECT Sura.SuraID, SuraNameEng, RevealedAt, VerseNum, [Value], " +
                                     "[Resource].ResourceID, [Resource].ResourceName, ResourceTypeID " +
                                     "FROM VerseResources " +
                                     "INNER JOIN Verse ON VerseResources.VerseID = Verse.VerseID " +
                                     "INNER JOIN Sura ON Verse.SuraID = Sura.SuraID " +
                                     "INNER JOIN [Resource] ON VerseResources.ResourceID = [Resource].ResourceID " +
                                     "WHERE [Resource].ApplyInProduction = 1 AND [Resource].[Enabled]= 1 " +
                                     "AND [Value] LIKE @SearchText" +
                                     "  AND LanguageID = " + langID + 
                                     " ORDER BY Sura.SuraID, VerseNum, ResourceID";
            // A null searchText is sent as the empty string, which LIKE matches only against empty
            // values.
            sqlCommand.Parameters.AddWithValue("@SearchText", searchText ?? string.Empty);

            return sqlCommand;
        }
        #endregion
        #region Original sql server function
        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure GetResultsOnes.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(string searchText, short langID)
        {
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            // Unlike the compact path, the server procedure receives langID as the SmallInt
            // parameter @LangID rather than as SQL text.
            sqlCommand.CommandText = "GetResultsOnes";
            SqlParameter sqlParam;

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@RETURN_VALUE";
            sqlParam.SqlDbType = System.Data.SqlDbType.Int;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
            
            sqlParam.Direction = System.Data.ParameterDirection.ReturnValue;
          
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@SearchText";
            sqlParam.SqlDbType = System.Data.SqlDbType.NVarChar;
            sqlParam.Precision = 0;
           
            // Size 4000 caps the text that is sent: a longer searchText is cut to 4000 characters.
            sqlParam.Size = 4000;
            
            sqlParam.Scale = 0;
            
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.Input;
           
            sqlParam.Value = searchText;
          
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@LangID";
            sqlParam.SqlDbType = System.Data.SqlDbType.SmallInt;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
            
            sqlParam.Scale = 0;
          
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.Input;
           
            sqlParam.Value = langID;
           
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure GetResultsOnes returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, string searchText, short langID)
        {
            int result = 0;
            SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID);
            using(SqlConnection sqlConnection = new SqlConnection())
            {
                
                sqlConnection.ConnectionString = connectionString;
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                // The return status is set only after ExecuteNonQuery finishes; the (int) cast
                // reads the boxed value from the Int-typed slot.
                result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                sqlConnection.Close();
            }
            return result;
        }

        /// <summary>
        ///This function executes the stored procedure GetResultsOnes returning the data as a single data table.
        /// </summary>
        public static DataTable ToDataTable(string connectionString, string searchText, short langID)
        {
            DataTable result = new DataTable();
            // IndexOf returns a position, so ".sdf" counts only when at least one character comes
            // before it. The match is case-sensitive, so ".SDF" takes the server branch. For "Data
            // Source=x.sdf" the index is 13, and the compact branch runs.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                SqlCeCommand sqlCommand = PrepareSQLServerCommandWPF(searchText, langID);
                using (SqlCeConnection sqlConnection = new SqlCeConnection(connectionString))
                {

                    sqlCommand.Connection = sqlConnection;

                    // The compact adapter, like the server one, opens and closes the connection
                    // itself during Fill.
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlCommand))
                    {

                        adapter.Fill(result);
                        sqlCommand.Dispose();
                    }
                }

            }
            else { 
                SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID);
                using(SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                
                    sqlCommand.Connection = sqlConnection;
                    
                    using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                    {

                        // Rows come back in the shape the server procedure selects, while the
                        // compact branch's columns are fixed by the query text above.
                        adapter.Fill(result);
                        sqlCommand.Dispose();
                    }
                }
            }
            // Both branches fill the same table, so a caller gets an empty table, not null, when
            // nothing matches.
            return result;
        }
        /// <summary>
        ///This function executes the stored procedure GetResultsOnes returning the data as a data set with single table.
        /// </summary>
        public static DataSet ToDataSet(string connectionString, string searchText, short langID)
        {
            DataSet result = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, searchText, langID));
            // Any other connection string calls the server procedure.
            SqlCommand sqlCommand = PrepareSQLServerCommand(searchText, langID);
            
            using(SqlConnection sqlConnection = new SqlConnection(connectionString))
            {              
                // Fill opens the closed connection itself and adds one table for each result set
                // the procedure returns.
                sqlCommand.Connection = sqlConnection;
                using(SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
               
                    adapter.Fill(result);
                    sqlCommand.Dispose();
                }                           
            }
            return result;
        }
    }
}

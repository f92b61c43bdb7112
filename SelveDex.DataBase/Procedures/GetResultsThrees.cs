/*
 * Searches verse text for one resource and one sura. On a compact database file it runs a
 * parameterized SELECT, and on SQL Server it calls the GetResultsThrees stored procedure.
 * ToDataTable and ToDataSet choose the path by whether the connection string holds ".sdf" past its
 * first character. Execute always runs the stored procedure and returns its return code. The two
 * Prepare methods take the same three inputs but handle a null search text differently, and both
 * return commands without a connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class GetResultsThrees
    {
        /// <summary>
        /// Returns false only if the connection string contains ".vdb3".
        /// </summary>
        private static bool IsServerDataBase(string connectionString)
        {
            if (connectionString.Contains(".vdb3"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// GetResultsThrees Stored Procedure code
        /// </summary>
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF(System.String searchText, System.Int16 resoID, System.Int16 suraID)
        {
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            // Only resources with ApplyInProduction = 1 and Enabled = 1 are searched. LIKE treats
            // @SearchText as a pattern, so wildcards must come from the caller: "%light%" finds
            // any Value containing that word, while "light" matches only a Value equal to it. Rows
            // sort by sura, then verse number, then resource.
            cmd.CommandText =
                @"SELECT Sura.SuraID, SuraNameEng, RevealedAt, VerseNum, [Value], [Resource].ResourceID, [Resource].ResourceName, ResourceTypeID FROM VerseResources INNER JOIN Verse ON VerseResources.VerseID = Verse.VerseID INNER JOIN Sura ON Verse.SuraID = Sura.SuraID INNER JOIN [Resource] ON VerseResources.ResourceID = [Resource].ResourceID WHERE [Resource].ApplyInProduction = 1 AND [Resource].[Enabled]= 1 AND [Value] LIKE @SearchText AND Resource.ResourceID = @ResoID AND Sura.SuraID = @SuraID ORDER BY Sura.SuraID, VerseNum, ResourceID";
            // A null search text becomes an empty pattern, which LIKE matches only against empty
            // Values. AddWithValue infers NVarChar for the string and SmallInt for the two Int16
            // IDs.
            cmd.Parameters.AddWithValue("@SearchText", searchText ?? string.Empty);
            cmd.Parameters.AddWithValue("@ResoID", resoID);
            cmd.Parameters.AddWithValue("@SuraID", suraID);
            return cmd;
        }

        /// <summary>
        /// GetResultsThrees Stored Procedure code
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(System.String searchText, System.Int16 resoID, System.Int16 suraID)
        {
            // Parameters are declared in the order return value, @SearchText, @ResoID, @SuraID,
            // each with an explicit SQL type instead of an inferred one.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"GetResultsThrees";
            System.Data.SqlClient.SqlParameter prm = new System.Data.SqlClient.SqlParameter();
            prm.ParameterName = "@RETURN_VALUE";
            prm.SqlDbType = System.Data.SqlDbType.Int;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(prm);
            prm = new System.Data.SqlClient.SqlParameter();
            prm.ParameterName = "@SearchText";
            prm.SqlDbType = System.Data.SqlDbType.NVarChar;
            prm.Precision = 0;
            // With Size set to 4000, a longer search text is cut to its first 4000 characters
            // before it is sent.
            prm.Size = 4000;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            // The text is assigned as given, with no null replacement as in the compact command.
            // ADO.NET treats a null Value as no value supplied for @SearchText.
            prm.Value = searchText;
            cmd.Parameters.Add(prm);
            prm = new System.Data.SqlClient.SqlParameter();
            prm.ParameterName = "@ResoID";
            prm.SqlDbType = System.Data.SqlDbType.SmallInt;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            prm.Value = resoID;
            cmd.Parameters.Add(prm);
            prm = new System.Data.SqlClient.SqlParameter();
            prm.ParameterName = "@SuraID";
            prm.SqlDbType = System.Data.SqlDbType.SmallInt;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            prm.Value = suraID;
            cmd.Parameters.Add(prm);
            return cmd;
        }

        public static System.Int32 Execute(System.String connectionString, System.String searchText, System.Int16 resoID, System.Int16 suraID)
        {
            System.Int32 result = 0;


            SqlCommand cmd = PrepareSQLServerCommand(searchText, resoID, suraID);
            using (SqlConnection connection = new SqlConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                cmd.Connection = connection;
                // The rows found are discarded. Only the return code, set after execution, is read
                // and unboxed to Int32.
                cmd.ExecuteNonQuery();
                result = (System.Int32)cmd.Parameters["@RETURN_VALUE"].Value;
                connection.Close();
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString, System.String searchText, System.Int16 resoID, System.Int16 suraID)
        {

            DataTable dataTableResult = new DataTable();

            // Example: "Data Source=q.sdf" has ".sdf" well past index 0 and runs the compact
            // SELECT, while a server connection string without it runs the stored procedure.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand cmd = PrepareSQLServerCommandWPF(searchText, resoID, suraID);
                using (System.Data.SqlServerCe.SqlCeConnection connection = new System.Data.SqlServerCe.SqlCeConnection(connectionString))
                {
                    cmd.Connection = connection;
                    using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dataTableResult);
                        cmd.Dispose();
                    }
                }
            }
            else
            {
                // Fill opens the closed connection and closes it when finished, so neither branch
                // calls Open.
                using (SqlCommand cmd = PrepareSQLServerCommand(searchText, resoID, suraID))
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    cmd.Connection = connection;
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dataTableResult);
                        cmd.Dispose();
                    }
                }
            }


            return dataTableResult;
        }

        public static DataSet ToDataSet(System.String connectionString, System.String searchText, System.Int16 resoID, System.Int16 suraID)
        {
            // On a server, each result set becomes its own table in the DataSet.
            DataSet dataSetResult = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, searchText, resoID, suraID));

            // The adapter names the tables it adds Table, Table1 and so on, in the order the
            // procedure returns them.
            SqlCommand cmd = PrepareSQLServerCommand(searchText, resoID, suraID);
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                cmd.Connection = connection;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dataSetResult);
                    cmd.Dispose();
                }
            }

            return dataSetResult;
        }
    }
}

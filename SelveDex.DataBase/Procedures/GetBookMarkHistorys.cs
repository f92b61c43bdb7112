/*
 * Reads the bookmark history list. On a compact database file it runs a direct SELECT, and on SQL
 * Server it calls the GetBookMarkHistorys stored procedure. ToDataTable and ToDataSet choose the
 * path by whether the connection string contains ".sdf" after its first character. Execute always
 * uses the stored procedure and returns only its return code. Each Prepare method returns a
 * command with no connection, and the caller attaches one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class GetBookMarkHistorys
    {
        /// <summary>
        /// Returns false only for strings containing ".vdb3". The path choice in this class is made
        /// by the ".sdf" checks instead.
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
        /// GetBookMarkHistorys Stored Procedure code
        /// </summary>
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF()
        {
            System.Data.SqlServerCe.SqlCeCommand selectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            selectCommand.CommandType = System.Data.CommandType.Text;
            // The inner join keeps only history rows whose CatID matches a category and adds that
            // category's title as the column Category. It skips rows with an ID of 0 or below and
            // sorts by the history title.
            selectCommand.CommandText = @"SELECT BookMarkHistory.*, BookMarkCategory.Title AS Category FROM BookMarkHistory INNER JOIN BookMarkCategory ON BookMarkHistory.CatID = BookMarkCategory.ID WHERE BookMarkHistory.ID > 0 ORDER BY BookMarkHistory.Title";

            return selectCommand;
        }
        private static SqlCommand PrepareSQLServerCommand()
        {
            // No input parameters are sent. @RETURN_VALUE is the only parameter, and the server
            // fills it after execution.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"GetBookMarkHistorys";
            System.Data.SqlClient.SqlParameter prm = new System.Data.SqlClient.SqlParameter();
            prm.ParameterName = "@RETURN_VALUE";
            prm.SqlDbType = System.Data.SqlDbType.Int;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(prm);

            return cmd;
        }

        public static System.Int32 Execute(System.String connectionString)
        {
            System.Int32 result = 0;


            SqlCommand cmd = PrepareSQLServerCommand();
            using (SqlConnection connection = new SqlConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                cmd.Connection = connection;
                // Any rows the procedure selects are discarded. The result is the procedure's
                // return code, and the unboxing cast to Int32 throws if that value is not an int.
                cmd.ExecuteNonQuery();
                result = (System.Int32)cmd.Parameters["@RETURN_VALUE"].Value;
                connection.Close();
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString)
        {
            DataTable dataTableResult = new DataTable();

            // Example: "Data Source=bm.sdf" gives an index above 0 and takes the compact query,
            // while a SQL Server string without ".sdf" runs the stored procedure.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand cmd = PrepareSQLServerCommandWPF();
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
                // Neither branch calls Open, because Fill opens the closed connection and closes
                // it when finished.
                using (SqlCommand cmd = PrepareSQLServerCommand())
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

        public static DataSet ToDataSet(System.String connectionString)
        {
            // On a server, each result set becomes its own table in the DataSet.
            DataSet dataSetResult = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));

            SqlCommand cmd = PrepareSQLServerCommand();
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

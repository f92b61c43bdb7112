/*
 * Deletes one BookMarkHistory row by its SmallInt ID. On a compact database file it runs a plain
 * DELETE, and on SQL Server it calls the DeleteBookMarkHistory stored procedure. Execute picks the
 * path from the connection string and turns the affected row count into 1 or 0. ToDataTable and
 * ToDataSet always take the stored procedure path and return whatever result sets it produces.
 * Each Prepare method returns an unconnected command, and the caller attaches the connection
 * before running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class DeleteBookMarkHistory
    {
        /// <summary>
        /// Returns false only when the connection string contains ".vdb3". Every other string,
        /// including ones naming a .sdf file, counts as a server database.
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
        /// DeleteBookMarkHistory Stored Procedure code
        /// </summary>
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF(System.Int16 iD)
        {
            // Builds a parameterized text DELETE for the compact engine, which runs the SQL
            // directly instead of a stored procedure. The ID is bound as a SmallInt parameter and
            // is never spliced into the SQL text.
            System.Data.SqlServerCe.SqlCeCommand deleteCommand = new System.Data.SqlServerCe.SqlCeCommand();
            deleteCommand.CommandType = System.Data.CommandType.Text;
            deleteCommand.CommandText = @"DELETE FROM BookMarkHistory WHERE ID = @ID";

            System.Data.SqlServerCe.SqlCeParameter prm = new System.Data.SqlServerCe.SqlCeParameter();
            prm.ParameterName = "@ID";
            prm.SqlDbType = System.Data.SqlDbType.SmallInt;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            prm.Value = iD;
            deleteCommand.Parameters.Add(prm);

            return deleteCommand;
        }

        private static SqlCommand PrepareSQLServerCommand(System.Int16 iD)
        {
            // Parameters are added in order: the return value first, then @ID. The server fills
            // @RETURN_VALUE, but Execute reads only the row count.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"DeleteBookMarkHistory";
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
            prm.ParameterName = "@ID";
            prm.SqlDbType = System.Data.SqlDbType.SmallInt;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            prm.Value = iD;
            cmd.Parameters.Add(prm);
            return cmd;
        }

        public static System.Int32 Execute(System.String connectionString, System.Int16 iD)
        {
            System.Int32 result = 0;

            // IndexOf must be above 0, so ".sdf" has to appear after at least one character. "Data
            // Source=x.sdf" takes the compact branch, and a string without ".sdf" goes to SQL
            // Server.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                var cmdWPF = PrepareSQLServerCommandWPF(iD);
                using (var connection = new System.Data.SqlServerCe.SqlCeConnection())
                {
                    connection.ConnectionString = connectionString;
                    connection.Open();
                    cmdWPF.Connection = connection;
                    // Any positive count maps to 1. Deleting an existing ID 5 affects one row and
                    // yields 1, while an ID with no matching row yields 0.
                    if (cmdWPF.ExecuteNonQuery() > 0)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    connection.Close();
                }
            }
            else
            {
                SqlCommand cmd = PrepareSQLServerCommand(iD);
                using (SqlConnection connection = new SqlConnection())
                {
                    connection.ConnectionString = connectionString;
                    connection.Open();
                    cmd.Connection = connection;
                    // The count here is whatever the server reports for the procedure. If it
                    // reports no rows, for example -1 when row counting is off, the result is 0.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    connection.Close();
                }
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString, System.Int16 iD)
        {
            DataTable dataTableResult = new DataTable();

            // There is no .sdf check here, so this always calls the stored procedure. The
            // connection is never opened explicitly because SqlDataAdapter.Fill opens a closed
            // connection and closes it again.
            using (SqlCommand cmd = PrepareSQLServerCommand(iD))
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                cmd.Connection = connection;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dataTableResult);
                    cmd.Dispose();
                }
            }


            return dataTableResult;
        }

        public static DataSet ToDataSet(System.String connectionString, System.Int16 iD)
        {
            DataSet dataSetResult = new DataSet();

            // Each result set the procedure returns becomes its own table in the DataSet. Like
            // ToDataTable, this method never uses the compact path.
            SqlCommand cmd = PrepareSQLServerCommand(iD);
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

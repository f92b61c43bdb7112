/*
 * Reads the bug types. On a compact database file it runs a direct SELECT that returns all BugType
 * rows ordered by SOrder, and on SQL Server it calls the GetBugTypes stored procedure. ToDataTable
 * and ToDataSet pick the path from the connection string. Execute always calls the stored
 * procedure and returns just its return code. Commands are built without a connection, and the
 * calling method attaches one before use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class GetBugTypes
    {
        /// <summary>
        /// Yields false only when ".vdb3" appears in the connection string. The other methods route
        /// by ".sdf" instead.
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
        /// GetBugTypes Stored Procedure code
        /// </summary>
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF()
        {
            System.Data.SqlServerCe.SqlCeCommand selectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            selectCommand.CommandType = System.Data.CommandType.Text;
            // Returns every BugType column and row, ascending by SOrder, with no parameters
            // involved.
            selectCommand.CommandText = @"SELECT * FROM BugType ORDER BY SOrder";

            return selectCommand;
        }
        private static SqlCommand PrepareSQLServerCommand()
        {
            // The only parameter is @RETURN_VALUE, which the server sets once the procedure
            // finishes.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"GetBugTypes";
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
                // ExecuteNonQuery discards any rows. The return code is read only afterwards,
                // because a ReturnValue parameter is filled when execution ends.
                cmd.ExecuteNonQuery();
                result = (System.Int32)cmd.Parameters["@RETURN_VALUE"].Value;
                connection.Close();
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString)
        {
            DataTable dataTableResult = new DataTable();

            // ".sdf" must appear past index 0. A connection string naming a .sdf file takes the
            // compact SELECT, and anything else takes the stored procedure.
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
                // Neither branch opens the connection, because Fill opens a closed connection and
                // closes it again after reading.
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

            // The command is disposed inside the adapter block after Fill has read all result
            // sets. The connection's using block then disposes the connection.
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

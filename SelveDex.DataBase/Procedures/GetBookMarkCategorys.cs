/*
 * Reads the bookmark categories from one of two database kinds, chosen by the connection string. A
 * connection string with ".sdf" after its first character is read from a SQL Server Compact file
 * with a plain text query. Any other connection string goes to SQL Server, which runs the stored
 * procedure GetBookMarkCategorys. Execute only runs the procedure and returns its return code,
 * while ToDataTable and ToDataSet fill and return the rows.
 */
namespace SelveDex.DataBase
{
    using System;
    using System.Data;
    using SelveDex.DataObjects;
    namespace Procedures
    {
        internal static class GetBookMarkCategorys
        {
            private static bool IsServerDataBase(string connectionString)
            {
                return (!connectionString.Contains(".vdb3"));
            }
            private static System.Data.SqlServerCe.SqlCeCommand PrepareSQLServerCommandWPF()
            {
                // The compact query does its own filtering: rows with ID zero or below are left
                // out, and the rest come back sorted by Title.
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM BookMarkCategory WHERE ID > 0 ORDER BY Title");
                cmd.CommandType = System.Data.CommandType.Text;
                return cmd;
            }
            private static System.Data.SqlClient.SqlCommand PrepareSQLServerCommand()
            {
                // The filtering and ordering for SQL Server live inside the stored procedure, so
                // this command only names it and adds no input parameters.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("GetBookMarkCategorys");
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                System.Data.SqlClient.SqlParameter q_0 = new System.Data.SqlClient.SqlParameter();
                q_0.ParameterName = "@RETURN_VALUE";
                q_0.SqlDbType = System.Data.SqlDbType.Int;
                q_0.Precision = 0;
                q_0.Size = 0;
                q_0.Scale = 0;
                q_0.SourceColumn = null;
                // Each command built here carries this return-value slot, which ADO.NET fills
                // after the procedure runs. Execute reads it by the name "@RETURN_VALUE", so the
                // two names must stay the same.
                q_0.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(q_0);
                return cmd;
            }
            /// <summary>
            /// This method always uses SQL Server, whatever the connection string says. It never
            /// fills a result set; it only runs the procedure and gives back its integer return
            /// code.
            /// </summary>
            public static int Execute(string connectionString)
            {
                int __RetVal = 0;
                System.Data.SqlClient.SqlCommand cmd = PrepareSQLServerCommand();
                using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection())
                {
                    cn.ConnectionString = connectionString;
                    cn.Open();
                    cmd.Connection = cn;
                    cmd.ExecuteNonQuery();
                    // The cast turns the return-value parameter into an int once ExecuteNonQuery
                    // has finished.
                    __RetVal = ((int)(cmd.Parameters["@RETURN_VALUE"].Value));
                    cn.Close();
                }
                // Return Value
                return __RetVal;
            }
            public static System.Data.DataTable ToDataTable(string connectionString)
            {
                System.Data.DataTable returnValue = new System.Data.DataTable();
                // The test needs ".sdf" at index 1 or later. For example, "Data Source=cat.sdf"
                // takes the compact branch, while a string that starts with ".sdf" has index 0 and
                // goes to SQL Server.
                if (connectionString.IndexOf(".sdf") > 0)
                {
                    System.Data.SqlServerCe.SqlCeCommand cmd = PrepareSQLServerCommandWPF();
                    using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(connectionString))
                    {
                        cmd.Connection = cn;
                        using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(cmd))
                        {
                            // Fill opens the closed connection itself and closes it again, so no
                            // Open call is needed here.
                            da.Fill(returnValue);
                            cmd.Dispose();
                        }
                    }
                }
                else
                {
                    System.Data.SqlClient.SqlCommand cmd = PrepareSQLServerCommand();
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(connectionString))
                    {
                        cmd.Connection = cn;
                        using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            da.Fill(returnValue);
                            cmd.Dispose();
                        }
                    }
                }
                return (returnValue);
            }
            /// <summary>
            /// Like ToDataTable, a compact file takes the compact query; any other connection
            /// string calls the server stored procedure.
            /// </summary>
            public static System.Data.DataSet ToDataSet(string connectionString)
            {
                // On SQL Server, Fill adds one table for each result set the procedure returns.
                System.Data.DataSet returnValue = new System.Data.DataSet();
                // A compact database file is read by the compact query of ToDataTable.
                if (connectionString.IndexOf(".sdf") > 0)
                    return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString));
                System.Data.SqlClient.SqlCommand cmd = PrepareSQLServerCommand();
                using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    cmd.Connection = cn;
                    using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                    {
                        da.Fill(returnValue);
                        cmd.Dispose();
                    }
                }
                return (returnValue);
            }
        }
    }
}

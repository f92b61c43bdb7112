/*
 * Lists the distinct ruku numbers found among a sura's verses. On a compact database file it runs
 * a direct SELECT, and on SQL Server it calls the GetRukusBySura stored procedure. ToDataTable and
 * ToDataSet route by whether ".sdf" appears in the connection string past index 0. Execute always
 * calls the stored procedure and yields only its return code. Each Prepare method returns a
 * command without a connection, which the caller attaches before filling.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class GetRukusBySura
    {
        /// <summary>
        /// Returns false only when the string contains ".vdb3". Routing in this class relies on the
        /// ".sdf" tests instead.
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
        /// GetRukusBySura Stored Procedure code
        /// </summary>
        private static System.Data.SqlServerCe.SqlCeCommand PrepareSqlCeServerCommandWPF(System.Int16 suraID)
        {
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            // DISTINCT collapses repeats: verses of a sura carrying ruku numbers 1, 1, 2, 3 give
            // the three rows 1, 2, 3 in ascending order. A sura ID with no verses gives an empty
            // table.
            cmd.CommandText =
                @"SELECT Distinct RukuNum FROM Verse WHERE SuraID = @SuraID ORDER BY RukuNum";
            // AddWithValue infers SmallInt from the Int16 argument, matching the type the server
            // command declares explicitly.
            cmd.Parameters.AddWithValue("@SuraID", suraID);
            return cmd;
        }
        private static SqlCommand PrepareSQLServerCommand(System.Int16 suraID)
        {
            // The return value parameter comes first, then @SuraID as SmallInt, so the Int16 value
            // is sent without conversion.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"GetRukusBySura";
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

        public static System.Int32 Execute(System.String connectionString, System.Int16 suraID)
        {
            System.Int32 result = 0;


            SqlCommand cmd = PrepareSQLServerCommand(suraID);
            using (SqlConnection connection = new SqlConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                cmd.Connection = connection;
                // Selected rows are discarded. The procedure's return code is read after execution
                // and unboxed to Int32, which throws if it is not an int.
                cmd.ExecuteNonQuery();
                result = (System.Int32)cmd.Parameters["@RETURN_VALUE"].Value;
                connection.Close();
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString, System.Int16 suraID)
        {
            DataTable dataTableResult = new DataTable();

            // Example: "Data Source=r.sdf" takes the compact query, while a server string with no
            // ".sdf" runs the procedure.
            if (connectionString.IndexOf(".sdf") > 0)
            {
                System.Data.SqlServerCe.SqlCeCommand cmd = PrepareSqlCeServerCommandWPF(suraID);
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
                // Neither branch needs an Open call, because Fill opens a closed connection and
                // closes it again.
                using (SqlCommand cmd = PrepareSQLServerCommand(suraID))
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

        public static DataSet ToDataSet(System.String connectionString, System.Int16 suraID)
        {
            // On a server, each result set the procedure returns becomes its own table in the
            // DataSet.
            DataSet dataSetResult = new DataSet();
            // A compact database file is read by the compact query of ToDataTable.
            if (connectionString.IndexOf(".sdf") > 0)
                return DataObjectPropertyController.ToDataSet(ToDataTable(connectionString, suraID));

            // The command is disposed inside the adapter block once Fill has read all results. The
            // using block then disposes the connection.
            SqlCommand cmd = PrepareSQLServerCommand(suraID);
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

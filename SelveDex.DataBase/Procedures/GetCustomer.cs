/*
 * Loads a customer by its BigInt ID through the GetCustomer stored procedure on SQL Server. There
 * is no compact database path, so every method builds the same procedure command. Execute returns
 * the procedure's return code, while ToDataTable and ToDataSet return the rows it selects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace SelveDex.DataBase.Procedures
{
    internal static class GetCustomer
    {
        /// <summary>
        /// Returns false only when the connection string contains ".vdb3", and true otherwise.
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
        /// GetCustomer Stored Procedure code
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(System.Int64 customerID)
        {
            // The return value parameter is declared first and @CustomerID second. The Int64 ID is
            // sent as BigInt, so its full range fits.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = @"GetCustomer";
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
            prm.ParameterName = "@CustomerID";
            prm.SqlDbType = System.Data.SqlDbType.BigInt;
            prm.Precision = 0;
            prm.Size = 0;
            prm.Scale = 0;
            prm.SourceColumn = null;
            prm.Direction = System.Data.ParameterDirection.Input;
            prm.Value = customerID;
            cmd.Parameters.Add(prm);
            return cmd;
        }

        public static System.Int32 Execute(System.String connectionString, System.Int64 customerID)
        {
            System.Int32 result = 0;


            SqlCommand cmd = PrepareSQLServerCommand(customerID);
            using (SqlConnection connection = new SqlConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                cmd.Connection = connection;
                // Any selected rows are thrown away. After execution, @RETURN_VALUE holds the
                // procedure's return code, which is unboxed to Int32.
                cmd.ExecuteNonQuery();
                result = (System.Int32)cmd.Parameters["@RETURN_VALUE"].Value;
                connection.Close();
            }

            return result;
        }

        public static DataTable ToDataTable(System.String connectionString, System.Int64 customerID)
        {
            DataTable dataTableResult = new DataTable();


            // The connection string always goes to SqlConnection, whatever file it names. Fill
            // opens and closes that connection itself.
            using (SqlCommand cmd = PrepareSQLServerCommand(customerID))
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

        public static DataSet ToDataSet(System.String connectionString, System.Int64 customerID)
        {
            DataSet dataSetResult = new DataSet();

            // Each result set from the procedure is added as its own table, named Table, Table1
            // and so on in the order it arrives.
            SqlCommand cmd = PrepareSQLServerCommand(customerID);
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

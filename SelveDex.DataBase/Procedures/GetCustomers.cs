/*
 * Runs the GetCustomers stored procedure on SQL Server in one of three ways. Execute returns the
 * procedure's integer return value, and ToDataTable and ToDataSet fill ADO.NET containers with its
 * result rows. Each public method builds a fresh command through PrepareSQLServerCommand, attaches
 * a connection of its own and disposes that connection before returning, so calls share no state.
 */
namespace SelveDex.DataBase.Procedures
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;

    /// <summary>
    /// you can do some extra cool stuff here.
    /// if you need database specific parameters
    /// </summary>
    internal static class GetCustomers
    {
        #region Private Methods
        /// <summary>
        /// Returns false only when the text contains ".vdb3", so "Data Source=c.vdb3" gives false
        /// and any other string gives true; a null string throws.
        /// </summary>
        private static bool IsServerDataBase(string connectionString)
        {
            if (connectionString.Contains(".vdb3"))
            {
                return false;
            }

            return true;
        }

        private static SqlCommand PrepareSQLServerCommand()
        {
            var command = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "GetCustomers"
            };

            var parameter = new SqlParameter
            {
                ParameterName = "@RETURN_VALUE",
                SqlDbType = SqlDbType.Int,
                Precision = 0,
                Size = 0,
                Scale = 0,
                SourceColumn = null,
                Direction = ParameterDirection.ReturnValue
            };

            command.Parameters.Add(parameter);

            return command;
        }
        #endregion Private Methods

        #region Internal Methods

        public static int Execute(string connectionString)
        {
            int executeResult = 0;

            var sqlCommand = PrepareSQLServerCommand();


            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = connectionString;
                conn.Open();
                sqlCommand.Connection = conn;
                sqlCommand.ExecuteNonQuery();
                // The return value is filled in only once ExecuteNonQuery has finished, so this
                // read must come after that call.
                executeResult = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                conn.Close();
            }


            return executeResult;
        }

        public static DataTable ToDataTable(string connectionString)
        {
            var dt = new DataTable();
           
            var sqlCommand = PrepareSQLServerCommand();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                sqlCommand.Connection = conn;
                using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand))
                {
                    // Fill opens the still-closed connection itself and closes it again, which is
                    // why this method has no Open call.
                    da.Fill(dt);
                    sqlCommand.Dispose();
                }
            }
            

            return dt;
        }

        public static DataSet ToDataSet(string connectionString)
        {
            var ds = new DataSet();
          
                var sqlCommand = PrepareSQLServerCommand();

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    sqlCommand.Connection = conn;
                    using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand))
                    {
                        // Each result set the procedure returns becomes its own table in ds.
                        da.Fill(ds);
                        sqlCommand.Dispose();
                    }
                }

            return ds;
        }
        #endregion Internal Methods
    }
}

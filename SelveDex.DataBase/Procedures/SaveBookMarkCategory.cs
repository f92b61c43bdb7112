/*
 * Saves one bookmark category, made of an ID and a title, and picks the engine from the connection
 * string. When the first ".sdf" in the connection string starts past position 0, the row is
 * inserted into SQL Server Compact through an inline INSERT. Otherwise the values go to the
 * SaveBookMarkCategory stored procedure on SQL Server. Two builders create the matching command
 * with its parameters already bound, and Execute, ToDataTable and ToDataSet attach a new
 * connection, run the command and dispose the connection. Execute and ToDataTable branch on the
 * connection string, while ToDataSet always takes the SQL Server path.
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
    internal static class SaveBookMarkCategory
    {
        #region Private Methods
        /// <summary>
        /// Returns false only when ".vdb3" occurs in the text and true for any other string; a null
        /// string throws.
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
        /// Builds the SQL Server Compact form: a plain parameterised INSERT into BookMarkCategory,
        /// which has no return-value parameter because this path calls no stored procedure.
        /// </summary>
        private static SqlCeCommand PrepareSQLServerCommandWPF(System.Int16 iD,System.String title)
        {
            var command = new SqlCeCommand
            {
                CommandType = CommandType.Text,
                CommandText = "INSERT INTO BookMarkCategory (ID, Title) VALUES(@ID, @Title)",
            };


            var parameter = new SqlCeParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.SmallInt,
                Precision = 0,
                Size = 0,
                Scale = 0,
                SourceColumn = null,
                Direction = ParameterDirection.Input,
                Value = iD
            };
            
            command.Parameters.Add(parameter);

            parameter = new SqlCeParameter
            {
                ParameterName = "@Title",
                SqlDbType = SqlDbType.NVarChar,
                Precision = 0,
                Size = 100,
                Scale = 0,
                SourceColumn = null,
                Direction = ParameterDirection.Input,
                Value = title
            };
            
            command.Parameters.Add(parameter);

            return command;
        }

        private static SqlCommand PrepareSQLServerCommand(System.Int16 iD,System.String title)
        {
            var command = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "SaveBookMarkCategory"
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

            parameter = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.SmallInt,
                Precision = 0,
                Size = 0,
                Scale = 0,
                SourceColumn = null,
                Direction = ParameterDirection.Input,
                Value = iD
            };
            
            command.Parameters.Add(parameter);

            parameter = new SqlParameter
            {
                ParameterName = "@Title",
                SqlDbType = SqlDbType.NVarChar,
                Precision = 0,
                Size = 100,
                Scale = 0,
                SourceColumn = null,
                Direction = ParameterDirection.Input,
                Value = title
            };
            
            command.Parameters.Add(parameter);

            return command;
        }
        #endregion Private Methods

        #region Internal Methods

        public static int Execute(string connectionString,
            System.Int16 iD,System.String title)
        {
            int executeResult = 0;

            // IndexOf must be greater than zero, so "Data Source=a.sdf" takes this branch, while a
            // string with no ".sdf" (IndexOf -1) or one that starts with it (IndexOf 0) goes to
            // SQL Server.
            if(connectionString.IndexOf(".sdf")>0)
            {
                var wpfCommand = PrepareSQLServerCommandWPF(iD,title);

                using (SqlCeConnection connWPF = new SqlCeConnection())
                {
                    connWPF.ConnectionString = connectionString;
                    connWPF.Open();
                    wpfCommand.Connection = connWPF;
                    var result = wpfCommand.ExecuteNonQuery();
                    // Rows affected are reduced to a flag: 1 for one or more inserted rows and 0
                    // for none.
                    if (result > 0) executeResult = 1; else executeResult = 0;
                    connWPF.Close();
                }
            }
            else
            {
                var sqlCommand = PrepareSQLServerCommand(iD,title);

                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = connectionString;
                    conn.Open();
                    sqlCommand.Connection = conn;
                    var result = sqlCommand.ExecuteNonQuery();
                    // A stored procedure that reports no row count makes ExecuteNonQuery return
                    // -1, which also ends up as 0 here.
                    if (result > 0) executeResult = 1; else executeResult = 0;
                    conn.Close();
                }
            }


            return executeResult;
        }

        public static DataTable ToDataTable(string connectionString,
            System.Int16 iD,System.String title)
        {
            var dt = new DataTable();
            // Uses the same .sdf test as Execute, so both methods pick the same engine for a given
            // connection string.
            if(connectionString.IndexOf(".sdf")>0)
            {
                var wpfCommand = PrepareSQLServerCommandWPF(iD,title);
                using (SqlCeConnection connWPF = new SqlCeConnection(connectionString))
                {
                    wpfCommand.Connection = connWPF;
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(wpfCommand))
                    {
                        // The INSERT returns no result set, so the row is stored but dt comes back
                        // with no rows; Fill opens and closes the connection itself.
                        da.Fill(dt);
                        wpfCommand.Dispose();
                    }
                }
            }
            else
            {
                var sqlCommand = PrepareSQLServerCommand(iD,title);

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    sqlCommand.Connection = conn;
                    using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand))
                    {
                        // Fill opens the closed connection on its own, runs the procedure and adds
                        // any rows it returns to dt.
                        da.Fill(dt);
                        sqlCommand.Dispose();
                    }
                }
            }

            return dt;
        }

        public static DataSet ToDataSet(string connectionString,
            System.Int16 iD,System.String title)
        {
            var ds = new DataSet();

            // This method has no .sdf branch, so a Compact connection string is handed to
            // SqlConnection as well.
            var sqlCommand = PrepareSQLServerCommand(iD,title);

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                sqlCommand.Connection = conn;
                using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand))
                {
                    da.Fill(ds);
                    sqlCommand.Dispose();
                }
            }

            return ds;
        }
        #endregion Internal Methods
    }
}

/*
 * Sends a customer's ID and names to the server procedure SaveCustomer over SqlClient, whatever
 * the connection string. PrepareSQLServerCommand builds a new command with a return-value slot and
 * three inputs. Execute returns the procedure's integer status, while ToDataTable and ToDataSet
 * run the same procedure and return any rows it selects. Each call uses its own command and
 * connection.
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
    /// This object is represents the stored procedure SaveCustomer.
    /// </summary>
    internal static partial class SaveCustomer
    {
        #region helper functions

        /// <summary>
        /// Returns false only when the connection string contains ".vdb3", and true otherwise.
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

        #region Original functions

        /// <summary>
        ///This function creates and prepares the sqlCommand object to be used when calling the stored procedure SaveCustomer.
        /// </summary>
        private static SqlCommand PrepareSQLServerCommand(long customerID, string firstName, string lastName)
        {
            SqlCommand sqlCommand = new SqlCommand ();
           
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
           
            sqlCommand.CommandText = "SaveCustomer";
            SqlParameter sqlParam;

            sqlParam = new SqlParameter();
            // Execute reads the status back under this name, so the two must match.
            sqlParam.ParameterName = "@RETURN_VALUE";
            sqlParam.SqlDbType = System.Data.SqlDbType.Int;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 0;
            
            sqlParam.Scale = 0;
            
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.ReturnValue;
           
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@CustomerID";
            // BigInt carries the full range of the long customerID. A customer without an ID
            // reaches here with a value below 1, since the public wrapper treats such IDs as
            // unset.
            sqlParam.SqlDbType = System.Data.SqlDbType.BigInt;
            sqlParam.Precision = 0;
          
            sqlParam.Size = 0;
           
            sqlParam.Scale = 0;
          
            sqlParam.SourceColumn = null;
           
            sqlParam.Direction = System.Data.ParameterDirection.Input;
           
            sqlParam.Value = customerID;
           
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@FirstName";
            // NChar with Size 10 means a first name longer than 10 characters is cut to 10 when
            // sent.
            sqlParam.SqlDbType = System.Data.SqlDbType.NChar;
            sqlParam.Precision = 0;
          
            sqlParam.Size = 10;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
            
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            
            sqlParam.Value = firstName;
          
            sqlCommand.Parameters.Add(sqlParam);

            sqlParam = new SqlParameter();
            sqlParam.ParameterName = "@LastName";
            // The last name has the same 10-character NChar limit.
            sqlParam.SqlDbType = System.Data.SqlDbType.NChar;
            sqlParam.Precision = 0;
           
            sqlParam.Size = 10;
           
            sqlParam.Scale = 0;
           
            sqlParam.SourceColumn = null;
          
            sqlParam.Direction = System.Data.ParameterDirection.Input;
           
            sqlParam.Value = lastName;
            
            sqlCommand.Parameters.Add(sqlParam);

            return sqlCommand;
        }
        #endregion
        /// <summary>
        ///This function executes the stored procedure SaveCustomer returning the return value of the stored procedure.
        /// </summary>
        public static int Execute(string connectionString, long customerID, string firstName, string lastName)
        {
            int result = 0;
            SqlCommand sqlCommand = PrepareSQLServerCommand(customerID, firstName, lastName);
            using(SqlConnection sqlConnection = new SqlConnection())
            {
                
                sqlConnection.ConnectionString = connectionString;
                // The connection is opened by hand because ExecuteNonQuery needs it open; the
                // using block closes it if the call throws.
                sqlConnection.Open();
                sqlCommand.Connection = sqlConnection;

                sqlCommand.ExecuteNonQuery();

                // Convert.ToInt32 turns the boxed status into an int once ExecuteNonQuery has
                // finished. The wrapper in SelveDex.DataBase reads a positive value as a new
                // customer ID.
                result =System.Convert.ToInt32(sqlCommand.Parameters["@RETURN_VALUE"].Value);
                sqlConnection.Close();
            }
            return result;
        }
         /// <summary>
         /// Runs the same procedure through a data adapter, so the save happens and any rows the
         /// procedure selects fill the table; if it selects none, the table comes back empty.
         /// </summary>
         public static DataTable ToDataTable(string connectionString, long customerID, string firstName, string lastName)
         {
            DataTable resultValue = new DataTable();
            SqlCommand cmd = PrepareSQLServerCommand(customerID, firstName, lastName);
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
					// The connection stays closed here, because Fill opens and closes it itself.
					cmd.Connection = cn;
                    
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(resultValue);
                        
                        cmd.Dispose();
                    }
                }
            return resultValue;
         }
         /// <summary>
         /// Works like ToDataTable, but Fill adds one table for each result set the procedure
         /// returns, named Table, Table1 and so on. Each call runs the save again.
         /// </summary>
         public static DataSet ToDataSet(string connectionString, long customerID, string firstName, string lastName)
         {
            DataSet resultValue = new DataSet();
            SqlCommand cmd = PrepareSQLServerCommand(customerID, firstName, lastName);
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
					cmd.Connection = cn;
                    
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(resultValue);
                        
                        cmd.Dispose();
                    }
                }
            return resultValue;
         }
    }
}

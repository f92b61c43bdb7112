namespace SelveDex.DataBase
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Security.Permissions;
    using System.Data.SqlClient;

 
   /// <summary>
    /// Wrapper object for the stored procedure GetJuz.
    /// </summary>
    public static class GetJuz
    {
        #region Private methods

            /// <summary>
            ///This function executes the stored procedure GetJuz returning the data as a DataTable.
            /// </summary>
            private static DataTable ToTable(string connectionString, long juzID)
            {
                // Private forwarder to Procedures.GetJuz.ToDataTable, which always queries SQL
                // Server through the GetJuz procedure.
                return (Procedures.GetJuz.ToDataTable(connectionString, juzID));
            }
        #endregion
        #region members
        public static T ToRecord<T>(string connectionString, long juzID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString, juzID), ref _outputFields);
        }
        private static Object[,] _outputFields = null;
        #endregion
    }
}

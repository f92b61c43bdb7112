namespace SelveDex.DataBase
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Security.Permissions;
    using System.Data.SqlClient;
    using SelveDex.DataObjects;
using SelveDex.DataBase.Procedures;

 
   /// <summary>
    /// Wrapper object for the stored procedure GetMaxBookMarkCategoryID.
    /// </summary>
    public static class GetMaxBookMarkCategoryID
    {
        #region Private methods

            /// <summary>
            ///This function executes the stored procedure GetMaxBookMarkCategoryID returning the data as a DataTable.
            /// </summary>
            private static DataTable ToTable(string connectionString)
            {
                // Private forwarder to Procedures.GetMaxBookMarkCategoryID.ToDataTable. Only the
                // connection string is passed, and no DataSet form exists here.
                return (Procedures.GetMaxBookMarkCategoryID.ToDataTable(connectionString));
            }
        #endregion
        #region members
        public static T ToRecord<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString), ref _outputFields);
        }
        private static Object[,] _outputFields = null;
        #endregion
    }
}

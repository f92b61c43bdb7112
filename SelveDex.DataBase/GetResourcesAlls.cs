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
    /// Wrapper object for the stored procedure GetResourcesAlls.
    /// </summary>
    public static class GetResourcesAlls
    {
        #region Private methods

            /// <summary>
            ///This function executes the stored procedure GetResourcesAlls returning the data as a DataSet.
            /// </summary>
            private static DataSet ToDataSet(string connectionString)
            {
                // Both members are private and only forward to Procedures.GetResourcesAlls. No
                // arguments besides the connection string are passed.
                return (Procedures.GetResourcesAlls.ToDataSet(connectionString));
            }
            /// <summary>
            ///This function executes the stored procedure GetResourcesAlls returning the data as a DataTable.
            /// </summary>
            private static DataTable ToTable(string connectionString)
            {
                // Returns the same rows as ToDataSet, but as a single table instead of a DataSet.
                return (Procedures.GetResourcesAlls.ToDataTable(connectionString));
            }
        #endregion
        #region members
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
        }
        private static Object[,] _outputFields = null;
        #endregion
    }
}

namespace SelveDex.DataBase
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Security.Permissions;
    using System.Data.SqlClient;

 
   /// <summary>
    /// Wrapper object for the stored procedure GetVersesBySura.
    /// </summary>
    public static class GetVersesBySura
    {
        #region Private methods

            /// <summary>
            ///This function executes the stored procedure GetVersesBySura returning the data as a DataSet.
            /// </summary>
            private static DataSet ToDataSet(string connectionString, Int16 suraID)
            {
                // Both members are private forwarders to Procedures.GetVersesBySura, passing suraID
                // unchanged.
                return (Procedures.GetVersesBySura.ToDataSet(connectionString, suraID));
            }
            /// <summary>
            ///This function executes the stored procedure GetVersesBySura returning the data as a DataTable.
            /// </summary>
            private static DataTable ToTable(string connectionString, Int16 suraID)
            {
                // Returns the same rows as ToDataSet, but as a single table.
                return (Procedures.GetVersesBySura.ToDataTable(connectionString, suraID));
            }
        #endregion
        #region members
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, Int16 suraID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, suraID), ref _outputFields);
        }
        private static Object[,] _outputFields = null;
        #endregion
    }
}

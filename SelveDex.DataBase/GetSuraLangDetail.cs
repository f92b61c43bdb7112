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
    /// Wrapper object for the stored procedure GetSuraLangDetail.
    /// </summary>
    public static class GetSuraLangDetail
    {
        #region Private methods

            /// <summary>
            ///This function executes the stored procedure GetSuraLangDetail returning the data as a DataTable.
            /// </summary>
            private static DataTable ToTable(string connectionString, Int16 suraID, Int16 langID)
            {
                // Private forwarder to Procedures.GetSuraLangDetail.ToDataTable. suraID and langID
                // are passed unchanged, and no DataSet form exists here.
                return (Procedures.GetSuraLangDetail.ToDataTable(connectionString, suraID, langID));
            }
        #endregion
        #region members
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, Int16 suraID, Int16 langID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, suraID, langID), ref _outputFields);
        }
        private static Object[,] _outputFields = null;
        #endregion
    }
}

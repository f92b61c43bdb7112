/*
 * Passes search text and a language ID through the procedure layer and maps the returned table
 * into an observable list of T with DataObjectPropertyController. Both values reach the procedure
 * unchanged and in the same order.
 */
namespace SelveDex.DataBase {
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    public static class GetResultsOnes
    {
        /// <summary>
        /// Both methods are private forwards to the procedure class of the same name. Nothing
        /// outside this class can reach them.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, string searchText, short langID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, searchText, langID), ref _outputFields);
        }
        /// <summary>
        /// Shared by every call and every T. It is passed by ref, so anything the controller stores
        /// stays for later calls.
        /// </summary>
        private static object[,] _outputFields = null ;
        private static DataSet ToDataSet(string connectionString, string searchText, short langID)
        {
            return SelveDex.DataBase.Procedures.GetResultsOnes.ToDataSet(connectionString, searchText, langID);
        }
        private static DataTable ToTable(string connectionString, string searchText, short langID)
        {
            return SelveDex.DataBase.Procedures.GetResultsOnes.ToDataTable(connectionString, searchText, langID);
        }
        
    }
}

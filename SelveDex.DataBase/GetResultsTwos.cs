/*
 * Passes search text, a language ID and a sura ID to the procedure layer and maps the returned
 * table into an observable list of T through DataObjectPropertyController.
 */
using System.Data;

namespace SelveDex.DataBase
{
    /// <summary>
    /// Passes search-result queries unchanged to the procedure helper of the same name.
    /// </summary>
    public static class GetResultsTwos
    {
        private static DataSet ToDataSet(string connectionString, string searchText, short langID, short suraID)
        {
            return (DataBase.Procedures.GetResultsTwos.ToDataSet(connectionString, searchText, langID, suraID));
        }
        private static DataTable ToTable(string connectionString, string searchText, short langID, short suraID)
        {
            return (DataBase.Procedures.GetResultsTwos.ToDataTable(connectionString, searchText, langID, suraID));
        }
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, string searchText, short langID, short suraID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            // ToTable runs first, and its table goes to the controller together with the static
            // field map.
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, searchText, langID, suraID), ref _outputFields);
        }
        /// <summary>
        /// Kept for the life of the class and reused by every call.
        /// </summary>
        private static object[,] _outputFields = null;
    }
}

/*
 * Reads bug types as a table through the procedure layer, then has DataObjectPropertyController
 * turn it into an observable list of T, sharing one static field map across calls.
 */
using System.Data;

namespace SelveDex.DataBase
{
    /// <summary>
    /// Passes bug-type queries unchanged to the procedure helper of the same name.
    /// </summary>
    public static class GetBugTypes
    {
        private static DataSet ToDataSet(string connectionString)
        {
            return (DataBase.Procedures.GetBugTypes.ToDataSet(connectionString));
        }
        private static DataTable ToTable(string connectionString)
        {
            return (DataBase.Procedures.GetBugTypes.ToDataTable(connectionString));
        }
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
        }
        /// <summary>
        /// Null at start; passed by ref, so anything the controller stores here outlives each call.
        /// </summary>
        private static object[,] _outputFields = null;
    }
}

/*
 * Loads bookmark history records. ToList reads the table from the procedure class and turns each
 * row into a new T through DataObjectPropertyController.ToList.
 */
namespace SelveDex.DataBase {
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    public static class GetBookMarkHistorys
    {
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
        }
        /// <summary>
        /// One field layout for the whole class, set by the first call whose table has a row and
        /// reused after that.
        /// </summary>
        private static object[,] _outputFields = null ;
        private static DataSet ToDataSet(string connectionString)
        {
            return SelveDex.DataBase.Procedures.GetBookMarkHistorys.ToDataSet(connectionString);
        }
        private static DataTable ToTable(string connectionString)
        {
            return SelveDex.DataBase.Procedures.GetBookMarkHistorys.ToDataTable(connectionString);
        }
        
    }
}

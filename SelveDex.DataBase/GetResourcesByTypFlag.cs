/*
 * Reads resources filtered by a flag and a short resource type through the procedure layer. ToList
 * takes that table and has DataObjectPropertyController map it into an observable list of T.
 */
namespace SelveDex.DataBase {
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    public static class GetResourcesByTypFlag
    {
        /// <summary>
        /// Both methods are private forwards to the procedure class of the same name. flag and
        /// resourceTyp pass through unchanged.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, bool flag, short resourceTyp) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, flag, resourceTyp), ref _outputFields);
        }
        /// <summary>
        /// One slot for the whole class: any value the controller writes here by ref is reused on
        /// later calls, whatever T is.
        /// </summary>
        private static object[,] _outputFields = null ;
        private static DataSet ToDataSet(string connectionString, bool flag, short resourceTyp)
        {
            return SelveDex.DataBase.Procedures.GetResourcesByTypFlag.ToDataSet(connectionString, flag, resourceTyp);
        }
        private static DataTable ToTable(string connectionString, bool flag, short resourceTyp)
        {
            return SelveDex.DataBase.Procedures.GetResourcesByTypFlag.ToDataTable(connectionString, flag, resourceTyp);
        }
        
    }
}

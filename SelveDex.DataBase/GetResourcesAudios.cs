/*
 * Loads the table from the GetResourcesAudios procedure class and maps its rows into an
 * ObservableCollection of T through DataObjectPropertyController, handing over _outputFields by
 * reference.
 */
using System.Data;
using SelveDex.DataBase.Procedures;

namespace SelveDex.DataBase
{
    public static class GetResourcesAudios
    {
        private static DataSet ToDataSet(string connectionString)
        {
            return Procedures.GetResourcesAudios.ToDataSet(connectionString);
        }

        private static DataTable ToTable(string connectionString)
        {
            return Procedures.GetResourcesAudios.ToDataTable(connectionString);
        }

        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
        }
        /// <summary>
        /// Only ToList uses this field, and it shares it whatever T is. A value the mapper assigns
        /// through the ref parameter stays here for the next call.
        /// </summary>
        static object[,] _outputFields = null;
    }
}

/*
 * Maps the table from the GetMaxBookMarkHistoryID procedure class to one record of type T.
 * _outputFields is passed by reference, so whatever the mapper stores there persists between
 * calls.
 */
using System.Data;
using SelveDex.DataBase.Procedures;

namespace SelveDex.DataBase
{
    public static class GetMaxBookMarkHistoryID
    {

        private static DataTable ToTable(string connectionString)
        {
            return Procedures.GetMaxBookMarkHistoryID.ToDataTable(connectionString);
        }

        public static T ToRecord<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString), ref _outputFields);
        }
        static object[,] _outputFields = null;
    }
}

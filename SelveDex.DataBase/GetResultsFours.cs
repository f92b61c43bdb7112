/*
 * Runs the GetResultsFours procedure class with a search text and a resource ID, then maps the
 * resulting table into an ObservableCollection of T through DataObjectPropertyController.
 */
using System;
using System.Data;
using SelveDex.DataBase.Procedures;

namespace SelveDex.DataBase
{
    public static class GetResultsFours
    {
        private static DataSet ToDataSet(string connectionString, System.String searchText, System.Int16 resoID)
        {
            return Procedures.GetResultsFours.ToDataSet(connectionString, searchText, resoID);
        }

        private static DataTable ToTable(string connectionString, System.String searchText, System.Int16 resoID)
        {
            return Procedures.GetResultsFours.ToDataTable(connectionString, searchText, resoID);
        }

        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, System.String searchText, System.Int16 resoID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            // searchText and resoID pass unchanged to the procedure class. This single static
            // _outputFields is shared by every call, whatever T or arguments are used.
            return DataObjectPropertyController.ToList<T>(ToTable(connectionString, searchText, resoID), ref _outputFields);
        }
        static object[,] _outputFields = null;
    }
}

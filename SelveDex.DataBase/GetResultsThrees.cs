/*
 * Passes the search text and two Int16 IDs to the Procedures wrapper to get a DataTable, then has
 * DataObjectPropertyController map its rows into an observable collection of T. ToList is the only
 * public entry point.
 */
namespace SelveDex.DataBase
{
	using System;
	using System.Data;
	using System.Data.Common;
	using SelveDex.DataObjects;
	using SelveDex.DataObjects.Tables;
	using SelveDex.DataBase.Procedures;

	public static class GetResultsThrees
	{
		private static DataSet ToDataSet(string connectionString, string searchText, Int16 resoID, Int16 suraID)
		{
			return SelveDex.DataBase.Procedures.GetResultsThrees.ToDataSet(connectionString, searchText, resoID, suraID);
		}

		private static DataTable ToTable(string connectionString, string searchText, Int16 resoID, Int16 suraID)
		{
			return SelveDex.DataBase.Procedures.GetResultsThrees.ToDataTable(connectionString, searchText, resoID, suraID);
		}

		public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, string searchText, Int16 resoID, Int16 suraID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
		{
			return DataObjectPropertyController.ToList<T>(ToTable(connectionString, searchText, resoID, suraID), ref _outputFields);
		}
		/// <summary>
		/// The field is static and passed by ref, so any value the controller stores here is kept
		/// for every later call, whatever T is.
		/// </summary>
		private static object[,] _outputFields = null;
	}
}

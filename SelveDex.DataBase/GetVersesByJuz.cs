/*
 * Gets the rows for one Int16 juz ID from the Procedures wrapper as a DataTable, then has
 * DataObjectPropertyController map them into an observable collection of T.
 */
namespace SelveDex.DataBase
{
	using System;
	using System.Data;
	using System.Data.Common;
	using SelveDex.DataObjects;
	using SelveDex.DataObjects.Tables;
	using SelveDex.DataBase.Procedures;

	public static class GetVersesByJuz
	{
		private static DataSet ToDataSet(string connectionString, Int16 juzID)
		{
			return SelveDex.DataBase.Procedures.GetVersesByJuz.ToDataSet(connectionString, juzID);
		}

		private static DataTable ToTable(string connectionString, Int16 juzID)
		{
			return SelveDex.DataBase.Procedures.GetVersesByJuz.ToDataTable(connectionString, juzID);
		}

		public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, Int16 juzID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
		{
			return DataObjectPropertyController.ToList<T>(ToTable(connectionString, juzID), ref _outputFields);
		}
		/// <summary>
		/// This field is shared by all calls and all T. It is passed by ref, so any value the
		/// controller stores here is kept for later calls.
		/// </summary>
		private static object[,] _outputFields = null;
	}
}

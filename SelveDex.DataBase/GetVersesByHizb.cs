/*
 * Reads the verses for one hizb number into a DataTable and maps them into an observable
 * collection of T, one item per returned row.
 */
using System.Data;

namespace SelveDex.DataBase
{
public static class GetVersesByHizb
{
	public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, short hizb) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToList<T>(ToTable(connectionString, hizb), ref _outputFields);
	}
	/// <summary>
	/// This field is static and passed by reference, so a value the mapper assigns here is kept for
	/// every later call, whatever T it uses.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataSet ToDataSet(string connectionString, short hizb)
	{
		return Procedures.GetVersesByHizb.ToDataSet(connectionString,hizb);
	}
	private static DataTable ToTable(string connectionString, short hizb)
	{
		return Procedures.GetVersesByHizb.ToDataTable(connectionString,hizb);
	}
}
}

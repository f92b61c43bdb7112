/*
 * Reads all rows returned by Procedures.GetSuras into a DataTable and maps them into an observable
 * collection of T.
 */
using System.Data;

namespace SelveDex.DataBase
{
public static class GetSuras
{
	public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
	}
	/// <summary>
	/// This field is shared by every ToList call of any T. Because it is passed by reference,
	/// whatever the mapper stores here persists between calls.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataSet ToDataSet(string connectionString)
	{
		return Procedures.GetSuras.ToDataSet(connectionString);
	}
	private static DataTable ToTable(string connectionString)
	{
		return Procedures.GetSuras.ToDataTable(connectionString);
	}
}
}

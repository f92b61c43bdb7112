/*
 * Lists customers by reading one table from the procedure layer and letting
 * DataObjectPropertyController map its rows into an observable list of T.
 */
using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Thin wrapper that lists customers through the procedure layer.
/// </summary>
public static class GetCustomers
{
	public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToList<T>(ToTable(connectionString), ref _outputFields);
	}
	/// <summary>
	/// Passed by ref and kept across calls.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString)
	{
		return Procedures.GetCustomers.ToDataTable(connectionString);
	}
}
}

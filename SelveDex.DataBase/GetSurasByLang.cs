/*
 * Reads the suras for one language ID into a DataTable and maps them into an observable collection
 * of T, one item per returned row.
 */
using System.Data;

namespace SelveDex.DataBase
{
public static class GetSurasByLang
{
	public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(string connectionString, short langID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToList<T>(ToTable(connectionString, langID), ref _outputFields);
	}
	/// <summary>
	/// This field is static and passed by reference, so a value the mapper assigns is kept for
	/// later calls, whichever T they use.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataSet ToDataSet(string connectionString, short langID)
	{
		return Procedures.GetSurasByLang.ToDataSet(connectionString,langID);
	}
	private static DataTable ToTable(string connectionString, short langID)
	{
		return Procedures.GetSurasByLang.ToDataTable(connectionString,langID);
	}
}
}

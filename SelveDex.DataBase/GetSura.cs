/*
 * Reads one sura by ID into a DataTable and maps it into a new record of type T.
 */
using System.Data;

namespace SelveDex.DataBase
{
public static class GetSura
{
	public static T ToRecord<T>(string connectionString, long suraID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString, suraID), ref _outputFields);
	}
	/// <summary>
	/// This field is passed by reference on each call, so a value the mapper assigns stays here for
	/// later calls.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString, long suraID)
	{
		return Procedures.GetSura.ToDataTable(connectionString,suraID);
	}
}
}

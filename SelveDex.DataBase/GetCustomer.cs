/*
 * Reads one customer by ID into a DataTable through Procedures.GetCustomer and maps it into a new
 * record of type T.
 */
using System.Data;

namespace SelveDex.DataBase
{
public static class GetCustomer
{
	public static T ToRecord<T>(string connectionString, long customerID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString, customerID), ref _outputFields);
	}
	/// <summary>
	/// This field is passed by reference, so any value DataObjectPropertyController assigns stays
	/// here for later calls, whatever T they use.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString, long customerID)
	{
		return Procedures.GetCustomer.ToDataTable(connectionString,customerID);
	}
}
}

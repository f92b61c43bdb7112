using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Thin wrapper that fetches one customer by ID through the procedure layer.
/// </summary>
public static class GetCustomer
{
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString, long customerID)
	{
		return Procedures.GetCustomer.ToDataTable(connectionString,customerID);
	}
}
}

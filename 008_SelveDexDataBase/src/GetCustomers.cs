using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Thin wrapper that lists customers through the procedure layer.
/// </summary>
public static class GetCustomers
{
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString)
	{
		return Procedures.GetCustomers.ToDataTable(connectionString);
	}
}
}

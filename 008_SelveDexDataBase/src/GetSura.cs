using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Thin wrapper that fetches one sura by ID through the procedure layer.
/// </summary>
public static class GetSura
{
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString, long suraID)
	{
		return Procedures.GetSura.ToDataTable(connectionString,suraID);
	}
}
}

using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Thin wrapper that lists suras for one language ID, as a table or a set.
/// </summary>
public static class GetSurasByLang
{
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

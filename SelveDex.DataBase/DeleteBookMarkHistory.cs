using SelveDex.DataObjects.Tables;

namespace SelveDex.DataBase
{
/// <summary>
/// Deletes a bookmark history entry; only the record's ID is used to find it.
/// </summary>
public static class DeleteBookMarkHistory
{
	public static int Execute(string connectionString, BookMarkHistory record)
	{
		int ReturnValue = 0;
		// Returns the status reported by the procedure layer's delete.
		ReturnValue = Procedures.DeleteBookMarkHistory.Execute(connectionString,record.ID);
		return ReturnValue;
	}
	
}
}

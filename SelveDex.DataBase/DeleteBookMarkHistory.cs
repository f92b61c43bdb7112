/*
 * Deletes a bookmark history row by passing only the record's ID to the procedure wrapper.
 */
using SelveDex.DataObjects.Tables;

namespace SelveDex.DataBase
{
public static class DeleteBookMarkHistory
{
	public static int Execute(string connectionString, BookMarkHistory record)
	{
		return Procedures.DeleteBookMarkHistory.Execute(connectionString,record.ID);
	}
	
}
}

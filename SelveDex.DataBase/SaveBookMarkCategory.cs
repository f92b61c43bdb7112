/*
 * Saves a bookmark category by passing the record's ID and Title to the procedure wrapper.
 */
using SelveDex.DataObjects.Tables;

namespace SelveDex.DataBase
{
public static class SaveBookMarkCategory
{
	public static int Execute(string connectionString, BookMarkCategory record)
	{
		return Procedures.SaveBookMarkCategory.Execute(connectionString,record.ID,record.Title);
	}
	
}
}

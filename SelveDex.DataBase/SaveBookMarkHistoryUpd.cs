/*
 * Passes the record's ID, Title and CatID to the Procedures wrapper and returns its Int32 result.
 * A null record throws.
 */
namespace SelveDex.DataBase
{
	using System;
	using SelveDex.DataObjects;
	using SelveDex.DataBase.Procedures;

	public static class SaveBookMarkHistoryUpd
	{
		public static Int32 Execute(String connectionString, SelveDex.DataObjects.Tables.BookMarkHistory record)
		{
			return SelveDex.DataBase.Procedures.SaveBookMarkHistoryUpd.Execute(connectionString, record.ID, record.Title, record.CatID);
		}
	}
}

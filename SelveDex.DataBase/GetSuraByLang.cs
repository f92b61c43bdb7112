/*
 * Reads the rows for a sura ID and a language ID, then maps them into one object of type T with
 * DataObjectPropertyController.ToRecord.
 */
namespace SelveDex.DataBase
{
	using System;
	using System.Data;
	using System.Data.Common;
	using SelveDex.DataObjects;
	using SelveDex.DataObjects.Tables;
	using SelveDex.DataBase.Procedures;

	public static class GetSuraByLang
	{
		/// <summary>
		/// The Procedures wrapper always uses SqlConnection and the GetSuraByLang stored procedure,
		/// and sends both IDs as SmallInt.
		/// </summary>
		private static DataTable ToTable(string connectionString, Int16 suraID, Int16 langID)
		{
			return SelveDex.DataBase.Procedures.GetSuraByLang.ToDataTable(connectionString, suraID, langID);
		}

		public static T ToRecord<T>(string connectionString, Int16 suraID, Int16 langID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
		{
			return DataObjectPropertyController.ToRecord<T>(ToTable(connectionString, suraID, langID), ref _outputFields);
		}
		private static object[,] _outputFields = null;
	}
}

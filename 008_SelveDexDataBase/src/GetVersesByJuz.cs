namespace SelveDex.DataBase
{
	using System;
	using System.Data;
	using System.Data.Common;
	using SelveDex.DataObjects;
	using SelveDex.DataObjects.Tables;
	using SelveDex.DataObjects.Results;
	using SelveDex.DataBase.Procedures;

	public static class GetVersesByJuz
	{
		/// <summary>
		/// Both methods pass juzID through unchanged to the procedure class of the same name and
		/// return whatever it fills.
		/// </summary>
		private static DataSet ToDataSet(string connectionString, Int16 juzID)
		{
			return SelveDex.DataBase.Procedures.GetVersesByJuz.ToDataSet(connectionString, juzID);
		}

		private static DataTable ToTable(string connectionString, Int16 juzID)
		{
			return SelveDex.DataBase.Procedures.GetVersesByJuz.ToDataTable(connectionString, juzID);
		}

		private static object[,] _outputFields = null;
	}
}

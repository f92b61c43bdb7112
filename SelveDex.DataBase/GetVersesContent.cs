using System.Data;

namespace SelveDex.DataBase
{
/// <summary>
/// Reads verse content for one sura, one resource and the fVer to tVer arguments. The resulting
/// table is mapped into an observable collection of T.
/// </summary>
public static class GetVersesContent
{
	public static System.Collections.ObjectModel.ObservableCollection<T> ToRList<T>(string connectionString, short sura, short fVer, short tVer, short resourceID) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
	{
		return DataObjectPropertyController.ToList<T>(ToTable(connectionString, sura, fVer, tVer, resourceID), ref _outputFields);
	}
	/// <summary>
	/// This field is shared by all ToRList calls. Because it is passed by reference, a value
	/// assigned during mapping persists between calls.
	/// </summary>
	private static object[,] _outputFields = null;
	
	private static DataTable ToTable(string connectionString, short sura, short fVer, short tVer, short resourceID)
	{
		return Procedures.GetVersesContent.ToDataTable(connectionString,sura,fVer,tVer,resourceID);
	}
}
}

/*
 * Saves a BookMarkHistory record by passing its ID, Title, BookMark, CatID and BMDTime, in that
 * order, to the procedure class and returning its integer result.
 */
namespace SelveDex.DataBase {
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    
    public static class SaveBookMarkHistory
    {
        public static int Execute(string connectionString, SelveDex.DataObjects.Tables.BookMarkHistory record)
        {
            return SelveDex.DataBase.Procedures.SaveBookMarkHistory.Execute(connectionString, record.ID, record.Title, record.BookMark, record.CatID, record.BMDTime);
        }
    }
}

namespace SelveDex.UI
{
    /// <summary>
    /// The typed DataSet behind the bookmark history grid: its one table holds ID, Title, BookMark,
    /// Category, CatID and CDate.
    /// </summary>
    public class DsGen : System.Data.DataSet
    {
        public DsGen()
        {
            System.Data.DataTable history = Tables.Add("BookMarkHistory");
            history.Columns.Add("ID", typeof(short));
            history.Columns.Add("Title", typeof(string));
            history.Columns.Add("BookMark", typeof(string));
            history.Columns.Add("Category", typeof(string));
            history.Columns.Add("CatID", typeof(short));
            history.Columns.Add("CDate", typeof(System.DateTime));
        }
    }
}

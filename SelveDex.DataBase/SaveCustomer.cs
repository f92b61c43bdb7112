namespace SelveDex.DataBase
{
    using System.Data.SqlTypes;
    using System.Security.Permissions;
    using System.Data.SqlClient;
    using SelveDex.DataObjects;
    using SelveDex.DataObjects.Tables;
using SelveDex.DataBase.Procedures;

 
   /// <summary>
    /// Wrapper object for the stored procedure SaveCustomer.
    /// </summary>
    public static class SaveCustomer
    {
        #region Public methods

            /// <summary>
            /// This function updates the given DataObject 
            ///     - A new Id is returned to the object if it had none
            ///     - It returns the return value of the stored procedure
            /// </summary>
            public static int Execute(string connectionString, Customer record)
            {
                // A null record throws before the procedure runs.
                // With CustomerID 0 and a return value of 42, the record gets ID 42. A record
                // already holding ID 7 keeps it, whatever is returned. The return value is passed
                // back unchanged either way.
                int resultExecute = Procedures.SaveCustomer.Execute(connectionString, record.CustomerID, record.FirstName, record.LastName);

                // Set the primary key to the returned value
                if ((record.CustomerID < 1) && (resultExecute > 0))
                    record.CustomerID = resultExecute;
                return (resultExecute);
            }
        #endregion
    }
}

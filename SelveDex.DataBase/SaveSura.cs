using SelveDex.DataObjects.Tables;
using SelveDex.DataBase.Procedures;
using System;

namespace SelveDex.DataBase
{
    /// <summary>
    /// This static class provides Save method for Entity Sura 
    /// which handles <see cref="System.Data.SqlClient"/> or <see cref="System.Data.SqlServerCe"/>.
    /// </summary>
    public static class SaveSura
    {
        #region Static Methods
        /// <summary>
        /// Saves the changes to Manual Sql String 
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="record">Sura record to save.</param>
        /// <returns></returns>
        public static int Execute(string connectionString, Sura  record)
        {
            // record must not be null. Its SuraID and SuraName are passed on unchanged, and the
            // procedure's result is returned as it comes back.
            return Procedures.SaveSura.Execute(connectionString, record.SuraID, record.SuraName);
        }
        #endregion Static Methods
    }
}

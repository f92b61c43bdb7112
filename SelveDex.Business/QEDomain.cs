/*
 * Reads and writes records for the app by passing the connection string held in the base class's
 * SystemCredential, plus each method's own arguments, to a matching member of the DataBase
 * namespace, returning either one record or an ObservableCollection. Each public query, save or
 * delete method has an Async partner and a Completed handler property. The partner calls the plain
 * method on the calling thread and reports the result, or the exception it caught, through that
 * handler with a null sender. Read partners build DataEventArgs themselves and skip the query when
 * no handler is set. Save and delete partners refuse null records, save partners also validate
 * first, and these partners report through base.RaiseEvent, with an AsyncResult on failure. Apart
 * from the credentials given to the constructor and the handler properties, the class keeps no
 * state between calls.
 */
using System;
using System.Collections.ObjectModel;
using SelveDex.DataBase;
using SelveDex.DataObjects.Authentication;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;
using Quran.ErrorManagement;
using SelveDex.Business.Interfaces;
namespace SelveDex.Business
{
    //------------------
    // Summary
    // * Implementation of the QEDomain, which contains every model used in the app.
    //------------------
    public class QEDomain : Base.BaseDomain, IQEDomain
    {
        //This constructor is being called when there is an action needed that requires a
        //call to DataBase.
        public QEDomain(SystemCredential systemCredential, UserCredential userCredential) : base(systemCredential, userCredential) { }

        /// <summary>
        /// The handler is a public settable property, not an event, so assigning it with = replaces
        /// any handler already there, and outside code can also invoke it directly. Every Completed
        /// property below works the same way.
        /// </summary>
        public EventHandler<DataEventArgs<Customer>> GetCustomersCompleted { get; set; }
        /// <summary>
        /// The query returns whatever collection DataBase.GetCustomers.ToList produces, with
        /// nothing added, filtered or sorted in this class.
        /// </summary>
        public ObservableCollection<Customer> GetCustomers()
        {
            return DataBase.GetCustomers.ToList<Customer>(base.SystemCredential.ConnectionString);
        }

        #region GetCustomersAsync()
        /// <summary>
        /// Despite the name, nothing here starts a thread or task: GetCustomers runs and the
        /// handler is invoked before this method returns, with null as sender.
        /// </summary>
        public void GetCustomersAsync()
        {
            try
            {
                // Because this check runs before the query, no handler means nothing is fetched
                // and the call has no effect at all.
                if (GetCustomersCompleted == null) return;
                // The try covers both the query and the handler call, so an exception thrown
                // inside the handler itself also lands in the catch below.
                GetCustomersCompleted(null, new DataEventArgs<Customer>(GetCustomers()));
            }
            catch (Exception ex)
            {
                // Failure is reported through the same handler using the DataEventArgs constructor
                // that takes an exception, and the exception is not rethrown. A handler therefore
                // has to tell data from error on its own.
                GetCustomersCompleted(null, new DataEventArgs<Customer>(ex));
            }
        }
        #endregion

        /// <summary>
        /// This uses the same DataEventArgs&lt;Customer&gt; type as GetCustomersCompleted, but the
        /// args are built from a single Customer rather than a collection, so one argument type
        /// carries both shapes.
        /// </summary>
        public EventHandler<DataEventArgs<Customer>> GetCustomerCompleted { get; set; }
        #region GetCustomerAsync(long customerID)

        public void GetCustomerAsync(long customerID)
        {
            try
            {
                if (GetCustomerCompleted == null) return;
                // GetCustomer is called only when a handler is set, and its result, including
                // whatever ToRecord yields for an ID with no row, goes to the handler as is.
                GetCustomerCompleted(null, new DataEventArgs<Customer>(GetCustomer(customerID)));
            }
            catch (Exception ex)
            {
                GetCustomerCompleted(null, new DataEventArgs<Customer>(ex));
            }
        }

        #endregion

        /// <summary>
        /// The ID is a long here, while the sura, juz and language lookups further down mostly take
        /// short values. It goes to ToRecord as the only argument after the connection string.
        /// </summary>
        public Customer GetCustomer(long customerID)
        {
            return DataBase.GetCustomer.ToRecord<Customer>(SystemCredential.ConnectionString, customerID);
        }

        /// <summary>
        /// Unlike the read handlers, this one is not tested for null before the save runs.
        /// SaveCustomerAsync writes the record first and then hands this property to
        /// base.RaiseEvent.
        /// </summary>
        public EventHandler<DataEventArgs<Customer>> SaveCustomerCompleted { get; set; }
        /// <summary>
        /// Returns false without touching the database for a null record or one that fails
        /// ValidateSave, and true once Execute returns. Anything thrown by ValidateSave or Execute
        /// propagates to the caller rather than turning into false.
        /// </summary>
        public bool SaveCustomer(Customer record)
        {

            if (record == null) return false;
            // ValidateSave is called on the record and also receives the same record as its
            // argument. The null test above must stay first, or this call would throw
            // NullReferenceException.
            if (!record.ValidateSave(record)) return false;
            DataBase.SaveCustomer.Execute(base.SystemCredential.ConnectionString, record);
            return true;
        }

        /// <summary>
        /// Unlike the read wrappers, the save runs whether or not a handler is set.
        /// </summary>
        public void SaveCustomerAsync(Customer record)
        {
            try
            {
                // A false result ends the call quietly: no completion event is raised for a null
                // or invalid record, so a caller waiting on SaveCustomerCompleted hears nothing in
                // that case.
                if (!SaveCustomer(record)) return;
                // On success the same record that was passed in is raised to the handler.
                base.RaiseEvent<Customer>(null, SaveCustomerCompleted, record);
            }
            catch (RuleException ex)
            {
                // This clause must stay ahead of the general Exception clause. C# rejects a catch
                // of a derived type placed after its base type. It hands the collected
                // ex.RuleExceptions to AsyncResult instead of the exception object.
                base.RaiseEvent<Customer>(null, SaveCustomerCompleted, record, new AsyncResult(ex.RuleExceptions));
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped whole in AsyncResult. In both failure paths the
                // original record still travels with the result, so the handler can tell which
                // record failed.
                base.RaiseEvent<Customer>(null, SaveCustomerCompleted, record, new AsyncResult(ex));
            }
        }

        public EventHandler<DataEventArgs<Sura>> GetSuraCompleted { get; set; }
        #region GetSuraAsync(long suraID)

        /// <summary>
        /// suraID is a long here, while GetSuraByLang takes a short. A value such as 40000, above
        /// short.MaxValue of 32767, can be passed to this method but not to that one.
        /// </summary>
        public void GetSuraAsync(long suraID)
        {
            try
            {
                if (GetSuraCompleted == null) return;
                // GetSura runs only when a handler is set, and the catch also covers the handler
                // call.
                GetSuraCompleted(null, new DataEventArgs<Sura>(GetSura(suraID)));
            }
            catch (Exception ex)
            {
                GetSuraCompleted(null, new DataEventArgs<Sura>(ex));
            }
        }

        #endregion

        public Sura GetSura(long suraID)
        {
            return DataBase.GetSura.ToRecord<Sura>(SystemCredential.ConnectionString, suraID);
        }

        public EventHandler<DataEventArgs<Sura>> GetSurasCompleted { get; set; }
        #region GetSurasAsync()
        public void GetSurasAsync()
        {
            try
            {
                // A collection result, not a single Sura, is wrapped here. GetSuraCompleted and
                // GetSurasCompleted are separate properties, so setting one does not make the
                // other fire.
                if (GetSurasCompleted == null) return;
                GetSurasCompleted(null, new DataEventArgs<Sura>(GetSuras()));
            }
            catch (Exception ex)
            {
                GetSurasCompleted(null, new DataEventArgs<Sura>(ex));
            }
        }
        #endregion

        public ObservableCollection<Sura> GetSuras()
        {
            return DataBase.GetSuras.ToList<Sura>(base.SystemCredential.ConnectionString);
        }

        public EventHandler<DataEventArgs<Juz>> GetJuzCompleted { get; set; }
        #region GetJuzAsync(long juzID)

        public void GetJuzAsync(long juzID)
        {
            try
            {
                // Same shape as GetSuraAsync: with no handler nothing is queried, and an error
                // goes to the same handler inside DataEventArgs.
                if (GetJuzCompleted == null) return;
                GetJuzCompleted(null, new DataEventArgs<Juz>(GetJuz(juzID)));
            }
            catch (Exception ex)
            {
                GetJuzCompleted(null, new DataEventArgs<Juz>(ex));
            }
        }

        #endregion

        public Juz GetJuz(long juzID)
        {
            // The long juzID becomes the only argument after the connection string. GetVersesByJuz
            // further down takes the juz as a short instead.
            return DataBase.GetJuz.ToRecord<Juz>(SystemCredential.ConnectionString, juzID);
        }

        public EventHandler<DataEventArgs<Juz>> GetJuzsCompleted { get; set; }
        #region GetJuzsAsync()
        public void GetJuzsAsync()
        {
            try
            {
                // GetJuzs takes no filter, so every call fetches the full list that
                // DataBase.GetJuzs returns.
                if (GetJuzsCompleted == null) return;
                GetJuzsCompleted(null, new DataEventArgs<Juz>(GetJuzs()));
            }
            catch (Exception ex)
            {
                GetJuzsCompleted(null, new DataEventArgs<Juz>(ex));
            }
        }
        #endregion

        public ObservableCollection<Juz> GetJuzs()
        {
            return DataBase.GetJuzs.ToList<Juz>(base.SystemCredential.ConnectionString);
        }

        /// <summary>
        /// This handler carries a single Sura, while GetSurasByLangCompleted below carries a
        /// collection of the same type.
        /// </summary>
        public EventHandler<DataEventArgs<Sura>> GetSuraByLangCompleted { get; set; }
        public Sura GetSuraByLang(short suraID, short langID)
        {
            // Arguments go to ToRecord as suraID then langID. Both are short, so swapping them
            // would still compile but would ask for a different row.
            return DataBase.GetSuraByLang.ToRecord<Sura>(SystemCredential.ConnectionString, suraID, langID);
        }

        public void GetSuraByLangAsync(short suraID, short langID)
        {
            try
            {
                if (GetSuraByLangCompleted == null) return;
                GetSuraByLangCompleted(null, new DataEventArgs<Sura>(GetSuraByLang(suraID, langID)));
            }
            catch (Exception ex)
            {
                GetSuraByLangCompleted(null, new DataEventArgs<Sura>(ex));
            }
        }

        public EventHandler<DataEventArgs<Sura>> GetSurasByLangCompleted { get; set; }
        /// <summary>
        /// Only the language narrows this query, and the result comes back as a collection rather
        /// than one record.
        /// </summary>
        public ObservableCollection<Sura> GetSurasByLang(short langID)
        {
            return DataBase.GetSurasByLang.ToList<Sura>(SystemCredential.ConnectionString, langID);
        }

        public void GetSurasByLangAsync(short langID)
        {
            try
            {
                if (GetSurasByLangCompleted == null) return;
                GetSurasByLangCompleted(null, new DataEventArgs<Sura>(GetSurasByLang(langID)));

            }
            catch (Exception ex)
            {
                GetSurasByLangCompleted(null, new DataEventArgs<Sura>(ex));
            }
        }

        public EventHandler<DataEventArgs<Resource>> GetResourcesByTypFlagCompleted { get; set; }
        /// <summary>
        /// flag comes before resourceTyp in the call. What each value selects is decided by
        /// DataBase.GetResourcesByTypFlag, not by this class.
        /// </summary>
        public ObservableCollection<Resource> GetResourcesByTypFlag(bool flag, short resourceTyp)
        {
            return DataBase.GetResourcesByTypFlag.ToList<Resource>(SystemCredential.ConnectionString, flag, resourceTyp);
        }

        public void GetResourcesByTypFlagAsync(bool flag, short resourceTyp)
        {
            try
            {
                if (GetResourcesByTypFlagCompleted == null) return;
                GetResourcesByTypFlagCompleted(null, new DataEventArgs<Resource>(GetResourcesByTypFlag(flag, resourceTyp)));

            }
            catch (Exception ex)
            {
                GetResourcesByTypFlagCompleted(null, new DataEventArgs<Resource>(ex));
            }
        }

        public EventHandler<DataEventArgs<Verse>> GetVersesBySuraCompleted { get; set; }
        /// <summary>
        /// GetVersesBySura, GetVersesByJuz and GetVersesByHizb all return Verse collections, but
        /// each has its own handler property, so a listener set on one is never called by the
        /// others.
        /// </summary>
        public ObservableCollection<Verse> GetVersesBySura(short suraID)
        {
            return DataBase.GetVersesBySura.ToList<Verse>(SystemCredential.ConnectionString, suraID);
        }

        public void GetVersesBySuraAsync(short suraID)
        {
            try
            {
                if (GetVersesBySuraCompleted == null) return;
                GetVersesBySuraCompleted(null, new DataEventArgs<Verse>(GetVersesBySura(suraID)));

            }
            catch (Exception ex)
            {
                GetVersesBySuraCompleted(null, new DataEventArgs<Verse>(ex));
            }
        }

        public EventHandler<DataEventArgs<Ruku>> GetRukusBySuraCompleted { get; set; }
        /// <summary>
        /// This takes the same short suraID as GetVersesBySura but returns Ruku records through its
        /// own handler.
        /// </summary>
        public ObservableCollection<Ruku> GetRukusBySura(short suraID)
        {
            return DataBase.GetRukusBySura.ToList<Ruku>(SystemCredential.ConnectionString, suraID);
        }

        public void GetRukusBySuraAsync(short suraID)
        {
            try
            {
                if (GetRukusBySuraCompleted == null) return;
                GetRukusBySuraCompleted(null, new DataEventArgs<Ruku>(GetRukusBySura(suraID)));

            }
            catch (Exception ex)
            {
                GetRukusBySuraCompleted(null, new DataEventArgs<Ruku>(ex));
            }
        }

        public EventHandler<DataEventArgs<Verse>> GetVersesByJuzCompleted { get; set; }
        public ObservableCollection<Verse> GetVersesByJuz(short juzID)
        {
            return DataBase.GetVersesByJuz.ToList<Verse>(SystemCredential.ConnectionString, juzID);
        }

        public void GetVersesByJuzAsync(short juzID)
        {
            try
            {
                if (GetVersesByJuzCompleted == null) return;
                GetVersesByJuzCompleted(null, new DataEventArgs<Verse>(GetVersesByJuz(juzID)));

            }
            catch (Exception ex)
            {
                GetVersesByJuzCompleted(null, new DataEventArgs<Verse>(ex));
            }
        }

        public EventHandler<DataEventArgs<Verse>> GetVersesByHizbCompleted { get; set; }
        public ObservableCollection<Verse> GetVersesByHizb(short hizb)
        {
            // hizb is passed straight on as the only query argument, with no range test in this
            // class.
            return DataBase.GetVersesByHizb.ToList<Verse>(SystemCredential.ConnectionString, hizb);
        }

        public void GetVersesByHizbAsync(short hizb)
        {
            try
            {
                if (GetVersesByHizbCompleted == null) return;
                GetVersesByHizbCompleted(null, new DataEventArgs<Verse>(GetVersesByHizb(hizb)));

            }
            catch (Exception ex)
            {
                GetVersesByHizbCompleted(null, new DataEventArgs<Verse>(ex));
            }
        }

        public EventHandler<DataEventArgs<SuraDetail>> GetSuraLangDetailCompleted { get; set; }
        /// <summary>
        /// Returns a collection of SuraDetail rather than one record, though it takes the same
        /// suraID and langID pair, in the same order, as GetSuraByLang.
        /// </summary>
        public ObservableCollection<SuraDetail> GetSuraLangDetail(short suraID, short langID)
        {
            return DataBase.GetSuraLangDetail.ToList<SuraDetail>(SystemCredential.ConnectionString, suraID, langID);
        }

        public void GetSuraLangDetailAsync(short suraID, short langID)
        {
            try
            {
                if (GetSuraLangDetailCompleted == null) return;
                GetSuraLangDetailCompleted(null, new DataEventArgs<SuraDetail>(GetSuraLangDetail(suraID, langID)));

            }
            catch (Exception ex)
            {
                GetSuraLangDetailCompleted(null, new DataEventArgs<SuraDetail>(ex));
            }
        }


        public EventHandler<DataEventArgs<VerseResources>> GetVersesContentCompleted { get; set; }
        public ObservableCollection<VerseResources> GetVersesContent(short sura, short fVer, short tVer, short resourceID)
        {
            // This is the only query in the class that calls ToRList instead of ToList. The four
            // shorts go in the order sura, fVer, tVer, resourceID. Because they share one type, a
            // misordered call compiles without warning, and no check here that fVer is not above
            // tVer.
            return DataBase.GetVersesContent.ToRList<VerseResources>(SystemCredential.ConnectionString, sura, fVer, tVer, resourceID);
        }

        public void GetVersesContentAsync(short sura, short fVer, short tVer, short resourceID)
        {
            try
            {
                if (GetVersesContentCompleted == null) return;
                // All four range arguments are forwarded unchanged to GetVersesContent, and its
                // collection is handed to the handler.
                GetVersesContentCompleted(null, new DataEventArgs<VerseResources>(GetVersesContent(sura, fVer, tVer, resourceID)));

            }
            catch (Exception ex)
            {
                GetVersesContentCompleted(null, new DataEventArgs<VerseResources>(ex));
            }
        }

        public EventHandler<DataEventArgs<BugType>> GetBugTypesCompleted { get; set; }
        public ObservableCollection<BugType> GetBugTypes()
        {
            // The list is taken with the connection string alone, so it is the same for every
            // caller of this domain.
            return DataBase.GetBugTypes.ToList<BugType>(SystemCredential.ConnectionString);
        }

        public void GetBugTypesAsync()
        {
            try
            {
                if (GetBugTypesCompleted == null) return;
                GetBugTypesCompleted(null, new DataEventArgs<BugType>(GetBugTypes()));

            }
            catch (Exception ex)
            {
                GetBugTypesCompleted(null, new DataEventArgs<BugType>(ex));
            }
        }

        public EventHandler<DataEventArgs<Resource>> GetResourcesAllsCompleted { get; set; }
        public ObservableCollection<Resource> GetResourcesAlls()
        {
            // GetResourcesAlls, GetResourcesAudios and GetResourcesByTypFlag all yield Resource
            // collections, each reported through its own Completed property.
            return DataBase.GetResourcesAlls.ToList<Resource>(SystemCredential.ConnectionString);
        }

        public void GetResourcesAllsAsync()
        {
            try
            {
                if (GetResourcesAllsCompleted == null) return;
                GetResourcesAllsCompleted(null, new DataEventArgs<Resource>(GetResourcesAlls()));

            }
            catch (Exception ex)
            {
                GetResourcesAllsCompleted(null, new DataEventArgs<Resource>(ex));
            }
        }

        public EventHandler<DataEventArgs<VerseResources>> GetResultsOnesCompleted { get; set; }
        public ObservableCollection<VerseResources> GetResultsOnes(string searchText, short langID)
        {
            // searchText is passed on unchecked: this class does no trimming, length check or null
            // test on it.
            return DataBase.GetResultsOnes.ToList<VerseResources>(SystemCredential.ConnectionString, searchText, langID);
        }

        public void GetResultsOnesAsync(string searchText, short langID)
        {
            try
            {
                if (GetResultsOnesCompleted == null) return;
                GetResultsOnesCompleted(null, new DataEventArgs<VerseResources>(GetResultsOnes(searchText, langID)));

            }
            catch (Exception ex)
            {
                GetResultsOnesCompleted(null, new DataEventArgs<VerseResources>(ex));
            }
        }

        public EventHandler<DataEventArgs<VerseResources>> GetResultsTwosCompleted { get; set; }
        public ObservableCollection<VerseResources> GetResultsTwos(string searchText, short langID, short suraID)
        {
            // GetResultsTwos and GetResultsThrees take three arguments of the same types, but the
            // middle one is a language ID here and a resource ID in GetResultsThrees. The two
            // methods therefore cannot stand in for each other.
            return DataBase.GetResultsTwos.ToList<VerseResources>(SystemCredential.ConnectionString, searchText, langID, suraID);
        }

        public void GetResultsTwosAsync(string searchText, short langID, short suraID)
        {
            try
            {
                if (GetResultsTwosCompleted == null) return;
                GetResultsTwosCompleted(null, new DataEventArgs<VerseResources>(GetResultsTwos(searchText, langID, suraID)));

            }
            catch (Exception ex)
            {
                GetResultsTwosCompleted(null, new DataEventArgs<VerseResources>(ex));
            }
        }

        public EventHandler<DataEventArgs<VerseResources>> GetResultsThreesCompleted { get; set; }
        public ObservableCollection<VerseResources> GetResultsThrees(string searchText, short resoID, short suraID)
        {
            // The order after the connection string is searchText, resoID, suraID, and
            // DataBase.GetResultsThrees receives it exactly so.
            return DataBase.GetResultsThrees.ToList<VerseResources>(SystemCredential.ConnectionString, searchText, resoID, suraID);
        }

        public void GetResultsThreesAsync(string searchText, short resoID, short suraID)
        {
            try
            {
                if (GetResultsThreesCompleted == null) return;
                GetResultsThreesCompleted(null, new DataEventArgs<VerseResources>(GetResultsThrees(searchText, resoID, suraID)));

            }
            catch (Exception ex)
            {
                GetResultsThreesCompleted(null, new DataEventArgs<VerseResources>(ex));
            }
        }

        public EventHandler<DataEventArgs<VerseResources>> GetResultsFoursCompleted { get; set; }
        public ObservableCollection<VerseResources> GetResultsFours(string searchText, short resoID)
        {
            // This narrows the search by resource only, as GetResultsOnes narrows by language
            // only. GetResultsTwos and GetResultsThrees each add a suraID.
            return DataBase.GetResultsFours.ToList<VerseResources>(SystemCredential.ConnectionString, searchText, resoID);
        }

        public void GetResultsFoursAsync(string searchText, short resoID)
        {
            try
            {
                if (GetResultsFoursCompleted == null) return;
                GetResultsFoursCompleted(null, new DataEventArgs<VerseResources>(GetResultsFours(searchText, resoID)));

            }
            catch (Exception ex)
            {
                GetResultsFoursCompleted(null, new DataEventArgs<VerseResources>(ex));
            }
        }

        public EventHandler<DataEventArgs<Resource>> GetResourcesAudiosCompleted { get; set; }
        public ObservableCollection<Resource> GetResourcesAudios()
        {
            // No filter is passed in this class. Any narrowing to a kind of resource happens
            // inside DataBase.GetResourcesAudios.
            return DataBase.GetResourcesAudios.ToList<Resource>(SystemCredential.ConnectionString);
        }

        public void GetResourcesAudiosAsync()
        {
            try
            {
                if (GetResourcesAudiosCompleted == null) return;
                GetResourcesAudiosCompleted(null, new DataEventArgs<Resource>(GetResourcesAudios()));

            }
            catch (Exception ex)
            {
                GetResourcesAudiosCompleted(null, new DataEventArgs<Resource>(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkCategory>> GetBookMarkCategorysCompleted { get; set; }
        public ObservableCollection<BookMarkCategory> GetBookMarkCategorys()
        {
            // All categories are read in one call, with no paging or filter in this class.
            return DataBase.GetBookMarkCategorys.ToList<BookMarkCategory>(SystemCredential.ConnectionString);
        }

        public void GetBookMarkCategorysAsync()
        {
            try
            {
                if (GetBookMarkCategorysCompleted == null) return;
                GetBookMarkCategorysCompleted(null, new DataEventArgs<BookMarkCategory>(GetBookMarkCategorys()));

            }
            catch (Exception ex)
            {
                GetBookMarkCategorysCompleted(null, new DataEventArgs<BookMarkCategory>(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkCategory>> GetMaxBookMarkCategoryIDCompleted { get; set; }
        /// <summary>
        /// Returns a whole BookMarkCategory, not a number, and ToRecord gets the connection string
        /// alone. Nothing in this class feeds its result into SaveBookMarkCategory, so a caller
        /// that combines them does so itself.
        /// </summary>
        public BookMarkCategory GetMaxBookMarkCategoryID()
        {
            return DataBase.GetMaxBookMarkCategoryID.ToRecord<BookMarkCategory>(SystemCredential.ConnectionString);
        }

        public void GetMaxBookMarkCategoryIDAsync()
        {
            try
            {
                if (GetMaxBookMarkCategoryIDCompleted == null) return;
                // A null handler skips the lookup entirely, as in the other read wrappers.
                GetMaxBookMarkCategoryIDCompleted(null, new DataEventArgs<BookMarkCategory>(GetMaxBookMarkCategoryID()));

            }
            catch (Exception ex)
            {
                GetMaxBookMarkCategoryIDCompleted(null, new DataEventArgs<BookMarkCategory>(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkCategory>> SaveBookMarkCategoryCompleted { get; set; }
        /// <summary>
        /// The guard order matches SaveCustomer: the null test, then the record's own ValidateSave,
        /// then Execute. Returning false skips the database for both refusals.
        /// </summary>
        public bool SaveBookMarkCategory(BookMarkCategory record)
        {

            if (record == null) return false;
            if (!record.ValidateSave(record)) return false;
            DataBase.SaveBookMarkCategory.Execute(base.SystemCredential.ConnectionString, record);
            // The row count Execute returns is not checked, so true is returned whenever Execute
            // completes.
            return true;
        }

        public void SaveBookMarkCategoryAsync(BookMarkCategory record)
        {
            try
            {
                // A refused record ends the call with no event raised, so
                // SaveBookMarkCategoryCompleted fires only after Execute has returned or thrown.
                if (!SaveBookMarkCategory(record)) return;
                base.RaiseEvent<BookMarkCategory>(null, SaveBookMarkCategoryCompleted, record);
            }
            catch (RuleException ex)
            {
                base.RaiseEvent<BookMarkCategory>(null, SaveBookMarkCategoryCompleted, record, new AsyncResult(ex.RuleExceptions));
            }
            catch (Exception ex)
            {
                base.RaiseEvent<BookMarkCategory>(null, SaveBookMarkCategoryCompleted, record, new AsyncResult(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkHistory>> SaveBookMarkHistoryCompleted { get; set; }
        /// <summary>
        /// SaveBookMarkHistory and SaveBookMarkHistoryUpd take the same record type and apply the
        /// same checks. They differ only in which DataBase member runs, and each reports through
        /// its own handler.
        /// </summary>
        public bool SaveBookMarkHistory(BookMarkHistory record)
        {

            if (record == null) return false;
            if (!record.ValidateSave(record)) return false;
            DataBase.SaveBookMarkHistory.Execute(base.SystemCredential.ConnectionString, record);
            return true;
        }

        public void SaveBookMarkHistoryAsync(BookMarkHistory record)
        {
            try
            {
                if (!SaveBookMarkHistory(record)) return;
                // The raised record is the one passed in. Nothing read back from the database is
                // attached to it here.
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryCompleted, record);
            }
            catch (RuleException ex)
            {
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryCompleted, record, new AsyncResult(ex.RuleExceptions));
            }
            catch (Exception ex)
            {
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryCompleted, record, new AsyncResult(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkHistory>> SaveBookMarkHistoryUpdCompleted { get; set; }
        public bool SaveBookMarkHistoryUpd(BookMarkHistory record)
        {

            if (record == null) return false;
            if (!record.ValidateSave(record)) return false;
            // Execute is handed the whole record. Which of its fields identify the row to change
            // is left to DataBase.SaveBookMarkHistoryUpd.
            DataBase.SaveBookMarkHistoryUpd.Execute(base.SystemCredential.ConnectionString, record);
            return true;
        }

        public void SaveBookMarkHistoryUpdAsync(BookMarkHistory record)
        {
            try
            {
                if (!SaveBookMarkHistoryUpd(record)) return;
                // Success goes to SaveBookMarkHistoryUpdCompleted, not to
                // SaveBookMarkHistoryCompleted, so a listener on the plain save does not see
                // updates.
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryUpdCompleted, record);
            }
            catch (RuleException ex)
            {
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryUpdCompleted, record, new AsyncResult(ex.RuleExceptions));
            }
            catch (Exception ex)
            {
                base.RaiseEvent<BookMarkHistory>(null, SaveBookMarkHistoryUpdCompleted, record, new AsyncResult(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkHistory>> GetMaxBookMarkHistoryIDCompleted { get; set; }
        public BookMarkHistory GetMaxBookMarkHistoryID()
        {
            // As with GetMaxBookMarkCategoryID, a full BookMarkHistory record comes back, and only
            // the connection string is passed.
            return DataBase.GetMaxBookMarkHistoryID.ToRecord<BookMarkHistory>(SystemCredential.ConnectionString);
        }

        public void GetMaxBookMarkHistoryIDAsync()
        {
            try
            {
                if (GetMaxBookMarkHistoryIDCompleted == null) return;
                GetMaxBookMarkHistoryIDCompleted(null, new DataEventArgs<BookMarkHistory>(GetMaxBookMarkHistoryID()));

            }
            catch (Exception ex)
            {
                GetMaxBookMarkHistoryIDCompleted(null, new DataEventArgs<BookMarkHistory>(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkHistory>> GetBookMarkHistorysCompleted { get; set; }
        public ObservableCollection<BookMarkHistory> GetBookMarkHistorys()
        {
            // All history rows come back in one collection, with no category or user filter
            // applied here.
            return DataBase.GetBookMarkHistorys.ToList<BookMarkHistory>(SystemCredential.ConnectionString);
        }

        public void GetBookMarkHistorysAsync()
        {
            try
            {
                if (GetBookMarkHistorysCompleted == null) return;
                GetBookMarkHistorysCompleted(null, new DataEventArgs<BookMarkHistory>(GetBookMarkHistorys()));

            }
            catch (Exception ex)
            {
                GetBookMarkHistorysCompleted(null, new DataEventArgs<BookMarkHistory>(ex));
            }
        }

        public EventHandler<DataEventArgs<BookMarkHistory>> DeleteBookMarkHistoryCompleted { get; set; }
        /// <summary>
        /// Unlike the save methods, delete skips ValidateSave and refuses only a null record, so a
        /// record that would fail validation can still be deleted.
        /// </summary>
        public bool DeleteBookMarkHistory(BookMarkHistory record)
        {
            if (record == null) return false;
            DataBase.DeleteBookMarkHistory.Execute(base.SystemCredential.ConnectionString, record);
            return true;
        }

        public void DeleteBookMarkHistoryAsync(BookMarkHistory record)
        {
            try
            {
                // There is no ValidateSave on this path, so the RuleException clause below catches
                // one only if DataBase.DeleteBookMarkHistory.Execute throws it.
                if (!DeleteBookMarkHistory(record)) return;
                base.RaiseEvent<BookMarkHistory>(null, DeleteBookMarkHistoryCompleted, record);
            }
            catch (RuleException ex)
            {
                base.RaiseEvent<BookMarkHistory>(null, DeleteBookMarkHistoryCompleted, record, new AsyncResult(ex.RuleExceptions));
            }
            catch (Exception ex)
            {
                // On any failure the record meant for deletion goes back to the handler with the
                // wrapped exception, so the caller can retry or restore it.
                base.RaiseEvent<BookMarkHistory>(null, DeleteBookMarkHistoryCompleted, record, new AsyncResult(ex));
            }
        }
    }
}

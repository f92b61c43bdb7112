/*
 * Declares an asynchronous data service over customer, sura, juz, resource, verse, ruku, bug-type
 * and bookmark records. Each operation is a pair: a void XxxAsync method that starts the work, and
 * an XxxCompleted property whose EventHandler<DataEventArgs<T>> carries the result back. The start
 * methods return nothing, so a caller assigns the matching Completed handler first and then calls
 * the method. The handlers are settable properties, not events, so assigning one replaces any
 * handler already stored there.
 */
using System;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;

namespace SelveDex.Business.Interfaces
{
    public interface IQEDomain
    {
        #region Customer Table Services
        /// <summary>
        /// Plural Get methods take no filter and singular ones take an Int64 key, while the
        /// by-sura, by-juz and by-language queries take Int16. A key taken from one must be cast
        /// explicitly to pass it to the other.
        /// </summary>
        void GetCustomersAsync();
        EventHandler<DataEventArgs<Customer>> GetCustomersCompleted { get; set; }
        void GetCustomerAsync(Int64 customerID);
        EventHandler<DataEventArgs<Customer>> GetCustomerCompleted { get; set; }
        void SaveCustomerAsync(Customer record);
        EventHandler<DataEventArgs<Customer>> SaveCustomerCompleted { get; set; }
        #endregion

        #region Sura Table Services
        void GetSurasAsync();
        EventHandler<DataEventArgs<Sura>> GetSurasCompleted { get; set; }
        void GetSurasByLangAsync(Int16 langID);
        EventHandler<DataEventArgs<Sura>> GetSurasByLangCompleted { get; set; }
        void GetSuraAsync(Int64 suraID);
        EventHandler<DataEventArgs<Sura>> GetSuraCompleted { get; set; }
        #endregion


        #region Juz Table Services
        void GetJuzsAsync();
        EventHandler<DataEventArgs<Juz>> GetJuzsCompleted { get; set; }

        void GetJuzAsync(Int64 JuzID);
        EventHandler<DataEventArgs<Juz>> GetJuzCompleted { get; set; }
        #endregion

        #region Resource Table Services
        /// <summary>
        /// Filters resources by a Boolean flag together with a resource type code, both passed
        /// through as given.
        /// </summary>
        void GetResourcesByTypFlagAsync(Boolean flag, Int16 resourceTyp);
        EventHandler<DataEventArgs<Resource>> GetResourcesByTypFlagCompleted { get; set; }

        #endregion



        #region Verse Table Services
        void GetVersesBySuraAsync(Int16 suraID);
        EventHandler<DataEventArgs<Verse>> GetVersesBySuraCompleted { get; set; }

        #endregion

        #region Ruku Table Services
        void GetRukusBySuraAsync(Int16 suraID);
        EventHandler<DataEventArgs<Ruku>> GetRukusBySuraCompleted { get; set; }
        #endregion

        #region Verse Table Services
        /// <summary>
        /// Verse lookups are split across two regions. All three deliver Verse records and differ
        /// only in whether the filter is a sura, juz or hizb number.
        /// </summary>
        void GetVersesByJuzAsync(Int16 juzID);
        EventHandler<DataEventArgs<Verse>> GetVersesByJuzCompleted { get; set; }

        void GetVersesByHizbAsync(Int16 hizb);
        EventHandler<DataEventArgs<Verse>> GetVersesByHizbCompleted { get; set; }


        #endregion

        #region SuraDetail Table Services
        void GetSuraLangDetailAsync(Int16 suraID, Int16 langID);
        EventHandler<DataEventArgs<SuraDetail>> GetSuraLangDetailCompleted { get; set; }

        #endregion

        #region VerseResources Table Services

        /// <summary>
        /// Requests content for one sura between fVer and tVer, taken from the resource resourceID.
        /// </summary>
        void GetVersesContentAsync(Int16 sura, Int16 fVer, Int16 tVer, Int16 resourceID);
        EventHandler<DataEventArgs<VerseResources>> GetVersesContentCompleted { get; set; }
        #endregion


        #region BugType Table Services
        void GetBugTypesAsync();
        EventHandler<DataEventArgs<BugType>> GetBugTypesCompleted { get; set; }
        #endregion

        #region GetResources
        void GetResourcesAllsAsync();
        EventHandler<DataEventArgs<Resource>> GetResourcesAllsCompleted { get; set; }
        #endregion

        #region Search Resources
        /// <summary>
        /// The four search variants all take searchText and differ only in their extra filters: One
        /// by language, Two by language and sura, Three by resource and sura, Four by resource.
        /// Each reports through its own handler, so several can run at once without sharing one.
        /// </summary>
        void GetResultsOnesAsync(string searchText, Int16 langID);
        EventHandler<DataEventArgs<VerseResources>> GetResultsOnesCompleted { get; set; }

        void GetResultsTwosAsync(string searchText, Int16 langID, Int16 suraID);
        EventHandler<DataEventArgs<VerseResources>> GetResultsTwosCompleted { get; set; }

        void GetResultsThreesAsync(string searchText, Int16 resoID, Int16 suraID);
        EventHandler<DataEventArgs<VerseResources>> GetResultsThreesCompleted { get; set; }

        void GetResultsFoursAsync(string searchText, Int16 resoID);
        EventHandler<DataEventArgs<VerseResources>> GetResultsFoursCompleted { get; set; }

        #endregion

        #region Tracks
        void GetResourcesAudiosAsync();
        EventHandler<DataEventArgs<Resource>> GetResourcesAudiosCompleted { get; set; }

        #endregion

        #region BookMark Category
        void GetBookMarkCategorysAsync();
        EventHandler<DataEventArgs<BookMarkCategory>> GetBookMarkCategorysCompleted { get; set; }
        /// <summary>
        /// The max-ID queries report through handlers typed on the record class rather than on a
        /// number, so the highest ID arrives inside a BookMarkCategory or BookMarkHistory record.
        /// </summary>
        void GetMaxBookMarkCategoryIDAsync();
        EventHandler<DataEventArgs<BookMarkCategory>> GetMaxBookMarkCategoryIDCompleted { get; set; }
        void SaveBookMarkCategoryAsync(BookMarkCategory record);
        EventHandler<DataEventArgs<BookMarkCategory>> SaveBookMarkCategoryCompleted { get; set; }
        #endregion

        #region BookMark History
        void SaveBookMarkHistoryAsync(BookMarkHistory record);
        EventHandler<DataEventArgs<BookMarkHistory>> SaveBookMarkHistoryCompleted { get; set; }

        /// <summary>
        /// Separate from SaveBookMarkHistoryAsync and given its own completion handler, so the two
        /// save paths report through different handlers.
        /// </summary>
        void SaveBookMarkHistoryUpdAsync(BookMarkHistory record);
        EventHandler<DataEventArgs<BookMarkHistory>> SaveBookMarkHistoryUpdCompleted { get; set; }

        void GetMaxBookMarkHistoryIDAsync();
        EventHandler<DataEventArgs<BookMarkHistory>> GetMaxBookMarkHistoryIDCompleted { get; set; }
        void GetBookMarkHistorysAsync();
        EventHandler<DataEventArgs<BookMarkHistory>> GetBookMarkHistorysCompleted { get; set; }
        /// <summary>
        /// Takes the whole BookMarkHistory record rather than a key, and its outcome is reported as
        /// BookMarkHistory data too.
        /// </summary>
        void DeleteBookMarkHistoryAsync(BookMarkHistory record);
        EventHandler<DataEventArgs<BookMarkHistory>> DeleteBookMarkHistoryCompleted { get; set; }
        #endregion
    }
}

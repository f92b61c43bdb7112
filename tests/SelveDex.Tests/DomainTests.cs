/*
 * Each test builds a fresh database file from the shipped schema script plus the Rows inserts,
 * then builds the domain container over it. A job is run by assigning its Completed handler and
 * calling its Async method; Receive and Succeeds wrap that pair and hand back the event the
 * handler got. The expected values in the assertions are traced from Rows, so changing a row
 * changes which items a job returns and in what order. Dispose clears the connection pools and
 * removes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Quran.ErrorManagement;
using SelveDex.Business;
using SelveDex.Business.Interfaces;
using SelveDex.Config;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;
using Xunit;

namespace SelveDex.Tests
{
    /// <summary>
    /// Runs the IQEDomain jobs through the container that DomainInitializer builds, on the local
    /// database file that CredentialController names, made from the shipped schema with rows
    /// inserted here. The application data folder points at a temporary folder for each test.
    /// </summary>
    [Collection("application data")]
    public class DomainTests : IDisposable
    {
        /// <summary>
        /// Verse rows are id, sura, verse number, ruku, juz and quarter hizb, so row (10, 2, 3, 3,
        /// 2, 5) is verse 2:3 in ruku 3, juz 2, quarter 5. VerseResources rows are id, verse id,
        /// resource id and text. Resource 4 and resource 6 carry 0 where the others carry 1, and
        /// Sura 0 and category 0 are the rows that the listing jobs leave out.
        /// </summary>
        private const string Rows = @"
INSERT INTO Sura VALUES (0, 'Names', '', '', 0), (1, 'The Opening', 'Seven verses', 'Makkah', 1), (2, 'The Cow', 'The longest', 'Madinah', 40);
INSERT INTO [Language] VALUES (1, 'English', 'English', 'LTR', 'Arial'), (2, 'Urdu', 'Urdu', 'RTL', 'Nastaleeq');
INSERT INTO SuraDetail VALUES (0, 1, 'Sura'), (1, 1, 'The Opening'), (2, 1, 'The Cow'), (1, 2, 'Al-Fatiha'), (2, 2, 'Al-Baqarah');
INSERT INTO Verse VALUES (1, 1, 1, 1, 1, 1), (2, 1, 2, 1, 1, 1), (3, 1, 3, 1, 1, 1), (8, 2, 1, 2, 1, 1), (9, 2, 2, 2, 1, 2), (10, 2, 3, 3, 2, 5);
INSERT INTO [Resource] VALUES (1, 1, 1, 'English translation', 0, 2, 1, 1, 0, 0), (2, 2, 1, 'Urdu translation', 0, 1, 1, 1, 0, 0),
  (3, 1, 2, 'Recitation', 1, 3, 1, 1, 0, 0), (4, 1, 1, 'Withdrawn translation', 0, 4, 0, 1, 0, 0), (5, 1, 2, 'Arabic recitation', 1, 5, 1, 1, 0, 0),
  (6, 1, 2, 'Withdrawn recitation', 1, 6, 0, 1, 0, 0);
INSERT INTO VerseResources VALUES (1, 1, 1, 'In the name of God'), (2, 2, 1, 'Praise be to God, Lord of the worlds'), (3, 3, 1, 'The Merciful'),
  (4, 1, 2, 'Urdu one'), (5, 8, 1, 'Alif Lam Mim'), (6, 9, 1, 'This is the Book, a guidance from God'), (7, 10, 4, 'God withdrawn');
INSERT INTO Juz VALUES (2, 'Sayaqul', 10), (1, 'Alif Lam Mim', 1);
INSERT INTO BugType VALUES (1, 'Text', 2), (2, 'Audio', 1);
INSERT INTO BookMarkCategory VALUES (0, 'None'), (1, 'Study'), (2, 'Prayer');
INSERT INTO BookMarkHistory VALUES (1, 'Opening', '1:1', 1, '2026-01-02 10:00:00'), (2, 'Cow', '2:1', 2, '2026-02-03 11:00:00');";

        /// <summary>
        /// A new folder name per test instance, so no test sees another's database file.
        /// </summary>
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "selvedex-" + Guid.NewGuid().ToString("N"));
        private readonly DomainContainer _container;

        /// <summary>
        /// UriParser.Register throws when a scheme is already registered, so the check lets the
        /// static constructor run safely whatever registered pack first.
        /// </summary>
        static DomainTests()
        {
            // The host registers the pack URI scheme at start, as a WPF application does.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
        }

        public DomainTests()
        {
            // On Unix .NET resolves the application data folder from XDG_CONFIG_HOME, so the
            // credential's file path lands under this test's folder; the variable is process-wide,
            // which is why the class sits in the "application data" collection and does not run
            // alongside other tests of that collection.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            string folder = Directory.CreateDirectory(Path.Combine(_appData, "SelveDex", "Data")).FullName;
            // This connection uses the default open mode and creates the file; the back end's own
            // connections open it read-write only.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "QuranScript.sdf")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // The schema script is read from the Data folder next to the test binaries and
                // runs together with the inserts as one command text of several statements.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "QuranScript.sql")) + Rows;
                command.ExecuteNonQuery();
            }
            // Releases the pooled connection used for seeding so the back end starts with no open
            // handle on the file.
            SqliteConnection.ClearAllPools();
            // Built after the file exists, from the same credentials the example host uses.
            _container = DomainInitializer.GetDomainContainer(CredentialController.GetSystemCredential(1), CredentialController.GetUserCredential());
        }

        public void Dispose()
        {
            // Pooled connections are released first so none still holds the database file when the
            // folder is removed.
            SqliteConnection.ClearAllPools();
            Directory.Delete(_appData, true);
        }

        /// <summary>
        /// Sets the Completed handler, starts the job and returns what the handler received.
        /// </summary>
        internal static DataEventArgs<T> Receive<T>(Action<EventHandler<DataEventArgs<T>>> setHandler, Action start) where T : DataObjectBase
        {
            // Stays null unless the handler runs; the assertion below therefore requires the job
            // to call its handler before start returns.
            DataEventArgs<T> received = null;
            setHandler((sender, e) => received = e);
            start();
            Assert.NotNull(received);
            return received;
        }

        /// <summary>
        /// Like Receive, but also fails the test with the event's own message when the job reports
        /// failure.
        /// </summary>
        private static DataEventArgs<T> Succeeds<T>(Action<EventHandler<DataEventArgs<T>>> setHandler, Action start) where T : DataObjectBase
        {
            var e = Receive(setHandler, start);
            Assert.True(e.OperationSuccessful, e.Message);
            return e;
        }

        /// <summary>
        /// Each is an IQEDomain, so any of them exposes every job; the search tests call the search
        /// jobs through Verse while the example host uses VerseResources.
        /// </summary>
        private IQEDomain Sura { get { return _container.Sura; } }
        private IQEDomain Verse { get { return _container.Verse; } }
        private IQEDomain Resource { get { return _container.Resource; } }
        private IQEDomain Category { get { return _container.BookMarkCategory; } }
        private IQEDomain History { get { return _container.BookMarkHistory; } }

        [Fact]
        public void SurasListsEachSuraWithItsEnglishName()
        {
            // Sura 0 is in Rows but not in the expected list, and the names are the language 1
            // rows of SuraDetail.
            var e = Succeeds<Sura>(h => Sura.GetSurasCompleted = h, () => Sura.GetSurasAsync());
            Assert.Equal(new[] { "The Opening", "The Cow" }, e.Items.Select(s => s.SuraName));
            Assert.Equal(new[] { 1, 2 }, e.Items.Select(s => s.SuraID));
            Assert.Equal(40, e.Items[1].TotalRuku);
            Assert.Equal("Madinah", e.Items[1].RevealedAt);
        }

        [Fact]
        public void SurasByLanguageGivesTheNamesOfThatLanguage()
        {
            // Language 2 picks the SuraDetail rows (1, 2, 'Al-Fatiha') and (2, 2, 'Al-Baqarah').
            var e = Succeeds<Sura>(h => Sura.GetSurasByLangCompleted = h, () => Sura.GetSurasByLangAsync(2));
            Assert.Equal(new[] { "Al-Fatiha", "Al-Baqarah" }, e.Items.Select(s => s.SuraName));
        }

        [Fact]
        public void SuraLanguageDetailGivesTheHeadingRowThenTheSura()
        {
            var detail = _container.SuraDetail;
            // The expected first item is the SuraDetail row for sura 0, whose name is "Sura",
            // followed by sura 2.
            var e = Succeeds<SuraDetail>(h => detail.GetSuraLangDetailCompleted = h, () => detail.GetSuraLangDetailAsync(2, 1));
            Assert.Equal(new[] { "Sura", "The Cow" }, e.Items.Select(s => s.SuraName));
            Assert.Equal("English", e.Items[1].LanguageName);
            Assert.Equal("LTR", e.Items[1].LangAlign);
            Assert.Equal("Arial", e.Items[1].FontName);
        }

        [Fact]
        public void JuzsAreListedInOrder()
        {
            var juz = _container.Juz;
            // Juz rows are inserted as 2 then 1, so the ascending result shows the job sorts them.
            var e = Succeeds<Juz>(h => juz.GetJuzsCompleted = h, () => juz.GetJuzsAsync());
            Assert.Equal(new short[] { 1, 2 }, e.Items.Select(j => j.JuzID));
            Assert.Equal("Sayaqul", e.Items[1].JuzName);
        }

        [Fact]
        public void VersesBySuraAreThatSurasVerses()
        {
            // Sura 2 has verse rows 8, 9 and 10; the third, (10, 2, 3, 3, 2, 5), gives QtrHizb 5
            // and JuzID 2.
            var e = Succeeds<Verse>(h => Verse.GetVersesBySuraCompleted = h, () => Verse.GetVersesBySuraAsync(2));
            Assert.Equal(new short[] { 1, 2, 3 }, e.Items.Select(v => v.VerseNum));
            Assert.Equal(5, e.Items[2].QtrHizb);
            Assert.Equal(2, e.Items[2].JuzID);
        }

        [Fact]
        public void VersesByJuzAreThatJuzsVerses()
        {
            // Juz 1 covers verse rows 1, 2, 3, 8 and 9; row 10 is in juz 2.
            var e = Succeeds<Verse>(h => Verse.GetVersesByJuzCompleted = h, () => Verse.GetVersesByJuzAsync(1));
            Assert.Equal(new[] { "1:1", "1:2", "1:3", "2:1", "2:2" }, e.Items.Select(v => v.SuraID + ":" + v.VerseNum));
        }

        [Fact]
        public void VersesByHizbAreThatQuartersVersesInSuraOrder()
        {
            // Quarter 1 holds rows 1, 2, 3 and 8; row 9 has quarter 2 and row 10 quarter 5.
            var e = Succeeds<Verse>(h => Verse.GetVersesByHizbCompleted = h, () => Verse.GetVersesByHizbAsync(1));
            Assert.Equal(new[] { "1:1", "1:2", "1:3", "2:1" }, e.Items.Select(v => v.SuraID + ":" + v.VerseNum));
        }

        [Fact]
        public void RukusBySuraAreDistinct()
        {
            var ruku = _container.Ruku;
            // Sura 2 rows carry rukus 2, 2 and 3, so the two rows with ruku 2 collapse into one
            // item.
            var e = Succeeds<Ruku>(h => ruku.GetRukusBySuraCompleted = h, () => ruku.GetRukusBySuraAsync(2));
            Assert.Equal(new short[] { 2, 3 }, e.Items.Select(r => r.RukuNum));
        }

        [Fact]
        public void ResourcesByTypeAreTheEnabledOnesByName()
        {
            // The call matches resources 1 and 2, whose third column is 1; resource 4 has that
            // value too but carries 0 in the column where the enabled ones carry 1.
            var e = Succeeds<Resource>(h => Resource.GetResourcesByTypFlagCompleted = h, () => Resource.GetResourcesByTypFlagAsync(true, 1));
            Assert.Equal(new[] { "English translation", "Urdu translation" }, e.Items.Select(r => r.ResourceName));
            Assert.True(e.Items[0].Enabled);
            Assert.Equal(2, e.Items[1].LanguageID);
        }

        [Fact]
        public void AllResourcesAreInTheirOrder()
        {
            var e = Succeeds<Resource>(h => Resource.GetResourcesAllsCompleted = h, () => Resource.GetResourcesAllsAsync());
            // Resource 2 carries 1 in its sixth column and resource 1 carries 2, matching the
            // expected order 2, 1; no other resource appears.
            Assert.Equal(new[] { 2, 1 }, e.Items.Select(r => r.ResourceID));
        }

        [Fact]
        public void AudioResourcesAreTheRecitations()
        {
            var e = Succeeds<Resource>(h => Resource.GetResourcesAudiosCompleted = h, () => Resource.GetResourcesAudiosAsync());
            // Resources 3 and 5 come back by name, and resource 6, with 0 where the others have 1,
            // is left out.
            Assert.Equal(new[] { "Arabic recitation", "Recitation" }, e.Items.Select(r => r.ResourceName));
        }

        [Fact]
        public void VersesContentIsTheTextOfTheRange()
        {
            var content = _container.VerseResources;
            // Sura 1, verses 2 to 3, resource 1: VerseResources rows 2 and 3.
            var e = Succeeds<VerseResources>(h => content.GetVersesContentCompleted = h, () => content.GetVersesContentAsync(1, 2, 3, 1));
            Assert.Equal(new[] { "Praise be to God, Lord of the worlds", "The Merciful" }, e.Items.Select(v => v.Value));
        }

        [Fact]
        public void SearchInALanguage()
        {
            // Four texts contain "God", but row 7 belongs to resource 4, which is not enabled,
            // leaving verses 1, 2 and 9.
            var e = Succeeds<VerseResources>(h => Verse.GetResultsOnesCompleted = h, () => Verse.GetResultsOnesAsync("%God%", 1));
            Assert.Equal(new[] { "1:1", "1:2", "2:2" }, e.Items.Select(v => v.SuraID + ":" + v.VerseNum));
            Assert.Equal("The Cow", e.Items[2].SuraNameEng);
            Assert.Equal("English translation", e.Items[2].ResourceName);
        }

        [Fact]
        public void SearchInALanguageAndSura()
        {
            // Restricting to sura 2 leaves only row 6, since row 7 is again excluded through
            // resource 4.
            var e = Succeeds<VerseResources>(h => Verse.GetResultsTwosCompleted = h, () => Verse.GetResultsTwosAsync("%God%", 1, 2));
            Assert.Equal("This is the Book, a guidance from God", Assert.Single(e.Items).Value);
        }

        [Fact]
        public void SearchInAResourceAndSura()
        {
            // Arguments are the pattern, resource 2 and sura 1, which matches only "Urdu one".
            var e = Succeeds<VerseResources>(h => Verse.GetResultsThreesCompleted = h, () => Verse.GetResultsThreesAsync("%one%", 2, 1));
            Assert.Equal(2, Assert.Single(e.Items).ResourceID);
        }

        [Fact]
        public void SearchInAResource()
        {
            // Row 3, "The Merciful", matches "%the%" only because the match ignores letter case,
            // as SQLite LIKE does for ASCII letters.
            var e = Succeeds<VerseResources>(h => Verse.GetResultsFoursCompleted = h, () => Verse.GetResultsFoursAsync("%the%", 1));
            Assert.Equal(new[] { "1:1", "1:2", "1:3", "2:2" }, e.Items.Select(v => v.SuraID + ":" + v.VerseNum));
        }

        [Fact]
        public void BugTypesAreInTheirOrder()
        {
            var bug = _container.BugType;
            var e = Succeeds<BugType>(h => bug.GetBugTypesCompleted = h, () => bug.GetBugTypesAsync());
            // Both the title and the third column put Audio before Text.
            Assert.Equal(new[] { "Audio", "Text" }, e.Items.Select(b => b.Title));
        }

        [Fact]
        public void BookMarkCategoriesLeaveOutCategoryZero()
        {
            var e = Succeeds<BookMarkCategory>(h => Category.GetBookMarkCategorysCompleted = h, () => Category.GetBookMarkCategorysAsync());
            // Category 0, "None", is in Rows but must not be listed; the others come back as
            // Prayer then Study.
            Assert.Equal(new[] { "Prayer", "Study" }, e.Items.Select(c => c.Title));
        }

        [Fact]
        public void MaxBookMarkCategoryID()
        {
            var e = Succeeds<BookMarkCategory>(h => Category.GetMaxBookMarkCategoryIDCompleted = h, () => Category.GetMaxBookMarkCategoryIDAsync());
            // The highest ID in the category rows is 2.
            Assert.Equal(2, e.Item.MaxID);
        }

        [Fact]
        public void SavedBookMarkCategoryIsListed()
        {
            var record = new BookMarkCategory { ID = 3, Title = "Memorise", MaxID = 3 };
            var e = Succeeds<BookMarkCategory>(h => Category.SaveBookMarkCategoryCompleted = h, () => Category.SaveBookMarkCategoryAsync(record));
            // The event carries the same instance that was passed in, not a copy read back.
            Assert.Same(record, e.Item);
            var list = Succeeds<BookMarkCategory>(h => Category.GetBookMarkCategorysCompleted = h, () => Category.GetBookMarkCategorysAsync());
            Assert.Contains("Memorise", list.Items.Select(c => c.Title));
        }

        [Fact]
        public void BookMarkHistoriesCarryTheirCategory()
        {
            var e = Succeeds<BookMarkHistory>(h => History.GetBookMarkHistorysCompleted = h, () => History.GetBookMarkHistorysAsync());
            // Row 2, "Cow", comes first; its CatID 2 is category "Prayer".
            Assert.Equal(new[] { "Cow", "Opening" }, e.Items.Select(b => b.Title));
            Assert.Equal("Prayer", e.Items[0].Category);
            Assert.Equal(new DateTime(2026, 2, 3, 11, 0, 0), e.Items[0].BMDTime);
        }

        [Fact]
        public void MaxBookMarkHistoryID()
        {
            var e = Succeeds<BookMarkHistory>(h => History.GetMaxBookMarkHistoryIDCompleted = h, () => History.GetMaxBookMarkHistoryIDAsync());
            // The highest ID among the two history rows is 2.
            Assert.Equal(2, e.Item.MaxID);
        }

        /// <summary>
        /// Reads the whole list and returns the row with that ID, or null when none has it.
        /// </summary>
        private BookMarkHistory Listed(short id)
        {
            var e = Succeeds<BookMarkHistory>(h => History.GetBookMarkHistorysCompleted = h, () => History.GetBookMarkHistorysAsync());
            return e.Items.SingleOrDefault(b => b.ID == id);
        }

        [Fact]
        public void SavedBookMarkHistoryIsListedUnderTheCategoryBelowTheOneGiven()
        {
            // CatID 2 is given but the row is later listed as "Study", which is category 1: the
            // stored category is one below the given one.
            var record = new BookMarkHistory { ID = 3, Title = "Throne", BookMark = "2:255", CatID = 2, BMDTime = new DateTime(2026, 3, 4, 5, 6, 7), MaxID = 3, Category = "Study" };
            Succeeds<BookMarkHistory>(h => History.SaveBookMarkHistoryCompleted = h, () => History.SaveBookMarkHistoryAsync(record));
            var saved = Listed(3);
            Assert.Equal("Study", saved.Category);
            Assert.Equal(record.BMDTime, saved.BMDTime);
        }

        [Fact]
        public void UpdatedBookMarkHistoryHasTheNewTitleAndCategory()
        {
            // With the same rule, CatID 3 comes back as category 2, "Prayer".
            var record = new BookMarkHistory { ID = 1, Title = "Opening prayer", BookMark = "1:1", CatID = 3, BMDTime = DateTime.Now, MaxID = 2, Category = "Prayer" };
            Succeeds<BookMarkHistory>(h => History.SaveBookMarkHistoryUpdCompleted = h, () => History.SaveBookMarkHistoryUpdAsync(record));
            var updated = Listed(1);
            Assert.Equal("Opening prayer", updated.Title);
            Assert.Equal("Prayer", updated.Category);
        }

        [Fact]
        public void DeletedBookMarkHistoryIsGone()
        {
            // Only the ID is set, which is enough for the delete to find its row.
            var record = new BookMarkHistory { ID = 2 };
            Succeeds<BookMarkHistory>(h => History.DeleteBookMarkHistoryCompleted = h, () => History.DeleteBookMarkHistoryAsync(record));
            Assert.Null(Listed(2));
            Assert.NotNull(Listed(1));
        }

        [Fact]
        public void SaveOfARecordMissingRequiredValuesReachesItsHandlerWithTheRuleErrors()
        {
            var record = new BookMarkCategory { ID = 4 };
            // Receive is used because the job is expected to fail; the record and its rule errors
            // still reach the handler, in column order.
            var e = Receive<BookMarkCategory>(h => Category.SaveBookMarkCategoryCompleted = h, () => Category.SaveBookMarkCategoryAsync(record));
            Assert.False(e.OperationSuccessful);
            Assert.Same(record, e.Item);
            Assert.Equal(new[] { "Title is required.", "MaxID is required." }, e.RuleExceptions.Select(r => r.Message));
            // A record is checked by its own columns, whichever data object's ValidateSave is called.
            var rules = Assert.Throws<RuleException>(() => record.ValidateSave(new BookMarkHistory { ID = 4, Title = "Throne" }));
            Assert.Contains("Category is required.", rules.RuleExceptions.Select(r => r.Message));
        }

        [Fact]
        public void MissingDatabaseFileReachesTheHandlerAsAFailure()
        {
            // Pools are cleared so the file can be deleted while no pooled connection holds it.
            SqliteConnection.ClearAllPools();
            File.Delete(Path.Combine(_appData, "SelveDex", "Data", "QuranScript.sdf"));
            var e = Receive<Sura>(h => Sura.GetSurasCompleted = h, () => Sura.GetSurasAsync());
            Assert.False(e.OperationSuccessful);
            Assert.Null(e.Items);
            Assert.False(string.IsNullOrEmpty(e.Message));
            // The failed open leaves no new file behind, because the back end opens the database
            // read-write without creating it.
            Assert.False(File.Exists(Path.Combine(_appData, "SelveDex", "Data", "QuranScript.sdf")));
        }

        [Fact]
        public void SqlServerOnlyJobsReportTheirFailureThroughTheirHandlers()
        {
            var customer = _container.Customer;
            // None of these may throw out of the Async call: each failure must arrive as an
            // unsuccessful event.
            Assert.False(Receive<Customer>(h => customer.GetCustomersCompleted = h, () => customer.GetCustomersAsync()).OperationSuccessful);
            Assert.False(Receive<Customer>(h => customer.GetCustomerCompleted = h, () => customer.GetCustomerAsync(1)).OperationSuccessful);
            var record = new Customer { CustomerID = 1, FirstName = "Amina", LastName = "Khan" };
            Assert.False(Receive<Customer>(h => customer.SaveCustomerCompleted = h, () => customer.SaveCustomerAsync(record)).OperationSuccessful);
            Assert.False(Receive<Sura>(h => Sura.GetSuraCompleted = h, () => Sura.GetSuraAsync(1)).OperationSuccessful);
            var juz = _container.Juz;
            Assert.False(Receive<Juz>(h => juz.GetJuzCompleted = h, () => juz.GetJuzAsync(1)).OperationSuccessful);
        }

        [Fact]
        public void CredentialOfDomainOneIsTheLocalFileAndOfAnyOtherTheServer()
        {
            string local = CredentialController.GetSystemCredential(1).ConnectionString;
            // The path uses backslashes and starts from the temporary folder set through
            // XDG_CONFIG_HOME.
            Assert.Equal("Data Source=" + _appData + @"\SelveDex\Data\QuranScript.sdf;Password=<database-password>", local);
            string server = CredentialController.GetSystemCredential(0).ConnectionString;
            // Domains 0 and 2 give the same server connection string, which names a catalog rather
            // than a .sdf file.
            Assert.Equal(server, CredentialController.GetSystemCredential(2).ConnectionString);
            Assert.Contains("Initial Catalog=SelveDex", server);
            Assert.DoesNotContain(".sdf", server);
        }
    }
}

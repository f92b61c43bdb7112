/*
 * Builds the view model's loading layer: the constructor hooks handlers to the completion events
 * of each domain service in the supplied DomainContainer, and every public Load method then starts
 * one asynchronous request. Most Load methods share one pattern: disable SubmitButtonEnabled,
 * report the load through OnDataLoading with a string tag, then call the matching Async method on
 * Business. Several loaders first store the caller's target control or array in a shared field
 * such as PcmbGen, PcmbGenN, PlstGen or DsGen_Loc. Each of these fields holds only the latest
 * caller's object, so a second load of the same kind made before the first completes replaces it.
 */
using System.ComponentModel;
using System;                                       //Array
using System.Collections.Generic;                   //To Use Collections
using System.Collections.ObjectModel;               //Observable Collection
using System.Windows.Controls;                      //Combobox
using System.Windows.Forms;                         //ListBox
using Divelements.SandRibbon;                       //Sand Ribbon
using System.Windows;
using System.Data;                                  //DataTable Lib
using SelveDex.DataObjects;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;            //Customer DataObjects
using SelveDex.Business.Interfaces;           //Business Interfaces

namespace SelveDex.UI
{
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Default script name, replaced by the DefScript argument of every LoadResources call.
        /// </summary>
        string Def_Script = "Usmani";
        /// <summary>
        /// Fixed-size detail tables, each paired with an index field below; SDetailInd, JDetailInd,
        /// HDetailInd and RADetailInd are reset to 0 by their loaders before a new request starts.
        /// </summary>
        short[,] SDetail = new short[286, 5];
        short[,] JDetail = new short[1, 4];
        short[,] HDetail = new short[286, 5];
        short[,] RDetail = new short[100, 3];
        short[,] RADetail = new short[30, 4];
        string[,] LDetail = new string[2, 4];
        string[] lstTRuku = new string[114];
        /// <summary>
        /// Windows Forms list boxes used as holders for bookmark category IDs and titles;
        /// LoadBookMarkCategory replaces both with the caller's instances.
        /// </summary>
        System.Windows.Forms.ListBox strBMCategoryID = new System.Windows.Forms.ListBox();
        System.Windows.Forms.ListBox strBMCategoryTitle = new System.Windows.Forms.ListBox();
        /// <summary>
        /// Starts empty; it has no elements until something assigns a new array.
        /// </summary>
        string[] ScriptContents = new string[0];
        /// <summary>
        /// Row counters for the detail tables above; only the verse loaders and LoadResourcesAll
        /// reset theirs here.
        /// </summary>
        short SDetailInd = 0;
        short JDetailInd = 0;
        short HDetailInd = 0;
        short RDetailInd = 0;
        short RADetailInd = 0;
        short ScriptResource = 0;
        System.Collections.ArrayList searchResult = new System.Collections.ArrayList();
        /// <summary>
        /// Placeholder list boxes; LoadBugTypes replaces G_lstBugType with the caller's list box.
        /// </summary>
        System.Windows.Controls.ListBox G_lstBugType = new System.Windows.Controls.ListBox();
        System.Windows.Controls.ListBox G_lstBMCategory = new System.Windows.Controls.ListBox();
        /// <summary>
        /// Default arrays that LoadResourcesAudio and the StackPanel overload of LoadSuras replace
        /// by reference, so later writes through these fields change the caller's arrays.
        /// </summary>
        short[] lstAudioTyp = new short[100];
        System.Windows.Controls.CheckBox[] chkSura = new System.Windows.Controls.CheckBox[114];
        System.Windows.Controls.StackPanel PlstGen = new System.Windows.Controls.StackPanel();
        int TajweedRule = 0;
        /// <summary>
        /// Purpose code passed to LoadSuras, kept so it stays available after the asynchronous sura
        /// request returns.
        /// </summary>
        short Gpurpose = 0;
        int FontSize = 16;
        string BracketVal = "";
        Boolean AllowUpd = true;
        System.Windows.Controls.TextBlock CtrlColor = new System.Windows.Controls.TextBlock();
        /// <summary>
        /// Single-element Run arrays, created with one null slot.
        /// </summary>
        System.Windows.Documents.Run[] runS = new System.Windows.Documents.Run[1];
        System.Windows.Documents.Run[] runT = new System.Windows.Documents.Run[1];
        /// <summary>
        /// Last maximum bookmark category ID; LoadMaxBookMarkCategoryID returns this field and it
        /// starts at 0.
        /// </summary>
        short GL_MaxBookMarkCategoryID = 0;
        short GL_MaxBookMarkHistoryID = 0;
        short GL_BMsaved = 0;
        /// <summary>
        /// Dataset holder replaced by the argument of each LoadBookMarkHistory call.
        /// </summary>
        DsGen DsGen_Loc = new DsGen();

        #region Private Variables

        /// <summary>
        /// Backing fields start as new empty objects, so the public properties never return null
        /// before the first load.
        /// </summary>
        Customer _customer = new Customer();
        BookMarkCategory _bookMarkCategory = new BookMarkCategory();
        BookMarkHistory _bookMarkHistory = new BookMarkHistory();
        SuraDetail _suraDetail = new SuraDetail();
        VerseResources _verseResources = new VerseResources();
        BugType _bugtype = new BugType();
        Resource _resource = new Resource();
        Verse _verse = new Verse();
        Sura _sura = new Sura();
        Ruku _ruku = new Ruku();
        Juz _juz = new Juz();
        bool _submitButtonEnabled = true;

        #endregion

        /// <summary>
        /// Handlers are added with += to the services of the shared container and nothing here
        /// removes them, so building two view models on one container subscribes both instances to
        /// every completion.
        /// </summary>
        public QEViewModel(System.Windows.FrameworkElement hourGlassControlHandle, DomainContainer domainContainer, short WPFDomain)
        {
            HourGlassControlHandle = hourGlassControlHandle;

            Business = domainContainer;
            // WPFDomain is set on the container before any request starts, since every loader
            // reaches the services through Business.
            Business.WPFDomain = WPFDomain;

            #region QE Events

            #region Sura

            Business.Sura.GetSurasByLangCompleted += OnSurasLoaded;
            Business.Sura.GetSuraCompleted += OnSuraLoaded;
            #endregion
            #region Customer
            Business.Customer.GetCustomerCompleted += OnCustomerLoaded;
            // Save completion is wired to its own handler, separate from the load completion.
            Business.Customer.SaveCustomerCompleted += OnCustomerSaved;
            #endregion
            #region Ruku

            Business.Ruku.GetRukusBySuraCompleted += OnRukusLoaded;
            #endregion
            #region Verse

            Business.Verse.GetVersesBySuraCompleted += OnVersesLoaded;
            Business.Verse.GetVersesByJuzCompleted += OnVersesJuzLoaded;
            Business.Verse.GetVersesByHizbCompleted += OnVersesHizbLoaded;
            #endregion
            #region Resource

            Business.Resource.GetResourcesByTypFlagCompleted += OnResourcesLoaded;
            #endregion
            #region Juz

            Business.Juz.GetJuzsCompleted += OnJuzsLoaded;
            #endregion
            #region SuraDetail

            // Each service event gets exactly one handler here, except the two sura list events
            // and the two bookmark history save events, which share handlers.
            Business.SuraDetail.GetSuraLangDetailCompleted += OnSuraLangDetailLoaded;
            #endregion
            #region VerseResources

            Business.VerseResources.GetVersesContentCompleted += OnVerseContentsLoaded;
            #endregion
            #region BugType

            Business.BugType.GetBugTypesCompleted += OnBugTypesLoaded;
            #endregion
            #region Resource

            Business.Resource.GetResourcesAllsCompleted += OnResourcesAllLoaded;
            #endregion
            #region VerseResource

            // The four search variants complete through separate events, so each result kind has
            // its own handler.
            Business.VerseResources.GetResultsOnesCompleted += OnResultOneLoaded;
            Business.VerseResources.GetResultsTwosCompleted += OnResultTwoLoaded;
            Business.VerseResources.GetResultsThreesCompleted += OnResultThreeLoaded;
            Business.VerseResources.GetResultsFoursCompleted += OnResultFourLoaded;
            #endregion
            #region Resource

            Business.Resource.GetResourcesAudiosCompleted += OnResourcesAudioLoaded;
            #endregion
            #region Sura

            Business.Sura.GetSurasCompleted += OnSurasLoaded;
            #endregion

            #region BookMark Category

            Business.BookMarkCategory.GetBookMarkCategorysCompleted += OnBookMarkCategorysLoaded;

            #endregion
            #region BookMark History

            Business.BookMarkHistory.GetBookMarkHistorysCompleted += OnBookMarkHistorysLoaded;

            #endregion
            #region Max BookMark Category

            Business.BookMarkCategory.GetMaxBookMarkCategoryIDCompleted += OnMaxBookMarkCategoryIDLoaded;

            #endregion
            #region Save BookMark Category

            Business.BookMarkCategory.SaveBookMarkCategoryCompleted += OnSaveBookMarkCategorySaved;

            #endregion
            #region Max BookMark History

            Business.BookMarkHistory.GetMaxBookMarkHistoryIDCompleted += OnMaxBookMarkHistoryIDLoaded;

            #endregion
            #region Save BookMark History

            // Plain saves and update saves of bookmark history both end in
            // OnSaveBookMarkHistorySaved, so that handler cannot tell from its subscription which
            // kind finished.
            Business.BookMarkHistory.SaveBookMarkHistoryCompleted += OnSaveBookMarkHistorySaved;

            #endregion
            #region Upd BookMark History

            Business.BookMarkHistory.SaveBookMarkHistoryUpdCompleted += OnSaveBookMarkHistorySaved;

            #endregion
            #region Delete BookMark History

            // Deleting bookmark history has its own handler, separate from the save handler.
            Business.BookMarkHistory.DeleteBookMarkHistoryCompleted += OnBookMarkHistoryDeleted;

            #endregion
            #endregion
        }

        #region Public Properties

        /// <summary>
        /// Setters are private and raise OnPropertyChanged with a name that must match the property
        /// name exactly, or bindings will not refresh.
        /// </summary>
        public Customer Customer
        {
            get { return _customer; }
            private set { _customer = value; OnPropertyChanged("Customer"); }
        }
        public BookMarkCategory BookMarkCategory
        {
            get { return _bookMarkCategory; }
            private set { _bookMarkCategory = value; OnPropertyChanged("BookMarkCategory"); }
        }
        public BookMarkHistory BookMarkHistory
        {
            get { return _bookMarkHistory; }
            private set { _bookMarkHistory = value; OnPropertyChanged("BookMarkHistory"); }
        }
        public SuraDetail SuraDetail
        {
            get { return _suraDetail; }
            private set { _suraDetail = value; OnPropertyChanged("SuraDetail"); }
        }
        public VerseResources VerseResources
        {
            get { return _verseResources; }
            private set { _verseResources = value; OnPropertyChanged("VerseResources"); }
        }
        public BugType BugType
        {
            get { return _bugtype; }
            private set { _bugtype = value; OnPropertyChanged("BugType"); }
        }
        public Resource Resource
        {
            get { return _resource; }
            private set { _resource = value; OnPropertyChanged("Resource"); }
        }
        public Verse Verse
        {
            get { return _verse; }
            private set { _verse = value; OnPropertyChanged("Verse"); }
        }
        public Sura Sura
        {
            get { return _sura; }
            private set { _sura = value; OnPropertyChanged("Sura"); }
        }
        public Ruku Ruku
        {
            get { return _ruku; }
            private set { _ruku = value; OnPropertyChanged("Ruku"); }
        }
        public Juz Juz
        {
            get { return _juz; }
            private set { _juz = value; OnPropertyChanged("Juz"); }
        }
        /// <summary>
        /// Public setter, unlike the entity properties, so views and this class's loaders can both
        /// toggle it; every set raises a change notice even when the value is unchanged.
        /// </summary>
        public bool SubmitButtonEnabled
        {
            get
            {
                return _submitButtonEnabled;
            }
            set
            {
                _submitButtonEnabled = value;
                OnPropertyChanged("SubmitButtonEnabled");
            }
        }
        /// <summary>
        /// Enables submit only for text with a non-blank character: null gives false, "   " trims
        /// to length 0 and gives false, and " a " trims to "a" and gives true.
        /// </summary>
        public void ValidateSubmitButtonEnabled(string text)
        {
            if (text == null)
            {
                SubmitButtonEnabled = false;
                return;
            }

            SubmitButtonEnabled = text.Trim().Length > 0;
        }
        #endregion
        #region Public Methods

        #region Customer

        /// <summary>
        /// Submit is disabled first so the user cannot submit while the request is pending.
        /// </summary>
        public void LoadCustomer(long customerID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<Customer>(null, "Customer");
            Business.Customer.GetCustomerAsync(customerID);
        }

        #endregion
        #region Verse

        /// <summary>
        /// Resets the sura detail counter before the request, so verses from the new sura fill
        /// SDetail from row 0.
        /// </summary>
        public void LoadVerses(short suraID)
        {
            SDetailInd = 0;
            SubmitButtonEnabled = false;
            OnDataLoading<Verse>(null, "Verse");
            Business.Verse.GetVersesBySuraAsync(suraID);
        }
        /// <summary>
        /// Same pattern as LoadVerses, but resets JDetailInd and uses the "VerseJuz" tag.
        /// </summary>
        public void LoadVersesJuz(short juzID)
        {
            JDetailInd = 0;
            SubmitButtonEnabled = false;
            OnDataLoading<Verse>(null, "VerseJuz");
            Business.Verse.GetVersesByJuzAsync(juzID);
        }
        /// <summary>
        /// Same pattern again for a hizb, resetting HDetailInd and using the "VerseHizb" tag.
        /// </summary>
        public void LoadVersesHizb(short hizbID)
        {
            HDetailInd = 0;
            SubmitButtonEnabled = false;
            OnDataLoading<Verse>(null, "VerseHizb");
            Business.Verse.GetVersesByHizbAsync(hizbID);
        }

        #endregion
        #region Resource

        /// <summary>
        /// The ribbon combo box and default script are stored before the request, since the request
        /// itself only receives Flag and ResourceTyp.
        /// </summary>
        public void LoadResources(Divelements.SandRibbon.ComboBox cmbScript, string DefScript, bool Flag, short ResourceTyp)
        {
            PcmbGen = cmbScript;
            Def_Script = DefScript;
            SubmitButtonEnabled = false;
            OnDataLoading<Resource>(null, "Resource");
            Business.Resource.GetResourcesByTypFlagAsync(Flag, ResourceTyp);
        }

        #endregion
        #region Sura

        public void LoadSura(long suraID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<Sura>(null, "Sura");
            Business.Sura.GetSuraAsync(suraID);
        }

        #endregion
        #region Verse Results

        /// <summary>
        /// The four search loaders differ only in tag and filters: language alone, language plus
        /// sura, resource plus sura, or resource alone.
        /// </summary>
        public void LoadSResultOne(string searchText, short langID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<VerseResources>(null, "VerseResult1");
            Business.VerseResources.GetResultsOnesAsync(searchText, langID);
        }
        public void LoadSResultTwo(string searchText, short langID, short suraID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<VerseResources>(null, "VerseResult2");
            Business.VerseResources.GetResultsTwosAsync(searchText, langID, suraID);
        }
        public void LoadSResultThree(string searchText, short resoID, short suraID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<VerseResources>(null, "VerseResult3");
            Business.VerseResources.GetResultsThreesAsync(searchText, resoID, suraID);
        }
        public void LoadSResultFour(string searchText, short resoID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<VerseResources>(null, "VerseResult4");
            Business.VerseResources.GetResultsFoursAsync(searchText, resoID);
        }

        #endregion
        #region Sura Selection

        /// <summary>
        /// The ribbon combo box overload asks for suras in one language, stored in PcmbGen with the
        /// caller's purpose code.
        /// </summary>
        public void LoadSuras(Divelements.SandRibbon.ComboBox cmbSura, short LangID, short Purpose)
        {
            PcmbGen = cmbSura;
            Gpurpose = Purpose;
            SubmitButtonEnabled = false;
            OnDataLoading<Sura>(null, "SuraCmb");
            Business.Sura.GetSurasByLangAsync(LangID);
        }
        /// <summary>
        /// The StackPanel overload asks for all suras with no language filter, yet uses the same
        /// "SuraCmb" tag and the same completion handler as the combo box overload.
        /// </summary>
        public void LoadSuras(System.Windows.Controls.StackPanel lstSuraA, short LangID, short Purpose, string[] flstTRuku, System.Windows.Controls.CheckBox[] fchkSura)
        {
            PlstGen = lstSuraA;
            Gpurpose = Purpose;
            lstTRuku = flstTRuku;
            chkSura = fchkSura;
            SubmitButtonEnabled = false;
            OnDataLoading<Sura>(null, "SuraCmb");
            Business.Sura.GetSurasAsync();
        }

        #endregion
        #region Ruku Selection

        /// <summary>
        /// For the "IndoPak" script the list is built here with no request, and SuraID and
        /// SubmitButtonEnabled are left untouched; any other script clears the box and asks the
        /// service for the sura's rukus.
        /// </summary>
        public void LoadRukus(Divelements.SandRibbon.ComboBox cmbRuku, string ScriptTyp, short SuraID)
        {

            PcmbGen = cmbRuku;
            // String == is an exact, case-sensitive comparison, so "indopak" takes the service
            // branch.
            if (ScriptTyp == "IndoPak")
            {
                // 60 numbers times 4 entries gives 240, so a box already holding 240 items is kept
                // as is, along with its current selection.
                if (PcmbGen.Items.Count != 240)
                {
                    PcmbGen.Items.Clear();
                    // Each j adds four entries, so for j = 2 indices 4 to 7 hold "2", "2 ¼", "2 ½"
                    // and "2 ¾".
                    for (int j = 1; j <= 60; j++)
                    {
                        PcmbGen.Items.Add(new Divelements.SandRibbon.ComboBoxItem(j.ToString()));
                        PcmbGen.Items.Add(new Divelements.SandRibbon.ComboBoxItem(j.ToString() + " ¼"));
                        PcmbGen.Items.Add(new Divelements.SandRibbon.ComboBoxItem(j.ToString() + " ½"));
                        PcmbGen.Items.Add(new Divelements.SandRibbon.ComboBoxItem(j.ToString() + " ¾"));
                    }
                    // After the loop the count is 240, so the first entry, "1", is always selected
                    // when the list is rebuilt.
                    if (PcmbGen.Items.Count > 0) PcmbGen.SelectedIndex = 0;
                }

            }
            else
            {
                // Clearing before the request means the box stays empty until the completion
                // handler runs.
                PcmbGen.Items.Clear();
                SubmitButtonEnabled = false;
                OnDataLoading<Ruku>(null, "Ruku");
                Business.Ruku.GetRukusBySuraAsync(SuraID);
            }
        }

        #endregion
        #region Juz Selection

        public void LoadJuzs(Divelements.SandRibbon.ComboBox cmbJuz)
        {
            PcmbGen = cmbJuz;
            SubmitButtonEnabled = false;
            OnDataLoading<Juz>(null, "Juz");
            Business.Juz.GetJuzsAsync();
        }

        #endregion
        #region All Resources

        /// <summary>
        /// RADetailInd is reset so the full resource list fills RADetail from row 0.
        /// </summary>
        public void LoadResourcesAll(Divelements.SandRibbon.ComboBox cmbResourcesAll)
        {
            RADetailInd = 0;
            PcmbGen = cmbResourcesAll;
            SubmitButtonEnabled = false;
            OnDataLoading<Resource>(null, "ResourceAll");
            Business.Resource.GetResourcesAllsAsync();
        }

        #endregion
        #region Audio Resources

        /// <summary>
        /// Uses the WPF combo box field PcmbGenN, not the ribbon field PcmbGen, and keeps the
        /// caller's audio type array by reference.
        /// </summary>
        public void LoadResourcesAudio(System.Windows.Controls.ComboBox cmbResourcesAudio, short[] flstAudioTyp)
        {
            PcmbGenN = cmbResourcesAudio;
            lstAudioTyp = flstAudioTyp;
            SubmitButtonEnabled = false;
            OnDataLoading<Resource>(null, "ResourceAudio");
            Business.Resource.GetResourcesAudiosAsync();
        }

        #endregion
        #region BugType

        /// <summary>
        /// Both the combo box and the list box are stored before the request starts.
        /// </summary>
        public void LoadBugTypes(System.Windows.Controls.ComboBox cmbBugType, System.Windows.Controls.ListBox lstBugType)
        {
            PcmbGenN = cmbBugType;
            G_lstBugType = lstBugType;
            SubmitButtonEnabled = false;
            OnDataLoading<BugType>(null, "BugType");
            Business.BugType.GetBugTypesAsync();
        }

        #endregion
        #region Sura Language Detail

        public void LoadSuraLangDetail(short suraID, short langID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<SuraDetail>(null, "SuraLangDetail");
            Business.SuraDetail.GetSuraLangDetailAsync(suraID, langID);
        }

        #endregion
        #region Verse Contents

        /// <summary>
        /// Asks for resource content of one sura between the fVer and tVer verse numbers.
        /// </summary>
        public void LoadVerseContents(short suraID, short fVer, short tVer, short resourceID)
        {
            SubmitButtonEnabled = false;
            OnDataLoading<VerseResources>(null, "VerseContents");
            Business.VerseResources.GetVersesContentAsync(suraID, fVer, tVer, resourceID);
        }

        #endregion
        #region Save Customer

        /// <summary>
        /// Sends the same Customer instance that was reported through OnDataSaving, so edits made
        /// to it before the call ends are part of the save.
        /// </summary>
        public void SaveCustomer()
        {
            SubmitButtonEnabled = false;
            OnDataSaving<Customer>(Customer, "Save");
            Business.Customer.SaveCustomerAsync(Customer);
        }

        #endregion
        #region BookMark Category

        #region Load

        /// <summary>
        /// The title list box is the first parameter and the ID list box the second, the reverse of
        /// the field declaration order.
        /// </summary>
        public void LoadBookMarkCategory(System.Windows.Forms.ListBox callstrBMCategoryTitle, System.Windows.Forms.ListBox callstrBMCategoryID)
        {
            strBMCategoryID = callstrBMCategoryID;
            strBMCategoryTitle = callstrBMCategoryTitle;
            SubmitButtonEnabled = false;
            OnDataLoading<BookMarkCategory>(null, "BookMarkCategory");
            Business.BookMarkCategory.GetBookMarkCategorysAsync();
        }

        #endregion

        #endregion
        #region BookMark History

        #region Load

        /// <summary>
        /// The caller's dataset replaces DsGen_Loc before the request starts.
        /// </summary>
        public void LoadBookMarkHistory(DsGen DsGen_Loc_func)
        {
            DsGen_Loc = DsGen_Loc_func;
            SubmitButtonEnabled = false;
            OnDataLoading<BookMarkHistory>(null, "BookMarkHistory");
            Business.BookMarkHistory.GetBookMarkHistorysAsync();
        }

        #endregion
        #region Max ID

        /// <summary>
        /// Unlike the other loaders this one returns a value: the field after the request, which on
        /// a first call that fails is still its initial 0.
        /// </summary>
        public short LoadMaxBookMarkCategoryID()
        {
            SubmitButtonEnabled = false;
            OnDataLoading<BookMarkCategory>(null, "MaxBookMarkCategoryID");
            Business.BookMarkCategory.GetMaxBookMarkCategoryIDAsync();
            // The domain raises the completed event before GetMaxBookMarkCategoryIDAsync returns,
            // so OnMaxBookMarkCategoryIDLoaded has already stored this request's ID; on a failure
            // the value from before this call stays.
            return GL_MaxBookMarkCategoryID;
        }

        #endregion
        #endregion

        #endregion

    }
}

/*
 * Sends bookmark requests to the Business objects and handles the completed events that carry data
 * back into this view model. Each request method turns SubmitButtonEnabled off, raises a loading
 * notice through the base class and starts an async call. Each handler turns the button back on,
 * stores e.Item (or a new empty object when the operation failed) and reports through OnDataLoaded
 * or OnDataSaved. Most handlers then copy e.Items into shared view-model state: the ribbon combo
 * boxes PcmbGen and PcmbGenN, parallel item lists, and detail arrays whose row counters advance
 * here and are not reset here. The bookmark handlers publish results through
 * GL_MaxBookMarkCategoryID, GL_MaxBookMarkHistoryID and GL_BMsaved.
 */
using System.ComponentModel;
using System.Data;
using System;
using Quran.ErrorManagement;
using SelveDex.DataObjects;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;
using SelveDex.Business.Interfaces;

using Divelements.SandRibbon;
using System.Windows;
using System.Windows.Controls;
using ComboBoxItem = Divelements.SandRibbon.ComboBoxItem;
namespace SelveDex.UI
{
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The save result does not come back from this call; it arrives in
        /// OnSaveBookMarkCategorySaved, which sets GL_BMsaved and turns the submit button back on.
        /// </summary>
        public void SaveBookMarkCategory(BookMarkCategory bookMarkCategory)
        {
            SubmitButtonEnabled = false;
            base.OnDataLoading<BookMarkCategory>(null, "Loading data", DataEventArgs<BookMarkCategory>.NoAction);
            Business.BookMarkCategory.SaveBookMarkCategoryAsync(bookMarkCategory);
        }
        /// <summary>
        /// The result arrives in OnBookMarkHistoryDeleted, which sets GL_BMsaved when the event
        /// carries an item.
        /// </summary>
        public void DeleteBookMarkHistory(BookMarkHistory bookMarkHistory)
        {
            SubmitButtonEnabled = false;
            base.OnDataLoading<BookMarkHistory>(null, "Loading data", DataEventArgs<BookMarkHistory>.NoAction);
            Business.BookMarkHistory.DeleteBookMarkHistoryAsync(bookMarkHistory);
        }
        public Int16 LoadMaxBookMarkHistoryID()
        {
            SubmitButtonEnabled = false;
            base.OnDataLoading<BookMarkHistory>(null, "Loading data", DataEventArgs<BookMarkHistory>.NoAction);
            // The domain raises the completed event before GetMaxBookMarkHistoryIDAsync returns, so
            // OnMaxBookMarkHistoryIDLoaded has already stored this request's ID in
            // GL_MaxBookMarkHistoryID; on a failure the value from before this call stays.
            Business.BookMarkHistory.GetMaxBookMarkHistoryIDAsync();
            return GL_MaxBookMarkHistoryID;
        }

        /// <summary>
        /// BM_ID is used only to pick the domain call and is not passed on. A value of 0 goes to
        /// SaveBookMarkHistoryAsync, and any other value, such as 7, goes to
        /// SaveBookMarkHistoryUpdAsync. Both results arrive in OnSaveBookMarkHistorySaved.
        /// </summary>
        public void SaveBookMarkHistory(BookMarkHistory bookMarkHistory , Int16 BM_ID)
        {
            SubmitButtonEnabled = false;
            base.OnDataLoading<BookMarkHistory>(null, "Loading data", DataEventArgs<BookMarkHistory>.NoAction);
            if (BM_ID == 0)
                Business.BookMarkHistory.SaveBookMarkHistoryAsync(bookMarkHistory);
            else
                Business.BookMarkHistory.SaveBookMarkHistoryUpdAsync(bookMarkHistory);
        }

        /// <summary>
        /// Unlike OnCustomerSaved, a failed load here replaces Customer with a new empty object, so
        /// the old customer is not kept.
        /// </summary>
        void OnCustomerLoaded(object sender, DataEventArgs<Customer> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Customer = new Customer();
            else
                this.Customer = e.Item;

            OnDataLoaded(e.Item, "Customer loaded", e, true);
        }

        void OnSuraLoaded(object sender, DataEventArgs<Sura> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Sura = new Sura();
            else
                this.Sura = e.Item;

            OnDataLoaded(e.Item, "Sura loaded", e, true);

        }

        /// <summary>
        /// Besides setting Sura, this handler fills the ribbon according to Gpurpose. The three
        /// branches test values that cannot overlap, so at most one of them runs. When Gpurpose is
        /// 3 or more but not 3 or 4, no list is built.
        /// </summary>
        void OnSurasLoaded(object sender, DataEventArgs<Sura> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Sura = new Sura();
            else
                this.Sura = e.Item;

            OnDataLoaded(e.Item, "Sura loaded", e, true);


            if (e.Items != null)
            {
                // If the combo box is empty it gets numbered entries such as "1 - name". Otherwise
                // the existing entries are matched to e.Items by position and " - name" is
                // appended to each text. That second path expects the combo to hold at least
                // e.Items.Count entries, and it is the only path here that selects entry 0.
                if (Gpurpose < 3)
                {
                    if (PcmbGen.Items.Count == 0)
                    {
                        for (Int16 i = 1, j = 0; j < e.Items.Count; j++, i++)
                        {
                            PcmbGen.Items.Add(new ComboBoxItem( i.ToString() + " - " + e.Items[j].SuraName.ToString()));
                            
                        }
                    }
                    else
                    {
                        for (Int16 j = 0; j < e.Items.Count; j++)
                        {

                            PcmbGen.Items[j].Text = PcmbGen.Items[j].Text +" - "+ e.Items[j].SuraName.ToString();
                        }
                        if (PcmbGen.Items.Count > 0)
                            PcmbGen.SelectedIndex = 0;
                    }
                }
                // A header entry goes in first, so SelectedIndex 0 selects the header and chapter
                // j sits at combo index j + 1. Numbers are left-padded with zeros to three digits:
                // j = 4 gives "005", and j = 113 gives "114" unchanged.
                if (Gpurpose == 3)
                {
                    PcmbGen.Items.Add(new ComboBoxItem("-- All Chapter --"));
                    for (int j = 0; j < e.Items.Count; j++)
                    {
                        String temp = (j + 1).ToString();
                        while (temp.Length < 3)
                        {
                            temp = "0" + temp;
                        }
                        PcmbGen.Items.Add(new ComboBoxItem(temp + " - " + e.Items[j].SuraName.ToString()));
                    }
                    PcmbGen.SelectedIndex = 0;
                }
                // A new CheckBox is created for each chapter at chkSura[j] and added to PlstGen,
                // and its TotalRuku count is stored as text at the same index in lstTRuku. Both
                // arrays must have at least e.Items.Count slots, and both are written from index 0
                // on every call.
                if(Gpurpose==4)
                {
                    for (int j = 0; j < e.Items.Count; j++)
                    {
                        String temp = (j + 1).ToString();
                        while (temp.Length < 3)
                        {
                            temp = "0" + temp;
                        }
                        chkSura[j] = new CheckBox();
                        chkSura[j].Content = temp + " - " + e.Items[j].SuraName.ToString();

                        PlstGen.Children.Add(chkSura[j]);
                        lstTRuku[j] = e.Items[j].TotalRuku.ToString();
                    }
                }
                
            }
        }

        /// <summary>
        /// PcmbGenN receives the titles and G_lstBugType receives the IDs in the same order, so the
        /// selected title's index finds its ID in G_lstBugType. Both lists are appended to, not
        /// cleared.
        /// </summary>
        void OnBugTypesLoaded(object sender, DataEventArgs<BugType> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BugType = new BugType();
            else
                this.BugType = e.Item;

            OnDataLoaded(e.Item, "BugType loaded", e, true);

            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    PcmbGenN.Items.Add(e.Items[j].Title.ToString());
                    G_lstBugType.Items.Add(e.Items[j].ID.ToString());
                }
                if (PcmbGenN.Items.Count > 0)
                    PcmbGenN.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The placeholder entry goes into PcmbGen, while the resource names go into PcmbGenN.
        /// lstAudioTyp is written from index 0 each call, so index j in lstAudioTyp matches the
        /// j-th name added to PcmbGenN in this call.
        /// </summary>
        void OnResourcesAudioLoaded(object sender, DataEventArgs<Resource> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Resource = new Resource();
            else
                this.Resource = e.Item;

            OnDataLoaded(e.Item, "ResourcesAudio loaded", e, true);
            PcmbGen.Items.Add(new ComboBoxItem("-- Select Recitor / Translator --"));
            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    PcmbGenN.Items.Add(e.Items[j].ResourceName.ToString());

                    // ResourceTypeID passes through its string form and Int16.Parse, so it must be
                    // a whole number from -32768 to 32767, or the parse throws.
                    lstAudioTyp[j] = Int16.Parse(e.Items[j].ResourceTypeID.ToString());
                }
                PcmbGenN.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each resource adds one combo entry and one RADetail row. The row holds ResourceID in
        /// column 0, the All_Language_Related flag as 1/0 in column 1, the SubCategory flag as 1/0
        /// in column 2 and LanguageID in column 3. RADetailInd carries on from earlier calls, so
        /// rows build up across loads.
        /// </summary>
        void OnResourcesAllLoaded(object sender, DataEventArgs<Resource> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Resource = new Resource();
            else
                this.Resource = e.Item;

            OnDataLoaded(e.Item, "ResourcesAll loaded", e, true);

            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    PcmbGen.Items.Add(new ComboBoxItem( e.Items[j].ResourceName.ToString()) );
                    RADetail[RADetailInd, 0] = Int16.Parse( e.Items[j].ResourceID.ToString());
                    if (e.Items[j].All_Language_Related)
                        RADetail[RADetailInd, 1] = 1;
                    else
                        RADetail[RADetailInd, 1] = 0;
                    if (e.Items[j].SubCategory)
                        RADetail[RADetailInd, 2] = 1;
                    else
                        RADetail[RADetailInd, 2] = 0;

                    RADetail[RADetailInd, 3] = Int16.Parse(e.Items[j].LanguageID.ToString());
                    RADetailInd++;
                }
                if (PcmbGen.Items.Count > 0)
                    PcmbGen.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// "Hide" is always added at combo index 0, even when the load failed, which moves every
        /// resource down by one. The resource whose name equals Def_Script is selected at j + 1.
        /// For example, a match at j = 2 selects index 3.
        /// </summary>
        void OnResourcesLoaded(object sender, DataEventArgs<Resource> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Resource = new Resource();
            else
                this.Resource = e.Item;

            OnDataLoaded(e.Item, "Resources loaded", e, true);
            PcmbGen.Items.Add(new ComboBoxItem("Hide"));
            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {

                    PcmbGen.Items.Add(new ComboBoxItem(e.Items[j].ResourceName.ToString()));


                    // Column 0 records ScriptResource as it is before this batch, and the value is
                    // set to 1 after the loop. With ScriptResource at 0 on the first load, that
                    // load's rows get 0 and any later load's rows get 1.
                    RDetail[RDetailInd, 0] =ScriptResource ;
                    RDetail[RDetailInd, 1] = Int16.Parse(e.Items[j].ResourceID.ToString());
                    RDetail[RDetailInd, 2] = Int16.Parse(e.Items[j].LanguageID.ToString());
                    RDetailInd++;

                    if (e.Items[j].ResourceName == Def_Script)
                        PcmbGen.SelectedIndex =j+1;
                }
                ScriptResource = 1;
            }
            // If no name matched Def_Script and nothing was selected before, entry 0 ("Hide") is
            // selected. A selection made earlier is left as it is.
            if (PcmbGen.SelectedIndex < 0)
                PcmbGen.SelectedIndex =0;
        }

        /// <summary>
        /// LDetail is filled from row 0 on each call with SuraName, LanguageName, LangAlign and
        /// FontName. Rows at or beyond e.Items.Count keep whatever an earlier, longer load wrote
        /// there.
        /// </summary>
        void OnSuraLangDetailLoaded(object sender, DataEventArgs<SuraDetail> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.SuraDetail = new SuraDetail();
            else
                this.SuraDetail = e.Item;

            OnDataLoaded(e.Item, "SuraLangDetail loaded", e, true);

            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    LDetail[j, 0] = e.Items[j].SuraName;
                    LDetail[j, 1] = e.Items[j].LanguageName;
                    LDetail[j, 2] = e.Items[j].LangAlign;
                    LDetail[j, 3] = e.Items[j].FontName;

                }
            }
        }

        /// <summary>
        /// When e.Items is null, ScriptContents keeps its previous contents. Otherwise it is
        /// emptied and grown by one slot per item, so it ends with exactly e.Items.Count values in
        /// event order.
        /// </summary>
        void OnVerseContentsLoaded(object sender, DataEventArgs<VerseResources> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.VerseResources = new VerseResources();
            else
                this.VerseResources = e.Item;

            OnDataLoaded(e.Item, "VerseResources loaded", e, true);
            if (e.Items != null)
            {
                Array.Resize(ref ScriptContents, 0);
                for (int j = 0; j < e.Items.Count; j++)
                {
                    Array.Resize(ref ScriptContents, ScriptContents.Length + 1);
                    ScriptContents[j] = (e.Items[j].Value );
                }
            }
        }

        /// <summary>
        /// This handler and the three after it differ only in the status text. Each sends a
        /// non-null result set to SearchJob, which takes the whole event.
        /// </summary>
        void OnResultOneLoaded(object sender, DataEventArgs<VerseResources> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.VerseResources = new VerseResources();
            else
                this.VerseResources = e.Item;

            OnDataLoaded(e.Item, "Search Result 1 loaded", e, true);
            if (e.Items != null)
            {
                SearchJob(e);
            }
          
        }
        void OnResultTwoLoaded(object sender, DataEventArgs<VerseResources> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.VerseResources = new VerseResources();
            else
                this.VerseResources = e.Item;

            OnDataLoaded(e.Item, "Search Result 2 loaded", e, true);
            if (e.Items != null)
            {
                SearchJob(e);
            }
        }
        void OnResultThreeLoaded(object sender, DataEventArgs<VerseResources> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.VerseResources = new VerseResources();
            else
                this.VerseResources = e.Item;

            OnDataLoaded(e.Item, "Search Result 3 loaded", e, true);
            if (e.Items != null)
            {
                SearchJob(e);
            }
        }
        void OnResultFourLoaded(object sender, DataEventArgs<VerseResources> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.VerseResources = new VerseResources();
            else
                this.VerseResources = e.Item;

            OnDataLoaded(e.Item, "Search Result 4 loaded", e, true);
            if (e.Items != null)
            {
                SearchJob(e);
            }
        }

        /// <summary>
        /// Each verse adds one SDetail row: JuzID, SuraID, VerseNum, QtrHizb, RukuNum in columns 0
        /// to 4. SDetailInd continues from earlier calls, so the array needs room for all verses
        /// loaded across calls.
        /// </summary>
        void OnVersesLoaded(object sender, DataEventArgs<Verse> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Verse = new Verse();
            else
                this.Verse = e.Item;

            OnDataLoaded(e.Item, "Verses loaded", e, true);
            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    SDetail[SDetailInd, 0] = e.Items[j].JuzID;
                    SDetail[SDetailInd, 1] = e.Items[j].SuraID;
                    SDetail[SDetailInd, 2] = e.Items[j].VerseNum;
                    SDetail[SDetailInd, 3] = e.Items[j].QtrHizb;
                    SDetail[SDetailInd, 4] = e.Items[j].RukuNum;
                    SDetailInd ++;
                }
            }
        }
        /// <summary>
        /// Only the first item is read, and each event with a non-null list adds exactly one
        /// JDetail row: SuraID, VerseNum, QtrHizb, RukuNum. The list must therefore hold at least
        /// one item.
        /// </summary>
        void OnVersesJuzLoaded(object sender, DataEventArgs<Verse> e)
        {
            SubmitButtonEnabled = true;
            
            if (!e.OperationSuccessful)
                this.Verse = new Verse();
            else
                this.Verse = e.Item;

            OnDataLoaded(e.Item, "Verses loaded", e, true);
            if (e.Items != null)
            {
                JDetail[JDetailInd, 0] = e.Items[0].SuraID;
                JDetail[JDetailInd, 1] = e.Items[0].VerseNum;
                JDetail[JDetailInd, 2] = e.Items[0].QtrHizb;
                JDetail[JDetailInd, 3] = e.Items[0].RukuNum;
                JDetailInd++;
            }
        }
        /// <summary>
        /// One HDetail row is added per event, again from the first item only. The column order
        /// here is JuzID, SuraID, QtrHizb, RukuNum, VerseNum, which differs from SDetail, where
        /// VerseNum comes third.
        /// </summary>
        void OnVersesHizbLoaded(object sender, DataEventArgs<Verse> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Verse = new Verse();
            else
                this.Verse = e.Item;

            OnDataLoaded(e.Item, "Verses loaded", e, true);
            if (e.Items != null)
            {
                if (e.Items != null)
                {
                    HDetail[HDetailInd, 0] = e.Items[0].JuzID;
                    HDetail[HDetailInd, 1] = e.Items[0].SuraID;
                    HDetail[HDetailInd, 2] = e.Items[0].QtrHizb;
                    HDetail[HDetailInd, 3] = e.Items[0].RukuNum;
                    HDetail[HDetailInd, 4] = e.Items[0].VerseNum;
                    HDetailInd ++;
                }
            }
        }

        /// <summary>
        /// The first entry is selected whenever PcmbGen has any entries, even on a failed load,
        /// because this check sits outside the null test.
        /// </summary>
        void OnRukusLoaded(object sender, DataEventArgs<Ruku> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Ruku = new Ruku();
            else
                this.Ruku = e.Item;

            OnDataLoaded(e.Item, "Rukus loaded", e, true);
            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    PcmbGen.Items.Add(new ComboBoxItem(e.Items[j].RukuNum.ToString()));
                }
            }
            if (PcmbGen.Items.Count > 0)
                PcmbGen.SelectedIndex = 0;
        }

        void OnJuzsLoaded(object sender, DataEventArgs<Juz> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.Juz = new Juz();
            else
                this.Juz = e.Item;

            OnDataLoaded(e.Item, "Juzs loaded", e, true);
            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    PcmbGen.Items.Add(new ComboBoxItem(e.Items[j].JuzID.ToString()));
                }
                if (PcmbGen.Items.Count > 0)
                    PcmbGen.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// strBMCategoryID and strBMCategoryTitle are filled side by side, so one index links a
        /// category title to its ID. Both are appended to, not cleared.
        /// </summary>
        void OnBookMarkCategorysLoaded(object sender, DataEventArgs<BookMarkCategory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkCategory = new BookMarkCategory();
            else
                this.BookMarkCategory = e.Item;

            OnDataLoaded(e.Item, "BookMarkCategory loaded", e, true);

            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    strBMCategoryID.Items.Add(e.Items[j].ID.ToString());
                    strBMCategoryTitle.Items.Add(e.Items[j].Title.ToString());
                }
            }
        }

        /// <summary>
        /// DsGen_Loc.Clear runs before the null check, so a failed or empty load leaves the
        /// bookmark table with no rows. The DataSet schema stays, and Tables[0] must already have
        /// the columns ID, Title, BookMark, Category, CatID and CDate.
        /// </summary>
        void OnBookMarkHistorysLoaded(object sender, DataEventArgs<BookMarkHistory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkHistory = new BookMarkHistory();
            else
                this.BookMarkHistory = e.Item;

            OnDataLoaded(e.Item, "BookMarkHistory loaded", e, true);

            DsGen_Loc.Clear();

            if (e.Items != null)
            {
                for (int j = 0; j < e.Items.Count; j++)
                {
                    DataRow Rwd = DsGen_Loc.Tables[0].NewRow();
                    Rwd["ID"] = e.Items[j].ID ;
                    Rwd["Title"] = e.Items[j].Title.ToString();
                    Rwd["BookMark"] = e.Items[j].BookMark.ToString();
                    Rwd["Category"] = e.Items[j].Category.ToString();
                    Rwd["CatID"] = e.Items[j].CatID;
                    Rwd["CDate"] = e.Items[j].BMDTime;
                    DsGen_Loc.Tables[0].Rows.Add(Rwd);
                }
            }
        }

        /// <summary>
        /// GL_MaxBookMarkCategoryID changes only when the event carries an item. MaxID goes through
        /// its string form and Int16.Parse, so it must fall between -32768 and 32767.
        /// </summary>
        void OnMaxBookMarkCategoryIDLoaded(object sender, DataEventArgs<BookMarkCategory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkCategory = new BookMarkCategory();
            else
                this.BookMarkCategory = e.Item;

            OnDataLoaded(e.Item, "MaxBookMarkCategoryID loaded", e, true);


            if (e.Item != null)
            {
                GL_MaxBookMarkCategoryID = Int16.Parse(e.Item.MaxID.ToString());
            }

        }
        /// <summary>
        /// GL_BMsaved is set to 1 here and by the two bookmark-history handlers below. None of them
        /// sets it back, so a caller that tests it must clear it before each request.
        /// </summary>
        void OnSaveBookMarkCategorySaved(object sender, DataEventArgs<BookMarkCategory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkCategory = new BookMarkCategory();
            else
                this.BookMarkCategory = e.Item;

            OnDataLoaded(e.Item, "BookMarkCategory Saved", e, true);

            if (e.Item != null)
            {
                GL_BMsaved = 1;
            }
        }

        /// <summary>
        /// LoadMaxBookMarkHistoryID reads the field written here. If e.Item is null, the field
        /// keeps its previous value.
        /// </summary>
        void OnMaxBookMarkHistoryIDLoaded(object sender, DataEventArgs<BookMarkHistory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkHistory = new BookMarkHistory();
            else
                this.BookMarkHistory = e.Item;

            OnDataLoaded(e.Item, "MaxBookMarkHistoryID loaded", e, true);


            if (e.Item != null)
            {
                GL_MaxBookMarkHistoryID = Int16.Parse(e.Item.MaxID.ToString());
            }

        }
        /// <summary>
        /// The flag is raised only when the event carries an item, whether the save went through
        /// SaveBookMarkHistoryAsync or SaveBookMarkHistoryUpdAsync.
        /// </summary>
        void OnSaveBookMarkHistorySaved(object sender, DataEventArgs<BookMarkHistory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkHistory = new BookMarkHistory();
            else
                this.BookMarkHistory = e.Item;

            OnDataLoaded(e.Item, "BookMarkHistory Saved", e, true);

            if (e.Item != null)
            {
                GL_BMsaved = 1;
            }
        }
        /// <summary>
        /// On success or failure the button is turned back on, but GL_BMsaved changes only when
        /// e.Item is not null.
        /// </summary>
        void OnBookMarkHistoryDeleted(object sender, DataEventArgs<BookMarkHistory> e)
        {
            SubmitButtonEnabled = true;

            if (!e.OperationSuccessful)
                this.BookMarkHistory = new BookMarkHistory();
            else
                this.BookMarkHistory = e.Item;

            OnDataLoaded(e.Item, "BookMarkHistory Deleted", e, true);

            if (e.Item != null)
            {
                GL_BMsaved = 1;
            }
        }

        /// <summary>
        /// Unlike the load handlers, a failed save keeps the current Customer instead of replacing
        /// it, and the result is reported through OnDataSaved rather than OnDataLoaded.
        /// </summary>
        void OnCustomerSaved(object sender, DataEventArgs<Customer> e)
        {
            SubmitButtonEnabled = true;

            if (e.OperationSuccessful)
                this.Customer = e.Item;

            OnDataSaved(e.Item, "Customer saved", e, true);
        }

    }
}

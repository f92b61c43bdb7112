/*
 * Holds the state and the events of the QE window's view model, which derives from BaseViewModel
 * and declares INotifyPropertyChanged. Two public combo box fields, one from the SandRibbon
 * control set and one from WPF, start as null, so code that reads them must cope with null until
 * they are set. The events are grouped by the record type they carry, each typed as EventHandler
 * over a DataEventArgs of that type. Many come in pairs named for the start and end of a load,
 * save, delete or search step, so a subscriber can act both before and after it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Divelements.SandRibbon;
using Quran.ErrorManagement;
using SelveDex.Business.Interfaces;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Data.SqlClient;

namespace SelveDex.UI
{
    /// <summary>
    /// QEViewModel is the view model for QE window
    /// </summary>
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region Public_Variables

        /// <summary>
        /// This is a public field rather than a property, so assigning it raises no change
        /// notification.
        /// </summary>
        public Divelements.SandRibbon.ComboBox PcmbGen = null;
        /// <summary>
        /// This field is a WPF ComboBox, not a SandRibbon one, so code that fills or reads a combo
        /// box here has two distinct control types to handle.
        /// </summary>
        public System.Windows.Controls.ComboBox PcmbGenN = null;
        #endregion Public_Variables

        #region Private_Variables

        /// <summary>
        /// One instance is created with each view model, and every use of Gl_Ser in the class sees
        /// that same object, so data set on it stays between uses rather than starting fresh.
        /// </summary>
        DataEventArgs<VerseResources> Gl_Ser = new DataEventArgs<VerseResources>();

        /// <summary>
        /// This defaults to null, not empty, so string calls on it need a null check before the
        /// first assignment.
        /// </summary>
        private string Gl_Question;
        /// <summary>
        /// This is created once with the view model. A WPF Paragraph can belong to only one block
        /// collection at a time, so adding this instance to a second document without first
        /// removing it throws.
        /// </summary>
        Paragraph GL_parSearchDetail = new Paragraph();

        #endregion Private_Variables

        #region CustomerEvents

        /// <summary>
        /// Field-like events stay null until a handler subscribes, so code that raises any event in
        /// this class must check for null first, for example with the ?. operator.
        /// </summary>
        public event EventHandler<DataEventArgs<Customer>> CustomerLoading;
        public event EventHandler<DataEventArgs<Customer>> CustomerLoaded;
        public event EventHandler<DataEventArgs<Customer>> CustomerSaving;
        public event EventHandler<DataEventArgs<Customer>> CustomerSaved;

        #endregion CustomerEvents

        #region BookMarkHistoryEvents

        public event EventHandler<DataEventArgs<BookMarkHistory>> BMHistoryDeleting;
        public event EventHandler<DataEventArgs<BookMarkHistory>> BMHistoryDeleted;

        #endregion BookMarkHistoryEvents

        #region BookMarkHistorysEvents

        public event EventHandler<DataEventArgs<BookMarkHistory>> BMHistorysLoading;
        public event EventHandler<DataEventArgs<BookMarkHistory>> BMHistorysLoaded;

        #endregion BookMarkHistorysEvents

        #region SaveBookMarkHistoryEvents

        public event EventHandler<DataEventArgs<BookMarkHistory>> SaveBMHistorySaving;
        public event EventHandler<DataEventArgs<BookMarkHistory>> SaveBMHistorySaved;

        #endregion SaveBookMarkHistoryEvents

        #region BookMarkCategoryEvents

        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatDeleting;
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatDeleted;
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatSaving;
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatSaved;

        #endregion BookMarkCategoryEvents

        #region BookMarkCategorysEvents

        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatsLoading;
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCatsLoaded;

        #endregion BookMarkCategorysEvents

        #region ResourceEvents

        public event EventHandler<DataEventArgs<Resource>> ResourceDeleted;
        public event EventHandler<DataEventArgs<Resource>> ResourceDeleting;

        #endregion ResourceEvents

        #region VerseResourceEvents

        public event EventHandler<DataEventArgs<VerseResources>> VrcDeleted;
        public event EventHandler<DataEventArgs<VerseResources>> VrcDeleting;
        public event EventHandler<DataEventArgs<VerseResources>> VrcSaving;
        public event EventHandler<DataEventArgs<VerseResources>> VrcSaved;
        /// <summary>
        /// ResSaved and LoadResSaving carry Resource rather than VerseResources, so their handlers
        /// must take a DataEventArgs&lt;Resource&gt;.
        /// </summary>
        public event EventHandler<DataEventArgs<Resource>> ResSaved;
        public event EventHandler<DataEventArgs<Resource>> LoadResSaving;


        #endregion VerseResourceEvents

        #region BugTypeEvents

        public event EventHandler<DataEventArgs<BugType>> BugTypeDeleted;
        public event EventHandler<DataEventArgs<BugType>> BugTypeDeleting;

        #endregion BugTypeEvents

        #region SuraDetailEvents

        public event EventHandler<DataEventArgs<SuraDetail>> SuraDeleted;
        public event EventHandler<DataEventArgs<SuraDetail>> SuraDeleting;

        #endregion SuraDetailEvents

        #region VerseResourcesEvents

        /// <summary>
        /// These use the same VerseResources payload type as Gl_Ser, so that shared instance fits
        /// as their event argument.
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> VrcsDoSearch;
        public event EventHandler<DataEventArgs<VerseResources>> LoadVRC;

        #endregion VerseResourcesEvents

        #region ResourcesEvents
        public event EventHandler<DataEventArgs<Resource>> ResDoSearch;
        public event EventHandler<DataEventArgs<Resource>> LoadRes;
        /// <summary>
        /// These are declared among the resource events, but both carry
        /// DataEventArgs&lt;VerseResources&gt;, matching the Vrc events rather than ResDoSearch and
        /// LoadRes.
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> DecryptVRC;
        public event EventHandler<DataEventArgs<VerseResources>> EncryptVRC;

        #endregion ResourcesEvents

        #region VerseEvents

        public event EventHandler<DataEventArgs<Verse>> VerseDeleted;
        public event EventHandler<DataEventArgs<Verse>> VerseLoaded;
        public event EventHandler<DataEventArgs<Verse>> VerseLoading;
        public event EventHandler<DataEventArgs<Verse>> VerseSaving;
        public event EventHandler<DataEventArgs<Verse>> VerseSaved;

        #endregion VerseEvents

        #region RukuEvents

        public event EventHandler<DataEventArgs<Ruku>> RukuSaved;
        public event EventHandler<DataEventArgs<Ruku>> RukuLoading;

        #endregion RukuEvents

        #region SuraEvents

        public event EventHandler<DataEventArgs<Sura>> SuraLoading;
        public event EventHandler<DataEventArgs<Sura>> SuraLoaded;
        public event EventHandler<DataEventArgs<Sura>> SuraSaving;
        public event EventHandler<DataEventArgs<Sura>> SuraSaved;

        #endregion SuraEvents

        #region JuzEvents

        /// <summary>
        /// EventHandler&lt;T&gt; passes the sender as object first, so handlers for both Juz events
        /// take (object, DataEventArgs&lt;Juz&gt;).
        /// </summary>
        public event EventHandler<DataEventArgs<Juz>> JuzLoading;
        public event EventHandler<DataEventArgs<Juz>> JuzLoaded;

        #endregion JuzEvents
    }
}

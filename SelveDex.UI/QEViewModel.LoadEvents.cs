/*
 * Declares the view model's public events in Loading and Loaded pairs, each carrying a
 * DataEventArgs typed to the table object it concerns. As field-like events, each stays null until
 * a handler is attached, so code raising them has to allow for no subscribers.
 */
using System;
using System.ComponentModel;
using SelveDex.DataObjects.Tables;
using SelveDex.Business.Interfaces;
using SelveDex.DataObjects.Events;

namespace SelveDex.UI
{
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Both SResult pairs and the VerseContents pair share VerseResources payloads, so one
        /// handler method with that signature can be attached to any of them.
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> SResultTwoLoading;
        public event EventHandler<DataEventArgs<VerseResources>> SResultTwoLoaded;
        public event EventHandler<DataEventArgs<VerseResources>> SResultOneLoading;
        public event EventHandler<DataEventArgs<VerseResources>> SResultOneLoaded;

        /// <summary>
        /// The ResourcesAll and Resources pairs both pass Resource payloads, so subscribers tell
        /// them apart only by which event they attach to.
        /// </summary>
        public event EventHandler<DataEventArgs<Resource>> ResourcesAllLoading;
        public event EventHandler<DataEventArgs<Resource>> ResourcesAllLoaded;


        public event EventHandler<DataEventArgs<BugType>> BugTypeLoading;
        public event EventHandler<DataEventArgs<BugType>> BugTypeLoaded;

        public event EventHandler<DataEventArgs<SuraDetail>> SuraLangDetailLoading;
        public event EventHandler<DataEventArgs<SuraDetail>> SuraLangDetailLoaded;

        public event EventHandler<DataEventArgs<VerseResources>> VerseContentsLoading;
        public event EventHandler<DataEventArgs<VerseResources>> VerseContentsLoaded;
        public event EventHandler<DataEventArgs<Resource>> ResourcesLoading;
        public event EventHandler<DataEventArgs<Resource>> ResourcesLoaded;

        #endregion
    }
}

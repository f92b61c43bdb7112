namespace SelveDex.UI
{
    using System;
    using System.Windows;
    using SelveDex.Business;
    using SelveDex.DataObjects.Events;
    using SelveDex.DataObjects.Tables;
    using Quran.ErrorManagement;

    public partial class QEViewModel : BaseViewModel
    {
        /// <summary>
        /// Occurs when [max BM history ID loading]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkHistory>> MaxBMHistoryIDLoading;
        /// <summary>
        /// Occurs when [max BM history ID loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkHistory>> MaxBMHistoryIDLoaded;
        /// <summary>
        /// Occurs when [save bm category saving]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> SaveBMCategorySaving;
        /// <summary>
        /// Occurs when [save bm category saved]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> SaveBMCategorySaved;
        /// <summary>
        /// Occurs when [max BM category ID loading]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> MaxBMCategoryIDLoading;
        /// <summary>
        /// Occurs when [max BM category ID loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> MaxBMCategoryIDLoaded;
        /// <summary>
        /// Occurs when [BM categorys loading]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCategorysLoading;
        /// <summary>
        /// Occurs when [BM categorys loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<BookMarkCategory>> BMCategorysLoaded;
        /// <summary>
        /// Occurs when [resources audio loading]
        /// </summary>
        public event EventHandler<DataEventArgs<Resource>> ResourcesAudioLoading;
        /// <summary>
        /// Occurs when [resources audio loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<Resource>> ResourcesAudioLoaded;        
        /// <summary>
        /// Occurs when [search result four loading]
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> SResultFourLoading;        
        /// <summary>
        /// Occurs when [search result four loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> SResultFourLoaded;        
        /// <summary>
        /// Occurs when [search result three loading]
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> SResultThreeLoading;
        /// <summary>
        /// Occurs when [search result three loaded]
        /// </summary>
        public event EventHandler<DataEventArgs<VerseResources>> SResultThreeLoaded;        
    }
}

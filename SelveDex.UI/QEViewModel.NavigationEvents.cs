/*
 * Declares paired Loading and Loaded events on the view model for verse, ruku, sura and juz lists,
 * each typed by the table class it concerns. Verses also get separate juz and hizb pairs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Divelements.SandRibbon;

using SelveDex.Business.Interfaces;
using SelveDex.DataObjects.Tables;
using SelveDex.DataObjects.Events;

namespace SelveDex.UI
{
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Notices for the verse, ruku, sura and juz lists the ribbon selectors show.
        /// </summary>
        public event EventHandler<DataEventArgs<Verse>> VersesLoading;
        public event EventHandler<DataEventArgs<Verse>> VersesLoaded;
        /// <summary>
        /// The juz and hizb variants also carry Verse payloads, so a handler can tell them apart
        /// only by which event it subscribed to.
        /// </summary>
        public event EventHandler<DataEventArgs<Verse>> VersesJuzLoading;
        public event EventHandler<DataEventArgs<Verse>> VersesJuzLoaded;
        public event EventHandler<DataEventArgs<Verse>> VersesHizbLoading;
        public event EventHandler<DataEventArgs<Verse>> VersesHizbLoaded;
        
        public event EventHandler<DataEventArgs<Ruku>> RukusLoading;
        public event EventHandler<DataEventArgs<Ruku>> RukusLoaded;
        
        public event EventHandler<DataEventArgs<Sura>> SurasLoading;
        public event EventHandler<DataEventArgs<Sura>> SurasLoaded;
        
        /// <summary>
        /// These are field-like events, so only QEViewModel can raise them; other classes may only
        /// add or remove handlers.
        /// </summary>
        public event EventHandler<DataEventArgs<Juz>> JuzsLoading;
        public event EventHandler<DataEventArgs<Juz>> JuzsLoaded;
    }
}

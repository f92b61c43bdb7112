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
        /// The new modifier hides inherited events of the same name. A handler added through a
        /// BaseViewModel reference attaches to the base event, not to these, so subscribers must
        /// hold a QEViewModel reference.
        /// </summary>
        new public event EventHandler<DataEventArgs<Verse>> VersesLoading;
        new public event EventHandler<DataEventArgs<Verse>> VersesLoaded;
        /// <summary>
        /// Part and quarter-part loads have their own event pairs, so screens can tell them apart
        /// from chapter loads.
        /// </summary>
        new public event EventHandler<DataEventArgs<Verse>> VersesJuzLoading;
        new public event EventHandler<DataEventArgs<Verse>> VersesJuzLoaded;
        new public event EventHandler<DataEventArgs<Verse>> VersesHizbLoading;
        new public event EventHandler<DataEventArgs<Verse>> VersesHizbLoaded;
        
        new public event EventHandler<DataEventArgs<Ruku>> RukusLoading;
        new public event EventHandler<DataEventArgs<Ruku>> RukusLoaded;
        
        new public event EventHandler<DataEventArgs<Sura>> SurasLoading;
        new public event EventHandler<DataEventArgs<Sura>> SurasLoaded;
        
        new public event EventHandler<DataEventArgs<Juz>> JuzsLoading;
        new public event EventHandler<DataEventArgs<Juz>> JuzsLoaded;
    }
}

using System;
using SelveDex.Business.Interfaces;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;

namespace SelveDex.UI
{
    /// <summary>
    /// Base for screen view models. It keeps StatusLabel and the wait cursor in step with each load
    /// and save step, and passes results on to listeners.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        #region Declarations
        private FrameworkElement _ctrl;
        protected DomainContainer Business = null;
        private string _statusLabel = string.Empty;
        #endregion

        #region Properties
        protected FrameworkElement HourGlassControlHandle
        {
            get { return _ctrl; }
            set { _ctrl = value; }
        }

        public string StatusLabel
        {
            get { return _statusLabel; }
            set
            {
                _statusLabel = value;
                // Raised on every assignment, even when the text is unchanged.
                OnPropertyChanged("StatusLabel");
            }
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Any properties in your view model that implement INotifyPropertyChanged
        /// should call this method to notify Xaml bindings of changes to property state
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers there are no bindings to notify.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Change the mouse cursor of the given element to an hour glass
        /// or back to the arrow
        /// </summary>
        public void HourGlass(FrameworkElement frameworkElement, bool enabled)
        {
            // A null element is ignored, so callers need not check for a missing handle.
            if (frameworkElement == null)
                return;

            if (enabled)
            {
                frameworkElement.Cursor = Cursors.Wait;
            }
            else
                frameworkElement.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Change the mouse cursor of the hour glass control to an hour glass
        /// or back to the arrow
        /// </summary>
        public void HourGlass(bool enabled)
        {
            // Does nothing until a derived class sets HourGlassControlHandle.
            HourGlass(this.HourGlassControlHandle, enabled);
        }

        /// <summary>
        /// Call this method prior to loading any data
        /// </summary>
        protected void OnDataLoading<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler) where T : DataObjectBase
        {
            OnDataLoading<T>(sender, eventHandler, "Data loading", true);
        }
        
        /// <summary>
        /// Call this method prior to loading any data
        /// </summary>
        protected void OnDataLoading<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, string statusMessage, bool appendTimeStamp) where T : DataObjectBase
        {
            HourGlass(true);
            // No result exists yet, so null args skip the failure check and listeners receive null
            // args.
            RaiseEvent(sender, eventHandler, statusMessage, appendTimeStamp, null);
        }

        /// <summary>
        /// Call this method prior to loading any data, naming only the status message; eventArgs
        /// may be DataEventArgs&lt;T&gt;.NoAction.
        /// </summary>
        protected void OnDataLoading<T>(object sender, string statusMessage, DataEventArgs<T> eventArgs = null) where T : DataObjectBase
        {
            HourGlass(true);
            RaiseEvent(sender, null, statusMessage, true, eventArgs);
        }

        /// <summary>
        /// Call this method prior to saving any data, naming only the status message
        /// </summary>
        protected void OnDataSaving<T>(object sender, string statusMessage) where T : DataObjectBase
        {
            OnDataSaving<T>(sender, null, statusMessage, true);
        }

        /// <summary>
        /// Call this method prior to saving any data
        /// </summary>
        protected void OnDataSaving<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler) where T : DataObjectBase
        {
            OnDataSaving<T>(sender, eventHandler, "Saving", true);
        }

        /// <summary>
        /// Call this method prior to saving any data
        /// </summary>
        protected void OnDataSaving<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, string statusMessage, bool appendTimeStamp) where T : DataObjectBase
        {
            HourGlass(true);
            RaiseEvent(sender, eventHandler, statusMessage, appendTimeStamp, null);
        }

        /// <summary>
        /// Helper method that raises the event and displays the correct hour glass, 
        /// status message and checks for exceptions
        /// </summary>
        private void RaiseEvent<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, string statusMessage, bool appendTimeStamp, DataEventArgs<T> eventArgs) where T : DataObjectBase
        {
            if (appendTimeStamp)
            {
                // Uses local time in the current culture's default format, e.g. "Saving at "
                // followed by the date and time.
                StatusLabel = statusMessage + " at " + DateTime.Now.ToString();
            }
            else
                StatusLabel = statusMessage;

            if (eventArgs != null)
            {
                if (!eventArgs.OperationSuccessful)
                {
                    // On failure the error text replaces the status just written, so the
                    // timestamped message is never seen.
                    StatusLabel = ExceptionUIController.GetException(eventArgs);
                    
                    // Restore the arrow before the error dialog opens, so the cursor does not stay
                    // on wait while the user reads it.
                    HourGlass(false);
                    ExceptionUIController.ShowException(eventArgs);
                }
            }
            
            // Listeners are called even after a failure, so they must check OperationSuccessful
            // themselves.
            if (eventHandler != null)
                eventHandler(sender, eventArgs);
        }

        /// <summary>
        /// Call this method after all the data has been loaded
        /// </summary>
        protected void OnDataLoaded<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, DataEventArgs<T> eventArgs) where T : DataObjectBase
        {
            OnDataLoaded<T>(sender, eventHandler, eventArgs, "Data loaded", true);
        }
        
        /// <summary>
        /// Call this method after all the data has been loaded
        /// </summary>
        protected void OnDataLoaded<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, DataEventArgs<T> eventArgs, string statusMessage, bool appendTimeStamp) where T : DataObjectBase
        {
            // The cursor is reset before listeners run, so a handler that starts another load can
            // set it back to wait.
            HourGlass(false);
            RaiseEvent(sender, eventHandler, statusMessage, appendTimeStamp, eventArgs);
        }
        
        /// <summary>
        /// Call this method after all the data has been loaded, naming only the status message
        /// </summary>
        protected void OnDataLoaded<T>(object sender, string statusMessage, DataEventArgs<T> eventArgs, bool appendTimeStamp) where T : DataObjectBase
        {
            OnDataLoaded<T>(sender, null, eventArgs, statusMessage, appendTimeStamp);
        }

        /// <summary>
        /// Call this method after all the data has been saved, naming only the status message
        /// </summary>
        protected void OnDataSaved<T>(object sender, string statusMessage, DataEventArgs<T> eventArgs, bool appendTimeStamp) where T : DataObjectBase
        {
            OnDataSaved<T>(sender, null, eventArgs, statusMessage, appendTimeStamp);
        }

        /// <summary>
        /// Call this method after all the data has been saved
        /// </summary>
        protected void OnDataSaved<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, DataEventArgs<T> eventArgs) where T : DataObjectBase
        {
            OnDataSaved<T>(sender, eventHandler, eventArgs, "Data saved", true);
        }

        /// <summary>
        /// Call this method after all the data has been saved
        /// </summary>
        protected void OnDataSaved<T>(object sender, EventHandler<DataEventArgs<T>> eventHandler, DataEventArgs<T> eventArgs, string statusMessage, bool appendTimeStamp) where T : DataObjectBase
        {
            HourGlass(false);
            RaiseEvent(sender, eventHandler, statusMessage, appendTimeStamp, eventArgs);
        }
        #endregion
    }
}

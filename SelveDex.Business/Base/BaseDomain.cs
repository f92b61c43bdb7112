/*
 * Abstract base for domain classes that keeps an optional system credential and user credential,
 * exposed read-only, and supplies helpers that raise DataEventArgs events for a single item or a
 * collection. The overloads without an AsyncResult hand a new AsyncResult to the four-argument
 * versions. Those skip the event when the handler or AsyncResult is null, and otherwise pick the
 * event-args constructor by OperationSuccessful.
 */
using System;
using System.Collections.ObjectModel;
using Quran.ErrorManagement;
using SelveDex.DataObjects.Authentication;
using SelveDex.DataObjects.Events;
using SelveDex.DataObjects.Tables;

namespace SelveDex.Business.Base
{
    public abstract class BaseDomain
    {
        private SystemCredential _systemCredential = null;
        private UserCredential _userCredential = null;

        /// <summary>
        /// Leaves both credentials null, so the properties return null until the two-argument
        /// constructor is used.
        /// </summary>
        public BaseDomain()
        {
        }

        public BaseDomain(SystemCredential systemCredential,
            UserCredential userCredential)
        {
            _systemCredential = systemCredential;
            _userCredential = userCredential;
        }

        public SystemCredential SystemCredential
        {
            get
            {
                return _systemCredential;
            }
        }

        public UserCredential UserCredential
        {
            get
            {
                return _userCredential;
            }
        }

        protected void RaiseEvent<T>(Object sender, EventHandler<DataEventArgs<T>> eventHandler, T result) where T : DataObjectBase
        {
            RaiseEvent<T>(sender, eventHandler, result, new AsyncResult());
        }

        protected void RaiseEvent<T>(Object sender, EventHandler<DataEventArgs<T>> eventHandler, ObservableCollection<T> result) where T:DataObjectBase
        {
            RaiseEvent<T>(sender, eventHandler, result, new AsyncResult());
        }

        protected void RaiseEvent<T>(Object sender, EventHandler<DataEventArgs<T>> eventHandler, T result, AsyncResult asyncResult) where T : DataObjectBase
        {
            if (eventHandler == null)
                return;

            // A null asyncResult means no event at all, so subscribers are not told of either
            // success or failure.
            if (asyncResult == null)
                return;

            if (asyncResult.OperationSuccessful)
            {
                eventHandler(sender, new DataEventArgs<T>(result));
            }
            else
                eventHandler(sender, new DataEventArgs<T>(asyncResult, result));
        }

        protected void RaiseEvent<T>(Object sender, EventHandler<DataEventArgs<T>> eventHandler, ObservableCollection<T> result, AsyncResult asyncResult) where T : DataObjectBase
        {
            if (eventHandler == null)
                return;

            if (asyncResult == null)
                return;

            // Unlike the single-item overload, the failure branch builds args from the AsyncResult
            // alone, so the collection is not passed on.
            if (asyncResult.OperationSuccessful)
            {
                eventHandler(sender, new DataEventArgs<T>(result));
            }
            else
                eventHandler(sender, new DataEventArgs<T>(asyncResult));
        }
    }
}

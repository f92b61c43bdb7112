using System;
using System.ComponentModel;

namespace SelveDex.DataObjects.Tables;

public partial class DataObjectBase
{
    private PropertyChangedEventHandler _propertyChanged;

    /// <summary>
    /// Raise the PropertyChanged event for the specified property.</summary>
    /// <param name="sender">Source of the property changed event.</param>
    /// <param name="propertyName">Name of the property that changed.</param>
    public virtual void PropertyChangedHandler(object sender, string propertyName)
    {
        PropertyChangedEventHandler handler = this._propertyChanged;
        if (handler != null)
            handler(sender, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// An event that client can use to be notified whenever a
    /// property changes.
    /// </summary>
    public virtual event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Delegates are immutable, so the combined list is built aside and swapped in only if
            // the field still holds the value it was built from. Otherwise the loop retries with
            // the newer value, and concurrent subscribers are never lost.
            PropertyChangedEventHandler handler = this._propertyChanged;
            PropertyChangedEventHandler assumed;

            do
            {
                assumed = handler;
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler) Delegate.Combine(assumed, value);
                handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, newHandler, assumed);
            } while (handler != assumed);
        }
        remove
        {
            PropertyChangedEventHandler handler = this._propertyChanged;
            PropertyChangedEventHandler assumed;

            do
            {
                assumed = handler;
                // Removing a handler that was never added leaves the list unchanged, so the swap
                // still succeeds.
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler) Delegate.Remove(assumed, value);
                handler = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, newHandler, assumed);
            } while (handler != assumed);
        }
    }
}

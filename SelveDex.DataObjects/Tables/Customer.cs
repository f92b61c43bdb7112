/*
 * Holds one customer row as a data contract: a 64-bit ID and a first and last name, each tied to a
 * column through ColumnAttributes. Each setter stores a value only when it differs from the
 * current one. It then sets the inherited IsDirty flag and calls PropertyChangedHandler with the
 * property name, so assigning the same value again raises nothing.
 */
using System;

using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Customer : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        private Int64 _customerID = 0;
        private string _firstName = "";
        private string _lastName = "";        



        public Customer()
        {
        }

        #region Properties

        [DataMember, ColumnAttributes("CustomerID", true, "Int64")]
        public Int64 CustomerID
        {
            set
            {
                // The comparison keeps IsDirty and the notification untouched when the same ID is
                // assigned again.
                if (value != _customerID)
                {
                    _customerID = value;
                    // IsDirty is set before PropertyChangedHandler runs, so anything that call
                    // reads already sees the object marked dirty.
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "CustomerID");
                }
            }
            get
            {
                return _customerID;
            }
        }

        
        [DataMember, ColumnAttributes("FirstName", true, "string")]
        public string FirstName
        {
            set
            {
                // Trimming comes before the comparison: with "Ann" stored, assigning " Ann "
                // changes nothing and raises no event. A null value makes Trim throw before any
                // field changes.
                string _v = value.Trim();
                if (_v != _firstName)
                {
                    _firstName = _v;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "FirstName");
                }
            }
            get
            {
                return _firstName;
            }
        }

        
        [DataMember, ColumnAttributes("LastName", true, "string")]
        public string LastName
        {
            set
            {
                string _v = value.Trim();
                if (_v != _lastName)
                {
                    _lastName = _v;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "LastName");
                }
            }
            get
            {
                return _lastName;
            }
        }

        #endregion
    }
}

/*
 * Holds one bookmark category row as a data-contract object with an Int16 ID, a Title and a MaxID.
 * Each setter ignores a value equal to the stored one; otherwise it stores the value, sets the
 * inherited IsDirty flag, and then calls PropertyChangedHandler with the property's name. The
 * ColumnAttributes on each property carries its column name and a type string.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class BookMarkCategory : DataObjectBase, INotifyPropertyChanged
    {
        public BookMarkCategory() 
        {
        }
        private short _iD = 0;
        [ColumnAttributes("ID", true, "Int16")]
        [DataMember]
        public short ID 
        { 
            get { return _iD; } 
            set    
            { 
                if (value != _iD)
                {
                	_iD = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ID");
                }
            } 
        }

        private string _title = "";
        [ColumnAttributes("Title", true, "string")]
        [DataMember]
        public string Title 
        { 
            get { return _title; } 
            set    
            { 
                // Trim runs before the comparison. With "News" already stored, assigning " News "
                // changes nothing and leaves IsDirty as it was. Assigning null throws a
                // NullReferenceException here.
                string val = value.Trim();
                if (val != _title)
                {
                	_title = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Title");
                }
            } 
        }

        private int _maxID = 0;
        [DataMember]
        [ColumnAttributes("MaxID", true, "int")]
        public int MaxID 
        { 
            get { return _maxID; } 
            set    
            { 
                if (value != _maxID)
                {
                	_maxID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "MaxID");
                }
            } 
        }
    }
}

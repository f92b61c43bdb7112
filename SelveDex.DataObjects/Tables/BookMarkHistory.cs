/*
 * Holds one bookmark history entry: an ID, a title, the bookmark text, a category ID and category
 * name, a timestamp and a MaxID. Every setter follows the same pattern. String values are trimmed
 * first, the new value is compared with the stored one, and only a real change stores it, sets
 * IsDirty and calls PropertyChangedHandler with the property name. The calls run in that order, so
 * code reacting to the notification already finds IsDirty set. Because DataMember sits on the
 * properties, deserialization also goes through these setters.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class BookMarkHistory : DataObjectBase, INotifyPropertyChanged
    {
        public BookMarkHistory() 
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
        [DataMember]
        [ColumnAttributes("Title", true, "string")]
        public string Title 
        { 
            get { return _title; } 
            set    
            { 
                string val = value.Trim();
                if (val != _title)
                {
                	_title = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Title");
                }
            } 
        }

        private string _bookMark = "";
        [DataMember]
        [ColumnAttributes("BookMark", true, "string")]
        public string BookMark 
        { 
            get { return _bookMark; } 
            set    
            { 
                // Trim on a null value throws, so clear the bookmark with an empty string. Input
                // made only of whitespace is stored as "".
                string val = value.Trim();
                if (val != _bookMark)
                {
                	_bookMark = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "BookMark");
                }
            } 
        }

        /// <summary>
        /// CatID is an Int16, so only values from -32768 to 32767 fit. Category holds a separate
        /// name string, and nothing here keeps it in step with CatID.
        /// </summary>
        private short _catID = 0;
        [DataMember]
        [ColumnAttributes("CatID", true, "Int16")]
        public short CatID 
        { 
            get { return _catID; } 
            set    
            { 
                if (value != _catID)
                {
                	_catID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "CatID");
                }
            } 
        }

        /// <summary>
        /// Defaults to the local time at which the object is constructed, not a fixed value.
        /// DateTime inequality compares ticks only, so two values with equal ticks but a different
        /// Kind count as unchanged.
        /// </summary>
        private DateTime _bMDTime = DateTime.Now;
        [DataMember]
        [ColumnAttributes("BMDTime", true, "DateTime")]
        public DateTime BMDTime 
        { 
            get { return _bMDTime; } 
            set    
            { 
                if (value != _bMDTime)
                {
                	_bMDTime = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "BMDTime");
                }
            } 
        }

        private int _maxID = 0;
        [ColumnAttributes("MaxID", true, "int")]
        [DataMember]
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

        private string _category = "";
        [DataMember]
        [ColumnAttributes("Category", true, "string")]
        public string Category 
        { 
            get { return _category; } 
            set    
            { 
                string val = value.Trim();
                if (val != _category)
                {
                	_category = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Category");
                }
            } 
        }
    }
}

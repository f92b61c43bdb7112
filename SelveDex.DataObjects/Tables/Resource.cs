/*
 * Describes one resource row: its ID, language, type, name, display order and a set of boolean
 * switches. Every setter stores a value only when it differs from the current one, then sets
 * IsDirty and calls PropertyChangedHandler with the property name. Assigning the same value again
 * is a no-op and sends no notification. String input is trimmed before that check, so stored names
 * never keep leading or trailing whitespace.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Resource : DataObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every field at its initializer: the IDs at 0, the name at "" and all flags false.
        /// DataContractSerializer runs neither this constructor nor those initializers when it
        /// rebuilds an object.
        /// </summary>
        public Resource() 
        {
        }
        /// <summary>
        /// Zero is the initial value of every ID here, so an ID of 0 cannot be told apart from one
        /// that was never assigned.
        /// </summary>
        private int _resourceID = 0;
        [DataMember]
        [ColumnAttributes("ResourceID", true, "int")]
        public int ResourceID 
        { 
            get { return _resourceID; } 
            set    
            { 
                if (value != _resourceID)
                {
                	_resourceID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ResourceID");
                }
            } 
        }

        private int _languageID = 0;
        [ColumnAttributes("LanguageID", true, "int")]
        [DataMember]
        public int LanguageID 
        { 
            get { return _languageID; } 
            set    
            { 
                if (value != _languageID)
                {
                	_languageID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LanguageID");
                }
            } 
        }

        private int _resourceTypeID = 0;
        [ColumnAttributes("ResourceTypeID", true, "int")]
        [DataMember]
        public int ResourceTypeID 
        { 
            get { return _resourceTypeID; } 
            set    
            { 
                if (value != _resourceTypeID)
                {
                	_resourceTypeID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ResourceTypeID");
                }
            } 
        }

        private string _resourceName = "";
        [ColumnAttributes("ResourceName", true, "string")]
        [DataMember]
        public string ResourceName 
        { 
            get { return _resourceName; } 
            set    
            { 
                // Trim happens before the comparison. With "Tafsir" stored, assigning "Tafsir  "
                // keeps the object clean and raises nothing. Assigning null throws a
                // NullReferenceException.
                string val = value.Trim();
                if (val != _resourceName)
                {
                	_resourceName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ResourceName");
                }
            } 
        }

        /// <summary>
        /// Boolean flags start false, and only a switch to the opposite value marks the object
        /// dirty. Setting false on a fresh object does nothing.
        /// </summary>
        private bool _audio = false;
        [ColumnAttributes("Audio", true, "bool")]
        [DataMember]
        public bool Audio 
        { 
            get { return _audio; } 
            set    
            { 
                if (value != _audio)
                {
                	_audio = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Audio");
                }
            } 
        }

        /// <summary>
        /// OrderID is the only property in this class whose second ColumnAttributes argument is
        /// false. Its setter behaves like all the others.
        /// </summary>
        private int _orderID = 0;
        [DataMember]
        [ColumnAttributes("OrderID", false, "int")]
        public int OrderID 
        { 
            get { return _orderID; } 
            set    
            { 
                if (value != _orderID)
                {
                	_orderID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "OrderID");
                }
            } 
        }

        private bool _enabled = false;
        [DataMember]
        [ColumnAttributes("Enabled", true, "bool")]
        public bool Enabled 
        { 
            get { return _enabled; } 
            set    
            { 
                if (value != _enabled)
                {
                	_enabled = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Enabled");
                }
            } 
        }

        /// <summary>
        /// ApplyInProduction, All_Language_Related and SubCategory are independent flags. No setter
        /// here reads or adjusts another property, so any combination can be stored.
        /// </summary>
        private bool _applyInProduction = false;
        [DataMember]
        [ColumnAttributes("ApplyInProduction", true, "bool")]
        public bool ApplyInProduction 
        { 
            get { return _applyInProduction; } 
            set    
            { 
                if (value != _applyInProduction)
                {
                	_applyInProduction = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ApplyInProduction");
                }
            } 
        }

        private bool _all_Language_Related = false;
        [ColumnAttributes("All_Language_Related", true, "bool")]
        [DataMember]
        public bool All_Language_Related 
        { 
            get { return _all_Language_Related; } 
            set    
            { 
                if (value != _all_Language_Related)
                {
                	_all_Language_Related = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "All_Language_Related");
                }
            } 
        }

        private bool _subCategory = false;
        [DataMember]
        [ColumnAttributes("SubCategory", true, "bool")]
        public bool SubCategory 
        { 
            get { return _subCategory; } 
            set    
            { 
                if (value != _subCategory)
                {
                	_subCategory = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SubCategory");
                }
            } 
        }
    }
}

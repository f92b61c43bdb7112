/*
 * Carries one verse-resource row. It combines the verse and resource IDs and the resource's text
 * with sura details, the verse number, the resource name and type, and a LangAlign string. Its
 * properties use the same guarded setters as the other table classes here: strings are trimmed,
 * unchanged values are ignored, and a change sets IsDirty before PropertyChangedHandler is called
 * with the property name. Fields such as SuraName and ResourceName are stored copies, and nothing
 * here links them to SuraID or ResourceID, so a caller who changes an ID has to update them too.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
	[DataContract]
	public class VerseResources: DataObjectBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Fields start at 0 or "", and nothing is looked up from the IDs when an instance is
		/// created.
		/// </summary>
		public VerseResources()
		{
		}
        /// <summary>
        /// ID is an int here, while the bookmark classes use Int16 for their ID, so values above
        /// 32767 fit.
        /// </summary>
        private int _iD = 0;
        [DataMember]
        [ColumnAttributes("ID", true, "int")]
        public int ID 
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

        private int _verseID = 0;
        [DataMember]
        [ColumnAttributes("VerseID", true, "int")]
        public int VerseID 
        { 
            get { return _verseID; } 
            set    
            { 
                if (value != _verseID)
                {
                	_verseID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "VerseID");
                }
            } 
        }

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

        private string _value = "";
        [ColumnAttributes("Value", false, "string")]
        [DataMember]
        public string Value 
        { 
            get { return _value; } 
            set    
            { 
                // Value is trimmed like the other strings, so text loses leading and trailing
                // spaces and line breaks, and assigning null throws a NullReferenceException. For
                // example, with "text" stored, assigning "text\n" trims to "text", compares equal,
                // and leaves IsDirty and any listeners untouched.
                string val = value.Trim();
                if (val != _value)
                {
                	_value = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Value");
                }
            } 
        }

        private int _suraID = 0;
        [ColumnAttributes("SuraID", true, "int")]
        [DataMember]
        public int SuraID 
        { 
            get { return _suraID; } 
            set    
            { 
                // SuraID is independent of SuraName, SuraNameEng and RevealedAt; changing it
                // leaves those copies as they are.
                if (value != _suraID)
                {
                	_suraID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraID");
                }
            } 
        }

        private string _suraName = "";
        [ColumnAttributes("SuraName", true, "string")]
        [DataMember]
        public string SuraName 
        { 
            get { return _suraName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _suraName)
                {
                	_suraName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraName");
                }
            } 
        }

        private string _suraNameEng = "";
        [DataMember]
        [ColumnAttributes("SuraNameEng", true, "string")]
        public string SuraNameEng 
        { 
            get { return _suraNameEng; } 
            set    
            { 
                string val = value.Trim();
                if (val != _suraNameEng)
                {
                	_suraNameEng = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraNameEng");
                }
            } 
        }

        private string _revealedAt = "";
        [ColumnAttributes("RevealedAt", true, "string")]
        [DataMember]
        public string RevealedAt 
        { 
            get { return _revealedAt; } 
            set    
            { 
                string val = value.Trim();
                if (val != _revealedAt)
                {
                	_revealedAt = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "RevealedAt");
                }
            } 
        }

        private short _verseNum = 0;
        [ColumnAttributes("VerseNum", false, "Int16")]
        [DataMember]
        public short VerseNum 
        { 
            get { return _verseNum; } 
            set    
            { 
                // VerseNum is an Int16, with a range of -32768 to 32767. A larger int needs an
                // explicit cast, which wraps unless the build uses checked arithmetic.
                if (value != _verseNum)
                {
                	_verseNum = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "VerseNum");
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
                string val = value.Trim();
                if (val != _resourceName)
                {
                	_resourceName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ResourceName");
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
                // ResourceTypeID is not checked against ResourceName or ResourceID. Any int is
                // accepted, and only a different value marks the object dirty.
                if (value != _resourceTypeID)
                {
                	_resourceTypeID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ResourceTypeID");
                }
            } 
        }

        private string _langAlign = "";
        [ColumnAttributes("LangAlign", false, "string")]
        [DataMember]
        public string LangAlign 
        { 
            get { return _langAlign; } 
            set    
            { 
                // LangAlign is free text. Nothing here limits it to a set of values; it only goes
                // through Trim and the change check, and a string made only of whitespace is
                // stored as "".
                string val = value.Trim();
                if (val != _langAlign)
                {
                	_langAlign = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LangAlign");
                }
            } 
        }
    }
}

/*
 * Represents one sura row: its ID, name fields for several languages, verse and ruku counts, a
 * description and a RevealedAt string. Each property follows one pattern. String setters trim
 * their input, every setter returns early when the value equals the stored one, and a real change
 * stores the value, sets IsDirty, then calls PropertyChangedHandler with the property name. The
 * language name fields are independent and none is derived from another, so each must be assigned
 * on its own.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Sura : DataObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves all strings as "" and all counts as 0. A deserialized Sura skips this constructor
        /// and the field initializers and gets its values through the property setters instead.
        /// </summary>
        public Sura() 
        {
        }
        /// <summary>
        /// SuraID starts at 0, and the setter accepts any int, including 0 and negative values; no
        /// range is enforced here.
        /// </summary>
        private int _suraID = 0;
        [DataMember]
        [ColumnAttributes("SuraID", true, "int")]
        public int SuraID 
        { 
            get { return _suraID; } 
            set    
            { 
                // This equality check keeps a repeated assignment of the same ID from dirtying the
                // object or firing a second notification. Without it, every set would count as an
                // edit.
                if (value != _suraID)
                {
                	_suraID = value;
                    // IsDirty is set before PropertyChangedHandler runs, so code reacting to the
                    // notification already finds the object marked as changed. Swapping these
                    // lines would let a handler see a stale flag.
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
                // Trimming before comparing means " Name " and "Name" count as the same value, so
                // the second assignment neither dirties the object nor notifies. Assigning null
                // throws a NullReferenceException.
                string val = value.Trim();
                if (val != _suraName)
                {
                	_suraName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraName");
                }
            } 
        }

        private string _englishName = "";
        [DataMember]
        [ColumnAttributes("EnglishName", true, "string")]
        public string EnglishName 
        { 
            get { return _englishName; } 
            set    
            { 
                // EnglishName is stored separately from SuraName; setting one never changes the
                // other.
                string val = value.Trim();
                if (val != _englishName)
                {
                	_englishName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "EnglishName");
                }
            } 
        }

        private string _urduName = "";
        [ColumnAttributes("UrduName", true, "string")]
        [DataMember]
        public string UrduName 
        { 
            get { return _urduName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _urduName)
                {
                	_urduName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "UrduName");
                }
            } 
        }

        private string _arabicName = "";
        [ColumnAttributes("ArabicName", true, "string")]
        [DataMember]
        public string ArabicName 
        { 
            get { return _arabicName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _arabicName)
                {
                	_arabicName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ArabicName");
                }
            } 
        }

        private string _frenchName = "";
        [ColumnAttributes("FrenchName", true, "string")]
        [DataMember]
        public string FrenchName 
        { 
            get { return _frenchName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _frenchName)
                {
                	_frenchName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "FrenchName");
                }
            } 
        }

        private string _indonesianName = "";
        [DataMember]
        [ColumnAttributes("IndonesianName", true, "string")]
        public string IndonesianName 
        { 
            get { return _indonesianName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _indonesianName)
                {
                	_indonesianName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "IndonesianName");
                }
            } 
        }

        private string _malayuName = "";
        /// <summary>
        /// MalayuName, TurkishName, DeutschName and SpanishName pass false as the second
        /// ColumnAttributes argument, where the earlier name fields pass true. Their setters are
        /// identical to the others.
        /// </summary>
        [ColumnAttributes("MalayuName", false, "string")]
        [DataMember]
        public string MalayuName 
        { 
            get { return _malayuName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _malayuName)
                {
                	_malayuName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "MalayuName");
                }
            } 
        }

        private string _turkishName = "";
        [ColumnAttributes("TurkishName", false, "string")]
        [DataMember]
        public string TurkishName 
        { 
            get { return _turkishName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _turkishName)
                {
                	_turkishName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "TurkishName");
                }
            } 
        }

        private string _deutschName = "";
        [DataMember]
        [ColumnAttributes("DeutschName", false, "string")]
        public string DeutschName 
        { 
            get { return _deutschName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _deutschName)
                {
                	_deutschName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "DeutschName");
                }
            } 
        }

        private string _spanishName = "";
        [ColumnAttributes("SpanishName", false, "string")]
        [DataMember]
        public string SpanishName 
        { 
            get { return _spanishName; } 
            set    
            { 
                string val = value.Trim();
                if (val != _spanishName)
                {
                	_spanishName = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SpanishName");
                }
            } 
        }

        /// <summary>
        /// TotalVerses is an Int16, so values must lie between -32768 and 32767. An int outside
        /// that range needs an explicit cast, which wraps unless the build uses checked arithmetic.
        /// </summary>
        private short _totalVerses = 0;
        [DataMember]
        [ColumnAttributes("TotalVerses", true, "Int16")]
        public short TotalVerses 
        { 
            get { return _totalVerses; } 
            set    
            { 
                if (value != _totalVerses)
                {
                	_totalVerses = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "TotalVerses");
                }
            } 
        }

        private string _description = "";
        [DataMember]
        [ColumnAttributes("Description", true, "string")]
        public string Description 
        { 
            get { return _description; } 
            set    
            { 
                // Description is trimmed like the names. Text made only of whitespace is stored as
                // "", and any leading indentation or trailing line breaks are lost.
                string val = value.Trim();
                if (val != _description)
                {
                	_description = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Description");
                }
            } 
        }

        private string _revealedAt = "";
        [DataMember]
        [ColumnAttributes("RevealedAt", true, "string")]
        public string RevealedAt 
        { 
            get { return _revealedAt; } 
            set    
            { 
                // RevealedAt is free text. No set of allowed values is checked here; only trimming
                // and the change test apply.
                string val = value.Trim();
                if (val != _revealedAt)
                {
                	_revealedAt = val;
                    IsDirty = true;
                    PropertyChangedHandler(this, "RevealedAt");
                }
            } 
        }

        private int _totalRuku = 0;
        [ColumnAttributes("TotalRuku", true, "Int16")]
        [DataMember]
        public int TotalRuku 
        { 
            get { return _totalRuku; } 
            set    
            { 
                // The comparison is on int, so any change of value marks the object dirty,
                // including a change to 0 or to a negative count.
                if (value != _totalRuku)
                {
                	_totalRuku = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "TotalRuku");
                }
            } 
        }
    }
}

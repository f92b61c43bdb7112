/*
 * Holds one juz row as a data contract with a 16-bit ID, a name and a 16-bit verse ID. Its setters
 * follow one pattern. A value that differs from the stored one replaces it, sets the inherited
 * IsDirty flag and calls PropertyChangedHandler with the property name. Equal values are ignored.
 */
using System;

using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Juz : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        private short _juzID = 0;
        private string _juzName = "";
        private short _verseID = 0;


        public Juz()
        {
        }

        #region Properties

        /// <summary>
        /// The "Int16" type string passed to ColumnAttributes matches the short property type, so
        /// the ID ranges from -32768 to 32767.
        /// </summary>
        [DataMember, ColumnAttributes("JuzID", true, "Int16")]
        public short JuzID
        {
            set
            {
                if (value != _juzID)
                {
                    _juzID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "JuzID");
                }
            }
            get
            {
                return _juzID;
            }
        }

        
        [DataMember, ColumnAttributes("JuzName", true, "string")]
        public string JuzName
        {
            set
            {
                // The name is trimmed before it is compared, so only whitespace around it never
                // counts as a change; a null value makes Trim throw.
                string _v = value.Trim();
                if (_v != _juzName)
                {
                    _juzName = _v;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "JuzName");
                }
            }
            get
            {
                return _juzName;
            }
        }

        
        /// <summary>
        /// VerseID is a bare short value here; nothing in this class looks up or checks the verse
        /// it names.
        /// </summary>
        [DataMember, ColumnAttributes("VerseID", true, "Int16")]
        public short VerseID
        {
            set
            {
                if (value != _verseID)
                {
                    _verseID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "VerseID");
                }
            }
            get
            {
                return _verseID;
            }
        }

        #endregion
    }
}

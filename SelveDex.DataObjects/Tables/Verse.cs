/*
 * Holds one verse row as a data contract with seven 16-bit values: its ID and the sura, verse
 * number, ruku number, juz, quarter-hizb and para values linked to it. Every setter follows the
 * same path. It compares the new value with the stored field and, only on a difference, stores it,
 * sets the inherited IsDirty flag and calls PropertyChangedHandler with the property name. No
 * setter checks ranges or cross-checks one field against another.
 */
using System;

using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Verse : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Every field starts at 0, so a fresh Verse reports 0 for each property until a setter
        /// assigns a different value.
        /// </summary>
        private short _verseID = 0;
        private short _suraID = 0;
        private short _verseNum = 0;
        private short _rukuNum = 0;
        private short _juzID = 0;
        private short _qtrHizb = 0;
        private short _paraNo = 0;


        public Verse()
        {
        }

        #region Properties

        /// <summary>
        /// VerseID is the only property here passed true as the second ColumnAttributes argument;
        /// the other six pass false.
        /// </summary>
        [DataMember, ColumnAttributes("VerseID", true, "Int16")]
        public short VerseID
        {
            // As a short, the ID holds at most 32767; an unchecked cast such as (short)40000 wraps
            // to -25536 before it reaches this setter.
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

        
        /// <summary>
        /// SuraID is a bare number; nothing here confirms that a sura with that ID exists.
        /// </summary>
        [DataMember, ColumnAttributes("SuraID", false, "Int16")]
        public short SuraID
        {
            set
            {
                if (value != _suraID)
                {
                    _suraID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "SuraID");
                }
            }
            get
            {
                return _suraID;
            }
        }

        
        [DataMember, ColumnAttributes("VerseNum", false, "Int16")]
        public short VerseNum
        {
            set
            {
                if (value != _verseNum)
                {
                    _verseNum = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "VerseNum");
                }
            }
            get
            {
                return _verseNum;
            }
        }

        
        /// <summary>
        /// This RukuNum sits beside Ruku.RukuNum, but nothing in this class keeps the two in step.
        /// </summary>
        [DataMember, ColumnAttributes("RukuNum", false, "Int16")]
        public short RukuNum
        {
            set
            {
                if (value != _rukuNum)
                {
                    _rukuNum = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "RukuNum");
                }
            }
            get
            {
                return _rukuNum;
            }
        }

        
        /// <summary>
        /// JuzID is stored as given, with no lookup against Juz.
        /// </summary>
        [DataMember, ColumnAttributes("JuzID", false, "Int16")]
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

        
        /// <summary>
        /// The column name is passed as "QtrHizb", the same spelling as the property.
        /// </summary>
        [DataMember, ColumnAttributes("QtrHizb", false, "Int16")]
        public short QtrHizb
        {
            set
            {
                if (value != _qtrHizb)
                {
                    _qtrHizb = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "QtrHizb");
                }
            }
            get
            {
                return _qtrHizb;
            }
        }

        
        /// <summary>
        /// ParaNo follows the same compare-then-notify path, so assigning its current value leaves
        /// IsDirty untouched.
        /// </summary>
        [DataMember, ColumnAttributes("ParaNo", false, "Int16")]
        public short ParaNo
        {
            set
            {
                if (value != _paraNo)
                {
                    _paraNo = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "ParaNo");
                }
            }
            get
            {
                return _paraNo;
            }
        }

        #endregion
    }
}

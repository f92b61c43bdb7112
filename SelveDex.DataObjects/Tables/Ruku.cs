/*
 * Holds one ruku row as a data contract with three 16-bit values: its ID, a verse ID and a ruku
 * number. Every setter compares the incoming value with the stored one. Only on a difference does
 * it store the value, set the inherited IsDirty flag and call PropertyChangedHandler with the
 * property name.
 */
using System;

using System.Runtime.Serialization;
namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Ruku : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        private short _rukuID = 0;
        private short _verseID = 0;
        private short _rukuNum = 0;


        public Ruku()
        {
        }

        #region Properties

        /// <summary>
        /// Assigning the value already held, for example 5 when RukuID is 5, leaves IsDirty as it
        /// was and calls nothing.
        /// </summary>
        [DataMember, ColumnAttributes("RukuID", true, "Int16")]
        public short RukuID
        {
            set
            {
                if (value != _rukuID)
                {
                    _rukuID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "RukuID");
                }
            }
            get
            {
                return _rukuID;
            }
        }

        
        /// <summary>
        /// No check ties VerseID to an existing verse; any short value is accepted.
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

        
        /// <summary>
        /// RukuNum is kept apart from RukuID, and nothing here keeps the two consistent with each
        /// other.
        /// </summary>
        [DataMember, ColumnAttributes("RukuNum", true, "Int16")]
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

        #endregion
    }
}

/*
 * Data object for a BugType row whose ID, Title and SOrder properties are DataMembers, each mapped
 * by ColumnAttributes to a column name and type. A setter acts only when the new value differs
 * from the current one. It then stores the value, sets IsDirty and calls PropertyChangedHandler
 * with the property name. Assigning an equal value therefore neither marks the object dirty nor
 * raises a notification.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using ERR = Quran.ErrorManagement;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class BugType : DataObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults are 0 and an empty string, so a new object's fields are never null.
        /// </summary>
        short _iD = 0;
        string _title = "";
        short _sOrder = 0;

        public BugType()
        {

        }
        /*********************************************************
         * Properties
         * ----------------
         * *******************************************************/

        /// <summary>
        /// Get/set ID.
        /// </summary>
        /// <Remarks>Get ID.</Remarks>
        [DataMember, ColumnAttributes("ID", true, "Int16")]
        public short ID
        {
            get { return _iD; }
            set
            {
                // The comparison skips re-assigning the same ID, for example setting 5 when _iD is
                // already 5.
                if (value != _iD)
                {
                    _iD = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "ID");
                }
            }
        }

        /// <summary>
        /// Get/set Title.
        /// </summary>
        /// <Remarks>Get Title.</Remarks>
        [DataMember]
        [ColumnAttributes("Title", true, "string")]
        public string Title
        {
            get { return _title; }
            set
            {
                // Title is trimmed before the comparison, so setting " Open " when "Open" is
                // stored counts as no change. The value must not be null, because Trim is called
                // on it.
                value = value.Trim();
                if (value != _title)
                {
                    _title = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "Title");
                }
            }
        }

        /// <summary>
        /// Get/set SOrder.
        /// </summary>
        /// <Remarks>Get SOrder.</Remarks>
        [DataMember]
        [ColumnAttributes("SOrder", true, "Int16")]
        public short SOrder
        {
            get { return _sOrder; }
            set
            {
                // Works the same way as the ID setter: only a different value dirties the object
                // and raises "SOrder".
                if (value != _sOrder)
                {
                    _sOrder = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SOrder");
                }
            }
        }
    }
}

/*
 * Holds a pair of 16-bit IDs, MasterID and SubID, as a data contract row. Each setter stores a
 * differing value, sets the inherited IsDirty flag and calls PropertyChangedHandler with the
 * property name. An equal value is ignored.
 */
using System;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class SubResource : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        private short _masterID = 0;
        private short _subID = 0;

        public SubResource()
        {

        }

        #region Properties
        /// <summary>
        /// Both IDs are passed true as the second ColumnAttributes argument.
        /// </summary>
        [DataMember, ColumnAttributes("MasterID", true, "Int16")]
        public short MasterID
        {
            set
            {
                if (value != _masterID)
                {
                    _masterID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "MasterID");
                }
            }
            get
            {
                return _masterID;
            }
        }


        [DataMember, ColumnAttributes("SubID", true, "Int16")]
        public short SubID
        {
            set
            {
                // Same compare-then-store rule as MasterID, so re-assigning the current SubID
                // triggers nothing.
                if (value != _subID)
                {
                    _subID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "SubID");
                }
            }
            get
            {
                return _subID;
            }
        }

        #endregion


        
    }
}

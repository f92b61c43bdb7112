/*
 * Holds one resource type row as a data contract: an int ID plus a description and a type name.
 * Each setter replaces its field only when the new value differs from the stored one. It then
 * marks the object through the inherited IsDirty flag and calls PropertyChangedHandler with the
 * property name. The two string setters trim first, so padding alone never makes the object dirty.
 */
using System;

using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class ResourceType : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Fields start at 0 and empty strings, which is what the getters return until a setter
        /// changes them.
        /// </summary>
        private int _resourceTypeID = 0;
        private string _resourceDescription = "";
        private string _typeName = "";


        public ResourceType()
        {
        }

        #region Properties

        /// <summary>
        /// The type string given to ColumnAttributes is "int" here, while the other table classes
        /// spell theirs "Int16" or "Int64".
        /// </summary>
        [DataMember, ColumnAttributes("ResourceTypeID", true, "int")]
        public int ResourceTypeID
        {
            set
            {
                if (value != _resourceTypeID)
                {
                    _resourceTypeID = value;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "ResourceTypeID");
                }
            }
            get
            {
                return _resourceTypeID;
            }
        }

        
        [DataMember, ColumnAttributes("ResourceDescription", true, "string")]
        public string ResourceDescription
        {
            set
            {
                // Trim runs before the comparison: with "Book" stored, assigning "Book  " leaves
                // IsDirty and the event untouched. A null value throws from Trim before any state
                // changes.
                string _v = value.Trim();
                if (_v != _resourceDescription)
                {
                    _resourceDescription = _v;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "ResourceDescription");
                }
            }
            get
            {
                return _resourceDescription;
            }
        }

        
        [DataMember, ColumnAttributes("TypeName", true, "string")]
        public string TypeName
        {
            set
            {
                // Same trim-then-compare rule as ResourceDescription, with its own field and
                // notification name.
                string _v = value.Trim();
                if (_v != _typeName)
                {
                    _typeName = _v;
                    this.IsDirty = true;
                    PropertyChangedHandler(this, "TypeName");
                }
            }
            get
            {
                return _typeName;
            }
        }

        #endregion
    }
}

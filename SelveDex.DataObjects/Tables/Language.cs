/*
 * Holds one language record as a serializable object that reports its own edits. Each setter
 * stores a changed value, marks the object dirty through the inherited IsDirty, and announces the
 * property by name through the inherited PropertyChangedHandler. String setters trim first, so
 * both the comparison and the stored value ignore surrounding whitespace.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class Language : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A new instance starts at 0 and empty strings. DataContractSerializer runs neither the
        /// constructor nor these initializers, so a member missing from the serialized data leaves
        /// its field null or 0.
        /// </summary>
        private System.Int32 _languageID = 0;
        private System.String _languageName = "";
        private System.String _languageNative = "";
        private System.String _langAlign = "";

        public Language()
        {
        }

        [DataMember]
        [ColumnAttributes("LanguageID", true, "int")]
        public System.Int32 LanguageID
        {
            get { return _languageID; }
            set
            {

                // Assigning the value already stored leaves IsDirty and listeners untouched.
                if (value != _languageID)
                {
                    _languageID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LanguageID");


                }
            }
        }


        [DataMember]
        [ColumnAttributes("LanguageName", true, "string")]
        public System.String LanguageName
        {
            get { return _languageName; }
            set
            {
                // Trimming runs before the comparison, so with the field at "Urdu", assigning "
                // Urdu " changes nothing and raises no event. A null value throws
                // NullReferenceException here, before any state changes.
                String sValue = value.Trim();
                if (sValue != _languageName)
                {
                    _languageName = sValue;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LanguageName");


                }
            }
        }

        [DataMember]
        [ColumnAttributes("LanguageNative", false, "string")]
        public System.String LanguageNative
        {
            get { return _languageNative; }
            set
            {
                String sValue = value.Trim();
                if (sValue != _languageNative)
                {
                    _languageNative = sValue;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LanguageNative");


                }
            }
        }
        [DataMember]
        [ColumnAttributes("LangAlign", false, "string")]
        public System.String LangAlign
        {
            get { return _langAlign; }
            set
            {
                String sValue = value.Trim();
                if (sValue != _langAlign)
                {
                    _langAlign = sValue;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LangAlign");


                }
            }
        }
    }
}

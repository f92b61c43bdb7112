/*
 * Holds a sura ID and name together with a language ID, language name, alignment text and font
 * name, as a serializable object that tracks edits. Each setter follows one pattern. String values
 * are trimmed first, and a value equal to the stored one stops there. Otherwise the setter stores
 * it, sets the inherited IsDirty, and passes the property name to the inherited
 * PropertyChangedHandler. The two Int16 IDs limit values to -32768 through 32767.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SelveDex.DataObjects.Tables
{
    [DataContract]
    public class SuraDetail : DataObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        private System.Int16 _suraID = 0;
        private System.String _suraName = "";
        /// <summary>
        /// LangID is Int16 while Language.LanguageID is Int32, so a language ID taken from there
        /// needs an explicit narrowing cast, and values above 32767 cannot be held.
        /// </summary>
        private System.Int16 _langID = 0;
        private System.String _languageName = "";
        private System.String _langAlign = "";
        private System.String _fontName = "";

        public SuraDetail()
        {
        }

        [DataMember]
        [ColumnAttributes("SuraID", true, "Int16")]
        public System.Int16 SuraID
        {
            get { return _suraID; }
            set
            {

                if (value != _suraID)
                {
                    _suraID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraID");


                }
            }
        }

        [ColumnAttributes("SuraName", true, "string")]
        [DataMember]
        public System.String SuraName
        {
            get { return _suraName; }
            set
            {
                // Whitespace-only input becomes an empty string, so setting "   " over an empty
                // SuraName is no change and raises no event. A null value throws
                // NullReferenceException from Trim.
                String sValue = value.Trim();
                if (sValue != _suraName)
                {
                    _suraName = sValue;
                    IsDirty = true;
                    PropertyChangedHandler(this, "SuraName");


                }
            }
        }

        [DataMember]
        [ColumnAttributes("LangID", true, "Int16")]
        public System.Int16 LangID
        {
            get { return _langID; }
            set
            {

                if (value != _langID)
                {
                    _langID = value;
                    IsDirty = true;
                    PropertyChangedHandler(this, "LangID");


                }
            }
        }



        [ColumnAttributes("LanguageName", true, "string")]
        [DataMember]
        public System.String LanguageName
        {
            get { return _languageName; }
            set
            {
                String sValue = value.Trim();
                if (sValue != _languageName)
                {
                    _languageName = sValue; IsDirty = true;
                    PropertyChangedHandler(this, "LanguageName");


                }
            }
        }

        [ColumnAttributes("LangAlign", true, "string")]
        [DataMember]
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

        [ColumnAttributes("FontName", true, "string")]
        [DataMember]
        public System.String FontName
        {
            get { return _fontName; }
            set
            {
                // As in every setter here, IsDirty is set before PropertyChangedHandler runs, so a
                // listener reacting to the change already sees the object as dirty.
                String sValue = value.Trim();
                if (sValue != _fontName)
                {
                    _fontName = sValue;
                    IsDirty = true;
                    PropertyChangedHandler(this, "FontName");
                }
            }
        }
    }
}

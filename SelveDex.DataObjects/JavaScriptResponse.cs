/*
 * A DataObjectBase holding an integer type, a code and a text. The constructor sets all three, and
 * they are then exposed as plain read/write properties.
 */
using System;
using System.Data.SqlClient;
using SelveDex.DataObjects.Tables;

namespace SelveDex.DataObjects
{
    public class JavaScriptResponse : DataObjectBase
    {
        private int _type;
        private string _code;
        private string _text;

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// This is the only constructor, so callers must supply all three values.
        /// </summary>
        public JavaScriptResponse(int type, string code, string text)
        {
            Type = type;
            Code = code;
            Text = text;
        }
    }

}

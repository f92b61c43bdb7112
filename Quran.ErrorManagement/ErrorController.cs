/*
 * Turns exceptions and method-level messages into Error entries added to a list the caller owns,
 * and renders such lists as text. Exception entries take the exception's full type name, message
 * and stack trace. Method-level entries are named "class.method", have no stack trace and are
 * always flagged for the user interface. Both ToString overloads return an empty string for a null
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Quran.ErrorManagement
{
    public static class ErrorController
    {
        public static void AddError(List<Error> errorCollection, Exception e)
        {
            // Passes false for the flag, so exception entries are hidden from the user interface
            // unless a caller asks otherwise.
            AddError(errorCollection, e, false);
        }

        public static void AddError(List<Error> errorCollection, Exception e, bool showMessageInUserInterface)
        {
            Error error = new Error();
            error.Name = e.GetType().FullName;
            error.Message = e.Message;
            error.StackTrace = e.StackTrace;
            error.ShowMessageInUserInterface = showMessageInUserInterface;
            errorCollection.Add(error);
        }


        public static void AddError(List<Error> errorCollection, string className, string methodName, string errorMessage)
        {
            Error e = new Error();
            // For example, "Parser" and "Load" give the name "Parser.Load"; StackTrace is left
            // unset.
            e.Name = className + "." + methodName;
            e.Message = errorMessage;
            e.ShowMessageInUserInterface = true;
            errorCollection.Add(e);
        }

        public static string ToString(List<Error> errorCollection)
        {
            StringBuilder s = new StringBuilder();
            if (errorCollection == null)
                return s.ToString();

            for (int i = 0; i < errorCollection.Count; i++)
            {
                // Each message is followed by CRLF, so messages "a" and "b" give "a\r\nb\r\n".
                s.Append(errorCollection[i].Message + "\r\n");
            }

            return s.ToString();
        }

        public static string ToString(List<Error> errorCollection, bool appendStackTrace)
        {
            StringBuilder s = new StringBuilder();
            if (errorCollection == null)
                return s.ToString();

            for (int i = 0; i < errorCollection.Count; i++)
            {
                // When appendStackTrace is false, messages are joined with no separator. When it
                // is true, each message is followed by its stack trace wrapped in CRLFs.
                s.Append(errorCollection[i].Message);
                if (appendStackTrace)
                {
                    s.Append("\r\n" + errorCollection[i].StackTrace + "\r\n");
                }
            }
            return s.ToString();
        }
    }
}

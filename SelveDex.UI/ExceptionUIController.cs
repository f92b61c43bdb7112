/*
 * Turns a failed operation's event arguments or an exception into text and shows it in a message
 * box, returning whether anything was shown.
 */
using System;
using System.Windows;
using SelveDex.DataObjects.Events;
using Quran.ErrorManagement;


namespace SelveDex.UI
{
    public class ExceptionUIController
    {
        /// <summary>
        /// Returns true after showing a box for any failed operation, and false with nothing shown
        /// when it succeeded.
        /// </summary>
        public static bool ShowException(BaseEventArgs baseEventArgs)
        {
			if (!baseEventArgs.OperationSuccessful)
			{
				string exception = GetException(baseEventArgs);
				if (baseEventArgs.RuleExceptions.Count > 0)
				{
					MessageBox.Show(exception);
					return true;
				}
				else
				{
					MessageBox.Show(exception);
					return true;
				}               
			}
			return false;
        }

        public static string GetException(BaseEventArgs baseEventArgs)
        {          
            // Rule exceptions take precedence; otherwise the text is the message, a blank line,
            // then the stack trace. A successful operation yields an empty string.
            if (!baseEventArgs.OperationSuccessful)
            {
                if (baseEventArgs.RuleExceptions.Count > 0)
                {
                    return ErrorController.ToString(baseEventArgs.RuleExceptions);
                }
                else
                {
                    return baseEventArgs.Message + "\n\n" + baseEventArgs.StackTrace;
                }              
            }
            else return System.String.Empty;
        }

		/// <summary>
		/// Only the message is returned, without stack trace or inner exceptions.
		/// </summary>
		public static string GetException(Exception e)
		{
			return e.Message;
		}

		public static bool ShowException(Exception e)
		{
			MessageBox.Show(GetException(e));
			return true;
		}
    }
}

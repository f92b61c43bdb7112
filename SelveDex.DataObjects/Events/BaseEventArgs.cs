/*
 * Abstract EventArgs base that reports how an operation ended: a success flag, a message, a stack
 * trace and a list of validation errors. Each constructor fills these from a different source: an
 * exception, a list of rule errors, or an ERR.AsyncResult. OperationSuccessful defaults to false,
 * so an instance reports failure unless it is set to true.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ERR = Quran.ErrorManagement;

namespace SelveDex.DataObjects.Events
{
    public abstract class BaseEventArgs : EventArgs
    {
        private bool _operationSuccessful;
        private string _stackTrace;
        private string _message;
        /// <summary>
        /// Starts as an empty list, so RuleExceptions is non-null unless a constructor or the
        /// setter assigns null.
        /// </summary>
        private List<ERR.Error> _ruleExceptions = new List<ERR.Error>();

        /// <summary>
        /// Leaves every default in place: not successful, no message, no stack trace and an empty
        /// rule list.
        /// </summary>
        public BaseEventArgs() { }
        
        /// <summary>
        /// Exception
        /// </summary>
        /// <param name="e"></param>
        public BaseEventArgs(Exception e)
        {
            // The exception path leaves RuleExceptions as the initial empty list.
            OperationSuccessful = false;
            Message = e.Message;
            StackTrace = e.StackTrace;
        }

        /// <summary>
        /// Validation
        /// </summary>
        /// <param name="ruleExceptions"></param>
        public BaseEventArgs(List<ERR.Error> ruleExceptions)
        {
            OperationSuccessful = false;
            // Replaces the initial empty list with the argument, so a null argument makes
            // RuleExceptions null.
            RuleExceptions = ruleExceptions;
        }
        /// <summary>
        /// Validation Or Exception
        /// </summary>
        /// <param name="asyncResult"></param>
        public BaseEventArgs(ERR.AsyncResult asyncResult)
        {
            // A null asyncResult keeps every default, giving a failed result with an empty rule
            // list and null Message and StackTrace.
            if (asyncResult == null)
            {

            }
            else
            {
                // Success comes from the AsyncResult, so this constructor alone can report a
                // successful operation.
                OperationSuccessful = asyncResult.OperationSuccessful;
                RuleExceptions = asyncResult.RuleExceptions;
                Message = asyncResult.Message;
                StackTrace = asyncResult.StackTrace;
            }
        }

        /// <summary>
        /// Validation Error Events, Get/Set
        /// </summary>
        public List<ERR.Error> RuleExceptions
        {
            get { return _ruleExceptions; }
            set { _ruleExceptions = value; }
        }

        /// <summary>
        /// Operation Successful, Get/Set
        /// </summary>
        public bool OperationSuccessful
        {
            get { return _operationSuccessful; }
            set { _operationSuccessful = value; }
        }
        /// <summary>
        /// Stack Trace, Get/Set
        /// </summary>
        public string StackTrace
        {
            get { return _stackTrace; }
            set { _stackTrace = value; }
        }
        /// <summary>
        /// Message, Get/Set
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

    }
}

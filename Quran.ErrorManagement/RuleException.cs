/*
 * An exception that carries a list of Error entries, so several rule failures can travel in one
 * throw. The list can be filled from a constructor or through AddRuleException. It is rendered
 * with stack traces by ErrorController.ToString.
 */
using System;
using System.Collections.Generic;

namespace Quran.ErrorManagement
{
    public class RuleException : Exception
    {
        private List<Error> _ruleExceptions = new List<Error>();

        public RuleException()
        { }

        public RuleException(string message)
                : base(message)
        { }

        public RuleException(List<Error> errors)
        {
            // A null list leaves the exception holding its own empty list.
            if (errors == null)
                return;
            this.RuleExceptions.AddRange(errors);
        }

        public RuleException(string message, Exception innerException)
                : base(message, innerException)
        { }

        public List<Error> RuleExceptions
        {
            get
            {
                // Recreates the list if the setter stored null, so callers can always add to it.
                if (_ruleExceptions == null)
                {
                    _ruleExceptions = new List<Error>();
                }
                return _ruleExceptions;
            }
            set { _ruleExceptions = value; }
        }

        public void AddRuleException(RuleException e)
        {
            Error error = new Error();
            if (e == null)
                return;
            // The entry is named after the runtime type of the added exception and is always shown
            // in the user interface.
            error.Name = e.GetType().FullName;
            error.Message = e.Message;
            error.StackTrace = e.StackTrace;
            error.ShowMessageInUserInterface = true;
            this.RuleExceptions.Add(error);
        }

        public string GetRuleExceptionsAsAString()
        {
            return ErrorController.ToString(this.RuleExceptions, true);
        }
    }
}

/*
 * Serializable outcome of an operation: the parameterless constructor marks success, while the
 * other two record failure from an exception or a list of rule errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Quran.ErrorManagement
{
  [DataContract]
  public class AsyncResult
  {
    public AsyncResult()
    {
      OperationSuccessful = true;
    }

    public AsyncResult(Exception e)
    {
      // A null exception returns early, so the result reports failure with no message or stack
      // trace.
      if (e == null) return;

      StackTrace = e.StackTrace;
      Message = e.Message;

      OperationSuccessful = false;
    }


    public AsyncResult(List<Error> ruleExceptions)
    {
      if (ruleExceptions == null) return;

      OperationSuccessful = false;
      IsRuleException = true;

      // AddRange copies the errors into this object's own list, so later changes to the caller's
      // list don't show here.
      RuleExceptions.AddRange(ruleExceptions);
    }

    [DataMember]
    public string StackTrace { get; set; }

    [DataMember]
    public string Message { get; set; }

    [DataMember]
    public bool OperationSuccessful { get; set; }

    [DataMember]
    public bool IsRuleException { get; set; }

    private List<Error> _ruleExceptions = new List<Error>();
    [DataMember]
    public List<Error> RuleExceptions
    {
      get
      {
        // The setter accepts null, so the getter rebuilds an empty list instead of returning null.
        if (this._ruleExceptions == null)
        {
          this._ruleExceptions =  new List<Error>();
        }

        return this._ruleExceptions;
      }
      set
      {
        this._ruleExceptions = value;
      }
    }

    public string GetRuleExceptionsAsAString()
    {
      return ErrorController.ToString(RuleExceptions, true);
    }


  }
}

/*
 * Carries one error as a data contract: the class and method it arose in, its message, an optional
 * stack trace and whether the user interface should show the message. The shorter constructors
 * chain into the four-argument one, defaulting the display flag to true and the class name to
 * empty; StackTrace is set only through its property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Quran.ErrorManagement
{
  [DataContract]
  public class Error
  {
    public Error()
    {

    }

    #region CTORs

    public Error(string className,
                 string methodName,
                 string errorMessage,
                 bool showMessageInUserInterface)
    {
      ClassName = className;
      Name = methodName;
      Message = errorMessage;
      ShowMessageInUserInterface = showMessageInUserInterface;
    }

    public Error(string className,
                 string methodName,
                 string errorMessage)
      : this(className, methodName, errorMessage, true)
    {

    }

    public Error(string methodName, string errorMessage)
      : this(string.Empty, methodName, errorMessage, true)
    {

    }

    #endregion

    [DataMember]
    public string ClassName { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Message { get; set; }

    [DataMember]
    public string StackTrace { get; set; }

    [DataMember]
    public bool ShowMessageInUserInterface
    {
      get;
      set;
    }
  }
}

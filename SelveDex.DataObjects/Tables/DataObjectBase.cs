using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Quran.ErrorManagement;

namespace SelveDex.DataObjects.Tables;


[DataContract]
public partial class DataObjectBase
{
    #region --- Members ---

    /// <summary>
    /// Filled lazily by ValidateSave on the record it validates, from that record's runtime type,
    /// and reused on every later validation of the same record.
    /// </summary>
    private object[,] _properties;

    #endregion // Members
    
    #region --- Properties ---

    [ColumnAttributes("IsDirty", false, "bool")]
    public bool IsDirty { get; set; }


    private bool _columnInfoIsFlaggedForDelete;
    [ColumnAttributes("IsFlaggedForDelete", false, "bool")]
    public bool IsFlaggedForDelete
    {
        get { return this._columnInfoIsFlaggedForDelete; }
        set
        {
            // Setting the same value again returns early, so IsDirty is raised only by a real
            // change. Nothing here ever sets IsDirty back to false.
            if (value == this._columnInfoIsFlaggedForDelete) return;
            this._columnInfoIsFlaggedForDelete = value;
            this.IsDirty                       = true;
        }
    }

    #endregion // Properties

    #region --- Methods ---

    #region --- GetFields() ---

    /// <summary>
    /// Returns one row per public property of t: column 0 holds the PropertyInfo, column 1 holds
    /// its ColumnAttributes array. That array is empty when the property has none.
    /// </summary>
    public object[,] GetFields(System.Type t)
    {
        PropertyInfo[] properties = t.GetProperties();

        object[,] ret =new object[properties.Length, 2];

        for (int i = 0; i < properties.Length; i++)
        {
            PropertyInfo property = properties[i];

            // With inherit false, only attributes declared on this property are read, not those on
            // a base declaration it overrides.
            Attribute[] attributes = Attribute.GetCustomAttributes(property, typeof(ColumnAttributes), false);

            ret[i, 0] = property;
            ret[i, 1] = attributes;
        }

        return ret;
    }

    #endregion // GetFields()

    #region --- ValidateRequiredProperties() ---

    protected bool ValidateRequiredProperties(object[,] properties)
    {
        return ValidateRequiredProperties(properties, new List<string>());
    }

    /// <summary>
    /// Every failing required column is reported, not just the first. The result is false if any
    /// fails. Passing null for returnMessages skips collecting messages.
    /// </summary>
    protected bool ValidateRequiredProperties(
            object[,] properties, 
            List<string> returnMessages)
    {
        bool ret = true;

        // The array must have the row layout GetFields produces, or the casts below throw.
        if (properties == null)
        {
            throw new Exception("Please pass in the results of this.GetFields().");
        }

        // Clearing means the list afterwards holds only this call's messages.
        if (returnMessages != null)
            returnMessages.Clear();

        for (int i = 0; i <= properties.GetUpperBound(0); i++)
        {
            PropertyInfo property = (PropertyInfo)properties[i, 0];

            Attribute[] attributes = (Attribute[])properties[i, 1];

            foreach (Attribute attribute in attributes)
            {
                var columnAttribute = (ColumnAttributes)attribute;

                if (!columnAttribute.IsRequired)
                    continue;

                if (!ValidateRequiredPropertyInfo(columnAttribute, property))
                {
                    ret = false;

                    if (returnMessages != null)
                    {
                        // For example, a column named "Title" yields "Title is required.".
                        returnMessages.Add(columnAttribute.ColumnName + " is required.");
                    }
                }
            }
        }

        return ret;
    }

    #endregion // ValidateRequiredProperties()

    #region --- ValidateRequiredPropertyInfo() ---

    /// <summary>
    ///     Validates the column, based on the type;
    /// </summary>
    /// <param name="columnAttribute"></param>
    /// <param name="property"></param>
    /// <returns></returns>
    protected bool ValidateRequiredPropertyInfo(
            ColumnAttributes columnAttribute, PropertyInfo property)
    {
        // The match is case-insensitive on the declared type name, not the runtime type. Numeric
        // zero, an empty string and Guid.Empty all count as missing. A required numeric column
        // therefore cannot hold 0. Each unboxing cast must match the property's exact type: an int
        // property declared "int64" throws InvalidCastException, and a null value under a numeric
        // name throws NullReferenceException.
        switch (columnAttribute.PropertyType.ToLower())
        {
            case "int":
                if ((int) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "int16":
                if ((short) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "int32":
                if ((int) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "int64":
                if ((long) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "uint":
                if ((uint) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "uint16":
                if ((ushort) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "uint32":
                if ((uint) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "uint64":
                if ((ulong) property.GetValue(this, null) == 0)
                {
                    return false;
                }

                break;

            case "double":
                if ((double) property.GetValue(this, null) == 0.0)
                {
                    return false;
                }

                break;

            case "float":
                if ((float) property.GetValue(this, null) == 0.0)
                {
                    return false;
                }

                break;

            case "single":
                if ((float) property.GetValue(this, null) == 0.0)
                {
                    return false;
                }

                break;

            case "string":
                if (string.IsNullOrEmpty((string) property.GetValue(this, null)))
                {
                    return false;
                }

                break;

            case "guid":
                if ((Guid) property.GetValue(this, null) == Guid.Empty)
                {
                    return false;
                }

                break;

            // Any other type name only has to be non-null.
            default:
                if (property.GetValue(this, null) == null)
                {
                    return false;
                }

                break;
        }

        return true;
    }

    #endregion // ValidateRequiredPropertyInfo()

    #region --- ValidateSave() ---

    /// <summary>
    /// A call to ValidateSave<T>() with the throwExceptionWhenRequiredValuesMissing == true.
    /// </summary>
    /// <typeparam name="T">
    /// The Record type. This is to allow the function to get the reflection properties from the Record.
    /// </typeparam>
    /// <param name="record">
    /// The record to validate.
    /// </param>
    /// <returns>
    /// True if all required values are present; otherwise a RuleException is thrown.
    /// </returns>
    public virtual bool ValidateSave<T>(T record) where T : DataObjectBase
    {
        // This overload always throws a RuleException on a missing value instead of returning
        // false.
        return ValidateSave(record, true);
    }

    /// <summary>
    /// Checks the required ColumnAttributes and makes
    /// sure all required attributes are filled in properly. 
    /// If not, it returns false if the throwExceptionWhenRequiredValuesMissing
    /// parameter is false, or it throws a RuleException when
    /// throwExceptionWhenRequiredValuesMissing is true.
    /// </summary>
    /// <typeparam name="T">
    /// The Record type. This is to allow the function to get the reflection properties from the Record.
    /// </typeparam>
    /// <param name="record">
    /// The record to validate.
    /// </param>
    /// <param name="throwExceptionWhenRequiredValuesMissing">
    /// Set this to false to continue through, when a required field is missing without
    /// throwing an error.
    /// </param>
    /// <returns>
    /// A false if some values are missing. Always check the output of this function by using
    /// "if (!this.ValidateSave()) return;"
    /// </returns>
    public virtual bool ValidateSave<T>(T record, bool throwExceptionWhenRequiredValuesMissing) where T : DataObjectBase
    {
        var returnMessages = new List<string>();

        if (record._properties == null)
        {
            // The fields come from the record's own type, whatever type this instance has.
            record._properties = record.GetFields(record.GetType());
        }

        if (!record.ValidateRequiredProperties(record._properties, returnMessages))
        {
            var exception = new RuleException();

            // One Error is added per collected message, tagged with the record's full type name.
            for (int i = 0; i < returnMessages.Count; i++)
            {
                exception.RuleExceptions.Add(new Error(record.GetType().FullName,
                    "ValidateSave", returnMessages[i], true));
            }

            if (throwExceptionWhenRequiredValuesMissing)
            {
                throw exception;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    } 
    #endregion // ValidateSave()

    #endregion // Methods
}

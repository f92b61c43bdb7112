using System;

namespace SelveDex.DataObjects.Tables
{
	/// <summary>
	/// AllowMultiple lets one property carry several of these attributes, so code that reads them
	/// may get more than one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public sealed class ColumnAttributes : Attribute
	{
		/// <summary>
		/// The column name, required flag and type text are all set once by the constructor and
		/// never change.
		/// </summary>
		private readonly string _columnName;
		private readonly bool _isRequired;
		private readonly string _propertyType;

		public string ColumnName
		{
			get { return _columnName; }
		}

		public bool IsRequired
		{
			get { return _isRequired; }
		}

		public string PropertyType
		{
			get { return _propertyType; }
		}

		public ColumnAttributes(string columnNameValue, bool isRequiredValue, string propertyTypeValue)
		{
			_columnName = columnNameValue;
			_isRequired = isRequiredValue;
			_propertyType = propertyTypeValue;
		}
	}
}

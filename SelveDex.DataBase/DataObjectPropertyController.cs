namespace SelveDex.DataBase {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Reflection;
    
    public class DataObjectPropertyController
    {
        /// <summary>
        /// Copies values from row into the properties of dataClass. Each row j of structureInfo
        /// holds a PropertyInfo at [j,0] and its Attribute[] at [j,1]. Every attribute must be a
        /// ColumnAttributes, or the cast throws.
        /// </summary>
        public static void SetFields(Object[,] structureInfo, DataRow row, Object dataClass)
        {
            for (int j = 0; j <= structureInfo.GetUpperBound(0); j++)
            {
                PropertyInfo pInfo = (PropertyInfo)structureInfo[j, 0];
                Attribute[] attrs = (Attribute[])structureInfo[j, 1];
                foreach (Attribute attr in attrs)
                {
                    SelveDex.DataObjects.Tables.ColumnAttributes dbClmAttr = (SelveDex.DataObjects.Tables.ColumnAttributes)attr;
                    // Attributes naming a column the row lacks are skipped.
                    if ((row.Table.Columns.Contains(dbClmAttr.ColumnName)==false))
                    {
                        continue;
                    }
                    // The first attribute with a non-null value wins. If every mapped column is
                    // DBNull or missing, the property keeps its current value.
                    if ((row[dbClmAttr.ColumnName]!= DBNull.Value))
                    {
                        // No conversion is done. The column's runtime type must be assignable to
                        // the property type, or SetValue throws.
                        pInfo.SetValue(dataClass, row[dbClmAttr.ColumnName], null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one record of type T per row of table and fills it with SetFields. The field
        /// layout comes from DataObjectBase.GetFields on the first record and is kept in the
        /// caller's outputFields cache for later calls.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<T> ToList<T>(DataTable table, ref Object[,] outputFields) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            var records = new System.Collections.ObjectModel.ObservableCollection<T>();
            foreach (DataRow row in table.Rows)
            {
                T record = new T();
                if (outputFields == null)
                    outputFields = record.GetFields(typeof(T));
                SetFields(outputFields, row, record);
                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// The record of the first row of table, or null when it has no rows.
        /// </summary>
        public static T ToRecord<T>(DataTable table, ref Object[,] outputFields) where T : SelveDex.DataObjects.Tables.DataObjectBase, new()
        {
            var records = ToList<T>(table, ref outputFields);
            return records.Count > 0 ? records[0] : null;
        }

        /// <summary>
        /// A DataSet holding table under the name "Table", as an adapter's Fill names it.
        /// </summary>
        internal static DataSet ToDataSet(DataTable table)
        {
            table.TableName = "Table";
            var dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }
    }
}

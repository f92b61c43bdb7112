/*
 * Carries the result of a data operation on DataObjectBase records: one record, a collection, or
 * neither, with either a success flag or a failure cause. BaseEventArgs holds the failure cause,
 * which comes from an exception, rule errors or an async result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Quran.ErrorManagement;
using SelveDex.DataObjects.Tables;

namespace SelveDex.DataObjects.Events
{
	public class DataEventArgs<T> : BaseEventArgs where T : DataObjectBase
	{
		private T _item;
		private ObservableCollection<T> _items;
		public T Item { get { return _item; } set { _item = value; } }
		public ObservableCollection<T> Items { get { return _items; } set { _items = value; } }

		/// <summary>
		/// Successful arguments with no record, for a step that has no result yet.
		/// </summary>
		public static readonly DataEventArgs<T> NoAction = new DataEventArgs<T>();

		/// <summary>
		/// Success constructors set OperationSuccessful themselves, while the failure constructors
		/// below hand their cause to BaseEventArgs and leave the flag to it.
		/// </summary>
		public DataEventArgs()
		{
			OperationSuccessful = true;
		}

		public DataEventArgs(T record)
		{
			Item = record;
			OperationSuccessful = true;
		}

		public DataEventArgs(ObservableCollection<T> records)
		{
			Items = records;
			OperationSuccessful = true;
		}

		public DataEventArgs(Exception e)
			: base(e)
		{
		}

		public DataEventArgs(List<Error> ruleExceptions)
			: base(ruleExceptions)
		{
		}

		public DataEventArgs(AsyncResult asyncResult)
			: base(asyncResult)
		{
		}

		/// <summary>
		/// These failure forms also keep the record the operation was acting on.
		/// </summary>
		public DataEventArgs(Exception e, T record)
			: base(e)
		{
			Item = record;
		}

		public DataEventArgs(List<Error> ruleExceptions, T record)
			: base(ruleExceptions)
		{
			Item = record;
		}

		public DataEventArgs(AsyncResult asyncResult, T record)
			: base(asyncResult)
		{
			Item = record;
		}
	}
}

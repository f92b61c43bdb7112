/*
 * Wraps a typed JavaScriptResponse as event data, so handlers can read it through Response.
 */
using System;
using SelveDex.DataObjects.Tables;

namespace SelveDex.DataObjects.Events
{
	public class JavaScriptEventArgs<T> : EventArgs where T : JavaScriptResponse
	{
		private T _itemResponse;

		public T Response
		{
			get { return _itemResponse; }
			set { _itemResponse = value; }
		}

		public JavaScriptEventArgs(T response)
		{
			Response = response;
		}
	}
}

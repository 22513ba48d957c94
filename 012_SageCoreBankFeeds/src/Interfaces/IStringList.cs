/*
 * Declares a COM-visible list of strings with indexed access, insertion, removal, appending and a
 * GetMessages call that returns one string.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	public interface IStringList
	{
		/// <summary>
		/// DispId -4 lets COM clients walk the list with For Each.
		/// </summary>
		[DispId(-4)]
		IEnumerator GetEnumerator();

		int Count { get; }
		string this[int index] { get; set; }
		int IndexOf(string item);
		void Insert(int index, string item);
		void RemoveAt(int index);
		void Add(string item);
		string GetMessages();
		
	}
}

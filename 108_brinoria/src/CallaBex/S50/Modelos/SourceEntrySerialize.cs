/*
 * SourceEntrySerialize mirrors SourceEntry but uses the concrete Account and Item types from the
 * imported namespace instead of interfaces.
 */
using System.Collections.Generic;
using Sage.DriveManagement;

namespace CallaBex.S50.Modelos
{
	public class SourceEntrySerialize
	{
		public SourceEntrySerialize()
		{
			this._Account = new Account();
			this._Items = new List<Item>();
		}
		public Account _Account { get; set; }
		public List<Item> _Items { get; set; }
	}
}

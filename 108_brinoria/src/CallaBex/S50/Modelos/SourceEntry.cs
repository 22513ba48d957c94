/*
 * SourceEntry pairs an account with its list of items. Both start as new, empty instances.
 */
using CallaBex.S50.Modelos.Interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos
{
	public class SourceEntry : ISourceEntry
	{
		public SourceEntry()
		{
			this._Account = new Account();
			this._Items = new List<IItem>();
		}
		public IAccount _Account { get; set; }
		public List<IItem> _Items { get; set; }
	}
}

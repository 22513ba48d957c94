/*
 * Storage service resolved through the service provider; it writes upload results, resolves and
 * creates storage folders, and clears the per-query upload counter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.OneDrive
{
	public interface IOneDriveStorage
	{
		Task WriteResults(DataContext context, IEnumerable<IResult> results);
		string AppendPathToStorageFolder(IDataset dataset, string subPath);
		string GetStorageFolder(DataContext context);
		void Reset(IObjectStore objectStore, DataContext context);
	}
}

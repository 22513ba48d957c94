/*
 * Download context that holds the data context but downloads nothing: both DownloadVerbs overloads
 * return an empty string and disposal does no work.
 */
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.OneDrive
{
	internal class DownloadContext : IDataSyncDownloadContext, IDisposableAsync
	{
		public DownloadContext(DataContext context)
		{
			_context = context;
		}

		Task<string> IDataSyncDownloadContext.DownloadVerbs()
		{
			return Task.FromResult(string.Empty);
		}

		Task<string> IDataSyncDownloadContext.DownloadVerbs(string location)
		{
			return Task.FromResult(string.Empty);
		}

		public Task DisposeAsync()
		{
			return Task.FromResult(false);
		}

		private DataContext _context;
	}
}

// Missing from the first commit, written from its caller: the office connectivity adapter that the
// TordeTix configuration class (032, ConfigurationClass) looks for among the engine's adapters by
// its Id, "Sage.Data.Exchange.GraphExcelAPI", and whose saved configuration (the sign-in token cache)
// it reads and writes through the engine. Its data sync with the workbooks runs in the engine that
// EngineLauncher starts, so in this process it hands out no upload or download context.
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.GraphExcelAPI
{
	/// <summary>
	/// Adapter that keeps the datasets in Excel workbooks of the signed-in Office 365 account.
	/// </summary>
	[ConnectivityAdapter]
	public class GraphExcelConnectivityAdapter : ConnectivityAdapter
	{
		protected override string OnGetId()
		{
			return "Sage.Data.Exchange.GraphExcelAPI";
		}

		protected override string OnGetName()
		{
			return "Office 365 Excel";
		}

		protected override string OnGetDescription()
		{
			return "Excel workbooks of the Office 365 account, through the Microsoft Graph API.";
		}

		protected override Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
		{
			return Task.FromResult((IDataSyncUploadContext)null);
		}

		protected override Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
		{
			return Task.FromResult((IDataSyncDownloadContext)null);
		}
	}
}

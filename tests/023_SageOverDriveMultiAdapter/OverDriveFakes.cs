using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using Sage.OverDrive.MultiAdapter;

namespace Tests.SageOverDriveMultiAdapter
{
	// Two connectivity adapters the engine finds by their [ConnectivityAdapter] mark; each writes down
	// what its contexts were handed and stores every result it is given at once.
	public abstract class OverDriveTestAdapter : ConnectivityAdapter
	{
		public readonly List<string> Log = new List<string>();
		public string Verbs = "[]";
		public byte[] File;

		protected override string OnGetName() { return OnGetId(); }
		protected override string OnGetDescription() { return OnGetId(); }

		protected override Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
		{
			return Task.FromResult((IDataSyncUploadContext)new Upload(this));
		}

		protected override Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
		{
			return Task.FromResult((IDataSyncDownloadContext)new Download(this));
		}

		protected override Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath)
		{
			return Task.FromResult((IFileOperationContext)new Files(this));
		}

		protected override Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context)
		{
			return Task.FromResult((IConnectivityManagementContext)new Management(this));
		}

		protected override Task OnReset(DataContext context, ResetType resetType)
		{
			Log.Add("reset");
			return Task.FromResult(false);
		}

		private class Upload : DataSyncUploadContext
		{
			private readonly OverDriveTestAdapter _adapter;
			public Upload(OverDriveTestAdapter adapter) { _adapter = adapter; }
			public override Task UpdateContext(DataContext dataContext) { return Task.FromResult(false); }
			protected override Task OnUploadResults(IEnumerable<IResult> results)
			{
				foreach (IResult result in results.ToList())
				{
					_adapter.Log.Add(result is IVerbResult ? "verb" : "data");
					result.OnUploadComplete();
				}
				return Task.FromResult(false);
			}
		}

		private class Download : DataSyncDownloadContext
		{
			private readonly OverDriveTestAdapter _adapter;
			public Download(OverDriveTestAdapter adapter) { _adapter = adapter; }
			protected override Task<string> OnDownloadVerbs() { return Task.FromResult(_adapter.Verbs); }
			protected override Task<string> OnDownloadVerbs(string location) { return Task.FromResult(_adapter.Verbs); }
			protected override Task OnDisposeAsync() { return Task.FromResult(false); }
		}

		private class Files : FileOperationContext
		{
			private readonly OverDriveTestAdapter _adapter;
			public Files(OverDriveTestAdapter adapter) { _adapter = adapter; }
			public override Task OnUploadFile(string localFilePath, string storeFilePath) { _adapter.Log.Add("upload " + storeFilePath); return Task.FromResult(false); }
			protected override Task<IList<IFileElement>> OnGetChildren(string storeFilePath) { return Task.FromResult((IList<IFileElement>)null); }
			protected override Task<byte[]> OnGetFile(string storeFilePath, string storeFileName) { return Task.FromResult(_adapter.File); }
			protected override Task OnDisposeAsync() { return Task.FromResult(false); }
		}

		private class Management : IConnectivityManagementContext
		{
			private readonly OverDriveTestAdapter _adapter;
			public Management(OverDriveTestAdapter adapter) { _adapter = adapter; }
			public Task LinkToThisMachine() { _adapter.Log.Add("link"); return Task.FromResult(false); }
			public Task UpdateGlobalIdentifier(string newGlobalIdentifier) { _adapter.Log.Add("global " + newGlobalIdentifier); return Task.FromResult(false); }
		}
	}

	[ConnectivityAdapter]
	public class OverDriveTestAdapterA : OverDriveTestAdapter
	{
		protected override string OnGetId() { return "Tests.OverDrive.A"; }
	}

	[ConnectivityAdapter]
	public class OverDriveTestAdapterB : OverDriveTestAdapter
	{
		protected override string OnGetId() { return "Tests.OverDrive.B"; }
	}

	// A multi adapter over A and B; with VerbsOnlyFromB only B takes part in verb traffic.
	public class OverDriveTestMultiAdapter : MultiConnectivityAdapter
	{
		public bool VerbsOnlyFromB;

		protected override string[] OnGetContainedAdapterIds() { return new[] { "Tests.OverDrive.A", "Tests.OverDrive.B" }; }
		protected override string OnGetId() { return "Tests.OverDrive"; }
		protected override string OnGetName() { return "Tests.OverDrive"; }
		protected override string OnGetDescription() { return "Tests.OverDrive"; }

		protected override IEnumerable<int> GetVerbEnabledAdapterIds()
		{
			return VerbsOnlyFromB ? new[] { 1 } : base.GetVerbEnabledAdapterIds();
		}
	}

	public class OverDriveTestResult : IDataQueryResult
	{
		public int Completed;
		public ObjectSchema Schema { get { return null; } }
		public string NewJsonArray { get { return "[]"; } }
		public string ExistingJsonArray { get { return "[]"; } }
		public void OnUploadComplete() { Completed++; }
	}

	public class OverDriveTestVerbResult : IVerbResult
	{
		public int Completed;
		public VerbEnvelope Verb { get { return null; } }
		public VerbState State { get { return VerbState.SuccessNoWriteBack; } }
		public string Id { get { return null; } }
		public List<NotificationMessage> Messages { get { return null; } }
		public void OnUploadComplete() { Completed++; }
	}
}

namespace Tests.SageOverDriveMultiAdapter
{
	// Services of a host with no engine in them.
	public class OverDriveTestNoEngine : Sage.Data.Exchange.Model.IServiceProvider
	{
		public TService GetService<TService>() where TService : class { return null; }
	}
}

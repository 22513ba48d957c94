using System.Collections.Generic;
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.OneDrive
{
	internal class UploadContext : DataSyncUploadContext
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="UploadContext" />.
		/// </summary>
		/// <param name="context">The context for the upload.</param>
		public UploadContext(DataContext context)
		{
			_context = context;
		}

		/// <summary>
		/// Initialise the context.
		/// </summary>
		/// <param name="serviceProvider">The services.</param>
		protected override async Task OnInitialise(IServiceProvider serviceProvider)
		{
			// Services are captured before base initialisation so that uploads can resolve
			// storage.
			Services = serviceProvider;
			await base.OnInitialise(serviceProvider);
		}

		/// <summary>
		/// Sets the context to that supplied within the parameter.
		/// </summary>
		/// <param name="dataContext">The context for the next operation.</param>
		public override Task UpdateContext(DataContext dataContext)
		{
			// Later uploads write to the folder and counters of the newly supplied query.
			_context = dataContext;
			return Task.CompletedTask;
		}

		/// <summary>
		/// Upload the results.
		/// </summary>
		/// <param name="results">The result to be uploaded.</param>
		protected override Task OnUploadResults(IEnumerable<IResult> results)
		{
			IOneDriveStorage storage = Services?.GetService<IOneDriveStorage>();
			if (storage == null)
			{
				// The caller receives a null Task, not a completed one, when no storage service is
				// available.
				return null;
			}
			return storage.WriteResults(_context, results);
		}

		private IServiceProvider Services { get; set; }

		private DataContext _context;
	}

}

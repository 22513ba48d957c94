/*
 * Minimal reporting engine host that stores its site and offers no services.
 */
using System;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Engine.Integration;

namespace brinoria.reports
{
	class Host :  IReportingEngineHost
	{
		private IReportingEngineSite _oSite;

		public Host()
		{
		}


		/// <summary>
		/// Returns null for every identifier, so the engine obtains no services from this host.
		/// </summary>
		public object GetService(Guid identifier)
		{
			return null;
		}

		public IReportingEngineSite Site
		{
			get { return this._oSite; }
			set { this._oSite = value; }
		}
	}
}

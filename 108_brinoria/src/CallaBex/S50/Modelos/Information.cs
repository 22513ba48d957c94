using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;

namespace CallaBex.S50.Modelos
{
	/// <summary>
	/// Written from its callers (ModeloFiscal.Information): the Information section handed to the
	/// compliance service with each model 451 request. The caller fills the business and version
	/// identifiers and the working mode. The service's own user, company and API keys are issued by
	/// that service and no file of this program holds them, so they stay empty here.
	/// </summary>
	public class Information : IInformation
	{
		public string _ApiUserId { get; } = string.Empty;
		public string _BusinessId { get; set; } = string.Empty;
		public string _CompanyId { get; } = string.Empty;
		public string _VersionId { get; set; } = string.Empty;
		public string _APIKey { get; } = string.Empty;
		public eComplianceWorkingMode _WorkingMode { get; set; }

		public Information()
		{
		}

		/// <summary>
		/// The section of one company (tcEmpresa); its keys are those of the service, see above.
		/// </summary>
		public Information(string tcEmpresa) : this()
		{
		}
	}
}

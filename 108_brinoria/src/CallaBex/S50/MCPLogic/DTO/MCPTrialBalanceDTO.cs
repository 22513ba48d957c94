using System.Collections.Generic;
using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPTrialBalanceInputDTO", IsReference = true)]
	public partial class MCPTrialBalanceInputDTO
	{
		// Parámetros de Entrada (Nivel 1)
		[DataMember(Name = "date", IsRequired = true, Order = 0)]
		public string Date { get; set; } = string.Empty;
	}
	[DataContract(Name = "MCPTrialBalanceResultDTO", IsReference = true)]
	public partial class MCPTrialBalanceResultDTO
	{
		// Resultado de la operación
		[DataMember(Name = "success", IsRequired = true, Order = 0)]
		public bool Success { get; set; }
		/// <summary>
		/// Optional. On failure the result may carry only success=false, with ReportMetadata and
		/// Report absent.
		/// </summary>
		[DataMember(Name = "errorMessage", IsRequired = false, Order = 1)]
		public string ErrorMessage { get; set; }

		// Metadata del reporte generado
		[DataMember(Name = "reportMetadata", IsRequired = false, Order = 2)]
		public MCPTrialBalanceMetadataDTO ReportMetadata { get; set; }
		// Balance de Sumas y Saldos (Nivel 1)
		[DataMember(Name = "report", IsRequired = false, Order = 3)]
		public MCPTrialBalanceReportDTO Report { get; set; }
	}
	[DataContract(Name = "MCPTrialBalanceMetadataDTO", IsReference = true)]
	public partial class MCPTrialBalanceMetadataDTO
	{
		/// <summary>
		/// Fecha de referencia del balance
		/// </summary>
		[DataMember(Name = "date", IsRequired = false, Order = 0)]
		public string Date { get; set; }
		/// <summary>
		/// Tipo de reporte
		/// </summary>
		[DataMember(Name = "reportType", IsRequired = false, Order = 1)]
		public string ReportType { get; set; } = "trial_balance";
		/// <summary>
		/// Código de moneda
		/// </summary>
		[DataMember(Name = "currencyCode", IsRequired = false, Order = 2)]
		public string CurrencyCode { get; set; }
		/// <summary>
		/// Normativa contable
		/// </summary>
		[DataMember(Name = "accountingStandard", IsRequired = false, Order = 3)]
		public string AccountingStandard { get; set; }
		/// <summary>
		/// Vista contable
		/// </summary>
		[DataMember(Name = "accountingView", IsRequired = false, Order = 4)]
		public string AccountingView { get; set; }
	}
	[DataContract(Name = "MCPTrialBalanceReportDTO", IsReference = true)]
	public partial class MCPTrialBalanceReportDTO
	{
		/// <summary>
		/// Lista de cuentas contables con su analítica
		/// </summary>
		[DataMember(Name = "ledgerAccounts", IsRequired = false, Order = 0)]
		public List<MCPTrialBalanceLedgerAccountDTO> LedgerAccounts { get; set; }
	}
}

using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPBalanceSheetInputDTO", IsReference = true)]
	public partial class MCPBalanceSheetInputDTO
	{
		// Parámetros de Entrada (Nivel 1)
		[DataMember(Name = "date", IsRequired = true, Order = 0)]
		public string Date { get; set; } = string.Empty;
	}
	[DataContract(Name = "MCPBalanceSheetResultDTO", IsReference = true)]
	public partial class MCPBalanceSheetResultDTO
	{
		// Resultado de la operación
		[DataMember(Name = "success", IsRequired = true, Order = 0)]
		public bool Success { get; set; }
		/// <summary>
		/// Not required, so a failed result may carry only success=false; ReportMetadata and Report
		/// can be absent too. IsReference=true on these contracts makes the DataContractSerializer
		/// write object ids, so a shared instance is serialized once and referenced after that.
		/// </summary>
		[DataMember(Name = "errorMessage", IsRequired = false, Order = 1)]
		public string ErrorMessage { get; set; }

		// Metadata del reporte generado
		[DataMember(Name = "reportMetadata", IsRequired = false, Order = 2)]
		public MCPBalanceSheetMetadataDTO ReportMetadata { get; set; }
		// Balance de Situación (Nivel 1)
		[DataMember(Name = "report", IsRequired = false, Order = 3)]
		public MCPBalanceSheetReportDTO Report { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetMetadataDTO", IsReference = true)]
	public partial class MCPBalanceSheetMetadataDTO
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
		public string ReportType { get; set; } = "balance_sheet";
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
	[DataContract(Name = "MCPBalanceSheetReportDTO", IsReference = true)]
	public partial class MCPBalanceSheetReportDTO
	{
		/// <summary>
		/// Activo
		/// </summary>
		[DataMember(Name = "assets", IsRequired = false, Order = 0)]
		public MCPBalanceSheetAssetsDTO Assets { get; set; }
		/// <summary>
		/// Pasivo
		/// </summary>
		[DataMember(Name = "liabilities", IsRequired = false, Order = 1)]
		public MCPBalanceSheetLiabilitiesDTO Liabilities { get; set; }
		/// <summary>
		/// Patrimonio Neto
		/// </summary>
		[DataMember(Name = "equity", IsRequired = false, Order = 2)]
		public MCPBalanceSheetEquityDTO Equity { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetAssetsDTO", IsReference = true)]
	public partial class MCPBalanceSheetAssetsDTO
	{
		/// <summary>
		/// Activo Corriente
		/// </summary>
		[DataMember(Name = "current", IsRequired = false, Order = 0)]
		public MCPBalanceSheetCurrentAssetsDTO Current { get; set; }
		/// <summary>
		/// Activo No Corriente
		/// </summary>
		[DataMember(Name = "nonCurrent", IsRequired = false, Order = 1)]
		public MCPBalanceSheetNonCurrentAssetsDTO NonCurrent { get; set; }
		/// <summary>
		/// Total Activo
		/// </summary>
		[DataMember(Name = "totalAssets", IsRequired = false, Order = 2)]
		public decimal TotalAssets { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetCurrentAssetsDTO", IsReference = true)]
	public partial class MCPBalanceSheetCurrentAssetsDTO
	{
		/// <summary>
		/// Efectivo y otros equivalentes
		/// </summary>
		[DataMember(Name = "cashAndCashEquivalents", IsRequired = false, Order = 0)]
		public decimal CashAndCashEquivalents { get; set; }
		/// <summary>
		/// Deudores comerciales y otras cuentas por cobrar corrientes
		/// </summary>
		[DataMember(Name = "tradeReceivables", IsRequired = false, Order = 1)]
		public decimal TradeReceivables { get; set; }
		/// <summary>
		/// Existencias
		/// </summary>
		[DataMember(Name = "inventories", IsRequired = false, Order = 2)]
		public decimal Inventories { get; set; }
		/// <summary>
		/// Otros activos corrientes
		/// </summary>
		[DataMember(Name = "otherCurrentAssets", IsRequired = false, Order = 3)]
		public decimal OtherCurrentAssets { get; set; }
		/// <summary>
		/// Total Activo Corriente
		/// </summary>
		[DataMember(Name = "totalCurrentAssets", IsRequired = false, Order = 4)]
		public decimal TotalCurrentAssets { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetNonCurrentAssetsDTO", IsReference = true)]
	public partial class MCPBalanceSheetNonCurrentAssetsDTO
	{
		/// <summary>
		/// Inmovilizado material
		/// </summary>
		[DataMember(Name = "propertyPlantEquipment", IsRequired = false, Order = 0)]
		public decimal PropertyPlantEquipment { get; set; }
		/// <summary>
		/// Inmovilizado intangible
		/// </summary>
		[DataMember(Name = "intangibleAssets", IsRequired = false, Order = 1)]
		public decimal IntangibleAssets { get; set; }
		/// <summary>
		/// Inversiones inmobiliarias
		/// </summary>
		[DataMember(Name = "investmentProperty", IsRequired = false, Order = 2)]
		public decimal InvestmentProperty { get; set; }
		/// <summary>
		/// Inversiones registradas por método de participación
		/// </summary>
		[DataMember(Name = "equityMethodInvestments", IsRequired = false, Order = 3)]
		public decimal EquityMethodInvestments { get; set; }
		/// <summary>
		/// Otros activos financieros no corrientes
		/// </summary>
		[DataMember(Name = "otherNonCurrentFinancialAssets", IsRequired = false, Order = 4)]
		public decimal OtherNonCurrentFinancialAssets { get; set; }
		/// <summary>
		/// Activos por impuestos diferidos
		/// </summary>
		[DataMember(Name = "deferredTaxAssets", IsRequired = false, Order = 5)]
		public decimal DeferredTaxAssets { get; set; }
		/// <summary>
		/// Derechos de uso (arrendamientos)
		/// </summary>
		[DataMember(Name = "rightOfUseAssets", IsRequired = false, Order = 6)]
		public decimal RightOfUseAssets { get; set; }
		/// <summary>
		/// Total Activo No Corriente
		/// </summary>
		[DataMember(Name = "totalNonCurrentAssets", IsRequired = false, Order = 7)]
		public decimal TotalNonCurrentAssets { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetLiabilitiesDTO", IsReference = true)]
	public partial class MCPBalanceSheetLiabilitiesDTO
	{
		/// <summary>
		/// Pasivo Corriente
		/// </summary>
		[DataMember(Name = "current", IsRequired = false, Order = 0)]
		public MCPBalanceSheetCurrentLiabilitiesDTO Current { get; set; }
		/// <summary>
		/// Pasivo No Corriente
		/// </summary>
		[DataMember(Name = "nonCurrent", IsRequired = false, Order = 1)]
		public MCPBalanceSheetNonCurrentLiabilitiesDTO NonCurrent { get; set; }
		/// <summary>
		/// Total Pasivo
		/// </summary>
		[DataMember(Name = "totalLiabilities", IsRequired = false, Order = 2)]
		public decimal TotalLiabilities { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetCurrentLiabilitiesDTO", IsReference = true)]
	public partial class MCPBalanceSheetCurrentLiabilitiesDTO
	{
		/// <summary>
		/// Acreedores comerciales y otras cuentas por pagar
		/// </summary>
		[DataMember(Name = "tradePayables", IsRequired = false, Order = 0)]
		public decimal TradePayables { get; set; }
		/// <summary>
		/// Deudas corrientes y otros pasivos financieros corrientes
		/// </summary>
		[DataMember(Name = "currentBorrowings", IsRequired = false, Order = 1)]
		public decimal CurrentBorrowings { get; set; }
		/// <summary>
		/// Pasivos por arrendamientos (corrientes)
		/// </summary>
		[DataMember(Name = "currentLeaseLiabilities", IsRequired = false, Order = 2)]
		public decimal CurrentLeaseLiabilities { get; set; }
		/// <summary>
		/// Provisiones corrientes
		/// </summary>
		[DataMember(Name = "currentProvisions", IsRequired = false, Order = 3)]
		public decimal CurrentProvisions { get; set; }
		/// <summary>
		/// Periodificaciones corrientes
		/// </summary>
		[DataMember(Name = "accruedExpenses", IsRequired = false, Order = 4)]
		public decimal AccruedExpenses { get; set; }
		/// <summary>
		/// Otros pasivos corrientes
		/// </summary>
		[DataMember(Name = "otherCurrentLiabilities", IsRequired = false, Order = 5)]
		public decimal OtherCurrentLiabilities { get; set; }
		/// <summary>
		/// Total Pasivo Corriente
		/// </summary>
		[DataMember(Name = "totalCurrentLiabilities", IsRequired = false, Order = 6)]
		public decimal TotalCurrentLiabilities { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetNonCurrentLiabilitiesDTO", IsReference = true)]
	public partial class MCPBalanceSheetNonCurrentLiabilitiesDTO
	{
		/// <summary>
		/// Deudas no corrientes y otros pasivos financieros no corrientes
		/// </summary>
		[DataMember(Name = "longTermBorrowings", IsRequired = false, Order = 0)]
		public decimal LongTermBorrowings { get; set; }
		/// <summary>
		/// Pasivos por arrendamientos (no corrientes)
		/// </summary>
		[DataMember(Name = "leaseLiabilities", IsRequired = false, Order = 1)]
		public decimal LeaseLiabilities { get; set; }
		/// <summary>
		/// Provisiones no corrientes
		/// </summary>
		[DataMember(Name = "provisions", IsRequired = false, Order = 2)]
		public decimal Provisions { get; set; }
		/// <summary>
		/// Pasivos por impuestos diferidos
		/// </summary>
		[DataMember(Name = "deferredTaxLiabilities", IsRequired = false, Order = 3)]
		public decimal DeferredTaxLiabilities { get; set; }
		/// <summary>
		/// Total Pasivo No Corriente
		/// </summary>
		[DataMember(Name = "totalNonCurrentLiabilities", IsRequired = false, Order = 4)]
		public decimal TotalNonCurrentLiabilities { get; set; }
	}
	[DataContract(Name = "MCPBalanceSheetEquityDTO", IsReference = true)]
	public partial class MCPBalanceSheetEquityDTO
	{
		/// <summary>
		/// Capital
		/// </summary>
		[DataMember(Name = "shareCapital", IsRequired = false, Order = 0)]
		public decimal ShareCapital { get; set; }
		/// <summary>
		/// Prima de emisión
		/// </summary>
		[DataMember(Name = "sharePremium", IsRequired = false, Order = 1)]
		public decimal SharePremium { get; set; }
		/// <summary>
		/// Ganancias acumuladas
		/// </summary>
		[DataMember(Name = "retainedEarnings", IsRequired = false, Order = 2)]
		public decimal RetainedEarnings { get; set; }
		/// <summary>
		/// Resultado del ejercicio
		/// </summary>
		[DataMember(Name = "profitForYear", IsRequired = false, Order = 3)]
		public decimal ProfitForYear { get; set; }
		/// <summary>
		/// Otras reservas
		/// </summary>
		[DataMember(Name = "otherReserves", IsRequired = false, Order = 4)]
		public decimal OtherReserves { get; set; }
		/// <summary>
		/// Participaciones no dominantes
		/// </summary>
		[DataMember(Name = "nonControllingInterests", IsRequired = false, Order = 5)]
		public decimal NonControllingInterests { get; set; }
		/// <summary>
		/// Total Patrimonio Neto
		/// </summary>
		[DataMember(Name = "totalEquity", IsRequired = false, Order = 6)]
		public decimal TotalEquity { get; set; }
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPIncomeStatementInputDTO", IsReference = true)]
	public partial class MCPIncomeStatementInputDTO
	{
		// Parámetros de Entrada (Nivel 1)
		[DataMember(Name = "periodMode", IsRequired = true, Order = 0)]
		public string PeriodMode { get; set; } = string.Empty;
		/// <summary>
		/// Start and end dates are optional in the contract. Which of these period fields are read
		/// depends on PeriodMode, which is the only required input.
		/// </summary>
		[DataMember(Name = "periodStartDate", IsRequired = false, Order = 1)]
		public string PeriodStartDate { get; set; }
		/// <summary>
		/// Serialized as a string, not as a DateTime, so its format is set by the caller.
		/// </summary>
		[DataMember(Name = "periodEndDate", IsRequired = false, Order = 2)]
		public string PeriodEndDate { get; set; }
		/// <summary>
		/// A string name for a period, used instead of explicit dates.
		/// </summary>
		[DataMember(Name = "periodPredefined", IsRequired = false, Order = 3)]
		public string PeriodPredefined { get; set; }
		/// <summary>
		/// Nullable, so an absent fiscal year stays null instead of becoming 0.
		/// </summary>
		[DataMember(Name = "periodFiscalYear", IsRequired = false, Order = 4)]
		public Nullable<int> PeriodFiscalYear { get; set; }
		/// <summary>
		/// Kept as a string, not a number.
		/// </summary>
		[DataMember(Name = "periodFiscalPeriod", IsRequired = false, Order = 5)]
		public string PeriodFiscalPeriod { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementResultDTO", IsReference = true)]
	public partial class MCPIncomeStatementResultDTO
	{
		// Resultado de la operación
		[DataMember(Name = "success", IsRequired = true, Order = 0)]
		public bool Success { get; set; }
		/// <summary>
		/// Optional, so success results may omit it; ReportMetadata and Report may also be absent
		/// on failure.
		/// </summary>
		[DataMember(Name = "errorMessage", IsRequired = false, Order = 1)]
		public string ErrorMessage { get; set; }

		// Metadata del reporte generado
		[DataMember(Name = "reportMetadata", IsRequired = false, Order = 2)]
		public MCPIncomeStatementMetadataDTO ReportMetadata { get; set; }
		// Cuenta de Resultados Analítica (Nivel 1)
		[DataMember(Name = "report", IsRequired = false, Order = 3)]
		public MCPIncomeStatementReportDTO Report { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementMetadataDTO", IsReference = true)]
	public partial class MCPIncomeStatementMetadataDTO
	{
		/// <summary>
		/// Inicio del periodo de referencia
		/// </summary>
		[DataMember(Name = "periodStart", IsRequired = false, Order = 0)]
		public string PeriodStart { get; set; }
		/// <summary>
		/// Fin del periodo de referencia
		/// </summary>
		[DataMember(Name = "periodEnd", IsRequired = false, Order = 1)]
		public string PeriodEnd { get; set; }
		/// <summary>
		/// Tipo de reporte
		/// </summary>
		[DataMember(Name = "reportType", IsRequired = false, Order = 2)]
		public string ReportType { get; set; } = "income_statement";
		/// <summary>
		/// Código de moneda
		/// </summary>
		[DataMember(Name = "currencyCode", IsRequired = false, Order = 3)]
		public string CurrencyCode { get; set; }
		/// <summary>
		/// Normativa contable
		/// </summary>
		[DataMember(Name = "accountingStandard", IsRequired = false, Order = 4)]
		public string AccountingStandard { get; set; }
		/// <summary>
		/// Vista contable
		/// </summary>
		[DataMember(Name = "accountingView", IsRequired = false, Order = 5)]
		public string AccountingView { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementReportDTO", IsReference = true)]
	public partial class MCPIncomeStatementReportDTO
	{
		/// <summary>
		/// Ingresos de explotación
		/// </summary>
		[DataMember(Name = "revenue", IsRequired = false, Order = 0)]
		public MCPIncomeStatementRevenueDTO Revenue { get; set; }
		/// <summary>
		/// Consumos de mercaderías, materias primas y otras materias consumibles
		/// </summary>
		[DataMember(Name = "costOfSales", IsRequired = false, Order = 1)]
		public MCPIncomeStatementCostOfSalesDTO CostOfSales { get; set; }
		/// <summary>
		/// Margen bruto (Beneficio de explotación)
		/// </summary>
		[DataMember(Name = "grossProfit", IsRequired = false, Order = 2)]
		public decimal GrossProfit { get; set; }
		/// <summary>
		/// Gastos de explotación
		/// </summary>
		[DataMember(Name = "operatingExpenses", IsRequired = false, Order = 3)]
		public MCPIncomeStatementOperatingExpensesDTO OperatingExpenses { get; set; }
		/// <summary>
		/// RESULTADO DE EXPLOTACIÓN
		/// </summary>
		[DataMember(Name = "operatingProfit", IsRequired = false, Order = 4)]
		public decimal OperatingProfit { get; set; }
		/// <summary>
		/// EBITDA
		/// </summary>
		[DataMember(Name = "ebitda", IsRequired = false, Order = 5)]
		public decimal EBITDA { get; set; }
		/// <summary>
		/// Resultados financieros
		/// </summary>
		[DataMember(Name = "financeResults", IsRequired = false, Order = 6)]
		public MCPIncomeStatementFinanceResultsDTO FinanceResults { get; set; }
		/// <summary>
		/// RESULTADO ANTES DE IMPUESTOS
		/// </summary>
		[DataMember(Name = "profitBeforeTax", IsRequired = false, Order = 7)]
		public decimal ProfitBeforeTax { get; set; }
		/// <summary>
		/// Impuesto sobre beneficios
		/// </summary>
		[DataMember(Name = "incomeTax", IsRequired = false, Order = 8)]
		public decimal IncomeTax { get; set; }
		/// <summary>
		/// RESULTADO DEL EJERCICIO
		/// </summary>
		[DataMember(Name = "profitForPeriod", IsRequired = false, Order = 9)]
		public decimal ProfitForPeriod { get; set; }
		/// <summary>
		/// Otro resultado global
		/// </summary>
		[DataMember(Name = "otherComprehensiveIncome", IsRequired = false, Order = 10)]
		public MCPIncomeStatementOtherComprehensiveIncomeDTO OtherComprehensiveIncome { get; set; }
		/// <summary>
		/// Total de ingresos y gastos reconocidos
		/// </summary>
		[DataMember(Name = "totalComprehensiveIncome", IsRequired = false, Order = 11)]
		public decimal TotalComprehensiveIncome { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementRevenueDTO", IsReference = true)]
	public partial class MCPIncomeStatementRevenueDTO
	{
		/// <summary>
		/// Importe de la cifra de negocios
		/// </summary>
		[DataMember(Name = "revenueFromCustomers", IsRequired = false, Order = 0)]
		public decimal RevenueFromCustomers { get; set; }
		/// <summary>
		/// Otros ingresos de explotación
		/// </summary>
		[DataMember(Name = "otherOperatingIncome", IsRequired = false, Order = 1)]
		public decimal OtherOperatingIncome { get; set; }
		/// <summary>
		/// Total Ingresos de Explotación
		/// </summary>
		[DataMember(Name = "totalRevenue", IsRequired = false, Order = 2)]
		public decimal TotalRevenue { get; set; }
		/// <summary>
		/// Desglose de cuentas para Importe de la cifra de negocios
		/// </summary>
		[DataMember(Name = "breakdown", IsRequired = false, Order = 3)]
		public List<MCPIncomeStatementBreakdownItemDTO> Breakdown { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementBreakdownItemDTO", IsReference = true)]
	public partial class MCPIncomeStatementBreakdownItemDTO
	{
		/// <summary>
		/// Nombre de la cuenta
		/// </summary>
		[DataMember(Name = "name", IsRequired = false, Order = 0)]
		public string Name { get; set; }
		/// <summary>
		/// Importe de la cuenta
		/// </summary>
		[DataMember(Name = "amount", IsRequired = false, Order = 1)]
		public decimal Amount { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementCostOfSalesDTO", IsReference = true)]
	public partial class MCPIncomeStatementCostOfSalesDTO
	{
		/// <summary>
		/// Aprovisionamientos (Compras netas)
		/// </summary>
		[DataMember(Name = "rawMaterials", IsRequired = false, Order = 0)]
		public decimal RawMaterials { get; set; }
		/// <summary>
		/// Mano de Obra Directa
		/// </summary>
		[DataMember(Name = "directLabor", IsRequired = false, Order = 1)]
		public decimal DirectLabor { get; set; }
		/// <summary>
		/// Otros Costes de Producción
		/// </summary>
		[DataMember(Name = "otherProductionCosts", IsRequired = false, Order = 2)]
		public decimal OtherProductionCosts { get; set; }
		/// <summary>
		/// Total Consumos
		/// </summary>
		[DataMember(Name = "totalCostOfSales", IsRequired = false, Order = 3)]
		public decimal TotalCostOfSales { get; set; }
		/// <summary>
		/// Desglose de cuentas para Aprovisionamientos
		/// </summary>
		[DataMember(Name = "breakdown", IsRequired = false, Order = 4)]
		public List<MCPIncomeStatementBreakdownItemDTO> Breakdown { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementOperatingExpensesDTO", IsReference = true)]
	public partial class MCPIncomeStatementOperatingExpensesDTO
	{
		/// <summary>
		/// Gastos de Ventas
		/// </summary>
		[DataMember(Name = "sellingExpenses", IsRequired = false, Order = 0)]
		public MCPIncomeStatementExpenseWithBreakdownDTO SellingExpenses { get; set; }
		/// <summary>
		/// Gastos de Administración
		/// </summary>
		[DataMember(Name = "generalAndAdminExpenses", IsRequired = false, Order = 1)]
		public MCPIncomeStatementExpenseWithBreakdownDTO GeneralAndAdminExpenses { get; set; }
		/// <summary>
		/// Gastos de I+D
		/// </summary>
		[DataMember(Name = "researchAndDevelopmentExpenses", IsRequired = false, Order = 2)]
		public decimal ResearchAndDevelopmentExpenses { get; set; }
		/// <summary>
		/// Amortización e insolvencias
		/// </summary>
		[DataMember(Name = "depreciationAndAmortization", IsRequired = false, Order = 3)]
		public decimal DepreciationAndAmortization { get; set; }
		/// <summary>
		/// Otros Gastos de Explotación
		/// </summary>
		[DataMember(Name = "otherOperatingExpenses", IsRequired = false, Order = 4)]
		public MCPIncomeStatementExpenseWithBreakdownDTO OtherOperatingExpenses { get; set; }
		/// <summary>
		/// Partidas consideradas excepcionales
		/// </summary>
		[DataMember(Name = "exceptionalItems", IsRequired = false, Order = 5)]
		public decimal ExceptionalItems { get; set; }
		/// <summary>
		/// Total Gastos de Explotación
		/// </summary>
		[DataMember(Name = "totalOperatingExpenses", IsRequired = false, Order = 6)]
		public decimal TotalOperatingExpenses { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementExpenseWithBreakdownDTO", IsReference = true)]
	public partial class MCPIncomeStatementExpenseWithBreakdownDTO
	{
		/// <summary>
		/// Importe total
		/// </summary>
		[DataMember(Name = "amount", IsRequired = false, Order = 0)]
		public decimal Amount { get; set; }
		/// <summary>
		/// Desglose en Nivel 2
		/// </summary>
		[DataMember(Name = "breakdown", IsRequired = false, Order = 1)]
		public List<MCPIncomeStatementBreakdownItemDTO> Breakdown { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementFinanceResultsDTO", IsReference = true)]
	public partial class MCPIncomeStatementFinanceResultsDTO
	{
		/// <summary>
		/// Ingresos financieros
		/// </summary>
		[DataMember(Name = "financeIncome", IsRequired = false, Order = 0)]
		public decimal FinanceIncome { get; set; }
		/// <summary>
		/// Gastos financieros
		/// </summary>
		[DataMember(Name = "financeCosts", IsRequired = false, Order = 1)]
		public decimal FinanceCosts { get; set; }
		/// <summary>
		/// Diferencias de cambio
		/// </summary>
		[DataMember(Name = "netForexGains", IsRequired = false, Order = 2)]
		public decimal NetForexGains { get; set; }
		/// <summary>
		/// Total Resultados Financieros
		/// </summary>
		[DataMember(Name = "totalFinanceResults", IsRequired = false, Order = 3)]
		public decimal TotalFinanceResults { get; set; }
	}
	[DataContract(Name = "MCPIncomeStatementOtherComprehensiveIncomeDTO", IsReference = true)]
	public partial class MCPIncomeStatementOtherComprehensiveIncomeDTO
	{
		/// <summary>
		/// Otro resultado global que pueda clasificarse en el resultado del ejercicio
		/// </summary>
		[DataMember(Name = "itemsRecycled", IsRequired = false, Order = 0)]
		public decimal ItemsRecycled { get; set; }
		/// <summary>
		/// Otro resultado global que no pueda clasificarse en el resultado del ejercicio
		/// </summary>
		[DataMember(Name = "itemsNotRecycled", IsRequired = false, Order = 1)]
		public decimal ItemsNotRecycled { get; set; }
		/// <summary>
		/// Total de Otro Resultado Global de la cuenta de resultados
		/// </summary>
		[DataMember(Name = "totalOCI", IsRequired = false, Order = 2)]
		public decimal TotalOCI { get; set; }
	}
}

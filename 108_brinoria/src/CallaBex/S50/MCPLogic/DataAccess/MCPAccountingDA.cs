/*
 * Produces balance sheet, income statement and trial balance reports as DTO trees by running
 * accounting report objects over a date range and mapping the DataTable each one returns. Each
 * public method first checks its input and works out a FechaDesde/FechaHasta range. It then fills
 * the report object's _Filtros and _Opciones collections, calls _DataTable() and hands the table
 * to a private mapper. Failures come back as Success = false with an ErrorMessage, and any
 * exception raised inside these steps is turned into such a result. The balance sheet and income
 * statement mappers find rows by the trimmed "clau" code and read "actual", while the trial
 * balance mapper walks every row. Named and fiscal periods are resolved against DateTime.Today,
 * and the currency code comes from a global variable with a fixed fallback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.contabilidad;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Data access implementation for MCP accounting report retrieval.
    /// Encapsulates calls to the S50 accounting contract layer and maps results to MCP DTOs.
    /// </summary>
    public class MCPAccountingDA : BaseDA, IMCPAccountingDA, IDisposable
    {
        /// <summary>
        /// Dispose(bool) sets this on its first call, and later calls find it set and skip the
        /// block.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Retrieves the balance sheet report from the ERP.
        /// The balance sheet shows the company's financial position as of a specific date (statutory position).
        /// </summary>
        /// <param name="input">Input containing the balance sheet date (statutory position).</param>
        /// <returns>Result containing the balance sheet data or error information.</returns>
        public MCPBalanceSheetResultDTO GetBalanceSheet(MCPBalanceSheetInputDTO input)
        {
            // The result is created before the try so the catch block can fill in and return the
            // same instance.
            var result = new MCPBalanceSheetResultDTO();

            // The whole method runs inside this try, so a null input throws a
            // NullReferenceException at input.Date, and the caller gets it back as an error
            // message rather than an exception.
            try
            {
                // Parse the date
                if (!DateTime.TryParse(input.Date, out DateTime balanceDate))
                {
                    // DateTime.TryParse uses the current culture, so inputs other than yyyy-MM-dd
                    // may also parse. Any time part is kept and passed on as FechaHasta.
                    result.Success = false;
                    result.ErrorMessage = "Invalid date format. Expected ISO 8601 format (yyyy-MM-dd).";
                    return result;
                }

                // Use the start of the calendar year up to the requested date for the report
                // S50's BalanceCuentasAnuales uses FechaDesde and FechaHasta to define the period
                DateTime fechaDesde = new DateTime(balanceDate.Year, 1, 1);
                // The range runs from the first day of the requested date's calendar year up to
                // that date. A date in June therefore covers January through that day of June, so
                // the figures accumulate over the calendar year.
                DateTime fechaHasta = balanceDate;

                // The using block disposes the report object on every path out of it, including
                // the early return for an empty table and any exception.
                using (var balanceSheet = new BalanceCuentasAnuales())
                {
                    // Set filters
                    balanceSheet._Filtros.Add("FechaDesde", fechaDesde);
                    // A new report object is built per request, so filters and options set here
                    // never carry over to later calls.
                    balanceSheet._Filtros.Add("FechaHasta", fechaHasta);

                    // Set options: include apertura, exclude cierre and cierreprovisional
                    balanceSheet._Opciones.Add("lMostrarejercicioan", false);
                    balanceSheet._Opciones.Add("lApertura", true);
                    balanceSheet._Opciones.Add("lCierre", false);
                    balanceSheet._Opciones.Add("lCierreprovisionalg", false);
                    balanceSheet._Opciones.Add("lNoincluirepigrafes", false);
                    balanceSheet._Opciones.Add("lMostrarcomparativo", false);
                    balanceSheet._Opciones.Add("lMostrarcolumnaRati", false);
                    balanceSheet._Opciones.Add("lDesglosarpor", false);
                    balanceSheet._Opciones.Add("nCuentasNivelescom", 0);
                    balanceSheet._Opciones.Add("nBorradorOficialco", 0);
                    balanceSheet._Opciones.Add("lIncluirdetalleanal", false);
                    balanceSheet._Opciones.Add("ctxtFiltroAgrupacion", string.Empty);
                    // This option set is the same as the one GetIncomeStatement builds, except
                    // that this one also sends lCierreprovisionalg. A change to a shared option
                    // usually belongs in both places.
                    balanceSheet._Opciones.Add("lImprimirenvertical", false);
                    
                    // Get balance code
                    string balanceCode = ObtenerCodigoBalance();
                    // ctxtFiltroBalance gets its value from ObtenerCodigoBalance, which returns a
                    // constant, so every balance sheet request uses the same value.
                    balanceSheet._Opciones.Add("ctxtFiltroBalance", balanceCode);

                    // Get the data
                    DataTable dtBalance = balanceSheet._DataTable();

                    // Check if data is available
                    if (dtBalance == null || dtBalance.Rows.Count == 0)
                    {
                        // A null or row-less table is reported as a failure instead of being
                        // mapped into a report of zeros.
                        result.Success = false;
                        result.ErrorMessage = "No balance sheet data available for the specified date.";
                        return result;
                    }

                    // Map S50 DataTable to MCP DTO
                    result.ReportMetadata = new MCPBalanceSheetMetadataDTO
                    {
                        ReportType = "balance_sheet",
                        Date = balanceDate.ToString("yyyy-MM-dd"),
                        CurrencyCode = ObtenerCodigoMoneda(),
                        AccountingStandard = "local_gaap_es",
                        AccountingView = "statutory"
                    };

                    // ReportMetadata is assigned before mapping. If MapBalanceSheetData throws,
                    // for example when a matched row holds DBNull in "actual", the catch marks the
                    // result failed, but ReportMetadata stays filled. The metadata Date is
                    // reformatted as yyyy-MM-dd, which drops any time part.
                    result.Report = MapBalanceSheetData(dtBalance);
                    result.Success = true;
                }

                // Reached only after the using block has disposed the report object.
                return result;
            }
            catch (Exception ex)
            {
                // The message is built from the exception text, and no field set before the
                // failure is cleared.
                result.Success = false;
                result.ErrorMessage = $"Error retrieving balance sheet: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Maps the S50 balance sheet DataTable to the MCP balance sheet report structure.
        /// </summary>
        private MCPBalanceSheetReportDTO MapBalanceSheetData(DataTable dtBalance)
        {
            // Helper to get value by code
            decimal GetValueByCode(string code) =>
                dtBalance.AsEnumerable()
                    .FirstOrDefault(r => r.Field<string>("clau")?.Trim() == code)?.Field<decimal>("actual") ?? 0m;

            // GetValueByCode scans the table from the top for the first row whose trimmed "clau"
            // equals the code exactly, case-sensitively, and returns that row's "actual". Only a
            // missing code gives 0m, while a DBNull "actual" on a matched row throws. Totals are
            // read from their own codes and not summed from the parts, so the parts need not add
            // up to them. Composite fields add signed values, so BH = 100, CJ = 50 and the other
            // codes absent give OtherCurrentAssets 150. TotalLiabilities is DH + E, the two codes
            // also read as the non-current and current totals. RightOfUseAssets and
            // NonControllingInterests are fixed at 0m.
            return new MCPBalanceSheetReportDTO
            {
                Assets = new MCPBalanceSheetAssetsDTO
                {
                    Current = new MCPBalanceSheetCurrentAssetsDTO
                    {
                        CashAndCashEquivalents = GetValueByCode("CB"),
                        TradeReceivables = GetValueByCode("BF"),
                        Inventories = GetValueByCode("BE"),
                        OtherCurrentAssets = GetValueByCode("BH") + GetValueByCode("BI") + 
                                             GetValueByCode("CJ") + GetValueByCode("CA") + 
                                             GetValueByCode("BA"),
                        TotalCurrentAssets = GetValueByCode("BJ")
                    },
                    NonCurrent = new MCPBalanceSheetNonCurrentAssetsDTO
                    {
                        PropertyPlantEquipment = GetValueByCode("AE"),
                        IntangibleAssets = GetValueByCode("AD"),
                        InvestmentProperty = GetValueByCode("AF"),
                        EquityMethodInvestments = GetValueByCode("AG"),
                        OtherNonCurrentFinancialAssets = GetValueByCode("AH"),
                        DeferredTaxAssets = GetValueByCode("AI"),
                        RightOfUseAssets = 0m,
                        TotalNonCurrentAssets = GetValueByCode("AC")
                    },
                    TotalAssets = GetValueByCode("B")
                },
                Liabilities = new MCPBalanceSheetLiabilitiesDTO
                {
                    Current = new MCPBalanceSheetCurrentLiabilitiesDTO
                    {
                        TradePayables = GetValueByCode("BB"),
                        CurrentBorrowings = GetValueByCode("I"),
                        CurrentLeaseLiabilities = GetValueByCode("EH"),
                        CurrentProvisions = GetValueByCode("G"),
                        AccruedExpenses = GetValueByCode("EE"),
                        OtherCurrentLiabilities = GetValueByCode("AJ") + GetValueByCode("AA") + 
                                                  GetValueByCode("BC") + GetValueByCode("FF") + GetValueByCode("F"),
                        TotalCurrentLiabilities = GetValueByCode("E")
                    },
                    NonCurrent = new MCPBalanceSheetNonCurrentLiabilitiesDTO
                    {
                        LongTermBorrowings = GetValueByCode("EA") + GetValueByCode("EB") + GetValueByCode("FC"),
                        LeaseLiabilities = GetValueByCode("EF"),
                        Provisions = GetValueByCode("DI"),
                        DeferredTaxLiabilities = GetValueByCode("ED"),
                        TotalNonCurrentLiabilities = GetValueByCode("DH")
                    },
                    TotalLiabilities = GetValueByCode("DH") + GetValueByCode("E")
                },
                Equity = new MCPBalanceSheetEquityDTO
                {
                    ShareCapital = GetValueByCode("CF"),
                    SharePremium = GetValueByCode("CH"),
                    RetainedEarnings = GetValueByCode("DA"),
                    ProfitForYear = GetValueByCode("DC"),
                    OtherReserves = GetValueByCode("FH") + GetValueByCode("FG") + GetValueByCode("DB") + 
                                    GetValueByCode("DE") + GetValueByCode("DF") + GetValueByCode("DG"),
                    NonControllingInterests = 0m,
                    TotalEquity = GetValueByCode("CC")
                }
            };
        }

        /// <summary>
        /// Gets the balance sheet code used for the report.
        /// </summary>
        private string ObtenerCodigoBalance()
        {
            // Returns a constant and reads no state, so every call yields the same value.
            return "N2";
        }

        /// <summary>
        /// Gets the currency code from S50 (wc_divisa).
        /// </summary>
        private string ObtenerCodigoMoneda()
        {
            // Only an exception falls back to the fixed code. Convert.ToString(null) returns an
            // empty string, so a variable that resolves to null yields "" and not the fallback.
            try
            {
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_divisa"));
            }
            catch
            {
                // The fallback keeps metadata building from failing the whole report when the
                // global variable cannot be read.
                return "EUR";
            }
        }

        /// <summary>
        /// Retrieves the income statement (P&L) report from the ERP.
        /// </summary>
        /// <param name="input">Input containing the period selection (explicit range or predefined period).</param>
        /// <returns>Result containing the income statement data or error information.</returns>
        public MCPIncomeStatementResultDTO GetIncomeStatement(MCPIncomeStatementInputDTO input)
        {
            // The result is created before the try so the catch block can return it with the error
            // filled in.
            var result = new MCPIncomeStatementResultDTO();

            try
            {
                // A blank mode is rejected before the lowercase checks below, which would throw on
                // null.
                if (string.IsNullOrWhiteSpace(input.PeriodMode))
                {
                    result.Success = false;
                    result.ErrorMessage = "Period mode is required.";
                    return result;
                }

                // Modes are compared in lowercase, so "Explicit_Range" is accepted. The same four
                // names must also appear as cases in the switch below.
                if (!new[] { "explicit_range", "predefined_period", "fiscal_period", "year_to_date" }.Contains(input.PeriodMode.ToLower()))
                {
                    result.Success = false;
                    result.ErrorMessage = "Period mode must be 'explicit_range', 'predefined_period', 'fiscal_period', or 'year_to_date'.";
                    return result;
                }

                // Both variables start unassigned. Each case either sets both of them or returns,
                // which lets them be used after the switch.
                DateTime fechaDesde;
                DateTime fechaHasta;

                switch (input.PeriodMode.ToLower())
                {
                    case "explicit_range":
                        // Both bounds are required. They are parsed one at a time so the error
                        // message can say which one is wrong, and they are passed on in the order
                        // given.
                        if (string.IsNullOrWhiteSpace(input.PeriodStartDate) || string.IsNullOrWhiteSpace(input.PeriodEndDate))
                        {
                            result.Success = false;
                            result.ErrorMessage = "Start date and end date are required for explicit_range mode.";
                            return result;
                        }

                        // TryParse uses the current culture, and any time part in the input is
                        // kept in the bound.
                        if (!DateTime.TryParse(input.PeriodStartDate, out fechaDesde))
                        {
                            result.Success = false;
                            result.ErrorMessage = "Invalid start date format. Expected ISO 8601 format (yyyy-MM-dd).";
                            return result;
                        }

                        if (!DateTime.TryParse(input.PeriodEndDate, out fechaHasta))
                        {
                            result.Success = false;
                            result.ErrorMessage = "Invalid end date format. Expected ISO 8601 format (yyyy-MM-dd).";
                            return result;
                        }
                        break;

                    // This uses the same range as the "year_to_date" predefined period: the first
                    // day of today's year through today.
                    case "year_to_date":
                        fechaDesde = new DateTime(DateTime.Today.Year, 1, 1);
                        fechaHasta = DateTime.Today;
                        break;

                    case "predefined_period":
                        // This returns null both for a blank name and for an unrecognised one, and
                        // the message echoes the raw value in either case.
                        var predefinedRange = ResolvePredefinedPeriod(input.PeriodPredefined);
                        if (!predefinedRange.HasValue)
                        {
                            result.Success = false;
                            result.ErrorMessage = $"Unknown predefined period: {input.PeriodPredefined}";
                            return result;
                        }
                        fechaDesde = predefinedRange.Value.start;
                        fechaHasta = predefinedRange.Value.end;
                        break;

                    case "fiscal_period":
                        // This returns null when no year is given or when the period string is not
                        // a month number or a "Q" quarter.
                        var fiscalRange = ResolveFiscalPeriod(input.PeriodFiscalYear, input.PeriodFiscalPeriod);
                        if (!fiscalRange.HasValue)
                        {
                            result.Success = false;
                            result.ErrorMessage = "Invalid fiscal year or fiscal period.";
                            return result;
                        }
                        fechaDesde = fiscalRange.Value.start;
                        fechaHasta = fiscalRange.Value.end;
                        break;

                    default:
                        result.Success = false;
                        result.ErrorMessage = "Invalid period mode.";
                        return result;
                }

                // The using block disposes the report object on every exit path, including the
                // empty-table return.
                using (var pyg = new BalancePyGAnuales())
                {
                    // Set filters
                    pyg._Filtros.Add("FechaDesde", fechaDesde);
                    pyg._Filtros.Add("FechaHasta", fechaHasta);

                    // Set options
                    pyg._Opciones.Add("lMostrarejercicioan", false);
                    // lApertura is true and lCierre false, as in the balance sheet. Unlike that
                    // call, no lCierreprovisionalg option is sent here.
                    pyg._Opciones.Add("lApertura", true);
                    pyg._Opciones.Add("lCierre", false);
                    pyg._Opciones.Add("lNoincluirepigrafes", false);
                    pyg._Opciones.Add("lMostrarcomparativo", false);
                    pyg._Opciones.Add("lMostrarcolumnaRati", false);
                    pyg._Opciones.Add("lDesglosarpor", false);
                    pyg._Opciones.Add("nCuentasNivelescom", 0);
                    pyg._Opciones.Add("nBorradorOficialco", 0);
                    pyg._Opciones.Add("lIncluirdetalleanal", false);
                    pyg._Opciones.Add("ctxtFiltroAgrupacion", string.Empty);
                    pyg._Opciones.Add("lImprimirenvertical", false);
                    
                    // Get balance code
                    string balanceCode = ObtenerCodigoBalancePyG();
                    // The value comes from a separate helper from the balance sheet's, even though
                    // both currently return the same constant.
                    pyg._Opciones.Add("ctxtFiltroBalance", balanceCode);

                    // Get the data
                    DataTable dtPyG = pyg._DataTable();

                    // Check if data is available
                    if (dtPyG == null || dtPyG.Rows.Count == 0)
                    {
                        // A null or empty table counts as a failure, so a period with no data
                        // never yields a report of zeros.
                        result.Success = false;
                        result.ErrorMessage = "No income statement data available for the specified period.";
                        return result;
                    }

                    // Map S50 DataTable to MCP DTO
                    result.ReportMetadata = new MCPIncomeStatementMetadataDTO
                    {
                        ReportType = "income_statement",
                        PeriodStart = fechaDesde.ToString("yyyy-MM-dd"),
                        PeriodEnd = fechaHasta.ToString("yyyy-MM-dd"),
                        CurrencyCode = ObtenerCodigoMoneda(),
                        AccountingStandard = "local_gaap_es",
                        AccountingView = "statutory"
                    };

                    // PeriodStart and PeriodEnd echo the resolved range as yyyy-MM-dd, which drops
                    // any time part from an explicit_range input. Metadata is set before mapping,
                    // so it survives a mapping exception caught below.
                    result.Report = MapIncomeStatementData(dtPyG);
                    result.Success = true;
                }

                return result;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = $"Error retrieving income statement: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Maps the S50 income statement DataTable to the MCP income statement report structure.
        /// </summary>
        private MCPIncomeStatementReportDTO MapIncomeStatementData(DataTable dtPyG)
        {
            // Helper to get value by code
            decimal GetValueByCode(string code) =>
                dtPyG.AsEnumerable()
                    .FirstOrDefault(r => r.Field<string>("clau")?.Trim() == code)?.Field<decimal>("actual") ?? 0m;

            // GetValueByCode works as in the balance sheet mapper, but it searches this income
            // statement table. Letters such as "BF" or "BE" that also appear there select rows of
            // a different table. The report is then built section by section, and the later
            // sections reuse values read earlier.
            var report = new MCPIncomeStatementReportDTO();
            
            // Revenue (Ingresos)
            decimal importeNetoCifraNegocios = GetValueByCode("A");
            // Each read is a full scan that returns the first matching row, or 0m when the code is
            // absent.
            decimal variacionExistencias = GetValueByCode("B");
            decimal trabajosActivo = GetValueByCode("C");
            decimal otrosIngresosOp = GetValueByCode("E");

            // RevenueFromCustomers is A alone, and OtherOperatingIncome folds in E, B and C. With
            // A = 1000, B = -50, C = 20 and E = 30, OtherOperatingIncome is 0 and TotalRevenue is
            // 1000. The breakdown items keep the signed values.
            report.Revenue = new MCPIncomeStatementRevenueDTO
            {
                RevenueFromCustomers = importeNetoCifraNegocios,
                OtherOperatingIncome = otrosIngresosOp + variacionExistencias + trabajosActivo,
                TotalRevenue = importeNetoCifraNegocios + variacionExistencias + trabajosActivo + otrosIngresosOp,
                Breakdown = new List<MCPIncomeStatementBreakdownItemDTO>
                {
                    new MCPIncomeStatementBreakdownItemDTO { Name = "Importe neto de la cifra de negocios", Amount = importeNetoCifraNegocios },
                    new MCPIncomeStatementBreakdownItemDTO { Name = "Variación de existencias", Amount = variacionExistencias },
                    new MCPIncomeStatementBreakdownItemDTO { Name = "Trabajos realizados para su activo", Amount = trabajosActivo },
                    new MCPIncomeStatementBreakdownItemDTO { Name = "Otros ingresos de explotación", Amount = otrosIngresosOp }
                }
            };

            // Cost of Sales (Aprovisionamientos)
            decimal aprovisionamientos = GetValueByCode("D");

            // The cost fields hold the absolute value of D, while the breakdown keeps its sign.
            // GrossProfit, set next, adds the signed D to TotalRevenue, so D = -400 gives
            // RawMaterials 400 and GrossProfit 1000 + (-400) = 600. That works only with D signed
            // the way the table gives it.
            report.CostOfSales = new MCPIncomeStatementCostOfSalesDTO
            {
                RawMaterials = Math.Abs(aprovisionamientos),
                DirectLabor = 0m,
                OtherProductionCosts = 0m,
                TotalCostOfSales = Math.Abs(aprovisionamientos),
                Breakdown = new List<MCPIncomeStatementBreakdownItemDTO>
                {
                    new MCPIncomeStatementBreakdownItemDTO { Name = "Aprovisionamientos", Amount = aprovisionamientos }
                }
            };

            // Gross Profit
            report.GrossProfit = report.Revenue.TotalRevenue + aprovisionamientos;

            // Operating Expenses
            decimal gastosPersonal = GetValueByCode("F");
            // These are read signed. Only F, G and H are turned into absolute values below, and
            // the other five are summed with their signs.
            decimal otrosGastosOp = GetValueByCode("G");
            decimal depreciacion = GetValueByCode("H");
            decimal imputacionSubvenciones = GetValueByCode("I");
            decimal excesosProvision = GetValueByCode("AJ");
            decimal deterioroResultado = GetValueByCode("AA");
            decimal diferenciaNegativaC = GetValueByCode("BD");
            decimal otrosResultados = GetValueByCode("BE");

            // GeneralAndAdminExpenses is |F| + |G|, and TotalOperatingExpenses adds |H| to that.
            // With F = -300, G = -100 and H = -50, these are 400 and 450. The signed
            // OtherOperatingExpenses sum is left out of the total. SellingExpenses,
            // ResearchAndDevelopmentExpenses and ExceptionalItems are fixed at zero.
            report.OperatingExpenses = new MCPIncomeStatementOperatingExpensesDTO
            {
                SellingExpenses = new MCPIncomeStatementExpenseWithBreakdownDTO
                {
                    Amount = 0m,
                    Breakdown = new List<MCPIncomeStatementBreakdownItemDTO>()
                },
                GeneralAndAdminExpenses = new MCPIncomeStatementExpenseWithBreakdownDTO
                {
                    Amount = Math.Abs(gastosPersonal) + Math.Abs(otrosGastosOp),
                    Breakdown = new List<MCPIncomeStatementBreakdownItemDTO>
                    {
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Gastos de personal", Amount = gastosPersonal },
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Otros gastos de explotación", Amount = otrosGastosOp }
                    }
                },
                ResearchAndDevelopmentExpenses = 0m,
                DepreciationAndAmortization = Math.Abs(depreciacion),
                OtherOperatingExpenses = new MCPIncomeStatementExpenseWithBreakdownDTO
                {
                    Amount = imputacionSubvenciones + excesosProvision + deterioroResultado + diferenciaNegativaC + otrosResultados,
                    Breakdown = new List<MCPIncomeStatementBreakdownItemDTO>
                    {
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Imputación de subvenciones", Amount = imputacionSubvenciones },
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Excesos de provisiones", Amount = excesosProvision },
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Deterioro y resultado por enajenaciones", Amount = deterioroResultado },
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Diferencia negativa de combinaciones", Amount = diferenciaNegativaC },
                        new MCPIncomeStatementBreakdownItemDTO { Name = "Otros resultados", Amount = otrosResultados }
                    }
                },
                ExceptionalItems = 0m,
                TotalOperatingExpenses = Math.Abs(gastosPersonal) + Math.Abs(otrosGastosOp) + Math.Abs(depreciacion)
            };

            // Operating Profit (Resultado de Explotación - A.1)
            decimal resultadoExplotacion = GetValueByCode("BF");
            // OperatingProfit is read from the table, not worked out from the sections above, so
            // it need not equal GrossProfit minus TotalOperatingExpenses. EBITDA, set next, adds
            // |H| to it, so BF = 200 with H = -50 gives 250.
            report.OperatingProfit = resultadoExplotacion;

            // EBITDA approximation
            report.EBITDA = resultadoExplotacion + Math.Abs(depreciacion);

            // Finance Results (Resultado Financiero - A.2)
            decimal ingresosFinancieros = GetValueByCode("AD");
            // These feed the finance section separately. The section total is read from AI and is
            // not recomputed from these three values.
            decimal gastosFinancieros = GetValueByCode("AE");
            decimal diferenciasCambio = GetValueByCode("AG");
            decimal financieroTotal = GetValueByCode("AI");

            // FinanceCosts holds the absolute value of AE, while FinanceIncome and NetForexGains
            // keep their signs.
            report.FinanceResults = new MCPIncomeStatementFinanceResultsDTO
            {
                FinanceIncome = ingresosFinancieros,
                FinanceCosts = Math.Abs(gastosFinancieros),
                NetForexGains = diferenciasCambio,
                TotalFinanceResults = financieroTotal
            };

            // Profit Before Tax (Resultado antes de Impuestos - A.3)
            decimal resultadoAntesImpuestos = GetValueByCode("BJ");
            // Read directly, so it need not equal OperatingProfit plus TotalFinanceResults as
            // computed in this report.
            report.ProfitBeforeTax = resultadoAntesImpuestos;

            // Income Tax (Impuestos sobre beneficios - A.4)
            decimal impuestos = GetValueByCode("BA");
            // The tax is passed through with the sign the table gives it.
            report.IncomeTax = impuestos;

            // Profit for the Period (Resultado del ejercicio)
            decimal resultadoFinalEjercicio = GetValueByCode("BB");
            // ProfitForPeriod is also used for TotalComprehensiveIncome, since every OCI field is
            // zero.
            report.ProfitForPeriod = resultadoFinalEjercicio;

            // Other Comprehensive Income (not provided by this report)
            report.OtherComprehensiveIncome = new MCPIncomeStatementOtherComprehensiveIncomeDTO
            {
                ItemsRecycled = 0m,
                ItemsNotRecycled = 0m,
                TotalOCI = 0m
            };

            // Total Comprehensive Income
            report.TotalComprehensiveIncome = resultadoFinalEjercicio;

            // All sections have been set by this point. Fields with no matching code hold 0m, not
            // null.
            return report;
        }

        /// <summary>
        /// Gets the balance PyG code used for the report.
        /// </summary>
        private string ObtenerCodigoBalancePyG()
        {
            // Returns a constant, so every income statement request uses the same
            // ctxtFiltroBalance value.
            return "N2";
        }

        /// <summary>
        /// Resolves a predefined period name (e.g., "current_month") to a date range.
        /// </summary>
        private (DateTime start, DateTime end)? ResolvePredefinedPeriod(string predefined)
        {
            // A blank name yields null, and the caller reports it as an unknown period.
            if (string.IsNullOrWhiteSpace(predefined)) return null;
            
            // Today is read once so every branch works from the same day. Ranges that end "today"
            // have a zero time part.
            DateTime today = DateTime.Today;
            switch (predefined.ToLower())
            {
                case "current_month":
                    // The range runs from day 1 of the current month through today.
                    return (new DateTime(today.Year, today.Month, 1), today);
                case "previous_month":
                    // AddMonths(-1) carries across year ends, so a request in month 1 resolves to
                    // month 12 of the previous year. DaysInMonth gives that month's real last day,
                    // including 29 for a leap-year February.
                    var prevMonth = today.AddMonths(-1);
                    return (new DateTime(prevMonth.Year, prevMonth.Month, 1),
                            new DateTime(prevMonth.Year, prevMonth.Month, DateTime.DaysInMonth(prevMonth.Year, prevMonth.Month)));
                case "current_quarter":
                    // Integer division maps each month to its quarter's first month. Month 5 gives
                    // ((5-1)/3)*3+1 = 4, month 12 gives 10, and month 1 gives 1.
                    int currentQuarterStart = ((today.Month - 1) / 3) * 3 + 1;
                    return (new DateTime(today.Year, currentQuarterStart, 1), today);
                case "previous_quarter":
                    // The end is one day before the current quarter's first day. In month 5 that
                    // is the last day of month 3, and in months 1 to 3 it is the last day of month
                    // 12 of the previous year.
                    var prevQuarterEnd = new DateTime(today.Year, ((today.Month - 1) / 3) * 3 + 1, 1).AddDays(-1);
                    // Going back two months from the end and then resetting to day 1 gives the
                    // quarter's first day. Month 3 gives month 1, and month 12 gives month 10. The
                    // reset also undoes any day clamping by AddMonths.
                    var prevQuarterStart = prevQuarterEnd.AddMonths(-2);
                    prevQuarterStart = new DateTime(prevQuarterStart.Year, prevQuarterStart.Month, 1);
                    return (prevQuarterStart, prevQuarterEnd);
                case "year_to_date":
                    // This matches the year_to_date period mode in GetIncomeStatement.
                    return (new DateTime(today.Year, 1, 1), today);
                case "previous_year":
                    // The whole previous calendar year, with both ends at midnight.
                    return (new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year - 1, 12, 31));
                default:
                    // Names are compared in lowercase, and any other name yields null.
                    return null;
            }
        }

        /// <summary>
        /// Resolves a fiscal year and period to a date range.
        /// </summary>
        private (DateTime start, DateTime end)? ResolveFiscalPeriod(int? fiscalYear, string fiscalPeriod)
        {
            // A year outside 1 to 9999 passes this check, but the DateTime constructor then
            // throws. GetIncomeStatement's catch turns that into a generic error result.
            if (!fiscalYear.HasValue) return null;
            if (string.IsNullOrWhiteSpace(fiscalPeriod))
            {
                // With no period given, the whole calendar year is used.
                return (new DateTime(fiscalYear.Value, 1, 1), new DateTime(fiscalYear.Value, 12, 31));
            }
            
            // A plain number is taken as a month first, so "03" is month 3 and "4" is month 4, not
            // quarter 4. "0" and "13" fail here and then fail the quarter check, giving null.
            if (int.TryParse(fiscalPeriod, out int monthNumber) && monthNumber >= 1 && monthNumber <= 12)
            {
                return (new DateTime(fiscalYear.Value, monthNumber, 1),
                        new DateTime(fiscalYear.Value, monthNumber, DateTime.DaysInMonth(fiscalYear.Value, monthNumber)));
            }
            
            // ToUpper accepts "q2" as well as "Q2". A lone "Q" leaves an empty substring, and
            // TryParse rejects it.
            if (fiscalPeriod.ToUpper().StartsWith("Q") && int.TryParse(fiscalPeriod.Substring(1), out int quarterNumber) && 
                quarterNumber >= 1 && quarterNumber <= 4)
            {
                // Quarter 3 gives startMonth (3-1)*3+1 = 7 and endMonth 9, ending on day
                // DaysInMonth(year, 9) = 30.
                int startMonth = (quarterNumber - 1) * 3 + 1;
                int endMonth = startMonth + 2;
                return (new DateTime(fiscalYear.Value, startMonth, 1), 
                        new DateTime(fiscalYear.Value, endMonth, DateTime.DaysInMonth(fiscalYear.Value, endMonth)));
            }
            
            // Any other text, such as "H1", yields null, which the caller reports as an invalid
            // fiscal year or period.
            return null;
        }

        /// <summary>
        /// Retrieves the trial balance report from the ERP.
        /// </summary>
        /// <param name="input">Input containing the date.</param>
        /// <returns>Result containing the trial balance data or error information.</returns>
        public MCPTrialBalanceResultDTO GetTrialBalance(MCPTrialBalanceInputDTO input)
        {
            // The result is created before the try so the catch block can fill it in.
            var result = new MCPTrialBalanceResultDTO();

            try
            {
                // Parse the date
                if (!DateTime.TryParse(input.Date, out DateTime balanceDate))
                {
                    // As in GetBalanceSheet, TryParse uses the current culture, and any time part
                    // is kept and used as FechaHasta.
                    result.Success = false;
                    result.ErrorMessage = "Invalid date format. Expected ISO 8601 format (yyyy-MM-dd).";
                    return result;
                }

                // Start from the beginning of the year
                DateTime fechaDesde = new DateTime(balanceDate.Year, 1, 1);

                // The range runs from the first day of the date's calendar year through the date
                // itself. The using block disposes the report object on every exit.
                using (var balSumasYSaldos = new BalanceDeSumasYSaldos())
                {
                    // Set filters
                    balSumasYSaldos._Filtros.Add("FechaDesde", fechaDesde);
                    balSumasYSaldos._Filtros.Add("FechaHasta", balanceDate);

                    // Account level from the configured number of account digits
                    int xmlConfiguracionCuentaPlan = Convert.ToInt32(
                        EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                    // The single-element list is sent with ewchklistListaselecc set to true. If
                    // the configured length cannot be converted to an int, Convert.ToInt32 throws,
                    // and the catch reports the error.
                    List<int> opciones = new List<int> { xmlConfiguracionCuentaPlan };

                    // Set options
                    balSumasYSaldos._Opciones.Add("ewchklistListaselecc", true);
                    balSumasYSaldos._Opciones.Add("ewchklistListaseleccindices", opciones);
                    balSumasYSaldos._Opciones.Add("lNopresentarsaldosa", false);
                    balSumasYSaldos._Opciones.Add("lIncluirasientodeap", true);
                    balSumasYSaldos._Opciones.Add("lIncluirasientodeci", false);
                    balSumasYSaldos._Opciones.Add("lIncluiracumulado", false);
                    balSumasYSaldos._Opciones.Add("lIncluirdetalleanal", false);
                    balSumasYSaldos._Opciones.Add("lAgrupadoporejercic", false);
                    balSumasYSaldos._Opciones.Add("nCuentacontablePla", 0);
                    balSumasYSaldos._Opciones.Add("ctxtFiltroAgrupacion", string.Empty);
                    balSumasYSaldos._Opciones.Add("nMovimientosMovimi", 1);
                    balSumasYSaldos._Opciones.Add("lImprimirenvertical", false);

                    // Get the data
                    DataTable dtTrialBalance = balSumasYSaldos._DataTable();

                    // Check if data is available
                    if (dtTrialBalance == null || dtTrialBalance.Rows.Count == 0)
                    {
                        // A null or row-less table is reported as a failure, not as an empty
                        // account list.
                        result.Success = false;
                        result.ErrorMessage = "No trial balance data available for the specified date.";
                        return result;
                    }

                    // Map S50 DataTable to MCP DTO
                    result.ReportMetadata = new MCPTrialBalanceMetadataDTO
                    {
                        ReportType = "trial_balance",
                        Date = balanceDate.ToString("yyyy-MM-dd"),
                        CurrencyCode = ObtenerCodigoMoneda(),
                        AccountingStandard = "local_gaap_es",
                        AccountingView = "statutory"
                    };

                    // Metadata is assigned before mapping. A column read that throws inside
                    // MapTrialBalanceData leaves the metadata set on the failed result.
                    result.Report = MapTrialBalanceData(dtTrialBalance);
                    result.Success = true;
                }

                return result;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = $"Error retrieving trial balance: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Maps the S50 trial balance DataTable to the MCP trial balance report structure.
        /// </summary>
        private MCPTrialBalanceReportDTO MapTrialBalanceData(DataTable dtTrialBalance)
        {
            // The list starts empty, and accounts are added in table row order.
            var report = new MCPTrialBalanceReportDTO
            {
                LedgerAccounts = new List<MCPTrialBalanceLedgerAccountDTO>()
            };

            foreach (DataRow row in dtTrialBalance.Rows)
            {
                // This reads "definicion" without checking that the column exists, so a missing
                // column throws, while a null value becomes an empty string.
                string definicion = row.Field<string>("definicion")?.Trim() ?? string.Empty;
                
                // Skip the final totals row
                if (definicion.Contains("TOTAL FINAL"))
                    continue;

                // Rows are kept only when "cuenta" is non-empty after trimming. A row whose
                // definicion contains "TOTAL FINAL" is dropped above, with a case-sensitive match.
                string cuenta = row.Field<string>("cuenta")?.Trim() ?? string.Empty;
                
                if (!string.IsNullOrEmpty(cuenta))
                {
                    // Extract debit and credit columns
                    decimal debit = 0m;
                    decimal credit = 0m;

                    // The balance columns are checked for existence and DBNull, so a missing
                    // column or a null value gives 0 instead of an exception. Convert.ToDecimal
                    // then accepts any numeric type the column holds.
                    if (dtTrialBalance.Columns.Contains("saldodeudor") && row["saldodeudor"] != DBNull.Value)
                    {
                        debit = Convert.ToDecimal(row["saldodeudor"]);
                    }
                    if (dtTrialBalance.Columns.Contains("saldoacreedor") && row["saldoacreedor"] != DBNull.Value)
                    {
                        credit = Convert.ToDecimal(row["saldoacreedor"]);
                    }

                    // Code and Name hold the trimmed text, and both balances are passed through
                    // with their signs.
                    var account = new MCPTrialBalanceLedgerAccountDTO
                    {
                        Code = cuenta,
                        Name = definicion,
                        DebitBalance = debit,
                        CreditBalance = credit
                    };

                    // There is no de-duplication, so an account code that appears on several rows
                    // is added once per row.
                    report.LedgerAccounts.Add(account);
                }
            }

            return report;
        }

        /// <summary>
        /// Protected method to release managed and unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Dates come in as YYYY-MM-DD strings and are parsed here. Input in another format has to be
    /// handled by the implementer.
    /// </summary>
    public interface IMCPAccountingBU
    {
        /// <summary>
        /// Obtiene el balance de situación a una fecha determinada.
        /// </summary>
        /// <param name="date">Fecha del balance en formato YYYY-MM-DD</param>
        /// <returns>Balance de situación con las cuentas y saldos</returns>
        MCPBalanceSheetResult GetBalanceSheet(string date);

        /// <summary>
        /// Obtiene la cuenta de resultados para un periodo dado.
        /// </summary>
        /// <param name="periodMode">Modo de periodo: "custom", "predefined" o "fiscal_year"</param>
        /// <param name="periodStartDate">Fecha de inicio para modo custom (YYYY-MM-DD)</param>
        /// <param name="periodEndDate">Fecha de fin para modo custom (YYYY-MM-DD)</param>
        /// <param name="periodPredefined">Periodo predefinido: "current_month", "last_month", "current_year", "last_year"</param>
        /// <param name="periodFiscalYear">Ejercicio para modo fiscal_year (YYYY)</param>
        /// <param name="periodFiscalPeriod">Periodo del ejercicio (o "Ejercicio completo")</param>
        /// <returns>Cuenta de resultados con gastos e ingresos del periodo</returns>
        MCPIncomeStatementResult GetIncomeStatement(
            string periodMode,
            string periodStartDate = null,
            string periodEndDate = null,
            string periodPredefined = null,
            int? periodFiscalYear = null,
            string periodFiscalPeriod = null);

        /// <summary>
        /// Obtiene la balanza de sumas y saldos a una fecha determinada.
        /// </summary>
        /// <param name="date">Fecha de la balanza en formato YYYY-MM-DD</param>
        /// <returns>Balanza de sumas y saldos con todas las cuentas</returns>
        MCPTrialBalanceResult GetTrialBalance(string date);
    }
}

using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Unlike IMCPAccountingBU, this layer takes typed DTOs. Date strings and period modes must be
    /// resolved before these methods are called.
    /// </summary>
    public interface IMCPAccountingDA
    {
        /// <summary>
        /// Obtiene el balance de situación a una fecha determinada.
        /// </summary>
        /// <param name="input">Parámetros de entrada con la fecha</param>
        /// <returns>Resultado con las cuentas y saldos del balance</returns>
        MCPBalanceSheetResultDTO GetBalanceSheet(MCPBalanceSheetInputDTO input);

        /// <summary>
        /// Obtiene la cuenta de resultados para un periodo dado.
        /// </summary>
        /// <param name="input">Parámetros de entrada con rango de fechas</param>
        /// <returns>Resultado con las cuentas de gastos/ingresos del periodo</returns>
        MCPIncomeStatementResultDTO GetIncomeStatement(MCPIncomeStatementInputDTO input);

        /// <summary>
        /// Obtiene la balanza de sumas y saldos a una fecha determinada.
        /// </summary>
        /// <param name="input">Parámetros de entrada con la fecha</param>
        /// <returns>Resultado con todas las cuentas y saldos</returns>
        MCPTrialBalanceResultDTO GetTrialBalance(MCPTrialBalanceInputDTO input);
    }
}

// Written from its callers: SageExpensesSincroMethodManager logs to SN_SINCLOG (SageExpensesLogDA._Log)
// under these TIPOSINC values, the ones the communications listing (RegistroComunicacionesSC)
// decodes for Sage Expenses.
namespace CallaBex.S50.SageExpenses.Negocio
{
    public static class Utilidades
    {
        /// <summary>Proceso de sincronización registrado (TIPOSINC).</summary>
        public enum LogProcesoSincro
        {
            /// <summary>Envío de cuentas a Sage Expenses.</summary>
            EnvioCuentasContables = 8,
            /// <summary>Desconexión de Sage Expenses.</summary>
            Desconectar_Empresa = 28
        }
    }
}

// Written from its callers: the Sage Expenses connector's log codes (namespace
// SN_SageExpenses_Connector.BizRules, an assembly of the program's own that no part holds; only
// SageExpensesImportacionGastos uses it). The numbers are the ones the other pieces of that class
// write as literals to SageExpensesLogDA._Log (6 for the import; 1 information, 3 error) and the
// SN_SINCLOG result the communications listing reads as "Procesada correctamente" (2).
namespace SN_SageExpenses_Connector.BizRules
{
    public static class ELog
    {
        /// <summary>Origen de la entrada de log.</summary>
        public enum TIPOLOG
        {
            importacion = 6
        }

        /// <summary>Nivel de la entrada de log.</summary>
        public enum NIVELLOG
        {
            infor = 1,
            error = 3
        }

        /// <summary>Estado de la sincronización (RESULTADO de SN_SINCLOG).</summary>
        public enum TIPOESTADOSINCRO
        {
            sincroitodocorrecto = 2
        }
    }
}

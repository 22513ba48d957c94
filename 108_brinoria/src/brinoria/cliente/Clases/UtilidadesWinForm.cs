// Written from its callers (clsLimiteCredito): conversion of the values read from data rows.
using System;

namespace brinoria.cliente.Clases
{
    internal static class UtilidadesWinForm
    {
        /// <summary>
        /// The value as a decimal; DBNull, null and blank text count as 0.
        /// </summary>
        public static decimal AsDecimal(object toValor)
        {
            if (toValor == null || toValor == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(toValor)))
                return 0m;

            return Convert.ToDecimal(toValor);
        }
    }
}

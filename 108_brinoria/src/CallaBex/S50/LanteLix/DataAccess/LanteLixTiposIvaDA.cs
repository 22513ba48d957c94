/*
 * Checks whether a VAT account in a given fiscal year's database is reserved for LanteLix
 * expenses. It looks the account up in CUENTAS by code and looks for "EXPENSES" in its
 * description. _Comprobar_Cta_Expenses returns false with a message naming the account when such a
 * row exists. Otherwise it returns true with an empty message.
 */
#region Llibreries

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
#endregion

namespace CallaBex.S50.LanteLix.DataAccess
{
    [ExcludeFromCodeCoverage()]
    public class LanteLixTiposIvaDA : BaseDA, ILanteLixTiposIvaDA
    {
        #region Metodos
        /// <summary>
        /// Verifica que una cuenta de IVA no sea de uso exclusivo para Expenses
        /// </summary>
        //<param name="tcIvaSop">Cuenta de IVA soportado</param>
        //<param name="tcMensaje">Mensaje a retornar</param>
        //<param name="tcEjercicio">Ejercicio en el que se busca la cuenta</param>
        public bool _Comprobar_Cta_Expenses(string tcIvaSop, out string tcMensaje, string tcEjercicio)
        {
            bool lcResult = true;
            tcMensaje = string.Empty;
            DataTable dt = new DataTable();
            string queryComprobarCuentaCodigo;
            // SQLDatabase with tcEjercicio selects the CUENTAS table of that year. The pattern '%'
            // + @descripcion + '%' matches the text anywhere in DESCRIP, and DESCRIP is cast to
            // NVARCHAR(MAX) before the LIKE is applied.
            queryComprobarCuentaCodigo = "SELECT CUENTAS.CODIGO AS number, CUENTAS.NOMBRE AS text " + Environment.NewLine +
                                            "FROM " + SQLDatabase(tcEjercicio, "CUENTAS") + " CUENTAS " + Environment.NewLine +
                                            "WHERE CUENTAS.CODIGO = @cuenta AND CAST(CUENTAS.DESCRIP AS NVARCHAR(MAX)) LIKE '%' + @descripcion + '%' ";

            List<IQueryParams> tcParams = new List<IQueryParams>()
            {
                new QueryParams("cuenta", tcIvaSop, SqlDbType.NVarChar),
                new QueryParams("descripcion", "EXPENSES", SqlDbType.NVarChar)
            };
            // The boolean result is not read. The outcome rests only on dt holding rows, so any
            // query that returns nothing leaves lcResult true.
            SQLExecParams(queryComprobarCuentaCodigo, ref dt, tcParams);
            if (dt != null && dt.Rows.Count > 0)
            {
                tcMensaje = "Imposible asignar la cuenta " + tcIvaSop + ", esta cuenta es de uso exclusivo para LanteLix.";
                lcResult = false;
            }
            return lcResult;
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Set on the first Dispose call. No resources are released, so repeated calls only find
        /// the flag already set.
        /// </summary>
        private bool disposedValue = false;        

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);                        
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

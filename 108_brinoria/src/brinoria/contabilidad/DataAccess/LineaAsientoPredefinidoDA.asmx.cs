/*
 * Reports whether a VAT code is not subject to tax by joining its VAT type to the tax type and
 * reading that type's NOSUJETO flag.
 */
#region Imports
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
#endregion

namespace brinoria.contabilidad.DataAccess
{
    public class LineaAsientoPredefinidoDA : BaseDA, ILineaAsientoPredefinidoDA
    {
        #region Public Methods
        public bool EsIvaNoSujeto(string codigoIva)
        {
            string query = "SELECT COALESCE(tiposimp.NOSUJETO, CAST(0 as BIT)) as NOSUJETO " + Environment.NewLine +
                           "FROM " + SQLDatabase("GESTION", "TIPO_IVA") + " " + Environment.NewLine +
                           "INNER JOIN " + SQLDatabase("COMUNES", "TIPOSIMP") + " ON TIPO_IVA.TIPO_IMP = TIPOSIMP.CODIGO " + Environment.NewLine +
                           "WHERE TIPO_IVA.CODIGO = " + SQLString(codigoIva) + " ";
            DataTable data = new DataTable();
            // Short-circuits to false if the query fails or no row matches; the COALESCE above
            // turns a null flag into 0, so the conversion never sees a null.
            return SQLExec(query, ref data) && data.Rows.Count > 0 && Convert.ToBoolean(data.Rows[0]["NOSUJETO"]);
        }
        #endregion
    }
}

/*
 * Sets the non-subject-operation cause for one invoice of the current company in three tables:
 * IVAREPER, the tipo=2 rows of IVA_EXEN, and C_FACTUVEN. All three updates share one parameter
 * list. After each of the first two updates, CONTABILIDAD._RevisarActualizRegIvaEjerAnterior is
 * called with the same change written as literal SQL text.
 */
using brinoria.ewbase.DataAccess;
using gardenix.factucert.DataAccess.Interfaz;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.@global;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        #region ModifDocuCertifVerifactu

        /// <summary>
        /// Returns true only when all three SQLExecParams calls return true and nothing throws.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateCausaOperacionNoSujeta(string tcFactura, string tcCausaOperacionNoSujeta)
        {
            bool vlSalida = true;
            string vlSql = string.Empty;
            try
            {
                // Company code, invoice and cause are bound as fixed-length char parameters. The
                // list is reused unchanged by all three statements.
                List<IQueryParams> vlParams = new List<IQueryParams>
                {
                    new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char),
                    new QueryParams("@factura", tcFactura, SqlDbType.Char),
                    new QueryParams("@causaoperacionnosujeta", tcCausaOperacionNoSujeta, SqlDbType.Char)
                };

                //Actualizar la causa de operación no sujeta en IVAREPER
                vlSql = "UPDATE " + SQLDatabase("GESTION", "IVAREPER") + " SET SIICANOSU=@causaoperacionnosujeta WHERE empresa=@empresa AND numfra=@factura";
                // vlSalida accumulates the result of each update, so a failure in any of them
                // is reported to the caller.
                vlSalida = SQLExecParams(vlSql, vlParams);
                // Receives the same SET and WHERE clauses as literal text quoted through
                // SQLString, not as parameters. Its result does not affect vlSalida.
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", "SIICANOSU = " + this.SQLString(tcCausaOperacionNoSujeta), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "numfra = " + this.SQLString(tcFactura));

                //Actualizar la causa de operación no sujeta en IVA_EXEN
                vlSql = "UPDATE " + SQLDatabase("GESTION", "IVA_EXEN") + " SET SIICANOSU=@causaoperacionnosujeta WHERE empresa=@empresa AND factura=@factura AND tipo=2";
                // The call sits on the right of &=, so it runs even after an earlier update
                // returned false.
                vlSalida &= SQLExecParams(vlSql, vlParams);
                // The filter repeats tipo=2 so it matches the IVA_EXEN update above.
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", "SIICANOSU = " + this.SQLString(tcCausaOperacionNoSujeta), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "factura = " + this.SQLString(tcFactura) + " and tipo=2");

                //Actualizar la causa de operación no sujeta en c_factuven
                vlSql = "UPDATE " + SQLDatabase("GESTION", "C_FACTUVEN") + " SET SIICANOSU=@causaoperacionnosujeta WHERE empresa=@empresa AND numero=@factura";
                // C_FACTUVEN matches the invoice on numero, and no revision call follows this
                // update.
                vlSalida &= SQLExecParams(vlSql, vlParams);

                vlParams.Clear();
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining steps, returns false and is logged through
                // Registrar_Error.
                vlSalida = false;
                Registrar_Error(ex);
            }

            return vlSalida;
        }

        #endregion
    }
}

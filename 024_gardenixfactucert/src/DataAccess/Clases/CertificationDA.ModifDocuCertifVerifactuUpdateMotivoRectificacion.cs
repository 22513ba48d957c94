/*
 * Writes one rectification reason into the SIIORIMOT column of an invoice's rows for the current
 * company. It updates the GESTION tables IVAREPER, IVA_EXEN (only tipo=2 rows) and C_FACTUVEN, in
 * that order. One parameter list serves all three updates. After each of the first two updates,
 * the same change is passed as literal SQL text to
 * CONTABILIDAD._RevisarActualizRegIvaEjerAnterior. Any exception is logged and yields false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase.DataAccess;
using System.Data;
using brinoria.@global;
using brinoria.interficies;
using gardenix.factucert.DataAccess.Interfaz;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.contabilidad;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        #region <Documento Certificación>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateMotivoRectificacion(string tcFactura, string tcMotivoRectificacion)
        {
            bool lbRet = true;
            string lcCmd = String.Empty;
            try
            {
                // The three parameters are bound by name, so each statement matches the invoice
                // through its own key column (numfra, factura, numero) against the same @factura
                // value.
                List<IQueryParams> lcListParams = new List<IQueryParams>();

                lcListParams.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                lcListParams.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));
                lcListParams.Add(new QueryParams("@motivorectificacion", tcMotivoRectificacion, SqlDbType.Char));

                lcCmd = "UPDATE " + base.SQLDatabase("GESTION", "IVAREPER") + " SET SIIORIMOT=@motivorectificacion WHERE empresa=@empresa AND numfra=@factura";
                lbRet = base.SQLExecParams(lcCmd, lcListParams);

                // The SET and WHERE clauses go here as quoted strings built through SQLString
                // rather than as parameters, and they mirror the update above.
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", @"SIIORIMOT = " + base.SQLString(tcMotivoRectificacion), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "numfra = " + base.SQLString(tcFactura));

                lcCmd = "UPDATE " + base.SQLDatabase("GESTION", "IVA_EXEN") + " SET SIIORIMOT=@motivorectificacion WHERE empresa=@empresa AND factura=@factura AND tipo=2";
                lbRet = base.SQLExecParams(lcCmd, lcListParams);

                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", @"SIIORIMOT = " + base.SQLString(tcMotivoRectificacion), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "factura = " + base.SQLString(tcFactura) + " and tipo=2");

                lcCmd = "UPDATE " + base.SQLDatabase("GESTION", "C_FACTUVEN") + " SET SIIORIMOT=@motivorectificacion WHERE empresa=@empresa AND numero=@factura";
                // Each update reassigns lbRet, so the value returned is the result of this last
                // statement.
                lbRet = base.SQLExecParams(lcCmd, lcListParams);

                lcListParams.Clear();
            }
            catch (Exception e)
            {
                // Errors go to Registrar_Error instead of propagating, so callers only see false.
                lbRet = false;
                base.Registrar_Error(e);
            }

            return lbRet;
        }
        #endregion
    }
}

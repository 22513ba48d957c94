/*
 * Writes an invoice's VAT-exemption cause, as a number and as a text value, into three tables for
 * the current company: IVAREPER by numfra, IVA_EXEN by factura with tipo=2, and C_FACTUVEN by
 * numero. After each of the first two updates, the same change goes to
 * CONTABILIDAD._RevisarActualizRegIvaEjerAnterior as literal SET and WHERE text; the C_FACTUVEN
 * update gets no such call. The method returns true only when every update reports success and no
 * exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.contabilidad;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
using brinoria.interficies;

namespace gardenix.factucert.DataAccess.Clases {
    public partial class CertificationDA : BaseDA, ICertificationDA {

        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateCausaOperacionExenta(string tcFactura, int tnCausaOperacionExenta, string tcCausaOperacionExenta) {
            bool llOk = true;
            string lcSql = string.Empty;
            string lcSqlBaseDatos = string.Empty;

            try {
                // One parameter list serves all three statements, so each statement must use only
                // these four names.
                List<IQueryParams> lcParam = new List<IQueryParams>();
                lcParam.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                lcParam.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));
                // The integer is sent in its trimmed string form, while the parameter is typed
                // Int.
                lcParam.Add(new QueryParams("@intcausaoperacionexenta", tnCausaOperacionExenta.ToString().Trim(), SqlDbType.Int));
                lcParam.Add(new QueryParams("@xmlcausaoperacionexenta", tcCausaOperacionExenta, SqlDbType.Char));

                lcSqlBaseDatos = SQLDatabase("GESTION", "IVAREPER");

                lcSql = "UPDATE " + lcSqlBaseDatos + " SET " +
                    "SIICASUEX=@intcausaoperacionexenta, " +
                    "SIIEXENTA=@xmlcausaoperacionexenta " +
                    "WHERE empresa=@empresa " +
                    "AND numfra=@factura";

                llOk = SQLExecParams(lcSql, lcParam);

                // This call takes plain SQL fragments rather than parameters, so the text value is
                // quoted through SQLString and the number is written in directly.
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", "SIICASUEX = " + tnCausaOperacionExenta.ToString().Trim() + ", SIIEXENTA = " + SQLString(tcCausaOperacionExenta), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "numfra = " + SQLString(tcFactura));

                lcSqlBaseDatos = SQLDatabase("GESTION", "IVA_EXEN");

                lcSql = "UPDATE " + lcSqlBaseDatos + " SET " +
                    "SIICASUEX=@intcausaoperacionexenta, " +
                    "SIIEXENTA=@xmlcausaoperacionexenta " +
                    "WHERE empresa=@empresa " +
                    "AND factura=@factura " + "AND tipo=2";

                // Each update is combined into llOk, so the returned value is false if any
                // update fails.
                llOk = SQLExecParams(lcSql, lcParam) && llOk;

                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", "SIICASUEX = " + tnCausaOperacionExenta.ToString().Trim() + ", SIIEXENTA = " + SQLString(tcCausaOperacionExenta), "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "factura = " + SQLString(tcFactura) + " and tipo=2");

                lcSqlBaseDatos = SQLDatabase("GESTION", "C_FACTUVEN");
                lcSql = "UPDATE " + lcSqlBaseDatos + " SET " +
                        "SIICASUEX=@intcausaoperacionexenta, " +
                        "SIIEXENTA=@xmlcausaoperacionexenta " +
                        "WHERE empresa=@empresa " +
                        "AND numero=@factura";

                // SQLExecParams stands left of && so this update still runs after an earlier one
                // has failed.
                llOk = SQLExecParams(lcSql, lcParam) && llOk;

                lcParam.Clear();
            } catch (Exception ex) {
                // An exception skips any updates not yet run; those already run are not undone
                // here, and the error is logged.
                llOk = false;
                Registrar_Error(ex);
            }

            return llOk;

        }

    }
}

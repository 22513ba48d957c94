/*
 * Checks whether an invoice or ticket date may be certified, and looks up the register type stored
 * for an invoice. The date checks first reject a bad document number or a date outside the fiscal
 * period read from global variables. They then load documents that are later-dated or carry the
 * same number, and hand them to ValidarFechaDocumento or ValidarFechaDocumentos for the detailed
 * decision. A missing result table, or one with no rows, counts as valid. Every loaded DataTable
 * is disposed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using System.CodeDom;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;
using gardenix.factucert.Negocio.Enums;
using CallaBex.Verifactu;
using System.Security.Cryptography.X509Certificates;



namespace gardenix.factucert.Negocio.Clases {
    public static partial class FunctionsFactuCert {
        #region Verifactu

        #region Fecha Hoy
        /// <summary>
        /// Returns false with a message for an invalid number or an out-of-period date. Otherwise
        /// it returns true unless the delegated check runs and fails. tdFechaValida and
        /// toTipoMensaje change only through that delegated call.
        /// </summary>
        public static bool _ValidarFechaFactura(string tcBorrador, string tcFactura, DateTime tdFechaFactura, string tcAlbaranes, ref DateTime tdFechaValida, ref string tcMensaje, ref TipoMensaje toTipoMensaje) {
            // The number needs at least three trimmed characters because its first two characters
            // become the LIKE prefix below; for example, "A1" is rejected.
            if (String.IsNullOrEmpty(tcFactura) || tcFactura.Trim().Length <= 2) {
                tcMensaje = "No se ha podido validar la fecha de certificación de la factura. Número de factura no válido";
                return false;
            }

            // Only the date parts are compared and both period bounds are inclusive, so an invoice
            // dated exactly on wd_periodofin passes.
            if (tdFechaFactura.Date < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Date || tdFechaFactura.Date > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).Date) {
                tcMensaje = "La fecha de una factura certificada debe estar dentro del ejercicio fiscal.";
                return false;
            }

            // lbAllOk starts true so that finding no competing documents means the date is
            // accepted.
            bool lbAllOk = true, llMultiejercicios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            DataTable ltbFacturasRecientes = new DataTable();
            string lcEjerCons = string.Empty;
            string lcEmp = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();

            // _EjerciciosConsulta returns the exercises passed to SQLExecEjer and may fill
            // lcEjerCons by ref. When lcEjerCons stays blank, the joins below match only the
            // current exercise.
            string[] laEjercicios = _EjerciciosConsulta(ref lcEjerCons);
            // The message is cleared here so that, past this point, the caller sees text only if
            // the delegated check writes some.
            tcMensaje = string.Empty;
            // For example, "FV0123" gives "FV%", so the query compares against every invoice whose
            // number starts with the same two characters.
            string lcFactTrim = tcFactura.Substring(0, 2) + "%";

            // The equality test in the query uses this transformed number, not tcFactura as passed
            // in.
            string lcFacturaSinGuiones = brinoria.functions.FUNCTIONS._RestaCar(tcFactura);
            bool llMultiEjercicios = llMultiejercicios && laEjercicios.Count() > 1;

            // Both branches keep rows of the same company and number prefix that also exist in
            // FCFACTUVEN for the current or consulted exercise, and that are dated later than the
            // invoice or share its number. Only the ivareper branch also requires comunitari to be
            // false. Values are embedded as literals through DB.SQLString.
            DB.SQLExecEjer(@"SELECT i.empresa, i.numfra AS numero, i.fecha " + System.Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.ivareper i " + System.Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + @" fct ON i.empresa = fct.empresa AND i.numfra = fct.numero AND (" +
                (string.IsNullOrWhiteSpace(lcEjerCons) ? "" : "fct.ejercicio = " + DB.SQLString(lcEjerCons, 15) + " OR ") +
                " fct.ejercicio = " + DB.SQLString(lcEjer, 15) + @") " + System.Environment.NewLine +
                @" WHERE i.empresa = " + DB.SQLString(lcEmp) + System.Environment.NewLine +
                @" AND i.numfra like " + DB.SQLString(lcFactTrim) + System.Environment.NewLine +
                @" AND (i.fecha > " + DB.SQLString(tdFechaFactura) + @" OR i.numfra = " + DB.SQLString(lcFacturaSinGuiones) + @") " + System.Environment.NewLine +
                @" AND i.comunitari = " + DB.SQLFalse() + System.Environment.NewLine +
            @" UNION ALL SELECT ie.empresa, ie.factura AS numero, ie.fecha " + System.Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.iva_exen ie " + System.Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + @" fctie ON ie.empresa = fctie.empresa AND ie.factura = fctie.numero AND (" +
                (string.IsNullOrWhiteSpace(lcEjerCons) ? "" : "fctie.ejercicio = " + DB.SQLString(lcEjerCons, 15) + " OR ") +
                " fctie.ejercicio = " + DB.SQLString(lcEjer, 15) + @") " + System.Environment.NewLine +
                @" WHERE ie.empresa = " + DB.SQLString(lcEmp) + System.Environment.NewLine +
                @" AND ie.factura like " + DB.SQLString(lcFactTrim) + System.Environment.NewLine +
                @" AND (ie.fecha > " + DB.SQLString(tdFechaFactura) + @" OR ie.factura = " + DB.SQLString(lcFacturaSinGuiones) + @") ",
                 ref ltbFacturasRecientes, laEjercicios);

            // The detailed check runs only when a competing document exists; the trailing false is
            // passed to ValidarFechaDocumento as its last argument.
            if (ltbFacturasRecientes != null && ltbFacturasRecientes.Rows.Count > 0)
                lbAllOk = ValidarFechaDocumento(tcBorrador, tcFactura, tdFechaFactura, tcAlbaranes, ref tdFechaValida, ref tcMensaje, lcFacturaSinGuiones, ltbFacturasRecientes, ref toTipoMensaje, false);

            // The table is disposed whether or not the delegated check ran.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbFacturasRecientes);

            return lbAllOk;
        }

        /// <summary>
        /// Holds the checks shared before the detailed date validation. A ticket needs a non-empty
        /// number and the TPV module active, then ValidarFechaTicketEjercicio. An invoice gets the
        /// same number-length and fiscal-period checks as _ValidarFechaFactura.
        /// </summary>
        private static bool PreValidarFechaDocumento(bool tlTicket, string tcDocumento, DateTime tdFechaDocumento, ref string tcMensaje) {
            if (tlTicket) {
                if (String.IsNullOrEmpty(tcDocumento) || !EW_GLOBAL._ModuloActivo("TPV")) {
                    tcMensaje = "No se ha podido validar la fecha de certificación del ticket. Número de ticket no válido";
                    return false;
                }
                if (!ValidarFechaTicketEjercicio(tdFechaDocumento, ref tcMensaje))
                    return false;

            } else {
                if (String.IsNullOrEmpty(tcDocumento) || tcDocumento.Trim().Length <= 2) {
                    tcMensaje = "No se ha podido validar la fecha de certificación de la factura. Número de factura no válido";
                    return false;
                }

                if (tdFechaDocumento.Date < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Date || tdFechaDocumento.Date > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).Date) {
                    tcMensaje = "La fecha de una factura certificada debe estar dentro del ejercicio fiscal.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false when certification is not activated. Otherwise the configured territory is
        /// parsed by name; a failed parse leaves territorio at the enum's default value, so the
        /// result then depends on whether that value is Vizcaya.
        /// </summary>
        public static bool _CertificacionVizcaya() {
            if (!FACTUCERT._FactuCertConfig._Activar)
                return false;

            TerritoriosFactuCert territorio;
            Enum.TryParse(Convert.ToString(FACTUCERT._FactuCertConfig._Territorio), out territorio);

            return territorio == TerritoriosFactuCert.Vizcaya;
        }

        /// <summary>
        /// Pre-validation failures return false with its message and leave tdFechaValida and
        /// toTipoMensaje untouched.
        /// </summary>
        public static bool _ValidarFechaDocumentos(bool tlTicket, string tcBorrador, string tcDocumento, DateTime tdFechaDocumento, string tcAlbaranes, ref DateTime tdFechaValida, ref string tcMensaje, ref TipoMensaje toTipoMensaje) {
            if (!PreValidarFechaDocumento(tlTicket, tcDocumento, tdFechaDocumento, ref tcMensaje))
                return false;

            bool lbAllOk = true;
            DataTable ltbFacturasRecientes = new DataTable();
            // The message is reset only after pre-validation has passed, so failure messages from
            // it reach the caller.
            tcMensaje = string.Empty;
            // The fixed arguments 0, false and two empty strings are what this validation always
            // passes to _ConsultaDocsFechaHoraCertMax.
            ltbFacturasRecientes = _ConsultaDocsFechaHoraCertMax(0, false, "", "");

            if (ltbFacturasRecientes != null && ltbFacturasRecientes.Rows.Count > 0) {
                // Delegation happens only when documents were returned; otherwise lbAllOk stays
                // true.
                lbAllOk = ValidarFechaDocumentos(tlTicket, tcBorrador, tcDocumento, tdFechaDocumento, tcAlbaranes, ref tdFechaValida, ref tcMensaje, ltbFacturasRecientes, ref toTipoMensaje);
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbFacturasRecientes);

            return lbAllOk;
        }

        /// <summary>
        /// Returns the TIPOREG of the matching row for the current company and exercise, or an
        /// empty string when nothing matches or the value is NULL.
        /// </summary>
        public static string _ConsultaDocsTipoRegistro(string cNumFactura) {

            string lcTipoReg = string.Empty;
            DataTable ltbFacturasRecientes = new DataTable();
            string lcEmp = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            List<DB.QueryParams> lpParams = new List<DB.QueryParams>();
            lpParams.Add(new DB.QueryParams("@empresa", lcEmp, System.Data.SqlDbType.Char));
            string lcEmpresa = "empresa = @empresa";

            lpParams.Add(new DB.QueryParams("@factura", cNumFactura, System.Data.SqlDbType.Char));
            // A row matches on its own number or when siinumder or siiframod equals the trimmed
            // number, so one invoice can be found through either of those references.
            string lcFactura = "(numero = @factura OR siinumder = RTRIM(LTRIM(@factura)) OR siiframod = RTRIM(LTRIM(@factura)))";

            lpParams.Add(new DB.QueryParams("@ejercicio", lcEjer, System.Data.SqlDbType.Char));
            string lcEjercicio = "ejercicio = @ejercicio";

            // All values go through parameters here, unlike the literal-built query in
            // _ValidarFechaFactura.
            DB.SQLExecParams(@"SELECT TIPOREG FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + @" 
                              WHERE " + lcEmpresa + " AND " + lcFactura + " AND " + lcEjercicio, ref ltbFacturasRecientes, lpParams);

            if (ltbFacturasRecientes != null && ltbFacturasRecientes.Rows.Count > 0) {
                // Only the first row is read; if several rows match, which one comes first is left
                // to the database, since the query has no ORDER BY.
                if (ltbFacturasRecientes.Rows[0]["TIPOREG"] != DBNull.Value) {
                    lcTipoReg = Convert.ToString(ltbFacturasRecientes.Rows[0]["TIPOREG"]);
                }
            }


            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbFacturasRecientes);

            return lcTipoReg;
        }
        #endregion

        #endregion
    }
}

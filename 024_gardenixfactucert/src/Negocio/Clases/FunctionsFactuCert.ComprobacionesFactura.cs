/*
 * Answers yes/no questions about invoices and the certification add-on by reading terminal
 * records, invoice status tables and add-on configuration. Most methods build a query, mostly with
 * typed parameters, fill a DataTable through the DB helper, derive a boolean or ref outputs from
 * the rows, and then release the table with Functions._DisposeDatatable. Several checks also read
 * the static FACTUCERT state (_FactuCertConfig, _SistemasCertificacionInstalados, _NombreAddOn),
 * so that state must be loaded before they are called. Every query shown is a SELECT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml.Linq;
using System.Web.Script.Serialization;
using DB = brinoria.db.DB;
using Functions = brinoria.functions.FUNCTIONS;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        /// <summary>
        /// Comprueba si certificado verifactu no está delclarado en el terminal del que se emite la factura
        /// </summary>
        private static bool certificadoVerifactuNoDeclaradoTerminal(string tcTerminal)
        {
            // The terminal-company record is checked first, and the terminal's own record is
            // consulted only when that first record is incomplete.
            Dictionary<string, object> lrgRegistroTerminalEmpresa = DB.SQLREGValor("fc_termemp", "terminal", tcTerminal, "FACTUCERT");
            // Both crtf_nomve and crtf_facve must hold non-blank text for the certificate to count
            // as declared; if either is empty or whitespace, the result is true.
            bool lTmpFactuVerifactuTerminalNoDeclarado = System.String.IsNullOrWhiteSpace(lrgRegistroTerminalEmpresa["crtf_nomve"].ToString()) || (System.String.IsNullOrWhiteSpace(lrgRegistroTerminalEmpresa["crtf_facve"].ToString()));
            if (lTmpFactuVerifactuTerminalNoDeclarado)
            {
                // The fallback result replaces the first one entirely, so the answer then depends
                // only on the fc_term record.
                lrgRegistroTerminalEmpresa = DB.SQLREGValor("fc_term", "codigo", tcTerminal, "FACTUCERT");
                lTmpFactuVerifactuTerminalNoDeclarado = String.IsNullOrWhiteSpace(lrgRegistroTerminalEmpresa["crtf_nomve"].ToString()) || (String.IsNullOrWhiteSpace(lrgRegistroTerminalEmpresa["crtf_facve"].ToString()));
            }
            return lTmpFactuVerifactuTerminalNoDeclarado;
        }

        /// <summary>
        /// Comprueba si la informacion de la última factura emitida está marcada como modificada
        /// </summary>
        public static bool _EsUltimaFacturaModificada(string tcEmpresa, string tcEjercicio, string tcFactura, string tcIdFc)
        {
            List<DB.QueryParams> lcEsUltimaFacturaModificadaParametrosSQL = new List<DB.QueryParams> {                              new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                                                                                                        new DB.QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                                                                                                        new DB.QueryParams("@numero", tcFactura, SqlDbType.Char),
                                                                                                       };

            // Only rows with tiporeg = 1 count, sorted by numero and then linea, so the last row
            // in the table is the one with the highest line.
            var lcEsUltimaFacturaModificadaSQL = $@"SELECT id_fc 
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")}
                              WHERE empresa = @empresa AND ejercicio = @ejercicio AND numero = @numero AND tiporeg = 1
                              ORDER BY numero, linea";
            DataTable ldTmpFactuEstadoVeriFactuSalvarxml = new DataTable();
            DB.SQLExecParams(lcEsUltimaFacturaModificadaSQL, ref ldTmpFactuEstadoVeriFactuSalvarxml, lcEsUltimaFacturaModificadaParametrosSQL);
            // Only the last row's id_fc is compared. For example, with rows "A" then "B", the
            // result is true only when tcIdFc is "B". A null tcIdFc is compared as "", and so is a
            // DBNull id_fc, because Convert.ToString turns DBNull into "".
            bool lEsUltimaFacturaModificada = ldTmpFactuEstadoVeriFactuSalvarxml != null && ldTmpFactuEstadoVeriFactuSalvarxml.Rows.Count > 0 ?
                Convert.ToString(ldTmpFactuEstadoVeriFactuSalvarxml.Rows[ldTmpFactuEstadoVeriFactuSalvarxml.Rows.Count - 1]["id_fc"]) == (tcIdFc ?? "")
                : false;
            Functions._DisposeDatatable(ldTmpFactuEstadoVeriFactuSalvarxml);
            return lEsUltimaFacturaModificada;
        }

        /// <summary>
        /// Comprueba si la factura está marcada como modificada
        /// </summary>
        public static bool _EsFacturaModificada(string tcEmpresa, string tcEjercicio, string tcFactura)
        {
            List<DB.QueryParams> lcEsFacturaModificadaParametrosSQL = new List<DB.QueryParams> {                              new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                                                                                                new DB.QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char),
                                                                                                new DB.QueryParams("@numero", tcFactura, SqlDbType.Char),
                                                                                               };

            // This is an existence check: any row with modificado above zero means the invoice is
            // modified, and the column's value itself is never read.
            var lcEsFacturaModificadaSQL = $@"SELECT modificado
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")}
                              WHERE empresa = @empresa AND ejercicio = @ejercicio AND numero = @numero AND modificado > 0";
            DataTable ldTmpFactuEstadoVeriFactuSalvarxml = new DataTable();
            DB.SQLExecParams(lcEsFacturaModificadaSQL, ref ldTmpFactuEstadoVeriFactuSalvarxml, lcEsFacturaModificadaParametrosSQL);
            bool lEsFacturaModificada = ldTmpFactuEstadoVeriFactuSalvarxml != null && ldTmpFactuEstadoVeriFactuSalvarxml.Rows.Count > 0;
            Functions._DisposeDatatable(ldTmpFactuEstadoVeriFactuSalvarxml);
            return lEsFacturaModificada;
        }

        /// <summary>
        /// Comprueba si hay veriFactu activado
        /// </summary>
        public static bool _HayVeriFactu()
        {
            // The result is true only when VeriFactu is installed, alone or together with
            // TicketBai, the VeriFactu flag is set in the configuration, and the configured
            // territory is Comun. Every other combination falls through to false.
            SistemasCertificacionInstalados enumSistemCert = FACTUCERT._SistemasCertificacionInstalados;

            if (enumSistemCert == SistemasCertificacionInstalados.VeriFactu ||
                enumSistemCert == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    return FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Comun;
            }

            return false;
        }

        /// <summary>
        /// Obterner la información del tercero a partir de la factura
        /// </summary>
        public static void _ObtenerDatosDestinatarioFactura(string tcEmpresa, string tcBorrador,
                                                            ref bool tlDestinatarioFactura, ref string tcSIIFramod,
                                                            ref int tnOperacion, ref string tcSIINumder)
        {
            DataTable ldDatosDestinatario = new DataTable();

            // The outputs are reset first, so callers receive false, empty strings and zero when
            // no matching row exists.
            tlDestinatarioFactura = false;
            tcSIIFramod = "";
            tcSIINumder = "";
            tnOperacion = 0;

            // This query concatenates its values through DB.SQLString instead of using parameters,
            // and it reads c_factuven from the gestion database by draft number rather than by
            // invoice number.
            DB.SQLExec("select empresa, numero, siiframod, operacion, siinumder" +
            " from " + DB.SQLDatabase("gestion", "c_factuven") +
            " where empresa=" + DB.SQLString(tcEmpresa) +
            " and numero=" + DB.SQLString(tcBorrador), ref ldDatosDestinatario);

            // Only the first returned row is used.
            if (ldDatosDestinatario.Rows.Count > 0)
            {
                tlDestinatarioFactura = true;
                tcSIIFramod = Convert.ToString(ldDatosDestinatario.Rows[0]["siiframod"]);
                // The value is trimmed, cut to at most 20 characters, and trimmed again. For
                // example, a 25-character value keeps its first 20 characters, minus any trailing
                // spaces left by the cut.
                if (tcSIIFramod.Trim().Length > 20) tcSIIFramod = tcSIIFramod.Trim().Substring(0, 20).Trim();
                else tcSIIFramod = tcSIIFramod.Trim();

                tnOperacion = Convert.ToInt32(ldDatosDestinatario.Rows[0]["operacion"]);

                tcSIINumder = Convert.ToString(ldDatosDestinatario.Rows[0]["siinumder"]);
                tcSIINumder = tcSIINumder.Trim();
            }

            Functions._DisposeDatatable(ldDatosDestinatario);
        }

        /// <summary>
        /// Comprueba si la factura está anulada
        /// </summary>
        public static bool _EsFacturaAnulada(string tcEmpresa, string tcFactura, string tcEjercicio)
        {
            // The parameter order here is invoice then fiscal year, which differs from the other
            // methods in this class, so callers must pass the arguments in that order.
            var lcEsFacturaAnuladaParametrosSQL = new List<DB.QueryParams>();

            // Each parameter is added together with the WHERE fragment that uses it, keeping the
            // placeholders and the clauses in step.
            lcEsFacturaAnuladaParametrosSQL.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char)); var lcEsFacturaAnuladaSQLWhere01 = "f.empresa = @empresa";
            lcEsFacturaAnuladaParametrosSQL.Add(new DB.QueryParams("@factura", tcFactura, SqlDbType.Char)); var lcEsFacturaAnuladaSQLWhere02 = "f.numero = @factura";
            lcEsFacturaAnuladaParametrosSQL.Add(new DB.QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char)); var lcEsFacturaAnuladaSQLWhere03 = "f.ejercicio = @ejercicio";

            // An invoice counts as cancelled only when it has a matching ANFACTUVEN row and its
            // anulado flag is 1 or 2; either condition alone is not enough.
            string lcEsFacturaAnuladaSQL = $@"select f.empresa, f.ejercicio, f.numero from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} f INNER JOIN 
                              {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN")} a on f.empresa=a.empresa and f.numero=a.factura and f.ejercicio=a.ejercicio 
                              where {lcEsFacturaAnuladaSQLWhere01} AND {lcEsFacturaAnuladaSQLWhere02} AND {lcEsFacturaAnuladaSQLWhere03} and (f.anulado=1 or f.anulado=2)";

            DataTable ldTmpFactuEsFacturaAnulada = new DataTable();
            DB.SQLExecParams(lcEsFacturaAnuladaSQL, ref ldTmpFactuEsFacturaAnulada, lcEsFacturaAnuladaParametrosSQL);
            bool lEsFacturaAnulada = ldTmpFactuEsFacturaAnulada != null && ldTmpFactuEsFacturaAnulada.Rows.Count > 0;
            Functions._DisposeDatatable(ldTmpFactuEsFacturaAnulada);
            return lEsFacturaAnulada;
        }

        #region Funciones de comprobación de fechas

        /// <summary>
        /// Comprueba si la fecha de alta de la configuración del addon es menor a la fecha de la factura que se está comprobando si cumple con los requisitos.
        /// </summary>
        public static bool FechaFacturaPosterior(DateTime? toDate)
        {
            // The result starts as true, so an inactive add-on, or any exception while reading or
            // converting the registration date, yields true.
            bool lcError = true;

            try
            {
                if (FACTUCERT._FactuCertConfig._Activar)
                {
                    DateTime loFechaAlta = Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Alta);
                    // The lifted comparison gives false when toDate is null, and true when the
                    // registration date is on or before the invoice date.
                    lcError = loFechaAlta <= toDate;
                }
            }
            catch (Exception) { }

            return lcError;
        }
        #endregion Funciones de comprobación de fechas

        /// <summary>
        /// The document is dynamic, so _Numero, _Letra and _Pie are resolved at runtime, and a
        /// missing member throws a binder exception rather than returning false.
        /// </summary>
        public static bool _HayDatosAdicionalesTicket(dynamic toDocumento)
        {
            if (toDocumento != null && !String.IsNullOrWhiteSpace(toDocumento._Numero))
            {
                // A document whose Letras object built from _Letra reports _Fact_Rect returns true
                // without inspecting its VAT lines.
                if (new brinoria.docsven.Letras(toDocumento._Letra)._Fact_Rect) return true;
                if (toDocumento._Pie._Iva != null)
                {
                    foreach (DataRow lrgDetallePie in toDocumento._Pie._Iva.Rows)
                    {
                        // The first VAT row whose iva_tan is zero returns true. For example, rows
                        // with rates 21 and 0 stop at the second row.
                        if (Convert.ToDecimal(lrgDetallePie["iva_tan"]) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #region Funciones TBAI

        /// <summary>
        /// With the default Vacio, the result is true when any active CFG_ADDON row exists. With a
        /// specific territory, it is true only when an active row has that territorio. A failed
        /// query also returns false.
        /// </summary>
        public static bool _TBaiActivoEnAlgunaEmpresa(TerritoriosFactuCert toTerritorio = TerritoriosFactuCert.Vacio)
        {
            bool lTBaiActivo = false;
            DataTable ldConfigAddon = new DataTable();
            if (DB.SQLExec($@"SELECT activar, territorio FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} WHERE activar = 1", ref ldConfigAddon))
            {
                // Comprobamos si el TBai está activo en alguna empresa
                lTBaiActivo = ldConfigAddon != null && ldConfigAddon.Rows.Count > 0;
                // This early return releases the table itself, because it skips the shared dispose
                // call at the end of the method.
                if(!lTBaiActivo)
                {
                    Functions._DisposeDatatable(ldConfigAddon);
                    return false;
                }

                // Comprobamos si está en ese territorio
                if (toTerritorio != TerritoriosFactuCert.Vacio)
                {
                    // The Int16 territory value is compared against the enum cast to int. An empty
                    // match gives FirstOrDefault null, which makes the result false.
                    lTBaiActivo = ldConfigAddon.AsEnumerable().Where(e => Convert.ToInt16(e["territorio"]) == (int)toTerritorio).FirstOrDefault() != null;
                }
            }
            Functions._DisposeDatatable(ldConfigAddon);
            
            return lTBaiActivo;
        }
        #endregion Funciones TBAI
    }
}

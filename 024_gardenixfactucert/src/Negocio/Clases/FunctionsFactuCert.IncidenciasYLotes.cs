/*
 * Helpers for certifying invoices and tickets: they turn validation results into message boxes and
 * a combined text, describe the delivery notes behind an invoice, choose the certification type
 * for a series, clone a document through the GESTDOC addon, resolve and cache the terminal's
 * series, check that lot-tracked lines have their lots, and load DataTables of validation data.
 * Company, year, terminal and common-data context all come from the global variables wc_empresa,
 * wc_any, wc_terminal and wc_concomunes. The message helpers build their text through
 * ConcatIncidenciasErrores, which puts a blank line between entries, and they also pass the
 * finished text back through a ref string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using CallaBex.S50.Addons;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.nortatro;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        #region MessageBox

        /// <summary>
        /// Método para mostrar las incidencias o errores.
        /// </summary>
        /// <param name="tstValidaciones">Mensajes del proceso.</param>
        /// <param name="tcMensaje">Mensaje que se mostrará, es por referencia.</param>
        /// <param name="teTipoOrigenProcesoFacturacion">enum TipoOrigenProcesoFacturacion, por defecto Indeterminado</param>
        /// <param name="tlBefore">Si se invoca a la función antes de comenzar el proceso de certificación.</param>
        private static bool MessageboxIncidenciasErrores(List<IValidacionFacturaCertificada> tstValidaciones, ref string tcMensaje, TipoOrigenProcesoFacturacion teTipoOrigenProcesoFacturacion = TipoOrigenProcesoFacturacion.Indeterminado, bool tlBefore = false)
        {
            var lcMensaje = string.Empty;
            var llResultado = true;

            if (tstValidaciones.Count > 0)
            {
                // Messages typed Warning go into tstErrores and those typed Error go into
                // tstInicidencias. Only the Error list blocks certification.
                var tstErrores = tstValidaciones.Where(r => r._Result._Tipo == TipoMensaje.Warning).ToList();
                var tstInicidencias = tstValidaciones.Where(r => r._Result._Tipo == TipoMensaje.Error).ToList();

                var llTieneErrores = tstInicidencias.Count > 0;
                if (llTieneErrores)
                {
                    // Each Error description is appended in list order, with a blank line between
                    // entries.
                    tstInicidencias.Where(r => r._Result._Tipo == TipoMensaje.Error).ToList().ForEach(r => ConcatIncidenciasErrores(ref lcMensaje, r._Result._Descripcion));
                }

                // Warnings are offered as a question only when there are no errors and this is not
                // the before-call. Example: two warnings w1 and w2 produce the text "w1", a blank
                // line, "w2", then a newline and "¿Desea continuar?".
                if (!llTieneErrores && tstErrores.Count > 0 && !tlBefore)
                {
                    tstErrores.Where(r => r._Result._Tipo == TipoMensaje.Warning).ToList().ForEach(r => ConcatIncidenciasErrores(ref lcMensaje, r._Result._Descripcion));
                    
                    lcMensaje += Environment.NewLine + "¿Desea continuar?";

                    // Yes is the default button. Answering No makes the method return false, and
                    // answering Yes keeps it true.
                    if (FUNCTIONS._MessageBox (lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                    {
                        llResultado = false;
                    }
                }
                else if (llTieneErrores || !tlBefore)
                {
                    // This branch is reached when there are errors, or when every message has some
                    // other type outside the before-call. Warnings alone in the before-call skip
                    // this branch, so nothing is shown and the result stays true.
                    if (!string.IsNullOrWhiteSpace(lcMensaje))
                    {
                        // The prefix depends on the stage: before certification starts, or after
                        // it was attempted. It is added only when some text was gathered.
                        if (tlBefore)
                        {
                            lcMensaje = "No se puede certificar el documento." + Environment.NewLine + Environment.NewLine + lcMensaje;
                        }
                        else
                        {
                            lcMensaje = "Documento no certificado." + Environment.NewLine + Environment.NewLine + lcMensaje;
                        }
                    }
                    
                    // The box is shown and the result set to false whenever this branch runs,
                    // whether or not any text was gathered.
                    FUNCTIONS._MessageBox(lcMensaje);
                    llResultado = false;
                }

                // tcMensaje receives the final text, including the prefix or the question suffix
                // when either was added.
                ConcatIncidenciasErrores(ref tcMensaje, lcMensaje); // Se concatenan los mensajes de Error y Aviso.
            }

            // The result is true for an empty list, for warnings alone in the before-call, and
            // when the user answered Yes.
            return llResultado;
        }

        /// <summary>
        /// Método para mostrar las incidencias o errores al anular una factura certificada.
        /// </summary>
        /// <param name="tstValidaciones">Mensajes del proceso.</param>
        /// <param name="tcMensaje">Mensaje que se mostrará, es por referencia.</param>
        public static bool _MessageboxIncidenciasErroresAnulFacuraCert(List<IValidacionFacturaCertificada> tstValidaciones, ref string tcMensaje)
        {
            var lcMensaje = string.Empty;
            var llResultado = true;
            
            if (tstValidaciones.Count > 0)
            {
                // Only Error messages count here. Warnings alone leave the result true, show
                // nothing and leave tcMensaje untouched.
                var tstIncidenciasErrores = tstValidaciones.Where(r => r._Result._Tipo == TipoMensaje.Error).ToList();
                if (tstIncidenciasErrores.Count > 0)
                {
                    tstIncidenciasErrores.Where(r => r._Result._Tipo == TipoMensaje.Error).ToList().ForEach(r => ConcatIncidenciasErrores(ref lcMensaje, r._Result._Descripcion));
                    
                    if (!string.IsNullOrWhiteSpace(lcMensaje))
                    {
                        lcMensaje = "Error al anular el documento - Factura no anulada"  + Environment.NewLine + Environment.NewLine + lcMensaje;
                    }
                    
                    FUNCTIONS._MessageBox(lcMensaje);
                    llResultado = false;
                    
                    // tcMensaje is extended only when errors were found.
                    ConcatIncidenciasErrores(ref tcMensaje, lcMensaje); // Se concatenan los mensajes de Error y Aviso.
                }
            }

            return llResultado;
        }

        public static string _AlbaranesFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador)
        {
            // The cast throws InvalidCastException if the generator is not an
            // AsientosFacturasVentaGenerador.
            var tlAlbaranesFacturar = ((AsientosFacturasVentaGenerador)toAsientosFacturasGenerador)._ListaAlbaranesFacturarGenerador;
            var lcAlbaranes = string.Empty;
            var lcDocumento = string.Empty;
            var lnCount = 0;
            // lnComida holds the total number of notes. The singular or plural wording and the " y
            // " before the last item both depend on it, not on how many notes are shown.
            var lnComida = tlAlbaranesFacturar.Count;
            var llUltimo = false;

            foreach (var tcDocAlbar in tlAlbaranesFacturar)
            {
                lnCount++;
                llUltimo = lnCount == lnComida;

                lcDocumento = tcDocAlbar._Letra.Trim() + "/" + tcDocAlbar._Numero.Trim();
                // The first item gets no separator, the last of the whole list gets " y ", and the
                // others get ",". Example: A/1, B/2 and C/3 give "A/1,B/2 y C/3".
                lcAlbaranes += (string.IsNullOrWhiteSpace(lcAlbaranes) ? "" : (llUltimo ? " y " : ",")) + lcDocumento;

                // At most three notes are listed. Example: with four notes the third is not the
                // last, so the text becomes "A/1,B/2,C/3,...".
                if (lnCount == 3)
                {
                    if (lnComida <= 3) break;

                    lcAlbaranes += ",...";
                    break;
                }
            }

            // One note gives the singular wording. Any other count, including zero, gives the
            // plural. An empty list returns " de los albaranes  ".
            if (lnComida == 1)
            {
                lcAlbaranes = " del albarán " + lcAlbaranes + " ";
            }
            else
            {
                lcAlbaranes = " de los albaranes " + lcAlbaranes + " ";
            }

            // The text carries a space at each end, so it can be placed inside a larger sentence.
            return lcAlbaranes;
        }

        private static void ConcatIncidenciasErrores(ref string tcError, string tcIncidenciaError)
        {
            // A blank line separates entries only when tcError already has text. An empty
            // tcIncidenciaError still adds the two newlines to non-empty text.
            tcError += (string.IsNullOrWhiteSpace(tcError) ? "" : Environment.NewLine + Environment.NewLine ) + tcIncidenciaError;
        }

        #endregion

        public static TipoDocCrearFactura _TipoCertificacionSerie(string tcSerie)
        {
            // A series is NoCertificada unless FACTUCERT reports it as certified, in which case it
            // is Borrador.
            var tnTipoDocCrearFactura = TipoDocCrearFactura.NoCertificada;

            var llNocertificada = FACTUCERT.SerieNoCertificada(tcSerie);
            if (!llNocertificada)
            {
                tnTipoDocCrearFactura = TipoDocCrearFactura.Borrador;
            }

            return tnTipoDocCrearFactura;
        }

        public static bool _ClonarDocumentoGestionDocumental(string tcDocumentoOrigen, string tcNewDocumento, ref string tcError, string tcLetra = "", eTipoDocumento teTipoDocumento = eTipoDocumento.Factura, bool tlDeleteOldDocumento = false)
        {
            bool llResul = false;
            // tcError is cleared first, so it holds text only for the failure of this call.
            tcError = string.Empty;
            // GetAddons runs outside the try block, so an exception there reaches the caller.
            var tdAddons = AddonsController.Instance.AddonsManager.GetAddons();

            try
            {
                var toGestDoc = (Modulo)tdAddons["GESTDOC"];

                if (toGestDoc != null)
                {
                    // The call is resolved at runtime through dynamic. A missing member or a wrong
                    // signature throws, and the catch below turns that into false plus a message.
                    dynamic loGestDoc = toGestDoc;
                    llResul = loGestDoc._ClonarDocumento(tcDocumentoOrigen, tcNewDocumento, tcLetra, teTipoDocumento, tlDeleteOldDocumento);
                    
                    // When the addon reports failure, the error text is read from the addon's
                    // _Error_Message.
                    if (!llResul) tcError = loGestDoc._Error_Message;
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves the result false and puts its message in tcError.
                tcError = ex.Message;
            }

            return llResul;
        }

        public static string _SerieTerminal(bool tlConfiguracion = false)
        {
            var lcSerieTerminal = string.Empty;
            var lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            var lcComunes = Convert.ToString(EW_GLOBAL._GetVariable("wc_concomunes")).Trim();

            // The cache key combines the common-data code and the terminal. Example: "01" and "T1"
            // give "SERIE_TERMINAL_01_T1".
            var lcNomVarSerieTerminal = "SERIE_TERMINAL_" + lcComunes + "_" + Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            
            var tcSerieTerminal = EW_GLOBAL._GetVariable(lcNomVarSerieTerminal);
            // A missing global, or tlConfiguracion set to true, forces a read of n_serie from the
            // addon's fc_term row for this terminal. The checked value is then stored under the
            // key for later calls.
            if (tcSerieTerminal == null || tlConfiguracion)
            {
                lcSerieTerminal = Convert.ToString(DB.SQLValor("fc_term", "codigo", lcTerminal, "n_serie", FACTUCERT._NombreAddOn)).Trim();
                SerieTerminalCheck(ref lcSerieTerminal);
                EW_GLOBAL.ValorEnClave_VarGlob(lcNomVarSerieTerminal, lcSerieTerminal);
            }
            else
            {
                // The cached value is cast directly to string, so a non-string value stored under
                // this key would throw.
                lcSerieTerminal = (string)tcSerieTerminal;
                SerieTerminalCheck(ref lcSerieTerminal);
            }

            return lcSerieTerminal;
        }

        public static bool _FaltanLotesDocumentoFactura(string tcFactura)
        {
            // If the LOTES module is inactive, no query runs and no lots are considered missing.
            if (!EW_GLOBAL._ModuloActivo("LOTES")) return false;

            var llFaltanLotes = false;
            var dt = new DataTable();

            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Grouping by linia gives one row per line of each delivery note invoiced under
            // tcFactura, for lot-tracked articles only. Each row has the line's units and the sum
            // of its lot units for the current year, with absent lots counted as 0.
            var lcSql = "SELECT gd.numero,gd.letra,gd.articulo,MAX(gd.unidades) as unidades, SUM(" + DB.SQLNvl("ld.unidades", 0) + ") as unilotes " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd ON gd.empresa=gc.empresa AND gd.numero=gc.numero AND gd.letra=gc.letra " + Environment.NewLine +
                        "LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " ld ON ld.empresa=gd.empresa AND ld.numero=gd.numero AND ld.letra=gd.letra and ld.linia=gd.linia and ld.periodo=" + DB.SQLString(lcejercicio) + " " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la ON la.articulo=gd.articulo AND la.lote=" + DB.SQLTrue() + " " + Environment.NewLine +
                        "WHERE gc.empresa = " + DB.SQLString(lcEmpresa) + " AND gc.factura = " + DB.SQLString(tcFactura) + " " + Environment.NewLine +
                        "GROUP BY gd.numero,gd.letra,gd.articulo,gd.linia";
            DB.SQLExec(lcSql, ref dt);

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // A line is flagged when it has zero units or when its lot total differs from
                    // its units. Example: 5 units with lots 3 and 2 pass, 5 units with lots of 3
                    // fail, and 0 units always fail.
                    var tlRegistrosErrorLotes = dt.AsEnumerable().Where(row => Convert.ToDecimal(row["unidades"]) == 0 || Convert.ToDecimal(row["unidades"]) != Convert.ToDecimal(row["unilotes"])).ToList();
                    llFaltanLotes = tlRegistrosErrorLotes != null && tlRegistrosErrorLotes.Count > 0;
                }
            }
            // The table is disposed only after the result has been computed from it.
            FUNCTIONS._DisposeDatatable(dt);

            return llFaltanLotes;
        }

        public static bool _FaltanLotesDocumentoTicket(string tcTicket, string tcLetra)
        {
            if (!EW_GLOBAL._ModuloActivo("LOTES")) return false;

            var llFaltanLotes = false;
            var dt = new DataTable();

            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var lcejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // The query matches the invoice version, but it is filtered to one note by number and
            // letter instead of by invoice.
            var lcSql = "SELECT gd.numero,gd.letra,gd.articulo,MAX(gd.unidades) as unidades, SUM(" + DB.SQLNvl("ld.unidades", 0) + ") as unilotes " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd ON gd.empresa=gc.empresa AND gd.numero=gc.numero AND gd.letra=gc.letra " + Environment.NewLine +
                        "LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " ld ON ld.empresa=gd.empresa AND ld.numero=gd.numero AND ld.letra=gd.letra and ld.linia=gd.linia and ld.periodo=" + DB.SQLString(lcejercicio) + " " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la ON la.articulo=gd.articulo AND la.lote=" + DB.SQLTrue() + " " + Environment.NewLine +
                        "WHERE gd.empresa = " + DB.SQLString(lcEmpresa) + " AND gd.numero = " + DB.SQLString(tcTicket) + " AND gd.letra = " + DB.SQLString(tcLetra) + " " + Environment.NewLine +
                        "GROUP BY gd.numero,gd.letra,gd.articulo,gd.linia";
            DB.SQLExec(lcSql, ref dt);

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    var tlRegistrosErrorLotes = dt.AsEnumerable().Where(row => Convert.ToDecimal(row["unidades"]) == 0 || Convert.ToDecimal(row["unidades"]) != Convert.ToDecimal(row["unilotes"])).ToList();
                    llFaltanLotes = tlRegistrosErrorLotes != null && tlRegistrosErrorLotes.Count > 0;
                }
            }
            FUNCTIONS._DisposeDatatable(dt);

            return llFaltanLotes;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static DataTable _DataTableFacturaValidacionesCertificaciones(string tcFactura)
        {
            // The caller receives the filled table and is responsible for disposing it.
            var dt = new DataTable();
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

			// The query returns one row per delivery note of the invoice. fecha_oper falls back to
			// the note date. Counter-sale data (CONTADO tipo 1) takes precedence for address, cif
			// and pais, followed by the final customer and then the customer, and id_fiscal
			// defaults to "1". The letter joins use the first two characters of the invoice
			// number.
			DB.SQLExec("SELECT ca.empresa, ca.factura, " + Environment.NewLine + 
                        DB.SQLNvl("cf.fecha_oper", "ca.fecha") + " As fecha_oper, "  + Environment.NewLine +
                        " cf.operacion, "  + Environment.NewLine +
                        " cf.siidevfra, cf.siidevfec, cf.siidevfop,"  + Environment.NewLine +
                        " cf.siioritip, cf.siioribas, cf.siioriiva, cf.siiorirec,"  + Environment.NewLine +
                        " cf.siiframod, cf.siinumder, "  + Environment.NewLine +
                        " cf.siif1noid, cf.siiorican, cf.siiorifra, cf.siicanosu, cf.siicasuex, cf.siicaseca, " + Environment.NewLine +
                        "COALESCE(let.fact_rect, " + DB.SQLFalse() + ") AS fact_rect, " + Environment.NewLine +
                        " COALESCE(l.facturaex, " + DB.SQLFalse() + ") AS facturaex, COALESCE(l.numder, " + DB.SQLFalse() + ") AS numder, " + Environment.NewLine +
                        " ISNULL(con.CODPOST, env.codpos) as codpost,  ISNULL(con.direccion, env.direccion) as direccion, cf.siiorimot, " + Environment.NewLine +
                        " CASE WHEN con.NUMERO IS NOT NULL THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS cliente_ConFacturaEncontado, " + Environment.NewLine +
                        DB.SQLIif("con.numero is not null", "con.cif", DB.SQLIif("clifac.cif is not null", "clifac.cif", "cli.cif")) + " as cif, " + Environment.NewLine +
                        DB.SQLIif("con.numero is not null", "con.pais", DB.SQLIif("clifac.pais is not null", "clifac.pais", "cli.pais")) + " as pais, " + Environment.NewLine +
                        DB.SQLIif("con.numero is not null", "1", DB.SQLIif("mficlifac.id_fiscal is not null", "mficlifac.id_fiscal", DB.SQLIif("mficli.id_fiscal is not null", "mficli.id_fiscal", "1"))) + " as id_fiscal, cf.iva " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " ca " + Environment.NewLine +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + " cf ON cf.empresa = ca.empresa AND cf.numero = ca.factura" + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCLETRAS") + " l ON left(cast(cf.numero as varchar(2)), 2) = l.letra " + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase("COMUNES", "LETRAS") + " let ON left(cast(cf.numero as varchar(2)), 2) = let.codigo " + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ENV_CLI") + " env ON env.cliente = ca.cliente AND env.LINEA = ca.ENV_CLI " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CONTADO") + " con ON con.empresa = ca.empresa AND con.NUMERO = ca.NUMERO AND con.LETRA = ca.LETRA AND con.TIPO = 1 " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON ca.cliente = cli.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " clifac ON ca.clifinal = clifac.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MODIDFIS") + " mficli ON ca.cliente = mficli.cuenta " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MODIDFIS") + " mficlifac ON ca.clifinal = mficlifac.cuenta " +
                        " WHERE ca.empresa = " + DB.SQLString(lcEmpresa) + " AND ca.factura = " + DB.SQLString(tcFactura), ref dt);

            return dt;
        }

		public static DataTable _DataTableValidacionesTicketCertificaciones(string tcNumero, string tcLetra)
        {
            // Ticket data from FCTICKETS for the current year is aliased to the siidev and siiori
            // column names of the invoice query. operacion is fixed at 0, and siiframod and
            // siinumder are empty.
            var dt = new DataTable();

            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

			// The letter join here uses the note's own letter, not a prefix of an invoice number.
			DB.SQLExec("SELECT ca.empresa, ca.factura," + Environment.NewLine +
                        " 0 AS operacion, " + Environment.NewLine +
                        " fct.tborifra AS siidevfra, fct.tborifec AS siidevfec, fct.tborifop AS siidevfop," + Environment.NewLine +
                        " fct.tboritip AS siioritip, fct.tboribas AS siioribas, fct.tboriiva AS siioriiva, fct.tborirec AS siiorirec," + Environment.NewLine +
                        " '' AS siiframod, '' AS siinumder, " + Environment.NewLine +
                        " COALESCE(l.facturaex, " + DB.SQLFalse() + ") AS facturaex, COALESCE(l.numder, " + DB.SQLFalse() + ") AS numder " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " ca" + Environment.NewLine +
                        " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + " fct ON ca.empresa = fct.empresa AND ca.numero = fct.numero AND fct.ejercicio = " + DB.SQLString(lcEjercicio) + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCLETRAS") + " l ON ca.letra = l.letra " + Environment.NewLine +
                        " WHERE ca.empresa = " + DB.SQLString(lcEmpresa) + " AND ca.numero = " + DB.SQLString(tcNumero) + " AND ca.letra = " + DB.SQLString(tcLetra), ref dt);

            return dt;
        }
    }
}

using gardenix.factucert.Negocio.Enums;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.images;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Net.Mime;
using Newtonsoft.Json;

namespace gardenix.factucert.Negocio.Clases
{
	public static partial class FunctionsFactuCert
	{

        #region "Fechas Certificacion"

        [ExcludeFromCodeCoverage]
        public static DataTable _ConsultaDocsFechaHoraCertMax(int tnEntornoEnvio = 0, bool tlSoloAutoFacturas = false, string tcProveedor = "", string terminal = "")
        {
            string ejercicioUltimaFactura = string.Empty;

            string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string xanyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();

            // The list of fiscal years returned here drives SQLExecEjer, which substitutes each
            // year for the '@EJERCICIO' placeholder in the SQL text.
            var lisEjercicios = _EjerciciosConsulta(ref ejercicioUltimaFactura);

            //Se añaden comillas al patron de filtro
            string pcEmpresa = DB.SQLString(xempresa, 0);
            
            // A send mode of zero means no filter on tipoenvio; any other value restricts every
            // query to that mode.
            string pnEntornoEnvio = DB.SQLString(tnEntornoEnvio, 0);
            string pcTerminal = DB.SQLString(_SerieTerminal(false), 0);

            // An explicit terminal argument overrides the terminal of the current session.
            string xterminal = string.IsNullOrWhiteSpace(terminal) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")) : terminal;

            string tcBd_fcanfac = DB.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN");
            string tcBd_fcFactuVen = DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN");
            string tcBd_c_albven = DB.SQLDatabase("TPV", "C_ALBVEN");
            string tcBd_fcTickets = DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS");
            string tcBd_mcert = DB.SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT");
            string tcBd_autoFactu = DB.SQLDatabase(FACTUCERT._NombreAddOn, "AUTOFACTUR");

            DataTable dt = new DataTable() ;

            bool tlBasqueTicketBAI = FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai) && FACTUCERT._FactuCertConfig._Enc_Disp;
            bool tlCertVeriFactu = FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            bool tlTicketVasco = FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai) && _CertificacionVizcaya();

            // Self-invoices are handled on their own and returned immediately, without the
            // invoice, ticket, cancellation or modification results; when VeriFactu is on they are
            // also limited to the current terminal.
            if (tlSoloAutoFacturas)
            {
                DB.SQLExecEjer(/*AUTOFACTURAS - ADDON*/
                    " SELECT " + DB.SQLTrue() + " AS esfactura, 'AUTO_FAC' As tipo, autaddon.ejercicio AS ejer_fct,  autaddon.empresa AS empresa, autaddon.factura AS numero, " + Environment.NewLine +
                    " autaddon.hora as hora, autcore.fecha AS fecha, '  ' AS letra, left(cast(autaddon.huella as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                    " autcore.siiframod, autcore.siinumder, autcore.operacion AS operacion, " + Environment.NewLine +
                    " left(cast(autaddon.firma as varchar(2000)),2000) AS firma , autaddon.created AS created " + Environment.NewLine +
                    " FROM [multiples_ejercicios].dbo.autofactur autcore " + Environment.NewLine +
                    " INNER JOIN " + tcBd_autoFactu + " autaddon ON autcore.empresa = autaddon.empresa AND autcore.factura = autaddon.factura AND autaddon.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    " WHERE autcore.empresa = " + pcEmpresa + Environment.NewLine +
                    (tlCertVeriFactu ? " AND autaddon.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                    (tnEntornoEnvio != 0 ? " AND autaddon.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                    " AND autaddon.proveedor = " + DB.SQLString(tcProveedor) + Environment.NewLine +
                    " AND autaddon.tipo_cert = 2 and autaddon.hora is not null " + Environment.NewLine +
                    " AND autaddon.hora IN (" + Environment.NewLine +
                    " SELECT MAX(autaddon2.hora) as hora " + Environment.NewLine +
                    " FROM [multiples_ejercicios].dbo.autofactur autcore2 " + Environment.NewLine +
                    " INNER JOIN " + tcBd_autoFactu + " autaddon2 ON autcore2.empresa = autaddon2.empresa AND autcore2.factura = autaddon2.factura AND autaddon2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    " WHERE autcore2.empresa = " + pcEmpresa + Environment.NewLine +
                    (tlCertVeriFactu ? " AND autaddon2.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                    (tnEntornoEnvio != 0 ? " AND autaddon2.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                    " AND autaddon2.proveedor = " + DB.SQLString(tcProveedor) + Environment.NewLine +
                    " AND autaddon2.tipo_cert = 2 and autaddon2.hora is not null " + Environment.NewLine +
                    " GROUP BY autaddon2.empresa) "
                    , ref dt, lisEjercicios);
                return dt;
            }

            // Each query keeps only rows whose hora equals the maximum hora of the same filtered
            // set, grouped by company, so it normally returns the latest certified document of
            // that kind; rows sharing that exact hora are all returned.
            string sqqlTicket1 = /*FACTURAS AGENTE - ADDON*/
                " SELECT " + DB.SQLTrue() + " AS esfactura, 'IVA_REP' As tipo, fcf.ejercicio AS ejer_fct, fcf.empresa AS empresa, fcf.numero AS numero, " + Environment.NewLine +
                " fcf.hora as hora, i.fecha AS fecha, '  ' AS letra, left(cast(fcf.huella as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                " i.siiframod, i.siinumder," + DB.SQLNvl(" a.operacion", 0) + " AS operacion, " + Environment.NewLine +
                " left(cast(fcf.firma as varchar(2000)),2000) AS firma , fcf.created AS created " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.ivareper i " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcFactuVen + " fcf ON i.empresa = fcf.empresa AND i.numfra = fcf.numero AND fcf.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi " + Environment.NewLine +
                " WHERE i.empresa = " + pcEmpresa + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fcf.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fcf.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fcf.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fcf.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fcf.tipo_cert = 2 and fcf.hora is not null " + Environment.NewLine +
                " AND fcf.anulado=0 AND fcf.hora IN (" + Environment.NewLine +
                " SELECT MAX(fcf2.hora) as hora " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.ivareper i2 " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcFactuVen + " fcf2 ON i2.empresa = fcf2.empresa AND i2.numfra = fcf2.numero AND fcf2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " WHERE i2.empresa = " + pcEmpresa + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fcf2.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fcf2.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fcf2.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fcf2.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fcf2.tipo_cert = 2 and fcf2.hora is not null " + Environment.NewLine +
                " AND fcf2.anulado = 0  GROUP BY fcf2.empresa) ";
            DataTable dt_RepDoc = new DataTable();
            DB.SQLExecEjer(sqqlTicket1, ref dt_RepDoc, lisEjercicios);

            string sqqlTicket2 = /*RECTIFICATIVAS PARA FACTURAS AGENTE - ADDON*/
                " SELECT "+DB.SQLTrue()+ " AS esfactura, 'IVA_EXEN' As tipo, fctie.ejercicio AS ejer_fct, fctie.empresa AS empresa, fctie.numero AS numero, " + Environment.NewLine +
                " fctie.hora AS hora, ie.fecha AS fecha, '  ' AS letra,  LEFT(cast(fctie.huella as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                " ie.siiframod, ie.siinumder,"+DB.SQLNvl(" a.operacion", 0)+" AS operacion, " + Environment.NewLine +
                " LEFT(cast(fctie.firma as varchar(2000)),2000) AS firma , fctie.created AS created " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.iva_exen ie " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcFactuVen + " fctie ON ie.empresa = fctie.empresa AND ie.factura = fctie.numero AND ie.tipo=2 AND fctie.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = ie.empresa AND a.asi = ie.asi " + Environment.NewLine +
                " WHERE ie.empresa = " + pcEmpresa + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fctie.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fctie.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fctie.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fctie.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fctie.tipo_cert = 2 and fctie.hora is not null " + Environment.NewLine +
                " AND fctie.anulado=0 AND fctie.hora IN (" + Environment.NewLine +
                " SELECT MAX(fctie2.hora) as hora " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.iva_exen ie2 " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcFactuVen + " fctie2 ON ie2.empresa = fctie2.empresa AND ie2.factura = fctie2.numero AND ie2.tipo=2 AND fctie2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " WHERE ie2.empresa = " + pcEmpresa + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fctie2.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fctie2.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fctie2.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fctie2.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fctie2.tipo_cert = 2 and fctie2.hora is not null " + Environment.NewLine +
                " AND fctie2.anulado = 0  GROUP BY fctie2.empresa) ";
            DataTable dt_RepDoc1 = new DataTable();
            DB.SQLExecEjer(sqqlTicket2, ref dt_RepDoc1, lisEjercicios);


            // Tickets are the only branch that returns a real letra and false in esfactura;
            // tipo_doc = 1 limits the point-of-sale rows to tickets.
            string sqlTicket3 = /*TICKETS - ADDON*/
                " SELECT "+DB.SQLFalse()+ " AS esfactura, 'TICKET' As tipo, fct.ejercicio AS ejer_fct, fct.empresa AS empresa, fct.numero AS numero, " + Environment.NewLine +
                " fct.hora AS hora, c.fecha AS fecha, c.letra AS letra, left(cast(fct.huella as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                " '' AS siiframod, '' AS siinumder, 0 AS operacion, " + Environment.NewLine +
                " left(cast(fct.firma as varchar(2000)),2000) AS firma, fct.created AS created " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.c_albven c " + Environment.NewLine +
                " INNER JOIN " + tcBd_c_albven + " ct  ON c.empresa = ct.empresa AND c.numero = ct.numero AND c.letra = ct.letra AND ct.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcTickets + " fct ON c.empresa = fct.empresa AND c.numero = fct.numero AND c.letra = fct.letra AND fct.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " WHERE c.empresa = " + pcEmpresa + " AND ct.tipo_doc = 1" +
                (tlBasqueTicketBAI ? " AND fct.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fct.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fct.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fct.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fct.tipo_cert = 2 and fct.hora is not null " + Environment.NewLine +
                " AND fct.anulado = 0 AND fct.hora IN (" + Environment.NewLine +
                " SELECT MAX(fct2.hora) as hora " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.c_albven c2 " + Environment.NewLine +
                " INNER JOIN " + tcBd_c_albven + " ct2  ON c2.empresa = ct2.empresa AND c2.numero = ct2.numero AND c2.letra = ct2.letra AND ct2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " INNER JOIN " + tcBd_fcTickets + " fct2 ON c2.empresa = fct2.empresa AND c2.numero = fct2.numero AND c2.letra = fct2.letra AND fct2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " WHERE c2.empresa = " + pcEmpresa + " AND ct2.tipo_doc = 1" +
                (tlBasqueTicketBAI ? " AND fct2.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fct2.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND fct2.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                (tlTicketVasco ? " AND fct2.ter_no_env = 0 " : "") + Environment.NewLine +
                " AND fct2.tipo_cert = 2 and fct2.hora is not null " + Environment.NewLine +
                " AND fct2.anulado = 0  GROUP BY fct2.empresa) ";
            DataTable dt_Tics = new DataTable();
            DB.SQLExecEjer(sqlTicket3, ref dt_Tics, lisEjercicios);

            // The alias names chosen here are spliced into both the outer query and the MAX
            // subquery, so the outer name must match the fcanfac or fcf alias and the inner name
            // the fcanfac2 or fcf2 alias, or the SQL will not resolve.
            String tcTablaFacturasAgente = tlCertVeriFactu ? "fcanfac" : "fcf";
            String tcTablaFacturasAgenteAlias = tlCertVeriFactu ? "fcanfac2" : "fcf2";
            string collateColumna = tlCertVeriFactu ? "COLLATE Modern_Spanish_CI_AI" : "";
            // Cancellations read hora, huella, firma, created and the send-mode filter from the
            // cancellation table when VeriFactu is on, and from the invoice table otherwise; the
            // collation is applied only in the VeriFactu case so the cast text compares
            // consistently across the two databases.
            string sqlTicket4 = /*ANULACIONES - ADDON*/
                " SELECT " + DB.SQLTrue() + " AS esfactura, 'ANUL' As tipo, fcf.ejercicio AS ejer_fct, fcf.empresa AS empresa, fcf.numero AS numero, " + Environment.NewLine +
                " "+ tcTablaFacturasAgente + ".hora AS hora, fcanfac.fecha AS fecha, '  ' AS letra,  LEFT(cast(" + tcTablaFacturasAgente + ".huella "+ collateColumna + " as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                " fcanfac.siiframod, fcanfac.siinumder, fcanfac.operacion AS operacion, " + Environment.NewLine +
                " LEFT(cast(" + tcTablaFacturasAgente + ".firma " + collateColumna + " as varchar(2000)),2000) AS firma, " + tcTablaFacturasAgente + ".created AS created " + Environment.NewLine +
                " FROM " + tcBd_fcanfac + " fcanfac  INNER JOIN " + tcBd_fcFactuVen + " fcf on fcf.empresa = fcanfac.empresa and fcf.ejercicio=fcanfac.ejercicio and fcf.ejercicio='@EJERCICIO' and fcf.numero=fcanfac.factura " + Environment.NewLine +
                " WHERE fcf.empresa = " + pcEmpresa + Environment.NewLine +
                " AND fcf.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " AND fcf.anulado>0 " + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fcf.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fcanfac.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND "+ tcTablaFacturasAgente + ".tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                " AND "+ tcTablaFacturasAgente + ".tipo_cert = 2 and "+ tcTablaFacturasAgente + ".hora is not null " + Environment.NewLine +
                " AND "+ tcTablaFacturasAgente + ".hora IN (" + Environment.NewLine +
                " SELECT MAX("+ tcTablaFacturasAgenteAlias + ".hora) as hora " + Environment.NewLine +
                " FROM " + tcBd_fcanfac + " fcanfac2  INNER JOIN " + tcBd_fcFactuVen + " fcf2 on fcf2.empresa = fcanfac2.empresa and fcf2.ejercicio=fcanfac2.ejercicio and fcf2.ejercicio='@EJERCICIO' and fcf2.numero=fcanfac2.factura " + Environment.NewLine +
                " WHERE fcf2.empresa = " + pcEmpresa + Environment.NewLine +
                " AND fcf2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                " AND fcf2.anulado>0 " + Environment.NewLine +
                (tlBasqueTicketBAI ? " AND fcf2.n_serie = " + pcTerminal : tlCertVeriFactu ? " AND fcanfac2.terminal = " + DB.SQLString(xterminal) : "") + " " + Environment.NewLine +
                (tnEntornoEnvio != 0 ? " AND "+ tcTablaFacturasAgenteAlias + ".tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                " AND "+ tcTablaFacturasAgenteAlias + ".tipo_cert = 2 and "+ tcTablaFacturasAgenteAlias + ".hora is not null " + Environment.NewLine +
                " GROUP BY fcf2.empresa) ";
            DataTable dt_Anulaciones = new DataTable();
            DB.SQLExecEjer(sqlTicket4, ref dt_Anulaciones, lisEjercicios);

            //Modificaciones pendientes
            DataTable dt_Modif = new DataTable();
            // Modifications are only queried for VeriFactu; otherwise dt_Modif stays empty and is
            // skipped when merging.
            if (tlCertVeriFactu)
            {
                string sqlTicket5 = /*MODIFICACIONES - ADDON*/
                    " SELECT " + DB.SQLTrue() + " AS esfactura, 'MODIF' As tipo, fcf.ejercicio AS ejer_fct, fcf.empresa AS empresa, " + Environment.NewLine +
                    " fcf.numero AS numero, mcert.hora AS hora, CAST(mcert.fecha as date) AS fecha, '  ' AS letra, " + Environment.NewLine +
                    " LEFT(cast(mcert.huella COLLATE Modern_Spanish_CI_AI as varchar(2000)),2000) AS huella, " + Environment.NewLine +
                    " mcert.siiframod, mcert.siinumder, mcert.operacion AS operacion, " + Environment.NewLine +
                    " LEFT(cast(mcert.firma COLLATE Modern_Spanish_CI_AI as varchar(2000)),2000) AS firma, " + Environment.NewLine +
                    " mcert.created AS created " + Environment.NewLine +
                    " FROM " + tcBd_mcert + " mcert  INNER JOIN " + tcBd_fcFactuVen + " fcf on fcf.empresa = mcert.empresa and fcf.ejercicio=mcert.ejercicio and  fcf.ejercicio='@EJERCICIO' and fcf.numero=mcert.numero " + Environment.NewLine +
                    " WHERE fcf.empresa = " + pcEmpresa + Environment.NewLine +
                    " AND fcf.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    " AND fcf.modificado>0 " + Environment.NewLine +
                    " AND mcert.terminal = " + DB.SQLString(xterminal) + " " + Environment.NewLine +
                    (tnEntornoEnvio != 0 ? " AND mcert.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                    " AND mcert.tipo_cert = 2 and mcert.hora is not null " + Environment.NewLine +
                    " AND mcert.hora IN (" + Environment.NewLine +
                    " SELECT MAX(mcert2.hora) as hora " + Environment.NewLine +
                    " FROM " + tcBd_mcert + " mcert2  INNER JOIN " + tcBd_fcFactuVen + " fcf2 on fcf2.empresa = mcert2.empresa and fcf2.ejercicio=mcert2.ejercicio  and fcf2.ejercicio='@EJERCICIO' and fcf2.numero=mcert2.numero " + Environment.NewLine +
                    " WHERE fcf2.empresa = " + pcEmpresa + Environment.NewLine +
                    " AND fcf2.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    " AND fcf2.modificado>0 " + Environment.NewLine +
                    " AND mcert2.terminal = " + DB.SQLString(xterminal) + " " + Environment.NewLine +
                    (tnEntornoEnvio != 0 ? " AND mcert2.tipoenvio = " + pnEntornoEnvio : "") + Environment.NewLine +
                    " AND mcert2.tipo_cert = 2 and mcert2.hora is not null " + Environment.NewLine +
                    " GROUP BY fcf2.empresa) ";

                DB.SQLExecEjer(sqlTicket5, ref dt_Modif, lisEjercicios);
            }

            DataTable dtFinal = new DataTable();

            // Crea la tabla en la variable de salida
            dtFinal = dt_RepDoc.Clone();

            // Merge con validaciones
            if (dt_RepDoc != null && dt_RepDoc.Rows.Count > 0)
            {
                dtFinal.Merge(dt_RepDoc);
            }

            if (dt_RepDoc1 != null && dt_RepDoc1.Rows.Count > 0)
            {
                dtFinal.Merge(dt_RepDoc1);
            }

            if (dt_Tics != null && dt_Tics.Rows.Count > 0)
            {
                dtFinal.Merge(dt_Tics);
            }

            if (dt_Anulaciones != null && dt_Anulaciones.Rows.Count > 0)
            {
                dtFinal.Merge(dt_Anulaciones);
            }

            if (tlCertVeriFactu && dt_Modif != null && dt_Modif.Rows.Count > 0)
            {
                dtFinal.Merge(dt_Modif);
            }

            FUNCTIONS._DisposeDatatable(dt_RepDoc);
            FUNCTIONS._DisposeDatatable(dt_RepDoc1);
            FUNCTIONS._DisposeDatatable(dt_Anulaciones);
            FUNCTIONS._DisposeDatatable(dt_Tics);
            FUNCTIONS._DisposeDatatable(dt_Modif);

            // Orden final
            dtFinal.DefaultView.Sort = "hora desc";
            // Sorting by hora descending puts the single most recent certified document, across
            // all kinds, in the first row; callers that read row zero get the latest chained
            // record regardless of whether it is an invoice, ticket, cancellation or modification.
            dt = dtFinal.DefaultView.ToTable();
            FUNCTIONS._DisposeDatatable(dtFinal);


            return dt;
        }

        /// <summary>
        /// Returns false while another certification holds the lock: the enfactu timestamp in
        /// cfg_addon is treated as active for five minutes. With a timestamp at 10:00 and a
        /// database time of 10:04, the call is refused; at 10:05 or later it passes, so a lock left
        /// behind by a failed process expires on its own.
        /// </summary>
        public static bool _ValidarBloqueoCertificacion(bool tlTicket,ref string tcMensaje)
        {
            string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            object valor = DB.SQLValor("cfg_addon", "empresa", xempresa, "enfactu", FACTUCERT._NombreAddOn);
            DateTime? fechaLlamada = null;
            // An enfactu value of NULL means no certification is in progress.
            if (valor != DBNull.Value)
            {
                fechaLlamada = Convert.ToDateTime(valor);
            }

            if (fechaLlamada != null)
            {
                // Elapsed time is measured with the database server clock, so client clocks that
                // differ from the server do not affect the five-minute window.
                TimeSpan lActual = DB.SQLGetDateTime() - Convert.ToDateTime(fechaLlamada);
                if (lActual.TotalMinutes < 5)
                {
                    tcMensaje = "En estos momentos se está realizando la certificación de un documento." + Environment.NewLine + "Vuelva a intentarlo en unos instantes.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the company's lock timestamp only when this session marked itself as holding it,
        /// and resets the session flag only if the UPDATE succeeded so a failed release can be
        /// retried. Nothing is done when _Enc_Disp is set.
        /// </summary>
        public static void _DesbloquearContadorFacturaCertificacion()
        {
            if (!FACTUCERT._FactuCertConfig._Enc_Disp)
            {
                var valor = EW_GLOBAL._GetVariable("wl_BloqueoFacturaCertificacion");

                // A missing session variable counts as not holding the lock.
                if (valor != null ? Convert.ToBoolean(valor) : false)
                {
                    string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    if (DB.SQLExec("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "cfg_addon") + " SET Enfactu = NULL " +
                                     " Where empresa = " + DB.SQLString(xempresa)))
                    {
                        EW_GLOBAL.ValorEnClave_VarGlob("wl_BloqueoFacturaCertificacion", false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the highest number and date among the previous year's certified invoices whose
        /// number matches the LIKE pattern, with agent invoices and exempt invoices as two rows.
        /// Each column is a separate MAX, so number and date need not come from the same invoice,
        /// and an empty match still yields a row of nulls.
        /// </summary>
        private static DataTable UltimaFacturaEjercicioAnterior(string tcAnyAnt, string tcLetraLike)
        {
            string ejercicioUltimaFactura = String.Empty;

            string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string tcAnyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            DataTable dtAux = new DataTable();
            string[] lisEjercicios = new string[1] { tcAnyAnt };

            DB.SQLExecEjer(
                "SELECT MAX(i.empresa) AS empresa, MAX(i.numfra) AS numero, MAX(i.fecha) AS fecha " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.ivareper i " + Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " fct ON i.empresa = fct.empresa AND i.numfra = fct.numero AND fct.ejercicio = " + DB.SQLString(tcAnyAnt, 15) + Environment.NewLine +
                " WHERE i.empresa = " + DB.SQLString(xempresa) + Environment.NewLine +
                " AND i.numfra like " + DB.SQLString(tcLetraLike) + Environment.NewLine +
                " AND i.comunitari = " + DB.SQLFalse() + Environment.NewLine +
                " UNION ALL SELECT MAX(ie.empresa) AS empresa, MAX(ie.factura) AS numero, MAX(ie.fecha) AS fecha " + Environment.NewLine +
                " FROM [multiples_ejercicios].dbo.iva_exen ie " + Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " fctie ON ie.empresa = fctie.empresa AND ie.factura = fctie.numero AND fctie.ejercicio = " + DB.SQLString(tcAnyAnt, 15) + Environment.NewLine +
                " WHERE ie.empresa = " + DB.SQLString(xempresa) + Environment.NewLine +
                " AND ie.factura like " + DB.SQLString(tcLetraLike)
                , ref dtAux, lisEjercicios);

            return dtAux;
        }

        /// <summary>
        /// Returns true when the ticket date can be used. It fails at once for an empty ticket
        /// number or when the TPV module is inactive, and then when the date falls outside the
        /// allowed fiscal year. It then looks for tickets of the same series that are dated later
        /// than this one or that match the series counter, and only if any exist passes them to
        /// ValidarFechaDocumento, which sets the suggested valid date and message.
        /// </summary>
        public static bool _ValidarFechaTicket( string tcTicket, string tcLetra, DateTime tdFechaTicket, ref DateTime tdFechaValida, ref string tcMensaje, ref TipoMensaje toTipoMensaje)
        {
            if (string.IsNullOrEmpty(tcTicket) || !EW_GLOBAL._ModuloActivo("TPV"))
            {
                tcMensaje = "No se ha podido validar la fecha de certificación del ticket. Número de ticket no válido";
                return false;
            }
            if (!ValidarFechaTicketEjercicio(tdFechaTicket, ref tcMensaje))
            {
                return false;
            }

            // Stays true when the query fails or finds nothing, so absence of conflicting tickets
            // counts as a valid date.
            bool tlPosEspera = true;
            bool tlParti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            DataTable dtAux = new DataTable();

            string lcEjercicioUltimoTicket = String.Empty;
            string lcNumeroAnteriorTicket = String.Empty;
            string lcEjercicio = String.Empty;
            // This stays empty, so the extra OR on it is never added to the query.
            string lcNumeroTicketAnteriorPosEspera = String.Empty;

            string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string xanyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            var lisEjercicios = _EjerciciosConsulta(ref lcEjercicioUltimoTicket);

            tcMensaje = string.Empty;
            lcNumeroAnteriorTicket = UltimoTicket(tcLetra);

            if (DB.SQLExecEjer(
                   "SELECT c.empresa, c.numero, c.fecha " + Environment.NewLine +
                   " FROM [multiples_ejercicios].dbo.c_albven c " + Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct  ON c.empresa = ct.empresa AND c.numero = ct.numero AND c.letra = ct.letra AND (" +
                       (string.IsNullOrWhiteSpace(lcEjercicioUltimoTicket) ? "" : ("ct.ejercicio = " + DB.SQLString(lcEjercicioUltimoTicket, 15) + " OR ")) +
                       " ct.ejercicio = " + DB.SQLString(xanyo, 15) + ") " + Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + " fct ON c.empresa = fct.empresa AND c.numero = fct.numero AND c.letra = fct.letra AND (" +
                       (string.IsNullOrWhiteSpace(lcEjercicioUltimoTicket) ? "" : ("fct.ejercicio = " + DB.SQLString(lcEjercicioUltimoTicket, 15) + " OR ")) +
                       " fct.ejercicio = " + DB.SQLString(xanyo, 15) + ") " + Environment.NewLine +
                   " WHERE c.empresa = " + DB.SQLString(xempresa) +
                   " AND c.letra = " + DB.SQLString(tcLetra) + Environment.NewLine +
                   " AND ct.tipo_doc = 1 AND (c.fecha > " + DB.SQLString(tdFechaTicket) +
                        (string.IsNullOrWhiteSpace(lcNumeroAnteriorTicket) ? "" : " OR c.numero = " + DB.SQLString(lcNumeroAnteriorTicket)) +
                        (string.IsNullOrWhiteSpace(lcNumeroTicketAnteriorPosEspera) ? "" : " OR c.numero = " + DB.SQLString(lcNumeroTicketAnteriorPosEspera)) +
                   ")" + Environment.NewLine +
                   " AND c.factura != ''" + Environment.NewLine +
                   " ORDER BY c.fecha DESC"
                   , ref dtAux, lisEjercicios))
            {
                if (dtAux != null && dtAux.Rows.Count > 0)
                {
                    tlPosEspera = ValidarFechaDocumento(tcTicket, tcTicket, tdFechaTicket, "", ref tdFechaValida, ref tcMensaje, lcNumeroAnteriorTicket, dtAux, ref toTipoMensaje, true);
                }
            }

            FUNCTIONS._DisposeDatatable(dtAux);
            return tlPosEspera;
        }

        /// <summary>
        /// Builds the ticket number matching the current counter of the series, or an empty string
        /// when the series has no ticket counter row. For a counter of 125 the result is "125T"
        /// left-padded with spaces to ten characters, the fixed-width form used to compare with
        /// c_albven.numero.
        /// </summary>
        private static string UltimoTicket(string tcLetra)
        {
            DataTable dt = new DataTable();
            string numeroTicket = string.Empty;
            string lisBd = string.Empty;

            string xempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (DB.SQLExec(
                    "SELECT contador " + Environment.NewLine +
                    " FROM " + DB.SQLDatabase("GESTION", "SERIES") + " s " + Environment.NewLine +
                    " WHERE empresa = " + DB.SQLString(xempresa) + " AND serie = " + DB.SQLString(tcLetra) + Environment.NewLine +
                    " AND tipodoc = 6"
                    , ref dt))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    numeroTicket = Convert.ToString(dt.Rows[0]["contador"]) + 'T';
                    numeroTicket = numeroTicket.PadLeft(10);
                }
            }

            FUNCTIONS._DisposeDatatable(dt);
            return numeroTicket;
        }

        #endregion
    }
}

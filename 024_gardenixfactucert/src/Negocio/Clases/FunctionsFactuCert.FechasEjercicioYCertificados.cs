/*
 * Provides the private date, series and exercise helpers used when a ticket or invoice is
 * certified, and the public checks that read terminal and terminal-per-company certificate
 * settings for TicketBAI and VeriFactu. Session values such as wc_empresa, wc_any, wc_terminal and
 * the period bounds come from EW_GLOBAL on every call, and DB._oAliasDBEjer decides which
 * neighbouring exercises can be queried. _EjerciciosConsulta builds the exercise list that
 * multi-exercise queries such as UltimoTicket take. The certificate helpers first read the FC_TERM
 * row for the terminal; only when its per-company flag is set do they fall back to the FC_TERMEMP
 * row for terminal and company. _CertificadoValido then passes the resolved issuer and certificate
 * names to the AEAT signature lookup.
 */
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.enumerations;
using EW_FUNCTIONS = brinoria.functions.FUNCTIONS;
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;
using brinoria.db;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {        

        #region Funciones internas de Primeras o Ultimas

        /// <summary>
        /// Returns the last counter of ticket series tcLetra (document type 6) for the current
        /// exercise, as the counter text plus "T" left-padded to 10 characters; for example,
        /// counter 125 gives "      125T". With partitioned exercises it also writes the other
        /// exercise's value to tcTicketEjercicioAnt.
        /// </summary>
        private static string UltimoTicket(string tcLetra, string[] tcEjercicios, ref string tcTicketEjercicioAnt)
        {
            DataTable dtSeriesTickets = new DataTable();
            string lcTicket = string.Empty;
            string lcLetra = string.Empty;
            // The company and exercise are read once here and used both in the WHERE clause and to
            // sort the returned rows by exercise.
            string wc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string wc_any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            bool wl_Parti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

            // SQLExecEjer runs the query against the exercises in tcEjercicios, so the result can
            // hold one row per exercise.
            var lcSQLSeriesTickets = DB.SQLExecEjer("SELECT contador " + Environment.NewLine +
                   " FROM [multiples_ejercicios].dbo.series s " + Environment.NewLine +
                   " WHERE empresa = " + DB.SQLString(wc_empresa) +
                   " AND serie = " + DB.SQLString(tcLetra) + Environment.NewLine +
                   " AND tipodoc = 6", ref dtSeriesTickets, tcEjercicios);

            // On a failed query or no rows the method returns an empty string and leaves
            // tcTicketEjercicioAnt as it was.
            if (lcSQLSeriesTickets && dtSeriesTickets != null && dtSeriesTickets.Rows.Count > 0)
            {
                // Rows are split by exercise only when wl_Parti is set and the result carries an
                // "ejercicio" column; otherwise only the first row is used.
                if (wl_Parti && dtSeriesTickets.Columns.Contains("ejercicio"))
                {
                    foreach (DataRow dtr in dtSeriesTickets.Rows)
                    {
                        // When several rows match the same branch, the last one read overwrites
                        // the earlier ones. Any row whose exercise differs from wc_any counts as
                        // the earlier exercise.
                        if (Convert.ToString(dtr["ejercicio"]) == wc_any)
                        {
                            lcTicket = (Convert.ToString(dtr["contador"]) + "T").PadLeft(10);
                        }
                        else
                        {
                            tcTicketEjercicioAnt = (Convert.ToString(dtr["contador"]) + "T").PadLeft(10);
                        }
                    }
                }
                else
                {
                    lcTicket = (Convert.ToString(dtSeriesTickets.Rows[0]["contador"]) + "T").PadLeft(10);
                }
            }
            // The table is released on every path, including when the query failed.
            EW_FUNCTIONS._DisposeDatatable(dtSeriesTickets);
            return lcTicket;

        }

        /// <summary>
        /// Returns false with a user message when the ticket date is before wd_periodoini. It also
        /// returns false when the date is after wd_periodofin and an alias exists for the following
        /// exercise. A later date with no such alias is accepted.
        /// </summary>
        private static bool ValidarFechaTicketEjercicio(DateTime tdFechaTicket, ref string tcMensaje)
        {
            // The value derived from wc_any by _SumarCarRecursivo is treated here as the following
            // exercise and is looked up as a key in DB._oAliasDBEjer.
            string lcEjercicioSiguiente = EW_FUNCTIONS._SumarCarRecursivo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            // Only the date part is compared, so a ticket on the first day of the period at any
            // time of day passes.
            if (tdFechaTicket.Date < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Date)
            {
                tcMensaje = "La fecha de una ticket certificado debe estar dentro del ejercicio fiscal.";
                return false;
            }
            if (tdFechaTicket.Date > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).Date &&
                DB._oAliasDBEjer.ContainsKey(lcEjercicioSiguiente))
            {
                // The message names the exercise only when its key equals the ticket's year;
                // otherwise it says "siguiente". For example, a key of "2025" and a ticket year of
                // 2025 print "2025".
                string lcEje = lcEjercicioSiguiente == tdFechaTicket.Year.ToString() ? lcEjercicioSiguiente : "siguiente";
                tcMensaje = "La fecha de un ticket certificado debe estar dentro del ejercicio fiscal." + Environment.NewLine + "Cree el ticket en el ejercicio " + lcEje + ".";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks tdFecha against the documents in tdtDocumentos. Any row dated strictly after
        /// tdFecha makes the check fail, and that row's date is returned in tdFechaValida as the
        /// blocking date. The result is true only when tcMensaje is still blank at the end, so a
        /// message passed in by the caller also makes it fail.
        /// </summary>
        private static bool ValidarFechaDocumentos(bool tlTicket, string tcBorrador, string tcDocumento, DateTime tdFecha, string tcAlbaranes, ref DateTime tdFechaValida, ref string tcMensaje, 
                                                  DataTable tdtDocumentos, ref TipoMensaje toTipoMensaje)
        {
            // Comprobar si HAY facturas posteriores, si las hay la fecha será menor y
            List<DataRow> lstDataRow = tdtDocumentos.AsEnumerable().Where(row => Convert.ToDateTime(row["fecha"]) > tdFecha).ToList();

            tdFecha.ToShortDateString();

            var lcPer = tcBorrador.Trim();

            // The first later row in table order is used, not the latest one. Which date is
            // reported therefore depends on how the caller ordered tdtDocumentos.
            if (lstDataRow != null && lstDataRow.Count > 0)
            {
                // The "esfactura" column must exist and convert to bool, because its value is
                // passed to the message builder.
                tdFechaValida = Convert.ToDateTime(lstDataRow[0]["fecha"]);
                tcMensaje = ValidarFechaDocumentosMensajeFecha(tlTicket, tcBorrador, tcDocumento, tdFecha, tdFechaValida, tcAlbaranes,
                                                   Convert.ToBoolean(lstDataRow[0]["esfactura"]));
                toTipoMensaje = TipoMensaje.Error;
            }

            // Obtenemos la fecha maxima que exista en una factura no certificada
            if (string.IsNullOrWhiteSpace(tcMensaje))
            {
                lstDataRow = tdtDocumentos.AsEnumerable().OrderByDescending(row => row.Field<DateTime>("fecha")).ToList();
                if (lstDataRow != null && lstDataRow.Count > 0)
                {
                    DateTime lcFechaMayor = Convert.ToDateTime(lstDataRow[0]["fecha"]);
                }
            }
            // A row dated the same day as tdFecha does not block, because both filters use a
            // strict "greater than".
            return string.IsNullOrWhiteSpace(tcMensaje);
        }

        /// <summary>
        /// Two-step check. It first looks for the previous document tcDocumentoAnt, matching the
        /// trimmed "numero" column, dated after tdFecha. If none is found, any row dated after
        /// tdFecha blocks instead. Either case sets an Error message naming that row's date.
        /// </summary>
        private static bool ValidarFechaDocumento(string tcBorrador, string tcFactura, DateTime tdFecha, string tcAlbaranes, ref DateTime tdFechaValida, ref string tcMensaje, string tcDocumentoAnt, DataTable tdtDocumentos,
                                                 ref TipoMensaje toTipoMensaje, bool tlTickets = false)
        {
            // Comprobar si HAY facturas posteriores, si las hay la fecha será menor y
            List<DataRow> lstDataRow = tdtDocumentos.AsEnumerable().Where(row => Convert.ToString(row["numero"]).Trim() == tcDocumentoAnt.Trim() && Convert.ToDateTime(row["fecha"]) > tdFecha).ToList();

            tdFecha.ToShortDateString();

            var lcPer = tcBorrador.Trim();

            // A match on the previous document number takes priority, so its date is reported even
            // when other rows are dated later.
            if (lstDataRow != null && lstDataRow.Count > 0)
            {
                tdFechaValida = Convert.ToDateTime(lstDataRow[0]["fecha"]);
                tcMensaje = ValidarFechaDocumentoMensajeFecha(tcBorrador, tdFecha, tdFechaValida, tcAlbaranes, tlTickets);
                toTipoMensaje = TipoMensaje.Error;
            }

            // Obtener la factura mayor con la misma serie a la fecha de la factura que se certifica
            if (string.IsNullOrWhiteSpace(tcMensaje))
            {
                // This second filter ignores the document number, so any later row blocks, and the
                // first one in table order supplies tdFechaValida.
                lstDataRow = tdtDocumentos.AsEnumerable().Where(row => Convert.ToDateTime(row["fecha"]) > tdFecha).ToList();
                if (lstDataRow != null && lstDataRow.Count > 0)
                {
                    tdFechaValida = Convert.ToDateTime(lstDataRow[0]["fecha"]);
                    tcMensaje = ValidarFechaDocumentoMensajeFecha(tcBorrador, tdFecha, tdFechaValida, tcAlbaranes, tlTickets);
                    toTipoMensaje = TipoMensaje.Error;
                }
            }

            // Like ValidarFechaDocumentos, a message that was already filled in on entry makes the
            // result false even when no later row exists.
            return string.IsNullOrWhiteSpace(tcMensaje);
        }

        /// <summary>
        /// Builds the user text. tlTickets switches between the ticket and invoice wording and the
        /// gender ending; tdFechaValida is printed with the current culture's short date format.
        /// </summary>
        private static string ValidarFechaDocumentoMensajeFecha(string tcBorrador, DateTime tdFecha, DateTime tdFechaValida, string tcAlbaranes, bool tlTickets)
        {
            return String.Concat("La fecha ",
                                 (tlTickets ? "del ticket" : "de la factura"),
                                 " ",
                                 tcBorrador.Trim(),
                                 ", es anterior a la fecha ",
                                 tdFechaValida.ToShortDateString(),
                                 " del último documento certificado., se dejará como ",
                                 (tlTickets ? "ticket" : "factura"),
                                 "  no certificad",
                                 (tlTickets ? "o" : "a"), ".");
        }

        /// <summary>
        /// Builds the same text as ValidarFechaDocumentoMensajeFecha, with tlTicket choosing the
        /// ticket or invoice wording.
        /// </summary>
        private static string ValidarFechaDocumentosMensajeFecha(bool tlTicket, string tcBorrador, string tcDocumento, DateTime tdFecha, DateTime tdFechaValida, string tcAlbaranes, bool tlRowFactura)
        {
            return String.Concat("La fecha ",
                                 (tlTicket ? "del ticket" : "de la factura"),
                                 " ",
                                 tcBorrador.Trim(),
                                 ", es anterior a la fecha ",
                                 tdFechaValida.ToShortDateString(),
                                 " del último documento certificado, se dejará como ",
                                 (tlTicket ? "ticket" : "factura"),
                                 "  no certificad",
                                 (tlTicket ? "o" : "a"), ".");
        }
            /// <summary>
            /// Obtiene el ejercicio para la consulta, no devuelve ninguno si es igual al ejercicio fiscal
            /// </summary> 
            /// <returns>si el ejercicio fiscal es 2021 y la empresa tiene abierto 2022 devuelve 2022, en 
            /// caso contrario, si el ejercicio fiscal es 2022 y la empresa está abierta con tienda 
            /// online del 2021 (ejercicio bloqueado) y 2020, devuelve 2021</returns>
            private static string EjercicioConsulta()
        {
            // Picks the exercise other than wc_any to query alongside it: first the value from
            // _SumarCarRecursivo, then the one from _RestaCar. Each is kept only if it has an
            // alias in DB._oAliasDBEjer. If neither exists, the result is an empty string.
            string lcAnyEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcAnyConsulta = string.Empty;
            try
            {
                // The value from _SumarCarRecursivo is tried first, so when both neighbouring
                // exercises have aliases, this one wins.
                lcAnyConsulta = EW_FUNCTIONS._SumarCarRecursivo(lcAnyEmpresa);

                if (!string.IsNullOrWhiteSpace(lcAnyConsulta) && DB._oAliasDBEjer.ContainsKey(lcAnyConsulta))
                {
                    return lcAnyConsulta;
                }

                lcAnyConsulta = EW_FUNCTIONS._RestaCar(lcAnyEmpresa);

                if (!string.IsNullOrWhiteSpace(lcAnyConsulta) && DB._oAliasDBEjer.ContainsKey(lcAnyConsulta))
                {
                    return lcAnyConsulta;
                }

            }
            catch (Exception e)
            {
                // Any exception from either helper or from the dictionary lookup is caught here,
                // and the method then returns an empty string.
                var message = e.Message;
            }
            return "";
        }

        /// <summary>
        /// Obtiene el ejercicio para la consulta, no devuelve ninguno si es igual al ejercicio fiscal
        /// </summary> 
        /// <returns>si hay algun ejercicio más o menos que el fiscal, devuelve ese. Si no hay, vacio.</returns>
        private static string[] _EjerciciosConsulta(ref string tcAnyExtra)
        {
            // Returns { wc_any, extra } when EjercicioConsulta found a neighbouring exercise with
            // an alias, and sets tcAnyExtra to it. Otherwise it returns { wc_any } alone and
            // leaves tcAnyExtra unchanged.
            string[] result = new string[0];
            var lcAnyEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            var lcAnyConsulta = EjercicioConsulta();

            // The alias is checked a second time here, so an exercise without an alias never
            // reaches the returned array.
            if (!string.IsNullOrWhiteSpace(lcAnyConsulta) && DB._oAliasDBEjer.ContainsKey(lcAnyConsulta))
            {
                result = new[] { lcAnyEmpresa, lcAnyConsulta };
                tcAnyExtra = lcAnyConsulta;
            }
            // Covers the case where no extra exercise was found, so callers always get at least
            // the current exercise.
            if (result.Count() == 0)
            {
                result = new[] { lcAnyEmpresa };
            }
            return result;
        }
        #endregion

        #region FUNCIONES PARA COMPROBAR/CONFIGURAR EL CERTIFICADO

        //Con esta funcion se comprueba si el terminal está dado de alta en la base de datos
        public static bool _ConfiguracionTerminal()
        {
            // Returns true only when the query succeeds and the COMUNES TERMINAL table has a row
            // whose code equals wc_terminal.
            bool rtn = false;

            DataTable dt = new DataTable();
            string wc_terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            var lcSql = DB.SQLExec("SELECT codigo " + Environment.NewLine +
                                   " FROM " + DB.SQLDatabase("COMUNES", "TERMINAL") + Environment.NewLine +
                                   " WHERE codigo = " + DB.SQLString(wc_terminal), ref dt);
            if (lcSql)
            {
                // A failed query leaves the result false, so a database error looks the same as an
                // unregistered terminal.
                rtn = dt.Rows.Count > 0;
            }
            EW_FUNCTIONS._DisposeDatatable(dt);
            return rtn;
        }

        /// <summary>
        /// Nombre del certificado para los posible envios de registros veriFactu.
        /// </summary>
        /// <param name="tcCertificadoEmisor">Nombre del certificado emisor selecconado en configuración.</param>
        /// <returns></returns>
        public static string _NombreEmisorCertificados(ref string tcCertificadoEmisor)
        {
            // Returns the TicketBAI certificate name configured for the terminal and writes the
            // issuer value (CRTF_FAC) to tcCertificadoEmisor. Both stay empty when the terminal
            // has no FC_TERM row.
            string lcNombreEmisorCert = string.Empty;
            DataTable ldtConfig = new DataTable();

            if (DB.SQLExec(" SELECT CRTF_NOM, CRTF_FAC, CERTXEMP " + Environment.NewLine +
                           " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM") + Environment.NewLine +
                           " WHERE codigo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))), ref ldtConfig) &&
                ldtConfig != null && ldtConfig.Rows.Count > 0)
            {
                // 1. Obtener el nombre del emisor del certificado seleccionado en configuración
                lcNombreEmisorCert = Convert.ToString(ldtConfig.Rows[0]["CRTF_NOM"]).Trim();
                tcCertificadoEmisor = Convert.ToString(ldtConfig.Rows[0]["CRTF_FAC"]).Trim(); // Por si hay que renovar el certificado más adelante

                // With CERTXEMP set, the terminal-per-company row can override both values, but
                // only when its CRTF_NOM is not blank. Its name and issuer are then taken
                // together, so the pair always comes from the same row.
                if (Convert.ToBoolean(ldtConfig.Rows[0]["CERTXEMP"]))
                {
                    // 3. Se va a un coger config del dispositivo-empresa
                    ldtConfig.Reset();
                    if (DB.SQLExec(" SELECT CRTF_NOM, CRTF_FAC " + Environment.NewLine +
                                   " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERMEMP") + Environment.NewLine +
                                   " WHERE TERMINAL = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))) + " AND " +
                                   " EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))), ref ldtConfig) &&
                        ldtConfig != null && ldtConfig.Rows.Count > 0)
                    {
                        // A per-company row with a blank name leaves the terminal-level values in
                        // place, even if its issuer column is filled.
                        string lcTMP = Convert.ToString(ldtConfig.Rows[0]["CRTF_NOM"]).Trim();
                        if (!string.IsNullOrWhiteSpace(lcTMP))
                        {
                            lcNombreEmisorCert = lcTMP;
                            tcCertificadoEmisor = Convert.ToString(ldtConfig.Rows[0]["CRTF_FAC"]).Trim();
                        }
                    }                    
                }
            }

            // The same table is reused for both queries through Reset, so a single dispose here
            // covers both.
            EW_FUNCTIONS._DisposeDatatable(ldtConfig);
            return lcNombreEmisorCert;
        }

        /// <summary>
        /// Nombre del certificado para los posible envios de registros veriFactu.
        /// </summary>
        /// <param name="tcCertificadoEmisor">Nombre del certificado emisor selecconado en configuración.</param>
        /// <returns></returns>
        public static string _NombreEmisorCertificadosVeriFactu(ref string tcCertificadoEmisor)
        {
            // Returns the VeriFactu certificate name for the terminal and writes its issuer to
            // tcCertificadoEmisor. It follows the same terminal, then terminal-per-company steps
            // as _NombreEmisorCertificados, but reads the VE columns and the CERTXEMPV flag.
            string lcNombreEmisorCert = string.Empty;
            DataTable ldtConfig = new DataTable();

            if (DB.SQLExec(" SELECT CRTF_NOMVE, CRTF_FACVE, CERTXEMPV " + Environment.NewLine +
                           " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM") + Environment.NewLine +
                           " WHERE codigo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))), ref ldtConfig) &&
                ldtConfig != null && ldtConfig.Rows.Count > 0)
            {
                // 1. Obtener el nombre del emisor del certificado seleccionado en configuración
                lcNombreEmisorCert = Convert.ToString(ldtConfig.Rows[0]["CRTF_NOMVE"]).Trim();
                tcCertificadoEmisor = Convert.ToString(ldtConfig.Rows[0]["CRTF_FACVE"]).Trim(); // Por si hay que renovar el certificado más adelante

                // The per-company override applies only when CERTXEMPV is set and the FC_TERMEMP
                // row has a non-blank CRTF_NOMVE.
                if (Convert.ToBoolean(ldtConfig.Rows[0]["CERTXEMPV"]))
                {
                    // 3. Se va a un coger config del dispositivo-empresa
                    ldtConfig.Reset();
                    if (DB.SQLExec(" SELECT CRTF_NOMVE, CRTF_FACVE " + Environment.NewLine +
                                   " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERMEMP") + Environment.NewLine +
                                   " WHERE TERMINAL = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))) + " AND " +
                                   " EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))), ref ldtConfig) &&
                        ldtConfig != null && ldtConfig.Rows.Count > 0)
                    {
                        string lcTMP = Convert.ToString(ldtConfig.Rows[0]["CRTF_NOMVE"]).Trim();
                        if (!string.IsNullOrWhiteSpace(lcTMP))
                        {
                            lcNombreEmisorCert = lcTMP;
                            tcCertificadoEmisor = Convert.ToString(ldtConfig.Rows[0]["CRTF_FACVE"]).Trim();
                        }
                    }
                }
            }
            EW_FUNCTIONS._DisposeDatatable(ldtConfig);
            return lcNombreEmisorCert;
        }

        /// <summary>
        /// Comprobar si está configurado para certificado por empresa
        /// </summary>
        /// <param name="ticketBAI">true: leer la configuración de TicketBAI. false: leer la configuración de VeriFactu</param>
        /// <returns></returns>
        public static bool _CertificadoPorEmpresa(bool ticketBAI = false)
        {
            // Reads only the terminal's per-company flag: CERTXEMP for TicketBAI, CERTXEMPV for
            // VeriFactu. A missing row or a failed query gives false.
            bool lbCertEmpresa = false;
            DataTable ldtConfig = new DataTable();
            // The same string names both the selected column and the column read from the row, so
            // the two cannot drift apart.
            string certxemp = ticketBAI ? "CERTXEMP" : "CERTXEMPV";

            if (DB.SQLExec($@" SELECT {certxemp}
                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM")}
                               WHERE codigo = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")))}", ref ldtConfig) &&
                ldtConfig != null && ldtConfig.Rows.Count > 0)
            {
                lbCertEmpresa = Convert.ToBoolean(ldtConfig.Rows[0][certxemp]);
            }

            EW_FUNCTIONS._DisposeDatatable(ldtConfig);
            return lbCertEmpresa;
        }

        /// <summary>
        /// Configurar el certificado
        /// </summary>
        /// <param name="ticketBAI">true: Configurar el certificado para TicketBAI. false: Configurar el certificado para VeriFactu</param>
        /// <returns></returns>
        public static bool _ConfigurarCertificadoDelDispositivo(out string message, bool ticketBAI = false)
        {
            // Returns true when the device certificate still needs to be configured, and sets a
            // message that names the system. A false result means the name and issuer were found,
            // or no configuration is required.
            bool result = false;
            string hacienda = ticketBAI ? "TicketBAI" : "VERI*FACTU";
            DataTable ldtConfig = new DataTable();
            // The three column names are always in this order: flag, name, issuer. The ordinal
            // lookups below rely on that order.
            string[] full_columns = ticketBAI ? new[] { "CERTXEMP", "CRTF_NOM", "CRTF_FAC" } : new[] { "CERTXEMPV", "CRTF_NOMVE", "CRTF_FACVE" };
            bool lbDatos = DB.SQLExec($@" SELECT {string.Join(",", full_columns)}
                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM")}
                               WHERE codigo = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")))}", ref ldtConfig);
            message = string.Empty;
            if (lbDatos && ldtConfig != null && ldtConfig.Rows.Count > 0)
            {
                // Looking up ordinals by name lets the same code read either the TicketBAI or the
                // VeriFactu columns.
                int certxem_index = ldtConfig.Columns[full_columns[0]].Ordinal;
                int crtf_nom_index = ldtConfig.Columns[full_columns[1]].Ordinal;
                int crtf_fac_index = ldtConfig.Columns[full_columns[2]].Ordinal;
                
                // In per-company mode, if both terminal-level values are filled, no FC_TERMEMP
                // query is made and the result stays false.
                if (Convert.ToBoolean(ldtConfig.Rows[0][certxem_index]))
                {
                    // The company table is consulted only when the terminal-level name or issuer
                    // is blank. If no company row exists, the result is true with a message.
                    if(string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_nom_index])) ||
                        string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_fac_index])))
                    {
                        // Reset clears the columns as well as the rows, so the ordinals must be
                        // read again from the second result.
                        ldtConfig.Reset();
                        full_columns = ticketBAI ? new[] { "CRTF_NOM", "CRTF_FAC" } : new[] { "CRTF_NOMVE", "CRTF_FACVE" };
                        if (DB.SQLExec($@" SELECT {string.Join(",", full_columns)}
                                    FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERMEMP")}
                                    WHERE terminal = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")))} AND
                                          empresa = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}", ref ldtConfig) &&
                        ldtConfig != null && ldtConfig.Rows.Count > 0)
                        {
                            crtf_nom_index = ldtConfig.Columns[full_columns[0]].Ordinal;
                            crtf_fac_index = ldtConfig.Columns[full_columns[1]].Ordinal;
                            // Either blank value in the per-company row means the certificate is
                            // still missing.
                            result = string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_nom_index])) ||
                                   string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_fac_index]));
                            if (result)
                            {
                                message = $"Es necesario configurar el certificado del dispositivo para la empresa o un certificado del dispositivo general en el menú: Herramientas / Configuración / Terminal / Add - ons / Facturación certificada. {hacienda}.";
                            }
                        }
                        else
                        {
                            result = true;
                            message = $"Es necesario configurar el certificado del dispositivo para la empresa o un certificado del dispositivo general en el menú: Herramientas / Configuración / Terminal / Add - ons / Facturación certificada. {hacienda}.";
                        }
                    }
                }
                else
                {
                    // Without per-company mode, the terminal's own name and issuer must both be
                    // non-blank.
                    result = string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_nom_index])) ||
                                   string.IsNullOrWhiteSpace(Convert.ToString(ldtConfig.Rows[0][crtf_fac_index]));

                    if (result)
                    {
                        // When _CertSage is true, a blank terminal certificate is not reported,
                        // and the result returns to false with no message.
                        if (FACTUCERT._FactuCertConfig._CertSage == true)
                        {
                            result = false;
                        }
                        else
                        {
                            message = $"Es necesario configurar el certificado del dispositivo en el menú: Herramientas / Configuración / Terminal / Add-ons / Facturación certificada. {hacienda}.";
                        }
                    }
                }
            }
            else
            {
                // No FC_TERM row for the terminal, or a failed query, counts as missing
                // configuration.
                result = true;
                message = $"Es necesario configurar el certificado del dispositivo para la empresa o un certificado del dispositivo general en el menú: Herramientas / Configuración / Terminal / Add - ons / Facturación certificada. {hacienda}.";
            }
            EW_FUNCTIONS._DisposeDatatable(ldtConfig);
            return result;
        }

        /// <summary>
        /// Avisa si la empresa ya está obligada al envío de facturas reales a la AEAT y el entorno configurado es PRE.
        /// Devuelve false si el usuario no desea continuar.
        /// </summary>
        public static bool _ObligadoEnvioAPROenVerifactu_mensaje()
        {
            // The company's CIF is taken from _CifTC, with _Cif as a fallback when _CifTC is
            // blank; the check itself runs in the overload below.
            string cifEmpresa = EW_GLOBAL._Empresa._CifTC;
            if (string.IsNullOrWhiteSpace(cifEmpresa))
            {
                cifEmpresa = EW_GLOBAL._Empresa._Cif;
            }
            return _ObligadoEnvioAPROenVerifactu_mensaje(cifEmpresa);
        }
		
        /// <summary>
        /// Avisa si la empresa del CIF indicado ya está obligada al envío de facturas reales a la AEAT y el entorno configurado es PRE.
        /// Devuelve false si el usuario no desea continuar.
        /// </summary>
        public static bool _ObligadoEnvioAPROenVerifactu_mensaje(string cif)
        {
            bool lbContinuar = true;
            // The dialog is shown only when the environment is "PRE" and the company is reported
            // as obliged. The short-circuit && keeps the question from appearing otherwise. The
            // method returns false only when the user answers No.
            if (string.Equals(Convert.ToString(_GetEntorno()), "PRE") && FunctionsExtraidasAddons._ObligadoEnvioAPROenVerifactu(cif)
              && EW_FUNCTIONS._MessageBox("Se ha detectado que su empresa ya está OBLIGADA a facturar según Ley Antifraude con envío de facturas reales a la AEAT." + Environment.NewLine + Environment.NewLine + 
                                   "Por favor, revise que en la configuración en Empresa/Add-ons/Facturación certificada/General el envío sea PRO-Envío facturas reales." + Environment.NewLine + Environment.NewLine + 
                                   "NOTA: El tipo de empresa se comprueba revisando el CIF de Datos fiscales de la configuración de la empresa." + Environment.NewLine + Environment.NewLine + "¿Desea continuar con el proceso de certificación?", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
            {
                lbContinuar = false;
            }
            return lbContinuar;
        }

		/// <summary>
        /// Comprobar si se debe certificar conforme a VeriFactu
        /// </summary>
        /// <returns></returns>
        public static bool _ObligadoActivarVerifacu()
        {
            // Returns true when VeriFactu must be enabled but is not active for the installed
            // system, and the company is also obliged to send real invoices.
            var operacionInstalada = FACTUCERT._SistemasCertificacionInstalados;
            bool lbObligado;

            // An active configuration with VeriFactu installed, alone or together with TicketBAI,
            // means no extra activation is needed.
            if ((FACTUCERT._FactuCertConfig._Activar && operacionInstalada == SistemasCertificacionInstalados.VeriFactu) ||
                (FACTUCERT._FactuCertConfig._Activar && operacionInstalada == SistemasCertificacionInstalados.TicketBaiYVerifactu))
            {
                lbObligado = false;
            }
            else if (operacionInstalada == SistemasCertificacionInstalados.TicketBai && FACTUCERT._FactuCertConfig != null)
            {
                // With only TicketBAI installed, the obligation depends on whether the
                // certification configuration is active.
                lbObligado = !FACTUCERT._FactuCertConfig._Activar;
            }
            else
            {
                // Every other case, including no installed system, counts as obliged, subject to
                // the check below.
                lbObligado = true;
            }

            // The CIF-based obligation check runs only when lbObligado is true, because of the
            // short-circuit &&.
            return lbObligado && FunctionsExtraidasAddons._ObligadoEnvioAPROenVerifactu();
        }

        //LLAMAR A ESTA FUNCION CADA VEZ QUE SE GRABE LA configuración desde la pantalla de configuración de la base de datos( ConfiguracionGeneral.cs )
        public static void _RefrescarConfiguracionesTerritoriosFactucert()
        {
            // Clears the cached territory configurations so the next read builds them again from
            // the saved configuration.
            ExportadorFactuCertXML.Territorios._Configuraciones = null;
            // The read straight after the reset makes the property's getter run at this point, if
            // it reloads the value, instead of on its next use.
            var Configuracion = ExportadorFactuCertXML.Territorios._Configuraciones;
        }

        /// <summary>
        /// Comprobar si están los datos de certificado de VeriFactu, y si no están ofrecer configurarlo.
        /// </summary>
        /// <param name="_cMensaje"></param>
        /// <param name="_cTitulo"></param>
        /// <returns></returns>
        public static bool _CertificadoVerifactuDisponible(string _cMensaje = "", string _cTitulo = "")
        {
            // Returns true when the VeriFactu certificate name and issuer are set, either for
            // terminal and company or for the terminal alone. On the first miss it warns the user,
            // opens the terminal configuration dialog and checks once more.
            bool _CertificadoValido = true;
            string _cTerminal = EW_GLOBAL._GetVariable("wc_terminal").ToString();
            string _cEmpresa = FACTUCERT._NombreAddOn;
            string _cCRTF_NOM = "crtf_nomve";
            string _cCRTF_FAC = "crtf_facve";

            // A caller-supplied message and title replace the defaults only when they are not
            // blank.
            string _cMsg = string.IsNullOrWhiteSpace(_cMensaje) ? "Es necesario configurar el certificado del dispositivo para la empresa o un certificado del dispositivo general en el menú: Herramientas / Configuración / Terminal / Add-ons / Facturación certificada. VERI*FACTU." : _cMensaje;
            string _cCaption = string.IsNullOrWhiteSpace(_cTitulo) ? "Generador eventos NO VERIFACTU" : _cTitulo;

            System.Collections.Generic.Dictionary<string, Object> _oReg = new Dictionary<string, Object>();

            int _iVuelta = 0;

            // The loop runs at most twice: a first check, then one re-check after the
            // configuration dialog closes.
            do
            {
                _CertificadoValido = true;
                DataTable ldtTermEmp = new DataTable();
                // _bLlenos starts true and ends true when a value is missing, so having no
                // FC_TERMEMP row sends the check on to FC_TERM.
                bool _bLlenos = true;
                if (DB.SQLExec($@" SELECT {_cCRTF_NOM}, {_cCRTF_FAC}
                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERMEMP")}
                               WHERE terminal = {DB.SQLString(_cTerminal)} AND
                                     empresa = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}", ref ldtTermEmp) &&
                    ldtTermEmp != null && ldtTermEmp.Rows.Count > 0)
                {
                    _bLlenos = string.IsNullOrWhiteSpace(Convert.ToString(ldtTermEmp.Rows[0][_cCRTF_NOM])) || string.IsNullOrWhiteSpace(Convert.ToString(ldtTermEmp.Rows[0][_cCRTF_FAC]));
                }
                EW_FUNCTIONS._DisposeDatatable(ldtTermEmp);
                if (_bLlenos)
                {
                    // This is a fallback to the terminal's FC_TERM values. It runs only when the
                    // per-company row is missing or has a blank name or issuer.
                    _oReg = DB.SQLREGValor("fc_term", "codigo", _cTerminal, _cEmpresa);
                    _bLlenos = string.IsNullOrWhiteSpace(_oReg[_cCRTF_NOM].ToString()) || string.IsNullOrWhiteSpace(_oReg[_cCRTF_FAC].ToString());
                }
                if (_bLlenos)
                {
                    bool _Forzar = false;

                    // Only the first pass shows the warning and the dialog. A miss on the second
                    // pass returns false without asking again.
                    if (_iVuelta == 0)
                    {
                        EW_FUNCTIONS._MessageBox(_cMsg, _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        _Forzar = true;
                    }
                    else
                    {
                        _Forzar = false;
                        _CertificadoValido = false;
                    }

                    if (_Forzar)
                    {
                        _CertificadoValido = false;
                        // _ForzarShowDialog is set before _Show, so the terminal configuration
                        // opens for editing before the re-check.
                        brinoria.ewbase.ewMante _Terminal = new brinoria.ewbase.ConfTerminal();
                        _Terminal._ForzarShowDialog = true;
                        _Terminal._Show();
                    }
                }
                // The counter goes up on every pass. After a successful first pass the loop stops
                // because _CertificadoValido is true.
                _iVuelta++;
            } while (!_CertificadoValido && _iVuelta <= 1);

            return _CertificadoValido;
        }

        /// <summary>
        /// Comprobar si el certificado configurado para el sistema de certificación activo es válido
        /// </summary>
        /// <param name="tcCertificado"></param>
        /// <returns></returns>
        public static bool _CertificadoValido(ref string tcCertificado)
        {
            // Resolves the issuer and certificate for the active system and returns true when
            // _ObtenerFirmaCertificadosAEAT gives a non-blank signature for them. Both names stay
            // blank when _Sistema is neither 1 nor 2, so the result is then false.
            bool lbCertificado = false;
            string lcCertEmisor = string.Empty;
            string lcCertEmpresa = string.Empty;

            if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                // TicketBAI
                lcCertEmisor = _NombreEmisorCertificados(ref lcCertEmpresa);
            }
            if (FACTUCERT._FactuCertConfig._Sistema == 2)
            {
                // VeriFactu
                lcCertEmisor = _NombreEmisorCertificadosVeriFactu(ref lcCertEmpresa);

            }
            if (!string.IsNullOrWhiteSpace(lcCertEmisor))
            {
                // The signature lookup is skipped when no certificate name was found, which keeps
                // a blank name from reaching it.
                lbCertificado = !string.IsNullOrWhiteSpace(EW_FUNCTIONS._ObtenerFirmaCertificadosAEAT(lcCertEmisor, lcCertEmpresa));
            }

            return lbCertificado;
        }

        /// <summary>
        /// Comprobar si el certificado configurado para los modelos es válido
        /// </summary>
        /// <param name="tcCertificado"></param>
        /// <returns></returns>
        public static bool _CertificadoValidoModelos(ref string tcCertificado)
        {
            // Uses the certificate set in the modelo configuration (_CNom and _CEmi) rather than
            // the terminal settings. It is valid only when both are non-blank and the AEAT
            // signature lookup returns text.
            bool lbCertificado = false;
            string lcCertEmisor = string.Empty;
            string lcCertEmpresa = string.Empty;

            lcCertEmisor = Convert.ToString(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._CNom);
            if (!string.IsNullOrWhiteSpace(lcCertEmisor))
            {
                lcCertEmpresa = Convert.ToString(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._CEmi);
                if (!string.IsNullOrWhiteSpace(lcCertEmpresa))
                {
                    lbCertificado = !string.IsNullOrWhiteSpace(EW_FUNCTIONS._ObtenerFirmaCertificadosAEAT(lcCertEmisor, lcCertEmpresa));
                }
            }
            return lbCertificado;
        }
        #endregion

        #region FUNCIONES P/ OPTIMIZAR
        public static bool _MessageboxBeforeIncidenciasErrores(List<IValidacionFacturaCertificada> tstValidaciones, ref string tcMensaje, gardenix.factucert.Negocio.Enums.TipoOrigenProcesoFacturacion teTipoOrigenProcesoFacturacion)
        {
            // Passes true as the final argument together with the caller's process origin;
            // _MessageboxIncidenciasErrores below passes Indeterminado and false.
            return MessageboxIncidenciasErrores(tstValidaciones, ref tcMensaje, teTipoOrigenProcesoFacturacion, true);
        }
        public static bool _MessageboxIncidenciasErrores(List<IValidacionFacturaCertificada> tstValidaciones, ref string tcMensaje)
        {
            // Passes the Indeterminado origin and false as the final argument, so callers do not
            // need to supply an origin.
            return MessageboxIncidenciasErrores(tstValidaciones, ref tcMensaje, gardenix.factucert.Negocio.Enums.TipoOrigenProcesoFacturacion.Indeterminado, false);
        }
        #endregion
    }
}

/*
 * Reads and writes certification records through the base class's SQLExec and SQLExecParams
 * helpers, using SQL text built either with named parameters or with SQLString literals.
 * ActualizarEstadosEnviosBaja reads the session company, terminal and user from global variables
 * and the FEC_BAJAVE configuration date. It then passes them to InsertarRegistroEnviosBaja, which
 * calls ExisteRegistroEnviosBaja to decide between updating the ENVIOSBAJA row for that company
 * and terminal and inserting a new one. Other methods list or delete a company's ENVIOSBAJA rows,
 * set state columns in ESTVERICER by ID_FC, read DESCFAC from C_ALBVEN, and test for pending
 * registry rows. ObtenerDatosRegFactu builds three or four SELECT statements that share one
 * parameter list and one set of WHERE fragments, then joins them with UNION ALL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using ewbase = brinoria.ewbase;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : ewbase.DataAccess.BaseDA, ICertificationDA
    {
        /// <summary>
        /// Existe registros en la tabla envios de registro de certificación nuevos en cualquier terminal para el envio automatico
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool ExistenRegistrosCertificacionCualquierTerminalPendientesEnvio(string tcEmpresa)
        {
            //definimos el parametro tipo envio y especificamos si es des en un entorno Real o PRE
            int lnTipoEnvio = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

            // @tipoenvio is the string form of 1 or 2 sent as SqlDbType.Int. An environment of
            // "PRE" gives "1" and any other value gives "2", so rows recorded for the other
            // environment are never counted.
            List<IQueryParams> parametros = new List<IQueryParams>() {
                new ewbase.DataAccess.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@tipoenvio", lnTipoEnvio.ToString().Trim(), SqlDbType.Int)
            };

            // Two branches are joined with UNION ALL. Invoice rows (tiporeg 0) are matched to
            // FCFACTUVEN by company, year and number and get a blank letter from space(2). Ticket
            // rows (tiporeg 4) are matched to FCTICKETS, also by letter. Both need sistema 2,
            // estado 0, estadoadm 0 and a non-null fechaexped. 'Ticket ' carries a trailing space
            // so both branches give a seven-character tipodoc. Only row existence reaches the
            // caller, so the column list and ORDER BY do not change the result.
            string tcSql = $"select tipodoc, ejercicio, empresa, numero, letra, terminal from " +
                $"(select 'Factura' as tipodoc, ev1.ejercicio, ev1.empresa, ev1.numero, space(2) as letra, ev1.terminal " +
                $"from {SQLDatabase("FACTUCERT", "ESTVERICER")} ev1 " +
                $"inner join {SQLDatabase("FACTUCERT", "FCFACTUVEN")} fcf on ev1.empresa=fcf.empresa and ev1.ejercicio=fcf.ejercicio and ev1.numero=fcf.numero " +
                $"where ev1.empresa=@empresa and ev1.tipoenvio=@tipoenvio and ev1.sistema=2 and ev1.tiporeg=0 " +
                $"and ev1.estado=0 and ev1.estadoadm=0 and ev1.fechaexped is not null " +
                $"union all " +
                $"select 'Ticket ' as tipodoc, ev2.ejercicio, ev2.empresa, ev2.numero, ev2.letra, ev2.terminal " +
                $"from {SQLDatabase("FACTUCERT", "ESTVERICER")} ev2 " +
                $"inner join {SQLDatabase("FACTUCERT", "FCTICKETS")} fct on ev2.empresa=fct.empresa and ev2.ejercicio=fct.ejercicio and ev2.numero=fct.numero and ev2.letra=fct.letra " +
                $"where ev2.empresa=@empresa and ev2.tipoenvio=@tipoenvio and ev2.sistema=2 and ev2.tiporeg=4 " +
                $"and ev2.estado=0 and ev2.estadoadm=0 and ev2.fechaexped is not null" +
                $") t " +
                $"order by tipodoc, ejercicio, empresa, numero, letra";

            DataTable dt = new DataTable();
            // The return value of SQLExecParams is ignored, so the answer rests only on the rows
            // left in dt.
            SQLExecParams(tcSql, ref dt, parametros, 0, false);

            // True as soon as any one invoice or ticket row matches, whatever the terminal. The
            // count is taken before the table is disposed on the next line.
            bool lbResultado = dt != null && dt.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(dt);

            return lbResultado;
        }

        /// <summary>
        /// MÉTODO QUE DEVUELVE LA LISTA DE TODOS LOS TERMINALES DE LA BASE DE DATOS DE LA NUMERACIÓN QUE SON DE  LA CABECERA
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public List<string> ObtenerTodosTerminales()
        {
            //Recuperamos la tabla con la SQL.
            DataTable table = new DataTable();
            // Empty codes are dropped in SQL and null codes by the Where below. Each remaining
            // code is trimmed, so 'T01  ' becomes 'T01'. The list follows the database's row
            // order, since the query has no ORDER BY.
            SQLExec("select codigo from " + SQLDatabase("COMUNES", "TERMINAL") + " WHERE CODIGO!=''", ref table, 0, false);

            //Metemos en una lista los códigos de los terminales a cada registro. 
            List<string> registros = table.AsEnumerable()
                                      .Where(row => row["codigo"] != DBNull.Value)
                                      .Select(row => row["codigo"].ToString().Trim()).ToList();

            //Liberamos memoria y devolvemos la lista
            FUNCTIONS._DisposeDatatable(table);
            return registros;
        }
        /// <summary>
        /// MÉTODO QUE INSERTA UNA BAJA DE UN REGISTRO EN LA TABLA ENVIOSBAJA
        /// </summary>     
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool InsertarRegistroEnviosBaja(string usuario, string empresa, string terminal, int estadoenv, int estadoadm, DateTime fecha, DateTime? fechabaja)
        {
            // Comprobamos si ya existe un registro con la empresa y terminal
            if (ExisteRegistroEnviosBaja(empresa, terminal))
            {
                // Si existe, actualizamos el registro existente
                List<IQueryParams> parametrosUpdate = new List<IQueryParams> {
                    new ewbase.DataAccess.QueryParams("@usuario", usuario, SqlDbType.Char),
                    new ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.Char),
                    new ewbase.DataAccess.QueryParams("@terminal", terminal, SqlDbType.Char),
                    new ewbase.DataAccess.QueryParams("@estadoenv", Convert.ToString(estadoenv), SqlDbType.Int),
                    new ewbase.DataAccess.QueryParams("@estadoadm", Convert.ToString(estadoadm), SqlDbType.Int),
                    new ewbase.DataAccess.QueryParams("@fecha", fecha.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime),
                    new ewbase.DataAccess.QueryParams("@modified", Convert.ToString(DateTime.Now), SqlDbType.DateTime)
                };

                // FECHABAJA is optional. When fechabaja is null, no parameter is added and the SET
                // clause below leaves the column out, so an update keeps whatever FECHABAJA is
                // already stored.
                if (fechabaja.HasValue)
                {
                    // Convert.ToDateTime unwraps the nullable. Every date is sent as text in the
                    // dd/MM/yyyy HH:mm:ss pattern under SqlDbType.DateTime.
                    parametrosUpdate.Add(new ewbase.DataAccess.QueryParams("@fechabaja",
                        Convert.ToDateTime(fechabaja).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                }

                // The SET text must match the parameter list. MODIFIED is written only on this
                // update path, and the FECHABAJA fragment appears exactly when @fechabaja was
                // added above.
                string tcSqlUpdate = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ENVIOSBAJA") + System.Environment.NewLine +
                                     "SET USUARIO = @usuario, ESTADOENV = @estadoenv, ESTADOADM = @estadoadm, FECHA = @fecha, MODIFIED = @modified" +
                                     (fechabaja.HasValue ? ", FECHABAJA = @fechabaja" : "") + System.Environment.NewLine +
                                     "WHERE EMPRESA = @empresa AND TERMINAL = @terminal";

                // Returning here with the update result keeps the insert below from running for a
                // company and terminal pair that already exists.
                return SQLExecParams(tcSqlUpdate, parametrosUpdate);
            }

            // Si no existe, realizamos la inserción
            List<IQueryParams> parametros = new List<IQueryParams> {
                new ewbase.DataAccess.QueryParams("@usuario", usuario, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@terminal", terminal, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@estadoenv", Convert.ToString(estadoenv), SqlDbType.Int),
                new ewbase.DataAccess.QueryParams("@estadoadm", Convert.ToString(estadoadm), SqlDbType.Int),
                new ewbase.DataAccess.QueryParams("@fecha", fecha.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime)
            };

            // On the insert path MODIFIED is not written, unlike the update path. FECHABAJA is
            // added only when a value is given.
            if (fechabaja.HasValue)
            {
                parametros.Add(new ewbase.DataAccess.QueryParams("@fechabaja",
                    Convert.ToDateTime(fechabaja).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
            }

            // The column list and the VALUES list grow together. Both gain FECHABAJA only when
            // fechabaja has a value, so six or seven columns always pair with six or seven
            // parameters.
            string tcSql = $"INSERT INTO " + SQLDatabase(FACTUCERT._NombreAddOn, "ENVIOSBAJA") + System.Environment.NewLine + $" (USUARIO, EMPRESA, TERMINAL, ESTADOENV, ESTADOADM, FECHA" +
                (fechabaja.HasValue ? ", FECHABAJA" : "") + ") " + System.Environment.NewLine +
                $" VALUES(@usuario, @empresa, @terminal, @estadoenv, @estadoadm, @fecha" +
                (fechabaja.HasValue ? ", @fechabaja" : "") + ") ";

            // Returns whatever SQLExecParams reports for the INSERT.
            return SQLExecParams(tcSql, parametros);
        }

        /// <summary>
        ///  MÉTODO QUE BUSCA UN REGISTRO EN LA TABLA ENVIOSBAJA CON UNA EMPRESA Y UN TERMINAL
        /// </summary>
        /// <param name="empresa">EMPRESA</param>
        /// <param name="terminal">TERMINAL</param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool ExisteRegistroEnviosBaja(string empresa, string terminal)
        {
            // Both keys are parameters sent as Char, the same pair that InsertarRegistroEnviosBaja
            // later uses in its UPDATE WHERE clause.
            List<IQueryParams> parametros = new List<IQueryParams> {
                new ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@terminal", terminal, SqlDbType.Char)
            };

            DataTable dt = new DataTable();

            // Only existence matters. Any number of rows matching company and terminal gives true.
            string tcSql = $"SELECT EMPRESA, TERMINAL FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ENVIOSBAJA")} {System.Environment.NewLine}" +
                $"WHERE EMPRESA=@empresa AND TERMINAL=@terminal";

            SQLExecParams(tcSql, ref dt, parametros, 0, false);

            // The result is read before the table is disposed. A null table or zero rows gives
            // false, which sends the caller down the insert path.
            bool lbResultado = dt != null && dt.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(dt);

            return lbResultado;
        }

        #region Envios de baja

        /// <summary>
        /// Returns one EnviosBajaDTO per ENVIOSBAJA row of the company, covering all terminals. The
        /// list is created up front, so an empty or null result gives an empty list, never null.
        /// </summary>
        public List<EnviosBajaDTO> ObtenerEnviosBajaList(string tcEmpresa)
        {
            var listaEnviosBaja = new List<EnviosBajaDTO>();

            List<IQueryParams> parameters = new List<IQueryParams>();
            parameters.Add(new ewbase.DataAccess.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));

            // Only the @empresa placeholder goes into the SQL text; the company value travels as a
            // parameter.
            string whereClauseCondition = $"empresa = @empresa";
            string tcSql = $@"select usuario, empresa, terminal, estadoenv, estadoadm, fecha, fechabaja 
                              from {SQLDatabase("FACTUCERT", "ENVIOSBAJA")} 
                              where {whereClauseCondition}";

            DataTable dt = new DataTable();
            SQLExecParams(tcSql, ref dt, parameters, 0, false);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each DataRow is handed whole to the EnviosBajaDTO constructor. Row order is
                    // whatever the database returns, since there is no ORDER BY.
                    listaEnviosBaja.Add(new EnviosBajaDTO(dr));
                }
            }

            return listaEnviosBaja;
        }

        /// <summary>
        /// Deletes every ENVIOSBAJA row of the company across all terminals and returns
        /// SQLExecParams' result.
        /// </summary>
        public bool EnviosBajaEliminar(string tcEmpresa)
        {
            List<IQueryParams> parameters = new List<IQueryParams>();
            parameters.Add(new ewbase.DataAccess.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));

            string whereClauseCondition = $"empresa = @empresa";
            string tcSql = $@"delete from {SQLDatabase("FACTUCERT", "ENVIOSBAJA")} 
                              where {whereClauseCondition}";
            return SQLExecParams(tcSql, parameters);
        }

        public DateTime? ObtenerFecBajave(string tcEmpresa)
        {
            // Reads only FEC_BAJAVE from the add-on's CFG_ADDON row for the company. The company
            // is embedded through SQLString as a literal, not as a parameter.
            object[] result = GetValoresTabla(new[] { "FEC_BAJAVE" },
                                                FACTUCERT._NombreAddOn, "CFG_ADDON",
                                                $"EMPRESA = {SQLString(tcEmpresa, 0, ' ', false)}");

            // Null is returned for a missing result, a column count other than one, or a null or
            // DBNull value. ActualizarEstadosEnviosBaja then writes no FECHABAJA.
            if (result == null || result.Length != 1 || result[0] == null || result[0] == DBNull.Value)
            {
                return null;
            }

            // Any non-null value goes through Convert.ToDateTime, so a stored value that cannot be
            // converted raises an exception here.
            return (DateTime?)Convert.ToDateTime(result[0]);
        }

        #endregion

        /// <summary>
        /// Returns the DESCFAC of the first C_ALBVEN row that matches company and invoice number,
        /// with trailing spaces removed. When several rows match, only the first is read.
        /// </summary>
        public string ObtenerDescfacCAlbven(string tcEmpresa, string tcFactura)
        {
            DataTable dt = new DataTable();
            string tcSql = $@"SELECT DESCFAC FROM {SQLDatabase("GESTION", "C_ALBVEN")} WHERE EMPRESA = {SQLString(tcEmpresa, 0, ' ', false)} AND FACTURA = {SQLString(tcFactura, 0, ' ', false)}";

            // The short-circuit means Rows.Count is read only after SQLExec succeeds. A failed
            // query or an empty result both give null.
            if (!SQLExec(tcSql, ref dt, 0, false) || dt.Rows.Count == 0)
            {
                return null;
            }

            // A DBNull DESCFAC gives null, the same result as no row. Only trailing spaces are
            // removed.
            var lcRetorno = dt.Rows[0]["DESCFAC"] != DBNull.Value
                                ? Convert.ToString(dt.Rows[0]["DESCFAC"]).TrimEnd()
                                : null;

            FUNCTIONS._DisposeDatatable(dt);
            return lcRetorno;
        }

        /// <summary>
        /// The ticket variant of the lookup above: it matches C_ALBVEN on company, number and
        /// letter instead of the FACTURA column, with the same null and trimming rules.
        /// </summary>
        public string ObtenerDescfacCAlbvenTickets(string empresa, string numero, string letra)
        {
            DataTable dt = new DataTable();
            string tcSql = $@"SELECT DESCFAC FROM {SQLDatabase("GESTION", "C_ALBVEN")}
                             WHERE EMPRESA = {SQLString(empresa, 0, ' ', false)} AND NUMERO = {SQLString(numero, 0, ' ', false)} AND LETRA = {SQLString(letra, 0, ' ', false)}";

            if (!SQLExec(tcSql, ref dt, 0, false) || dt.Rows.Count == 0)
            {
                return null;
            }

            var lcRetorno = dt.Rows[0]["DESCFAC"] != DBNull.Value
                                ? Convert.ToString(dt.Rows[0]["DESCFAC"]).TrimEnd()
                                : null;

            FUNCTIONS._DisposeDatatable(dt);
            return lcRetorno;
        }

        /// <summary>
        /// Writes the given states to the ENVIOSBAJA row of the session company and terminal
        /// through InsertarRegistroEnviosBaja, so a repeated call updates that row rather than
        /// adding another.
        /// </summary>
        public bool ActualizarEstadosEnviosBaja(int estadoenv, int estadoadm)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).TrimEnd();
            // The configured date is read for the same company taken from wc_empresa; a null
            // result makes the write skip FECHABAJA.
            DateTime? ldFechaBaja = ObtenerFecBajave(lcEmpresa);
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).TrimEnd();

            // FECHA is always the current time of this call, while FECHABAJA carries the
            // configured date when there is one.
            var llResultado = InsertarRegistroEnviosBaja(lcUsuario, lcEmpresa, lcTerminal, estadoenv, estadoadm, DateTime.Now, ldFechaBaja);

            return llResultado;
        }

        /// <summary>
        /// Sets ESTADO and ESTADOADM on every ESTVERICER row whose ID_FC equals guidFc and returns
        /// SQLExecParams' result.
        /// </summary>
        public bool ActualizarEstadosEnEstvericert(string guidFc, int estado, int estadoAdm)
        {
            List<IQueryParams> parameters = new List<IQueryParams> {
                new ewbase.DataAccess.QueryParams("@guid", guidFc, SqlDbType.Char),
                new ewbase.DataAccess.QueryParams("@estado", Convert.ToString(estado), SqlDbType.Int),
                new ewbase.DataAccess.QueryParams("@estadoAdm", Convert.ToString(estadoAdm), SqlDbType.Int)
            };

            string tcSql = $"UPDATE " + SQLDatabase("FACTUCERT", "ESTVERICER") + " SET ESTADO = @estado, ESTADOADM = @estadoAdm WHERE ID_FC = @guid";

            return SQLExecParams(tcSql, parameters);
        }

        /// <summary>
        /// Returns one DataTable that unites sales invoices, annulled invoices, purchase
        /// self-invoices and, with the TPV module active, tickets. Every branch is joined to
        /// estvericer as ev and filtered by the same company, year, date, state, system and
        /// terminal fragments. The caller receives the table undisposed.
        /// </summary>
        public DataTable ObtenerDatosRegFactu(string empresa, DateTime dFechaIni, DateTime dFechaFin, int estado, int indicePestanaActiva, string terminal = "")
        {
            DataTable dtRegFactu = new DataTable();
            string lcSqlManual = string.Empty, lcSqlFactu = string.Empty, lcSqlCompra = string.Empty, lcSqlTpv = string.Empty;
            string lcWheresEmpresa = string.Empty, lcWheresEjercicio = string.Empty;
            string lcWheresFechasFactu = string.Empty;
            string lcWheresEstado = string.Empty, lcWheresEstado_anuladas = string.Empty;
            string lcWheresEstadoAnd_manual_factu = string.Empty, lcWheresEstadoAnd_compra_tpv = string.Empty;
            string lcWheresTipoRegistroFactu = string.Empty;
            // wl_normal chooses the filter: true filters on the single company argument, false on
            // the company array in wa_consolid, ignoring the argument.
            bool lbWheresIntegrada = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            // The wc_any value is the year for ev.ejercicio. It is also inlined as a literal in
            // several join conditions below.
            string contabackup = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            EstadoEnvio eEstado = (EstadoEnvio)estado;
            string lcCondTerminal = string.Empty;
            List<IQueryParams> parameters = new List<IQueryParams>();

            if (lbWheresIntegrada)
            {
                parameters.Add(new ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.Char));
                lcWheresEmpresa = "ev.empresa = @empresa";
            }
            else
            {
                // Each consolidated company gets its own numbered parameter. For example, two
                // companies give '(ev.empresa = @empresaparam0 or ev.empresa = @empresaparam1)'.
                string[] empresas = (string[])EW_GLOBAL._GetVariable("wa_consolid");
                lcWheresEmpresa = "(";
                for (int i = 0; i < empresas.Length; i++)
                {
                    parameters.Add(new ewbase.DataAccess.QueryParams("@empresaparam" + i.ToString().Trim(), empresas[i], SqlDbType.Char));
                    lcWheresEmpresa += (i > 0 ? " or " : "") + "ev.empresa = @empresaparam" + i.ToString().Trim();
                }
                lcWheresEmpresa += ")";
            }
            parameters.Add(new ewbase.DataAccess.QueryParams("@ejercicio", contabackup, SqlDbType.Char));
            lcWheresEjercicio = "ev.ejercicio = @ejercicio";

            // Both bounds are sent as ToShortDateString text and compared with cast(ev.fechareg as
            // date). Only the day counts, and both ends are inclusive.
            parameters.Add(new ewbase.DataAccess.QueryParams("@fechainicial", dFechaIni.ToShortDateString(), SqlDbType.DateTime));
            parameters.Add(new ewbase.DataAccess.QueryParams("@fechafinal", dFechaFin.ToShortDateString(), SqlDbType.DateTime));
            lcWheresFechasFactu = "cast(ev.fechareg as date) >= @fechainicial and cast(ev.fechareg as date) <= @fechafinal";

            // A state filter is added only for a specific state and when the tab index is not 1.
            // Enviados matches ev.estado 1 or 3. Pendientes matches 0 or 2, but the invoice and
            // ticket branches use the _anuladas variant, which accepts 2 only when fc.ESTADO is 6.
            // The purchase branch has no fc alias and takes the plain variant. Any other state
            // adds nothing.
            if (eEstado != EstadoEnvio.Todos
                && indicePestanaActiva != 1)
            {
                if (eEstado == EstadoEnvio.Enviados)
                {
                    parameters.Add(new ewbase.DataAccess.QueryParams("@estado", "1", SqlDbType.Int));
                    parameters.Add(new ewbase.DataAccess.QueryParams("@estado3", "3", SqlDbType.Int));
                    lcWheresEstado = lcWheresEstado_anuladas =
                        $" and (ev.estado = @estado or ev.estado = @estado3)  ";
                }
                else if (eEstado == EstadoEnvio.Pendientes)
                {
                    parameters.Add(new ewbase.DataAccess.QueryParams("@estado", "0", SqlDbType.Int));
                    parameters.Add(new ewbase.DataAccess.QueryParams("@estado2", "2", SqlDbType.Int));
                    parameters.Add(new ewbase.DataAccess.QueryParams("@fcestado", "6", SqlDbType.Int));
                    lcWheresEstado_anuladas = $" and (ev.estado = @estado or (ev.estado = @estado2 AND fc.ESTADO = @fcestado))  ";
                    lcWheresEstado = $" and (ev.estado = @estado or ev.estado = @estado2) ";
                }
            }

            // @sistema is 2 for tab indexes 0 and 2 and 3 for every other index; tab 1, for
            // example, gives 3.
            parameters.Add(new ewbase.DataAccess.QueryParams("@sistema", indicePestanaActiva == 0 || indicePestanaActiva == 2 ? "2" : "3", SqlDbType.Int)); // veri/noveri
            // Tabs 0 and 1 limit every branch to that one system. Index 2 is handled below, and
            // higher indexes get no system condition.
            if (indicePestanaActiva < 2)
            {
                lcWheresEstadoAnd_compra_tpv = lcWheresEstadoAnd_manual_factu = " and ev.sistema = @sistema ";
            }
            //pestaña 3
            if (indicePestanaActiva == 2 && !String.IsNullOrEmpty(lcWheresEstado_anuladas))
            {
                // For tab 2 with a state filter, lcCondTerminal holds the state fragment, not a
                // terminal condition. It is moved inside each system alternative, so rows of
                // system 2 and of system 3 must both meet the chosen state. Clearing
                // lcWheresEstado_anuladas stops the fragment from also being appended alone. Tab 2
                // without a state filter gets no system condition at all.
                lcCondTerminal = lcWheresEstado_anuladas;
                lcWheresEstado_anuladas = "";
                parameters.Add(new ewbase.DataAccess.QueryParams("@sistemaNoVeri", "3", SqlDbType.Int));
                lcWheresEstadoAnd_manual_factu = $" and ((ev.sistema = @sistema {lcCondTerminal}) or (ev.sistema = @sistemaNoVeri {lcCondTerminal}))";
                lcWheresEstadoAnd_compra_tpv = $" and ((ev.sistema = @sistema {lcWheresEstado}) or (ev.sistema = @sistemaNoVeri {lcWheresEstado}))";
            }

            // The default empty terminal, or any blank one, means all terminals.
            if (!String.IsNullOrWhiteSpace(terminal))
            {
                parameters.Add(new ewbase.DataAccess.QueryParams("@terminal", terminal, SqlDbType.Char));
                lcWheresTipoRegistroFactu = " and ev.terminal = @terminal";
            }

            // Sales and annulled branches share one column list, and purchases get the variant
            // built with true. The ticket branch writes its list inline, so all of them must keep
            // the same column count and order for UNION ALL.
            var lcColumnasFactura = ColumnasDatosRegFactu(indicePestanaActiva, false);
            var lcColumnasCompra = ColumnasDatosRegFactu(indicePestanaActiva, true);

            // Sales invoices that are not annulled (fc.anulado = 0) with tiporeg 0 to 3. Because
            // a1 is a left join, invoices without a c_factuven row still appear.
            lcSqlFactu = $"Select {lcColumnasFactura} " +
                            $"From {SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven")} fc" + System.Environment.NewLine +
                            $"left join {SQLDatabase("gestion", "c_factuven")} a1 ON a1.empresa = fc.empresa and a1.numero = fc.numero and fc.ejercicio = {SQLString(contabackup, 0, ' ', false)} " + System.Environment.NewLine +
                            $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "estvericer")} ev ON fc.empresa = ev.empresa and fc.ejercicio = ev.ejercicio and fc.numero = ev.numero " + System.Environment.NewLine +
                            $"left join {SQLDatabase("gestion", "moneda")} m on ev.divisa = m.codigo " + System.Environment.NewLine +
                            $"left join {SQLDatabase("gestion", "proveed")} p on ev.proveedor = p.codigo " + System.Environment.NewLine +
                            $"where {lcWheresEmpresa} and " + System.Environment.NewLine +
                            $"{lcWheresEjercicio} and " + System.Environment.NewLine +
                            $"fc.anulado = 0 and{System.Environment.NewLine}" +
                            $"ev.tiporeg in (0, 1, 2, 3) and {System.Environment.NewLine}" +
                            $"{lcWheresFechasFactu}  {System.Environment.NewLine}" +
                            $"{lcWheresEstado_anuladas}{System.Environment.NewLine}" +
                            $"{lcWheresEstadoAnd_manual_factu}{System.Environment.NewLine}" +
                            $"{lcWheresTipoRegistroFactu}{System.Environment.NewLine}" +
                            $"";

            // Annulled invoices (fc.anulado > 0) that also have an anfactuven row for the same
            // company, year and number. They use the same ev filters as the sales branch.
            lcSqlManual = $"Select {lcColumnasFactura} " +
                            $"From {SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven")} fc" + System.Environment.NewLine +
                            $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "anfactuven")} an ON an.empresa = fc.empresa and an.factura = fc.numero and an.ejercicio=fc.ejercicio and fc.ejercicio = {SQLString(contabackup, 0, ' ', false)} " + System.Environment.NewLine +
                            $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "estvericer")} ev ON fc.empresa = ev.empresa and fc.ejercicio = ev.ejercicio and fc.numero = ev.numero " + System.Environment.NewLine +
                            $"left join {SQLDatabase("gestion", "moneda")} m on ev.divisa = m.codigo " + System.Environment.NewLine +
                            $"left join {SQLDatabase("gestion", "proveed")} p on ev.proveedor = p.codigo " + System.Environment.NewLine +
                            $"where {lcWheresEmpresa} and " + System.Environment.NewLine +
                            $"{lcWheresEjercicio} and " + System.Environment.NewLine +
                            $"fc.anulado > 0 and {System.Environment.NewLine}" +
                            $"ev.tiporeg in (0, 1, 2, 3) and {System.Environment.NewLine}" +
                            $"{lcWheresFechasFactu} {System.Environment.NewLine}" +
                            $"{lcWheresEstado_anuladas} {System.Environment.NewLine}" +
                            $"{lcWheresEstadoAnd_manual_factu}{System.Environment.NewLine}" +
                            $"{lcWheresTipoRegistroFactu}{System.Environment.NewLine}" +
                            $" ";

            // Purchase self-invoices. The c_factucom number is matched as space(10) followed by
            // the autofactur number, so factura 'X' joins only a purchase numbered ten spaces plus
            // 'X'. This branch needs tiporeg 8 and autofaccom 1 and uses lcWheresEstado together
            // with the compra_tpv system fragment.
            lcSqlCompra = $"Select {lcColumnasCompra} " +
                            $"From {SQLDatabase("gestion", "c_factucom")} cfcom {System.Environment.NewLine}" +
                            $"inner join {SQLDatabase("gestion", "autofactur")} coreautof {System.Environment.NewLine}" +
                            $"on cfcom.empresa=coreautof.empresa and cfcom.proveedor=coreautof.proveedor and cfcom.numero=space(10)+coreautof.factura {System.Environment.NewLine}" +
                            $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "autofactur")} addonautof {System.Environment.NewLine}" +
                            $"on addonautof.empresa=coreautof.empresa and addonautof.proveedor=coreautof.proveedor and addonautof.factura=coreautof.factura {System.Environment.NewLine}" +
                            $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "estvericer")} ev on{System.Environment.NewLine}" +
                            $"addonautof.empresa = ev.empresa and addonautof.ejercicio = ev.ejercicio and addonautof.factura = ev.numero {System.Environment.NewLine}" +
                            $"left join {SQLDatabase("gestion", "moneda")} m on ev.divisa = m.codigo {System.Environment.NewLine}" +
                            $"left join {SQLDatabase("gestion", "proveed")} p on ev.proveedor = p.codigo {System.Environment.NewLine}" +
                            $"where {lcWheresEmpresa} and{System.Environment.NewLine}" +
                            $"{lcWheresEjercicio} and {System.Environment.NewLine}" +
                            $"ev.tiporeg = 8 and {System.Environment.NewLine}" +
                            $"ev.autofaccom = 1 and {System.Environment.NewLine}" +
                            $"{lcWheresFechasFactu} {System.Environment.NewLine}" +
                            $"{lcWheresEstado}{System.Environment.NewLine}" +
                            $"{lcWheresEstadoAnd_compra_tpv} {System.Environment.NewLine}" +
                            $"{lcWheresTipoRegistroFactu} {System.Environment.NewLine}" +
                            $" ";
            // The ticket branch is built only with the TPV module active. Otherwise lcSqlTpv stays
            // empty and is left out of the union below.
            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                // In this inline list, hora joins the first eight characters of the time cast with
                // husohora, and the tab index is embedded as a quoted text literal. An inner join
                // requires a tpv c_albven row for each ticket, and only tiporeg 4 to 7 is kept.
                lcSqlTpv = $"Select {SQLTrue()} as sel, ev.empresa, ev.sistema as idsistema,{System.Environment.NewLine}" +
                              $"(case when (ev.sistema=2) then ('VERI*FACTU') else ('NO VERI*FACTU') end) as sistema, {System.Environment.NewLine}" +
                              $"ev.estado as idestado, {System.Environment.NewLine}" +
                              $"{cadenaEstado("ev.estado", "fc.ESTADO")} as estado, {System.Environment.NewLine}" +
                              $"ev.estadoadm as idestadoadm, {System.Environment.NewLine}" +
                              $"{cadenaEstadoAdm("ev.estadoadm")} as estadoadm, {System.Environment.NewLine}" +
                              $"ev.incidencia, {System.Environment.NewLine}" +
                              $"ev.tiporeg as idtiporeg, {System.Environment.NewLine}" +
                              $"{cadenaTipoReg("ev.tiporeg")} as tiporeg," + System.Environment.NewLine +
                              $"ev.numero, ev.letra, ev.letra+ev.numero as letranumero, ev.siiframod as numfraexp, ev.terminal, {System.Environment.NewLine}" +
                              $"ev.fechareg as fechahora, {System.Environment.NewLine}" +
                              $"cast(ev.fechareg as date) as fecha, {System.Environment.NewLine}" +
                              $"substring(cast(cast(ev.fechareg as time) as varchar),1,8)+' '+ev.husohora as hora, {System.Environment.NewLine}" +
                              $"ev.codigo_cli as cliente, ev.nombre_cli as nombre,{System.Environment.NewLine}" +
                              $"ev.totaldoc, ev.divisa, ev.totaldiv, ev.xml_ce as xmlenvio, ev.xmlresp, ev.csv, ev.tipoenvio, ev.guid_emp, ev.husohora, {System.Environment.NewLine}" +
                              $"rtrim(ltrim(m.nombre)) + (case when m.simbolo <> '' then ' (' + rtrim(ltrim(m.simbolo)) + ')' else {System.Environment.NewLine}" +
                              $"(case when m.abrev <> '' then ' (' + rtrim(ltrim(m.abrev)) + ')' else '' end) end) as montexto, '{Convert.ToString(indicePestanaActiva)}' as sistemafacturacion,{System.Environment.NewLine}" +
                              $"ev.guid_id as ev_guid_id, ev.proveedor, coalesce(p.nombre, space(50)) as nombreproveedor {System.Environment.NewLine}" +
                              $"From {SQLDatabase(FACTUCERT._NombreAddOn, "fctickets")} fc{System.Environment.NewLine}" +
                              $"left join {SQLDatabase("gestion", "c_albven")} a1 ON a1.empresa = fc.empresa and a1.numero = fc.numero and a1.letra=fc.letra and fc.ejercicio = {SQLString(contabackup, 0, ' ', false)}  " + System.Environment.NewLine +
                              $"inner join {SQLDatabase("tpv", "c_albven")} a2 ON a2.empresa = fc.empresa and a2.numero = fc.numero and a2.letra=fc.letra and a2.ejercicio=fc.ejercicio and fc.ejercicio = {SQLString(contabackup, 0, ' ', false)}   " + System.Environment.NewLine +
                              $"inner join {SQLDatabase(FACTUCERT._NombreAddOn, "estvericer")} ev ON fc.empresa = ev.empresa and fc.ejercicio = ev.ejercicio and fc.numero = ev.numero and fc.letra = ev.letra{System.Environment.NewLine}" +
                              $"left join {SQLDatabase("gestion", "moneda")} m on ev.divisa = m.codigo{System.Environment.NewLine}" +
                              $"left join {SQLDatabase("gestion", "proveed")} p on ev.proveedor = p.codigo {System.Environment.NewLine}" +
                              $"where {lcWheresEmpresa} and {System.Environment.NewLine}" +
                              $"{lcWheresEjercicio} and {System.Environment.NewLine}" +
                              $"ev.tiporeg in (4, 5, 6, 7) and {System.Environment.NewLine}" +
                              $"{lcWheresFechasFactu} {System.Environment.NewLine}" +
                              $"{lcWheresEstado_anuladas} {System.Environment.NewLine}" +
                              $"{lcWheresEstadoAnd_manual_factu}{System.Environment.NewLine}" +
                              $"{lcWheresTipoRegistroFactu} {System.Environment.NewLine}" +
                              $" ";
            }

            // Branches are joined in this order: sales, annulled, purchases, tickets. The single
            // ORDER BY sorts the whole union, so tipoenvio, terminal, guid_emp, fechahora and
            // husohora must be output columns of every branch.
            var lcSql = lcSqlFactu + $" Union All " + lcSqlManual + $" Union All " + lcSqlCompra + " " +
                (!string.IsNullOrWhiteSpace(lcSqlTpv)
                    ? $" Union All " + lcSqlTpv
                    : "") +
                $" Order by tipoenvio, terminal, guid_emp, fechahora, husohora Asc";

            // The return value is ignored, and the table is returned as filled.
            SQLExecParams(lcSql, ref dtRegFactu, parameters, 0, false);

            return dtRegFactu;
        }
    }
}

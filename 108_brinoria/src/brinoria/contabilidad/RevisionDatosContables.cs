/*
 * Runs a set of accounting consistency checks for the current company and returns their findings
 * as rows of one DataTable that the listing framework shows as a report. _DataTable resets every
 * check flag, lets _DeterminarQueRevisionesLanzar turn flags on from the "TipoComprobacion"
 * filters, and then runs each enabled check in a fixed order. Every check either queries the
 * entries, accounts and level tables and appends one row per problem to _dtResultadoComprobacion,
 * or, for the general table rebuild, also rewrites the BAL1, BAL2 and SALDOS tables before
 * appending any failure message. _Navigate later takes one of those rows and opens the entry or
 * the account it points to, switching to the row's exercise for the call and restoring it
 * afterwards.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using brinoria.db;
    using brinoria.functions.Clases;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.listados.Clases;

    /// <summary>
    /// Report listing whose rows are findings. Its state is the eight check flags plus the result
    /// table, which stays the same object across calls to _DataTable and is only cleared between
    /// runs.
    /// </summary>
    public class RevisionDatosContables : Listados
    {
        /// <summary>
        /// Current exercise read from the global variables once per instance; _Navigate compares it
        /// with a row's "ejercicio" to decide whether an exercise switch is needed.
        /// </summary>
        protected string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        /// <summary>
        /// Company code used in every WHERE empresa= filter and written into the "empresa" column
        /// of each result row.
        /// </summary>
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Company currency; the multi-currency imbalance check only sums lines whose divisa
        /// differs from this value.
        /// </summary>
        protected string _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// Length of a level-1 account code. It is the LEFT() width for the level-1 and group
        /// checks, and _Navigate opens the Nivel1 screen for an account of exactly this length.
        /// </summary>
        protected int _nDigito1 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));

        protected int _nDigito2 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));

        protected int _nDigito3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));

        /// <summary>
        /// Length of a level-4 code; used as the LEFT() width when matching entry accounts against
        /// Nivel4 and for Nivel4 navigation.
        /// </summary>
        protected int _nDigito4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));

        /// <summary>
        /// Full account length, taken from the field-length dictionary instead of a global
        /// variable; an account of this length opens the Cuentas screen.
        /// </summary>
        protected int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        protected DateTime _dFechaDesde = DateTime.MinValue;

        protected DateTime _dFechaHasta = DateTime.MaxValue;

        /// <summary>
        /// Eight flags, one per check code "01" to "08" handled in _ActivarMarcas, and _DataTable
        /// runs a check only while its flag is true.
        /// </summary>
        protected bool _lCuadroGeneral;

        protected bool _lAsientosDescuadrados;

        protected bool _lAsientosSinCuentaContable;

        protected bool _lAsientosCuentasContablesInexistentes;

        protected bool _lNivelesCuentasContables;

        protected bool _lCuentasSituacionGrupos12345;

        protected bool _lCuentasSituacionGrupos6789;

        protected bool _lCuentasSituacionInexistentes;

        /// <summary>
        /// Result table whose six columns are added in the constructor; every Rows.Add in this
        /// class passes its values positionally in that order: cuenta, asiento, fecha, descripcion,
        /// empresa, ejercicio.
        /// </summary>
        protected DataTable _dtResultadoComprobacion;

        /// <summary>
        /// Builds the result schema once. The order of the Columns.Add calls must match the
        /// positional Rows.Add calls in every check, so adding or moving a column means changing
        /// all of them.
        /// </summary>
        public RevisionDatosContables()
        {
            this._dtResultadoComprobacion = new System.Data.DataTable();

            this._dtResultadoComprobacion.Columns.Add("cuenta", typeof(string));

            this._dtResultadoComprobacion.Columns.Add("asiento", typeof(int));

            this._dtResultadoComprobacion.Columns.Add("fecha", typeof(System.DateTime));

            this._dtResultadoComprobacion.Columns.Add("descripcion", typeof(string));

            this._dtResultadoComprobacion.Columns.Add("empresa", typeof(string));

            this._dtResultadoComprobacion.Columns.Add("ejercicio", typeof(string));
        }

        public override string _ReportFile => "list_revision_datos_contables.report";

        /// <summary>
        /// Lists the columns the report shows, in report order, and as a side effect resets
        /// _dicDefEntidades so that "asiento" is defined by the NUMERO field of GESTION.ASIENTOS
        /// with a company filter.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llstReportColumns = new List<string>();
                // REPORT columns > devuelve un listado ordenado de las columnas a mostrar.  Normalmente en el mismo orden que el Report.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>() { { "asiento", new DefEntidad { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "", _Empresa = true } } };
                llstReportColumns.Add("asiento");
                llstReportColumns.Add("fecha");
                llstReportColumns.Add("descripcion");
                // The exercise column is only shown when more than one exercise is selected; with
                // a single exercise every row would carry the same value.
                if (this._Ejercicios.Count() > 1)
                {
                    llstReportColumns.Add("ejercicio");
                }

                return llstReportColumns;
            }
        }

        /// <summary>
        /// Produces the report data. The table is cleared first, so the rows returned always come
        /// from this run alone.
        /// </summary>
        public override DataTable _DataTable()
        {
            this._dtResultadoComprobacion.Clear();
            // _ActivarMarcas(List) only ever sets flags to true, so without this reset a check
            // chosen in an earlier run would run again.
            this._ActivarMarcas(false);
            // In the shown branches the decision returns false only when "TipoComprobacionLista"
            // arrives as an empty list; in that case no check runs and the empty table is
            // returned.
            if (this._DeterminarQueRevisionesLanzar())
            {
                // The general table rebuild runs first and appends only its failure messages; the
                // checks after it append rows in the order written here, which is the order the
                // rows appear in the returned table.
                if (this._lCuadroGeneral)
                {
                    this._CuadroGeneral();
                }

                if (this._lAsientosDescuadrados)
                {
                    this._AsientosDescuadrados();
                }

                if (this._lAsientosSinCuentaContable)
                {
                    this._AsientosSinCuentaContable();
                }

                if (this._lAsientosCuentasContablesInexistentes)
                {
                    this._AsientosCuentasContablesInexistentes();
                }

                if (this._lNivelesCuentasContables)
                {
                    this._NivelesCuentasContables();
                }

                if (this._lCuentasSituacionGrupos12345)
                {
                    this._CuentasSituacionGrupos12345();
                }

                if (this._lCuentasSituacionGrupos6789)
                {
                    this._CuentasSituacionGrupos6789();
                }

                if (this._lCuentasSituacionInexistentes)
                {
                    this._CuentasSituacionInexistentes();
                }
            }

            return this._dtResultadoComprobacion;
        }

        /// <summary>
        /// Captions are fixed here; any dictionary passed in by the caller is ignored and replaced
        /// by this one.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            System.Collections.Generic.Dictionary<string, string> _tldTranslate = new System.Collections.Generic.Dictionary<string, string>();
            _tldTranslate.Add("asiento", "Asiento");
            _tldTranslate.Add("fecha", "Fecha");
            _tldTranslate.Add("descripcion", "Descripción");
            _tldTranslate.Add("ejercicio", "Ejercicio");
            base._SetColumnCaptions(_tldTranslate);
        }

        /// <summary>
        /// Width values are passed through to the base class as given; their unit is defined there.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            System.Collections.Generic.Dictionary<string, int> _tldTranslate = new System.Collections.Generic.Dictionary<string, int>();
            _tldTranslate.Add("descripcion", 1500);
            _tldTranslate.Add("asiento", 100);
            _tldTranslate.Add("fecha", 100);
            _tldTranslate.Add("ejercicio", 100);
            base._SetColumnWidth(_tldTranslate);
        }

        /// <summary>
        /// Each key returned here is a tcKeyNavigate value that _Navigate switches on; a key with
        /// no case in _Navigate does nothing.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // devuelve una clave para cada boton de navegación.
                return new Dictionary<string, string> { { "Asiento", "Ver asiento" }, { "Cuenta", "Ver cuenta" } };
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the entry or account named by a result row. Rows with no entry number or no
        /// account, such as the rebuild failure messages, fall through without navigation.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // The framework may call this with no row selected, so a null row is ignored.
            if (trRow == null)
            {
                return;
            }

            switch (tcKeyNavigate)
            {
                case "Asiento":
                    string cEmpresa1 = System.Convert.ToString(trRow["empresa"]);
                    string cNumero = System.Convert.ToString(trRow["asiento"]);

                    if (!string.IsNullOrWhiteSpace(cNumero))
                    {
                        brinoria.functions.Clases.CambioEjercicio CambioEjercicio = null;
                        // The exercise switch only happens when the row's table has an "ejercicio"
                        // column and its value differs from _cAnyActual; rows of the current
                        // exercise navigate directly.
                        if (trRow.Table.Columns.Contains("ejercicio") && this._cAnyActual != Convert.ToString(trRow["ejercicio"]))
                        {
                            CambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                            CambioEjercicio._Cambiar(trRow["ejercicio"].ToString());
                        }

                        // The key list is company and entry number, in that order, both taken as
                        // text from the row.
                        this._Navegar(Pantalla.Asientos, new List<string>() { cEmpresa1, cNumero });
                        // The switch is undone only when one was made, so the user returns to
                        // _cAnyActual after the entry screen has been opened.
                        if (CambioEjercicio != null)
                        {
                            // Cambiamos al año actual
                            CambioEjercicio._Restablecer();
                        }
                    }

                    break;
                case "Cuenta":
                    string cCuenta1 = System.Convert.ToString(trRow["cuenta"]);
                    if (!string.IsNullOrWhiteSpace(cCuenta1))
                    {
                        brinoria.functions.Clases.CambioEjercicio CambioEjercicioCuenta = null;
                        if (trRow.Table.Columns.Contains("ejercicio") && this._cAnyActual != Convert.ToString(trRow["ejercicio"]))
                        {
                            CambioEjercicioCuenta = new brinoria.functions.Clases.CambioEjercicio();
                            CambioEjercicioCuenta._Cambiar(trRow["ejercicio"].ToString());
                        }

                        // The account's length picks the screen. These checks are independent ifs
                        // rather than else-ifs, so if two configured lengths are equal, one
                        // account opens more than one screen; for example, a code with length
                        // equal to _nDigito4 opens Nivel4.
                        if (this._nDigito1 == cCuenta1.Length)
                        {
                            this._Navegar(Pantalla.Nivel1, new List<string>() { cCuenta1 });
                        }

                        if (this._nDigito2 == cCuenta1.Length)
                        {
                            this._Navegar(Pantalla.Nivel2, new List<string>() { cCuenta1 });
                        }

                        if (this._nDigito3 == cCuenta1.Length)
                        {
                            this._Navegar(Pantalla.Nivel3, new List<string>() { cCuenta1 });
                        }

                        if (this._nDigito4 == cCuenta1.Length)
                        {
                            this._Navegar(Pantalla.Nivel4, new List<string>() { cCuenta1 });
                        }

                        // A full-length account, one whose length equals _nDigitos, opens the
                        // Cuentas screen; an account whose length matches none of the five lengths
                        // opens nothing.
                        if (this._nDigitos == cCuenta1.Length)
                        {
                            this._Navegar(Pantalla.Cuentas, new List<string>() { cCuenta1 });
                        }

                        if (CambioEjercicioCuenta != null)
                        {
                            // Cambiamos al año actual
                            CambioEjercicioCuenta._Restablecer();
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Turns the report filters into check flags and reports whether checks should run.
        /// Precedence is: explicit list, then Desde/Hasta range, then single value, and with none
        /// of these all checks are enabled.
        /// </summary>
        protected bool _DeterminarQueRevisionesLanzar()
        {
            bool lReturn = false;
            object loAux = null;
            List<string> tiposRevisionSeleccionados = null;
            string cTipoComprobacionDesde = string.Empty;
            string cTipoComprobacionHasta = string.Empty;

            // With no filter dictionary, or an empty one, every check runs.
            if (this._Filtros != null && this._Filtros.Count > 0)
            {
                this._Filtros.TryGetValue("TipoComprobacionLista", out loAux);

                if (loAux != null)
                {
                    // Selección múltiple,si Orquesta me mete los múltiples por aquí w_cTipoComprobacionLista viene en formato "01,02,03" así que cuelo el split.
                    if (loAux is string)
                    {
                        // A string list is split on commas with no trimming, so "01,02,03" enables
                        // checks 1 to 3, but " 02" with a space would match no code and enable
                        // nothing.
                        tiposRevisionSeleccionados = new List<string>(loAux.ToString().Split(','));
                    }
                    else
                    {
                        // Any non-string value is cast to List<string>, and a value of another
                        // type throws InvalidCastException here.
                        tiposRevisionSeleccionados = ((List<string>)loAux);
                    }

                    // Split always yields at least one element, so this test can only fail for a
                    // list object with no items.
                    if (tiposRevisionSeleccionados != null && tiposRevisionSeleccionados.Count > 0)
                    {
                        this._ActivarMarcas(tiposRevisionSeleccionados);
                        lReturn = true;
                    }
                }
                else
                {
                    this._Filtros.TryGetValue("TipoComprobacionDesde", out loAux);
                    if (loAux != null)
                    {
                        cTipoComprobacionDesde = Convert.ToString(loAux);
                    }

                    loAux = null;
                    this._Filtros.TryGetValue("TipoComprobacionHasta", out loAux);
                    if (loAux != null)
                    {
                        cTipoComprobacionHasta = Convert.ToString(loAux);
                    }

                    // The range is used only when both ends are present; a lone Desde or Hasta
                    // falls through to the single-value branch.
                    if (!string.IsNullOrWhiteSpace(cTipoComprobacionDesde) && !string.IsNullOrWhiteSpace(cTipoComprobacionHasta))
                    {
                        // Si me llega una selección por rango en formato Desde y Hasta,hago un for del rango.En w_cTipoComprobacion viene así "2" y quiero FormatToNumer "02".
                        // El formato de w_cTipoComprobacion me lo está generando Orquesta y aunque defino el formato como FormatToNumber en todos los canales, estaba pasando de Char a Int, y sale.
                        int lnIntDesde = Convert.ToInt32(cTipoComprobacionDesde);
                        int lnIntHasta = Convert.ToInt32(cTipoComprobacionHasta);
                        tiposRevisionSeleccionados = new List<string>();
                        // Each integer is padded to two digits to match the codes in
                        // _ActivarMarcas: Desde "2" and Hasta "4" give "02", "03" and "04". If
                        // Desde is greater than Hasta the list stays empty, no flag is set, and
                        // the method still returns true.
                        for (int i = lnIntDesde; i <= lnIntHasta; i++)
                        {
                            // 1 == "01",2 == "02",etc
                            tiposRevisionSeleccionados.Add(i.ToString("00"));
                        }

                        this._ActivarMarcas(tiposRevisionSeleccionados);
                        lReturn = true;
                    }
                    else
                    {
                        // Filtrado de seleccion única
                        this._Filtros.TryGetValue("TipoComprobacionUnico", out loAux);
                        // The "00" format applies to numeric values, so the integer 2 becomes
                        // "02". A string is not IFormattable, so the format is ignored and the
                        // text is passed through unchanged: "02" stays "02" but "2" matches no
                        // code.
                        if (loAux != null)
                        {
                            tiposRevisionSeleccionados = new List<string>();
                            // El formato de w_cTipoComprobacion me lo está generando Orquesta y aunque defino el formato como FormatToNumber en todos los canales, estaba pasando de Char a Int, y sale.
                            tiposRevisionSeleccionados.Add($"{loAux:00}");
                            this._ActivarMarcas(tiposRevisionSeleccionados);
                            lReturn = true;
                        }
                        else
                        {
                            // No hay filtros para w_cTipoComprobacion3 devolvemos true,ya que,no es obligatorio
                            this._ActivarMarcas(true);
                            lReturn = true;
                        }
                    }
                }
            }
            else
            {
                this._ActivarMarcas(true);
                lReturn = true;
            }

            return lReturn;
        }

        /// <summary>
        /// Sets only the flags whose codes appear in the list. Unknown codes and duplicates are
        /// ignored, and flags already set stay set, which is why _DataTable clears them all first.
        /// </summary>
        protected void _ActivarMarcas(List<string> tiposRevisionSeleccionados)
        {
            if (tiposRevisionSeleccionados != null && tiposRevisionSeleccionados.Count > 0)
            {
                foreach (string cTipo in tiposRevisionSeleccionados)
                {
                    switch (cTipo)
                    {
                        case "01":
                            this._lCuadroGeneral = true;
                            break;
                        case "02":
                            this._lAsientosDescuadrados = true;
                            break;
                        case "03":
                            this._lAsientosSinCuentaContable = true;
                            break;
                        case "04":
                            this._lAsientosCuentasContablesInexistentes = true;
                            break;
                        case "05":
                            this._lNivelesCuentasContables = true;
                            break;
                        case "06":
                            this._lCuentasSituacionGrupos12345 = true;
                            break;
                        case "07":
                            this._lCuentasSituacionGrupos6789 = true;
                            break;
                        case "08":
                            this._lCuentasSituacionInexistentes = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets all eight flags to the same value. _DataTable uses false to reset them, and the "no
        /// selection" paths use true to enable every check.
        /// </summary>
        protected void _ActivarMarcas(bool valor)
        {
            this._lCuadroGeneral = valor;
            this._lAsientosDescuadrados = valor;
            this._lAsientosSinCuentaContable = valor;
            this._lAsientosCuentasContablesInexistentes = valor;
            this._lNivelesCuentasContables = valor;
            this._lCuentasSituacionGrupos12345 = valor;
            this._lCuentasSituacionGrupos6789 = valor;
            this._lCuentasSituacionInexistentes = valor;
        }

        #region Comprobaciones Contables
        /// <summary>
        /// Rebuilds the company's BAL1, BAL2 and SALDOS rows from the entries table. The delete
        /// must come before the fill because the fill only appends rows; without it each run would
        /// add a second copy.
        /// </summary>
        protected void _CuadroGeneral()
        {
            this._CuadroGeneralVaciarTablas();
            this._CuadroGeneralLlenarTablas();
        }

        /// <summary>
        /// Reads the entries three times, split by TIPO into regular, opening and closing sets,
        /// each at account level and at four-character level. It then writes BAL1 from the
        /// account-level sets, BAL2 from the four-character sets, and SALDOS from their merge. Each
        /// of the three writes commits or rolls back on its own.
        /// </summary>
        private void _CuadroGeneralLlenarTablas()
        {
            System.Data.DataTable ldtAsientos = new System.Data.DataTable();
            System.Data.DataTable ldtApertura = new System.Data.DataTable();
            System.Data.DataTable ldtCierre = new System.Data.DataTable();
            System.Data.DataTable ldtCierreSaldos = new System.Data.DataTable();
            System.Data.DataTable ldtAperturaSaldos = new System.Data.DataTable();
            System.Data.DataTable ldtAsientosSaldos = new System.Data.DataTable();
            System.Data.DataTable ldtSaldos = new System.Data.DataTable();

            this._CuadroGeneralAsientos(ref ldtAsientos, ref ldtAsientosSaldos);
            this._CuadroGeneralApertura(ref ldtApertura, ref ldtAperturaSaldos);
            this._CuadroGeneralCierre(ref ldtCierre, ref ldtCierreSaldos);

            // Saldos
            this._CuadroGeneralAsientos(ldtAsientos, ldtApertura, ldtCierre, ref ldtSaldos);

            // Balances 1
            this._CuadroGeneralBal1(ldtAsientos, ldtApertura, ldtCierre);

            // Balances 2 - 4 dígitos
            this._CuadroGeneralBal2(ldtAsientosSaldos, ldtAperturaSaldos, ldtCierreSaldos);

            // Update Saldos tabla
            this._CuadroGeneralSaldos(ldtSaldos);
        }

        /// <summary>
        /// Merges the three account-level sets and reduces them to one row per account: debe and
        /// haber are summed over all periods and types, and año and mes are the largest found. For
        /// example, rows for one account from 2023-05 with debe 100 and 2023-13 with debe 40 give
        /// ssdebe 140, año 2023 and mes 12, since closing months come from real dates. This
        /// overload's ref parameter replaces the caller's table.
        /// </summary>
        private void _CuadroGeneralAsientos(System.Data.DataTable ldtBal1, System.Data.DataTable ldtBal11, System.Data.DataTable ldtBal111, ref System.Data.DataTable ldtSaldos)
        {
            System.Data.DataTable ldtSaldosAux = new System.Data.DataTable();

            // Unimos todas las queries en un mismo datatable
            this._CuadroGeneralAcumular(ref ldtSaldosAux, ldtBal1);
            this._CuadroGeneralAcumular(ref ldtSaldosAux, ldtBal11);
            this._CuadroGeneralAcumular(ref ldtSaldosAux, ldtBal111);

            // The grouping key is the cuenta column only, so an account that appears in two sets,
            // for example in opening and in regular entries, is folded into a single row.
            ldtSaldos = ldtSaldosAux.AsEnumerable().GroupBy(item => new
            {
                cuenta = item.Field<string>("cuenta"),
            }).Select(g => new
            {
                cuenta = g.Key.cuenta,
                año = g.Max(y => y.Field<int>("año")),
                mes = g.Max(y => y.Field<int>("mes")),
                ssdebe = g.Sum(y => y.Field<decimal>("sdebe")),
                sshaber = g.Sum(y => y.Field<decimal>("shaber")),
            }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Fills the closing set from entries of TIPO '2' or '3', grouped per account, year and
        /// month. It has only a company filter, no exercise or date filter, and queries the GESTION
        /// database through SQLExec.
        /// </summary>
        private void _CuadroGeneralCierre(ref System.Data.DataTable ldtBal111, ref System.Data.DataTable ldtBal222)
        {
            // Cierre
            DB.SQLExec("SELECT CUENTA, SUM(DEBE) AS SDEBE, SUM(HABER) AS SHABER, MONTH(FECHA) AS MES, YEAR(FECHA) AS AÑO, MAX(TIPO) AS TIPO FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa= " + DB.SQLString(this._cEmpresa) + " AND (TIPO = '2' OR TIPO = '3')  GROUP BY CUENTA, YEAR(FECHA), MONTH(FECHA) ", ref ldtBal111);
            // Regroups the account-level rows by the first four characters of the account, year,
            // month and tipo, summing debe and haber. Every CUENTA needs at least four characters,
            // because Substring(0, 4) throws on a shorter value.
            ldtBal222 = ldtBal111.AsEnumerable().GroupBy(item => new
            {
                ccuenta = item.Field<string>("CUENTA").Substring(0, 4),
                año = item.Field<int>("AÑO"),
                mes = item.Field<int>("MES"),
                tipo = item.Field<string>("TIPO"),
            })
                                .Select(g => new
                                {
                                    ccuenta = g.Key.ccuenta,
                                    año = g.Key.año,
                                    mes = g.Key.mes,
                                    tipo = g.Key.tipo,
                                    SSDEBE = g.Sum(y => y.Field<decimal>("SDEBE")),
                                    SSHABER = g.Sum(y => y.Field<decimal>("sHaber")),
                                }).OrderBy(c => c.ccuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Same shape as the closing query but for TIPO '1' entries; it fills both the
        /// account-level table and the four-character table and returns the SQL text it ran.
        /// </summary>
        private string _CuadroGeneralApertura(ref System.Data.DataTable ldtBal11, ref System.Data.DataTable ldtBal22)
        {
            // Apertura
            string lcReturn = "SELECT CUENTA, SUM(DEBE) AS SDEBE, SUM(HABER) AS SHABER, MONTH(FECHA) AS MES, YEAR(FECHA) AS AÑO, MAX(TIPO) AS TIPO FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa= " + DB.SQLString(this._cEmpresa) + " AND TIPO = '1'  GROUP BY CUENTA, YEAR(FECHA), MONTH(FECHA) ";
            DB.SQLExec(lcReturn, ref ldtBal11);
            // Four-character regrouping as in the closing set: accounts 4300001 and 4300002 in the
            // same month add up under 4300.
            ldtBal22 = ldtBal11.AsEnumerable().GroupBy(item => new
            {
                ccuenta = item.Field<string>("CUENTA").Substring(0, 4),
                año = item.Field<int>("AÑO"),
                mes = item.Field<int>("MES"),
                tipo = item.Field<string>("TIPO"),
            })
                                .Select(g => new
                                {
                                    ccuenta = g.Key.ccuenta,
                                    año = g.Key.año,
                                    mes = g.Key.mes,
                                    tipo = g.Key.tipo,
                                    SSDEBE = g.Sum(y => y.Field<decimal>("SDEBE")),
                                    SSHABER = g.Sum(y => y.Field<decimal>("sHaber")),
                                }).OrderBy(c => c.ccuenta).__CopyToDataTable();
            return lcReturn;
        }

        /// <summary>
        /// Regular entries are everything whose TIPO is not '1', '2' or '3'. Under SQL comparison
        /// rules a NULL TIPO fails every test, so such entries fall into none of the three sets.
        /// </summary>
        private string _CuadroGeneralAsientos(ref System.Data.DataTable ldtBal1, ref System.Data.DataTable ldtBal2)
        {
            // Asientos
            string lcReturn = "SELECT CUENTA, SUM(DEBE) AS SDEBE, SUM(HABER) AS SHABER, MONTH(FECHA) AS MES, YEAR(FECHA) AS AÑO, MAX(TIPO) AS TIPO FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa= " + DB.SQLString(this._cEmpresa) + " AND TIPO != '1' AND TIPO != '2' AND TIPO != '3'  GROUP BY CUENTA, YEAR(FECHA), MONTH(FECHA) ";
            DB.SQLExec(lcReturn, ref ldtBal1);
            // The tipo from MAX(TIPO) is part of the key, so rows of one four-character prefix and
            // month with different tipos stay separate here.
            ldtBal2 = ldtBal1.AsEnumerable().GroupBy(item => new
            {
                ccuenta = item.Field<string>("CUENTA").Substring(0, 4),
                año = item.Field<int>("AÑO"),
                mes = item.Field<int>("MES"),
                tipo = item.Field<string>("TIPO"),
            })
                                .Select(g => new
                                {
                                    ccuenta = g.Key.ccuenta,
                                    año = g.Key.año,
                                    mes = g.Key.mes,
                                    tipo = g.Key.tipo,
                                    SSDEBE = g.Sum(y => y.Field<decimal>("SDEBE")),
                                    SSHABER = g.Sum(y => y.Field<decimal>("sHaber")),
                                }).OrderBy(c => c.ccuenta).__CopyToDataTable();
            return lcReturn;
        }

        /// <summary>
        /// Writes one SALDOS row per account through a company-filtered view. The view is requeried
        /// before appending so that the batch update targets the company's current rows.
        /// </summary>
        private void _CuadroGeneralSaldos(System.Data.DataTable ldtSaldos)
        {
            // The view starts with an empty company filter value, which is replaced with the real
            // company before _Requery runs.
            _Vista lVistaSALDOS = new _Vista("gestion", "Saldos", new Dictionary<string, object> { { "Empresa", "" } }, true);
            lVistaSALDOS._Filter["Empresa"] = this._cEmpresa;
            lVistaSALDOS._Requery();
            // Column names are looked up as "CUENTA", "SSDEBE" and "SSHABER" although the grouping
            // produced lower-case names; DataRow column lookup falls back to a case-insensitive
            // match when there is no exact one.
            foreach (DataRow row in ldtSaldos.Rows)
            {
                lVistaSALDOS._AppendBlank();
                lVistaSALDOS._Replace("cuenta", Convert.ToString(row["CUENTA"]));
                lVistaSALDOS._Replace("empresa", this._cEmpresa);
                lVistaSALDOS._Replace("debe", Convert.ToDecimal(row["SSDEBE"]));
                lVistaSALDOS._Replace("haber", Convert.ToDecimal(row["SSHABER"]));
            }

            // The whole batch is saved inside one database transaction. On failure a message row
            // with only description and company is added to the result, the view's pending changes
            // are discarded, and the transaction is rolled back.
            DB.SQLBegin();
            if (!lVistaSALDOS._TableUpdate())
            {
                this._dtResultadoComprobacion.Rows.Add(null, null, null, string.Format("No se ha podido actualizar saldos contables"), this._cEmpresa, null);
                lVistaSALDOS._TableRevert();
                DB.SQLRollback();
            }
            else
            {
                DB.SQLCommit();
            }
        }

        /// <summary>
        /// Writes BAL2 from the three four-character sets, giving each row a period code. Regular
        /// rows use the real month, opening rows use month "00" and closing rows use month "13", so
        /// within a year the opening period sorts before January and the closing period after
        /// December.
        /// </summary>
        private void _CuadroGeneralBal2(System.Data.DataTable ldtBal2, System.Data.DataTable ldtBal22, System.Data.DataTable ldtBal222)
        {
            string lcMes = string.Empty;
            string lcMes2 = string.Empty;

            _Vista lVistaBAL2 = new _Vista("gestion", "Bal2", new Dictionary<string, object> { { "Empresa", "" } }, true);
            lVistaBAL2._Filter["Empresa"] = this._cEmpresa;
            lVistaBAL2._Requery();
            foreach (DataRow row in ldtBal2.Rows)
            {
                // For year 2023 and month 5, mes becomes "23" + "05" = "2305" and mes2 becomes
                // "2023" + "05" = "202305". The year must have at least two characters for the
                // last-two-characters step.
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += Convert.ToString(row["MES"]).Trim().PadLeft(2, '0');
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + Convert.ToString(row["MES"]).Trim().PadLeft(2, '0');

                lVistaBAL2._AppendBlank();
                lVistaBAL2._Replace("empresa", this._cEmpresa);
                lVistaBAL2._Replace("cuenta", Convert.ToString(row["CCUENTA"]));
                lVistaBAL2._Replace("debe", Convert.ToDecimal(row["SSDEBE"]));
                lVistaBAL2._Replace("haber", Convert.ToDecimal(row["SSHABER"]));
                lVistaBAL2._Replace("mes", lcMes);
                lVistaBAL2._Replace("mes2", lcMes2);
                lVistaBAL2._Replace("tempo", "");
                lVistaBAL2._Replace("tipo", "");
            }

            // Aperturas
            foreach (DataRow row in ldtBal22.Rows)
            {
                // Opening rows ignore their real month: year 2023 gives mes "2300" and mes2
                // "202300".
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += "00";
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + "00";

                lVistaBAL2._AppendBlank();
                lVistaBAL2._Replace("empresa", this._cEmpresa);
                lVistaBAL2._Replace("cuenta", Convert.ToString(row["CCUENTA"]));
                lVistaBAL2._Replace("debe", Convert.ToDecimal(row["SSDEBE"]));
                lVistaBAL2._Replace("haber", Convert.ToDecimal(row["SSHABER"]));
                lVistaBAL2._Replace("mes", lcMes);
                lVistaBAL2._Replace("mes2", lcMes2);
                lVistaBAL2._Replace("tempo", "");
                lVistaBAL2._Replace("tipo", "");
            }

            // Cierres
            foreach (DataRow row in ldtBal222.Rows)
            {
                // Closing rows ignore their real month: year 2023 gives mes "2313" and mes2
                // "202313".
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += "13";
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + "13";

                lVistaBAL2._AppendBlank();
                lVistaBAL2._Replace("empresa", this._cEmpresa);
                lVistaBAL2._Replace("cuenta", Convert.ToString(row["CCUENTA"]));
                lVistaBAL2._Replace("debe", Convert.ToDecimal(row["SSDEBE"]));
                lVistaBAL2._Replace("haber", Convert.ToDecimal(row["SSHABER"]));
                lVistaBAL2._Replace("mes", lcMes);
                lVistaBAL2._Replace("mes2", lcMes2);
                lVistaBAL2._Replace("tempo", "");
                lVistaBAL2._Replace("tipo", "");
            }

            // BAL2 commits independently of BAL1 and SALDOS, so a failure here leaves the other
            // two tables as their own updates left them.
            DB.SQLBegin();
            if (!lVistaBAL2._TableUpdate())
            {
                this._dtResultadoComprobacion.Rows.Add(null, null, null, string.Format("No se ha podido actualizar balances II"), this._cEmpresa, null);
                lVistaBAL2._TableRevert();
                DB.SQLRollback();
            }
            else
            {
                DB.SQLCommit();
            }
        }

        /// <summary>
        /// Same period coding as _CuadroGeneralBal2 (real month, "00" for opening, "13" for
        /// closing), but at full account level from the raw query tables, and without a "tipo"
        /// value.
        /// </summary>
        private void _CuadroGeneralBal1(System.Data.DataTable ldtBal1, System.Data.DataTable ldtBal11, System.Data.DataTable ldtBal111)
        {
            string lcMes = string.Empty;
            string lcMes2 = string.Empty;

            _Vista lVistaBAL1 = new _Vista("gestion", "Bal1", new Dictionary<string, object> { { "Empresa", "" } }, true);
            lVistaBAL1._Filter["Empresa"] = this._cEmpresa;
            lVistaBAL1._Requery();
            // These rows come straight from SQL, so the column names are the query aliases SDEBE
            // and SHABER instead of the SS names of the grouped tables.
            foreach (DataRow row in ldtBal1.Rows)
            {
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += Convert.ToString(row["MES"]).Trim().PadLeft(2, '0');
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + Convert.ToString(row["MES"]).Trim().PadLeft(2, '0');

                lVistaBAL1._AppendBlank();
                lVistaBAL1._Replace("empresa", this._cEmpresa);
                lVistaBAL1._Replace("cuenta", Convert.ToString(row["CUENTA"]));
                lVistaBAL1._Replace("debe", Convert.ToDecimal(row["SDEBE"]));
                lVistaBAL1._Replace("haber", Convert.ToDecimal(row["SHABER"]));
                lVistaBAL1._Replace("mes", lcMes);
                lVistaBAL1._Replace("mes2", lcMes2);
                lVistaBAL1._Replace("tempo", "");
            }

            // Aperturas
            foreach (DataRow row in ldtBal11.Rows)
            {
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += "00";
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + "00";

                lVistaBAL1._AppendBlank();
                lVistaBAL1._Replace("empresa", this._cEmpresa);
                lVistaBAL1._Replace("cuenta", Convert.ToString(row["CUENTA"]));
                lVistaBAL1._Replace("debe", Convert.ToDecimal(row["SDEBE"]));
                lVistaBAL1._Replace("haber", Convert.ToDecimal(row["SHABER"]));
                lVistaBAL1._Replace("mes", lcMes);
                lVistaBAL1._Replace("mes2", lcMes2);
                lVistaBAL1._Replace("tempo", "");
            }

            // Cierres
            foreach (DataRow row in ldtBal111.Rows)
            {
                lcMes = Convert.ToString(row["AÑO"]).Trim();
                lcMes = lcMes.Substring(lcMes.Length - 2);
                lcMes += "13";
                lcMes2 = Convert.ToString(row["AÑO"]).Trim() + "13";

                lVistaBAL1._AppendBlank();
                lVistaBAL1._Replace("empresa", this._cEmpresa);
                lVistaBAL1._Replace("cuenta", Convert.ToString(row["CUENTA"]));
                lVistaBAL1._Replace("debe", Convert.ToDecimal(row["SDEBE"]));
                lVistaBAL1._Replace("haber", Convert.ToDecimal(row["SHABER"]));
                lVistaBAL1._Replace("mes", lcMes);
                lVistaBAL1._Replace("mes2", lcMes2);
                lVistaBAL1._Replace("tempo", "");
            }

            DB.SQLBegin();
            if (!lVistaBAL1._TableUpdate())
            {
                this._dtResultadoComprobacion.Rows.Add(null, null, null, string.Format("No se ha podido actualizar balances I"), this._cEmpresa, null);
                lVistaBAL1._TableRevert();
                DB.SQLRollback();
            }
            else
            {
                DB.SQLCommit();
            }
        }

        /// <summary>
        /// Removes the company's rows from the three tables rebuilt afterwards. The deletes run
        /// before, and outside, the transactions opened by the fill methods, so a rollback there
        /// does not bring deleted rows back.
        /// </summary>
        private void _CuadroGeneralVaciarTablas()
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "BAL1") + " WHERE empresa= " + DB.SQLString(this._cEmpresa));
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "BAL2") + " WHERE empresa= " + DB.SQLString(this._cEmpresa));
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "SALDOS") + " WHERE empresa= " + DB.SQLString(this._cEmpresa));
        }

        /// <summary>
        /// Runs the company-currency check, which adds "Asiento descuadrado" rows, before the
        /// foreign-currency check, so a result table can list an entry under both descriptions.
        /// </summary>
        protected void _AsientosDescuadrados()
        {
            // Multidivisa
            this._AsientosDescuadradosMoneda();

            // Divisa
            this._AsientosDescuadradosDivisa();
        }

        /// <summary>
        /// Lists each distinct entry number and date with a line whose account is blank-padded to
        /// _nDigito3 characters; for example, with _nDigito3 = 3 the test is cuenta = three spaces.
        /// The date and entry-number filters from the report are appended to the WHERE clause.
        /// </summary>
        protected void _AsientosSinCuentaContable()
        {
            DataTable ldtDatos = new DataTable();

            // SQLExecEjer runs the query over the selected exercises; the loop below reads an
            // "ejercicio" column that this SELECT does not list, so it relies on SQLExecEjer
            // adding it to each row.
            DB.SQLExecEjer("SELECT distinct numero, fecha FROM " + DB.SQLDatabase("", "Asientos") +
                   " WHERE empresa= " + DB.SQLString(this._cEmpresa) + " AND cuenta='" + new string(' ', this._nDigito3) + "' " +
                   this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha") +
                   this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)

                    , ref ldtDatos, base._Ejercicios);

            // DISTINCT on number and date means an entry with several blank-account lines produces
            // one result row.
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDatos.Rows)
                {
                    this._dtResultadoComprobacion.Rows.Add(null, row["numero"], row["fecha"], "Apunte sin cuenta contable", this._cEmpresa, row["ejercicio"]);
                }
            }
        }

        /// <summary>
        /// Lists entry lines whose account is not among the codes of Cuentas; each failing line
        /// gives its own row, so one entry can appear several times.
        /// </summary>
        protected void _AsientosCuentasContablesInexistentes()
        {
            DataTable ldtDatos = new DataTable();

            // The report's date and entry-number filters are added to the outer query and again
            // inside the Cuentas subquery.
            DB.SQLExecEjer("SELECT numero, fecha, cuenta FROM " + DB.SQLDatabase("", "Asientos") +
                   " WHERE empresa= " + DB.SQLString(this._cEmpresa)
                   + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                   + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)

                   + " AND cuenta NOT IN( select codigo FROM " + DB.SQLDatabase("", "Cuentas") + " WHERE 1=1 "
                  + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                   + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false) + ") "

                   , ref ldtDatos, base._Ejercicios);

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDatos.Rows)
                {
                    // Blank accounts are skipped here because _AsientosSinCuentaContable already
                    // reports them.
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], row["numero"], row["fecha"], string.Format("Cuenta {0} inexistente.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the four level checks in order 1 to 4, so each account missing several levels
        /// appears once per missing level, grouped by level.
        /// </summary>
        protected void _NivelesCuentasContables()
        {
            this._NivelesCuentasContablesNivel1();
            this._NivelesCuentasContablesNivel2();
            this._NivelesCuentasContablesNivel3();
            this._NivelesCuentasContablesNivel4();
        }

        /// <summary>
        /// Checks both the Nivel4 definitions of groups 1 to 5 and the entry lines posted to those
        /// groups.
        /// </summary>
        protected void _CuentasSituacionGrupos12345()
        {
            this._CuentasSituacionGrupos12345Cuentas();
            this._CuentasSituacionGrupos12345Asientos();
        }

        /// <summary>
        /// Only the Nivel4 definition check runs for groups 6 to 9.
        /// </summary>
        protected void _CuentasSituacionGrupos6789()
        {
            this._CuentasSituacionGrupos6789Cuentas();
        }

        /// <summary>
        /// Checks that the situation accounts named in Nivel4 exist in Inventar, then that Inventar
        /// codes have a name.
        /// </summary>
        protected void _CuentasSituacionInexistentes()
        {
            this._CuentasSituacionInexistentesCuentas();
            this._CuentasSituacionInexistentesNombres();
        }
        #endregion
        #region Fase 3 Comprobaciones Contables Auxiliares
        #region Asientos descuadrados
        /// <summary>
        /// Adds entries whose foreign-currency amounts do not balance. An entry is reported only
        /// when all of its lines, in any currency, share one divisa, so an entry that mixes two
        /// currencies is never listed by this check.
        /// </summary>
        private void _AsientosDescuadradosDivisa()
        {
            DataTable ldtDivisasporAsiento = new DataTable();

            // Per-entry currency list, built with SQLExec over the Gestion database with only the
            // company and date filters, not per exercise. An entry with lines in two divisas
            // yields two rows here.
            DB.SQLExec("SELECT numero, MAX(fecha) as fecha, divisa FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                        " WHERE empresa= " + DB.SQLString(this._cEmpresa)
                        + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                        + " GROUP BY numero, divisa", ref ldtDivisasporAsiento);

            DataTable ldtDescuadrados = new DataTable();
            // Sums DEBEDIV minus HABERDIV for the lines not in the company currency and keeps
            // entries whose absolute difference, rounded to wn_decimales places, is above zero.
            DB.SQLExecEjer("SELECT numero, MAX(fecha) as fecha, ABS(SUM(DEBEDIV)-SUM(HABERDIV)) as saldo FROM " + DB.SQLDatabase("", "Asientos") +
                    " WHERE empresa= " + DB.SQLString(this._cEmpresa) + " AND divisa != " + DB.SQLString(this._cMoneda)
                   + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                     + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                   + " GROUP BY numero" + string.Format(" HAVING ROUND( ABS(SUM(DEBEDIV)-SUM(HABERDIV)), {0}) > 0.00", System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))), ref ldtDescuadrados, this._Ejercicios);

            if (ldtDescuadrados != null && ldtDescuadrados.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDescuadrados.Rows)
                {
                    //Ejecutar una consulta de los distintos divisa que tienen el numero de asiento
                    int lcNumero = Convert.ToInt32(row["numero"].ToString());
                    // The lookup matches by entry number only and reads numero as int, so the
                    // column must come back as an integer.
                    var ldRowResult = ldtDivisasporAsiento.AsEnumerable().Where(g => g.Field<int>("numero") == lcNumero);
                    // Example: entry 15 with every line in one foreign currency, debediv 200 and
                    // haberdiv 150, gives saldo 50 and a single divisa, so it is reported; the
                    // same entry with one extra company-currency line would have two divisas and
                    // be skipped.
                    if (ldRowResult.Select(g => g.Field<string>("divisa")).Distinct().ToList().Count == 1)
                    {
                        this._dtResultadoComprobacion.Rows.Add(null, row["numero"], row["fecha"], "Asiento descuadrado en multidivisa", this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Reports every entry whose company-currency debit and credit totals differ after rounding
        /// to wn_decimales places, over the selected exercises and report filters.
        /// </summary>
        private void _AsientosDescuadradosMoneda()
        {
            DataTable ldtDescuadrados = new DataTable();
            // With wn_decimales = 2, debe 100.004 against haber 100.00 rounds to 0.00 and is not
            // listed, while 100.01 against 100.00 rounds to 0.01 and is.
            DB.SQLExecEjer("SELECT numero, MAX(fecha) as fecha, ABS(SUM(DEBE)-SUM(HABER)) as saldo FROM " + DB.SQLDatabase("", "Asientos") +
                    " WHERE empresa= " + DB.SQLString(this._cEmpresa)
                   + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                     + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                   + " GROUP BY numero" + string.Format(" HAVING ROUND( ABS(SUM(DEBE)-SUM(HABER)), {0}) > 0.00", System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))), ref ldtDescuadrados, this._Ejercicios);

            if (ldtDescuadrados != null && ldtDescuadrados.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDescuadrados.Rows)
                {
                    this._dtResultadoComprobacion.Rows.Add(null, row["numero"], row["fecha"], "Asiento descuadrado", this._cEmpresa, row["ejercicio"]);
                }
            }
        }
        #endregion
        #region Cuentas de situación
        /// <summary>
        /// Finds Nivel4 codes whose non-empty CTASITUA is not a code in Inventar, over the selected
        /// exercises, with no company or report filter.
        /// </summary>
        private void _CuentasSituacionInexistentesCuentas()
        {
            DataTable ldtCuentasInexistentes = new DataTable();

            // The Nivel4 code is aliased as "nivel" and the situation account as "cuenta", and the
            // loop below places each value in its own part of the result row.
            DB.SQLExecEjer("SELECT ctasitua as cuenta, codigo as nivel " +
                " FROM " + DB.SQLDatabase("", "Nivel4") +
                 " WHERE CTASITUA != ''" +
                 " AND CTASITUA NOT IN( select codigo FROM " + DB.SQLDatabase("", "Inventar") + " ) "
             , ref ldtCuentasInexistentes, this._Ejercicios);

            if (ldtCuentasInexistentes != null && ldtCuentasInexistentes.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentasInexistentes.Rows)
                {
                    // The Nivel4 code goes into the cuenta column, so the Ver cuenta button
                    // navigates by that code's length rather than by the missing situation
                    // account.
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        //OJO Nivel4 por que esta revision es de los Nivel4
                        this._dtResultadoComprobacion.Rows.Add(row["nivel"], null, null, string.Format("Cuenta {0} de situación inexistente definida para el código {1} en el nivel4.", row["cuenta"], row["nivel"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Lists Inventar codes whose nombre is exactly the empty string; under SQL comparison
        /// rules a NULL name does not match this test.
        /// </summary>
        private void _CuentasSituacionInexistentesNombres()
        {
            DataTable ldtCuentasInexistentes = new DataTable();

            DB.SQLExecEjer("SELECT codigo as cuenta " +
            " FROM " + DB.SQLDatabase("", "Inventar") +
             " WHERE nombre = '' "
             , ref ldtCuentasInexistentes, this._Ejercicios);

            if (ldtCuentasInexistentes != null && ldtCuentasInexistentes.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentasInexistentes.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} de situación sin descripción.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Lists Nivel4 codes that do have a situation account and whose first _nDigito1 characters
        /// equal '6', '7', '8' or '9'; with _nDigito1 = 1, code 6290 gives LEFT = '6' and is
        /// listed.
        /// </summary>
        private void _CuentasSituacionGrupos6789Cuentas()
        {
            DataTable ldtCuentasGrupos6789 = new DataTable();

            // Each comparison is against a single character, so the prefix check only matches
            // codes whose LEFT() result is that one character.
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Nivel4") +
                 " WHERE ctasitua != ''" +
                 " AND (LEFT(CODIGO," + this._nDigito1 + ") = '6' " +
                 " OR LEFT(CODIGO," + this._nDigito1 + ") = '7' " +
                 " OR LEFT(CODIGO," + this._nDigito1 + ") = '8' " +
                 " OR LEFT(CODIGO," + this._nDigito1 + ") = '9' )"
             , ref ldtCuentasGrupos6789, this._Ejercicios);

            if (ldtCuentasGrupos6789 != null && ldtCuentasGrupos6789.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentasGrupos6789.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} con cuenta de situación.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Selects entry lines whose first _nDigito1 characters compare above '5' as text, and
        /// whose first _nDigito4 characters are not a Nivel4 code that has a situation account.
        /// </summary>
        private void _CuentasSituacionGrupos6789Asientos()
        {
            DataTable ldtAsientosGrupos6789 = new DataTable();

            // The > '5' test is a string comparison, so with _nDigito1 = 1 an account starting
            // with '6' passes and one starting with '5' does not.
            DB.SQLExecEjer("SELECT cuenta, numero, fecha, LEFT(cuenta," + this._nDigito4 + ") as NIVEL4 " +
                " FROM " + DB.SQLDatabase("", "Asientos") +
                " WHERE empresa= " + DB.SQLString(this._cEmpresa)
                + " AND LEFT(cuenta," + this._nDigito1 + ") > '5' "
                + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + " AND LEFT(cuenta," + this._nDigito4 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel4") + " Where CTASITUA != '' ) "
             , ref ldtAsientosGrupos6789, this._Ejercicios);

            if (ldtAsientosGrupos6789 != null && ldtAsientosGrupos6789.Rows.Count > 0)
            {
                foreach (DataRow row in ldtAsientosGrupos6789.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], row["numero"], row["fecha"], string.Format("Cuenta {0} con movimiento con cuenta de situación.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the groups 6 to 9 definition check: lists Nivel4 codes of groups 1 to 5 whose
        /// ctasitua is the empty string.
        /// </summary>
        private void _CuentasSituacionGrupos12345Cuentas()
        {
            DataTable ldtCuentasGrupos12345 = new DataTable();
            // Only an empty ctasitua matches; a NULL value would not satisfy ctasitua = ''.
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Nivel4") +
                " WHERE ctasitua = ''"
                + " AND (LEFT(CODIGO," + this._nDigito1 + ") = '1' "
                + " OR LEFT(CODIGO," + this._nDigito1 + ") = '2' "
                + " OR LEFT(CODIGO," + this._nDigito1 + ") = '3' "
                + " OR LEFT(CODIGO," + this._nDigito1 + ") = '4' "
                + " OR LEFT(CODIGO," + this._nDigito1 + ") = '5' ) "
                , ref ldtCuentasGrupos12345, this._Ejercicios);

            if (ldtCuentasGrupos12345 != null && ldtCuentasGrupos12345.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentasGrupos12345.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} sin cuenta de situación.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }
        /// <summary>
        /// Lists entry lines of groups 1 to 5 whose level-4 prefix is not a Nivel4 code that has a
        /// situation account, one result row per line.
        /// </summary>
        private void _CuentasSituacionGrupos12345Asientos()
        {
            DataTable ldtAsientosGrupos12345 = new DataTable();

            // With _nDigito1 = 1, an account starting with '4' passes <= '5' and one starting with
            // '6' does not. An account whose level-4 prefix is missing from Nivel4 altogether also
            // passes the NOT IN test and is listed.
            DB.SQLExecEjer("SELECT cuenta, numero, fecha, LEFT(cuenta," + this._nDigito4 + ") as NIVEL4 " +
                " FROM " + DB.SQLDatabase("", "Asientos") +
                " WHERE empresa= " + DB.SQLString(this._cEmpresa)
                + " AND LEFT(cuenta," + this._nDigito1 + ") <= '5' "
                + this._Filtro_Fecha(base._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha")
                + this._Filtro_String(base._Filtros, Listados._Tipo_Filtro_String.Asiento, "", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + " AND LEFT(cuenta," + this._nDigito4 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel4") + " Where CTASITUA != '' ) "
             , ref ldtAsientosGrupos12345, this._Ejercicios);

            if (ldtAsientosGrupos12345 != null && ldtAsientosGrupos12345.Rows.Count > 0)
            {
                foreach (DataRow row in ldtAsientosGrupos12345.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], row["numero"], row["fecha"], string.Format("Cuenta {0} con movimiento sin cuenta de situación.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }
        #endregion

        #region Niveles 
        /// <summary>
        /// Lists accounts whose first _nDigito1 characters are not a Nivel1 code. The same pattern
        /// repeats for levels 2 to 4, each with its own length and table.
        /// </summary>
        private void _NivelesCuentasContablesNivel1()
        {
            DataTable ldtCuentas = new DataTable();
            // Example: with _nDigito1 = 1, account 4300001 is checked as "4" against the Nivel1
            // codes.
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Cuentas") +
                 " WHERE left(codigo," + this._nDigito1 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel1") + ") "
             , ref ldtCuentas, this._Ejercicios);

            if (ldtCuentas != null && ldtCuentas.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentas.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} sin nivel 1.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// With _nDigito2 = 2, account 4300001 is checked as "43" against Nivel2; an account
        /// missing there is listed even if its level-1 prefix exists.
        /// </summary>
        private void _NivelesCuentasContablesNivel2()
        {
            DataTable ldtCuentas = new DataTable();
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Cuentas") +
                 " WHERE left(codigo," + this._nDigito2 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel2") + ") "
             , ref ldtCuentas, this._Ejercicios);

            if (ldtCuentas != null && ldtCuentas.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentas.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} sin nivel 2.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        private void _NivelesCuentasContablesNivel3()
        {
            DataTable ldtCuentas = new DataTable();
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Cuentas") +
                 " WHERE left(codigo," + this._nDigito3 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel3") + ") "
             , ref ldtCuentas, this._Ejercicios);

            if (ldtCuentas != null && ldtCuentas.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentas.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} sin nivel 3.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }

        /// <summary>
        /// Uses _nDigito4, the same prefix length that the situation-account checks use to match
        /// entry lines against Nivel4.
        /// </summary>
        private void _NivelesCuentasContablesNivel4()
        {
            DataTable ldtCuentas = new DataTable();
            DB.SQLExecEjer("SELECT codigo as cuenta " +
                " FROM " + DB.SQLDatabase("", "Cuentas") +
                 " WHERE left(codigo," + this._nDigito4 + ") NOT IN ( select codigo FROM " + DB.SQLDatabase("", "Nivel4") + ") "
             , ref ldtCuentas, this._Ejercicios);

            if (ldtCuentas != null && ldtCuentas.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCuentas.Rows)
                {
                    if (row["cuenta"] != null && !string.IsNullOrWhiteSpace(row["cuenta"].ToString()))
                    {
                        this._dtResultadoComprobacion.Rows.Add(row["cuenta"], null, null, string.Format("Cuenta {0} sin nivel 4.", row["cuenta"]), this._cEmpresa, row["ejercicio"]);
                    }
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Appends a second table to an accumulator for the saldos merge. The first table that has
        /// rows replaces the accumulator through Copy, and later tables with rows are added through
        /// SQLUnionDatatable.
        /// </summary>
        private void _CuadroGeneralAcumular(ref System.Data.DataTable tdtDataTable, System.Data.DataTable tdtDataTable2)
        {
            if (tdtDataTable2 != null)
            {
                // An empty accumulator, including the new DataTable without columns, is replaced
                // by a copy, so it takes the schema of the first table that is merged into it.
                if (tdtDataTable.Rows.Count == 0)
                {
                    tdtDataTable = tdtDataTable2.Copy();
                }
                else
                {
                    // An empty second table is skipped once the accumulator has rows, so empty
                    // sets add nothing to the saldos.
                    if (tdtDataTable2.Rows.Count > 0)
                    {
                        DBfunctions.SQLUnionDatatable(ref tdtDataTable, tdtDataTable2);
                    }
                }
            }
        }
    }
}

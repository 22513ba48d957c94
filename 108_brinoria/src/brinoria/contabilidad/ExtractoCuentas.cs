/*
 * Builds a ledger extract for one account at a time. It queries that account's journal lines
 * (asientos) across the selected exercises, sorts them and computes running debit-minus-credit
 * balances. It can add a prior-balance row, then adds totals and a bold heading row, and feeds the
 * result to a grid and a printed report. The matching accounts are loaded into _dtCuentas and
 * bound to a navigation button bar; each move on that bar sets _bNoCalcularFiltros, so the next
 * run reuses the account list and re-queries only the chosen account's lines. The currency
 * settings in _DivisaConfig decide which amount columns are filtered, summed, masked and shown. In
 * the results grid only the punteo column can be edited, and each tick is written straight back to
 * asientos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.listados.Clases;
using log4net;
using brinoria.objetos;
using System.Runtime.CompilerServices;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.reports;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Listing over the journal lines of a single account; the Listados base class drives
    /// validation, data building, captions, masks, printing and navigation through the overrides
    /// below.
    /// </summary>
    public class ExtractoCuentas : Listados
    {
        private string _cSeparator = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
        /// <summary>
        /// Locale decimal-point character; it is replaced by "." so the amount filter can be
        /// written into SQL as a literal.
        /// </summary>
        private string _cPoint = Convert.ToString(EW_GLOBAL._GetVariable("wc_point"));
        /// <summary>
        /// Active exercise; only rows whose ejercicio is blank or equal to this value may have
        /// their punteo tick changed in the grid.
        /// </summary>
        private string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Distinct accounts (cuenta, nombre) matching the filters, ordered by code; it is the
        /// navigation bar's data source and supplies the account shown when the bar has no current
        /// row.
        /// </summary>
        private DataTable _dtCuentas;
        /// <summary>
        /// Set by the navigation handler so that the next _DataTable run keeps _dtCuentas instead
        /// of querying it again; _DataTable clears it once a result has been built.
        /// </summary>
        private bool _bNoCalcularFiltros;
        /// <summary>
        /// Copy of the lAgrupadoporejercic option, refreshed on each _DataTable run; with more than
        /// one exercise selected it switches from a single TOTAL FINAL row to per-exercise
        /// grouping.
        /// </summary>
        private bool _lAgrupadoporejercicio;
        /// <summary>
        /// Counts consecutive navigation steps that landed on an account with no lines; it caps
        /// automatic skipping at the number of accounts and starts over when data is found.
        /// </summary>
        private int _nContadorBucle;
        /// <summary>
        /// Re-entrancy guard for logrid_CellValueChanged: while that handler flips a refused tick
        /// back, the value change it causes itself is ignored.
        /// </summary>
        private bool _lEvitarRecursivitat;
        /// <summary>
        /// Account code and name currently shown; set in _DataTable and reused for the heading row
        /// and the DefCuenta report filter.
        /// </summary>
        private string _cCuenta = "";
        private string _cNomCuenta = "";
        /// <summary>
        /// Date bounds resolved by _Valid; _dFechaDesde is the cutoff for the prior-balance query,
        /// which counts only lines dated before it.
        /// </summary>
        private DateTime _dFechaDesde;
        private DateTime _dFechaHasta;
        /// <summary>
        /// Invoice loaders created on demand in _Navigate; each is unloaded and set back to null
        /// after every use.
        /// </summary>
        private obveVanFRA obvevanfra;
        private ewDocCompraFACTURA ewdoccomprafactura;

        #region Constructor
        /// <summary>
        /// _Pantalla also names the data source in the print-time conditional format that
        /// _PrintPersonalize builds for the punteo column.
        /// </summary>
        public ExtractoCuentas()
            : base()
        {
            this._Pantalla = "ESTRAC";
            this.VerImportes0 = true;
        }
        #endregion

        #region OVERRIDES Listados
        /// <summary>
        /// Delegates to the shared CSV export; the name is handed on without ref, so this override
        /// never changes the caller's tcNombreFichero.
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            return this.ExportacionCSVGenerica(tcNombreFichero);
        }
        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            // Assigning the results form also builds the navigation bar over _dtCuentas, so
            // _DataTable has to have filled that table first; the change handler is attached
            // before the bar is moved to the first account.
            set
            {
                base._FormListadoResultados = value;
                if (_FormListadoResultados != null)
                {
                    _BotoneraNavegacion = new ewbase.ewBonotera();
                    _BotoneraNavegacion._ValorActual_Change_After +=
                        _oNavegacion__ValorActual_Change_After;
                    _BotoneraNavegacion._DataTableNavegacion = _dtCuentas;
                    _BotoneraNavegacion._GoTo(EW_GLOBAL._AccionsBotonera.Primero);

                    // Showing the form and reordering its columns both apply the punteo editing
                    // rules again, because those rules are per-cell grid settings that need the
                    // grid's rows and columns in place.
                    _FormListadoResultados.Shown += new EventHandler(this._FormListadoResultados_Shown);
                    _FormListadoResultados._AfterColumnReorder += _FormListadoResultados__AfterColumnReorder;
                }
            }
        }

        /// <summary>
        /// Column reordering can leave the per-column read-only settings out of step, so they are
        /// applied again.
        /// </summary>
        private void _FormListadoResultados__AfterColumnReorder()
        {
            _TratamientoColumnaPunteo();
        }

        /// <summary>
        /// Report template used when the extract is printed.
        /// </summary>
        public override string _ReportFile
        {
            get { return "list_extracto_cuentas.report"; }
        }
        /// <summary>
        /// Resolves the date bounds from the filters. A single date sets both ends to that day; a
        /// range is used only when both ends are given; otherwise both ends stay at
        /// DateTime.MinValue. It rejects nothing and returns true with an empty error message.
        /// </summary>
        public override bool _Valid()
        {
            this._Error_Message = "";
            // Reset first, so that bounds left from a previous run do not carry over when the
            // filters now hold no dates.
            _dFechaHasta = _dFechaDesde = DateTime.MinValue;

            DateTime? ldFecha;
            if ((ldFecha = _Filtro_Fecha("FechaUnico")) != null)
                _dFechaHasta = _dFechaDesde = (DateTime)_Filtro_Fecha("FechaUnico");
            else
            {
                if ((ldFecha = _Filtro_Fecha("FechaDesde")) != null)
                {
                    if ((ldFecha = _Filtro_Fecha("FechaHasta")) != null)
                    {
                        _dFechaDesde = (DateTime)_Filtro_Fecha("FechaDesde");
                        _dFechaHasta = (DateTime)_Filtro_Fecha("FechaHasta");
                    }
                }
            }

            // When the listing was opened by direct navigation, all currencies are forced, so base
            // and currency amounts appear together.
            if(_NavegacionDirecta)
            {
                this._DivisaConfig._DivisaTodas = true;
                this._DivisaConfig._DivisaEspecifica = false;
                this._DivisaConfig._DivisaCodigo = "";
            }

            return true;
        }
        /// <summary>
        /// Builds the extract for the current account. It first assembles the filter clauses as SQL
        /// fragments. It then queries the account list (unless reused), an optional prior-balance
        /// sum and the detail lines, accumulates balances, removes unwanted rows and adds total,
        /// prior-balance and heading rows. When no account matches, it returns an empty table with
        /// the detail columns.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtSQL = null;
            DataTable ldtSQLSaldo = null;
            string lcSQL = string.Empty;
            string lcORD1 = string.Empty;

            decimal ldDEB = 0;
            decimal ldHAB = 0;
            decimal ldSaldo = 0;
            decimal ldDEB_DIV = 0;
            decimal ldHAB_DIV = 0;
            decimal ldSaldo_DIV = 0;

            string lcEjercicioUnico = string.Empty;
            DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            this._lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);

            string lcImporte = "";
            //IMPORTES
            decimal ldCantidad = _Filtro_Decimal("ImporteUnico");
            // A nonzero single amount keeps only lines whose debit plus credit reaches it; with
            // _cPoint "," an entry of 100,50 is written as 100.50. Base columns are compared for
            // all currencies or the company currency, and currency columns otherwise.
            if (ldCantidad != 0)
            {
                string lcCantidad = ldCantidad.ToString().Replace(_cPoint, ".");

                if (Convert.ToDecimal(lcCantidad) != 0)
                {
                    if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                        lcImporte = " And (asientos.debe + asientos.haber >= " + lcCantidad + ") ";
                    else
                        lcImporte = " And (asientos.debediv + asientos.haberdiv >= " + lcCantidad + ") ";
                }
            }

            string lcTipoAperturaCierre = "";
            string lcPeriodoHasta = "";
            // Values 0 to 3 pick the allowed entry types through Clases.AsientoTipo.ExtractoCuenta
            // with different flag sets (2 adds no type clause). Each of them also sets
            // lcPeriodoHasta, the before-start-date clause used only by the prior-balance query.
            // Any other value leaves both fragments empty.
            int lnTodosOAperturaCierre = _Opcion_Entero("nAperturaCierreTod", 0);
            if (lnTodosOAperturaCierre == 0)
            {
                lcTipoAperturaCierre = " And (" + Clases.AsientoTipo.ExtractoCuenta(true, true, false) + ") ";
                lcPeriodoHasta = " And asientos.fecha < " + DB.SQLString(this._dFechaDesde); //If con Apertura
            }
            if (lnTodosOAperturaCierre == 1)
            {
                lcTipoAperturaCierre = " And (" + Clases.AsientoTipo.ExtractoCuenta(true, false, true) + ") ";
                lcPeriodoHasta = " And asientos.fecha < " + DB.SQLString(this._dFechaDesde); //If con cierre
            }
            if (lnTodosOAperturaCierre == 2)
            {
                lcPeriodoHasta = " And asientos.fecha < " + DB.SQLString(this._dFechaDesde); //Todos los movimientos     
            }
            if (lnTodosOAperturaCierre == 3)
            {
                lcTipoAperturaCierre = " And (" + Clases.AsientoTipo.ExtractoCuenta(true, false, false) + ") ";
                lcPeriodoHasta = " And asientos.fecha < " + DB.SQLString(this._dFechaDesde); //Con apertura y sin cierre
            }

            string lcPunteo = " ";
            // 1 keeps only ticked lines and 2 only unticked ones; any other value adds no punteo
            // filter. The leading space lets the fragment be appended directly.
            int lnTodosSiNoCombo = _Opcion_Entero("nTodosSiNocombo", 0);
            switch (lnTodosSiNoCombo)
            {
                case 1:
                    lcPunteo += "And asientos.punteo = 1 ";
                    break;
                case 2:
                    lcPunteo += "And asientos.punteo = 0 ";
                    break;
            }

            // Currency clause, empty for all currencies. For the company currency it keeps that
            // currency's lines, minus tipo_mov 33 and 34 and, on accounts whose nivel3 row is
            // flagged cliente or proveedor, minus 23 to 26 as well. For another currency it keeps
            // that currency's lines plus exactly those company-currency lines. Because it refers
            // to nivel3, every query it joins must LEFT JOIN nivel3 on the first three characters
            // of the account.
            string lcDivisa = "";
            if (!_DivisaConfig._DivisaTodas)
                if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                    lcDivisa = " and asientos.divisa = " + DB.SQLString(_DivisaConfig._DivisaCodigo) + "  and ((nivel3.cliente != 1 AND nivel3.proveedor != 1)  OR asientos.tipo_mov not in (23,24,25,26,33,34)) AND asientos.tipo_mov not in (33,34) ";
                else
                    lcDivisa = " and (asientos.divisa = " + DB.SQLString(_DivisaConfig._DivisaCodigo) + " "
                             + String.Format("OR (asientos.divisa = {0} and ", DB.SQLString(EW_GLOBAL._Moneda._Codigo))
                             + " ((asientos.tipo_mov in (23,24,25,26,33,34) and  (nivel3.cliente = 1 OR nivel3.proveedor = 1)) OR asientos.tipo_mov in (33,34)))) "
                             + Environment.NewLine;

            string lcFiltroAsiento = "";
            // Entry-number and counterpart filters are built once and reused in the prior-balance
            // and detail queries; the counterpart filter also narrows the account list.
            lcFiltroAsiento = this._Filtro_String(_Filtros, _Tipo_Filtro_String.Asiento, "asientos", "numero");

            string lcFiltroContraPar = _Filtro_String(_Filtros, _Tipo_Filtro_String.Contrapar, "asientos", "contrapar");
            //FILTROS
            if (!this._bNoCalcularFiltros)
            {
                this._dtCuentas = null;
                lcSQL = "SELECT asientos.cuenta, c.nombre FROM " + DB.SQLDatabase("", "asientos") + " asientos"
                           + " INNER JOIN " + DB.SQLDatabase("", "cuentas") + " c ON asientos.cuenta = c.codigo"
                           + " LEFT JOIN " + DB.SQLDatabase("", "nivel3") + " nivel3 ON nivel3.codigo = SUBSTRING(asientos.cuenta,1,3)"
                           + " WHERE " + EW_GLOBAL._Consolida("asientos.empresa")
                           + _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "asientos", "cuenta")
                           + lcTipoAperturaCierre + lcFiltroContraPar;
                lcSQL += lcDivisa;
                this._dtCuentas = new DataTable();
                // The query runs over every selected exercise, so one account can come back many
                // times. Grouping by code, ordering by code and taking the largest name leaves one
                // row per account.
                DB.SQLExecEjer(lcSQL, ref this._dtCuentas, _Ejercicios);
                _dtCuentas = _dtCuentas.AsEnumerable().GroupBy(row => row.Field<string>("cuenta"))
                                        .OrderBy(grp => grp.Key)
                                        .Select(grp => new { cuenta = grp.Key, nombre = grp.Max(m => m.Field<string>("nombre")) })
                                        .__CopyToDataTable();
            }

            // The account to show is the navigation bar's current row when there is one, otherwise
            // the first listed account.
            if (this._BotoneraNavegacion != null && this._BotoneraNavegacion._CurrentRow != null)
            {
                _cCuenta = this._BotoneraNavegacion._CurrentRow["cuenta"].ToString();
                _cNomCuenta = this._BotoneraNavegacion._CurrentRow["nombre"].ToString();
            }
            else
            {
                // No account matches: an always-false WHERE returns an empty table with the
                // extract's columns, so the grid and the report still get their layout.
                if (_dtCuentas.Rows.Count <= 0)
                {
                    //Sin datos
                    lcSQL = "SELECT asientos.numero,  ";
                    lcSQL += "asientos.empresa, asientos.numero as asiento, asientos.cuenta, asientos.fecha, asientos.definicion, asientos.divisa, asientos.debe, asientos.debediv, asientos.haber, asientos.haberdiv,'' as contrapar, ''as contrapar_nombre,  0000000000.00000 As saldo, 0000000000.00000 as saldodiv, asientos.punteo, asientos.referencia, asientos.linea, asientos.debe + asientos.haber as orden, asientos.factura, cast(0 as bit) as difcambio, cast(0 as bit) As bold ";
                    lcSQL += String.Format("FROM {0} asientos WHERE 1=0 ", DB.SQLDatabase("", "asientos"));
                    ldtSQL = new DataTable();
                    DB.SQLExecEjer(lcSQL, ref ldtSQL, _Ejercicios);
                    return ldtSQL;
                }
                _cCuenta = _dtCuentas.Rows[0]["cuenta"].ToString();
                _cNomCuenta = _dtCuentas.Rows[0]["nombre"].ToString();
            }

            string lcFiltroCuenta = " AND asientos.CUENTA = " + DB.SQLString(_cCuenta);

            // Mostrar acumulado anterior
            if (_Opcion_Logico("lAcumuladoanterior", false))
            {
                // Prior balance: a per-account sum of every line dated before _dFechaDesde. It
                // uses the same amount, type, punteo, currency, entry and counterpart filters, but
                // not the date filter. For a specific foreign currency, the currency amounts are
                // multiplied by a flag that is 0 for the cases the detail query marks as
                // difcambio, so those lines count only in base amounts; otherwise the factor is 1.
                string lcTMEDebediv = string.Empty;
                if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                    lcTMEDebediv = "(CASE WHEN nivel3.CLIENTE = 1 OR nivel3.PROVEEDOR = 1\r\n                                        THEN(CASE WHEN asientos.tipo_mov = 23 OR asientos.tipo_mov = 24 OR asientos.tipo_mov = 25 OR asientos.tipo_mov = 26\r\n                                                   THEN CAST(0 AS BIT)\r\n                                             ELSE CAST(1 AS BIT)\r\n                                             END)\r\n                                  ELSE(CASE WHEN asientos.tipo_mov = 33 OR asientos.tipo_mov = 34\r\n                                             THEN CAST(0 AS BIT)\r\n                                       ELSE CAST(1 AS BIT)\r\n                                       END)\r\n                                  END)";
                else
                    lcTMEDebediv = " CAST(1 AS DECIMAL) ";

                lcSQL = "SELECT asientos.cuenta,SUM(asientos.debe) AS debe, SUM(asientos.haber) AS haber, SUM(asientos.debediv * " + lcTMEDebediv + ") AS debediv,SUM(asientos.haberdiv * " + lcTMEDebediv + ") AS haberdiv, "
                            + "0000000000.00000 As saldo,0000000000.00000 as saldodiv,'' as contrapar, '' as contrapar_nombre, SPACE(15) AS referencia "
                            + "FROM " + DB.SQLDatabase("", "asientos") + " asientos "
                            + "LEFT JOIN " + DB.SQLDatabase("", "nivel3") + " nivel3 on nivel3.codigo = SUBSTRING(asientos.cuenta,1,3) " + Environment.NewLine
                            + "WHERE " + EW_GLOBAL._Consolida("asientos.empresa")
                            + lcFiltroCuenta + lcImporte + lcTipoAperturaCierre + lcPeriodoHasta + lcPunteo + lcDivisa + lcFiltroAsiento + lcFiltroContraPar
                            + "GROUP BY asientos.cuenta ";
                ldtSQLSaldo = new DataTable();
                DB.SQLExecEjer(lcSQL, ref ldtSQLSaldo, _Ejercicios);
            }

            // difcambio is 1 for tipo_mov 23 to 26 on cliente or proveedor accounts and for 33 or
            // 34 on other accounts, and 0 for everything else; with one currency selected, the
            // balance loop uses it to zero the currency amounts.
            string lcTMEDebediv2 = "(CASE WHEN nivel3.CLIENTE = 1 OR nivel3.PROVEEDOR = 1\r\n                                                THEN(CASE WHEN asientos.tipo_mov = 23 OR asientos.tipo_mov = 24 OR asientos.tipo_mov = 25 OR asientos.tipo_mov = 26\r\n                                                            THEN CAST(1 AS BIT)\r\n                                                        ELSE CAST(0 AS BIT)\r\n                                                        END)\r\n                                           ELSE(CASE WHEN asientos.tipo_mov = 33 OR asientos.tipo_mov = 34\r\n                                                       THEN CAST(1 AS BIT)\r\n                                               ELSE CAST(0 AS BIT)\r\n                                               END)\r\n                                           END)";
            // Detail lines of the current account within the date filter. The zero literals
            // reserve the saldo and saldodiv columns for running balances, and orden (debit plus
            // credit) becomes a sort key when an amount filter is set. The counterpart name comes
            // from CUENTAS, joined only for non-empty counterparts.
            lcSQL = "SELECT asientos.numero,  ";
            lcSQL += "asientos.empresa, asientos.numero as asiento, asientos.cuenta, asientos.fecha, asientos.definicion, asientos.divisa, asientos.debe, asientos.debediv " +
                    ", asientos.haber, asientos.haberdiv,COALESCE(contrapar,'') as contrapar, LTRIM(COALESCE(CUENTAS.NOMBRE,'')) as contrapar_nombre, "
                    + " 0000000000.00000 As saldo, 0000000000.00000 as saldodiv, asientos.punteo, asientos.referencia, asientos.linea, " +
                    "asientos.debe + asientos.haber as orden, asientos.factura, " + Environment.NewLine + lcTMEDebediv2 + "  as difcambio " + Environment.NewLine;
                    lcSQL += "FROM " + DB.SQLDatabase("", "asientos") + " asientos " + Environment.NewLine
                            + "LEFT JOIN " + DB.SQLDatabase("", "nivel3") + " nivel3 on nivel3.codigo = SUBSTRING(asientos.cuenta,1,3) " + Environment.NewLine
                            + "LEFT JOIN " + DB.SQLDatabase("", "CUENTAS") + " CUENTAS on CUENTAS.codigo = asientos.contrapar AND asientos.contrapar != '' " + Environment.NewLine
                            + "WHERE " + EW_GLOBAL._Consolida("asientos.empresa");
            lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "asientos", "fecha");
            lcSQL += lcFiltroCuenta + lcImporte + lcTipoAperturaCierre + lcPunteo + lcDivisa + lcFiltroAsiento + lcFiltroContraPar;

            ldtSQL = new DataTable();
            DB.SQLExecEjer(lcSQL, ref ldtSQL, _Ejercicios);

            // Sort order: exercise, then orden when an amount filter was given, then date, entry
            // number and line. ejercicio is read here although the SELECT does not name it, so it
            // is present in what SQLExecEjer returns. ToTable makes the order physical so the
            // running balance follows it.
            lcORD1 = "ejercicio, ";
            if(ldCantidad != 0)
                lcORD1 += "orden, ";
            lcORD1 += "fecha, numero, linea ";
            ldtSQL.DefaultView.Sort = lcORD1;
            ldtSQL = ldtSQL.DefaultView.ToTable();
            // Running balances over the sorted lines, carried across exercises: with debe 100 and
            // haber 30, then debe 0 and haber 50, saldo reads 70 and then 20. With one currency
            // selected, difcambio lines have their currency amounts set to 0 first, so they add
            // nothing to saldodiv.
            decimal lnSaldoParcial = 0;
            decimal lnSaldoParcialDiv = 0;

            foreach (DataRow ldtRowEach in ldtSQL.Rows)
            {
                if(!_DivisaConfig._DivisaTodas)
                {
                    if(Convert.ToBoolean(ldtRowEach["difcambio"]))
                    {
                        ldtRowEach["debediv"] = 0;
                        ldtRowEach["haberdiv"] = 0;
                    }
                }
                lnSaldoParcial += Convert.ToDecimal(ldtRowEach["debe"]) - Convert.ToDecimal(ldtRowEach["haber"]);
                lnSaldoParcialDiv += Convert.ToDecimal(ldtRowEach["debediv"]) - Convert.ToDecimal(ldtRowEach["haberdiv"]);
                ldtRowEach["saldo"] = lnSaldoParcial;
                ldtRowEach["saldodiv"] = lnSaldoParcialDiv;
            }

            //Excluir cuentas consolidadas del extracto
            if (this._Opcion_Logico("lExcluircuentascons",false) & !this._Opcion_Logico("lAcumuladoanterior",false))
            {
                // Runs only without the prior-balance option. Per-account debe minus haber (or the
                // currency pair for a foreign currency) decides what survives, and rows of an
                // account whose total is zero are dropped. With a single account queried, this
                // keeps or empties the whole extract, and the balances were computed before this
                // step.
                if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                {
                    DataTable ldtSQLCuentas = ldtSQL.AsEnumerable()
                        .GroupBy(row => row.Field<string>("cuenta"))
                        .Select(grp => new { cuenta = grp.Key, saldo = grp.Sum(d => d.Field<decimal>("debe")) - grp.Sum(d => d.Field<decimal>("haber")) }).__CopyToDataTable();
                    ldtSQL = (from a in ldtSQL.AsEnumerable()
                              join b in ldtSQLCuentas.AsEnumerable() on a.Field<string>("cuenta") equals b.Field<string>("cuenta")
                              where b.Field<decimal>("saldo") != 0
                              select a).__CopyToDataTable();
                }
                else
                {
                    DataTable ldtSQLCuentas = ldtSQL.AsEnumerable()
                        .GroupBy(row => row.Field<string>("cuenta"))
                        .Select(grp => new { cuenta = grp.Key, saldodiv = grp.Sum(d => d.Field<decimal>("debediv")) - grp.Sum(d => d.Field<decimal>("haberdiv")) }).__CopyToDataTable();
                    ldtSQL = (from a in ldtSQL.AsEnumerable()
                              join b in ldtSQLCuentas.AsEnumerable() on a.Field<string>("cuenta") equals b.Field<string>("cuenta")
                              where b.Field<decimal>("saldodiv") != 0
                              select a).__CopyToDataTable();
                }
            }

            //Excluir movimientos sin importe
            if (!this._Opcion_Logico("lIncluirmovimientos", false))
            {
                // Unless zero-amount lines are wanted, lines with no amount are removed. In base
                // mode debe plus haber must be nonzero; in foreign mode it is the sum of all four
                // amount columns. A copy without columns (nothing matched) is not used; the
                // original is emptied instead, so its schema survives.
                DataTable ldtSQLMovimientos = ldtSQL.DefaultView.ToTable();
                if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                    ldtSQLMovimientos = ldtSQL.AsEnumerable()
                        .Where(row => row.Field<decimal>("debe") + row.Field<decimal>("haber") != 0).__CopyToDataTable();
                else
                    ldtSQLMovimientos = ldtSQL.AsEnumerable()
                        .Where(row => row.Field<decimal>("debediv") + row.Field<decimal>("haberdiv") + row.Field<decimal>("debe") + row.Field<decimal>("haber") != 0).__CopyToDataTable();

                if (ldtSQLMovimientos.Columns.Count > 0)
                    ldtSQL = ldtSQLMovimientos.DefaultView.ToTable();
                else
                    ldtSQL.Rows.Clear();
            }

            // The exercise of the first remaining line labels the prior-balance row; the
            // prior-balance query's exercise replaces it when that query returned a row.
            lcEjercicioUnico = "";
            if (ldtSQL.Rows.Count > 0)
                lcEjercicioUnico = Convert.ToString(ldtSQL.Rows[0]["EJERCICIO"]);

            if (this._Opcion_Logico("lAcumuladoanterior",false))  //Añadiamos los saldos actuales y creamos una nueva fila con los saldos anteriores
            {
                DataRow ldtRowSumaAnterior = null;
                // The prior balance is added to every line's running balance and to the final
                // balances: with prior debe 500 and haber 200, a line showing saldo 70 becomes
                // 370. A SUMA ANTERIOR row with these sums, or zeros when nothing came back, is
                // inserted as the first row.
                if (ldtSQLSaldo.Rows.Count > 0)
                {
                    ldDEB = Convert.ToDecimal(ldtSQLSaldo.Rows[0]["debe"]);
                    ldHAB = Convert.ToDecimal(ldtSQLSaldo.Rows[0]["haber"]);
                    ldSaldo = ldDEB - ldHAB;
                    ldDEB_DIV = Convert.ToDecimal(ldtSQLSaldo.Rows[0]["debediv"]);
                    ldHAB_DIV = Convert.ToDecimal(ldtSQLSaldo.Rows[0]["haberdiv"]);
                    ldSaldo_DIV = ldDEB_DIV - ldHAB_DIV;
                    lnSaldoParcial += ldSaldo;
                    lnSaldoParcialDiv += ldSaldo_DIV;
                    foreach (DataRow ldtRowEach in ldtSQL.Rows)
                    {
                        ldtRowEach["saldo"] = (decimal)ldtRowEach["saldo"] + ldSaldo;
                        ldtRowEach["saldodiv"] = (decimal)ldtRowEach["saldodiv"] + ldSaldo_DIV;
                    }
                    lcEjercicioUnico = Convert.ToString(ldtSQLSaldo.Rows[0]["EJERCICIO"]);
                }

                ldtRowSumaAnterior = ldtSQL.NewRow();
                ldtRowSumaAnterior["ejercicio"] = lcEjercicioUnico;
                ldtRowSumaAnterior["definicion"] = "SUMA ANTERIOR";
                ldtRowSumaAnterior["debe"] = ldDEB;
                ldtRowSumaAnterior["haber"] = ldHAB;
                ldtRowSumaAnterior["saldo"] = ldSaldo;
                ldtRowSumaAnterior["debediv"] = ldDEB_DIV;
                ldtRowSumaAnterior["haberdiv"] = ldHAB_DIV;
                ldtRowSumaAnterior["saldodiv"] = ldSaldo_DIV;
                ldtSQL.Rows.InsertAt(ldtRowSumaAnterior, 0);
            }

            if (ldtSQL.Rows.Count > 0)
            {
                // Only debe and haber are totalled for the company currency, and the currency pair
                // as well otherwise. Only the code is compared, so the all-currencies setting
                // takes the four-column branch unless its code equals the company currency.
                int lnCurrency = 6;
                List<string> Names;
                string columnaDeAgrupacion = string.Empty;
                if(_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                    Names = new List<string> { "debe", "haber" };
                else
                    Names = new List<string> { "debe", "haber","debediv","haberdiv" };

                // With several exercises and grouping on, __Agrupar groups by EJERCICIO and writes
                // labels into a titulo column; otherwise __Totalizar appends a TOTAL FINAL row.
                // Both paths leave the total as the last row.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && ldtSQL.Rows.Count > 0)
                {
                    //Indicamos tambien aqui el nombre de la columna a sumar
                    //Agrupamos y con el valor de "titulo" visualizamos el valor para la columna
                    List<string> columnaAgrupacion = new List<string>() { "EJERCICIO" };
                    List<string> columnaTotaliza = new List<string>() { "EJERCICIO" };
                    ldtSQL = ldtSQL.__Agrupar(columnaAgrupacion, columnaTotaliza, Names, true, "titulo", false, "");
                    columnaDeAgrupacion = "titulo";
                }
                else
                {
                    ldtSQL.__Totalizar(Names, lnCurrency, "TOTAL FINAL", Listados._Operacion_Calculo.Suma, "");
                    columnaDeAgrupacion = "EJERCICIO";
                }
                // saldo is not among the totalled columns, so the total row takes the final
                // running balance, which includes any prior balance.
                ldtSQL.Rows[ldtSQL.Rows.Count - 1]["saldo"] = lnSaldoParcial;

                // multiejercicio is placed first and copies the grouping label (titulo or
                // EJERCICIO); _ReportColumns shows it only when more than one exercise is
                // selected.
                ldtSQL.Columns.Add("multiejercicio", typeof(string));
                ldtSQL.Columns["multiejercicio"].SetOrdinal(0);
                foreach (DataRow ldtRowEach in ldtSQL.Rows)
                {
                    ldtRowEach["multiejercicio"] = ldtRowEach[columnaDeAgrupacion];

                    // Row 0 is where the SUMA ANTERIOR row was inserted, so finding that label
                    // marks the first row bold.
                    if (_Opcion_Logico("lAcumuladoanterior",false) && Convert.ToString(ldtRowEach["definicion"]) == "SUMA ANTERIOR")
                    {
                        ldtSQL.Rows[0]["bold"] = true;
                    }
                }

                // For a currency other than the company one, the total row's saldodiv is likewise
                // set to the final currency running balance.
                if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                    ldtSQL.Rows[ldtSQL.Rows.Count - 1]["saldodiv"] = lnSaldoParcialDiv;
            }

            // Clearing the flag makes the next run query the account list again, unless the
            // navigation handler sets it first.
            this._bNoCalcularFiltros = false;
            // Heading row on top: account code and name, totals copied from the last row, and bold
            // set so that punteo is hidden or locked on it.
            if (ldtSQL.Rows.Count > 0)
            {
                DataRow ldtRowCuenta = ldtSQL.NewRow();
                ldtRowCuenta["definicion"] = "Extracto de la cuenta: " + _cCuenta.Trim() + " - " + _cNomCuenta.Trim();
                ldtRowCuenta["debe"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["debe"];
                ldtRowCuenta["haber"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["haber"];
                ldtRowCuenta["saldo"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["saldo"];
                if(_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    ldtRowCuenta["debediv"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["debediv"];
                    ldtRowCuenta["haberdiv"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["haberdiv"];
                    ldtRowCuenta["saldodiv"] = ldtSQL.Rows[ldtSQL.Rows.Count - 1]["saldodiv"];
                }
                ldtRowCuenta["bold"] = true;
                ldtSQL.Rows.InsertAt(ldtRowCuenta, 0);
            }

            // Currency codes are replaced by their symbols, and each code is resolved once per run
            // through the dictionary. Rows with a blank or null code, such as the added heading
            // row, are left alone.
            if(ldtSQL.Rows.Count>0)
            {
                string lcDefinicionDivisa;
                string lcCodigoDivisa;
                Dictionary<string, string> dicCompanyDefinicion = new Dictionary<string,string>();
                foreach(DataRow ldtRW in ldtSQL.Rows)
                {
                    lcCodigoDivisa = Convert.ToString(ldtRW["divisa"]).Trim();
                    if(!string.IsNullOrEmpty(lcCodigoDivisa))
                    {
                        if (dicCompanyDefinicion.ContainsKey(lcCodigoDivisa))
                            lcDefinicionDivisa = dicCompanyDefinicion[lcCodigoDivisa];
                        else
                        {
                            lcDefinicionDivisa = new Divisa(lcCodigoDivisa)._ObtenerSimboloDivisa();
                            dicCompanyDefinicion.Add(lcCodigoDivisa, lcDefinicionDivisa);
                        }
                        ldtRW["divisa"] = lcDefinicionDivisa;
                    }
                }
            }

            // Applied last, after every total and balance has been computed from the numeric
            // values.
            FUNCTIONS.VaciarSiCero(ldtSQL, new string[] { "debe", "haber", "debediv", "haberdiv" });

            return ldtSQL;
        }

        /// <summary>
        /// Prepares the table for printing. The punteo column gets a conditional format that hides
        /// it on rows whose bold field is true, read from the data source named by _Pantalla, and
        /// it prints in bold. Keys are overwritten when present and added otherwise, because adding
        /// an existing key to ExtendedProperties throws.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if(tdtDataTableListado.Columns.Contains("punteo"))
            {
                string lcCFormatFunc;
                lcCFormatFunc =  "if CString([" + this._Pantalla + "].bold) = \"true\" then " +
                                 "begin" +
                                 "\tVisible := False; " +
                                 "end";
                if (tdtDataTableListado.Columns["punteo"].ExtendedProperties.Contains("ConditionalFormating"))
                    tdtDataTableListado.Columns["punteo"].ExtendedProperties["ConditionalFormating"] = lcCFormatFunc;
                else
                    tdtDataTableListado.Columns["punteo"].ExtendedProperties.Add("ConditionalFormating", lcCFormatFunc);

                if(tdtDataTableListado.Columns["punteo"].ExtendedProperties.Contains("TextStyleBold"))
                    tdtDataTableListado.Columns["punteo"].ExtendedProperties["TextStyleBold"] = true;
                else
                    tdtDataTableListado.Columns["punteo"].ExtendedProperties.Add("TextStyleBold", true);
            }

            foreach(DataColumn ldcCol in tdtDataTableListado.Columns)
            {
                // Captions lose the leading @ added by _SetColumnCaptions and shorten (Divisa) to
                // (Div), so @Debe(Divisa) prints as Debe(Div).
                if (ldcCol.Caption.StartsWith("@"))
                    ldcCol.Caption = ldcCol.Caption.Substring(1);
                
                if (ldcCol.Caption.Contains("(Divisa)"))
                    ldcCol.Caption = ldcCol.Caption.Replace("(Divisa)", "(Div)");
                    
            }
            

            return base._PrintPersonalize(tdtDataTableListado);
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lcReportColumns = new List<string>();

                // Entity definitions are rebuilt on every read: numero links to ASIENTOS.NUMERO
                // together with linea, and linea to ASIENTOS.LINEA.
                this._dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                _dicDefEntidades.Add("numero", new DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ASIENTOS",
                    _Campo = "NUMERO",
                    _Relacion = "linea",
                    _Empresa = true
                });
                _dicDefEntidades.Add("linea", new DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ASIENTOS",
                    _Campo = "LINEA",
                    _Relacion = ""
                });

                if (_Ejercicios.Length > 1)
                    lcReportColumns.Add("multiejercicio");

                lcReportColumns.Add("numero");
                lcReportColumns.Add("fecha");
                lcReportColumns.Add("definicion");
                lcReportColumns.Add("divisa");
                // All currencies shows base and currency debit and credit with base saldo only;
                // another currency adds saldodiv; the company currency shows base amounts only.
                if (_DivisaConfig._DivisaTodas)
                {
                    lcReportColumns.Add("debe");
                    lcReportColumns.Add("debediv");
                    lcReportColumns.Add("haber");
                    lcReportColumns.Add("haberdiv");
                    lcReportColumns.Add("saldo");
                }
                else
                {
                    if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                    {
                        lcReportColumns.Add("debe");
                        lcReportColumns.Add("debediv");
                        lcReportColumns.Add("haber");
                        lcReportColumns.Add("haberdiv");
                        lcReportColumns.Add("saldo");
                        lcReportColumns.Add("saldodiv");
                    }
                    else
                    {
                        lcReportColumns.Add("debe");
                        lcReportColumns.Add("haber");
                        lcReportColumns.Add("saldo");
                    }
                }
                lcReportColumns.Add("contrapar");
                lcReportColumns.Add("contrapar_nombre");
                lcReportColumns.Add("punteo");
                if (this._Opcion_Logico("lIncluirreferenciad",false))
                    lcReportColumns.Add("referencia");

                return lcReportColumns;
            }
        }
        /// <summary>
        /// Base amount columns get the company amount mask and currency columns get the selected
        /// currency's mask; nothing happens until results exist.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (this._Resultados == null)
                return;
            foreach (DataColumn ldcCell in this._Resultados.Columns)
            {
                switch (ldcCell.ColumnName.ToString().Trim())
                {
                    case "debe":
                    case "haber":
                    case "saldo":
                        ldcCell.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "debediv":
                    case "haberdiv":
                    case "saldodiv":
                        ldcCell.ExtendedProperties.Add("Mascara", this._DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// When wl_divisaconta is set, the currency captions get a suffix: (Divisa) for all
        /// currencies or the selected currency's symbol. The @ prefix is removed again at print
        /// time, and the current account is registered as the DefCuenta report filter.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string lcContext="";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta")))
                lcContext = String.Format("({0})", _DivisaConfig._DivisaTodas?"Divisa":new Divisa(_DivisaConfig._DivisaCodigo)._ObtenerSimboloDivisa());
                
            Dictionary<string, string> ldDictio = new Dictionary<string, string>()
            {
                {"multiejercicio", "Ejercicio"},
                {"numero", "Asiento"},
                {"debediv", string.Format("@Debe{0}", lcContext)},
                {"haberdiv", string.Format("@Haber{0}", lcContext)},
                {"saldodiv", string.Format("@Saldo{0}", lcContext)},
            };
            ldDictio.Add("contrapar", "Contrapartida");
            ldDictio.Add("contrapar_nombre", "Definición contrapartida");
            ldDictio.Add("definicion", "Concepto");

            

            this._AddFilterReport("DefCuenta", _cCuenta.Trim() + " - " + _cNomCuenta.Trim(),FilterReportBase.TypeFilter.Text);

            base._SetColumnCaptions(ldDictio);
        }
        /// <summary>
        /// After the base defaults, the opening/closing combo is set to its third entry unless the
        /// listing came from direct navigation; the default currency is then taken from the account
        /// filter control.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            
            if(!_NavegacionDirecta && toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbAperturaCierreTod"))
                ((ewcombobox)toControlsOpciones["cmbAperturaCierreTod"]).SelectedIndex = 2;
            
            SetDefaultDivisaDesdeFiltro("txtCuentaDesdeHasta");
        }
        /// <summary>
        /// Keys must match the cases in _Navigate; the getter always returns this fixed pair, so a
        /// value given to the setter only reaches the base class.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Asiento", "Ver asiento"},
                    { "Factura", "Ver factura"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Opens the entry or the invoice behind a row, keyed by the configured company and the
        /// row's numero and ejercicio. Both are refused with a message in a consolidated company
        /// (wl_normal false). Opening the entry does nothing when any key is blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcNumero = Convert.ToString(trRow["numero"]);
            string lcEjercicio = Convert.ToString(trRow["ejercicio"]);

            switch (tcKeyNavigate)
            {
                case "Asiento":
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                    {
                        if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcNumero) && !String.IsNullOrWhiteSpace(lcEjercicio))
                            _Navegar(Pantalla.Asientos, new List<string>() { lcEmpresa, lcNumero, lcEjercicio });
                    }
                    else
                        FUNCTIONS._MessageBox("No se puede navegar al asiento en una empresa consolidada", "Empresa consolidada",
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    break;
                case "Factura":
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                    {
                        Boolean lfactser = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
                        Boolean llserfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

                        string lcFactura = "";
                        string lcProveedor = string.Empty;
                        string lcSerie = string.Empty;
                        string lcNumeroFact = string.Empty;

                        DataTable ldtFacturas = new DataTable();
                        // The entry's invoice lines are read from the row's exercise only, ordered
                        // by proveedor descending, so the last row has the lowest supplier code
                        // and a blank supplier comes last. With lines for P01 and blank, the blank
                        // one is picked and the invoice is treated as a sale.
                        DB.SQLExecEjer("SELECT factura, proveedor FROM " + DB.SQLDatabase("", "Asientos") +
                                       " WHERE empresa = " + DB.SQLString(lcEmpresa) +
                                       " AND numero = " + DB.SQLString(lcNumero) +
                                       " AND factura <> '' ORDER BY proveedor DESC", ref ldtFacturas, new string[] { lcEjercicio });
                        if (ldtFacturas != null && ldtFacturas.Rows.Count > 0)
                        {
                            lcFactura = ldtFacturas.Rows[ldtFacturas.Rows.Count - 1]["factura"].ToString();
                            lcProveedor = ldtFacturas.Rows[ldtFacturas.Rows.Count - 1]["proveedor"].ToString();

                            if (string.IsNullOrWhiteSpace(lcProveedor))
                            {
                                //Es factura de venta
                                if (obvevanfra == null)
                                    obvevanfra = new obveVanFRA();
                                // With both wl_factser and wl_serfact set, the first two
                                // characters are the series and the rest is the number
                                // right-aligned in 8, so "A 123" gives series "A " and number
                                // "123" padded to 8. Otherwise the trimmed value is right-aligned
                                // in 10 with no series.
                                if (lfactser && llserfact)
                                {
                                    lcSerie = lcFactura.Substring(0, 2);
                                    lcNumeroFact = lcFactura.Substring(2).Trim().PadLeft(8);
                                }
                                else
                                    lcNumeroFact = lcFactura.Trim().PadLeft(10);

                                if (obvevanfra._Load(lcEmpresa, lcNumeroFact, lcSerie, lcEjercicio))
                                    _Navegar(Pantalla.Factuven, new List<string>() { lcEmpresa, lcNumeroFact, lcSerie, lcEjercicio });
                                else
                                    FUNCTIONS._MessageBox("El nº de factura " + lcNumeroFact.Trim() + " no ha sido entrada desde la gestión de venta." +
                                                   Environment.NewLine + "No se puede visualizar la factura de venta.", "Ver factura",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                                // The loader is unloaded and dropped whether or not the invoice
                                // was found.
                                obvevanfra._DescargarDatos();
                                obvevanfra = null;
                            }
                            else
                            {
                                //Es factura de compra
                                if (ewdoccomprafactura == null)
                                    ewdoccomprafactura = new ewDocCompraFACTURA();
                                ewdoccomprafactura._Empresa = lcEmpresa;
                                // If the last line's invoice does not load, the first line's
                                // invoice number is tried with the same supplier before the
                                // invoice is reported missing.
                                if (ewdoccomprafactura._Load(lcEmpresa, lcFactura, lcProveedor, lcEjercicio))
                                    _Navegar(Pantalla.FactuCom, new List<string>() { lcEmpresa, lcFactura, lcProveedor, lcEjercicio });
                                else
                                {
                                    lcFactura = ldtFacturas.Rows[0]["factura"].ToString();
                                    if (ewdoccomprafactura._Load(lcEmpresa, lcFactura, lcProveedor, lcEjercicio))
                                        _Navegar(Pantalla.FactuCom, new List<string>() { lcEmpresa, lcFactura, lcProveedor, lcEjercicio });
                                    else
                                        FUNCTIONS._MessageBox("El nº de factura " + lcFactura.Trim() + " del proveedor " + lcProveedor + " no ha sido entrada desde la gestión de compras." +
                                                   Environment.NewLine + "No se puede visualizar la factura de compra.", "Ver factura",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                                }
                                ewdoccomprafactura._DescargarDatos();
                                ewdoccomprafactura = null;
                            }
                        }
                        // lcFactura is still empty only when the entry has no line carrying an
                        // invoice.
                        if (string.IsNullOrWhiteSpace(lcFactura))
                            FUNCTIONS._MessageBox("El asiento no pertenece a ninguna factura.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    }
                    else
                        FUNCTIONS._MessageBox("No se puede navegar a la factura en una empresa consolidada", "Empresa consolidada",
                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    break;
            }
        }
        /// <summary>
        /// Only the concept column gets a fixed width; the dictionary passed in is ignored.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>();
            ldTranslate.Add("definicion", 400);

            base._SetColumnWidth(ldTranslate);
        }
        #endregion OVERRIDES Listados

        #region METODOS REFACTORIZADOS

        private void _Consultar_Cuentas() {
            string lcSQL;
            _dtCuentas = new DataTable();
            lcSQL = "SELECT distinct a.cuenta, c.nombre FROM " + DB.SQLDatabase("asientos") + " a"
                    + " INNER JOIN " + DB.SQLDatabase("cuentas") + " c ON a.cuenta = c.codigo"
                    + " WHERE " + EW_GLOBAL._Consolida("a.empresa")
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "a", "cuenta");
            DB.SQLExec(lcSQL, ref _dtCuentas);
        }

        /// <summary>
        /// Runs after the navigation bar moves to another account. It sets _bNoCalcularFiltros so
        /// that _Execute rebuilds only that account's lines. It then rebinds the grid, or, when the
        /// account has no lines, keeps moving in the direction of the last action.
        /// </summary>
        private void _oNavegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
        {
            this._bNoCalcularFiltros = true;

            // Nothing happens when the results grid cannot be found.
            gridViewList _gridViewList1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (_gridViewList1 != null)
            {
                DataTable ldtNavegacion = this._Execute();
                if (ldtNavegacion.Rows.Count > 0)
                {
                    _gridViewList1.DataSource = ldtNavegacion;

                    //Cargar bolds si es necesario
                    if (((DataTable)_gridViewList1.DataSource).Columns.Contains("bold"))
                    {
                        // Bold rows get a bold font, and their punteo cell is replaced by a
                        // read-only text cell with no value drawn in the background colour, which
                        // hides the tick box. Grid rows are matched to table rows by position.
                        int lnContaFila = 0;
                        foreach (DataRow ldtRow in ((System.Data.DataTable)_gridViewList1.DataSource).Rows)
                        {
                            if (ldtRow["bold"] != DBNull.Value && Convert.ToBoolean(ldtRow["bold"]))
                            {
                                DataGridViewCellStyle ldgStyle = new DataGridViewCellStyle();
                                ldgStyle.Font = new Font(_gridViewList1.Font, FontStyle.Bold);
                                _gridViewList1.Rows[lnContaFila].DefaultCellStyle = ldgStyle;
                                _gridViewList1.Rows[lnContaFila].Cells["punteo"] = new DataGridViewTextBoxCell();
                                _gridViewList1.Rows[lnContaFila].Cells["punteo"].ReadOnly = true;
                                _gridViewList1.Rows[lnContaFila].Cells["punteo"].Value = DBNull.Value;
                                _gridViewList1.Rows[lnContaFila].Cells["punteo"].Style.ForeColor = _gridViewList1.BackgroundColor;
                                _gridViewList1.Rows[lnContaFila].Cells["punteo"].Style.SelectionForeColor = _gridViewList1._ColorFondoSelCelda;
                            }
                            lnContaFila++;
                        }

                        // The helper columns are removed from the grid only after they have been
                        // used for styling.
                        if (_gridViewList1.Columns.Contains("bold"))
                            _gridViewList1.Columns.Remove("bold");
                        if (_gridViewList1.Columns.Contains("_ids50"))//Si todavía existe en este momento, que no debe existir ya, lo quitamos
                            _gridViewList1.Columns.Remove("_ids50");
                    }
                    _nContadorBucle = 0;
                }
                else
                {
                    // Stops once the number of empty accounts stepped over reaches the number of
                    // accounts: with 5 accounts it stops at the fifth. A list where no account has
                    // lines therefore does not keep moving.
                    _nContadorBucle++;
                    if (_nContadorBucle > _BotoneraNavegacion._DataTableNavegacion.Rows.Count-1)
                        return;

                    // Anterior at the first account and Primero both step forward; Siguiente at
                    // the last account and Ultimo both step back; otherwise Anterior and Siguiente
                    // keep going the same way. Primero and Ultimo do nothing away from their own
                    // end.
                    if (_BotoneraNavegacion._LastAction != null)
                    {
                        switch (_BotoneraNavegacion._LastAction)
                        {
                            case brinoria.@global.EW_GLOBAL._AccionsBotonera.Anterior:
                                //No existen datos con la cuenta, por tanto navegamos hacia atrás o hacia adelante dependiendo de la ubicación como fuente de datos
                                if (_BotoneraNavegacion._CurrentRow == _BotoneraNavegacion._DataTableNavegacion.Rows[0])
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Siguiente);
                                else
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Anterior);
                                break;
                            case brinoria.@global.EW_GLOBAL._AccionsBotonera.Primero:
                                //No existen datos con la cuenta, por tanto navegamos hacia atrás o hacia adelante dependiendo de la ubicación como fuente de datos
                                if (_BotoneraNavegacion._CurrentRow == _BotoneraNavegacion._DataTableNavegacion.Rows[0])
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Siguiente);
                                break;
                            case brinoria.@global.EW_GLOBAL._AccionsBotonera.Siguiente:
                                //No existen datos con la cuenta, por tanto navegamos hacia atrás o hacia adelante dependiendo de la ubicación como fuente de datos
                                if (_BotoneraNavegacion._CurrentRow == _BotoneraNavegacion._DataTableNavegacion.Rows[_BotoneraNavegacion._DataTableNavegacion.Rows.Count-1])
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Anterior);
                                else
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Siguiente);
                                break;
                            case brinoria.@global.EW_GLOBAL._AccionsBotonera.Ultimo:
                                //No existen datos con la cuenta, por tanto navegamos hacia atrás o hacia adelante dependiendo de la ubicación como fuente de datos
                                if (_BotoneraNavegacion._CurrentRow == _BotoneraNavegacion._DataTableNavegacion.Rows[_BotoneraNavegacion._DataTableNavegacion.Rows.Count-1])
                                    _BotoneraNavegacion._GoTo(brinoria.@global.EW_GLOBAL._AccionsBotonera.Anterior);
                                break;
                        }
                    }
                }

                _FormListadoResultados._RefreshAll();
            }
        }

        /// <summary>
        /// Makes only the punteo column editable, then locks punteo on bold rows, matching grid
        /// rows to table rows by position. The grid-level ReadOnly is cleared first, because it
        /// would otherwise lock every cell.
        /// </summary>
        private void _TratamientoColumnaPunteo()
        {
            gridViewList _gridViewList1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (_gridViewList1 != null)
            {
                _gridViewList1.ReadOnly = false;

                foreach (DataGridViewColumn col in _gridViewList1.Columns)
                {
                    if (col == _gridViewList1.Columns["punteo"])
                        col.ReadOnly = false;
                    else
                        col.ReadOnly = true;
                }

                int lnFila = 0;
                foreach (DataRow ldwRow in ((DataTable)_gridViewList1.DataSource).Rows)
                {
                    if (ldwRow["bold"] != DBNull.Value && Convert.ToBoolean(ldwRow["bold"]))
                    {
                        _gridViewList1.Rows[lnFila].Cells["punteo"].ReadOnly = true;
                    }
                    lnFila++;
                }
            }
        }

        //Quan els widgets ja s'han pintat
        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            _TratamientoColumnaPunteo();

            gridViewList _gridViewList1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (_gridViewList1 != null)
            {
                // Handlers are attached once the form is shown. A tick then flows through the
                // dirty-state commit and the value-change handler to the database update.
                _gridViewList1.CellValueChanged += new DataGridViewCellEventHandler(logrid_CellValueChanged);
                _gridViewList1.CurrentCellDirtyStateChanged += new EventHandler(logrid_CurrentCellDirtyStateChanged);
                _gridViewList1.DataError += new DataGridViewDataErrorEventHandler(Logrid_DataError);
                _gridViewList1.ReadOnlyChanged += new EventHandler(Logrid_ReadOnlyChanged);
            }
        }

        /// <summary>
        /// Changing the grid's ReadOnly flag affects every cell, so the punteo-only rule is applied
        /// again. The false assignment inside _TratamientoColumnaPunteo changes nothing when the
        /// flag is already false.
        /// </summary>
        private void Logrid_ReadOnlyChanged(object sender, EventArgs e)
        {
            _TratamientoColumnaPunteo();
        }

        /// <summary>
        /// Handling DataError with Cancel set keeps the grid from showing its default error dialog.
        /// </summary>
        private void Logrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Committing as soon as the cell is dirty makes a tick-box click raise CellValueChanged at
        /// once rather than when the cell loses focus.
        /// </summary>
        void logrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList logrid = (gridViewList)sender;
            if (logrid.IsCurrentCellDirty)
            {
                logrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Writes a changed punteo tick to its journal line, keyed by empresa, numero and linea
        /// taken from _ResultadoOriginal at the same row index, so the grid and the original result
        /// must share row order.
        /// </summary>
        void logrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)//Cualquier operacion sobre cabecera no es tenido en cuenta
                return;

            if (this._lEvitarRecursivitat)
                return;

            gridViewList logrid = (gridViewList)sender;

            // Changes in any other column are not written anywhere.
            if (logrid.Columns[e.ColumnIndex] == logrid.Columns["punteo"])
            {
                DataRowView rwView = (DataRowView)logrid.Rows[e.RowIndex].DataBoundItem;

                if (rwView != null)
                {
                    // Lines of another exercise are refused. The guard is set, the tick is flipped
                    // back (this raises the event again, which returns on the guard), a warning is
                    // shown and the guard is cleared. Rows with a blank exercise pass this check.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(this._ResultadoOriginal.Rows[e.RowIndex]["ejercicio"])) &&
                        this._cAnyActual != Convert.ToString(this._ResultadoOriginal.Rows[e.RowIndex]["ejercicio"]))
                    {
                        this._lEvitarRecursivitat = true;

                        logrid.CurrentCell.Value = !Convert.ToBoolean(logrid.CurrentCell.Value);
                        logrid.Refresh();
                        using (FormBase _Form = new FormBase())
                        {
                            _Form._MessageBox("No se permite puntear registros de otros ejercicios diferentes al ejercicio activo (" + _cAnyActual + ").", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        logrid.RefreshEdit();
                        this._lEvitarRecursivitat = false;
                        return;
                    }
                    
                    // The new value is read from the bound row, already committed by the
                    // dirty-state handler; the update runs through DB.SQLExec without an exercise
                    // list.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("asientos") + " SET punteo = " + DB.SQLString(rwView["punteo"]) +
                               " WHERE  empresa = " + DB.SQLString(this._ResultadoOriginal.Rows[e.RowIndex]["empresa"]) +
                               " AND numero = " + DB.SQLString(this._ResultadoOriginal.Rows[e.RowIndex]["numero"]) +
                               " AND linea = " + DB.SQLString(this._ResultadoOriginal.Rows[e.RowIndex]["linea"]));
                }

            }
        }
        #endregion
    }
}

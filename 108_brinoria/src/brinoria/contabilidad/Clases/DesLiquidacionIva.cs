/*
 * Undoes the liquidation of the most recent liquidated VAT period (labelled IVA or IGIC) for the
 * current company. The constructor loads the period rows and picks the latest liquidated one into
 * _PeriodoIvaADesLiquidar. It also fixes which fiscal years the later queries cover. _Process runs
 * the prior checks, then makes one pass, or one pass per territory when two territories are
 * configured, each inside its own transaction. Each pass clears the liquidation flags on the tax
 * registers, resets the period row, deletes the settlement entry, and undoes the cash-basis
 * records. The current pass's territory lives in _eTerritorio and every step reads it; results are
 * reported through _Error_Message and _ProcessSuccessful_Message.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// Process object: the constructor does all the loading, _ComprobacionesPrevias can be called
    /// to validate, and _Process performs the database changes using the period chosen at
    /// construction.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DesLiquidacionIva : brinoria.listados.Clases.Procesos
    {
        #region Propiedades

        /// <summary>
        /// Period rows the process works on. In split-year mode this holds only the rows whose
        /// reper date falls between wd_periodoini and wd_periodofin.
        /// </summary>
        public DataTable _PeriodosIva
        {
            get => _dtPeriodosIva;
            set => _dtPeriodosIva = value;
        }

        /// <summary>
        /// The setter replaces the whole object; every later SQL statement reads its fields when it
        /// runs, so changes made after construction affect which period is undone.
        /// </summary>
        public PeriodoIvaALiquidar _PeriodoIvaADesLiquidar
        {
            get => _oPeriodoIvaADesLiquidar;
            set => _oPeriodoIvaADesLiquidar = value;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Current fiscal year as text; several places call Convert.ToInt32 on it and add or
        /// subtract one, so it must hold a number.
        /// </summary>
        string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Only switches the label used in messages between IVA and IGIC; it does not change which
        /// tables are touched.
        /// </summary>
        bool _lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));
        /// <summary>
        /// When false, the prior checks refuse to run the process.
        /// </summary>
        bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Set in the constructor from modconfi.sii_2terr. When true, the process runs twice, once
        /// per eTerritorioModelo value, and the tax-type joins add a t.tipo filter.
        /// </summary>
        private bool _lLiqIGIC = false;

        string _cTextoIva = "IVA";
        /// <summary>
        /// Selects the period source (llis_per joined with data_iva, or data_iv2) and adds the
        /// ejer_liq / ejerliq_op year conditions to the register updates.
        /// </summary>
        bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// Bounds used to filter split-year periods by their reper date and to decide whether the
        /// previous fiscal year must also be queried.
        /// </summary>
        DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// All data_iv2 rows for the company from two years back onward, ordered by ejercicio and
        /// periodo; filled only in split-year mode. obtenerEjerciciosConsultas relies on that order
        /// to find the preceding period by index.
        /// </summary>
        DataTable _dtTodosPeriodosIvaEjerParti = new DataTable();
        /// <summary>
        /// Null for a single pass; set at the start of each desLiquidarPeriodoIva call before any
        /// step reads it.
        /// </summary>
        private eTerritorioModelo? _eTerritorio = null;
        DataTable _dtPeriodosIva = new DataTable();
        PeriodoIvaALiquidar _oPeriodoIvaADesLiquidar = new PeriodoIvaALiquidar();
        /// <summary>
        /// Fiscal years passed to every SQLExecEjer call. It stays null when no period is
        /// liquidated, but the prior checks then stop _Process before any use.
        /// </summary>
        private string[] _aEjercicios;

        #endregion

        #region Métodos

        /// <summary>
        /// The order matters: obtenerPeriodoIvaADesLiquidar reads _PeriodosIva, so the periods must
        /// be loaded first. The success message is built from the chosen period, so it shows period
        /// 0 when none is liquidated.
        /// </summary>
        public DesLiquidacionIva()
        {
            // The flag is read per company from the GESTION configuration table and decides
            // between one pass and two territory passes.
            _lLiqIGIC = Convert.ToBoolean(DB.SQLValor("modconfi", "empresa", _cEmpresa, "sii_2terr", "GESTION"));

            if (this._lIgic)
            {
                this._cTextoIva = "IGIC";
            }

            obtenerPeriodosIva();
            obtenerPeriodoIvaADesLiquidar();
            _ProcessSuccessful_Message = $"Proceso de desliquidación del periodo de {_cTextoIva} {_PeriodoIvaADesLiquidar._Periodo.ToString()} ejecutado con éxito.";
        }

        /// <summary>
        /// The boolean result is not used by the constructor. Failure shows up later as an empty
        /// table, which the prior checks report.
        /// </summary>
        private bool obtenerPeriodosIva()
        {
            bool llFind = false;

            // Como no hay ejercicio partido, cargamos los periodos de iva necesarios para saber los campos a actualizar
            if (!_lEjerPartido)
            {
                llFind = DB.SQLExec(@"select Data_iva.reper, Data_iva.sopor, Llis_per.empresa,  Llis_per.periodo, Llis_per.pag_sopor, Llis_per.pag_reper,  Llis_per.liquidado, Llis_per.liqui_ret, Llis_per.pag_com,  Llis_per.asi_iva, Llis_per.asi_ret, Llis_per.asirecc, Llis_per.asi_igic, Llis_per.asireccig from " + DB.SQLDatabase("gestion", "data_iva") + ", " + DB.SQLDatabase("gestion", "llis_per") + " where Llis_per.empresa = Data_iva.empresa and Llis_per.periodo = Data_iva.periodo and Llis_per.empresa = " + DB.SQLString(_cEmpresa) + " order by Llis_per.periodo", ref _dtPeriodosIva, 0, false);
            }
            // Como hay ejercicio partido también hay que mostrar periodos pertenecientes al ejercicio anterior como la F.Ini de períodos de IVA no tiene porqué corresponder con la F.Ini de ejercicio
            else
            {
                // With wc_any equal to N, rows from ejercicio N-2 onward are loaded, so periods
                // that started in earlier fiscal years remain reachable.
                llFind = DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "data_iv2") + " where empresa=" + DB.SQLString(_cEmpresa) + " and ejercicio >= " + Convert.ToString(Convert.ToInt32(this._lcAny.Trim()) - 2) + " order by ejercicio, periodo", ref _dtTodosPeriodosIvaEjerParti, 0, false);

                // Clone copies only the schema, so _dtPeriodosIva starts empty with the same
                // columns. It then receives the rows whose reper date lies within the current
                // period window.
                _dtPeriodosIva = _dtTodosPeriodosIvaEjerParti.Clone();
                (from r in _dtTodosPeriodosIvaEjerParti.AsEnumerable() where r.Field<DateTime>("reper") >= this._dPeriodoIni && r.Field<DateTime>("reper") <= this._dPeriodoFin select r).CopyToDataTable(_dtPeriodosIva, LoadOption.OverwriteChanges);
            }

            return llFind;
        }

        /// <summary>
        /// Clears the period and first-payment fields first, so a company with no liquidated period
        /// ends up with period 0 and null end dates. The non-split branch does not read pag_*
        /// columns, so those stay 0 there.
        /// </summary>
        private void obtenerPeriodoIvaADesLiquidar()
        {
            //Inicializamos con valor a nothing 
            _PeriodoIvaADesLiquidar._EjerPeriodo = 0;
            _PeriodoIvaADesLiquidar._Periodo = 0;
            _PeriodoIvaADesLiquidar._FinPeriodoReper = null;
            _PeriodoIvaADesLiquidar._FinPeriodoSopor = null;
            _PeriodoIvaADesLiquidar._PrimPagReper = 0;
            _PeriodoIvaADesLiquidar._PrimPagSopor = 0;
            _PeriodoIvaADesLiquidar._PrimPagComunit = 0;

            //Obtener el último periodo liquidado 
            DataRow[] lRowsFilter = _PeriodosIva.Select("liquidado=true");
            // Returning here skips obtenerEjerciciosConsultas; the prior checks catch this case
            // because they test for the same empty filter.
            if (lRowsFilter.Count() == 0)
                return;

            //Si no hay ejercicio partido, tomamos el último registro liquidado
            if (!this._lEjerPartido)
            {
                // In the non-split case the last row returned by Select is taken as the latest
                // liquidated period. This relies on the row order of the joined query, which is
                // ordered by period.
                int llIndex = lRowsFilter.Count() - 1;
                // The joined query returns no ejercicio column, so the period's year is taken from
                // the current fiscal year.
                _PeriodoIvaADesLiquidar._EjerPeriodo = Convert.ToInt32(this._lcAny);
                _PeriodoIvaADesLiquidar._Periodo = Convert.ToInt32(lRowsFilter[llIndex]["periodo"]);
                _PeriodoIvaADesLiquidar._FinPeriodoReper = Convert.ToDateTime(lRowsFilter[llIndex]["reper"]);
                _PeriodoIvaADesLiquidar._FinPeriodoSopor = Convert.ToDateTime(lRowsFilter[llIndex]["sopor"]);
                _PeriodoIvaADesLiquidar._Asi_Iva = Convert.ToString(lRowsFilter[llIndex]["asi_iva"]);
                _PeriodoIvaADesLiquidar._Asi_Recc = Convert.ToString(lRowsFilter[llIndex]["asirecc"]);
                _PeriodoIvaADesLiquidar._Asi_Igic = Convert.ToString(lRowsFilter[llIndex]["asi_igic"]);
                _PeriodoIvaADesLiquidar._Asi_Recc_Igic = Convert.ToString(lRowsFilter[llIndex]["asireccig"]);
            }
            //Si hay ejercicio partido, tomamos el mayor ejercicio y periodo liquidado
            else
            {
                // Every liquidated row is grouped under the same key (true), so the query yields
                // at most one element. For each row a key is built from the year followed by the
                // period padded to two digits; for example, period 3 gives the suffix 03 and
                // period 12 gives 12. The string maximum therefore orders by year first and then
                // by period, assuming four-digit years. Substring(0,4) and Substring(4,2) split
                // that single maximum key back apart, so year and period always describe the same
                // row.
                var llQuery = (from row in _PeriodosIva.AsEnumerable() where row.Field<bool>("liquidado") == true group row by row.Field<bool>("liquidado") into g select new { g, ejercicioMax = Convert.ToInt32((from x in g select Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2, '0')).Max().Substring(0, 4)) } into a select new { a, periodoMax = Convert.ToInt32((from x in a.g select Convert.ToString(x.Field<int>("ejercicio")).Trim() + Convert.ToString(x.Field<int>("periodo")).Trim().PadLeft(2, '0')).Max().Substring(4, 2)) } into a select new
                {
                    // Each remaining column is fetched from the row whose ejercicio and periodo
                    // match the maximum key; First() is safe because that key came from an
                    // existing row.
                    ejercicio = a.a.ejercicioMax,
                    periodo = a.periodoMax,
                    reper = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<DateTime>("reper")).First(),
                    sopor = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<DateTime>("sopor")).First(),
                    pag_reper = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<int>("pag_reper")).First(),
                    pag_sopor = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<int>("pag_sopor")).First(),
                    pag_com = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<int>("pag_com")).First(),
                    asi_iva = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<string>("asi_iva")).First(),
                    asirecc = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<string>("asirecc")).First(),
                    asi_igic = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<string>("asi_igic")).First(),
                    asireccig = (from x in a.a.g where x.Field<int>("ejercicio") == a.a.ejercicioMax && x.Field<int>("periodo") == a.periodoMax select x.Field<string>("asireccig")).First(),
                });

                // Every llQuery.First() call re-runs the deferred LINQ query over _PeriodosIva;
                // the values come from the same data each time.
                if (llQuery.Count() > 0)
                {
                    _PeriodoIvaADesLiquidar._EjerPeriodo = llQuery.First().ejercicio;
                    _PeriodoIvaADesLiquidar._Periodo = llQuery.First().periodo;
                    _PeriodoIvaADesLiquidar._FinPeriodoReper = llQuery.First().reper;
                    _PeriodoIvaADesLiquidar._FinPeriodoSopor = llQuery.First().sopor;
                    _PeriodoIvaADesLiquidar._PrimPagReper = llQuery.First().pag_reper;
                    _PeriodoIvaADesLiquidar._PrimPagSopor = llQuery.First().pag_sopor;
                    _PeriodoIvaADesLiquidar._PrimPagComunit = llQuery.First().pag_com;
                    _PeriodoIvaADesLiquidar._Asi_Iva = llQuery.First().asi_iva;
                    _PeriodoIvaADesLiquidar._Asi_Recc = llQuery.First().asirecc;
                    _PeriodoIvaADesLiquidar._Asi_Igic = llQuery.First().asi_igic;
                    _PeriodoIvaADesLiquidar._Asi_Recc_Igic = llQuery.First().asireccig;
                }
            }

            // Estos datos si existen en ejercicio anterior y no coinciden con la fecha de inicio del periodo de ejercicio, necesitaremos mostrar asientos en cuentas de periodos de ejercicio anterior también.
            obtenerEjerciciosConsultas();
        }

        /// <summary>
        /// Defaults to the current year only. In split-year mode it locates the chosen period in
        /// the full ordered list and looks at the row just before it. If that period's reper end
        /// date plus one day is still earlier than wd_periodoini, the period does not start where
        /// the fiscal year starts. The previous fiscal year (N-1) is then added, so register
        /// updates also reach last year's database.
        /// </summary>
        private void obtenerEjerciciosConsultas()
        {
            this._aEjercicios = new string[] { this._lcAny };
            if (this._lEjerPartido)
            {
                DataRow[] rows = this._dtTodosPeriodosIvaEjerParti.Select("ejercicio = " + this._PeriodoIvaADesLiquidar._EjerPeriodo + " and periodo = " + this._PeriodoIvaADesLiquidar._Periodo);
                // Requires exactly one matching row; no match or duplicates leave only the current
                // year.
                if (rows.Count() == 1)
                {
                    // Index 0 has no predecessor, which the llAnterior > 0 test below handles.
                    int llAnterior = this._dtTodosPeriodosIvaEjerParti.Rows.IndexOf(rows[0]);
                    if (llAnterior > 0 && Convert.ToDateTime(this._dtTodosPeriodosIvaEjerParti.Rows[llAnterior - 1]["reper"]).AddDays(1) < this._dPeriodoIni)
                    {
                        this._aEjercicios = new string[] { this._lcAny, Convert.ToString(Convert.ToInt32(this._lcAny) - 1) };
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first failure sets _Error_Message and returns false:
        /// consolidated company, then no periods, then no liquidated period.
        /// </summary>
        private bool desLiqIvaComprobacionesPrevias()
        {
            // Si es sociedad de control
            if (!_lEmpresaNormal)
            {
                _Error_Message = $"No se puede ejecutar el proceso de desliquidación de {this._cTextoIva} en una empresa consolidada.";
                return false;
            }

            //Si no hay periodos
            if (_dtPeriodosIva == null || _dtPeriodosIva.Rows.Count == 0)
            {
                _Error_Message = $"No se han detectado periodos de {this._cTextoIva}.";
                return false;
            }

            //No hay ningún periodo de iva liquidado
            if (this._dtPeriodosIva.Select("liquidado=true").Count() == 0)
            {
                _Error_Message = $"No hay ningún periodo de {this._cTextoIva} para desliquidar. Todos los periodos están liquidados.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each pass commits or rolls back on its own. With two territories, the common-territory
        /// pass is committed before the Canarias pass begins, so a Canarias failure rolls back only
        /// that pass and the common one stays undone. The Canarias pass runs only if the common
        /// pass succeeded.
        /// </summary>
        private bool procesoDesLiqIvaEjecutar()
        {
            bool llok = true;

            //SI hay balance empresarial Canarias+peninsula
            if (this._lLiqIGIC)
            {
                DB.SQLBegin();
                llok = desLiquidarPeriodoIva(eTerritorioModelo.TerritorioComun);
                if (llok)
                    DB.SQLCommit();
                else
                    DB.SQLRollback();

                if (llok)
                {
                    DB.SQLBegin();
                    llok = desLiquidarPeriodoIva(eTerritorioModelo.Canarias);
                    if (llok)
                        DB.SQLCommit();
                    else
                        DB.SQLRollback();
                }
            }
            else
            {
                DB.SQLBegin();
                llok = desLiquidarPeriodoIva();
                if (llok)
                    DB.SQLCommit();
                else
                    DB.SQLRollback();
            }

            return llok;
        }

        /// <summary>
        /// Sets _eTerritorio before anything else because every step and getInnerJoinTipoIva read
        /// it. The steps run in a fixed order and stop at the first failure, leaving commit or
        /// rollback to the caller. The settlement entry ids are read from _PeriodoIvaADesLiquidar
        /// in memory, so clearing them in the period row first does not lose them.
        /// </summary>
        private bool desLiquidarPeriodoIva(eTerritorioModelo? territorio = null)
        {
            bool llOk = true;
            this._eTerritorio = territorio;

            inicializarPropiedades();

            llOk = desLiquidarRegIvaRepSop();
            if (!llOk)
            {
                return false;
            }

            llOk = actualizarCamposAsiPeriodo();
            if (!llOk)
            {
                return false;
            }

            llOk = borrarAsientoLiquidacionIva();
            if (!llOk)
            {
                return false;
            }

            llOk = desLiquidarRegCriCaja();
            if (!llOk)
            {
                return false;
            }

            return llOk;
        }

        /// <summary>
        /// Clears any message left by the previous territory pass so a successful second pass does
        /// not report an old error.
        /// </summary>
        private void inicializarPropiedades()
        {
            _Error_Message = "";
        }

        /// <summary>
        /// Resets liquidation markers on the register tables across every year in _aEjercicios,
        /// limited by the tax-type join to the current territory's codes. Only an exception makes
        /// this return false; the update results are not checked, apart from the two that gate the
        /// follow-up into the next year's database. In split-year mode each filter also requires
        /// the liquidation year to match _EjerPeriodo and clears the year columns.
        /// </summary>
        private bool desLiquidarRegIvaRepSop()
        {
            string innerJoinTipoIva = this.getInnerJoinTipoIva(true);
            bool llOk = true;
            try
            {
                //Actualizamos Liq iva IVASOPOR
                DB.SQLExecEjer("update i set i.liquidacio=0, i.liq_op=0 " + (this._lEjerPartido ? ", i.ejerliq_op=0, i.ejer_liq=0 " : "") + "from [multiples_ejercicios].dbo.ivasopor i " + innerJoinTipoIva + " " +
                    "where i.liquidacio = " + DB.SQLString(_PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejer_liq = " + DB.SQLString(_PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa = " + DB.SQLString(_cEmpresa), this._aEjercicios);

                //  Actalizamos Liq iva IVAREPER
                DB.SQLExecEjer("update i set i.liquidacio=0 " + (this._lEjerPartido ? ", i.ejer_liq=0 " : "") + "from [multiples_ejercicios].dbo.ivareper i " + innerJoinTipoIva + " " +
                    "where i.liquidacio = " + DB.SQLString(_PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejer_liq = " + DB.SQLString(_PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa = " + DB.SQLString(_cEmpresa), this._aEjercicios);

                // Rows whose operation-date liquidation (liq_op) belongs to this period and that
                // have asiejepost set are captured before the reset. Once liq_op is cleared, the
                // same filter no longer finds them.
                DataTable dtIvaReperA3 = new DataTable();
                string llFilterIvaRePer = " i.liq_op = " + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejerliq_op = " + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa = " + DB.SQLString(this._cEmpresa) + " ";
                DB.SQLExecEjer($"SELECT i.empresa, i.numfra, i.cuenta, i.asi, i.asiejepost, i.fechaoper from [multiples_ejercicios].dbo.ivareper i {innerJoinTipoIva} where ({llFilterIvaRePer}) and i.asiejepost={DB.SQLTrue()}", ref dtIvaReperA3, this._aEjercicios);
                if (DB.SQLExecEjer($"update i set i.liq_op=0 {(this._lEjerPartido ? ", i.ejerliq_op=0 " : "")} from [multiples_ejercicios].dbo.ivareper i {innerJoinTipoIva} where {llFilterIvaRePer}", this._aEjercicios))
                {
                    string ejercicio = string.Empty;
                    string empresa = string.Empty;
                    string numFra = string.Empty;
                    string asi = string.Empty;
                    foreach (DataRow dr in dtIvaReperA3.Rows)
                    {
                        ejercicio = Convert.ToString(dr["ejercicio"]);
                        empresa = Convert.ToString(dr["empresa"]);
                        numFra = Convert.ToString(dr["numfra"]);
                        asi = Convert.ToString(dr["asi"]);

                        // Only when an alias for year N+1 is registered does the matching
                        // carried-over row (trasejant true) in that year's database get its liq_op
                        // cleared too, located by company, invoice and entry.
                        if (DB._oAliasDB.ContainsKey(Convert.ToString(Convert.ToInt32(this._lcAny) + 1)))
                            DB.SQLExec($"update i set i.liq_op=0 {(this._lEjerPartido ? ", i.ejerliq_op=0 " : "")}from {DB.SQLDatabase("gestion+1", "ivareper")} i where i.empresa={DB.SQLString(empresa)} and i.numfra={DB.SQLString(numFra)} and i.asi={DB.SQLString(asi)} and i.trasejant={DB.SQLTrue()}");
                    }
                }
                // The captured table is released and then replaced below for the iva_exen pass.
                FUNCTIONS._DisposeDatatable(dtIvaReperA3);

                // Actualizamos flag de exen de A3 asientos
                DB.SQLExecEjer("update i set i.liquidacio=0, i.liq_op=0, i.ejer_liq=0, i.ejerliq_op=0 " + "from [multiples_ejercicios].dbo.iva_exen i " + innerJoinTipoIva + " " +
                       "where i.tipo=1 and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);

                // For iva_exen, tipo 1 rows had all four liquidation columns cleared by the update
                // above in one step. Here tipo 2 rows get only liquidacio and ejer_liq cleared;
                // their liq_op is handled below with the same capture-then-reset pattern.
                DB.SQLExecEjer("update i set i.liquidacio=0, i.ejer_liq=0 " + "from [multiples_ejercicios].dbo.iva_exen i " + innerJoinTipoIva + " " +
                    "where i.tipo=2 and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);


                // Same two-phase handling as for ivareper, but keyed by factura and restricted to
                // tipo 2.
                dtIvaReperA3 = new DataTable();
                llFilterIvaRePer = " i.tipo = 2 and i.liq_op = " + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " + (this._lEjerPartido ? " and i.ejerliq_op=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") + " and i.empresa=" + DB.SQLString(this._cEmpresa);
                DB.SQLExecEjer($"SELECT i.empresa, i.factura, i.cuenta, i.asi, i.asiejepost, i.fechaoper from [multiples_ejercicios].dbo.iva_exen i {innerJoinTipoIva} where ({llFilterIvaRePer}) and i.asiejepost={DB.SQLTrue()}", ref dtIvaReperA3, this._aEjercicios);
                if (DB.SQLExecEjer($"update i set i.liq_op=0, i.ejerliq_op=0 from [multiples_ejercicios].dbo.iva_exen i {innerJoinTipoIva} where {llFilterIvaRePer}", this._aEjercicios))
                {
                    string ejercicio = string.Empty;
                    string empresa = string.Empty;
                    string numFac = string.Empty;
                    string asi = string.Empty;
                    foreach (DataRow dr in dtIvaReperA3.Rows)
                    {
                        ejercicio = Convert.ToString(dr["ejercicio"]);
                        empresa = Convert.ToString(dr["empresa"]);
                        numFac = Convert.ToString(dr["factura"]);
                        asi = Convert.ToString(dr["asi"]);

                        if (DB._oAliasDB.ContainsKey(Convert.ToString(Convert.ToInt32(this._lcAny) + 1)))
                            DB.SQLExec($"update i set i.liq_op=0, i.ejerliq_op=0 from {DB.SQLDatabase("gestion+1", "iva_exen")} i where i.empresa={DB.SQLString(empresa)} and i.factura={DB.SQLString(numFac)} and i.asi={DB.SQLString(asi)} and i.tipo=2 and i.trasejant={DB.SQLTrue()}");
                    }
                }
                FUNCTIONS._DisposeDatatable(dtIvaReperA3);

                // Actualizamos flag de exen de la tabla EOS
                innerJoinTipoIva = this.getInnerJoinTipoIva(true, true);

                // The join built for eos matches codiva instead of tipo_iva and is used only by
                // the tipo 1 updates with a non-blank factura. The updates without the join are
                // not narrowed by territory. These two tipo 0 updates together cover both blank
                // and non-blank factura.
                DB.SQLExecEjer("update i set i.liquidacio=0, i.liq_op=0, i.ejer_liq=0, i.ejerliq_op=0 from " +
                    "[multiples_ejercicios].dbo.eos i " +
                        "where i.tipo=0 and i.factura!=' ' and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " +
                        (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") +
                        " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);

                DB.SQLExecEjer("update i set i.liquidacio=0, i.liq_op=0, i.ejer_liq=0, i.ejerliq_op=0 from " +
                    "[multiples_ejercicios].dbo.eos i " +
                        "where i.tipo=0 and i.factura=' ' and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " +
                        (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") +
                        " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);

                // Tipo 1 rows with an invoice are cleared in two separate updates: one keyed by
                // liquidacio and one keyed by liq_op. Each set of columns is reset only where it
                // points at this period.
                DB.SQLExecEjer("update i set i.liquidacio=0, i.ejer_liq=0 from " +
                     "[multiples_ejercicios].dbo.eos i " + innerJoinTipoIva.ToString() +
                        " where i.tipo=1 and i.factura!=' ' and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " +
                         (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") +
                        " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);

                DB.SQLExecEjer("update i set i.liq_op=0, i.ejerliq_op=0 from " +
                "[multiples_ejercicios].dbo.eos i " + innerJoinTipoIva.ToString() +
                   " where i.tipo=1 and i.factura!=' ' and i.liq_op=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " +
                    (this._lEjerPartido ? " and i.ejerliq_op=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") +
                   " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);

                // Tipo 1 rows with a blank factura get every liquidation column cleared in one
                // update, with no territory join.
                DB.SQLExecEjer("update i set i.liquidacio=0, i.liq_op=0, i.ejer_liq=0, i.ejerliq_op=0 from " +
                    "[multiples_ejercicios].dbo.eos i " +
                        "where i.tipo=1 and i.factura=' ' and i.liquidacio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo) + " " +
                        (this._lEjerPartido ? " and i.ejer_liq=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) : " ") +
                        " and i.empresa=" + DB.SQLString(this._cEmpresa) + "", this._aEjercicios);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                llOk = false;
            }
            return llOk;
        }

        /// <summary>
        /// Chooses which settlement-entry columns to blank along with liquidado. Without the
        /// two-territory flag, or on the common pass, these are asi_iva and asirecc; on the
        /// Canarias pass they are asi_igic and asireccig. The row is matched by company and period,
        /// plus ejercicio in split-year mode. On two-territory companies both passes set liquidado
        /// to false.
        /// </summary>
        private bool actualizarCamposAsiPeriodo()
        {
            string lcCampo_1 = "";
            string lcCampo_2 = "";

            bool llOk = true;
            try
            {
                if (!this._lLiqIGIC || (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.TerritorioComun))
                    lcCampo_1 = ", asi_iva=" + DB.SQLString("") + " ";
                if (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.Canarias)
                    lcCampo_1 = ", asi_igic=" + DB.SQLString("") + " ";
                if (!this._lLiqIGIC || (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.TerritorioComun))
                    lcCampo_2 = ", asirecc=" + DB.SQLString("") + " ";
                if (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.Canarias)
                    lcCampo_2 = ", asireccig=" + DB.SQLString("") + " ";

                if (!this._lEjerPartido)
                {
                    llOk = DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_per") + " set liquidado=" + DB.SQLFalse() + " " + lcCampo_1 + " " + lcCampo_2 + " where empresa=" + DB.SQLString(this._cEmpresa) + " and periodo=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo));
                }
                else
                {
                    llOk = DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_iv2") + " set liquidado=" + DB.SQLFalse() + " " + lcCampo_1 + " " + lcCampo_2 + " where empresa=" + DB.SQLString(this._cEmpresa) + " and ejercicio=" + DB.SQLString(this._PeriodoIvaADesLiquidar._EjerPeriodo) + " and periodo=" + DB.SQLString(this._PeriodoIvaADesLiquidar._Periodo));
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                llOk = false;
            }

            return llOk;
        }

        /// <summary>
        /// Picks the settlement entry id cached at construction, asi_igic for the Canarias pass and
        /// asi_iva otherwise. A blank id, an entry numbered 0, or an entry with no lines counts as
        /// nothing to delete and returns true. Only a failed _Delete returns false, with a message
        /// naming the entry number and, on two-territory companies, the territory.
        /// </summary>
        private bool borrarAsientoLiquidacionIva()
        {
            string lcAsi = "";
            bool llOk = true;

            //Obtenemos el asiento 
            if (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.Canarias)
            {
                lcAsi = this._PeriodoIvaADesLiquidar._Asi_Igic;
            }
            else
            {
                lcAsi = this._PeriodoIvaADesLiquidar._Asi_Iva;
            }

            if (!string.IsNullOrWhiteSpace(lcAsi))
            {
                //Realizamos el borrado
                brinoria.contabilidad.Asientos loAsiento = new Asientos(lcAsi, eTipoOrigenAsiento.Defecto);
                int lnNum = loAsiento._Numero;

                if (lnNum != 0 && loAsiento._Lineas.Count > 0)
                {
                    llOk = loAsiento._Delete(); //Borramos el asiento de liquidación de iva
                    if (!llOk)
                    {
                        string lcTxtTerri = "";
                        if (this._lLiqIGIC)
                        {
                            lcTxtTerri = (this._eTerritorio == eTerritorioModelo.Canarias) ? "Territorio Canarias" : "Territorio Común";
                        }
                        _Error_Message = "No se ha podido eliminar el asiento de liquidación de " + _cTextoIva + " nº " + Convert.ToString(lnNum) + ((this._lLiqIGIC) ? " correspondiente a " + lcTxtTerri : "");
                    }
                }
            }
            return llOk;
        }


        /// <summary>
        /// First clears liquidation on the cash-basis rows for sales and then purchases; the
        /// purchases update runs only if sales succeeded. After that, if a RECC entry id exists, it
        /// deletes the sales and then purchase cash-basis rows tied to that entry with an empty
        /// asi. Finally it deletes the entry itself, applying the same zero-number and no-lines
        /// rule as borrarAsientoLiquidacionIva.
        /// </summary>
        private bool desLiquidarRegCriCaja()
        {
            bool llOk = true;

            try
            {
                string lcAsi = "";

                //Obtenemos el asiento recc o igic recc correspondiente
                if (this._lLiqIGIC && this._eTerritorio == eTerritorioModelo.Canarias)
                {
                    lcAsi = this._PeriodoIvaADesLiquidar._Asi_Recc_Igic;
                }
                else
                {
                    lcAsi = this._PeriodoIvaADesLiquidar._Asi_Recc;
                }

                //ACTUALIZAMOS(UPDATE) LOS REGISTROS IVACJREPER Y  IVACJSOPOR
                llOk = desLiquidarRegCriCaja_Update(lcAsi, true);
                if (llOk)
                    llOk = desLiquidarRegCriCaja_Update(lcAsi, false);
                if (!llOk)
                    return false;


                //ELIMINAMOS(DELETE) LOS REGISTROS IVACJREPER Y  IVACJSOPOR
                if (!string.IsNullOrWhiteSpace(lcAsi))
                {
                    llOk = DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "ivacjreper") + " where empresa=" + DB.SQLString(_cEmpresa) +
                        " and asirecc=" + DB.SQLString(lcAsi) + " and asi=" + DB.SQLString(""));

                    if (!llOk)
                    {
                        _Error_Message = "No se han podido borrar los registros de " + "IVACJREPER" + ".";
                        return false;
                    }

                    // The ivacjsopor delete runs only after the ivacjreper one has succeeded.
                    llOk = DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "ivacjsopor") + " where empresa=" + DB.SQLString(_cEmpresa) +
                        " and asirecc=" + DB.SQLString(lcAsi) + " and asi=" + DB.SQLString(""));

                    // The RECC entry is loaded and deleted only when both row deletions succeeded.
                    if (!llOk)
                        _Error_Message = "No se han podido borrar los registros de " + "IVACJSOPOR" + ".";
                    else
                    {
                        //Obtenemos el asiento correspondiente
                        Asientos loAsiento = new Asientos(lcAsi, eTipoOrigenAsiento.Defecto);

                        //Eliminamos asiento de liquidación
                        int lnNum = loAsiento._Numero;

                        if (lnNum != 0 && loAsiento._Lineas.Count > 0)
                        {
                            llOk = loAsiento._Delete(); //Borramos el asiento de liquidación de iva
                            if (!llOk)
                            {
                                string lcTxtTerri = "";
                                if (this._lLiqIGIC)
                                {
                                    lcTxtTerri = (this._eTerritorio == eTerritorioModelo.Canarias) ? "Territorio Canarias" : "Territorio Común";
                                }
                                _Error_Message = "No se ha podido eliminar el asiento de liquidación de " + _cTextoIva + " de RECC " + " nº " + Convert.ToString(lnNum) + ((this._lLiqIGIC) ? " correspondiente a " + lcTxtTerri : "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                llOk = false;
            }
            return llOk;
        }

        /// <summary>
        /// Selects the sales (tlVentas true) or purchase cash-basis rows liquidated in this period
        /// number within the current fiscal year; the split-year _EjerPeriodo is not part of this
        /// filter. An empty result returns true without touching anything. Otherwise, rows with a
        /// blank asi get totcob cleared on their source invoice, and then all liquidation columns
        /// on the selected rows are reset. The result of that final update is returned.
        /// </summary>
        private bool desLiquidarRegCriCaja_Update(string tcAsi, bool tlVentas)
        {
            string lcSql = "";
            int lnPeriodo = this._PeriodoIvaADesLiquidar._Periodo;

            //Obtenemos los registros de IVACJREPER o IVACJSOPOR
            DataTable dtIvaCj = new DataTable();
            lcSql = "select * from " + (tlVentas ? DB.SQLDatabase("comunes", "ivacjreper") : DB.SQLDatabase("comunes", "ivacjsopor")) +
                " where empresa=" + DB.SQLString(this._cEmpresa) +
                " and liquidacio=" + Convert.ToString(lnPeriodo) +
                " and ejercj_liq=" + this._lcAny + " order by periodo desc";
            DB.SQLExec(lcSql, ref dtIvaCj, 0, false);

            if (dtIvaCj.Rows.Count == 0)
            {
                return true;
            }

            //Obtenemos el ejercicio anterior
            DataTable dtEjercAnte = new DataTable();
            // Sorted descending so row 0 is the nearest earlier year. For example, if years N-3
            // and N-1 exist below N, the invoice updates cover N and N-1.
            DB.SQLExec($"select * from {DB.SQLDatabase("comunes", "ejercici")} where [any]<{DB.SQLString(_lcAny)} order by [any] desc", ref dtEjercAnte, 0, false);
            string[] aEjercicios;
            if (dtEjercAnte.Rows.Count > 0)
            {
                aEjercicios = new string[] { _lcAny, Convert.ToString(dtEjercAnte.Rows[0]["any"]) };
            }
            else
            {
                aEjercicios = new string[] { _lcAny };
            }

            //Updateamos los flag de la tabla asociada a los registros de IVACJREPER (si no tiene asientos)
            foreach (DataRow drIvaCj in dtIvaCj.Rows)
            {
                // Only rows without their own entry reopen the invoice; the match uses factura and
                // asi_iva, plus proveedor as cuenta on the purchase side.
                if (String.IsNullOrWhiteSpace(Convert.ToString(drIvaCj["asi"])))
                {
                    if (tlVentas)
                    {
                        lcSql = "update i set i.totcob=" + DB.SQLFalse() + " from [multiples_ejercicios].dbo.ivareper i" +
                            " where i.empresa = " + DB.SQLString(Convert.ToString(drIvaCj["empresa"])) +
                            " and i.numfra = " + DB.SQLString(Convert.ToString(drIvaCj["factura"])) +
                            " and i.asi = " + DB.SQLString(Convert.ToString(drIvaCj["asi_iva"]));
                    }
                    else
                    {
                        lcSql = "update i set i.totcob=" + DB.SQLFalse() + " from [multiples_ejercicios].dbo.ivasopor i" +
                            " where i.empresa = " + DB.SQLString(Convert.ToString(drIvaCj["empresa"])) +
                            " and i.numfra = " + DB.SQLString(Convert.ToString(drIvaCj["factura"])) +
                            " and i.cuenta = " + DB.SQLString(Convert.ToString(drIvaCj["proveedor"])) +
                            " and i.asi = " + DB.SQLString(Convert.ToString(drIvaCj["asi_iva"]));
                    }

                    DB.SQLExecEjer(lcSql, aEjercicios);
                }
            }


            //Actualizamos los campos de liquidación en "IVACJREPER" o "IVACJSOPOR" 
            if (tlVentas)
            {
                // The WHERE clause repeats the selection filter, so it hits the same rows that
                // were read above.
                lcSql = "update " + DB.SQLDatabase("comunes", "ivacjreper") + " set liquidacio = 0, liq_op = 0, ejer_liq = 0, ejerliq_op = 0, ejercj_liq = 0" +
                 " where empresa=" + DB.SQLString(this._cEmpresa) +
                " and liquidacio=" + Convert.ToString(lnPeriodo) +
                " and ejercj_liq=" + this._lcAny;
            }
            else
            {
                lcSql = "update " + DB.SQLDatabase("comunes", "ivacjsopor") + " set liquidacio = 0, liq_op = 0, ejer_liq = 0, ejerliq_op = 0, ejercj_liq = 0" +
                 " where empresa=" + DB.SQLString(this._cEmpresa) +
                " and liquidacio=" + Convert.ToString(lnPeriodo) +
                " and ejercj_liq=" + this._lcAny;
            }

            return DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Builds the tax-type join used to narrow register updates. The table is either the
        /// multi-year placeholder or the gestion database, and the join column is codiva for eos
        /// and tipo_iva otherwise. On two-territory companies it adds t.tipo = 0 for the common
        /// territory and 1 for anything else. For example, (true, false) on the common pass yields
        /// an INNER JOIN on [multiples_ejercicios].dbo.tipo_iva with t.codigo = i.tipo_iva and
        /// t.tipo = 0.
        /// </summary>
        private string getInnerJoinTipoIva(bool tlMultiplesEjercicios = false, bool tlEsTablaEos = false)
        {
            string Campo = tlMultiplesEjercicios ? "[multiples_ejercicios].dbo.tipo_iva" : DB.SQLDatabase("gestion", "tipo_iva");
            string innerJoinTipoIva = " INNER JOIN " + Campo + " t ON t.codigo = " + ((!tlEsTablaEos) ? "i.tipo_iva" : "i.codiva") + " ";
            if (this._lLiqIGIC)
            {
                innerJoinTipoIva = innerJoinTipoIva + " and t.tipo = " + ((this._eTerritorio == eTerritorioModelo.TerritorioComun) ? "0 " : "1 ");
            }

            return innerJoinTipoIva + " ";
        }

        #region Métodos de procesos

        /// <summary>
        /// Repeats the prior checks so calling _Process alone cannot skip them. A false result
        /// leaves the reason in _Error_Message from whichever check or step failed.
        /// </summary>
        public override bool _Process()
        {
            bool llOk = true;
            if (!desLiqIvaComprobacionesPrevias())
                return false;
            else
            {
                if (!procesoDesLiqIvaEjecutar())
                    llOk = false;
            }
            return llOk;
        }
        /// <summary>
        /// Lets the caller validate before running; it changes nothing except _Error_Message.
        /// </summary>
        public bool _ComprobacionesPrevias()
        {
            return desLiqIvaComprobacionesPrevias();
        }
        #endregion

        #endregion
    }




}

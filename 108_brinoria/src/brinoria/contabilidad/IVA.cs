/*
 * Holds the shared logic of the tax-book listings. The constructor reads company, year and
 * split-year settings from global variables and loads the tax periods. _Valid turns the user's
 * period or date filters into bounds kept in protected fields. _WhereFiltros and FiltroLiquidacion
 * turn those fields into SQL WHERE text for each consolidated company. After the query, the
 * revision, splitting and totalling methods rewrite the result DataTable. The fields are the state
 * these stages share, so _Valid must run before the WHERE builders, and
 * _InicializarPropiedadesFiltros must run before _FiltrarTipoIvaIgic.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    /// <summary>
    /// The inherited _Filtros and _Opciones dictionaries carry the user's filter and option
    /// choices. Most steps below test for a key before reading it, so a missing key skips that
    /// step. Validation failures set _Error_Message and return false.
    /// </summary>
    public class IVA : brinoria.listados.Clases.Listados
    {
        protected internal enum TiposIvaIncluidos
        {
            Todos,
            Deducible,
            NoDeducible
        }

        /// <summary>
        /// Written from its overrides (IVASoportado and its subclasses): the hook that sorts the
        /// rows read for the book. The base keeps the order of the query.
        /// </summary>
        protected internal virtual void OrdenarInformacion(ref DataTable tdtResult)
        {
        }

        protected internal enum TipoIvaIgic
        {
            IVA,
            IGIC,
            IPSI,
            Todos
        }

        /// <summary>
        /// Cast from the integer options nLiquidadasNoliqui or nLiquidadosNoliqui, so 0 is
        /// Liquidadas, 1 NoLiquidadas and 2 Todas. FiltroLiquidacion uses it to pick the
        /// liquidated, unliquidated or combined WHERE clause.
        /// </summary>
        protected internal enum EstadoFacturas
        {
            Liquidadas,
            NoLiquidadas,
            Todas
        }

        /// <summary>
        /// Cache flag for the invoicing-agreement lookup. ValoresParaAcuerdoFacturacion sets it, so
        /// GetCodigoAcuerdoFacturacion queries the database at most once per instance.
        /// </summary>
        private bool _valoresPredeterminadoAcuerdoFacturacionConsultados = false;
        /// <summary>
        /// Default agreement code found by that lookup, or empty when no row is flagged PREDET.
        /// </summary>
        private string _valorPredeterminadoAcuerdoFacturacion = string.Empty;
        /// <summary>
        /// Period table from the data-access layer, loaded on first use by
        /// ConvertirColumnaPeriodoLiq and then reused.
        /// </summary>
        private System.Data.DataTable _dtPeriodosIva;
        /// <summary>
        /// Resolved from the dependency container in the constructor.
        /// </summary>
        protected brinoria.contabilidad.DataAccess.IListadosIvaDA _listadosIvaDA;
        /// <summary>
        /// Field initializers such as this one read the global variables before the constructor
        /// body runs, so every instance captures the settings current at its creation.
        /// </summary>
        protected bool _lSerfact = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Trimmed company code that the queries here quote with SQLString. wcEmpresa below keeps
        /// the untrimmed value.
        /// </summary>
        protected string _lcEmpresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        /// <summary>
        /// Tax name shown in messages and header rows. It starts as "IVA" and the constructor
        /// replaces it with the trimmed wc_iva value.
        /// </summary>
        protected string _cIVA = "IVA";
        /// <summary>
        /// Book name, either compared upper-cased with SOPORTADO, REPERCUTIDO, INGRESOS or GASTOS,
        /// or searched for INTERNO and CEE, to choose labels, columns and filters. It is empty in
        /// this class.
        /// </summary>
        protected string _cLibro = string.Empty;
        /// <summary>
        /// Period bounds from the filter. In split years they first hold "yy/n" keys, and
        /// PeriodosEjercicioPartido then overwrites them with the stored period number, so their
        /// form depends on whether FiltroLiquidacion has already run.
        /// </summary>
        protected string _cPeriodoDesde = string.Empty;
        protected string _cPeriodoHasta = string.Empty;
        /// <summary>
        /// Stored period numbers of the split-year bounds, left empty when the key was not found.
        /// </summary>
        protected string _cPeriodoDesdeParti = string.Empty;
        protected string _cPeriodoHastaParti = string.Empty;
        /// <summary>
        /// True for a split fiscal year, which changes the period key format and can add a second
        /// year to several lookups.
        /// </summary>
        protected bool _lParti;
        protected bool _lNormal;
        protected bool _lProrrataAplicar;
        /// <summary>
        /// Working year read from wc_any. PeriodoIVA_Ejer puts it first in _cEjercicios.
        /// </summary>
        protected string _cEjercicio = string.Empty;
        /// <summary>
        /// Deduplicated and sorted period keys from a list-type period filter. _Valid requires them
        /// to be consecutive.
        /// </summary>
        protected System.Collections.Generic.List<string> lstPeriodos = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Date strings from a list-type date filter, deduplicated and sorted by date, so the first
        /// and last entries give _dInicial and _dFinal.
        /// </summary>
        protected System.Collections.Generic.List<string> lstFechas = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Year of the split-year period matched for the filter bounds. The liquidated WHERE
        /// builders compare the liquidation-year column with it.
        /// </summary>
        protected string _cEjercicioParti = string.Empty;
        /// <summary>
        /// One or two years to read: index 0 holds the working year and index 1, when present, the
        /// other year that a split-year period reaches into.
        /// </summary>
        protected string[] _cEjercicios = new string[0];
        /// <summary>
        /// Companies to report, read from wa_consolid. FiltroLiquidacion builds one clause per
        /// entry and joins them with OR.
        /// </summary>
        protected string[] _aConsolid;
        /// <summary>
        /// True when the period control exists but no period filter key was given, which selects
        /// the full range from _PeriodoMinimo to _PeriodoMaximo.
        /// </summary>
        protected bool _lTodos;
        /// <summary>
        /// Adds unliquidated rows dated up to the start date to the unliquidated clauses. _Valid
        /// rejects this flag when the invoice state is Liquidadas.
        /// </summary>
        protected bool _lIncluirPeriodosNoLiquidados;
        /// <summary>
        /// Rows to include by deductibility. Defaults to Deducible when the option is absent.
        /// </summary>
        protected internal TiposIvaIncluidos _tiposIvaIncluir { get; set; }
        protected internal TipoIvaIgic _tiposIvaIgic { get; set; } = TipoIvaIgic.Todos;

        /// <summary>
        /// Picks the liquidated, unliquidated or combined clause. Either of two option names sets
        /// it; when both are present the later one wins.
        /// </summary>
        protected internal EstadoFacturas _estadoFacturas { get; set; }
        /// <summary>
        /// Date range of the report. _Valid resets both ends from the working-year globals, then
        /// narrows them from the filters or the period dates.
        /// </summary>
        protected System.DateTime _dInicial = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        protected System.DateTime _dFinal = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// Tax periods of the company, one row per period with empresa, ejercicio, periodo,
        /// liquidado and the reper end date. In split years it also carries periodoew and the added
        /// ejercicioew column.
        /// </summary>
        protected System.Data.DataTable _dtPeriodos = new System.Data.DataTable();
        /// <summary>
        /// Period keys with their start and end dates, from _Periodos. Used to turn period bounds
        /// into dates and to find the period that contains today.
        /// </summary>
        protected System.Data.DataTable _dtPeriodosFechas = new System.Data.DataTable();
        /// <summary>
        /// Operation-type flags set by _FiltroTipoOperacion. _Valid fails when all three are false.
        /// </summary>
        protected bool _lIVANacional;
        protected bool _lIVAComunitario;
        protected bool _lIVAExtracomunitario;
        /// <summary>
        /// Column names that the liquidation WHERE builders splice in after the table alias. They
        /// are empty in this class and must name real columns before FiltroLiquidacion runs.
        /// </summary>
        protected string _cCampoFecha = string.Empty;
        protected string _cCampoFechaCJ = string.Empty;
        protected string _cCampoLiquidacion = string.Empty;
        protected string _cCampoEjer_Liq = string.Empty;
        /// <summary>
        /// Makes WhereLiquidacion use liquidacio rather than liq_op when filtering by period.
        /// </summary>
        protected bool _lFechaExpedicion = true;
        protected internal bool _lCuadroResumen;
        /// <summary>
        /// True when the nPeriodosFechascom option is 1. The report then filters by dates instead
        /// of periods, and the period fields are not used for the range.
        /// </summary>
        protected bool _lFiltrarPorFecha;
        /// <summary>
        /// Read from the lIncluirregistrosde1 option; true when the option is missing.
        /// </summary>
        protected bool _lIncluirNoDeducibles = true;
        /// <summary>
        /// Tax codes of each kind. _InicializarPropiedadesFiltros fills them from the tipo column
        /// of TIPO_IVA and _FiltrarTipoIvaIgic reads them.
        /// </summary>
        protected System.Collections.Generic.List<string> lstIVA = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> lstIGIC = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> lstIPSI = new System.Collections.Generic.List<string>();
        /// <summary>
        /// True when TIPO_IVA holds more than one distinct tipo. When false, the tax-kind selector
        /// is hidden and its value is ignored.
        /// </summary>
        protected bool lbTipos;
        /// <summary>
        /// Code and reference pairs that TratamientoOficialReferenciaCatastral searches to turn a
        /// cadastral reference into its code.
        /// </summary>
        protected System.Data.DataTable ldtReferCatastral;
        protected brinoria.objetos.ewcombobox loCombo;
        /// <summary>
        /// Read from the lAgruparporcuenta option.
        /// </summary>
        protected bool lAgruparPorCuenta;
        /// <summary>
        /// Returned by the _EditableColumns getter.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> _ListDescripcionColumnas = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// When set, _FiltroIVA excludes the tax codes configured as EXCLUI for model 347, and
        /// ObtenerDatosDeModelo skips its operation-type lookup. _Listado349 does the same
        /// exclusion for model 349.
        /// </summary>
        public bool _Listado347 = false;
        public bool _Listado349 = false;
        protected System.Collections.Generic.List<int> lstColumnasTotalTipos;
        protected System.Collections.Generic.List<int> lstColumnasTotal;
        /// <summary>
        /// Cached TPV invoice series, filled by the first EsSerieFacturaTPV call that finds a
        /// configuration row.
        /// </summary>
        protected internal string serieFacturaTPV = string.Empty;
        /// <summary>
        /// Untrimmed company code, unlike _lcEmpresa.
        /// </summary>
        protected internal string wcEmpresa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// The getter returns this class's own dictionary while the setter passes the value on to
        /// the base property, so a value set here is not what the getter returns.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> _EditableColumns
        {
            get
            {
                return _ListDescripcionColumnas;
            }
            set
            {
                base._EditableColumns = value;
            }
        }

        /// <summary>
        /// Always reports simple mode; the setter still stores the value in the base.
        /// </summary>
        public override bool _EditableColumnsSimpleMode
        {
            get
            {
                return true;
            }
            set
            {
                base._EditableColumnsSimpleMode = value;
            }
        }

        /// <summary>
        /// Setting a form subscribes _FormListadoResultados_Shown to its Shown event, so the
        /// overridable hook runs when that form is shown.
        /// </summary>
        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;

                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        /// <summary>
        /// Reads the tax name, working year, normal-mode flag, consolidated companies, split-year
        /// flag and prorrata flag before calling ConsultarPeriodos, which depends on _lParti and
        /// _cEjercicio being set.
        /// </summary>
        public IVA()
        {
            _listadosIvaDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.contabilidad.DataAccess.IListadosIvaDA>();
            _cIVA = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva")).Trim();
            _cEjercicio = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();
            _lNormal = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal"));
            _aConsolid = (string[])brinoria.global.EW_GLOBAL._GetVariable("wa_consolid");
            _lParti = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Parti"));
            _lProrrataAplicar = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            ConsultarPeriodos();
            _Imprimir_CambiarFecha = true;
        }

        /// <summary>
        /// Returns all years with their connection, default flag and start and end dates, newest
        /// first. ConsultarPeriodos uses it to find another year whose end reaches into a period.
        /// </summary>
        private System.Data.DataTable Ejercicios()
        {
            System.Data.DataTable ldtEjercicios = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT [any], conexion, predet, periodoini, periodofin " +
                               " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "EJERCICI") +
                               " ORDER BY [any] DESC", ref ldtEjercicios);
            return ldtEjercicios;
        }

        /// <summary>
        /// Reports whether more than one kind of tax is configured. Codes of tipo 0 and 1 give two
        /// distinct rows and true; codes of tipo 0 only give false.
        /// </summary>
        private bool _TiposIva()
        {
            System.Data.DataTable loTiposIva = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT DISTINCT tipo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "TIPO_IVA"), ref loTiposIva);
            if (loTiposIva.Rows.Count > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the split-year periods of the consolidated companies, ordered by year, company and
        /// end date. Each key is the last two digits of the year, a slash and the period number:
        /// ejercicio "2023" with period 4 gives "23/4". fechaini and fechafin both start as the
        /// reper end date, and ConsultarPeriodos then rewrites fechaini.
        /// </summary>
        protected virtual System.Data.DataTable _PeriodosPartidos()
        {
            System.Data.DataTable ldtPeriodos = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT empresa, SPACE(5) As periodo, ejercicio, periodo AS periodoew, reper AS fechaini, reper As fechafin, liquidado " +
                                " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "DATA_IV2") + " d WHERE " + brinoria.global.EW_GLOBAL._Consolida("d.empresa") +
                                " ORDER BY d.ejercicio,d.empresa,d.reper", ref ldtPeriodos);
            // Filled later by ConsultarPeriodos with the other year that a period reaches into.
            ldtPeriodos.Columns.Add("ejercicioew", typeof(string));
            foreach (System.Data.DataRow row in ldtPeriodos.Rows)
            {
                // Substring(2, 2) assumes a four-character year.
                row["periodo"] = System.Convert.ToString(row["ejercicio"]).Substring(2, 2) + "/" + System.Convert.ToString(row["periodoew"]).Trim();
            }
            return ldtPeriodos;
        }


        /// <summary>
        /// Loads _dtPeriodos and _dtPeriodosFechas, each only when it has no rows yet. In split
        /// years it also walks the periods from _PeriodosPartidos in order and gives each a start
        /// date. The first period starts on 1 January of its year; each later one starts the day
        /// after the previous end. A period gets another year in ejercicioew when that year's end
        /// falls on or after the period's start, excluding the period's own year and the working
        /// year. The mark is then copied onto the matching _dtPeriodos rows.
        /// </summary>
        private void ConsultarPeriodos()
        {
            System.DateTime ldFechaIni;
            string lcEjercicio;
            lstFechas = new System.Collections.Generic.List<string>();
            if (_dtPeriodos.Rows.Count == 0)
            {
                _GetPeriodos();
                // The column is added in every case and stays empty unless the split-year pass
                // below fills it.
                _dtPeriodos.Columns.Add("ejercicioew", typeof(string));
                if (_lParti)
                {
                    System.Data.DataTable ldtEjercicios = Ejercicios();
                    System.Data.DataTable ldtPeriodos = _PeriodosPartidos();
                    string lcEjercicioNuevoAnterior = string.Empty;
                    lcEjercicio = string.Empty;
                    ldFechaIni = default(System.DateTime);
                    bool laPeriodosAlterados = false;
                    foreach (System.Data.DataRow row in ldtPeriodos.Rows)
                    {
                        // lcEjercicio is empty only before the first row, so only the first period
                        // starts on 1 January; the later periods chain from the previous end.
                        if (string.IsNullOrWhiteSpace(lcEjercicio))
                        {
                            ldFechaIni = System.Convert.ToDateTime("01/01/" + System.Convert.ToString(row["ejercicio"]).Trim());
                        }
                        lcEjercicio = System.Convert.ToString(row["ejercicio"]).Trim();
                        row["fechaini"] = ldFechaIni;
                        // Ejercicios is ordered newest first and the loop below overwrites on each
                        // match, so when several years match, the last one assigned, which is the
                        // oldest, wins.
                        System.Collections.Generic.IEnumerable<System.Data.DataRow> query = ldtEjercicios.AsEnumerable().Where(rowEjercicio => rowEjercicio.Field<System.DateTime>("periodofin") >= ldFechaIni && rowEjercicio.Field<string>("any") != lcEjercicio && rowEjercicio.Field<string>("any") != _cEjercicio);
                        if (query != null && query.Count() > 0)
                        {
                            foreach (System.Data.DataRow lrRow in query)
                            {
                                lcEjercicioNuevoAnterior = System.Convert.ToString(lrRow["any"]).Trim();
                                if (_cEjercicio != lcEjercicioNuevoAnterior && lcEjercicio != lcEjercicioNuevoAnterior)
                                {
                                    row["ejercicioew"] = lcEjercicioNuevoAnterior;
                                    laPeriodosAlterados = true;
                                }
                            }
                        }
                        // The next period starts the day after this period's reper end date, so
                        // the chained ranges leave no gap.
                        System.DateTime ldFechaFin = System.Convert.ToDateTime(row["fechafin"]);
                        ldFechaIni = ldFechaFin.AddDays(1);
                    }
                    // Skipped when no period reached into another year, which leaves ejercicioew
                    // empty in _dtPeriodos.
                    if (laPeriodosAlterados)
                    {
                        foreach (System.Data.DataRow row in _dtPeriodos.Rows)
                        {
                            string lcEmpresa = System.Convert.ToString(row["empresa"]);
                            lcEjercicio = System.Convert.ToString(row["ejercicio"]).Trim();
                            string lcPeriodo = System.Convert.ToString(row["periodo"]).Trim();
                            // The year is compared unquoted, as a number, and the period key
                            // quoted, as text. Only rows already given another year are
                            // considered.
                            System.Data.DataRow[] loRows = ldtPeriodos.Select("empresa = '" + lcEmpresa + "' AND ejercicio = " + lcEjercicio + " AND periodo = '" + lcPeriodo + "' AND ejercicioew <> '' ");
                            if (loRows != null && loRows.Count() > 0)
                            {
                                lcEjercicioNuevoAnterior = System.Convert.ToString(loRows[0]["ejercicioew"]).Trim();
                                if (!string.IsNullOrWhiteSpace(lcEjercicioNuevoAnterior))
                                {
                                    row["ejercicioew"] = lcEjercicioNuevoAnterior;
                                }
                            }
                        }
                    }
                }
            }
            if (_dtPeriodosFechas.Rows.Count == 0)
            {
                _dtPeriodosFechas = _Periodos();
            }
        }

        /// <summary>
        /// Fails with a message naming the tax when no periods are defined.
        /// </summary>
        private bool ControlPeriodos()
        {
            if (_dtPeriodos == null || _dtPeriodos.Rows.Count == 0)
            {
                _Error_Message = "No hay periodos de " + _cIVA + " definidos." + System.Environment.NewLine + "Por favor defina antes los periodos de " + _cIVA + System.Environment.NewLine + "en la opción de periodos de " + _cIVA + " en el menú" + System.Environment.NewLine + "archivos de contabilidad.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the company's first activity line, ordered by activity and line, from MODA390, or
        /// from MODA417 when wl_igic is set. The three outputs stay empty when no row exists or the
        /// query fails.
        /// </summary>
        protected void ConsultarModa390(out string codigo, out string tipo, out string epigrafe)
        {
            codigo = string.Empty;
            tipo = string.Empty;
            epigrafe = string.Empty;
            System.Data.DataTable dt = new System.Data.DataTable();
            bool igic = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic"));
            // The IGIC table is read with an empty literal as COD_ACTI, so there codigo stays
            // empty and tipo comes from CLAVE alone.
            string campos = igic ? "TOP(1) '' as COD_ACTI, EPIGRAFE, CLAVE " : "TOP(1) COD_ACTI, EPIGRAFE, CLAVE ";
            string tabla = igic ? "MODA417" : "MODA390";

            if (brinoria.db.DB.SQLExec("SELECT " + campos +
                                   " FROM " + brinoria.db.DB.SQLDatabase("GESTION", tabla) +
                                   " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                                   " ORDER BY ACTIVIDAD ASC, LINEA ASC ", ref dt) && dt.Rows.Count > 0)
            {
                string cActividad = System.Convert.ToString(dt.Rows[0]["COD_ACTI"]).TrimEnd();
                epigrafe = System.Convert.ToString(dt.Rows[0]["EPIGRAFE"]).TrimEnd();
                string clave = System.Convert.ToString(dt.Rows[0]["CLAVE"]).TrimEnd();

                // For IGIC the key values 4 and 2 are swapped and any other value passes through:
                // "4" gives tipo "2", "2" gives "4", and "1" stays "1".
                if (igic)
                {
                    switch (clave)
                    {
                        case "4":
                            tipo = "2";
                            break;
                        case "2":
                            tipo = "4";
                            break;
                        default:
                            tipo = clave;
                            break;
                    }
                }
                else
                {
                    // For VAT the activity code is split: its first character becomes codigo, and
                    // the next two become tipo only when the code is longer than two characters.
                    // "A01" gives "A" and "01"; "A0" gives "A" and an empty tipo.
                    if (!string.IsNullOrWhiteSpace(cActividad))
                    {
                        codigo = cActividad.Substring(0, 1);

                        if (cActividad.Length > 2)
                        {
                            tipo = cActividad.Substring(1, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores mask settings as extended properties of a result column and does nothing when the
        /// column is missing. With tlMascara false, only the mask object and the linear flag are
        /// stored. Indexer assignment replaces earlier values, so a repeated call overwrites them;
        /// the ExtendedProperties.Add calls in _SetColumnMasks instead throw when the key already
        /// exists.
        /// </summary>
        protected void AddMascaraColumnaResultados(string tcColumna, string tcMascara, brinoria.ewbase.ewMascara toMascara, bool tlMascara = true, bool tlMascaraLineal = false)
        {
            if (_Resultados.Columns.Contains(tcColumna))
            {
                if (tlMascara)
                    _Resultados.Columns[tcColumna].ExtendedProperties["Mascara"] = tcMascara;
                _Resultados.Columns[tcColumna].ExtendedProperties["_oMascara"] = toMascara;
                _Resultados.Columns[tcColumna].ExtendedProperties["_lMascaraLineal"] = tlMascaraLineal;
            }
        }


        /// <summary>
        /// Translates a situation code after trimming trailing spaces. Null or blank gives "", "0"
        /// gives "", "1" stays "1", "2" gives "3" when the postal code starts with "31" and "2"
        /// otherwise, "3" gives "4", and "4" gives "5". Any other code throws
        /// NotSupportedException, so an unknown code surfaces as an error rather than as an empty
        /// value.
        /// </summary>
        protected string RecodificarSituacionInmueble(string situacionSage50, string codPost)
        {
            string situacionSoportada = string.Empty;

            if (!string.IsNullOrWhiteSpace(situacionSage50))
            {
                situacionSage50 = situacionSage50.TrimEnd();

                switch (situacionSage50)
                {
                    case "0":
                        situacionSoportada = "";
                        break;
                    case "1":
                        situacionSoportada = "1";
                        break;
                    case "2":
                        if (!string.IsNullOrWhiteSpace(codPost) && codPost.StartsWith("31"))
                        {
                            situacionSoportada = "3";
                        }
                        else
                        {
                            situacionSoportada = "2";
                        }
                        break;
                    case "3":
                        situacionSoportada = "4";
                        break;
                    case "4":
                        situacionSoportada = "5";
                        break;
                    default:
                        throw new System.NotSupportedException("Situación de inmueble: " + situacionSage50 + " no contemplada");
                }
            }

            return situacionSoportada;
        }

        /// <summary>
        /// Builds the choices for the invoicing-agreement combo: a blank entry of 15 spaces first,
        /// then each CODIGO of the company for territory 0, added once. Rows come ordered by PREDET
        /// descending, so the first flagged row becomes the default; when none is flagged the
        /// default is emptied. The result is re-sorted by value before it is returned, and the
        /// cache flag is set even when the query fails.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> ValoresParaAcuerdoFacturacion()
        {
            System.Collections.Generic.Dictionary<string, string> Respuesta = new System.Collections.Generic.Dictionary<string, string>();
            System.Data.DataTable dtValoresPosibles = new System.Data.DataTable();
            bool tieneAcuerdoPredeterminado = false;
            string query = "SELECT CODIGO, PREDET FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "siiautoriz")
                                                         + " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa)
                                                         + " AND TERRITORIO = 0 ORDER BY PREDET DESC";
            Respuesta.Add("".PadLeft(15, ' '), "".PadLeft(15, ' '));

            if (brinoria.db.DB.SQLExec(query, ref dtValoresPosibles) && dtValoresPosibles.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in dtValoresPosibles.Rows)
                {
                    string valorAñadir = System.Convert.ToString(row[0]);
                    // A code repeated across rows is added once, since Dictionary.Add throws on a
                    // duplicate key.
                    if (!Respuesta.ContainsKey(valorAñadir))
                    {
                        Respuesta.Add(valorAñadir, valorAñadir);
                    }

                    // The cast needs PREDET to come back as a boolean; a DBNull value would throw.
                    if (!tieneAcuerdoPredeterminado && (bool)row["PREDET"])
                    {
                        tieneAcuerdoPredeterminado = true;
                        _valorPredeterminadoAcuerdoFacturacion = valorAñadir;
                    }
                }
            }

            if (!tieneAcuerdoPredeterminado)
            {
                _valorPredeterminadoAcuerdoFacturacion = string.Empty;
            }

            _valoresPredeterminadoAcuerdoFacturacionConsultados = true;
            Respuesta = Respuesta.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

            return Respuesta;
        }

        /// <summary>
        /// Runs the agreement query only on the first call and then returns the cached default,
        /// which is empty when no code is flagged PREDET.
        /// </summary>
        protected string GetCodigoAcuerdoFacturacion()
        {
            if (!_valoresPredeterminadoAcuerdoFacturacionConsultados)
            {
                ValoresParaAcuerdoFacturacion();
            }

            return _valorPredeterminadoAcuerdoFacturacion;
        }

        /// <summary>
        /// Empty here; it runs when the results form is shown.
        /// </summary>
        protected virtual void _FormListadoResultados_Shown(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Replaces a grid column with a combo column bound to the dictionary. The original column
        /// is hidden and renamed with the "_oculta" suffix. The new column takes its name and the
        /// same DataPropertyName, so it shows and edits the same data field. Dictionary keys are
        /// the stored values and dictionary values the shown text. Nothing is replaced when the
        /// grid has no rows.
        /// </summary>
        protected void AddComboColumn(string tcNombreColumna, System.Collections.Generic.Dictionary<string, string> tdicDatosCombo)
        {
            brinoria.objetos.gridViewList loDataGrid = (brinoria.objetos.gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            loDataGrid.ShowCellToolTips = true;

            if (loDataGrid != null && loDataGrid.Rows.Count > 0)
            {
                // Renaming first frees the name, so later lookups by tcNombreColumna find the
                // combo column rather than the hidden one.
                loDataGrid.Columns[tcNombreColumna].Visible = false;
                loDataGrid.Columns[tcNombreColumna].Name = tcNombreColumna + "_oculta";

                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn cmbCol = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
                cmbCol.DefaultCellStyle.BackColor = loDataGrid._BackgroundColor;
                cmbCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                cmbCol.Width = 200;
                cmbCol.ValueType = typeof(string);
                cmbCol.Name = tcNombreColumna;
                cmbCol.DataSource = new System.Windows.Forms.BindingSource(tdicDatosCombo, null);
                cmbCol.DisplayMember = "Value";
                cmbCol.ValueMember = "Key";
                cmbCol.DataPropertyName = tcNombreColumna;

                // Values.Max throws on an empty dictionary, so at least one entry is needed. The
                // drop-down is as wide as the widest shown text, with 60 pixels as the minimum.
                int maxVal = tdicDatosCombo.Values.Max(v => System.Windows.Forms.TextRenderer.MeasureText(v, cmbCol.InheritedStyle.Font, System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.Default).Width);
                cmbCol.DropDownWidth = System.Math.Max(60, maxVal);

                loDataGrid.Columns.Add(cmbCol);
                _FormListadoResultados._RefrescarColumnasGrid();
            }
        }

        /// <summary>
        /// Checks the user's choices in a fixed order and fills the fields that the WHERE builders
        /// read: base checks, which of the period and date controls is active, tax type, the
        /// include-previous and invoice-state options, operation types, defined periods, then
        /// either the period bounds or the date bounds, and last the years to read.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
            {
                return false;
            }
            
            // Also sets _lFiltrarPorFecha from the nPeriodosFechascom option before anything else
            // reads it.
            DesactivarFiltrosPeriodoFecha(diccionarioControlesFiltros);
            object looValue = null;

            if (_Filtros.TryGetValue("TipoIVAUnico", out looValue))
            {
                // Concatenating with string.Empty turns a null value into an empty string, so a
                // missing selection fails here too.
                if (string.IsNullOrWhiteSpace(string.Empty + looValue))
                {
                    _Error_Message = "Debe seleccionar al menos un tipo de " + _cIVA + ".";
                    return false;
                }
            }

            // Two option names feed the same flag, and when both exist the later one wins. The two
            // invoice-state options below work the same way.
            if (_Opciones.ContainsKey("lIncluirfrasanterio"))
            {
                _lIncluirPeriodosNoLiquidados = _Opcion_Logico("lIncluirfrasanterio", false);
            }

            if (_Opciones.ContainsKey("lIncluirregistrosan"))
            {
                _lIncluirPeriodosNoLiquidados = _Opcion_Logico("lIncluirregistrosan", false);
            }

            if (_Opciones.ContainsKey("nLiquidadasNoliqui"))
            {
                _estadoFacturas = (EstadoFacturas)_Opcion_Entero("nLiquidadasNoliqui", (int)EstadoFacturas.Liquidadas);
            }

            if (_Opciones.ContainsKey("nLiquidadosNoliqui"))
            {
                _estadoFacturas = (EstadoFacturas)_Opcion_Entero("nLiquidadosNoliqui", (int)EstadoFacturas.Liquidadas);
            }

            // Reset from the globals so that dates from an earlier run do not carry into the
            // checks and filters below.
            _dInicial = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            _dFinal = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));

            // Earlier unliquidated rows cannot be combined with a request for liquidated rows
            // only, so the pair is rejected. The message matches whichever option key is present.
            if (_lIncluirPeriodosNoLiquidados && _estadoFacturas == EstadoFacturas.Liquidadas)
            {
                if (_Opciones.ContainsKey("nLiquidadasNoliqui"))
                {
                    _Error_Message = "La opción 'Liquidadas' no es compatible con la opción 'Incluir fras. anteriores no liquidadas'.";
                }

                if (_Opciones.ContainsKey("nLiquidadosNoliqui"))
                {
                    _Error_Message = "La opción 'Liquidados' no es compatible con la opción 'Incluir registros anteriores no liquidados'.";
                }

                return false;
            }

            _FiltroTipoOperacion();

            // After _FiltroTipoOperacion, three false flags mean the operation filter selected
            // nothing.
            if (!_lIVANacional && !_lIVAComunitario && !_lIVAExtracomunitario)
            {
                _Error_Message = "Debe seleccionar el tipo de operación.";
                return false;
            }

            if (!ControlPeriodos())
            {
                return false;
            }

            // Period mode checks the period bounds and lists; date mode builds the date bounds.
            // The two branches fill different fields.
            _lFiltrarPorFecha = _Opcion_Entero("nPeriodosFechascom", 0) == 1;

            if (!_lFiltrarPorFecha)
            {
                _FiltroPeriodo();
                
                // A list of 3, 4 and 6 fails at 6; a list of 3, 4 and 5 passes.
                if (lstPeriodos.Count > 0 && !Consecutivos(lstPeriodos))
                {
                    _Error_Message = "Si utiliza filtro de periodos tipo lista deben ser consecutivos.";
                    return false;
                }

                // Both bounds empty means no period could be resolved from the filters.
                if (string.IsNullOrWhiteSpace(_cPeriodoDesde) && string.IsNullOrWhiteSpace(_cPeriodoHasta))
                {
                    _Error_Message = "Debe seleccionar el periodo.";
                    return false;
                }

                // In split years the two keys must share their two-digit year prefix. The check
                // only runs when both bounds hold a key.
                if (_lParti && _cPeriodoDesde.Length >= 2 && _cPeriodoHasta.Length >= 2 && _cPeriodoDesde.Substring(0, 2) != _cPeriodoHasta.Substring(0, 2))
                {
                    _Error_Message = "No se pueden seleccionar periodos de diferentes años.";
                    return false;
                }
            }
            else
            {
                // In date mode, a date list sets the range to its earliest and latest dates.
                if (_Filtros.ContainsKey("FechaLista"))
                {
                    lstFechas.Clear();
                    System.Collections.Generic.List<System.DateTime> orden = new System.Collections.Generic.List<System.DateTime>();

                    // The date list is sorted by real date first. In split years it is rebuilt
                    // below and sorted by date again.
                    foreach (string fecha in _Filtros["FechaLista"] as System.Collections.Generic.List<string>)
                    {
                        orden.Add(System.Convert.ToDateTime(fecha));
                    }

                    orden = orden.OrderBy(o => o).ToList();

                    foreach (System.DateTime fecha in orden)
                    {
                        lstFechas.Add(System.Convert.ToString(fecha));
                    }

                    if (lstFechas.Count > 0)
                    {
                        _dInicial = System.Convert.ToDateTime(lstFechas[0]);
                        _dFinal = System.Convert.ToDateTime(lstFechas[lstFechas.Count - 1]);
                    }
                }

                // Dates exactly one day apart pass; a gap of two days between any neighbouring
                // pair fails.
                if (lstFechas.Count > 0 && !Consecutivos(lstFechas))
                {
                    _Error_Message = "Si utiliza filtro de fechas tipo lista deben ser consecutivas.";
                    return false;
                }

                // In split years the date range is rebuilt from the range, single and list filters
                // in that order, so a single date overrides the range and a list overrides both.
                if (_lParti)
                {
                    if (_Filtros.ContainsKey("FechaDesde"))
                    {
                        _dInicial = System.Convert.ToDateTime(_Filtros["FechaDesde"].ToString());
                    }

                    if (_Filtros.ContainsKey("FechaHasta"))
                    {
                        _dFinal = System.Convert.ToDateTime(_Filtros["FechaHasta"].ToString());
                    }

                    if (_Filtros.ContainsKey("FechaUnico"))
                    {
                        _dInicial = _dFinal = System.Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                    }

                    if (_Filtros.ContainsKey("FechaLista"))
                    {
                        lstFechas.Clear();

                        foreach (string fecha in _Filtros["FechaLista"] as System.Collections.Generic.List<string>)
                        {
                            if (!lstFechas.Contains(fecha))
                            {
                                lstFechas.Add(fecha);
                            }
                        }

                        lstFechas = lstFechas.OrderBy(o => System.Convert.ToDateTime(o)).ToList();

                        if (lstFechas.Count > 0)
                        {
                            _dInicial = System.Convert.ToDateTime(lstFechas[0]);
                            _dFinal = System.Convert.ToDateTime(lstFechas[lstFechas.Count - 1]);
                        }
                    }
                }
            }

            // Fills _cEjercicios for the trimmed company code once all the bounds are known.
            PeriodoIVA_Ejer(_lcEmpresa);
            return true;
        }

        /// <summary>
        /// Tells whether a sorted list has no gaps. List.First throws on an empty list, so callers
        /// check Count first. The fields decide the mode: plain period numbers, split-year keys or
        /// dates.
        /// </summary>
        private bool Consecutivos(System.Collections.Generic.IEnumerable<string> list)
        {
            bool esPrimero = true;
            if (!_lFiltrarPorFecha)
            {
                if (_lParti)
                {
                    // Split-year keys are read as a two-digit year before the slash and a period
                    // number from the fourth character on, so "23/4" gives 23 and 4, and a key
                    // shorter than four characters throws.
                    int anterior = System.Convert.ToInt32(list.First().Substring(0, 2));
                    int periodoAnterior = System.Convert.ToInt32(list.First().Substring(3));

                    foreach (string item in list)
                    {
                        if (!esPrimero)
                        {
                            int actual = System.Convert.ToInt32(item.Substring(0, 2));
                            int periodoActual = System.Convert.ToInt32(item.Substring(3));

                            if (actual != (anterior + 1) && periodoActual != (periodoAnterior + 1))
                            {
                                return false;
                            }
                        }

                        esPrimero = false;
                        anterior = System.Convert.ToInt32(item.Substring(0, 2));
                        periodoAnterior = System.Convert.ToInt32(item.Substring(3));
                    }
                }
                else
                {
                    // Plain period numbers must rise by exactly one: "4" after "3" passes, "5"
                    // after "3" fails.
                    int anterior = System.Convert.ToInt32(list.First());

                    foreach (string item in list)
                    {
                        if (!esPrimero)
                        {
                            int actual = System.Convert.ToInt32(item);

                            if (actual != (anterior + 1))
                            {
                                return false;
                            }
                        }

                        esPrimero = false;
                        anterior = System.Convert.ToInt32(item);
                    }
                }
            }
            else
            {
                // Dates must be exactly one day apart, compared as whole DateTime values.
                System.DateTime anterior = System.Convert.ToDateTime(list.First());
                foreach (string item in list)
                {
                    if(!esPrimero)
                    {
                        System.DateTime actual = System.Convert.ToDateTime(item);

                        if (actual != anterior.AddDays(1))
                        {
                            return false;               
                        }
                    }

                    esPrimero = false;
                    anterior = System.Convert.ToDateTime(item);
                }
            }
            return true;
        }

        /// <summary>
        /// Prepares the filter and option controls before the user sees them. It syncs which of the
        /// period and date controls is active, presets any invoice-state combo present to index 2,
        /// and sets the period or date control to the period that contains today. Both dictionaries
        /// are dereferenced, so callers must pass them even though they default to null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            OcultarFiltroNoSujetas(toControlsOpciones);
            DesactivarFiltrosPeriodoFecha(toControlsFiltros);

            if (toControlsOpciones.ContainsKey("cmbLiquidadasNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadasNoliqui", "SelectedIndex", 2, true);
            }

            if (toControlsOpciones.ContainsKey("cmbLiquidadosNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadosNoliqui", "SelectedIndex", 2, true);
            }

            if (toControlsFiltros.ContainsKey("txtPeriodoDesdeHasta"))
            {
                string periodoTrabajo = _PeriodoTrabajoActual(_dtPeriodosFechas);
                brinoria.txtbox.UserControls.txtPeriodoDesdeHasta txtPeriodoDesdeHasta = (brinoria.txtbox.UserControls.txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"];
                txtPeriodoDesdeHasta._Desde = periodoTrabajo;
                txtPeriodoDesdeHasta._Hasta = periodoTrabajo;

                if (_lParti && string.IsNullOrEmpty(periodoTrabajo))
                {
                    txtPeriodoDesdeHasta._Todos = false;
                }
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                System.Collections.Generic.Dictionary<string, string> fechasTrabajo = _FechaTrabajoActual(_dtPeriodosFechas);
                brinoria.txtbox.UserControls.txtFechaDesdeHasta txtFechaDesdeHasta = (brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];

                // _FechaTrabajoActual returns at most one pair, so the loop sets the control once
                // or not at all.
                foreach (System.Collections.Generic.KeyValuePair<string, string> keyValuePair in fechasTrabajo)
                {
                    txtFechaDesdeHasta._Desde = keyValuePair.Key;
                    txtFechaDesdeHasta._Hasta = keyValuePair.Value;
                }
            }

            // When only one kind of tax exists, the tax-kind combo and its label are hidden. The
            // label must then be in the dictionary, since it is read by key.
            if (toControlsOpciones.ContainsKey("cmbIVAIGICIPSITodosc"))
            {
                lbTipos = _TiposIva();
                loCombo = (brinoria.objetos.ewcombobox)toControlsOpciones["cmbIVAIGICIPSITodosc"];

                if (!lbTipos)
                {
                    brinoria.objetos.ewlabel loLabel = (brinoria.objetos.ewlabel)toControlsOpciones["ewlabelTipo"];
                    loLabel.Enabled = loLabel.Visible = false;
                    loCombo.Enabled = loCombo.Visible = false;
                }

                var civa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
                bool igic = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic"));

                // With IGIC and several kinds of tax, the combo is moved to index 1.
                if (igic && lbTipos)
                {
                    _ModificarControlOpciones(toControlsOpciones, "cmbIVAIGICIPSITodosc", "SelectedIndex", 1, true);
                }

                // Set here from wl_igic whatever the combo shows; _InicializarPropiedadesFiltros
                // later reads the chosen option.
                _tiposIvaIgic = igic ? TipoIvaIgic.IGIC : TipoIvaIgic.IVA;
            }
        }

        /// <summary>
        /// Adds the amount mask to whichever of the base, tax, surcharge-base and surcharge columns
        /// exist. It then drops from the report's filter list the entries of the inactive mode.
        /// ExtendedProperties.Add throws when a mask key is already there, so this runs once per
        /// result table.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            if (_Resultados.Columns.Contains("bimpo"))
            {
                _Resultados.Columns["bimpo"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            if (_Resultados.Columns.Contains("iva"))
            {
                _Resultados.Columns["iva"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            if (_Resultados.Columns.Contains("bimporec"))
            {
                _Resultados.Columns["bimporec"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            if (_Resultados.Columns.Contains("recargo"))
            {
                _Resultados.Columns["recargo"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            // The loop reads a copy because _FiltrosReport is cleared and refilled, and a
            // dictionary cannot change while it is enumerated.
            System.Collections.Generic.Dictionary<string, object> loProp = new System.Collections.Generic.Dictionary<string, object>(_FiltrosReport);
            _FiltrosReport.Clear();

            foreach (System.Collections.Generic.KeyValuePair<string, object> pair in loProp)
            {
                // Period mode drops keys containing "Fechas"; date mode drops keys containing
                // "Periodos".
                string lcContieneBusqueda = !_lFiltrarPorFecha ? "Fechas" : "Periodos";
                if (!pair.Key.Contains(lcContieneBusqueda))
                {
                    _FiltrosReport.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// True only when the lMiAsesoria option exists and is checked.
        /// </summary>
        protected virtual bool _GetMiAsesoriaOption()
        {
            return _Opciones.ContainsKey("lMiAsesoria") && _Opcion_Logico("lMiAsesoria", false);
        }
        /// <summary>
        /// Reads the options into fields before a query: the include-previous flag, the period
        /// bounds (through _FiltroPeriodo), deductibility, invoice state, tax kind, the code list
        /// for each tax kind, and the group-by-account flag. _FiltrarTipoIvaIgic depends on the
        /// code lists filled here, which start empty.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual void _InicializarPropiedadesFiltros()
        {
            if (_Opciones.ContainsKey("lIncluirfrasanterio"))
            {
                _lIncluirPeriodosNoLiquidados = _Opcion_Logico("lIncluirfrasanterio", false);
            }

            if (_Opciones.ContainsKey("lIncluirregistrosan"))
            {
                _lIncluirPeriodosNoLiquidados = _Opcion_Logico("lIncluirregistrosan", false);
            }

            // _FiltroPeriodo clears and recomputes the period bounds and lists.
            _FiltroPeriodo();

            if (_Opciones.ContainsKey("nTodosDeducibleNod"))
            {
                _tiposIvaIncluir = (TiposIvaIncluidos)_Opcion_Entero("nTodosDeducibleNod", (int)TiposIvaIncluidos.Deducible);
            }
            else
            {
                _tiposIvaIncluir = TiposIvaIncluidos.Deducible;
            }

            if (_Opciones.ContainsKey("nLiquidadasNoliqui"))
            {
                _estadoFacturas = (EstadoFacturas)_Opcion_Entero("nLiquidadasNoliqui", (int)EstadoFacturas.Liquidadas);
            }

            if (_Opciones.ContainsKey("nLiquidadosNoliqui"))
            {
                _estadoFacturas = (EstadoFacturas)_Opcion_Entero("nLiquidadosNoliqui", (int)EstadoFacturas.Liquidadas);
            }

            // With a single kind of tax the selection comes from wl_igic and any combo value is
            // ignored. Otherwise nIVAIGICIPSIcombo is preferred, with nIVAIGICIPSITodosc as
            // fallback and 0 (IVA) as default.
            lbTipos = _TiposIva();

            if (!lbTipos)
            {
                bool igic = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic"));
                _tiposIvaIgic = igic ? TipoIvaIgic.IGIC : TipoIvaIgic.IVA;
            }
            else if (_Opciones.ContainsKey("nIVAIGICIPSIcombo"))
            {
                _tiposIvaIgic = (TipoIvaIgic)_Opcion_Entero("nIVAIGICIPSIcombo", 0);
            }
            else
            {
                _tiposIvaIgic = (TipoIvaIgic)_Opcion_Entero("nIVAIGICIPSITodosc", 0);
            }

            _lIncluirNoDeducibles = _Opcion_Logico("lIncluirregistrosde1", true);
            // The lists are created anew, so codes from an earlier run are dropped.
            lstIVA = new System.Collections.Generic.List<string>();
            lstIGIC = new System.Collections.Generic.List<string>();
            lstIPSI = new System.Collections.Generic.List<string>();
            System.Data.DataTable dtTiposImpuestos = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase("GESTION", "TIPO_IVA"), ref dtTiposImpuestos);

            // tipo 0 adds the code to lstIVA, 1 to lstIGIC and 2 to lstIPSI; rows with any other
            // tipo go into no list.
            foreach (System.Data.DataRow row in dtTiposImpuestos.Rows)
            {
                switch (System.Convert.ToInt32(row["tipo"]))
                {
                    case 0:
                        lstIVA.Add(row["codigo"].ToString());
                        break;
                    case 1:
                        lstIGIC.Add(row["codigo"].ToString());
                        break;
                    case 2:
                        lstIPSI.Add(row["codigo"].ToString());
                        break;
                }
            }

            lAgruparPorCuenta = (_Opciones.ContainsKey("lAgruparporcuenta") && _Opcion_Logico("lAgruparporcuenta", false));
        }

        protected virtual void OcultarFiltroNoSujetas(System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {

        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual void _FiltrarTipoIvaIgic(ref System.Data.DataTable tdtResult)
        {
            System.Data.DataTable ldtFiltrada = new System.Data.DataTable();
            ldtFiltrada = tdtResult.Clone();

            foreach (System.Data.DataRow liva in tdtResult.Rows)
            {
                bool lIncluir = false;

                switch (_tiposIvaIgic)
                {
                    case TipoIvaIgic.IVA:
                        if (lstIVA.Contains(liva["tipo_iva"]))
                        {
                            lIncluir = true;
                        }
                        break;
                    case TipoIvaIgic.IGIC:
                        if (lstIGIC.Contains(liva["tipo_iva"]))
                        {
                            lIncluir = true;
                        }
                        break;
                    case TipoIvaIgic.IPSI:
                        if (lstIPSI.Contains(liva["tipo_iva"]))
                        {
                            lIncluir = true;
                        }
                        break;
                    case TipoIvaIgic.Todos:
                        lIncluir = true;
                        break;
                }

                if (lIncluir)
                {
                    // Rows are copied by value through ItemArray because a DataRow cannot belong
                    // to two tables; the row from NewRow is not the one added.
                    System.Data.DataRow ldr = ldtFiltrada.NewRow();
                    ldr = liva;
                    ldtFiltrada.Rows.Add(ldr.ItemArray);
                }
            }

            tdtResult = ldtFiltrada;
        }

        /// <summary>
        /// Composes the WHERE clause in a fixed order: liquidation clause, tax-code filter,
        /// movement-type filter (only for non-ivacj tables), non-deductible filter, the by-ref
        /// revision hook, then supplier, customer and invoice filters. The liquidation clause opens
        /// the text and each later fragment is appended as returned, so fragments begin with " AND
        /// " or are empty. An empty result gives an empty string rather than "WHERE ()".
        /// </summary>
        protected virtual string _WhereFiltros(string tcAliasIva, bool tlIVACJ, bool tlIvaExen = false)
        {
            string lcWhere = FiltroLiquidacion(tlIVACJ, tcAliasIva);
            lcWhere += _FiltroIVA(tcAliasIva, tlIVACJ);

            if (!tlIVACJ)
            {
                lcWhere += _FiltroTipoMovimiento(tlIvaExen);
            }

            lcWhere += _FiltroIVANoDeducible(tcAliasIva, tlIVACJ);
            // Gets the text built so far by reference and may rewrite it before the remaining
            // fragments are appended.
            _FiltroRevisar(ref lcWhere, tlIvaExen);
            lcWhere += _FiltroProveedor(tcAliasIva);
            lcWhere += _FiltroCliente(tcAliasIva);
            lcWhere += _FiltroFacturas();

            if (lcWhere.Length > 0)
            {
                lcWhere = "WHERE (" + lcWhere + ") ";
            }

            return lcWhere;
        }

        /// <summary>
        /// Removes every run of characters outside the allowed set: ASCII letters, ñ, Ñ, ç, Ç,
        /// digits and the few punctuation marks listed. "Café, S.A." becomes "Caf S.A.", because é
        /// and the comma are not allowed.
        /// </summary>
        protected string RemoveSpecialCharacters(string tcTexto)
        {
            return System.Text.RegularExpressions.Regex.Replace(tcTexto, "[^a-z\\u00F1çA-Z\\u00D1Ç0-9-_. ]+", "", System.Text.RegularExpressions.RegexOptions.None);
        }

        /// <summary>
        /// Wraps the tax-code filter as " AND ( ... ) ". For the 347 and 349 listings it then
        /// appends exclusions of the codes configured for that model.
        /// </summary>
        protected virtual string _FiltroIVA(string tcAliasIVA, bool tlIVACJ)
        {
            string lcWhetipoiva = string.Empty;
            lcWhetipoiva = _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoIVA, tcAliasIVA, "tipo_iva");

            if (lcWhetipoiva.Length > 0)
            {
                lcWhetipoiva = " AND ( " + lcWhetipoiva + ") ";
            }

            if (_Listado347)
            {
                lcWhetipoiva += modeloModtipo("EXCLUI", tcAliasIVA, "tipo_iva", "347");
            }

            if (_Listado349)
            {
                lcWhetipoiva += modeloModtipo("EXCLUI", tcAliasIVA, "tipo_iva", "349");
            }

            return lcWhetipoiva;
        }

        /// <summary>
        /// Builds an exclusion clause from the MODTIPO rows of the company for one type and model.
        /// Each code adds an "alias.field &lt;&gt; code" test, quoted by SQLString; the tests are
        /// joined with AND and the whole is wrapped as " AND ( ... ) ". Two codes give two
        /// inequalities joined by one AND; no rows give an empty string.
        /// </summary>
        private string modeloModtipo(string tcTipo, string tcAlias, string tcCampo, string tcModelo)
        {
            System.Data.DataTable ltTable = new System.Data.DataTable();
            string lcExtraTipo = string.Empty;
            brinoria.db.DB.SQLExec(" SELECT empresa, tipo, tipo_iva, linea " +
                               " FROM " + brinoria.db.DB.SQLDatabase("modtipo") +
                               " WHERE empresa = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                               " AND tipo = " + brinoria.db.DB.SQLString(tcTipo) +
                               " AND modelo = " + brinoria.db.DB.SQLString(tcModelo), ref ltTable);

            foreach (var item in ltTable.Rows)
            {
                if (!string.IsNullOrWhiteSpace(lcExtraTipo))
                {
                    lcExtraTipo += " AND ";
                }

                lcExtraTipo += tcAlias + "." + tcCampo + " <> " +
                               brinoria.db.DB.SQLString(((System.Data.DataRow)item).Field<string>("tipo_iva"));
            }

            if (!string.IsNullOrWhiteSpace(lcExtraTipo))
            {
                lcExtraTipo = " AND (" + lcExtraTipo + ") ";
            }

            return lcExtraTipo;
        }

        /// <summary>
        /// Hook for the movement-type filter, which _WhereFiltros calls only for non-ivacj tables
        /// and appends as returned; it returns empty here.
        /// </summary>
        protected virtual string _FiltroTipoMovimiento(bool lTablaIvaExen)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hook for the non-deductible filter, appended as returned by _WhereFiltros; empty here.
        /// </summary>
        protected virtual string _FiltroIVANoDeducible(string tcAliasIva, bool tlIVACJ)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hook that may rewrite the clause in place; it does nothing here.
        /// </summary>
        protected virtual void _FiltroRevisar(ref string tcFiltro, bool tlIvaExen = false)
        {

        }

        /// <summary>
        /// Supplier filter hook; empty here.
        /// </summary>
        protected virtual string _FiltroProveedor(string tcAliasIva)
        {
            return string.Empty;
        }

        /// <summary>
        /// Customer filter hook; empty here.
        /// </summary>
        protected virtual string _FiltroCliente(string tcAliasIva)
        {
            return string.Empty;
        }

        /// <summary>
        /// Invoice filter hook; empty here.
        /// </summary>
        protected virtual string _FiltroFacturas()
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets the three operation flags from the operation filter text. With no text, all three
        /// are on unless a single-value key exists; in that case all stay off and _Valid then
        /// fails. The exact range text for 1 to 3 also turns all three on. Otherwise each flag
        /// follows whether its digit appears in the text, so a text whose only digit is 2 turns on
        /// _lIVAComunitario alone.
        /// </summary>
        protected virtual void _FiltroTipoOperacion()
        {
            string lcTipoOperacion = _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoOperacionIVA, "", "operacion");
            bool lTodos = false;
            if (string.IsNullOrWhiteSpace(lcTipoOperacion))
            {
                object looValue = null;
                if (_Filtros.TryGetValue("TipoOperacionIVAUnico", out looValue))
                {
                    lTodos = false;
                }
                else
                {
                    lTodos = true;
                }
            }
            else if (lcTipoOperacion == "operacion >= '1' AND operacion <= '3'")
            {
                lTodos = true;
            }

            _lIVANacional = (lcTipoOperacion.Contains("1")) || lTodos;
            _lIVAComunitario = (lcTipoOperacion.Contains("2")) || lTodos;
            _lIVAExtracomunitario = (lcTipoOperacion.Contains("3")) || lTodos;
        }

        /// <summary>
        /// Splits a split-year key into a full year and a period number: "23/4" gives "2023" and
        /// "4". A key with no slash, or with more than one, comes back whole as the period, with an
        /// empty year.
        /// </summary>
        protected virtual void ParsearPeriodoPartido(string lcCadenaPeriodo, out string lcEjer, out string lcPeriodo)
        {
            if (lcCadenaPeriodo.Contains("/"))
            {
                string[] periodoPartido = lcCadenaPeriodo.Split(new char[] { '/' });

                if (periodoPartido.Length == 2)
                {
                    lcEjer = "20" + periodoPartido[0];
                    lcPeriodo = periodoPartido[1];
                }
                else
                {
                    lcEjer = "";
                    lcPeriodo = lcCadenaPeriodo;
                }
            }
            else
            {
                lcPeriodo = lcCadenaPeriodo;
                lcEjer = "";
            }
        }

        /// <summary>
        /// Builds the liquidation part of the WHERE clause. PeriodosFechasIVA first turns the
        /// period bounds into dates. Then, for each consolidated company, PeriodosEjercicioPartido
        /// maps split-year keys and one clause is added according to the invoice state. Clauses are
        /// joined with OR and wrapped in parentheses when there is more than one company, so
        /// companies A and B give " ( (A clause) OR (B clause)) ".
        /// </summary>
        protected string FiltroLiquidacion(bool tlIVACJ, string tcAlias = "")
        {
            string loSQL = string.Empty;
            string lcOr = string.Empty;
            // Must run before PeriodosEjercicioPartido. It matches _cPeriodoDesde and
            // _cPeriodoHasta against "yy/n" keys, which that call then replaces with stored period
            // numbers; the replaced values stay in the fields for later iterations and later
            // calls.
            PeriodosFechasIVA();

            foreach (string lcConsolid in _aConsolid)
            {
                PeriodosEjercicioPartido(lcConsolid);

                switch (_estadoFacturas)
                {
                    case EstadoFacturas.Liquidadas:
                        loSQL = loSQL + lcOr + FiltroIVALiquidado(lcConsolid, "", tlIVACJ, tcAlias);
                        break;
                    case EstadoFacturas.NoLiquidadas:
                        loSQL = loSQL + lcOr + FiltroIVANoLiquidado(lcConsolid, "", tlIVACJ, tcAlias);
                        break;
                    case EstadoFacturas.Todas:
                        loSQL = loSQL + lcOr + FiltroIVATodas(lcConsolid, "", tlIVACJ, tcAlias);
                        break;
                    default:
                        break;
                }

                // The separator is set only after the first company, so the clause list does not
                // start with OR.
                if (string.IsNullOrWhiteSpace(lcOr))
                {
                    lcOr = " OR ";
                }
            }

            if (_aConsolid.Count() > 1)
            {
                loSQL = " ( " + loSQL + ") ";
            }

            return loSQL;
        }

        /// <summary>
        /// Inserts a subtotal row after each run of rows with the same cuenta, so the table must
        /// already be ordered by account. Rows flagged ivacj add only to imprecc; other rows add to
        /// the five other amounts; DBNull counts as zero. Rows A 100, A 50, B 20 become A, A,
        /// SUBTOTAL A (150), B, SUBTOTAL B (20). Each subtotal name uses the account and the nombre
        /// of the last row in its run.
        /// </summary>
        protected void SubtotalesPorCuenta(ref System.Data.DataTable tdtResult)
        {
            System.Data.DataTable ldtResultFinal = tdtResult.Clone();
            string lcCuentaAnterior = "";
            string lcNombreAnterior = "";
            decimal lnBimpoTotal = 0.0M;
            decimal lnIvaTotal = 0.0M;
            decimal lnBimporecTotal = 0.0M;
            decimal lnRecargoTotal = 0.0M;
            decimal lnImptotalTotal = 0.0M;
            decimal lnImpRecCajaTotal = 0.0M;

            foreach (System.Data.DataRow ldrFila in tdtResult.Rows)
            {
                // The subtotal is written when the account changes, before the new row is counted,
                // and the totals then restart at zero.
                if (!string.IsNullOrWhiteSpace(lcCuentaAnterior) && lcCuentaAnterior != Convert.ToString(ldrFila["cuenta"]))
                {
                    System.Data.DataRow ldrSubtotal = ldtResultFinal.NewRow();
                    ldrSubtotal["nombre"] = "SUBTOTAL " + lcCuentaAnterior + " - " + lcNombreAnterior;
                    ldrSubtotal["bold"] = true;
                    ldrSubtotal["ivacj"] = false;
                    ldrSubtotal["bimpo"] = lnBimpoTotal;
                    ldrSubtotal["iva"] = lnIvaTotal;
                    ldrSubtotal["bimporec"] = lnBimporecTotal;
                    ldrSubtotal["recargo"] = lnRecargoTotal;
                    ldrSubtotal["imptotal"] = lnImptotalTotal;
                    ldrSubtotal["imprecc"] = lnImpRecCajaTotal;
                    ldtResultFinal.Rows.Add(ldrSubtotal);

                    lnBimpoTotal = 0.0M;
                    lnIvaTotal = 0.0M;
                    lnBimporecTotal = 0.0M;
                    lnRecargoTotal = 0.0M;
                    lnImptotalTotal = 0.0M;
                    lnImpRecCajaTotal = 0.0M;
                }

                if (System.Convert.IsDBNull(ldrFila["ivacj"]) || !Convert.ToBoolean(ldrFila["ivacj"]))
                {
                    lnBimpoTotal += !System.Convert.IsDBNull(ldrFila["bimpo"]) ? Convert.ToDecimal(ldrFila["bimpo"]) : 0.0M;
                    lnIvaTotal += !System.Convert.IsDBNull(ldrFila["iva"]) ? Convert.ToDecimal(ldrFila["iva"]) : 0.0M;
                    lnBimporecTotal += !System.Convert.IsDBNull(ldrFila["bimporec"]) ? Convert.ToDecimal(ldrFila["bimporec"]) : 0.0M;
                    lnRecargoTotal += !System.Convert.IsDBNull(ldrFila["recargo"]) ? Convert.ToDecimal(ldrFila["recargo"]) : 0.0M;
                    lnImptotalTotal += !System.Convert.IsDBNull(ldrFila["imptotal"]) ? Convert.ToDecimal(ldrFila["imptotal"]) : 0.0M;
                }
                else
                {
                    lnImpRecCajaTotal += !System.Convert.IsDBNull(ldrFila["imprecc"]) ? Convert.ToDecimal(ldrFila["imprecc"]) : 0.0M;
                }

                lcCuentaAnterior = Convert.ToString(ldrFila["cuenta"]);
                lcNombreAnterior = Convert.ToString(ldrFila["nombre"]);
                ldtResultFinal.ImportRow(ldrFila);
            }

            // The last run has no following account change, so its subtotal is added after the
            // loop.
            if (ldtResultFinal.Rows.Count > 0 && !string.IsNullOrWhiteSpace(lcCuentaAnterior))
            {
                System.Data.DataRow ldrSubtotal = ldtResultFinal.NewRow();
                ldrSubtotal["nombre"] = "SUBTOTAL " + lcCuentaAnterior + " - " + lcNombreAnterior;
                ldrSubtotal["bold"] = true;
                ldrSubtotal["ivacj"] = false;
                ldrSubtotal["bimpo"] = lnBimpoTotal;
                ldrSubtotal["iva"] = lnIvaTotal;
                ldrSubtotal["bimporec"] = lnBimporecTotal;
                ldrSubtotal["recargo"] = lnRecargoTotal;
                ldrSubtotal["imptotal"] = lnImptotalTotal;
                ldrSubtotal["imprecc"] = lnImpRecCajaTotal;
                ldtResultFinal.Rows.Add(ldrSubtotal);
            }

            tdtResult = ldtResultFinal;
        }

        /// <summary>
        /// In split years, looks up the "yy/n" bounds among the company's periods. When a bound is
        /// found, it replaces _cPeriodoDesde or _cPeriodoHasta with the stored period number and
        /// records the period's year in _cEjercicioParti. When neither bound has been resolved, the
        /// working year is used.
        /// </summary>
        private void PeriodosEjercicioPartido(string tcEmpresa)
        {
            if (_lParti)
            {
                // FormatearPeriodo quotes the key, so Select compares it as text.
                System.Data.DataRow[] loRows = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(_cPeriodoDesde) + " ", "periodo ASC");

                if (loRows.Any() && _lParti)
                {
                    _cEjercicioParti = System.Convert.ToString(loRows[0]["ejercicio"]);
                    _cPeriodoDesdeParti = System.Convert.ToString(loRows[0]["periodoew"]);
                    _cPeriodoDesde = System.Convert.ToString(loRows[0]["periodoew"]);
                }

                System.Data.DataRow[] lrHasta = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(_cPeriodoHasta) + " ", "periodo ASC");

                if (lrHasta.Any() && _lParti)
                {
                    _cEjercicioParti = System.Convert.ToString(loRows[0]["ejercicio"]);
                    _cPeriodoHastaParti = System.Convert.ToString(lrHasta[0]["periodoew"]);
                    _cPeriodoHasta = System.Convert.ToString(lrHasta[0]["periodoew"]);
                }

                if (string.IsNullOrEmpty(_cPeriodoDesdeParti) && string.IsNullOrEmpty(_cPeriodoHastaParti))
                {
                    _cEjercicioParti = _cEjercicio;
                }
            }
        }

        /// <summary>
        /// Start date of an unfiltered range: 1 January of the working year in split years,
        /// otherwise the working-year start from wd_periodoini.
        /// </summary>
        private System.DateTime PeriodoInicial()
        {
            System.DateTime ldPeriodoInicio;

            if (_lParti)
            {
                ldPeriodoInicio = System.Convert.ToDateTime("01/01/" + _cEjercicio);
            }
            else
            {
                ldPeriodoInicio = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            }

            return ldPeriodoInicio;
        }

        /// <summary>
        /// Wraps the unliquidated clause, for the ivacj table or the main table, in parentheses.
        /// </summary>
        private string FiltroIVANoLiquidado(string tcEmpresa, string tcEjer_liq = "", bool tlIVACJ = false, string tcAliasIcj = "")
        {
            string lcWhere = string.Empty;
            string lcAliasTablaIva = GetAliasTablaIva();
            if (tlIVACJ)
            {
                lcWhere += WhereNoLiquidadoCJ(tcEmpresa, tcAliasIcj);
            }
            else
            {
                lcWhere += WhereNoLiquidado(tcEmpresa, lcAliasTablaIva);
            }
            return "(" + lcWhere + ")";
        }

        /// <summary>
        /// Matches rows of the company dated within the range whose liquidation column is below 1;
        /// the liquidated clauses instead require a value above 0. With
        /// _lIncluirPeriodosNoLiquidados it also accepts rows below 1 dated up to the start date.
        /// The alias defaults to "icj".
        /// </summary>
        private string WhereNoLiquidadoCJ(string tcEmpresa, string tcAliasIcj)
        {
            if (string.IsNullOrWhiteSpace(tcAliasIcj))
            {
                tcAliasIcj = "icj";
            }

            string lcWhere = "(" + tcAliasIcj + "." + _cCampoFechaCJ + " >= " + brinoria.db.DB.SQLString(_dInicial) + "  AND " + tcAliasIcj + "." + _cCampoFechaCJ + " <= " + brinoria.db.DB.SQLString(_dFinal) + "  AND " + tcAliasIcj + "." + _cCampoLiquidacion + " < 1  AND " + tcAliasIcj + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " )";

            if (_lIncluirPeriodosNoLiquidados)
            {
                lcWhere += " OR (" + tcAliasIcj + "." + _cCampoFechaCJ + " <= " + brinoria.db.DB.SQLString(_dInicial) + "  AND " + tcAliasIcj + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " AND " + tcAliasIcj + "." + _cCampoLiquidacion + " < 1 )";
            }

            return lcWhere;
        }

        /// <summary>
        /// Same rule on the main table's date column, with the alias from GetAliasTablaIva.
        /// </summary>
        private string WhereNoLiquidado(string tcEmpresa, string aliasIva)
        {
            string lcWhere = "(" + aliasIva + "." + _cCampoFecha + " >= " + brinoria.db.DB.SQLString(_dInicial) + " AND " + aliasIva + "." + _cCampoFecha + " <= " + brinoria.db.DB.SQLString(_dFinal) + " AND " + aliasIva + "." + _cCampoLiquidacion + " < 1  AND " + aliasIva + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " )";

            if (_lIncluirPeriodosNoLiquidados)
            {
                lcWhere += " OR (" + aliasIva + "." + _cCampoFecha + " <= " + brinoria.db.DB.SQLString(_dInicial) + " AND " + aliasIva + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " AND " + aliasIva + "." + _cCampoLiquidacion + " < 1 )";
            }

            return lcWhere;
        }

        /// <summary>
        /// Wraps the liquidated clause, for the ivacj table or the main table, in parentheses.
        /// </summary>
        private string FiltroIVALiquidado(string tcEmpresa, string tcEjer_liq = "", bool tlIVACJ = false, string tcAliasIcj = "")
        {
            string lcWhere = string.Empty;
            string lcAliasTablaIva = GetAliasTablaIva();
            if (tlIVACJ)
            {
                lcWhere += WhereLiquidadoCJ(tcEmpresa, tcAliasIcj);
            }
            else
            {
                lcWhere += WhereLiquidado(tcEmpresa, lcAliasTablaIva);
            }

            return "(" + lcWhere + ")";
        }

        /// <summary>
        /// Matches liquidated rows of the company, meaning a liquidation column above 0. In date
        /// mode it tests the date range. Otherwise it tests the liquidation period range plus a
        /// year: in split years the liquidation-year column against _cEjercicioParti, otherwise
        /// ejercj_liq against the working year. The year values are spliced in unquoted.
        /// </summary>
        private string WhereLiquidadoCJ(string tcEmpresa, string tcAliasIcj)
        {
            string lcWhere = string.Empty;
            if (string.IsNullOrWhiteSpace(tcAliasIcj))
            {
                tcAliasIcj = "icj";
            }

            if (_lFiltrarPorFecha)
            {
                lcWhere += "(" + tcAliasIcj + "." + _cCampoFechaCJ + " >= " + brinoria.db.DB.SQLString(_dInicial) + " AND " + tcAliasIcj + "." + _cCampoFechaCJ + " <= " + brinoria.db.DB.SQLString(_dFinal);
            }
            else
            {
                lcWhere += "(" + tcAliasIcj + "." + _cCampoLiquidacion + " >= " + brinoria.db.DB.SQLString(_cPeriodoDesde) + " AND " + tcAliasIcj + "." + _cCampoLiquidacion + " <= " + brinoria.db.DB.SQLString(_cPeriodoHasta);
                lcWhere += _lParti ? " AND " + tcAliasIcj + "." + _cCampoEjer_Liq + " = " + _cEjercicioParti : " AND " + tcAliasIcj + ".ejercj_liq = " + _cEjercicio;
            }

            lcWhere += " AND " + tcAliasIcj + "." + _cCampoLiquidacion + " > 0  AND " + tcAliasIcj + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " )";

            return lcWhere;
        }

        /// <summary>
        /// Same as the ivacj version, on the main table, except that no year test is added outside
        /// split years.
        /// </summary>
        private string WhereLiquidado(string tcEmpresa, string aliasIva)
        {
            string lcWhere = string.Empty;
            if (_lFiltrarPorFecha)
            {
                lcWhere += "(" + aliasIva + "." + _cCampoFecha + " >= " + brinoria.db.DB.SQLString(_dInicial) + " AND " + aliasIva + "." + _cCampoFecha + " <= " + brinoria.db.DB.SQLString(_dFinal);
            }
            else
            {
                lcWhere += "(" + aliasIva + "." + _cCampoLiquidacion + " >= " + brinoria.db.DB.SQLString(_cPeriodoDesde) + " AND " + aliasIva + "." + _cCampoLiquidacion + " <= " + brinoria.db.DB.SQLString(_cPeriodoHasta);
                lcWhere += _lParti ? " AND " + aliasIva + "." + _cCampoEjer_Liq + " = " + _cEjercicioParti : "";
            }

            lcWhere += " AND " + aliasIva + "." + _cCampoLiquidacion + " > 0  AND " + aliasIva + ".empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " )";

            return lcWhere;
        }

        /// <summary>
        /// For the Todas state: the liquidated clause OR the unliquidated one, wrapped in one pair
        /// of parentheses.
        /// </summary>
        private string FiltroIVATodas(string tcEmpresa, string tcEjer_liq = "", bool tlIVACJ = false, string tcAliasIcj = "")
        {
            string lcWhere = string.Empty;
            string lcAliasTablaIva = GetAliasTablaIva();

            if (tlIVACJ)
            {
                lcWhere += WhereLiquidadoCJ(tcEmpresa, tcAliasIcj);
                lcWhere += " OR ";
                lcWhere += WhereNoLiquidadoCJ(tcEmpresa, tcAliasIcj);
            }
            else
            {
                lcWhere += WhereLiquidado(tcEmpresa, lcAliasTablaIva);
                lcWhere += " OR ";
                lcWhere += WhereNoLiquidado(tcEmpresa, lcAliasTablaIva);
            }

            return "(" + lcWhere + ")";
        }

        /// <summary>
        /// Builds an AND clause accepting rows whose liquidation period lies between the bounds or
        /// is below 1. In period mode it uses liquidacio when _lFechaExpedicion is set and liq_op
        /// otherwise; in date mode it uses liq_op. The bounds are spliced in unquoted.
        /// </summary>
        private string WhereLiquidacion(string tcAlias, string lcPeriodoDesde, string lcPeriodoHasta)
        {
            string lcWhere = string.Empty;
            if (!_lFiltrarPorFecha)
            {
                if (_lFechaExpedicion)
                {
                    lcWhere += " AND ((" + tcAlias + ".liquidacio >= " + lcPeriodoDesde + " AND " + tcAlias + ".liquidacio <= " + lcPeriodoHasta + ") OR (" + tcAlias + ".liquidacio < 1 ))";
                }
                else
                {
                    lcWhere += " AND ((" + tcAlias + ".liq_op >= " + lcPeriodoDesde + " AND " + tcAlias + ".liq_op <= " + lcPeriodoHasta + ") OR (" + tcAlias + ".liq_op < 1 ))";
                }
            }
            else
            {
                lcWhere += " AND ((" + tcAlias + ".liq_op >= " + lcPeriodoDesde + " AND " + tcAlias + ".liq_op <= " + lcPeriodoHasta + ") OR (" + tcAlias + ".liq_op < 1 ))";
            }

            return lcWhere;
        }

        /// <summary>
        /// In split years the key is quoted so DataTable.Select treats it as text; plain period
        /// numbers stay unquoted and compare as numbers. "23/4" becomes "'23/4'", while "4" stays
        /// "4".
        /// </summary>
        private string FormatearPeriodo(string tcPeriodo)
        {
            string lcPeriodo = tcPeriodo;

            if (_lParti)
            {
                lcPeriodo = "'" + lcPeriodo + "'";
            }

            return lcPeriodo;
        }

        /// <summary>
        /// Alias of the main tax table in the generated SQL.
        /// </summary>
        protected virtual string GetAliasTablaIva()
        {
            return "i";
        }

        /// <summary>
        /// Sets _dInicial and _dFinal. In period mode they come from the start of the
        /// _cPeriodoDesde period and the end of the _cPeriodoHasta period in _dtPeriodosFechas; a
        /// bound that is not found leaves its date unchanged. In date mode the globals are read
        /// again, then the range, single and list filters are applied in that order.
        /// </summary>
        protected void PeriodosFechasIVA()
        {
            if (!_lFiltrarPorFecha)
            {
                foreach (System.Data.DataRow ldFI in _dtPeriodosFechas.Rows)
                {
                    if (ldFI["periodo"].ToString() == _cPeriodoDesde)
                    {
                        _dInicial = System.Convert.ToDateTime(ldFI["fechaini"]);
                        break;
                    }
                }

                foreach (System.Data.DataRow ldFi in _dtPeriodosFechas.Rows)
                {
                    if (ldFi["periodo"].ToString() == _cPeriodoHasta)
                    {
                        _dFinal = System.Convert.ToDateTime(ldFi["fechafin"]);
                        break;
                    }
                }
            }
            else
            {
                _dInicial = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
                _dFinal = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
                if (_Filtros.ContainsKey("FechaDesde"))
                {
                    _dInicial = System.Convert.ToDateTime(_Filtros["FechaDesde"].ToString());
                }

                if (_Filtros.ContainsKey("FechaHasta"))
                {
                    _dFinal = System.Convert.ToDateTime(_Filtros["FechaHasta"].ToString());
                }

                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    _dInicial = _dFinal = System.Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                }

                if (_Filtros.ContainsKey("FechaLista"))
                {
                    lstFechas.Clear();

                    foreach (string fecha in _Filtros["FechaLista"] as System.Collections.Generic.List<string>)
                    {
                        if (!lstFechas.Contains(fecha))
                        {
                            lstFechas.Add(fecha);
                        }
                    }

                    // The list is sorted by date, so first and last are the earliest and latest
                    // dates.
                    lstFechas = lstFechas.OrderBy(o => System.Convert.ToDateTime(o)).ToList();

                    if (lstFechas.Count > 0)
                    {
                        _dInicial = System.Convert.ToDateTime(lstFechas[0]);
                        _dFinal = System.Convert.ToDateTime(lstFechas[lstFechas.Count - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the years to read. Index 0 is the working year. In split years, index 1 gets a
        /// second year when one applies: from a working-year period marked with another year, or
        /// else from the first period row of a different year. The second slot is created only when
        /// brinoria.db.DB._oAliasDB has a key for the matched row's ejercicio.
        /// </summary>
        protected void PeriodoIVA_Ejer(string tcEmpresa)
        {
            _cEjercicios = new string[1];

            if (_lParti)
            {
                System.Data.DataRow[] loRows = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND ejercicio = " + _cEjercicio + " AND  ejercicioew <> ''");

                if (loRows != null && loRows.Count() > 0)
                {
                    if (brinoria.db.DB._oAliasDB.ContainsKey(System.Convert.ToString(loRows[0]["ejercicio"]).Trim()))
                    {
                        _cEjercicios = new string[2];
                        _cEjercicios[1] = System.Convert.ToString(loRows[0]["ejercicioew"]);
                    }
                }
                else
                {
                    loRows = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND ejercicio <> " + _cEjercicio);

                    if (loRows != null && loRows.Count() > 0)
                    {
                        if (brinoria.db.DB._oAliasDB.ContainsKey(System.Convert.ToString(loRows[0]["ejercicio"]).Trim()))
                        {
                            _cEjercicios = new string[2];
                            _cEjercicios[1] = System.Convert.ToString(loRows[0]["ejercicio"]);
                        }
                    }
                }
            }

            _cEjercicios[0] = _cEjercicio;
        }

        /// <summary>
        /// Sets the date range to one period and returns that period's liquidado flag. With no
        /// period filter the start is PeriodoInicial; otherwise it is the day after the previous
        /// period's end. The end is the period's _CampoIVA date. In split years _cEjercicioParti
        /// comes from the period row, and a marked second year goes into _cEjercicios. When the
        /// period is not found the result is false and _cEjercicios stays a one-slot array holding
        /// null.
        /// </summary>
        protected bool PeriodoIVA(string tcEmpresa, string tcPeriodo)
        {
            bool llLiquidado = false;
            string lcLogicoLiq = "empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(tcPeriodo) + " ";
            System.Data.DataRow[] lrPeriodo = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(tcPeriodo) + " ", "periodo ASC");

            if (_lTodos)
            {
                _dInicial = PeriodoInicial();
            }

            _cEjercicios = new string[1];

            if (lrPeriodo.Count() > 0)
            {
                if (_lParti)
                {
                    _cEjercicioParti = System.Convert.ToString(lrPeriodo[0]["ejercicio"]);
                }

                if (_lTodos)
                {
                    if (_lParti)
                    {
                        System.Data.DataRow[] lrPeriodoAlt = _dtPeriodos.Select("empresa = '" + tcEmpresa + "' AND ejercicio = " + _cEjercicio + " AND  ejercicioew <> ''");

                        if (lrPeriodoAlt != null && lrPeriodoAlt.Count() > 0)
                        {
                            _cEjercicios = new string[2];
                            _cEjercicios[1] = System.Convert.ToString(lrPeriodoAlt[0]["ejercicioew"]);
                        }
                    }
                }
                else
                {
                    // The previous period's end plus one day, so consecutive periods do not
                    // overlap.
                    _dInicial = FechaFinPeriodoAnterior(tcEmpresa, tcPeriodo);
                    
                    if(_lParti)
                    {
                        string lcEjercicioParti = System.Convert.ToString(lrPeriodo[0]["ejercicioew"]);
                        _cPeriodoDesdeParti = System.Convert.ToString(lrPeriodo[0]["periodoew"]);
                        if (!string.IsNullOrWhiteSpace(lcEjercicioParti))
                        {
                            _cEjercicios = new string[2];
                            _cEjercicios[1] = lcEjercicioParti;
                        }
                    }
                }

                _cEjercicios[0] = _cEjercicio;
                _dFinal = System.Convert.ToDateTime(lrPeriodo[0][_CampoIVA()]);
                llLiquidado = System.Convert.ToBoolean(lrPeriodo[0]["liquidado"]);
            }

            return llLiquidado;
        }

        /// <summary>
        /// Finds the period's end date, then the company's latest period ending before it, and
        /// returns that end plus one day: after a period ending on day D, the next starts on D+1.
        /// When the period is missing or is the first, the working-year start date is returned.
        /// </summary>
        private System.DateTime FechaFinPeriodoAnterior(string tcEmpresa, string tcPeriodo)
        {
            System.DateTime ldFechaFin;
            string lcLogicoLiq = "empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(tcPeriodo);
            System.Data.DataRow[] lrPeriodo = _dtPeriodos.Select(lcLogicoLiq, _CampoIVA() + " DESC");

            if (lrPeriodo.Count() > 0)
            {
                lcLogicoLiq = "empresa = '" + tcEmpresa + "' AND " + _CampoIVA() + " < '" + Convert.ToDateTime(lrPeriodo[0][_CampoIVA()]).ToShortDateString() + "'";
                lrPeriodo = _dtPeriodos.Select(lcLogicoLiq, _CampoIVA() + " DESC");
            }

            if (lrPeriodo.Count() > 0)
            {
                ldFechaFin = System.Convert.ToDateTime(lrPeriodo[0][_CampoIVA()]).AddDays(1);
            }
            else
            {
                ldFechaFin = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            }

            return ldFechaFin;
        }

        /// <summary>
        /// Sets _lFiltrarPorFecha and enables exactly one of the two controls: the period control
        /// in period mode, the date control in date mode. A control missing from the dictionary is
        /// skipped.
        /// </summary>
        private void DesactivarFiltrosPeriodoFecha(System.Collections.Generic.Dictionary<string, object> toControlsFiltros)
        {
            _lFiltrarPorFecha = (_Opciones.ContainsKey("nPeriodosFechascom") && _Opcion_Entero("nPeriodosFechascom", 0) == 1);

            if (toControlsFiltros.ContainsKey("txtPeriodoDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"])._ActivarDesactivarFiltro(!_lFiltrarPorFecha);
                ((brinoria.txtbox.UserControls.txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"]).Enabled = !_lFiltrarPorFecha;
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._ActivarDesactivarFiltro(_lFiltrarPorFecha);
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]).Enabled = _lFiltrarPorFecha;
            }
        }

        /// <summary>
        /// Column holding the period end date, used to order periods and to read their end dates.
        /// </summary>
        protected virtual string _CampoIVA()
        {
            return "reper";
        }

        /// <summary>
        /// Resolves the period or date filter into fields, clearing all period fields and lists
        /// first so nothing from an earlier run remains. In period mode, no period filter means the
        /// whole range from _PeriodoMinimo to _PeriodoMaximo. Otherwise the single, range or list
        /// values are used; a list is deduplicated, sorted and reduced to its first and last keys.
        /// In date mode the range, single and list date filters are applied in that order.
        /// </summary>
        protected virtual void _FiltroPeriodo()
        {
            object loValue;
            string lcPeriodoMinimo = _PeriodoMinimo();
            string lcPeriodoMaximo = _PeriodoMaximo();
            _cPeriodoDesde = string.Empty;
            _cPeriodoHasta = string.Empty;
            _cPeriodoDesdeParti = string.Empty;
            _cPeriodoHastaParti = string.Empty;
            _cEjercicioParti = string.Empty;
            lstPeriodos = new System.Collections.Generic.List<string>();
            lstFechas = new System.Collections.Generic.List<string>();
            _lTodos = false;

            if (!_lFiltrarPorFecha)
            {
                if (diccionarioControlesFiltros.ContainsKey("txtPeriodoDesdeHasta"))
                {
                    brinoria.txtbox.UserControls.txtFiltroBase ctrPeriodo = (brinoria.txtbox.UserControls.txtFiltroBase)diccionarioControlesFiltros["txtPeriodoDesdeHasta"];

                    if (!_Filtros.ContainsKey("PeriodoDesde") && !_Filtros.ContainsKey("PeriodoHasta") && !_Filtros.ContainsKey("PeriodoUnico") && !_Filtros.ContainsKey("PeriodoLista"))
                    {
                        _lTodos = true;
                    }

                    ctrPeriodo._Todos = _lTodos;

                    if (_lTodos)
                    {
                        _cPeriodoDesde += lcPeriodoMinimo;
                        _cPeriodoHasta += lcPeriodoMaximo;
                    }
                }

                // With no filter controls at all and no period key, the full range is used too.
                if (diccionarioControlesFiltros.Count == 0 && !_Filtros.ContainsKey("PeriodoUnico") && !_Filtros.ContainsKey("PeriodoDesde") && !_Filtros.ContainsKey("PeriodoHasta") && !_Filtros.ContainsKey("PeriodoLista"))
                {
                    _cPeriodoDesde += lcPeriodoMinimo;
                    _cPeriodoHasta += lcPeriodoMaximo;
                }

                // Reached with values only when neither full-range case filled the bounds.
                if (string.IsNullOrEmpty(_cPeriodoDesde) && string.IsNullOrEmpty(_cPeriodoHasta))
                {
                    if (_Filtros.TryGetValue("PeriodoUnico", out loValue))
                    {
                        _cPeriodoDesde += loValue;
                        _cPeriodoHasta += loValue;
                    }

                    if (_Filtros.TryGetValue("PeriodoDesde", out loValue))
                    {
                        _cPeriodoDesde += loValue;
                    }

                    if (_Filtros.TryGetValue("PeriodoHasta", out loValue))
                    {
                        _cPeriodoHasta += loValue;
                    }

                    // The list may arrive as a List<string> or as a comma-separated string; both
                    // are deduplicated.
                    if (_Filtros.ContainsKey("PeriodoLista"))
                    {
                        lstPeriodos.Clear();

                        if (_Filtros["PeriodoLista"] is System.Collections.Generic.List<string>)
                        {
                            foreach (string periodo in _Filtros["PeriodoLista"] as System.Collections.Generic.List<string>)
                            {
                                if (!lstPeriodos.Contains(periodo))
                                {
                                    lstPeriodos.Add(periodo);
                                }
                            }
                        }
                        else
                        {
                            foreach (string periodo in (_Filtros["PeriodoLista"] as string).Split(new char[] { ',' }))
                            {
                                if (!lstPeriodos.Contains(periodo))
                                {
                                    lstPeriodos.Add(periodo);
                                }
                            }
                        }

                        // Split-year keys "yy/n" sort by their two-digit year and then by period
                        // number. Plain period numbers sort numerically, so "10" comes
                        // after "9".
                        if (_lParti)
                        {
                            lstPeriodos = lstPeriodos.OrderBy(o => o.Substring(0, 2)).ThenBy(o => System.Convert.ToInt32(o.Substring(3))).ToList();
                        }
                        else
                        {
                            lstPeriodos = lstPeriodos.OrderBy(o => System.Convert.ToInt32(o)).ToList();
                        }

                        if (lstPeriodos.Count > 0)
                        {
                            _cPeriodoDesde = lstPeriodos[0];
                            _cPeriodoHasta = lstPeriodos[lstPeriodos.Count - 1];
                        }
                    }
                }

                if (_cPeriodoDesde == lcPeriodoMinimo && _cPeriodoHasta == lcPeriodoMaximo)
                {
                    if (!_FiltrosReport.ContainsKey("Periodo"))
                    {
                        _FiltrosReport.Add("Periodo", "Todos los periodos");
                    }
                }
            }
            else
            {
                if (_Filtros.ContainsKey("FechaDesde"))
                {
                    _dInicial = System.Convert.ToDateTime(_Filtros["FechaDesde"].ToString());
                }

                if (_Filtros.ContainsKey("FechaHasta"))
                {
                    _dFinal = System.Convert.ToDateTime(_Filtros["FechaHasta"].ToString());
                }

                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    _dInicial = _dFinal = System.Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                }

                if (_Filtros.ContainsKey("FechaLista"))
                {
                    lstFechas.Clear();

                    foreach (string fecha in _Filtros["FechaLista"] as System.Collections.Generic.List<string>)
                    {
                        if (!lstFechas.Contains(fecha))
                        {
                            lstFechas.Add(fecha);
                        }
                    }

                    lstFechas = lstFechas.OrderBy(o => System.Convert.ToDateTime(o)).ToList();

                    if (lstFechas.Count > 0)
                    {
                        _dInicial = System.Convert.ToDateTime(lstFechas[0]);
                        _dFinal = System.Convert.ToDateTime(lstFechas[lstFechas.Count - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the liquidado flag of the period ending just before the given one, or false when
        /// there is none.
        /// </summary>
        private bool PeriodoAnteriorLiquidado(string tcEmpresa, string tcPeriodo)
        {
            bool llLiquidado;
            string lcLogicoLiq = "empresa = '" + tcEmpresa + "' AND periodo = " + FormatearPeriodo(tcPeriodo);
            System.Data.DataRow[] lrPeriodo = _dtPeriodos.Select(lcLogicoLiq, _CampoIVA() + " DESC");

            if (lrPeriodo.Count() > 0)
            {
                lcLogicoLiq = "empresa = '" + tcEmpresa + "' AND " + _CampoIVA() + " < '" + Convert.ToDateTime(lrPeriodo[0][_CampoIVA()]).ToShortDateString() + "'";
                lrPeriodo = _dtPeriodos.Select(lcLogicoLiq, _CampoIVA() + " DESC");
            }

            if (lrPeriodo.Count() > 0)
            {
                llLiquidado = Convert.ToBoolean(lrPeriodo[0]["liquidado"]);
            }
            else
            {
                llLiquidado = false;
            }

            return llLiquidado;
        }

        /// <summary>
        /// Returns the key of the period with the latest end date. With no rows a fallback key is
        /// built instead; in split years it is prefixed with the last two digits of the working
        /// year and a slash.
        /// </summary>
        protected virtual string _PeriodoMaximo()
        {
            string lcPeriodoMaximo;
            System.Data.DataRow[] lrPeriodos = _dtPeriodos.Select("", _CampoIVA() + " DESC");

            if (lrPeriodos.Count() > 0)
            {
                lcPeriodoMaximo = System.Convert.ToString(lrPeriodos[0]["periodo"]);
            }
            else if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Parti")))
            {
                lcPeriodoMaximo = _cEjercicio.Trim().Substring(2) + "/" + (_dtPeriodos.Rows.Count > 4 ? "12" : "4");
            }
            else
            {
                lcPeriodoMaximo = _dtPeriodos.Rows.Count > 4 ? "12" : "4";
            }

            return lcPeriodoMaximo;
        }

        /// <summary>
        /// Returns the key of the period with the earliest end date, or an empty string when there
        /// are no periods.
        /// </summary>
        protected virtual string _PeriodoMinimo()
        {
            string lcPeriodoMinimo = string.Empty;
            System.Data.DataRow[] lrPeriodos = _dtPeriodos.Select("", _CampoIVA() + " ASC");

            if (lrPeriodos.Count() > 0)
            {
                lcPeriodoMinimo = System.Convert.ToString(lrPeriodos[0]["periodo"]);
            }

            return lcPeriodoMinimo;
        }

        /// <summary>
        /// Loads the company's tax periods and projects each to a key and a date range. The Sopor
        /// dates are used when not null, otherwise the Reper dates. In split years the key is the
        /// two-digit year of that start date, a slash and the period number. Periods starting
        /// within [periodoini, periodofin) of the working year are kept; in split years, so is a
        /// period that starts on or before periodoini and ends after it.
        /// </summary>
        protected virtual System.Data.DataTable _Periodos()
        {

            brinoria.contabilidad.Clases.PeriodosIva ldgIVA = new brinoria.contabilidad.Clases.PeriodosIva(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
            ldgIVA._Load();
            bool lEjercicioPartido = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Parti"));

            var query = from iva in ldgIVA._Items
                        select new
                        {
                            periodo = lEjercicioPartido
                                      ? iva._FechaIniSopor != null ? iva._FechaIniSopor.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString() : iva._FechaIniReper.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString()
                                      : iva._Periodo.ToString(),
                            fechaIni = iva._FechaIniSopor != null ? iva._FechaIniSopor : iva._FechaIniReper,
                            fechaFin = iva._FechaFinalSopor != null ? iva._FechaFinalSopor : iva._FechaFinalReper
                        };

            // Today is the fallback when a global is not set.
            System.DateTime _PeridoIni = (System.DateTime)brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini", System.DateTime.Today);
            System.DateTime _PeridoFin = (System.DateTime)brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin", System.DateTime.Today);

            return query.Where(R => lEjercicioPartido == false && R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin ||
                                    (lEjercicioPartido && ((R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin) ||
                                    (R.fechaIni <= _PeridoIni && R.fechaFin > _PeridoIni)))).__CopyToDataTable();
        }

        /// <summary>
        /// Returns the key of the first period whose start and end, both inclusive, contain today,
        /// or an empty string.
        /// </summary>
        protected virtual string _PeriodoTrabajoActual(System.Data.DataTable ldtPeriodos)
        {
            string lcPeriodoTrabajo = string.Empty;

            foreach (System.Data.DataRow ldrPeriodo in ldtPeriodos.Rows)
            {
                if (Convert.ToDateTime(System.DateTime.Today) >= Convert.ToDateTime(ldrPeriodo["fechaini"]) && Convert.ToDateTime(System.DateTime.Today) <= Convert.ToDateTime(ldrPeriodo["fechafin"]))
                {
                    lcPeriodoTrabajo = Convert.ToString(ldrPeriodo["periodo"]);
                    break;
                }
            }

            return lcPeriodoTrabajo;
        }

        /// <summary>
        /// Same search, returning one pair of short-date strings, start to end, or an empty
        /// dictionary.
        /// </summary>
        protected virtual System.Collections.Generic.Dictionary<string, string> _FechaTrabajoActual(System.Data.DataTable ldtPeriodos)
        {
            System.Collections.Generic.Dictionary<string, string> lcFechasTrabajo = new System.Collections.Generic.Dictionary<string, string>();

            foreach (System.Data.DataRow ldrPeriodo in ldtPeriodos.Rows)
            {
                if (Convert.ToDateTime(System.DateTime.Today) >= Convert.ToDateTime(ldrPeriodo["fechaini"]) && Convert.ToDateTime(System.DateTime.Today) <= Convert.ToDateTime(ldrPeriodo["fechafin"]))
                {
                    lcFechasTrabajo.Add(Convert.ToDateTime(ldrPeriodo["fechaini"].ToString()).ToShortDateString(), Convert.ToDateTime(ldrPeriodo["fechafin"].ToString()).ToShortDateString());
                    break;
                }
            }

            return lcFechasTrabajo;
        }

        /// <summary>
        /// Adjusts each detail row before the totals. When cif_cont is present, the contractor's id
        /// and name replace cif and nombre; when only nombre_cont is present, just the name is
        /// replaced. Rows without an entry number get 0 and the current time as entry and invoice
        /// dates. Rows flagged ivacj lose their surcharge percentage, surcharge and liquidation and
        /// get the document total in imprecc; other rows get the current time in fecharecc. bimpo,
        /// iva and recargo must not be DBNull.
        /// </summary>
        protected virtual void _RevisarInformacion(ref System.Data.DataTable tdtResult)
        {
            string lcNumFacturaPivotAnterior = string.Empty;
            bool lIvaCJ;
            string lCifCont;
            string lNombreCont;
            decimal totalDoc;

            totalDoc = 0.0M;

            bool lColTipo = tdtResult.Columns.Contains("tipo");

            foreach (System.Data.DataRow ldF in tdtResult.Rows)
            {
                lIvaCJ = System.Convert.ToBoolean(ldF["ivacj"]);

                string lcNumFacturaPivot = System.Convert.ToString(ldF["empresa"]) + System.Convert.ToString(ldF["numfra"]) + (lIvaCJ ? "S" : "N");


                // Computed before recargo is zeroed, so imprecc keeps the surcharge: 100 + 21 +
                // 5.2 gives 126.2.
                totalDoc = System.Convert.ToDecimal(ldF["bimpo"]) + System.Convert.ToDecimal(ldF["iva"]) + System.Convert.ToDecimal(ldF["recargo"]);
                lCifCont = System.Convert.ToString(ldF["cif_cont"]);
                lNombreCont = System.Convert.ToString(ldF["nombre_cont"]);
                if (!string.IsNullOrWhiteSpace(lCifCont))
                {
                    ldF["cif"] = System.Convert.ToString(ldF["cif_cont"]);
                    ldF["nombre"] = System.Convert.ToString(ldF["nombre_cont"]);
                }
                else if (string.IsNullOrWhiteSpace(lCifCont) && !string.IsNullOrWhiteSpace(lNombreCont))
                {
                    ldF["nombre"] = System.Convert.ToString(ldF["nombre_cont"]);
                }

                if (ldF["numero"] == System.DBNull.Value)
                {
                    ldF["numero"] = 0;
                    ldF["fechaasi"] = System.DateTime.Now;
                    ldF["fechafact"] = System.DateTime.Now;
                }

                if (lIvaCJ)
                {
                    ldF["porcen_rec"] = 0;
                    ldF["recargo"] = 0;
                    ldF["liquidacio"] = 0;
                    ldF["imprecc"] = totalDoc;
                }
                else
                {
                    ldF["fecharecc"] = System.DateTime.Now;
                }                
            }
        }

        /// <summary>
        /// Blanks the dates that do not apply. Rows flagged ivacj lose fechafact and fechaoper,
        /// plus siifregis when that column exists; other rows lose fecharecc. Rows with an empty
        /// empresa, such as blank or total rows, are left alone.
        /// </summary>
        protected virtual void _RevisarTotalFacturas(ref System.Data.DataTable tdtResult)
        {
            bool siiFisterExiste = tdtResult != null && tdtResult.Columns.Contains("siifregis");

            foreach (System.Data.DataRow lrFactura in tdtResult.Rows)
            {
                if (!string.IsNullOrWhiteSpace(System.Convert.ToString(lrFactura["empresa"])))
                {
                    if (System.Convert.ToBoolean(lrFactura["ivacj"] == DBNull.Value ? false : lrFactura["ivacj"]))
                    {
                        lrFactura["fechafact"] = System.DBNull.Value;
                        lrFactura["fechaoper"] = System.DBNull.Value;
                        if (siiFisterExiste)
                        {
                            lrFactura["siifregis"] = System.DBNull.Value;
                        }
                    }
                    else
                    {
                        lrFactura["fecharecc"] = System.DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the bold and resumen columns, so the table must not have them yet. Then it adds a
        /// summary block per tax type from _TotalesTipoIVA, followed by labelled totals. The
        /// accrual deductible total is always added. Accrual non-deductible, RECC deductible, RECC
        /// non-deductible and ivacj RECC totals are added only when matching rows exist. The
        /// accrued grand total over toListColumnasTotal comes last. Every filter excludes resumen
        /// rows, so summary rows are not counted twice.
        /// </summary>
        protected internal virtual void _TotalizarLibro(ref System.Data.DataTable tdtResult, int tnColTexTo, System.Collections.Generic.List<int> toListColumnas, System.Collections.Generic.List<int> toListColumnasTotal)
        {
            string lcCriterioDevenga = this._cLibro.ToUpper();
            tdtResult.Columns.Add(new System.Data.DataColumn("bold", typeof(bool)));
            tdtResult.Columns["bold"].DefaultValue = false;
            tdtResult.Columns.Add(new System.Data.DataColumn("resumen", typeof(bool)));
            tdtResult.Columns["resumen"].DefaultValue = false;
            string lcFiltroTotales;
            string lcNombreTotal;
            // DefaultValue does not reach rows already in the table, so the existing rows are set
            // explicitly.
            foreach (System.Data.DataRow row in tdtResult.Rows)
            {
                row["resumen"] = false;
                row["bold"] = false;
            }

            _TotalesTipoIVA(ref tdtResult);

            // With prorrata, the deductible totals are labelled "TOTAL DEDUCIBLE ".
            lcNombreTotal = _lProrrataAplicar ? "TOTAL DEDUCIBLE " : "TOTAL ";
            tdtResult.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " CRITERIO DEVENGO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true AND no_deducible = 0");

            lcFiltroTotales = "recc = false AND ivacj = false AND resumen <> true AND no_deducible = 1";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL NO DEDUCIBLE " + lcCriterioDevenga + " CRITERIO DEVENGO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            lcFiltroTotales = "recc = true AND ivacj = false AND resumen <> true AND no_deducible = 0";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            lcFiltroTotales = "recc = true AND ivacj = false AND resumen <> true AND no_deducible = 1";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL NO DEDUCIBLE " + lcCriterioDevenga + " RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            lcFiltroTotales = "recc = false AND ivacj = true AND resumen <> true";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL " + lcCriterioDevenga + " DEVENGADO RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            tdtResult.__Totalizar(toListColumnasTotal, tnColTexTo, "TOTAL " + lcCriterioDevenga + " DEVENGADO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false  AND resumen <> true AND no_deducible = 0");

            // For a SOPORTADO book with prorrata, a TEMPORAL total is built over rows with
            // deducible_factura = 1. The last row, taken as that total, has its six amounts copied
            // into the row before it and is then removed. The previous total row keeps its label
            // but shows the TEMPORAL amounts.
            if (lcCriterioDevenga == "SOPORTADO" && _lProrrataAplicar)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " TEMPORAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false AND resumen <> true AND deducible_factura = 1");
                System.Data.DataRow lrFila = tdtResult.Rows[tdtResult.Rows.Count - 1];
                decimal lnBimpo = System.Convert.ToDecimal(lrFila["bimpo"]);
                decimal lnIva = System.Convert.ToDecimal(lrFila["iva"]);
                decimal lnBimporec = System.Convert.ToDecimal(lrFila["bimporec"]);
                decimal lnRecargo = System.Convert.ToDecimal(lrFila["recargo"]);
                decimal lnImptotal = System.Convert.ToDecimal(lrFila["imptotal"]);
                decimal lnImprec = System.Convert.ToDecimal(lrFila["imprecc"]);
                tdtResult.Rows.Remove(lrFila);

                lrFila = tdtResult.Rows[tdtResult.Rows.Count - 1];
                lrFila["bimpo"] = lnBimpo;
                lrFila["iva"] = lnIva;
                lrFila["bimporec"] = lnBimporec;
                lrFila["recargo"] = lnRecargo;
                lrFila["imptotal"] = lnImptotal;
                lrFila["imprecc"] = lnImprec;
            }
        }

        /// <summary>
        /// Totals a book whose modification rows were moved into tdtModCuotas. Both tables get bold
        /// and resumen columns and per-type summary rows. The modification summaries are renamed
        /// and appended to the main table, then the usual totals are computed. The modifications'
        /// RECC total is merged into the main one, the modification totals are appended with their
        /// flags reset, and a final total chosen by book name closes the list.
        /// </summary>
        protected internal virtual void _TotalizarLibroModiCuotas(ref System.Data.DataTable tdtResult, ref System.Data.DataTable tdtModCuotas, int tnColTexTo, System.Collections.Generic.List<int> toListColumnas, System.Collections.Generic.List<int> toListColumnasTotal)
        {
            string lcCriterioDevenga = this._cLibro.ToUpper();
            tdtResult.Columns.Add(new System.Data.DataColumn("bold", typeof(bool)));
            tdtResult.Columns["bold"].DefaultValue = false;
            tdtResult.Columns.Add(new System.Data.DataColumn("resumen", typeof(bool)));
            tdtResult.Columns["resumen"].DefaultValue = false;
            string lcFiltroTotales;

            foreach (System.Data.DataRow row in tdtResult.Rows)
            {
                row["resumen"] = false;
                row["bold"] = false;
            }

            // The modification table gets the rect and ordenacion columns the main table has, so
            // both tables keep matching columns for the ItemArray copies below.
            if (tdtResult.Columns.Contains("rect"))
            {
                if (tdtModCuotas.Rows.Count > 0)
                {
                    if (!tdtModCuotas.Columns.Contains("rect"))
                    {
                        // Existing rows get false explicitly, because a default applies only to
                        // new rows.
                        tdtModCuotas.Columns.Add("rect", typeof(bool)).DefaultValue = false;

                        foreach (System.Data.DataRow row in tdtModCuotas.Rows)
                        {
                            row["rect"] = false;
                        }
                    }
                }
            }

            if (tdtResult.Columns.Contains("ordenacion"))
            {
                if (tdtModCuotas.Rows.Count > 0)
                {
                    if (!tdtModCuotas.Columns.Contains("ordenacion"))
                    {
                        tdtModCuotas.Columns.Add("ordenacion", typeof(int));
                    }
                }
            }

            _TotalesTipoIVA(ref tdtResult);
            tdtModCuotas.Columns.Add(new System.Data.DataColumn("bold", typeof(bool)));
            tdtModCuotas.Columns["bold"].DefaultValue = false;
            tdtModCuotas.Columns.Add(new System.Data.DataColumn("resumen", typeof(bool)));
            tdtModCuotas.Columns["resumen"].DefaultValue = false;

            foreach (System.Data.DataRow row in tdtModCuotas.Rows)
            {
                row["resumen"] = false;
                row["bold"] = false;
            }

            _TotalesTipoIVA(ref tdtModCuotas);

            lcFiltroTotales = "resumen = true";

            if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                foreach (System.Data.DataRow ldr in tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows)
                {
                    string lc_nombretemp = ldr["nombre"].ToString().Trim();

                    // Substring(0, 9) needs a book name of at least nine characters. Summaries of
                    // SOPORTADO books get " - RECTIF." wording, with a CEE variant; other books
                    // get " - MODIF. BASES Y CUOTAS", with RECARGO added when a surcharge
                    // percentage is set.
                    if (_cLibro.Substring(0, 9).ToUpper() == "SOPORTADO")
                    {
                        ldr["nombre"] = _cLibro.Contains("CEE") ? lc_nombretemp + " - RECTIF." + (Convert.ToBoolean(ldr["no_deducible"]) ? " NO DEDUC." : " DEDUCC.") + " INV. SUJ. PASIVO / ADQ. COM. BIENES" : lc_nombretemp + " - RECTIF. " + (Convert.ToBoolean(ldr["no_deducible"]) ? " NO DEDUC." : " DEDUCC.") + " SOPORTADAS";
                    }
                    else
                    {
                        ldr["nombre"] = (System.Convert.ToDecimal(ldr["porcen_rec"]) == 0) ? lc_nombretemp + " - MODIF. BASES Y CUOTAS" + (Convert.ToBoolean(ldr["no_deducible"]) ? " NO DEDUCIBLES" : "") : lc_nombretemp + " - MODIF. BASES Y CUOTAS" + (Convert.ToBoolean(ldr["no_deducible"]) ? " NO DEDUCIBLES" : "") + " RECARGO";
                    }

                    // Copied by value into the main table, after its own summary rows.
                    DataRow ldrDestino = tdtResult.NewRow();
                    ldrDestino = ldr;
                    tdtResult.Rows.Add(ldrDestino.ItemArray);
                }
            }
            string lcNombreTotal;

            lcNombreTotal = _lProrrataAplicar ? "TOTAL DEDUCIBLE " : "TOTAL ";

            // Only these two book names get spaces inserted for the labels.
            switch (lcCriterioDevenga)
            {
                case "REPERCUTIDOINTERNO":
                    lcCriterioDevenga = "REPERCUTIDO INTERNO";
                    break;
                case "SOPORTADOISPCEE":
                    lcCriterioDevenga = "SOPORTADO ISP CEE";
                    break;
            }

            tdtResult.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " CRITERIO DEVENGO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true AND no_deducible = 0");

            lcFiltroTotales = "recc = false AND ivacj = false AND resumen <> true AND no_deducible = 1";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL NO DEDUCIBLE " + lcCriterioDevenga + " CRITERIO DEVENGO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            lcFiltroTotales = "recc = true AND ivacj = false AND resumen <> true AND no_deducible = 0";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            // lcFiltroTotales still holds the RECC deductible filter set just above, now applied
            // to the modification rows.
            if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtModCuotas.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotal + lcCriterioDevenga + " RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
                // The modifications' RECC total is found by its label. When the main table has a
                // total with the same label, the amounts are added into it. Otherwise the
                // modification total is appended with its surcharge amounts zeroed and its flags
                // cleared.
                lcFiltroTotales = "nombre = " + brinoria.db.DB.SQLString(lcNombreTotal + lcCriterioDevenga + " RECC");
                System.Data.DataRow[] loRowPri = tdtResult.Select(lcFiltroTotales);

                if (loRowPri.Length > 0)
                {
                    System.Data.DataRow[] loRowSec = tdtModCuotas.Select(lcFiltroTotales);

                    if (loRowSec.Length > 0)
                    {
                        var dtTemp = loRowSec.CopyToDataTable();
                        loRowPri[0]["bimpo"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["bimpo"]) + Convert.ToDecimal(loRowSec[0]["bimpo"]));
                        loRowPri[0]["iva"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["iva"]) + Convert.ToDecimal(loRowSec[0]["iva"]));
                        loRowPri[0]["bimporec"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["bimporec"]) + Convert.ToDecimal(loRowSec[0]["bimporec"]));
                        loRowPri[0]["recargo"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["recargo"]) + Convert.ToDecimal(loRowSec[0]["recargo"]));
                        loRowPri[0]["imptotal"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["imptotal"]) + Convert.ToDecimal(loRowSec[0]["imptotal"]));
                        loRowPri[0]["imprecc"] = Convert.ToString(Convert.ToDecimal(loRowPri[0]["imprecc"]) + Convert.ToDecimal(loRowSec[0]["imprecc"]));
                    }
                }
                else
                {
                    System.Data.DataRow ldrAñadir = tdtResult.NewRow();
                    ldrAñadir = tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows[0];
                    ldrAñadir["bimporec"] = 0;
                    ldrAñadir["recargo"] = 0;
                    ldrAñadir["recc"] = false;
                    ldrAñadir["ivacj"] = false;
                    ldrAñadir["no_deducible"] = false;
                    tdtResult.Rows.Add(ldrAñadir.ItemArray);
                }
            }

            lcFiltroTotales = "recc = true AND ivacj = false AND resumen <> true AND no_deducible = 1";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL NO DEDUCIBLE " + lcCriterioDevenga + " RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            lcFiltroTotales = "recc = false AND ivacj = true AND resumen <> true";

            if (tdtResult.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL " + lcCriterioDevenga + " DEVENGADO RECC", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
            }

            // Totals only modification rows with a non-zero base, split into deductible and
            // non-deductible, with labels chosen by book. Each total row is copied into the main
            // table with its flags reset.
            lcFiltroTotales = "recc = false AND bimpo <> 0 AND resumen <> true and no_deducible = 0";

            if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                string lcNombreTotalModi = string.Empty;

                if (_cLibro.ToUpper().Contains("SOPORTADO"))
                {
                    lcNombreTotalModi = !_cLibro.ToUpper().Contains("CEE") ? "TOTAL RECTIFICACION DE DEDUCCIONES SOPORTADAS" : "TOTAL RECTIF. DEDUCC. INV. SUJ. PASIVO / ADQ. COM. BIENES";
                }
                else
                {
                    lcNombreTotalModi = !_cLibro.ToUpper().Contains("INTERNO") ? "TOTAL MODIFICACIONES BASES Y CUOTAS DEVENGADAS" : "TOTAL MODIFICACIONES BASES Y CUOTAS AUTOREPERCUTIDAS";
                }

                tdtModCuotas.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotalModi, brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
                lcFiltroTotales = "nombre = " + brinoria.db.DB.SQLString(lcNombreTotalModi);

                if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
                {
                    System.Data.DataRow ldrAñadir = tdtResult.NewRow();
                    ldrAñadir = tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows[0];
                    // The surcharge amounts are kept only for SOPORTADO books.
                    if (!_cLibro.ToUpper().Contains("SOPORTADO"))
                    {
                        ldrAñadir["bimporec"] = 0;
                        ldrAñadir["recargo"] = 0;
                    }
                    ldrAñadir["recc"] = false;
                    ldrAñadir["ivacj"] = false;
                    ldrAñadir["no_deducible"] = false;
                    tdtResult.Rows.Add(ldrAñadir.ItemArray);
                }
            }

            lcFiltroTotales = "recc = false AND bimpo <> 0 AND resumen <> true and no_deducible = 1";

            if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
            {
                string lcNombreTotalModi = string.Empty;

                if (_cLibro.ToUpper().Contains("SOPORTADO"))
                {
                    lcNombreTotalModi = !_cLibro.ToUpper().Contains("CEE") ? "TOTAL RECTIFICACION NO DEDUCIBLE SOPORTADAS" : "TOTAL RECTIF. NO DEDUC. INV. SUJ. PASIVO / ADQ. COM. BIENES";
                }
                else
                {
                    lcNombreTotalModi = !_cLibro.ToUpper().Contains("INTERNO") ? "TOTAL MODIFICACIONES BASES Y CUOTAS NO DEDUCIBLES DEVENGADAS" : "TOTAL MODIFICACIONES BASES Y CUOTAS NO DEDUCIBLES AUTOREPERCUTIDAS";
                }

                tdtModCuotas.__Totalizar(toListColumnas, tnColTexTo, lcNombreTotalModi, brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
                lcFiltroTotales = "nombre = " + brinoria.db.DB.SQLString(lcNombreTotalModi);

                if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
                {
                    System.Data.DataRow ldrAñadir = tdtResult.NewRow();
                    ldrAñadir = tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows[0];
                    ldrAñadir["bimporec"] = 0;
                    ldrAñadir["recargo"] = 0;
                    ldrAñadir["recc"] = false;
                    ldrAñadir["ivacj"] = false;
                    ldrAñadir["no_deducible"] = true;
                    tdtResult.Rows.Add(ldrAñadir.ItemArray);
                }
            }

            // Only the plain REPERCUTIDO book adds a surcharge modification total, with base and
            // tax zeroed so that only surcharge amounts remain.
            if (_cLibro.ToString().Trim().ToUpper() == "REPERCUTIDO")
            {
                lcFiltroTotales = "recc = false AND bimpo <> 0 AND porcen_rec <> 0 AND resumen <> true";

                if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
                {
                    tdtModCuotas.__Totalizar(toListColumnas, tnColTexTo, "TOTAL MODIFICACIONES BASES Y CUOTAS RECARGO DE EQUIVALENCIA", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, lcFiltroTotales);
                    lcFiltroTotales = "nombre = 'TOTAL MODIFICACIONES BASES Y CUOTAS RECARGO DE EQUIVALENCIA'";

                    if (tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows.Count > 0)
                    {
                        System.Data.DataRow ldrAñadir = tdtResult.NewRow();
                        ldrAñadir = tdtModCuotas.Select(lcFiltroTotales).__CopyToDataTable().Rows[0];
                        ldrAñadir["bimpo"] = 0;
                        ldrAñadir["iva"] = 0;
                        ldrAñadir["recc"] = false;
                        ldrAñadir["no_deducible"] = false;
                        tdtResult.Rows.Add(ldrAñadir.ItemArray);
                    }
                }
            }

            // The closing total is TOTAL FACTURAS INTERNAS AUTOREPERCUTIDAS for INTERNO books, the
            // CEE label for CEE books, and otherwise the accrued total over toListColumnasTotal.
            if (_cLibro.ToUpper().Contains("INTERNO"))
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL FACTURAS INTERNAS AUTOREPERCUTIDAS", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true");
            }
            else if (_cLibro.ToUpper().Contains("CEE"))
            {
                tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL SOPORTADO INV. SUJ. PASIVO / ADQ. COM. BIENES", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true");
            }
            else
            {
                tdtResult.__Totalizar(toListColumnasTotal, tnColTexTo, "TOTAL " + lcCriterioDevenga + " DEVENGADO", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "recc = false  AND resumen <> true AND no_deducible = 0");
            }
        }

        /// <summary>
        /// Groups rows by tax code, operation tipo, ivacj, RECC and non-deductible flags, summing
        /// base, tax, surcharge base and surcharge and taking the highest name and percentages. Two
        /// rows with code G21, tipo 1, all flags false and bases 100 and 50 make one group with
        /// base 150. Field&lt;bool&gt; and Field&lt;decimal&gt; throw on DBNull, so this must run
        /// on detail rows before blank or total rows are added.
        /// </summary>
        protected virtual void _TotalesTipoIVA(ref System.Data.DataTable tdtResult)
        {
            System.Data.DataTable tdtAuxiliar = new System.Data.DataTable();
            tdtAuxiliar = tdtResult.AsEnumerable().OrderBy(giva => giva.Field<string>("TIPO_IVA"))
                                                .ThenBy(giva => giva.Field<string>("TIPO"))
                                                .ThenBy(giva => giva.Field<bool>("IVACJ"))
                                                .ThenBy(giva => giva.Field<bool>("RECC"))
                                                .ThenBy(giva => giva.Field<bool>("NO_DEDUCIBLE"))
                                                .GroupBy(giva => new { tipo_iva = giva.Field<string>("TIPO_IVA"), tipo = giva.Field<string>("TIPO"), ivacj = giva.Field<bool>("IVACJ"), recc = giva.Field<bool>("RECC"), no_deduc = giva.Field<bool>("NO_DEDUCIBLE") })
                                                .Select(gniva => new
                                                {
                                                    tipo_iva = gniva.Key.tipo_iva,
                                                    tipo = gniva.Key.tipo,
                                                    recc = gniva.Key.recc,
                                                    ivacj = gniva.Key.ivacj,
                                                    no_deduc = gniva.Key.no_deduc,
                                                    nombre = gniva.Max(max => max.Field<string>("NOMBRE_IVA")),
                                                    bimpo = gniva.Sum(suma => suma.Field<decimal>("BIMPO")),
                                                    porcen_iva = gniva.Max(max => max.Field<decimal>("PORCEN_IVA")),
                                                    iva = gniva.Sum(suma => suma.Field<decimal>("IVA")),
                                                    bimporec = gniva.Sum(suma => suma.Field<decimal>("BIMPOREC")),
                                                    porcen_rec = gniva.Max(max => max.Field<decimal>("PORCEN_REC")),
                                                    recargo = gniva.Sum(suma => suma.Field<decimal>("RECARGO"))
                                                })
                                                .__CopyToDataTable();

            _AddTotalesTipoIVA(ref tdtResult, tdtAuxiliar);
        }

        /// <summary>
        /// Only when there is at least one group, appends a blank separator row, one bold summary
        /// row per group with resumen = true, and a closing empty row. Tipo 2 adds (COMUNITARIO) to
        /// the label and tipo 3 adds (EXTRACOMUNITARIO). Anything else adds (NACIONAL) with " -
        /// DEVENGADO RECC", " - RECC" or " - CRITERIO DEVENGO". With prorrata, " DEDUCIBLE" or " NO
        /// DEDUCIBLE" follows. "General" with tipo 1 and RECC gives "General (NACIONAL) - RECC".
        /// </summary>
        protected virtual void _AddTotalesTipoIVA(ref System.Data.DataTable tdtResult, System.Data.DataTable tdtTotalesIVA)
        {
            string ltnombre = string.Empty;

            if (tdtTotalesIVA != null & tdtTotalesIVA.Rows.Count > 0)
            {
                string lttipo;
                bool ltivacj, ltrecc, ltnodeduc;

                System.Data.DataRow ldrRow = tdtResult.NewRow();
                ldrRow["bold"] = false;
                ldrRow["recc"] = false;
                tdtResult.Rows.Add(ldrRow);

                foreach (System.Data.DataRow row in tdtTotalesIVA.Rows)
                {
                    ltnombre = Convert.ToString(row["nombre"]).Trim();
                    lttipo = Convert.ToString(row["tipo"]);
                    ltivacj = Convert.ToBoolean(row["ivacj"]);
                    ltrecc = Convert.ToBoolean(row["recc"]);
                    ltnodeduc = Convert.ToBoolean(row["no_deduc"]);

                    switch (lttipo)
                    {
                        case "2":
                            ltnombre += " (COMUNITARIO)";
                            break;
                        case "3":
                            ltnombre += " (EXTRACOMUNITARIO)";
                            break;
                        default:
                            ltnombre += " (NACIONAL)";
                            if (ltivacj)
                            {
                                ltnombre += " - DEVENGADO RECC";
                                break;
                            }
                            else if (ltrecc)
                            {
                                ltnombre += " - RECC";
                                break;
                            }
                            else
                            {
                                ltnombre += " - CRITERIO DEVENGO";
                                break;
                            }
                    }

                    if (_lProrrataAplicar)
                    {
                        ltnombre += ltnodeduc ? " NO DEDUCIBLE" : " DEDUCIBLE";
                    }

                    ldrRow = tdtResult.NewRow();
                    ldrRow["tipo_iva"] = Convert.ToString(row["tipo_iva"]);
                    ldrRow["nombre"] = ltnombre;
                    ldrRow["bold"] = true;
                    ldrRow["resumen"] = true;
                    ldrRow["bimpo"] = Convert.ToDecimal(row["bimpo"]);
                    ldrRow["iva"] = Convert.ToDecimal(row["iva"]);
                    ldrRow["porcen_iva"] = Convert.ToDecimal(row["porcen_iva"]);
                    ldrRow["bimporec"] = Convert.ToDecimal(row["bimporec"]);
                    ldrRow["porcen_rec"] = Convert.ToDecimal(row["porcen_rec"]);
                    ldrRow["recargo"] = Convert.ToDecimal(row["recargo"]);
                    ldrRow["no_deducible"] = ltnodeduc;
                    tdtResult.Rows.Add(ldrRow);
                }

                tdtResult.Rows.Add(tdtResult.NewRow());
            }
        }
        /// <summary>
        /// Checks whether the row's document can be opened from this year. For repercuted rows
        /// whose ejercicioasiento differs from the working year, the message names that year,
        /// worded for the entry or for the invoice according to tcKeyNavigate. Otherwise a document
        /// year other than the working year is refused. The message appears in a box, or goes into
        /// _Error_Message in scheduled runs, and the result is false.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual bool _NavigateEjercicio(System.Data.DataRow trRow, string tcKeyNavigate, bool esIVARepercutido = false)
        {
            string ejercicioDocumento = Convert.ToString(trRow["ejercicio"]);
            string ejercicioAsiento = string.Empty;

            if ((trRow != null && trRow.Table.Columns.Contains("ejercicioasiento")) &
                esIVARepercutido)
            {
                ejercicioAsiento = Convert.ToString(trRow["ejercicioasiento"]);
            }

            string lcMensaje = string.Empty;

            if (_cEjercicio != ejercicioAsiento && !string.IsNullOrEmpty(ejercicioAsiento) &
                esIVARepercutido)
            {
                if (tcKeyNavigate == "VerAsiento")
                {
                    lcMensaje = "El asiento se ha generado en el ejercicio: " + ejercicioAsiento + "." + Environment.NewLine +
                                "Para ver el asiento tendrá que hacerlo en dicho ejercicio.";
                }
                else
                {
                    lcMensaje = "La factura o asiento factura se ha generado en el ejercicio: " + ejercicioAsiento + "." + Environment.NewLine +
                                "Para ver la factura o asiento factura tendrá que hacerlo en dicho ejercicio.";
                }
            }
            else if (!string.IsNullOrWhiteSpace(ejercicioDocumento) && ejercicioDocumento != _cEjercicio)
            {
                lcMensaje = "No se puede consultar un documento de otro ejercicio.";
            }

            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                if (!_EjecucionTareaProgramada)
                {
                    brinoria.functions.FUNCTIONS._MessageBox(lcMensaje, "Control de navegación", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    _Error_Message = lcMensaje;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Among the non-ivacj rows of the same invoice, the row with the highest imptotal copies
        /// its imptotal and porcen_iva back into the given row. The imptotal values are compared as
        /// boxed objects, so they must all share one comparable type.
        /// </summary>
        protected internal void RestablecerInformacionFactura(System.Data.DataRow row, System.Collections.Generic.List<System.Data.DataRow> registros)
        {
            System.Collections.Generic.List<System.Data.DataRow> registroJuntados =
                registros.Where(r => !EsRegistroCriterioCaja(r)
                    && EsLaMismaFactura(r, row)).ToList();

            if (registroJuntados.Any())
            {
                RestablecerDatosCriterioCaja(registroJuntados
                    .OrderByDescending(r => r["imptotal"]).First(), row);
            }
        }

        protected internal void RestablecerDatosCriterioCaja(System.Data.DataRow principal,
            System.Data.DataRow destino)
        {
            destino["imptotal"] = principal["imptotal"];
            destino["porcen_iva"] = principal["porcen_iva"];
        }

        /// <summary>
        /// Two rows are the same invoice when their company, invoice number and account,
        /// concatenated, match. A missing column contributes an empty string.
        /// </summary>
        protected internal bool EsLaMismaFactura(System.Data.DataRow origen, System.Data.DataRow destino)
        {
            string numFacturaOrigen = ObtenerNumeroFactura(origen);
            string numFacturaDestino = ObtenerNumeroFactura(destino);
            return numFacturaOrigen.Equals(numFacturaDestino);
        }

        /// <summary>
        /// Compares tax codes as strings, with no trimming.
        /// </summary>
        protected internal bool EsElMismoTipoDeIva(System.Data.DataRow origen, System.Data.DataRow destino)
        {
            string tipoIvaOrigen = Convert.ToString(origen["tipo_iva"]);
            string tipoIvaDestino = Convert.ToString(destino["tipo_iva"]);
            return tipoIvaOrigen.Equals(tipoIvaDestino);
        }

        protected internal string ObtenerNumeroFactura(System.Data.DataRow row)
        {
            return ObtenerValorColumna(row, "empresa") + ObtenerValorColumna(row, "numfra") +
                   ObtenerValorColumna(row, "cuenta");
        }

        private string ObtenerValorColumna(System.Data.DataRow row, string nombreColumna)
        {
            string resultado = String.Empty;
            if (row.Table.Columns.Contains(nombreColumna))
            {
                resultado = Convert.ToString(row[nombreColumna]);
            }

            return resultado;
        }

        /// <summary>
        /// DBNull counts as false.
        /// </summary>
        protected internal bool EsRegistroCriterioCaja(System.Data.DataRow row)
        {
            return Convert.ToBoolean(row["ivacj"] == DBNull.Value ? false : row["ivacj"]);
        }

        protected internal bool EsRegistroComunitario(System.Data.DataRow row)
        {
            return Convert.ToBoolean(row["comunitari"] == DBNull.Value ? false : row["comunitari"]);
        }

        /// <summary>
        /// True only for non-deductible rows that are not flagged ivacj.
        /// </summary>
        protected internal bool EsRegistroNoDeducible(System.Data.DataRow row)
        {
            if (Convert.ToBoolean(row["no_deducible"] == DBNull.Value ? false : row["no_deducible"]))
            {
                return Convert.ToBoolean(row["ivacj"] == DBNull.Value || !Convert.ToBoolean(row["ivacj"]));
            }

            return false;
        }
        /// <summary>
        /// Copies only rows flagged bold or resumen. Both columns must be non-null, because
        /// Convert.ToBoolean throws on DBNull.
        /// </summary>
        protected internal System.Data.DataTable SelectBoldOrResumen(System.Data.DataTable tablaOriginal)
        {
            System.Data.DataTable resultado = tablaOriginal.Clone();
            foreach (System.Data.DataRow registro in tablaOriginal.Rows)
            {
                if (Convert.ToBoolean(registro["bold"]) || Convert.ToBoolean(registro["resumen"]))
                {
                    resultado.ImportRow(registro);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Tags every row with the book name and a running order starting after tnOrdenInicial. It
        /// then appends a bold header row numbered one before the start and a bold closing row
        /// numbered one after the last. With a start of 100 and three rows: rows 101 to 103, header
        /// 99, closing row 104. Both added rows sit at the end of the table, so ord, not row
        /// position, gives the order.
        /// </summary>
        protected internal void AñadirColumnasLibroOrden(ref System.Data.DataTable ldtDatos, string tcLibro, int tnOrdenInicial)
        {
            ldtDatos.Columns.Add("libro", System.Type.GetType("System.String"));
            ldtDatos.Columns.Add("ord", System.Type.GetType("System.Int32"));

            int norden = tnOrdenInicial;
            foreach (System.Data.DataRow loDr in ldtDatos.Rows)
            {
                norden = norden + 1;
                loDr["libro"] = tcLibro;
                loDr["ord"] = norden;
            }

            System.Data.DataRow loDrCabecera = ldtDatos.NewRow();
            loDrCabecera["libro"] = tcLibro;
            loDrCabecera["ord"] = tnOrdenInicial - 1;
            loDrCabecera["nombre"] = _cIVA.ToUpper().Trim() + " " + tcLibro;
            loDrCabecera["bold"] = true;
            ldtDatos.Rows.Add(loDrCabecera);

            System.Data.DataRow loDrTotales = ldtDatos.NewRow();
            loDrTotales["libro"] = tcLibro;
            loDrTotales["ord"] = norden + 1;
            loDrTotales["bold"] = true;
            ldtDatos.Rows.Add(loDrTotales);
        }

        /// <summary>
        /// Moves modification rows out of tdtResult into a fresh clone. A row moves when its base
        /// is negative or its tax code is listed in MODTIPO for DEV_MO (DED_RE for SOPORTADO
        /// books). In books that are neither INTERNO nor SOPORTADO, a rectifying invoice number
        /// also moves it: in series mode its first two characters must be a configured letter;
        /// otherwise its first character, after trimming, must be "R". Invoice numbers too short
        /// for these Substring calls throw.
        /// </summary>
        protected virtual void _ComprobarModificacionesCuotas(ref System.Data.DataTable tdtResult, ref System.Data.DataTable tdtModiCuotas, bool _lTrabajarSerie)
        {
            string lcTipo = !this._cLibro.ToUpper().Contains("SOPORTADO") ? "DEV_MO" : "DED_RE";
            System.Collections.Generic.List<string> ldtLettersList = _LetrasFacturas();
            System.Collections.Generic.List<string> ldtModTpo = _ModTipo(lcTipo);
            tdtModiCuotas = tdtResult.Clone();
            System.Collections.Generic.List<System.Data.DataRow> lstDatosModiCuotas = new System.Collections.Generic.List<System.Data.DataRow>();

            if (!_cLibro.ToUpper().Contains("INTERNO") && !_cLibro.ToUpper().Contains("SOPORTADO"))
            {
                lstDatosModiCuotas = tdtResult.AsEnumerable().Where(r => System.Convert.ToDecimal(r["BIMPO"]) < 0 ||
                                                                   (_lTrabajarSerie ? ldtLettersList.Contains(r["NUMFRA"].ToString().Substring(0, 2)) : r["NUMFRA"].ToString().Trim().Substring(0, 1) == "R") ||
                                                                   ldtModTpo.Contains(r["TIPO_IVA"].ToString())).ToList();
            }
            else
            {
                lstDatosModiCuotas = tdtResult.AsEnumerable().Where(r => System.Convert.ToDecimal(r["BIMPO"]) < 0 ||
                                                                   ldtModTpo.Contains(r["TIPO_IVA"].ToString())).ToList();
            }

            _AddRegistros(lstDatosModiCuotas, ref tdtResult, ref tdtModiCuotas);
        }

        /// <summary>
        /// Rectification letters configured for model 340 of the company, or an empty list when
        /// there are none.
        /// </summary>
        protected virtual System.Collections.Generic.List<string> _LetrasFacturas()
        {
            System.Collections.Generic.List<string> ldtLettersList = new System.Collections.Generic.List<string>();
            System.Data.DataTable ldtLetters = new System.Data.DataTable();
            string lcQuery = " SELECT LETRA FROM " + brinoria.db.DB.SQLDatabase("GESTION", "MODRECTI") +
                              " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                              " AND MODELO = '340'";
            brinoria.db.DB.SQLExec(lcQuery, ref ldtLetters);

            if (brinoria.db.DB.SQLExec(lcQuery, ref ldtLetters) &&
                ldtLetters.Rows.Count > 0)
            {
                ldtLettersList =
                    ldtLetters.AsEnumerable().Select(loRow => loRow.Field<string>("LETRA")).ToList();
            }

            return ldtLettersList;
        }

        /// <summary>
        /// Tax codes configured in MODTIPO for the company and type, or an empty list when there
        /// are none.
        /// </summary>
        protected virtual System.Collections.Generic.List<string> _ModTipo(string lcTipo)
        {
            System.Collections.Generic.List<string> ldtLettersList = new System.Collections.Generic.List<string>();
            System.Data.DataTable ldtTipos = new System.Data.DataTable();
            string lcQuery = " SELECT TIPO_IVA FROM " + brinoria.db.DB.SQLDatabase("GESTION", "MODTIPO") +
                              " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                              " AND TIPO = " + brinoria.db.DB.SQLString(lcTipo);
            brinoria.db.DB.SQLExec(lcQuery, ref ldtTipos);

            if (brinoria.db.DB.SQLExec(lcQuery, ref ldtTipos) &&
                ldtTipos.Rows.Count > 0)
            {
                ldtLettersList =
                    ldtTipos.AsEnumerable().Select(loRow => loRow.Field<string>("TIPO_IVA")).ToList();
            }

            return ldtLettersList;
        }

        /// <summary>
        /// Copies each listed row into tdtRegistros by value and removes it from tdtResult. The
        /// list is separate from the table's row collection, so removing rows does not disturb the
        /// loop.
        /// </summary>
        protected virtual void _AddRegistros(System.Collections.Generic.List<System.Data.DataRow> registros, ref System.Data.DataTable tdtResult, ref System.Data.DataTable tdtRegistros)
        {
            if (registros.Any())
            {
                foreach (System.Data.DataRow ldrAdd in registros)
                {
                    System.Data.DataRow ldrDestino = tdtRegistros.NewRow();
                    ldrDestino = ldrAdd;
                    tdtRegistros.Rows.Add(ldrDestino.ItemArray);
                    tdtResult.Rows.Remove(ldrAdd);
                }
            }
        }

        /// <summary>
        /// Period table from CONTABILIDAD._PeriodosIVA.
        /// </summary>
        protected virtual void _GetPeriodos()
        {
            _dtPeriodos = CONTABILIDAD._PeriodosIVA(true);
        }

        /// <summary>
        /// Turns periodo_liq into display text. A column's type cannot change once it holds data,
        /// so the table is cloned with a string column and the rows are imported. Each value is
        /// looked up, also by ejercicio_liq in split years. Monthly periods are grouped in threes:
        /// fiscal periods 1–3 give "1T", 4–6 "2T", 7–9 "3T", others "4T". Non-monthly periods show
        /// their fiscal period. A value that is not found gets "T" appended, so 3 becomes "3T".
        /// </summary>
        protected internal void ConvertirColumnaPeriodoLiq(ref System.Data.DataTable tdtResult)
        {
            if (_dtPeriodosIva == null)
            {
                _dtPeriodosIva = _listadosIvaDA.ConsultarPeriodos();
            }

            System.Data.DataTable lTableClone = tdtResult.Clone();
            lTableClone.Columns["periodo_liq"].DataType = typeof(string);

            foreach (System.Data.DataRow ldrRow in tdtResult.Rows)
            {
                lTableClone.ImportRow(ldrRow);
            }

            tdtResult = lTableClone;

            foreach (System.Data.DataRow row in tdtResult.Rows)
            {
                System.Data.DataRow[] ldrDesgloseTrim;
                if (_lParti)
                {
                    ldrDesgloseTrim = _dtPeriodosIva.Select("periodo = " + Convert.ToString(row["periodo_liq"]) + " AND ejercicio = '" + Convert.ToString(row["ejercicio_liq"]) + "'");
                }
                else
                {
                    ldrDesgloseTrim = _dtPeriodosIva.Select("periodo = " + Convert.ToString(row["periodo_liq"]));
                }

                if (ldrDesgloseTrim.Length > 0)
                {
                    if (Convert.ToBoolean(ldrDesgloseTrim[0]["mensual"]))
                    {
                        if (Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) > 0 && Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) <= 3)
                        {
                            row["periodo_liq"] = "1T";
                        }
                        else if (Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) > 3 && Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) <= 6)
                        {
                            row["periodo_liq"] = "2T";
                        }
                        else if (Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) > 6 && Convert.ToInt32(ldrDesgloseTrim[0]["periodofiscal"]) <= 9)
                        {
                            row["periodo_liq"] = "3T";
                        }
                        else
                        {
                            row["periodo_liq"] = "4T";
                        }
                    }
                    else
                    {
                        row["periodo_liq"] = Convert.ToString(ldrDesgloseTrim[0]["periodofiscal"]);
                    }
                }
                else
                {
                    row["periodo_liq"] = row["periodo_liq"] + "T";
                }
            }
        }

        /// <summary>
        /// Adds tipoOperacionModelos (text) and tipoOperacionModelosEntero (integer) when they are
        /// missing. Unless this is the 347 listing, it loads the fiscal model book for _dInicial to
        /// _dFinal: issued invoices for REPERCUTIDO and INGRESOS, received ones otherwise. A row
        /// takes the operation type of the first model row with the same invoice and tax code,
        /// after trimming trailing spaces. The integer is -1 for an unknown text; unmatched rows
        /// keep "" and 0.
        /// </summary>
        protected void ObtenerDatosDeModelo(ref System.Data.DataTable ldtResult)
        {
            CallaBex.S50.Modelos.ConfiguracionFiltros lrConfiguracionFiltros = new CallaBex.S50.Modelos.ConfiguracionFiltros();
            lrConfiguracionFiltros._TipoFiltroModelo = CallaBex.S50.Modelos.enumerados.TipoFiltroModelo.Todos;
            lrConfiguracionFiltros._FechaMin = _dInicial;
            lrConfiguracionFiltros._FechaMax = _dFinal;
            if (!ldtResult.Columns.Contains("tipoOperacionModelos"))
            {
                System.Data.DataColumn lrColumn = new System.Data.DataColumn();
                lrColumn.DataType = System.Type.GetType("System.String");
                lrColumn.ColumnName = "tipoOperacionModelos";
                lrColumn.DefaultValue = "";
                ldtResult.Columns.Add(lrColumn);
            }

            if (!ldtResult.Columns.Contains("tipoOperacionModelosEntero"))
            {
                System.Data.DataColumn lrColumn = new System.Data.DataColumn();
                lrColumn.DataType = System.Type.GetType("System.Int32");
                lrColumn.ColumnName = "tipoOperacionModelosEntero";
                lrColumn.DefaultValue = 0;
                ldtResult.Columns.Add(lrColumn);
            }

            if (!_Listado347)
            {
                var loModeloFiscal = new CallaBex.S50.Modelos.ModeloFiscalSII(lrConfiguracionFiltros);
                CallaBex.S50.Modelos.LibroBase lrLibroBase;
                if (_cLibro.ToString().Trim().ToUpper() == "REPERCUTIDO" || _cLibro.ToString().Trim().ToUpper() == "INGRESOS")
                {
                    lrLibroBase = new CallaBex.S50.Modelos.LibroEmitidas(loModeloFiscal);
                }
                else
                {
                    lrLibroBase = new CallaBex.S50.Modelos.LibroRecibidas(loModeloFiscal);
                }

                lrLibroBase._Load();
                System.Collections.Generic.Dictionary<string, int> loDiccionarioTipoOperaciones = CrearDiccionarioTipoOperacionesSII();

                string lcCampoFactura = "numfra";
                string lcCampoTipoIVA = "tipo_iva";

                // Income and expense books use different column names for the invoice and the tax
                // code.
                if (_cLibro.ToUpper().Equals("INGRESOS") || _cLibro.ToUpper().Equals("GASTOS"))
                {
                    lcCampoFactura = "factura";
                    lcCampoTipoIVA = "codiva";
                }

                foreach (System.Data.DataRow lrFila in ldtResult.Rows)
                {
                    // Field<string> returns null for DBNull and TrimEnd on null throws, so both
                    // columns must be filled.
                    string factura = lrFila.Field<string>(lcCampoFactura).TrimEnd();
                    string tipoIva = lrFila.Field<string>(lcCampoTipoIVA).TrimEnd();
                    if (lrLibroBase._Filas.Any(fm => fm._Factura.TrimEnd().Equals(factura) &&
                                                    ((CallaBex.S50.Modelos.Interficies.IDatosIVA)fm)._TipoIVA.TrimEnd().Equals(tipoIva)))
                    {
                        string lcTipoOperacion = lrLibroBase._Filas.Where(fm => fm._Factura.TrimEnd().Equals(factura) &&
                                                         ((CallaBex.S50.Modelos.Interficies.IDatosIVA)fm)._TipoIVA.TrimEnd().Equals(tipoIva)).First()._TipoOperacion;
                        int lnTipoOperacionEntero = CodificarTipoOperacionSII(lcTipoOperacion, loDiccionarioTipoOperaciones);
                        lrFila.SetField<string>("tipoOperacionModelos", lcTipoOperacion);
                        lrFila.SetField<int>("tipoOperacionModelosEntero", lnTipoOperacionEntero);
                    }
                }
            }
        }

        /// <summary>
        /// Returns all code and reference pairs, the shape ldtReferCatastral expects.
        /// </summary>
        protected System.Data.DataTable ObtenerReferenciasCatastrales()
        {
            System.Data.DataTable loRefer = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT CODIGO, REFERENCIA FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "MODREFEC"), ref loRefer);
            return loRefer;
        }

        /// <summary>
        /// Compares the first two characters of the series, or the whole value when it is shorter,
        /// with the company's TPV invoice series. The series is read once and cached in
        /// serieFacturaTPV for later calls, whatever their empresa argument; until a row is found,
        /// the query runs again on each call. "T1234" against a stored "T1" gives true.
        /// </summary>
        protected internal bool EsSerieFacturaTPV(string serieFactura, string empresa)
        {
            bool resultado = false;

            if (serieFactura.Length >= 2)
            {
                serieFactura = serieFactura.Substring(0, 2);
            }
            if (String.IsNullOrWhiteSpace(serieFacturaTPV))
            {
                System.Data.DataTable ldtTPV = new System.Data.DataTable();
                System.Collections.Generic.List<brinoria.db.DB.QueryParams> lqParams = new System.Collections.Generic.List<brinoria.db.DB.QueryParams>
                    {
                        new brinoria.db.DB.QueryParams("@empresa", empresa, System.Data.SqlDbType.Char)
                    };

                if (brinoria.db.DB.SQLExecParams("SELECT seriefact FROM " + brinoria.db.DB.SQLDatabase("TPV", "CONFTPV") +
                                                " WHERE empresa = @empresa", ref ldtTPV, lqParams))
                {
                    if (ldtTPV.Rows.Count > 0)
                    {
                        serieFacturaTPV = String.Concat(ldtTPV.Rows[0]["seriefact"]).Trim();
                    }
                }
                functions.FUNCTIONS._DisposeDatatable(ldtTPV);
            }

            if (serieFacturaTPV == serieFactura)
            {
                resultado = true;
            }

            return resultado;
        }

        /// <summary>
        /// Recomputes amounts for a row whose operation field is 2 and that carries a cadastral
        /// reference; the field is asieoper for SOPORTADO and operacion for the other three books.
        /// The reference's code leads to the MOD347i row for the company, account, invoice and
        /// entry, and the amounts come from that row and the retention tables. lbRetencion becomes
        /// true when the MOD347i row exists. The dictionary is keyed by the book's column names and
        /// stays empty when any step finds nothing.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, decimal> TratamientoOficialReferenciaCatastral(System.Data.DataRow ldrFactura, ref bool lbRetencion)
        {
            string campoOperacion = "";
            switch (_cLibro.Trim().ToUpper())
            {
                case "SOPORTADO":
                    campoOperacion = "asieoper";
                    break;
                case "REPERCUTIDO":
                case "GASTOS":
                case "INGRESOS":
                    campoOperacion = "operacion";
                    break;
            }

            decimal lnTotal = 0;
            decimal lnBase = 0;
            decimal lnIva = 0;
            decimal lnRetencion = 0;
            decimal lnBaseRetencion = 0;
            decimal lnTipoRet = 0;
            decimal lnCuotaDeducible = 0;
            decimal lnBaseImpDe = 0;

            System.Collections.Generic.Dictionary<string, decimal> diccionarioDatos = new System.Collections.Generic.Dictionary<string, decimal>();
            if (Convert.ToInt32(ldrFactura[campoOperacion]) == 2 && !string.IsNullOrEmpty(Convert.ToString(ldrFactura["referenciacatastral"])))
            {
                string cuenta = "";
                string factura = "";
                decimal tpc = 0.0M;
                decimal cuotaDeducible = 0.0M;
                decimal baseImpDe = 0.0M;
                decimal cuotaIva = 0.0M;
                decimal baseImp = 0.0M;

                switch (_cLibro.Trim().ToUpper())
                {
                    case "SOPORTADO":
                    case "REPERCUTIDO":
                        cuenta = Convert.ToString(ldrFactura["cuenta"]);
                        factura = Convert.ToString(ldrFactura["numfra"]);
                        tpc = Convert.ToDecimal(ldrFactura["porcen_iva"]);
                        cuotaIva = Convert.ToDecimal(ldrFactura["iva"]);
                        baseImp = Convert.ToDecimal(ldrFactura["bimpo"]);
                        break;
                    case "GASTOS":
                    case "INGRESOS":
                        cuenta = Convert.ToString(ldrFactura["cuenta_iva"]);
                        factura = Convert.ToString(ldrFactura["factura"]);
                        tpc = Convert.ToDecimal(ldrFactura["tpciva"]);
                        cuotaDeducible = Convert.ToDecimal(ldrFactura["cuota_deducible"]);
                        baseImpDe = Convert.ToDecimal(ldrFactura["baseimpde"]);
                        cuotaIva = Convert.ToDecimal(ldrFactura["cuotaiva"]);
                        baseImp = Convert.ToDecimal(ldrFactura["baseimp"]);
                        decimal importeRet = Convert.ToDecimal(ldrFactura["importe_retencion"]);
                        decimal tipoRet = Convert.ToDecimal(ldrFactura["tipo_ret"]);
                        break;
                }

                // Needs ldtReferCatastral loaded; the first code whose reference matches exactly
                // is used.
                string lcCodigoReferencia = System.Linq.Enumerable.FirstOrDefault(ldtReferCatastral.AsEnumerable().Where(row => Convert.ToString(row["referencia"]) == Convert.ToString(ldrFactura["referenciacatastral"])).Select(row => Convert.ToString(row["codigo"])).ToList());
                if (!string.IsNullOrEmpty(lcCodigoReferencia))
                {
                    System.Data.DataTable lrMod347i = new System.Data.DataTable();
                    string lcWhereMod347i = " EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                                            " AND CUENTA = " + brinoria.db.DB.SQLString(cuenta) +
                                            " AND NUMFRA = " + brinoria.db.DB.SQLString(factura) +
                                            " AND CODIGO = " + brinoria.db.DB.SQLString(lcCodigoReferencia) +
                                            " AND ASIRET = " + brinoria.db.DB.SQLString(ldrFactura["asiret"]);

                    if (brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase("GESTION", "MOD347i") +
                                              " WHERE " + lcWhereMod347i + " ", ref lrMod347i))
                    {
                        if (lrMod347i.Rows.Count > 0)
                        {
                            if (_cLibro.ToUpper() == "SOPORTADO" || _cLibro.ToUpper() == "GASTOS")
                            {
                                if (Convert.ToBoolean(lrMod347i.Rows[0]["retencion"]))
                                {
                                    System.Data.DataTable lrRetSopor = new System.Data.DataTable();
                                    string lcWhereRetSopor = "EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                                                             " AND CUENTA = " + brinoria.db.DB.SQLString(cuenta) +
                                                             " AND NUMFRA = " + brinoria.db.DB.SQLString(factura) +
                                                             " AND ASI = " + brinoria.db.DB.SQLString(lrMod347i.Rows[0]["asiret"]);

                                    if (brinoria.db.DB.SQLExec("SELECT BASE, MODO_RET, RETENCIO, ASI, TIPO_RET FROM " + brinoria.db.DB.SQLDatabase("GESTION", "RETREPER") +
                                                              " WHERE " + lcWhereRetSopor + " ", ref lrRetSopor) &&
                                                              lrRetSopor.Rows.Count > 0)
                                    {
                                        // Base Imponible
                                        decimal iva = tpc / 100;
                                        decimal lnFijaIva = 0.0M;
                                        lnRetencion = Convert.ToDecimal(lrRetSopor.Rows[0]["retencio"]);
                                        lnTipoRet = Convert.ToDecimal(lrRetSopor.Rows[0]["tipo_ret"]);
                                        // With modo_ret 1, the invoice's own base and tax are
                                        // used. Otherwise the retention base includes tax and is
                                        // split: 121 at 21% gives 121 / 1.21 = 100 base and 21
                                        // tax, total 121.
                                        bool lModoRet = Convert.ToInt32(lrRetSopor.Rows[0]["modo_ret"]) == 1;
                                        if (lModoRet)
                                        {
                                            lnBase = Convert.ToDecimal(lrRetSopor.Rows[0]["base"]);
                                        }
                                        else
                                        {
                                            lnBase = Convert.ToDecimal(lrRetSopor.Rows[0]["base"]) / (1.0M + iva);
                                        }

                                        lnIva = lnBase * iva;

                                        if (lModoRet)
                                        {
                                            lnBase = baseImp;
                                            lnIva = cuotaIva;
                                        }

                                        lnTotal = lnBase + lnIva + lnFijaIva;

                                        // Expense books scale the deductible quota and the
                                        // deductible base by the share of tax and base that the
                                        // recomputed amounts represent.
                                        if (_cLibro.ToUpper() == "GASTOS")
                                        {
                                            lnCuotaDeducible = (cuotaIva != 0 ? cuotaDeducible / cuotaIva : 0) * lnIva;
                                            lnBaseImpDe = baseImpDe / baseImp * lnBase;
                                        }
                                    }
                                }
                            }
                            else if (_cLibro.ToUpper() == "REPERCUTIDO")
                            {
                                // Importe
                                lnBase = Math.Round(Convert.ToDecimal(lrMod347i.Rows[0]["bimpo"]), 2);
                                // The base is rounded to two decimals; the tax is taken as stored.
                                lnIva = Convert.ToDecimal(lrMod347i.Rows[0]["iva"]);
                                lnTotal = lnBase + lnIva;
                            }
                            else if (_cLibro.Trim().ToUpper() == "INGRESOS")
                            {
                                // Base Imponible
                                lnBase = Math.Round(Convert.ToDecimal(lrMod347i.Rows[0]["bimpo"]), 2);
                                lnIva = Convert.ToDecimal(lrMod347i.Rows[0]["iva"]);
                                decimal lnImporte = Convert.ToDecimal(lrMod347i.Rows[0]["importe"]);
                                lnTotal = lnBase + lnIva;

                                //Retencion
                                System.Data.DataTable lrRetSopor = new System.Data.DataTable();
                                string lcWhereRetVenta = "CUENTA = " + brinoria.db.DB.SQLString(cuenta) +
                                    " AND NUMFRA = " + brinoria.db.DB.SQLString(factura) +
                                    " AND EMPRESA = " + brinoria.db.DB.SQLString(_lcEmpresa);

                                if (brinoria.db.DB.SQLExec("SELECT BASE, MODO_RET, RETENCIO, ASI, TIPO_RET FROM " + brinoria.db.DB.SQLDatabase("GESTION", "RETSOPOR") +
                                                          " WHERE " + lcWhereRetVenta + " ", ref lrRetSopor) &&
                                                          lrRetSopor.Rows.Count > 0)
                                {
                                    lnRetencion = Convert.ToDecimal(lrRetSopor.Rows[0]["retencio"]);
                                    lnTipoRet = Convert.ToDecimal(lrRetSopor.Rows[0]["tipo_ret"]);
                                    lnBaseRetencion = Convert.ToDecimal(lrRetSopor.Rows[0]["base"]);

                                    // The retention is prorated to this part. With modo_ret 1, a
                                    // retention of 150 on a base of 1000 and a part base of 400
                                    // gives 400 / 1000 × 150 = 60; other modes use the total
                                    // instead of the base. A zero retention base gives zero.
                                    if (lnBaseRetencion != 0.0M)
                                    {
                                        decimal lnBaseRet = 0.0M;
                                        if (Convert.ToInt32(lrRetSopor.Rows[0]["modo_ret"]) == 1)
                                        {
                                            lnBaseRet = lnBase;
                                        }
                                        else
                                        {
                                            lnBaseRet = lnTotal;
                                        }

                                        lnRetencion = lnBaseRet / lnBaseRetencion * lnRetencion;
                                    }
                                    else
                                    {
                                        lnRetencion = 0.0M;
                                    }
                                }

                                // Income books get no deductible quota; the deductible base is
                                // scaled like the base.
                                lnCuotaDeducible = 0.0M;
                                lnBaseImpDe = baseImpDe / baseImp * lnBase;
                            }

                            // Set whenever the MOD347i row exists.
                            lbRetencion = true;
                            // SOPORTADO and REPERCUTIDO books return total, base and tax. Expense
                            // and income books use their own column names and also return the
                            // retention amount and type.
                            switch (_cLibro.Trim().ToUpper())
                            {
                                case "SOPORTADO":
                                case "REPERCUTIDO":
                                    diccionarioDatos.Add("imptotal", lnTotal);
                                    diccionarioDatos.Add("bimpo", lnBase);
                                    diccionarioDatos.Add("iva", lnIva);
                                    break;
                                case "GASTOS":
                                case "INGRESOS":
                                    diccionarioDatos.Add("totaldoc", lnTotal);
                                    diccionarioDatos.Add("baseimp", lnBase);
                                    diccionarioDatos.Add("cuotaiva", lnIva);
                                    diccionarioDatos.Add("importe_retencion", lnRetencion);
                                    diccionarioDatos.Add("tipo_ret", lnTipoRet);
                                    break;
                            }

                            if (_cLibro.Trim().ToUpper() == "GASTOS" || _cLibro.Trim().ToUpper() == "INGRESOS")
                            {
                                diccionarioDatos.Add("cuota_deducible", lnCuotaDeducible);
                                diccionarioDatos.Add("baseimpde", lnBaseImpDe);
                            }
                        }
                    }
                }
            }

            return diccionarioDatos;
        }

        /// <summary>
        /// Returns the tax codes and types configured for a model of the company.
        /// </summary>
        protected System.Data.DataTable ObtenerModTipo(string tcModelo)
        {
            System.Data.DataTable ldtModTipo = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT tipo_iva, tipo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "MODTIPO") +
                                  " WHERE empresa = " + brinoria.db.DB.SQLString(_lcEmpresa) +
                                  " AND modelo = " + brinoria.db.DB.SQLString(tcModelo), ref ldtModTipo);
            return ldtModTipo;
        }

        /// <summary>
        /// Returns the enum value for a description, or -1 when the description is unknown.
        /// </summary>
        private int CodificarTipoOperacionSII(string literal, System.Collections.Generic.Dictionary<string, int> diccionario)
        {
            if (diccionario.ContainsKey(literal))
            {
                return diccionario[literal];
            }
            return -1;
        }

        /// <summary>
        /// Maps each enum member's description to its numeric value. It uses the issued-invoice
        /// enum for REPERCUTIDO and INGRESOS and the received-invoice enum otherwise.
        /// Dictionary.Add throws if two members share a description.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> CrearDiccionarioTipoOperacionesSII()
        {
            System.Collections.Generic.Dictionary<string, int> dicionarioTipoOperacion = new System.Collections.Generic.Dictionary<string, int>();
            if (_cLibro.ToString().Trim().ToUpper() == "REPERCUTIDO" || _cLibro.ToString().Trim().ToUpper() == "INGRESOS")
            {
                foreach (eTipoOperacionEmitidasSII lrTipoOperacion in Enum.GetValues(typeof(eTipoOperacionEmitidasSII)).Cast<eTipoOperacionEmitidasSII>().ToList())
                {
                    dicionarioTipoOperacion.Add(lrTipoOperacion.__GetDescription(), (int)lrTipoOperacion);
                }
            }
            else
            {
                foreach (eTipoOperacionRecibidasSII lrTipoOperacion in Enum.GetValues(typeof(eTipoOperacionRecibidasSII)).Cast<eTipoOperacionRecibidasSII>().ToList())
                {
                    dicionarioTipoOperacion.Add(lrTipoOperacion.__GetDescription(), (int)lrTipoOperacion);
                }
            }
            return dicionarioTipoOperacion;
        }

        /// <summary>
        /// Reads prefix + "Desde", "Hasta" and "Unico" from the filters; with prefix "Fecha" the
        /// keys are FechaDesde, FechaHasta and FechaUnico. A single date overrides both bounds, and
        /// a missing key leaves its bound null.
        /// </summary>
        private void ObtenerFiltroFechaDesdeHasta(string tcFiltroFecha, out System.Nullable<System.DateTime> tdDesde, out System.Nullable<System.DateTime> tdHasta)
        {
            System.Nullable<System.DateTime> ldDefault = default(System.Nullable<System.DateTime>);
            tdHasta = tdDesde = ldDefault;
            object looValue = null;
            System.Nullable<System.DateTime> ldTemp;

            _Filtros.TryGetValue(tcFiltroFecha + "Desde", out looValue);

            if (looValue != null)
            {
                tdDesde = new System.Nullable<System.DateTime>(System.Convert.ToDateTime(looValue));
                looValue = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Hasta", out looValue);

            if (looValue != null)
            {
                tdHasta = new System.Nullable<System.DateTime>(System.Convert.ToDateTime(looValue));
                looValue = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Unico", out looValue);

            if (looValue != null)
            {
                ldTemp = new System.Nullable<System.DateTime>(System.Convert.ToDateTime(looValue));
                tdHasta = tdDesde = ldTemp;
            }
        }

        /// <summary>
        /// When editable columns were changed in the results form, shows a notice that the edited
        /// values do not alter the data in the application, then prints through the base.
        /// </summary>
        public override bool _PrintPersonalize(System.Data.DataTable tdtDataTableListado)
        {
            if (_FormListadoResultados!=null && _FormListadoResultados.ContieneCambiosEnColumnasEditables())
            {
                var liva = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
                brinoria.functions.FUNCTIONS._MessageBox("Los campos editables del listado, se muestran por defecto sin contenido. Si una vez editados manualmente se exportan a cualquier formato disponible y quedan cumplimentados, los datos allí informados no supondrá en ningún caso la alteración de la información en la aplicación. " + System.Environment.NewLine + System.Environment.NewLine + "Por tanto, a modo de ejemplo, modificar el período de deducción en los libros, no implica modificación en lo que se declare en los modelos de " + liva, "Información campos editables", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            }
            return base._PrintPersonalize(tdtDataTableListado);
        }
    }
}

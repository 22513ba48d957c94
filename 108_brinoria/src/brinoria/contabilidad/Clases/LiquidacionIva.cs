/*
 * Settles the next pending VAT or IGIC period of the open company: it picks the period, reads
 * output, intra-community, input and cash-criterion tax records, sums them per tax code, posts a
 * settlement entry and marks the records and the period as liquidated. The constructor loads
 * configuration, exclusion lists and periods and chooses the period; _Process validates, then runs
 * one pass per territory, each in its own transaction. A pass resets its working tables, builds
 * the cash-criterion reconciliation, optionally gathers, groups and summarises records into the
 * entry, then marks cash-criterion records, ordinary records and the period row. Passes share the
 * DataTable fields, the entry numbers and _eTerritorio, which the join and exclusion helpers read,
 * so the territory is set before any query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Clases
{
     /// <summary>
     /// Clase de Liquidación de Iva.
     /// </summary>
     [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
     public class LiquidacionIva : brinoria.listados.Clases.Procesos
     {
          #region Métodos y funciones privados

          /// <summary>
          /// Field initializers read the session's global variables once, when the instance is
          /// created, so later changes to those variables do not reach an existing object; the
          /// company, the open year, its period bounds and the HP account codes used throughout all
          /// come from these lines.
          /// </summary>
          private int _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
          /// <summary>
          /// Accounts used for the balancing rows of the summary; blank values are only rejected by
          /// liqIvaComprobacionesPrevias when an entry is requested.
          /// </summary>
          private string _lcCuentaHPDeudora = Convert.ToString(EW_GLOBAL._GetVariable("wc_hpubdeud"));
          private string _lcCuentaHPAcreedora = Convert.ToString(EW_GLOBAL._GetVariable("wc_hpubacre"));
          /// <summary>
          /// _lnDigitos sizes the cuenta_iva and cuenta_rec columns of _dtResumen.
          /// </summary>
          private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
          /// <summary>
          /// _lcAny, the open year as text, is parsed with Convert.ToInt32 in several places, and
          /// one is added to or subtracted from it to reach the neighbouring exercises.
          /// </summary>
          private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
          /// <summary>
          /// Company currency: cash-criterion queries label every row with it, and prorrata
          /// adjustments compare a summary row's currency with it before touching sumaivadiv.
          /// </summary>
          private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
          private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
          /// <summary>
          /// _lIgic only switches the wording of messages to IGIC in the constructor, while
          /// _lLiqIGIC, read from modconfi, decides whether the process runs two territory passes.
          /// </summary>
          private Boolean _lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));
          private Boolean _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
          /// <summary>
          /// _lMultiDivisa is the negation of the same variable read into _lAsiUnicDiv; when true,
          /// agruparRegistrosPorTipoIva groups by tax code and currency, otherwise by tax code
          /// alone.
          /// </summary>
          private Boolean _lAsiUnicDiv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asiunic"));
          private Boolean _lMultiDivisa = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asiunic"));
          private Boolean _lLiqFechaEx = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_liqfechaex"));
          /// <summary>
          /// Set in the constructor from the sii_2terr column of modconfi; when true,
          /// procesoLiqIvaEjecutar runs a common-territory pass followed by a Canarias pass, and
          /// the queries, exclusion lists and entry fields depend on which pass is running.
          /// </summary>
          private Boolean _lLiqIGIC;
          private String _cTextoIva = "IVA";
          /// <summary>
          /// _lEjerPartido selects the split-year path: periods come from data_iv2 keyed by
          /// exercise and period instead of llis_per, queries may span two exercises, and updates
          /// also write the exercise columns.
          /// </summary>
          private Boolean _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
          /// <summary>
          /// Null for a single-territory run; liquidarPeriodoIva sets it at the start of each pass,
          /// and getInnerJoinTipoIva, the exclusion-list choice, the concept suffix and the
          /// prorrata entry type all read it.
          /// </summary>
          private eTerritorioModelo? _eTerritorio;
          /// <summary>
          /// _llSerFact turns on invoice series: the letters join in the output queries and the
          /// series-aware branches of obtenerCondiRectif.
          /// </summary>
          private Boolean _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
          /// <summary>
          /// Series letter stored for model 340 in modrecti; obtenerCondiRectif treats invoices
          /// whose first two characters equal it as rectificative, and a blank value adds no
          /// condition.
          /// </summary>
          private String _lcSerieRectifModRecti = "";
          /// <summary>
          /// Bounds of the open fiscal year; they filter split-year periods, decide whether the
          /// previous exercise must be queried and gate the cash-criterion reconciliation by year.
          /// </summary>
          private DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
          private DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
          /// <summary>
          /// Working tables for one pass. inicializarPropiedades replaces every one of them with an
          /// empty table before each pass, so nothing from the common pass leaks into the Canarias
          /// pass.
          /// </summary>
          private DataTable _dtTiposIva = new DataTable();
          private DataTable _dtIvaCjRep = new DataTable();
          private DataTable _dtIvaCjSop = new DataTable();
          private DataTable _dtIvaCjRepFecMax = new DataTable();
          private DataTable _dtIvaCjSopFecMax = new DataTable();
          private DataTable _dtIvaReper = new DataTable();
          private DataTable _dtIvaSopor = new DataTable();
          private DataTable _dtIvaComunit = new DataTable();
          private DataTable _dtAgrupIvaReper = new DataTable();
          private DataTable _dtAgrupIvaSopor = new DataTable();
          private DataTable _dtAgrupIvaComunit = new DataTable();
          private DataTable _dtResumen = new DataTable();
          /// <summary>
          /// Exercises handed to each SQLExecEjer call together with the [multiples_ejercicios]
          /// placeholder; set by obtenerEjerciciosConsultas to the open year alone or to the open
          /// year and the one before.
          /// </summary>
          private String[] _aEjercicios;
          private Dictionary<String, Object> _oDicEjerAntDatos;
          private Dictionary<String, Object> _oDicEjerPostDatos;
          /// <summary>
          /// Every data_iv2 period of the company from two exercises before the open one, kept so
          /// obtenerEjerciciosConsultas can inspect the period preceding the one being settled even
          /// when it belongs to an earlier exercise.
          /// </summary>
          private DataTable _dtTodosPeriodosIvaEjerParti = new DataTable();
          /// <summary>
          /// _cAsiLiqIva holds the settlement entry number once saved; _cAsiRecc the reconciliation
          /// entry number; _cAsiTempRecc a random 20-character tag compared with the asirecc column
          /// of cash-criterion rows during the pass, until liquidarRegCriCaja writes _cAsiRecc over
          /// it.
          /// </summary>
          private String _cAsiLiqIva = "";
          private String _cAsiRecc = "";
          private String _cAsiTempRecc = "";
          private Boolean _lGenAsiLiq;
          /// <summary>
          /// Tax codes excluded through the modtipo table: lstTpIvaExclTerCom from model 303,
          /// lstTpIvaExclTerCan from model 417, and lstTpIvaExclTodos their concatenation, used
          /// when only one territory is settled.
          /// </summary>
          private List<String> lstTpIvaExclTerCom = new List<String>();
          private List<String> lstTpIvaExclTerCan = new List<String>();
          private List<String> lstTpIvaExclTodos = new List<String>();
          private Boolean _lLiqPorFechaExped;
          /// <summary>
          /// Counts entries saved across both passes; asignarMensajeResultadoProcesoSinAsiento
          /// reads it on the Canarias pass to tell whether the common pass already posted one.
          /// </summary>
          private Int32 _nAsientosGenerados;
          /// <summary>
          /// _eTipoCompensacionLiqIva decides in obtenerResumenTiposIva whether a compensation row
          /// is added; _nNumTipoCompensacionLiqIva is its numeric form.
          /// </summary>
          private TipoCompensacionLiqIva _eTipoCompensacionLiqIva;
          private Int32 _nNumTipoCompensacionLiqIva;

          /// <summary>
          /// Loaded lazily on first read from the ejercici table: the row for the open year minus
          /// one supplies the keys conexionbd, periodoini and periodofin, and the same query also
          /// fills the following-year dictionary if it is still null, so one read serves both
          /// properties. A year with no row leaves an empty dictionary rather than null, so later
          /// reads skip the query. _lcAny is parsed with Convert.ToInt32, so a non-numeric year
          /// throws here.
          /// </summary>
          private Dictionary<String, Object> _DicEjerAntDatos
          {
               get
               {
                    if(_oDicEjerAntDatos == null)
                    {
                         _oDicEjerAntDatos = new Dictionary<String, Object>();

                         DataTable tdtEjercicios = new DataTable();
                         DB.SQLExec("select [any] as ejer, conexion, periodoini, periodofin from " + DB.SQLDatabase("comunes", "ejercici") + "", ref tdtEjercicios, 0);

                         // Example: with _lcAny '2024' the filter looks for ejer equal to the
                         // SQLString form of '2023'; Select returns an empty array when that year
                         // is not registered.
                         DataRow[] lrejercicioanterior = tdtEjercicios.Select("ejer=" + DB.SQLString(Convert.ToString(Convert.ToInt32(_lcAny.Trim()) - 1), 0, ' '));
                         if(lrejercicioanterior.Length != 0)
                         {
                              _oDicEjerAntDatos.Add("conexionbd", Convert.ToString(lrejercicioanterior[0]["conexion"]).Trim());
                              _oDicEjerAntDatos.Add("periodoini", Convert.ToDateTime(lrejercicioanterior[0]["periodoini"]));
                              _oDicEjerAntDatos.Add("periodofin", Convert.ToDateTime(lrejercicioanterior[0]["periodofin"]));
                         }

                         // Filled here as well because the ejercici rows are already in memory;
                         // the null check keeps an earlier load by _DicEjerPostDatos from being
                         // overwritten.
                         if(_oDicEjerPostDatos == null)
                         {
                              _oDicEjerPostDatos = new Dictionary<String, Object>();

                              DataRow[] lrejerciciosiguiente = tdtEjercicios.Select("ejer=" + DB.SQLString(Convert.ToString(Convert.ToInt32(_lcAny.Trim()) + 1), 0, ' '));
                              if(lrejerciciosiguiente.Length != 0)
                              {
                                   _oDicEjerPostDatos.Add("conexionbd", Convert.ToString(lrejerciciosiguiente[0]["conexion"]).Trim());
                                   _oDicEjerPostDatos.Add("periodoini", Convert.ToDateTime(lrejerciciosiguiente[0]["periodoini"]));
                                   _oDicEjerPostDatos.Add("periodofin", Convert.ToDateTime(lrejerciciosiguiente[0]["periodofin"]));
                              }
                         }

                         // The temporary table is disposed only after both dictionaries have
                         // received their values, which are trimmed strings and dates taken from
                         // its rows.
                         FUNCTIONS._DisposeDatatable(tdtEjercicios);
                    }
                    return _oDicEjerAntDatos;
               }
          }
          /// <summary>
          /// Mirror of _DicEjerAntDatos for the open year plus one: it loads its own dictionary
          /// first and fills the previous-year one too when still null, so whichever property is
          /// read first, both end up loaded from a single query.
          /// </summary>
          private Dictionary<String, Object> _DicEjerPostDatos
          {
               get
               {
                    if(_oDicEjerPostDatos == null)
                    {
                         _oDicEjerPostDatos = new Dictionary<String, Object>();

                         DataTable tdtEjercicios = new DataTable();
                         DB.SQLExec("select [any] as ejer, conexion, periodoini, periodofin from " + DB.SQLDatabase("comunes", "ejercici") + "", ref tdtEjercicios, 0);

                         DataRow[] lrejerciciosiguiente = tdtEjercicios.Select("ejer=" + DB.SQLString(Convert.ToString(Convert.ToInt32(_lcAny.Trim()) + 1), 0, ' '));
                         if(lrejerciciosiguiente.Length != 0)
                         {
                              _oDicEjerPostDatos.Add("conexionbd", Convert.ToString(lrejerciciosiguiente[0]["conexion"]).Trim());
                              _oDicEjerPostDatos.Add("periodoini", Convert.ToDateTime(lrejerciciosiguiente[0]["periodoini"]));
                              _oDicEjerPostDatos.Add("periodofin", Convert.ToDateTime(lrejerciciosiguiente[0]["periodofin"]));
                         }

                         if(_oDicEjerAntDatos == null)
                         {
                              _oDicEjerAntDatos = new Dictionary<String, Object>();

                              DataRow[] lrejercicioanterior = tdtEjercicios.Select("ejer=" + DB.SQLString(Convert.ToString(Convert.ToInt32(_lcAny.Trim()) - 1), 0, ' '));
                              if(lrejercicioanterior.Length != 0)
                              {
                                   _oDicEjerAntDatos.Add("conexionbd", Convert.ToString(lrejercicioanterior[0]["conexion"]).Trim());
                                   _oDicEjerAntDatos.Add("periodoini", Convert.ToDateTime(lrejercicioanterior[0]["periodoini"]));
                                   _oDicEjerAntDatos.Add("periodofin", Convert.ToDateTime(lrejercicioanterior[0]["periodofin"]));
                              }
                         }

                         FUNCTIONS._DisposeDatatable(tdtEjercicios);
                    }
                    return _oDicEjerPostDatos;
               }
          }
          /// <summary>
          /// When false, no settlement entry is built and the HP account and closed-month checks
          /// are skipped, yet liquidarPeriodoIva still runs the reconciliation and marks records
          /// and the period as liquidated.
          /// </summary>
          public Boolean _GenAsiLiq
          {
               get { return _lGenAsiLiq; }
               set { _lGenAsiLiq = value; }
          }

          /// <summary>
          /// Date passed to the reconciliation call and set on the settlement entry;
          /// liqIvaComprobacionesPrevias refuses to proceed when its month is closed and an entry
          /// is requested. Defaults to the day the object is created.
          /// </summary>
          private DateTime _dFechaAsiLiq = DateTime.Today;
          public DateTime _FechaAsiLiq
          {
               get { return _dFechaAsiLiq; }
               set { _dFechaAsiLiq = value; }
          }
          /// <summary>
          /// Read by getInnerJoinTipoIva and obtenerDtTiposIva: Deducibles adds deduce equal to
          /// true, Nodeducibles deduce equal to false, and any other value adds no deductibility
          /// filter.
          /// </summary>
          private DeducibilidadTiposIVA _eTiposIva = DeducibilidadTiposIVA.Deducibles;
          public DeducibilidadTiposIVA _DeducibilidadTiposIva
          {
               get { return _eTiposIva; }
               set { _eTiposIva = value; }
          }
          /// <summary>
          /// Chooses how output invoices are settled. True settles them by issue date through
          /// liquidacio in one pass; false sets liq_op by operation date for normal invoices and by
          /// issue date for rectificative ones, in two passes.
          /// </summary>
          public Boolean _LiqPorFechaExped
          {
               get { return _lLiqPorFechaExped; }
               set { _lLiqPorFechaExped = value; }
          }

          /// <summary>
          /// One row per period with its output and input end dates, first page numbers and
          /// liquidated flag; obtenerPeriodosIva fills it and liqIvaComprobacionesPrevias checks
          /// it.
          /// </summary>
          private DataTable _dtPeriodosIva = new DataTable();
          public DataTable _PeriodosIva
          {
               get { return _dtPeriodosIva; }
               set { _dtPeriodosIva = value; }
          }

          /// <summary>
          /// The period being settled; obtenerPeriodoIvaALiquidar fills it and each pass writes its
          /// entry numbers into it. Its _Periodo stays 0 when every period is liquidated.
          /// </summary>
          private PeriodoIvaALiquidar _oPeriodoIvaALiquidar = new PeriodoIvaALiquidar();
          public PeriodoIvaALiquidar _PeriodoIvaALiquidar
          {
               get { return _oPeriodoIvaALiquidar; }
               set { _oPeriodoIvaALiquidar = value; }
          }

          public Int32 _AsientosGenerados
          {
               get { return _nAsientosGenerados; }
               set { _nAsientosGenerados = value; }
          }

          public TipoCompensacionLiqIva _TipoCompensacionLiqIva
          {
               get { return _eTipoCompensacionLiqIva; }
               set { _eTipoCompensacionLiqIva = value; }
          }

          /// <summary>
          /// Setting the number also converts it to TipoCompensacionLiqIva through its string form,
          /// so the enum matches the number just set; setting _TipoCompensacionLiqIva directly does
          /// not update the number.
          /// </summary>
          public Int32 _NumTipoCompensacionLiqIva
          {
               get { return _nNumTipoCompensacionLiqIva; }
               set
               {
                    _nNumTipoCompensacionLiqIva = value;
                    _eTipoCompensacionLiqIva = ((TipoCompensacionLiqIva)(Enum.Parse(typeof(TipoCompensacionLiqIva), Convert.ToString(_nNumTipoCompensacionLiqIva))));
               }
          }

          /// <summary>
          /// Amount entered for Manual compensation; on a two-territory run it serves the common
          /// pass and _ImporteCompensacionIGIC serves the Canarias pass. Neither is read for the
          /// other compensation types.
          /// </summary>
          private Decimal _nImporteCompensacion = 0.0M;
          public Decimal _ImporteCompensacion
          {
               get { return _nImporteCompensacion; }
               set { _nImporteCompensacion = value; }
          }

          private Decimal _nImporteCompensacionIGIC = 0.0M;
          public Decimal _ImporteCompensacionIGIC
          {
               get { return _nImporteCompensacionIGIC; }
               set { _nImporteCompensacionIGIC = value; }
          }
          #endregion

          #region Constructor
          /// <summary>
          /// Constructor de la clase [Liquidación de IVA]
          /// </summary>
          public LiquidacionIva()
          {
               // Both territory passes depend on this flag, so it is read before anything else;
               // the modrecti letter read below feeds obtenerCondiRectif.
               _lLiqIGIC = Convert.ToBoolean(DB.SQLValor("modconfi", "empresa", _cEmpresa, "sii_2terr", "GESTION"));

               if(_lIgic)
               {
                    _cTextoIva = "IGIC";
               }
               _lcSerieRectifModRecti = Convert.ToString(DB.SQLValor("modrecti", new String[] { "empresa", "modelo" }, new Object[] { _cEmpresa, "340" }, "letra", "GESTION"));

               // Order matters: exclusion lists first, then the periods, then the period to
               // settle, which reads _PeriodosIva and, in a split year, the table of all periods
               // loaded by obtenerPeriodosIva.
               obtenerTiposIvaExclu();
               obtenerPeriodosIva();
               obtenerPeriodoIvaALiquidar();

               // Built once here with the chosen period number;
               // asignarMensajeResultadoProcesoSinAsiento may replace it during the run. When
               // nothing is pending the number shown is 0.
               _ProcessSuccessful_Message = "Proceso de liquidación del periodo de " + _cTextoIva + " " + _PeriodoIvaALiquidar._Periodo.ToString() + " ejecutado con éxito.";

          }
          #endregion

          #region Métodos y Funciones
          /// <summary>
          /// Reads the EXCLUI rows of modtipo for models 303 and 417 of the company. The combined
          /// list may hold a code twice when both models exclude it, which does not change the
          /// Contains test in deleteFilasTpIvaExclu.
          /// </summary>
          private void obtenerTiposIvaExclu()
          {
               DataTable tlTable303 = new DataTable();
               DB.SQLExec("select tipo_iva from " + DB.SQLDatabase("gestion", "modtipo") + " where empresa=" + DB.SQLString(_cEmpresa) + " and modelo=" + DB.SQLString("303") + " and tipo=" + DB.SQLString("EXCLUI"), ref tlTable303);
               lstTpIvaExclTerCom = tlTable303.AsEnumerable().Select(x => x.Field<String>("tipo_iva")).ToList();

               DataTable tlTable417 = new DataTable();
               DB.SQLExec("select tipo_iva from " + DB.SQLDatabase("gestion", "modtipo") + " where empresa=" + DB.SQLString(_cEmpresa) + " and modelo=" + DB.SQLString("417") + " and tipo=" + DB.SQLString("EXCLUI"), ref tlTable417);
               lstTpIvaExclTerCan = tlTable417.AsEnumerable().Select(x => x.Field<String>("tipo_iva")).ToList();

               lstTpIvaExclTodos.AddRange(lstTpIvaExclTerCom);
               lstTpIvaExclTodos.AddRange(lstTpIvaExclTerCan);
          }

          /// <summary>
          /// Returns the query result, which the constructor does not check; an empty table is
          /// later reported by liqIvaComprobacionesPrevias. Normal year: llis_per joined to
          /// data_iva by company and period, ordered by period.
          /// </summary>
          private Boolean obtenerPeriodosIva()
          {
               Boolean llOk = false;
               if(!_lEjerPartido)
               {
                    llOk = DB.SQLExec("select Data_iva.reper, Data_iva.sopor, Llis_per.empresa,  Llis_per.periodo, Llis_per.pag_sopor, Llis_per.pag_reper,  Llis_per.liquidado, Llis_per.liqui_ret, Llis_per.pag_com,  Llis_per.asi_iva, Llis_per.asi_ret from " + DB.SQLDatabase("gestion", "data_iva") + ", " + DB.SQLDatabase("gestion", "llis_per") + " where Llis_per.empresa = Data_iva.empresa and Llis_per.periodo = Data_iva.periodo and Llis_per.empresa = " + DB.SQLString(_cEmpresa) + " order by Llis_per.periodo", ref _dtPeriodosIva);
               }
               else
               {
                    // Split year: loads every data_iv2 period from two exercises back, ordered by
                    // exercise then period. Example: _lcAny '2024' gives ejercicio >= 2022.
                    llOk = DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "data_iv2") + " where empresa=" + DB.SQLString(_cEmpresa) + " and ejercicio >= " + Convert.ToString(Convert.ToInt32(_lcAny.Trim()) - 2) + " order by ejercicio, periodo", ref _dtTodosPeriodosIvaEjerParti);

                    // Clone copies only the schema, so _PeriodosIva keeps the same columns as the
                    // full table but receives just the periods whose output end date reper falls
                    // between _dPeriodoIni and _dPeriodoFin inclusive.
                    _dtPeriodosIva = _dtTodosPeriodosIvaEjerParti.Clone();
                    _dtTodosPeriodosIvaEjerParti.AsEnumerable().Where(r => r.Field<DateTime>("reper") >= _dPeriodoIni && r.Field<DateTime>("reper") <= _dPeriodoFin).CopyToDataTable(_dtPeriodosIva, LoadOption.OverwriteChanges);
               }

               return llOk;
          }

          /// <summary>
          /// Resets the target first so a run with no pending period leaves zeros and null dates
          /// rather than stale values.
          /// </summary>
          private void obtenerPeriodoIvaALiquidar()
          {
               _PeriodoIvaALiquidar._EjerPeriodo = 0;
               _PeriodoIvaALiquidar._Periodo = 0;
               _PeriodoIvaALiquidar._FinPeriodoReper = null;
               _PeriodoIvaALiquidar._FinPeriodoSopor = null;
               _PeriodoIvaALiquidar._PrimPagReper = 0;
               _PeriodoIvaALiquidar._PrimPagSopor = 0;
               _PeriodoIvaALiquidar._PrimPagComunit = 0;

               // In a normal year the period taken is the first pending row in the order the query
               // returned, which is ordered by period.
               DataRow[] trowsPeriodosPendientes = _PeriodosIva.Select("liquidado=false");
               // With no pending period the method returns before obtenerEjerciciosConsultas, so
               // _aEjercicios is left unset; liqIvaComprobacionesPrevias rejects that case before
               // any query uses it.
               if(trowsPeriodosPendientes.Count() == 0)
               {
                    return;
               }

               if(!_lEjerPartido)
               {
                    // In a normal year the exercise is the open year and every other field comes
                    // from the first pending row.
                    _PeriodoIvaALiquidar._EjerPeriodo = Convert.ToInt32(this._lcAny);
                    _PeriodoIvaALiquidar._Periodo = Convert.ToInt32(trowsPeriodosPendientes[0]["periodo"]);
                    _PeriodoIvaALiquidar._FinPeriodoReper = Convert.ToDateTime(trowsPeriodosPendientes[0]["reper"]);
                    _PeriodoIvaALiquidar._FinPeriodoSopor = Convert.ToDateTime(trowsPeriodosPendientes[0]["sopor"]);
                    _PeriodoIvaALiquidar._PrimPagReper = Convert.ToInt32(trowsPeriodosPendientes[0]["pag_reper"]);
                    _PeriodoIvaALiquidar._PrimPagSopor = Convert.ToInt32(trowsPeriodosPendientes[0]["pag_sopor"]);
                    _PeriodoIvaALiquidar._PrimPagComunit = Convert.ToInt32(trowsPeriodosPendientes[0]["pag_com"]);
               }
               else
               {
                    // Split year: among pending rows, the earliest exercise and period come from
                    // the minimum of a text key made of the exercise followed by the period padded
                    // to two digits. Example: rows 2023/11 and 2024/2 give keys '202311' and
                    // '202402'; the minimum '202311' yields exercise 2023 from characters 0-3 and
                    // period 11 from characters 4-5. Grouping by liquidado over unliquidated rows
                    // alone produces at most one group, whose matching row then supplies dates and
                    // page numbers.
                    var vPeridoMinMax = _PeriodosIva.AsEnumerable()
                                                  .Where(row => !row.Field<Boolean>("liquidado"))
                                                  .GroupBy(row => row.Field<Boolean>("liquidado")).Select(g => new
                                                  {
                                                       g,
                                                       ejercicioMin = Convert.ToInt32(g.Min(x => Convert.ToString(x.Field<Int32>("ejercicio")).Trim() + Convert.ToString(x.Field<Int32>("periodo")).Trim().PadLeft(2, '0')).Substring(0, 4))
                                                  }).Select(a => new
                                                  {
                                                       a,
                                                       periodoMin = Convert.ToInt32(a.g.Min(x => Convert.ToString(x.Field<Int32>("ejercicio")).Trim() + Convert.ToString(x.Field<Int32>("periodo")).Trim().PadLeft(2, '0')).Substring(4, 2))
                                                  })
                                                  .Select(per => new
                                                  {
                                                       ejercicio = per.a.ejercicioMin,
                                                       periodo = per.periodoMin,
                                                       reper = per.a.g.Where(x => x.Field<Int32>("ejercicio") == per.a.ejercicioMin && x.Field<Int32>("periodo") == per.periodoMin).Select(x => x.Field<DateTime>("reper")).First(),
                                                       sopor = per.a.g.Where(x => x.Field<Int32>("ejercicio") == per.a.ejercicioMin && x.Field<Int32>("periodo") == per.periodoMin).Select(x => x.Field<DateTime>("sopor")).First(),
                                                       pag_reper = per.a.g.Where(x => x.Field<Int32>("ejercicio") == per.a.ejercicioMin && x.Field<Int32>("periodo") == per.periodoMin).Select(x => x.Field<Int32>("pag_reper")).First(),
                                                       pag_sopor = per.a.g.Where(x => x.Field<Int32>("ejercicio") == per.a.ejercicioMin && x.Field<Int32>("periodo") == per.periodoMin).Select(x => x.Field<Int32>("pag_sopor")).First(),
                                                       pag_com = per.a.g.Where(x => x.Field<Int32>("ejercicio") == per.a.ejercicioMin && x.Field<Int32>("periodo") == per.periodoMin).Select(x => x.Field<Int32>("pag_com")).First(),
                                                  });

                    // The query is deferred, so Count and each First below evaluate it again; its
                    // fields are read only when a group exists.
                    if(vPeridoMinMax.Count() > 0)
                    {
                         _PeriodoIvaALiquidar._EjerPeriodo = vPeridoMinMax.First().ejercicio;
                         _PeriodoIvaALiquidar._Periodo = vPeridoMinMax.First().periodo;
                         _PeriodoIvaALiquidar._FinPeriodoReper = vPeridoMinMax.First().reper;
                         _PeriodoIvaALiquidar._FinPeriodoSopor = vPeridoMinMax.First().sopor;
                         _PeriodoIvaALiquidar._PrimPagReper = vPeridoMinMax.First().pag_reper;
                         _PeriodoIvaALiquidar._PrimPagSopor = vPeridoMinMax.First().pag_sopor;
                         _PeriodoIvaALiquidar._PrimPagComunit = vPeridoMinMax.First().pag_com;
                    }
               }

               // Runs after the period is known because the exercise list depends on where that
               // period starts.
               obtenerEjerciciosConsultas();
          }

          /// <summary>
          /// Decides which exercises the multi-year queries cover. The open year is always
          /// included; in a split year the previous exercise is added when the chosen period begins
          /// before the open year starts.
          /// </summary>
          private void obtenerEjerciciosConsultas()
          {
               _aEjercicios = new String[] { _lcAny };
               if(_lEjerPartido)
               {
                    DataRow[] x = _dtTodosPeriodosIvaEjerParti.Select("ejercicio = " + _PeriodoIvaALiquidar._EjerPeriodo + " and periodo = " + _PeriodoIvaALiquidar._Periodo);
                    // Only a single matching row is used; zero or duplicate matches leave the list
                    // with the open year alone.
                    if(x.Count() == 1)
                    {
                         // The period's start is taken as the day after the preceding row's reper
                         // date, which is why row 0 is not compared. Example: _dPeriodoIni
                         // 2024-07-01 and a preceding reper of 2024-05-31 give a start of
                         // 2024-06-01, earlier than the year start, so the list becomes the open
                         // year and the one before.
                         int retval = _dtTodosPeriodosIvaEjerParti.Rows.IndexOf(x[0]);
                         if(retval > 0)
                         {
                              if(Convert.ToDateTime(_dtTodosPeriodosIvaEjerParti.Rows[retval - 1]["reper"]).AddDays(1) < _dPeriodoIni)
                              {
                                   _aEjercicios = new String[] { _lcAny, Convert.ToString(Convert.ToInt32(_lcAny) - 1) };
                              }
                         }
                    }
               }
          }

          /// <summary>
          /// Checks run in order and stop at the first failure, leaving its text in _Error_Message:
          /// consolidated companies are refused, then an empty period table, then a table with
          /// nothing pending. The closed-month and HP account checks apply only when an entry will
          /// be generated.
          /// </summary>
          private Boolean liqIvaComprobacionesPrevias()
          {
               if(!_lEmpresaNormal)
               {
                    _Error_Message = "No se puede ejecutar el proceso de liquidación de " + _cTextoIva + " en una empresa consolidada.";
                    return false;
               }

               if(_dtPeriodosIva == null || _dtPeriodosIva.Rows.Count == 0)
               {
                    _Error_Message = "No se han detectado periodos de " + _cTextoIva + ".";
                    return false;
               }

               // Uses the same liquidado=false filter as the constructor, so the period it picked
               // exists whenever this check passes.
               if(_dtPeriodosIva.Select("liquidado=false").Count() == 0)
               {
                    _Error_Message = "Todos los periodos de " + _cTextoIva + " están liquidados.";
                    return false;
               }

               if(_GenAsiLiq)
               {
                    if(FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(_FechaAsiLiq)))
                    {
                         _Error_Message = "El mes en el que se pretende realizar el asiento de liquidación ya está cerrado.";
                         return false;
                    }

                    if(String.IsNullOrWhiteSpace(_lcCuentaHPDeudora))
                    {
                         _Error_Message = "No está declarada en la configuración de cuentas contables stándar, la cuenta 'HP deudora'.";
                         return false;
                    }

                    if(String.IsNullOrWhiteSpace(_lcCuentaHPAcreedora))
                    {
                         _Error_Message = "No está declarada en la configuración de cuentas contables stándar, la cuenta 'HP acreedora'.";
                         return false;
                    }
               }

               return true;
          }

          /// <summary>
          /// Each territory pass runs in its own transaction. The Canarias pass starts only after
          /// the common pass has committed, so a failure there rolls back the Canarias work alone
          /// and the common settlement stays recorded. Without IGIC a single pass runs with a null
          /// territory.
          /// </summary>
          private Boolean procesoLiqIvaEjecutar()
          {
               Boolean llOk = true;
               if(_lLiqIGIC)
               {
                    //--> Se procesa el territorio Común
                    DB.SQLBegin();
                    llOk = liquidarPeriodoIva(eTerritorioModelo.TerritorioComun);
                    if(llOk)
                    {
                         DB.SQLCommit();
                    }
                    else
                    {
                         DB.SQLRollback();
                    }

                    if(llOk)
                    {
                         DB.SQLBegin();
                         //--> Se procesa el territorio Canarias
                         llOk = liquidarPeriodoIva(eTerritorioModelo.Canarias);
                         if(llOk)
                         {
                              DB.SQLCommit();
                         }
                         else
                         {
                              DB.SQLRollback();
                         }
                    }
               }
               else
               {
                    DB.SQLBegin();
                    llOk = liquidarPeriodoIva(null);
                    if(llOk)
                    {
                         DB.SQLCommit();
                    }
                    else
                    {
                         DB.SQLRollback();
                    }
               }
               return llOk;
          }

          /// <summary>
          /// _eTerritorio is set before anything else because the join and exclusion helpers read
          /// it. Steps run in a fixed order and the first failure returns false to the caller,
          /// which rolls back: reset, reconciliation, optional settlement entry, cash-criterion
          /// marking, ordinary record marking and the period row. Marking follows the entry because
          /// the entry queries select records whose liquidacio is still below 1.
          /// </summary>
          private Boolean liquidarPeriodoIva(eTerritorioModelo? territorio = null)
          {
               Boolean llOk = true;
               _eTerritorio = territorio;

               inicializarPropiedades();
               llOk = generarRegCriCajaFechaMax();

               if(!llOk) { return false; }
               // Without _GenAsiLiq no records are read for an entry, but the marking steps below
               // still run.
               if(_GenAsiLiq)
               {
                    llOk = calcularGenerarAsientoIva();
                    if(!llOk) { return false; }
               }
               llOk = liquidarRegCriCaja();
               if(!llOk) { return false; }
               llOk = liquidarRegIvaRepSop();
               if(!llOk) { return false; }
               llOk = actualizarCamposAsiPeriodo();
               if(!llOk) { return false; }

               return llOk;
          }

          private void inicializarPropiedades()
          {
               // Only the entry fields of the current territory are cleared, so the common pass's
               // numbers on _PeriodoIvaALiquidar survive the Canarias pass.
               if(!_lLiqIGIC || (_lLiqIGIC && _eTerritorio == eTerritorioModelo.TerritorioComun))
               {
                    _PeriodoIvaALiquidar._Asi_Iva = "";
                    _PeriodoIvaALiquidar._Asi_Recc = "";
               }
               else
               {
                    _PeriodoIvaALiquidar._Asi_Igic = "";
                    _PeriodoIvaALiquidar._Asi_Recc_Igic = "";
               }

               // _Error_Message is cleared so a message left by an earlier pass is not reported
               // for this one.
               _cAsiLiqIva = "";
               _cAsiTempRecc = "";
               _cAsiRecc = "";
               _Error_Message = "";
               _dtTiposIva = new DataTable();
               _dtIvaCjRep = new DataTable();
               _dtIvaCjSop = new DataTable();
               _dtIvaCjRepFecMax = new DataTable();
               _dtIvaCjSopFecMax = new DataTable();
               _dtIvaReper = new DataTable();
               _dtIvaSopor = new DataTable();
               _dtIvaComunit = new DataTable();
               _dtAgrupIvaReper = new DataTable();
               _dtAgrupIvaSopor = new DataTable();
               _dtAgrupIvaComunit = new DataTable();
               _dtResumen = new DataTable();
          }

          /// <summary>
          /// Builds the cash-criterion reconciliation entry for invoices whose deadline fecmax has
          /// passed by the period end while they are still not fully collected or paid. Returns
          /// true without work when both open-year bounds precede 2014; returns false, with the
          /// error text set, when CriterioCaja fails or a query throws.
          /// </summary>
          private Boolean generarRegCriCajaFechaMax()
          {
               Boolean llOk = true;

               // se tiene que realizar si el periodo es igual o mayor que 2014, porcada año tendrá que tener una condición diferente
               Boolean llAnyosConsulta = (_dPeriodoIni >= (new DateTime(2014, 1, 1)));
               try
               {
                    if(_dPeriodoIni.Year < 2014 && _dPeriodoFin.Year < 2014)
                    {
                         return true;
                    }
                    // The previous exercise is added only when the open year starts on or after
                    // 2014-01-01, that exercise is registered in ejercici and its database exists.
                    // Example: open year 2024 with 2023 present gives the list 2024 and 2023; a
                    // missing 2023 row leaves 2024 alone.
                    if(llAnyosConsulta)
                    {
                         DataTable tlEDB = new DataTable();
                         DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "ejercici") + " where [any]=" + DB.SQLString(Convert.ToInt32(_lcAny) - 1), ref tlEDB);
                         if(tlEDB.Rows.Count == 0)
                         {
                              llAnyosConsulta = false;
                         }
                         else
                         {
                              llAnyosConsulta = DB.SQLDatabaseExistStrict( DB.SQLString(Convert.ToInt32(_lcAny) - 1, 0, ' '));
                         }
                    }

                    String[] aEjercicios;
                    if(llAnyosConsulta)
                    {
                         aEjercicios = new String[] { _lcAny, Convert.ToString(Convert.ToInt32(_lcAny) - 1) };
                    }
                    else
                    {
                         aEjercicios = new String[] { _lcAny };
                    }

                    // The temporary tag is generated on every pass that gets this far, even when
                    // no invoice qualifies; the later cash-criterion queries compare asirecc with
                    // it.
                    _cAsiTempRecc = FUNCTIONS._Random_Asi(20, '0');
                    // Multi-year tipo_iva join without the deductibility filter; in IGIC mode it
                    // still restricts rows to the current territory's tax types.
                    String lcJoinDeducTI = getInnerJoinTipoIva(true, false, false);

                    DataTable tlTableIvar = new DataTable();
                    DataTable tlTableIvas = new DataTable();

                    // Output side: one row per company and invoice with cash criterion on, not
                    // fully collected, deadline set and on or before the output period end, and
                    // asiejepost false; the account is the highest one found on the invoice.
                    DB.SQLExecEjer("SELECT i.empresa, max(i.cuenta) as cuenta, i.numfra, max(i.fecha) as fecha " + 
                                   "FROM [multiples_ejercicios].dbo.ivareper i " + lcJoinDeducTI + 
                                   " WHERE i.empresa=" + DB.SQLString(_cEmpresa) +
                                   " AND i.critcaja=" + DB.SQLTrue() + 
                                   " AND i.totcob=" + DB.SQLFalse() +
                                   " AND i.fecmax<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) +
                                   " AND i.fecmax!=null" +
                                   " AND i.fecmax!=" + DB.SQLString(DateTime.MinValue) +
                                   " AND i.empresa!=''" +
                                   " AND i.numfra!=''" + 
                                   " and i.asiejepost=" + DB.SQLFalse() +
                                   " GROUP BY i.empresa, i.numfra", ref tlTableIvar, aEjercicios);



                    // Input side: grouped per company, account and invoice, so equal invoice
                    // numbers from different accounts stay apart; the deadline is compared with
                    // the input period end instead.
                    DB.SQLExecEjer("SELECT i.empresa, i.cuenta, i.numfra, max(i.fecha) as fecha " + 
                                   "FROM [multiples_ejercicios].dbo.ivasopor i " + lcJoinDeducTI + 
                                   " WHERE i.empresa=" + DB.SQLString(_cEmpresa) +
                                   " AND i.critcaja=" + DB.SQLTrue() + 
                                   " AND i.totcob=" + DB.SQLFalse() +
                                   " AND i.fecmax<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) +
                                   " AND i.fecmax!=null" +
                                   " AND i.fecmax!=" + DB.SQLString(DateTime.MinValue) +
                                   " AND i.empresa!=''" +
                                   " AND i.numfra!=''" +
                                   " AND i.cuenta!=''" +
                                   " GROUP BY i.empresa, i.cuenta, i.numfra", ref tlTableIvas, aEjercicios);

                    // CriterioCaja is only called when either side found invoices. On success
                    // _cAsiRecc receives lcAsientoRecon, which liquidarRegCriCaja and
                    // actualizarCamposAsiPeriodo later write; on failure its message becomes
                    // _Error_Message and the pass stops.
                    if(tlTableIvar.Rows.Count > 0 || tlTableIvas.Rows.Count > 0)
                    {
                         String lcConcepto = "LIQUIDACION PERIODO: " + _PeriodoIvaALiquidar._Periodo.ToString().Trim();
                         if(_lLiqIGIC)
                         {
                              // On a two-territory run the concept ends in TC for the common pass
                              // and CA for Canarias, e.g. 'LIQUIDACION PERIODO: 3 (CA)'.
                              lcConcepto = lcConcepto + " (" + (_eTerritorio == eTerritorioModelo.TerritorioComun ? "TC" : "CA") + ")";
                         }
                         CriterioCaja loIvacaja = new CriterioCaja(true);
                         String lcAsientoRecon = String.Empty;
                         String lcMsgErrorRecon = String.Empty;
                         llOk = loIvacaja._LiqIva_GenerarIvaCjAsiTraspSaldos(tlTableIvar, tlTableIvas, _FechaAsiLiq, lcConcepto, _cAsiTempRecc, out lcAsientoRecon, out lcMsgErrorRecon);

                         if(llOk)
                         {
                              _cAsiRecc = lcAsientoRecon;
                         }
                         else
                         {
                              _Error_Message = lcMsgErrorRecon;
                         }
                    }
                    FUNCTIONS._DisposeDatatable(tlTableIvar);
                    FUNCTIONS._DisposeDatatable(tlTableIvas);
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Reads cash-criterion records not yet liquidated, carrying tax or surcharge, whose
          /// collection date is on or before the output period end, labelled RGCC. Rows holding the
          /// temporary tag are left out because obtenerRegCriCajaFechaMax reads them separately as
          /// LQCC. Name and tax id come from a left join, so a missing account yields empty text.
          /// </summary>
          private Boolean obtenerRegCricajaCobrosPagos()
          {
               // Single-year tipo_iva join with the deductibility filter, plus the territory
               // filter in IGIC mode.
               String lcJoinDeducTI = getInnerJoinTipoIva(false, true, false);

               Boolean llOk = true;
               try
               {
                    DB.SQLExec
                         (
                         "select i.empresa, i.factura as numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv, "
                         + DB.SQLString(this._cMonedaEmpresa) + " as divisa, " + DB.SQLNvl("c.nombre", "''") + " as nombre, " + DB.SQLNvl("c.cif", "''") + " as cif "
                         + ", 'RGCC' as tiporeg "
                         + "from " + DB.SQLDatabase("comunes", "ivacjreper") + " i "
                         + "left join " + DB.SQLDatabase("gestion", "cuentas") + " c ON c.codigo = i.cuenta "
                         + lcJoinDeducTI
                         + "where i.empresa = " + DB.SQLString(_cEmpresa) + " and i.liquidacio < 1 AND (i.iva!=0 OR i.recargo!=0) AND "
                         + " i.fechacobro <= " + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper)
                          +" AND i.asirecc!="+ DB.SQLString(_cAsiTempRecc), ref _dtIvaCjRep);

                    // Exclusion list by territory: both models' codes for a single-territory run,
                    // model 303 codes for the common pass and model 417 codes for Canarias. The
                    // same choice is repeated in each reader.
                    List<String> lstTpIvaExclu = !_lLiqIGIC ?
                                                      lstTpIvaExclTodos : (_eTerritorio == eTerritorioModelo.TerritorioComun ? lstTpIvaExclTerCom : lstTpIvaExclTerCan);
                    deleteFilasTpIvaExclu(_dtIvaCjRep, lstTpIvaExclu);

                    // Paid input records; pronodeduc rows are left out, and the payment date
                    // fechapago is compared with the output period end rather than the input one.
                    DB.SQLExec
                         (
                         "select i.empresa, i.factura as numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv, "
                         + DB.SQLString(this._cMonedaEmpresa) + " as divisa, " + DB.SQLNvl("c.nombre", "''") + " as nombre, " + DB.SQLNvl("c.cif", "''") + " as cif "
                         + ", 'RGCC' as tiporeg "
                         + "from " + DB.SQLDatabase("comunes", "ivacjsopor") + " i "
                         + "left join " + DB.SQLDatabase("gestion", "cuentas") + " c ON c.codigo = i.cuenta "
                         + lcJoinDeducTI
                         + "where i.empresa = " + DB.SQLString(_cEmpresa) + " AND i.liquidacio < 1 AND (i.iva!=0 OR i.recargo!=0) AND "
                         + " i.fechapago <= " + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " AND i.pronodeduc=" + DB.SQLFalse()
                         + " AND i.asirecc!="+ DB.SQLString(_cAsiTempRecc), ref _dtIvaCjSop);

                    deleteFilasTpIvaExclu(_dtIvaCjSop, lstTpIvaExclu);
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Adds the rows tagged during the reconciliation (LQCC) to the cash-criterion tables so
          /// they enter the settlement totals. When no reconciliation entry number exists,
          /// _cAsiRecc takes the temporary tag instead and nothing is read.
          /// </summary>
          private Boolean obtenerRegCriCajaFechaMax()
          {
               Boolean llOk = true;
               try
               {
                    if(String.IsNullOrWhiteSpace(_cAsiRecc))
                    {
                         _cAsiRecc = _cAsiTempRecc;
                    }
                    else
                    {
                         // No tipo_iva join here, so these rows are filtered by the exclusion list
                         // alone, not by deductibility or territory through the join.
                         DB.SQLExec
                         (
                              "select i.empresa, i.factura as numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv, "
                              + DB.SQLString(this._cMonedaEmpresa) + " as divisa,"
                              + DB.SQLNvl("c.nombre", "''") + " as nombre, "
                              + DB.SQLNvl("c.cif", "''") + " as cif"
                              + ", 'LQCC' as tiporeg "
                              + "from " + DB.SQLDatabase("comunes", "ivacjreper") + " i "
                              + "left join " + DB.SQLDatabase("gestion", "cuentas") + " c ON c.codigo = i.cuenta where i.empresa = " + DB.SQLString(this._cEmpresa)
                              + " and i.asirecc=" + DB.SQLString(_cAsiTempRecc)
                              + " and (i.iva!=0 or i.recargo!=0) "
                              , ref _dtIvaCjRepFecMax);

                         List<String> lstTpIvaExclu = !_lLiqIGIC ?
                                                           lstTpIvaExclTodos : (_eTerritorio == eTerritorioModelo.TerritorioComun ? lstTpIvaExclTerCom : lstTpIvaExclTerCan);
                         deleteFilasTpIvaExclu(_dtIvaCjRepFecMax, lstTpIvaExclu);
                         if(_dtIvaCjRepFecMax.Rows.Count > 0)
                         {
                              // Merge with preserveChanges true and MissingSchemaAction.Add
                              // appends the LQCC rows and adds any column the target lacks; both
                              // queries select the same columns.
                              _dtIvaCjRep.Merge(_dtIvaCjRepFecMax, true, MissingSchemaAction.Add);
                         }

                         DB.SQLExec
                              (
                              "select i.empresa, i.factura as numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv, "
                              + DB.SQLString(this._cMonedaEmpresa) + " as divisa "
                              + " ,"
                              + DB.SQLNvl("c.nombre", "''") + " as nombre, "
                              + DB.SQLNvl("c.cif", "''") + " as cif"
                              + ", 'LQCC' as tiporeg "
                              + "from " + DB.SQLDatabase("comunes", "ivacjsopor") + " i "
                              + "left join " + DB.SQLDatabase("gestion", "cuentas") + " c ON c.codigo = i.cuenta "
                              + "where i.empresa = " + DB.SQLString(_cEmpresa) + "  "
                              + "and i.asirecc=" + DB.SQLString(_cAsiTempRecc)
                              + " and i.pronodeduc=" + DB.SQLFalse()
                              + " and (i.iva!=0 or i.recargo!=0) "
                              , ref _dtIvaCjSopFecMax);

                         deleteFilasTpIvaExclu(_dtIvaCjSopFecMax, lstTpIvaExclu);
                         if(_dtIvaCjSopFecMax.Rows.Count > 0)
                         {
                              _dtIvaCjSop.Merge(_dtIvaCjSopFecMax, true, MissingSchemaAction.Add);
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Entry pipeline: each step fills tables the next one reads, so the order is fixed, and
          /// the first false stops the pass with the error message set by that step.
          /// </summary>
          private Boolean calcularGenerarAsientoIva()
          {
               if(!obtenerRegCricajaCobrosPagos())
               {   return false;   }
               if(!obtenerRegCriCajaFechaMax())
               {   return false;   }
               if(!obtenerRegIvareperSopor())
               {   return false;   }
               if(!agruparRegistrosPorTipoIva())
               {   return false;   }
               if(!obtenerResumenTiposIva())
               {   return false;   }
               if(!generarAsientoLiq())
               {   return false;   }

               return true;
          }

          /// <summary>
          /// Gathers the records for the entry. Input: ivasopor rows not on cash criterion and not
          /// pronodeduc, unliquidated, posted up to the input period end, labelled RIVA.
          /// Cash-criterion input rows are merged in, output rows come from obtenerRegIvareper with
          /// cash-criterion output merged in, and finally intra-community output rows are read. If
          /// all three tables stay empty the no-movement message is set and true is returned.
          /// </summary>
          private Boolean obtenerRegIvareperSopor()
          {
               Boolean llOk = true;
               String lcJoinDeducTI = getInnerJoinTipoIva(true, true, false);

               try
               {
                    DB.SQLExecEjer
                    (
                         "SELECT i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.basediv as bimpodiv, i.ivadiv, i.recdiv, i.divisa, "
                         + DB.SQLNvl("c.nombre", "''") + " as nombre, "
                         + DB.SQLNvl("c.cif", "''") + " as cif"
                         + ", 'RIVA' as tiporeg "
                         + "FROM [multiples_ejercicios].dbo.ivasopor i "
                         + "LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo = i.cuenta "
                         + lcJoinDeducTI
                         + "WHERE i.empresa=" + DB.SQLString(_cEmpresa)
                         + " AND i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " "
                         + " AND i.liquidacio < 1 AND (i.iva!=0 OR i.recargo!=0) "
                         + " AND i.critcaja=" + DB.SQLFalse() + " AND i.pronodeduc = " + DB.SQLFalse()
                         +" "+ (!_lEjerPartido ? "ORDER BY i.orden " : " ")
                         , ref _dtIvaSopor, this._aEjercicios);

                    List<String> lstTpIvaExclu = !_lLiqIGIC ?
                                                      lstTpIvaExclTodos : (_eTerritorio == eTerritorioModelo.TerritorioComun ? lstTpIvaExclTerCom : lstTpIvaExclTerCan);
                    deleteFilasTpIvaExclu(_dtIvaSopor, lstTpIvaExclu);

                    //Concatenamos con los registros del cjsop
                    if(this._dtIvaCjSop != null && _dtIvaCjSop.Rows.Count > 0)
                    {
                         _dtIvaSopor.Merge(_dtIvaCjSop, true, MissingSchemaAction.Add);
                    }

                    // A failed output read returns false from here, skipping the intra-community
                    // read and the empty-tables check.
                    if(!obtenerRegIvareper()) { return false; }

                    //Concatenamos con los registros del cjrep
                    if(this._dtIvaCjRep != null && _dtIvaCjRep.Rows.Count > 0)
                    {
                         _dtIvaReper.Merge(_dtIvaCjRep, true, MissingSchemaAction.Add);
                    }

                    // Intra-community output rows are matched to their input counterpart by
                    // company, account, tax type and invoice: the order number equals numfra as
                    // text, or numfra is a whole number equal to it. Example: numfra '1532'
                    // matches orden 1532; numfra 'A12' gives 0 in the CASE, so only the text
                    // comparison can match.
                    String lcJoinModTipoIva = " INNER JOIN [multiples_ejercicios].dbo.ivasopor s ON s.empresa=i.empresa and s.cuenta=i.cuenta and ( cast(s.orden as char) = i.numfra OR s.orden = CASE WHEN(ISNUMERIC(i.numfra) > 0 and FLOOR(i.numfra) = i.numfra) THEN cast(i.numfra as bigint) ELSE 0 END) and s.tipo_iva = i.tipo_iva ";
                    // Compares the input posting date s.fecha_asi with the output period end, so
                    // an intra-community operation is settled according to when its input side was
                    // posted.
                    String lcFiltroLiqPend = " AND i.liquidacio < 1 AND s.fecha_asi <= " + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " ";

                    // The join can repeat a row, so the select groups by company, invoice,
                    // account, entry and tax type and takes MAX of each amount, collapsing
                    // duplicates into one row per invoice line.
                    DB.SQLExecEjer
                         (
                              "SELECT i.empresa, i.numfra, i.cuenta, i.tipo_iva, MAX(i.bimpo) AS bimpo, MAX(i.iva) as iva, MAX(i.recargo) as recargo, MAX(i.bimpodiv) as bimpodiv, MAX(i.ivadiv) as ivadiv, MAX(i.recdiv) as recdiv, MAX(i.divisa) as divisa, "
                              + DB.SQLNvl("MAX(c.nombre)", "''") + " as nombre, "
                              + DB.SQLNvl("MAX(c.cif)", "''") + " as cif "
                              + ", 'RIVA' as tiporeg "
                              + "FROM [multiples_ejercicios].dbo.ivareper i "
                              + "LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON i.cuenta = c.codigo "
                              + lcJoinModTipoIva
                              + lcJoinDeducTI
                              + "WHERE i.empresa=" + DB.SQLString(_cEmpresa) + " "
                              + lcFiltroLiqPend
                              + " AND i.critcaja=" + DB.SQLFalse() + " AND i.comunitari=" + DB.SQLTrue() + " "
                              + " AND (i.iva!=0 OR i.recargo!=0) "
                              + " GROUP BY i.empresa, i.numfra, i.cuenta, i.asi, i.tipo_iva " + (!this._lEjerPartido ? "ORDER BY i.numfra " : " ")
                              , ref _dtIvaComunit, this._aEjercicios);

                    deleteFilasTpIvaExclu(_dtIvaComunit, lstTpIvaExclu);

                    // The check runs after the cash-criterion merges, so cash rows alone are
                    // enough for an entry. With no rows the method still returns true, and the
                    // later steps still mark the period as liquidated.
                    if(_dtIvaSopor.Rows.Count == 0 && _dtIvaReper.Rows.Count == 0 && _dtIvaComunit.Rows.Count == 0)
                    {
                         asignarMensajeResultadoProcesoSinAsiento();
                         llOk = true;
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Sets the no-movement text. In two-territory mode it only writes on the Canarias pass
          /// and only when no entry was saved in either pass; the common pass leaves the message
          /// unchanged. Without IGIC the text is set on every call.
          /// </summary>
          private void asignarMensajeResultadoProcesoSinAsiento()
          {
               if(_lLiqIGIC)
               {
                    if(_eTerritorio == eTerritorioModelo.Canarias && _nAsientosGenerados == 0)
                    {
                         String lcEspecifTerrit = "";
                         lcEspecifTerrit = "está liquidando " + _cTextoIva + " en modalidad de doble territorio (Común, Canarias)";

                         _ProcessSuccessful_Message = "Atención, " + lcEspecifTerrit + " el periodo que pretende liquidar no tiene movimiento de " + _cTextoIva + " para ninguno de los dos territorios."
                                                      + Environment.NewLine + Environment.NewLine
                                                      + "No se ha generado asiento de liquidación de " + _cTextoIva + " para ninguno de los dos territorios, no obstante, el periodo ha quedado marcado como liquidado."
                                                      + Environment.NewLine + Environment.NewLine +
                                                      "Si desea poder trabajar con este periodo de " + _cTextoIva + " deberá desliquidarlo antes manualmente.";

                         return;
                    }
               }
               else
               {
                    _ProcessSuccessful_Message = "Atención, el periodo que pretende liquidar no tiene movimiento de " + _cTextoIva + "."
                                                 + Environment.NewLine + Environment.NewLine
                                                 + "No se ha generado asiento de liquidación de " + _cTextoIva + ", no obstante, el periodo ha quedado marcado como liquidado."
                                                 + Environment.NewLine + Environment.NewLine +
                                                 "Si desea poder trabajar con este periodo de " + _cTextoIva + " deberá desliquidarlo antes manualmente.";
                    return;
               }
          }

          /// <summary>
          /// Reads ordinary output records (not cash criterion, not intra-community) carrying tax
          /// or surcharge. By issue date: one pass on fecha with liquidacio pending. Otherwise two
          /// passes merged into _dtIvaReper: normal invoices by operation date fechaoper with
          /// liq_op pending and trasejant false, then rectificative invoices by issue date with
          /// liq_op pending.
          /// </summary>
          private Boolean obtenerRegIvareper()
          {
               Boolean llOk = true;

               String lcCondAntesPeriodoTodos = String.Empty;
               String lcInnerJoin = String.Empty;
               String lcCondPeriodo = String.Empty;
               String lcJoinDeducTI = getInnerJoinTipoIva(true, true, false);
               DataTable tlTblDtIvaReper = new DataTable();

               try
               {
                    // The letters join supplies l.fact_rect, which obtenerCondiRectif references
                    // when invoice series are on; without series the alias l is not used.
                    lcInnerJoin = _llSerFact ? " LEFT JOIN " + DB.SQLDatabase("comunes", "letras") + " l ON l.codigo = left(i.numfra,2) " : "";
                    // Clear empties the table filled by an earlier call; the first Merge into a
                    // table without columns adds them from the query result.
                    _dtIvaReper.Clear();
                    List<String> lstTpIvaExclu = !_lLiqIGIC ?
                                                      lstTpIvaExclTodos : (_eTerritorio == eTerritorioModelo.TerritorioComun ? lstTpIvaExclTerCom : lstTpIvaExclTerCan);

                    // The bound is 1 when not settling by issue date, giving passes 0 and 1, and 0
                    // otherwise, giving a single pass.
                    for(Int32 i = 0; i <= (!_LiqPorFechaExped ? 1 : 0); i++)
                    {
                         if(_LiqPorFechaExped)
                         {
                              lcCondAntesPeriodoTodos = " AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + "  AND i.liquidacio<1 ";
                              lcCondPeriodo = " ";
                         }
                         else if(i == 0)
                         {
                              lcCondAntesPeriodoTodos = " AND i.fechaoper<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + "  AND i.liq_op<1 AND i.trasejant=" + DB.SQLFalse();
                              lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Normal, "numfra");
                         }
                         else
                         {
                              lcCondAntesPeriodoTodos = " AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + "  AND i.liq_op<1 ";
                              lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Rectificativa, "numfra");
                         }

                         DB.SQLExecEjer
                         (
                              "SELECT i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv, i.divisa, "
                              + DB.SQLNvl("c.nombre", "''") + " as nombre, "
                              + DB.SQLNvl("c.cif", "''") + " as cif"
                              + ", 'RIVA' as tiporeg "
                              + "FROM [multiples_ejercicios].dbo.ivareper i "
                              + "LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON i.cuenta = c.codigo "
                              + lcJoinDeducTI
                              + lcInnerJoin
                              + "WHERE i.empresa=" + DB.SQLString(_cEmpresa) + " "
                              + lcCondAntesPeriodoTodos + " "
                              + lcCondPeriodo
                              + " AND i.critcaja=" + DB.SQLFalse() + " AND i.comunitari=" + DB.SQLFalse()
                              + " AND (i.iva!=0 OR i.recargo!=0)  "
                              + (!_lEjerPartido ? "ORDER BY i.numfra " : " ")
                              , ref tlTblDtIvaReper, this._aEjercicios);

                         // Exclusions are applied to each pass before merging so excluded codes
                         // never reach the combined table.
                         deleteFilasTpIvaExclu(tlTblDtIvaReper, lstTpIvaExclu);
                         _dtIvaReper.Merge(tlTblDtIvaReper, true, MissingSchemaAction.Add);
                    }

                    // Two merged passes lose the single ORDER BY, so the combined table is
                    // re-sorted by invoice number through a DataView; split years skip ordering
                    // altogether, as their queries do.
                    if(!_LiqPorFechaExped && !_lEjerPartido)
                    {
                         DataView loVistaIvaReper = _dtIvaReper.DefaultView;
                         loVistaIvaReper.Sort = "numfra";
                         _dtIvaReper = loVistaIvaReper.ToTable();
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Removes rows whose tipo_iva is in the list: each match is marked with Delete and
          /// AcceptChanges then commits the removals. An empty table or list leaves the table
          /// untouched.
          /// </summary>
          private void deleteFilasTpIvaExclu(DataTable tdtDatos, List<String> tlstTpIvaExclu)
          {
               if(tdtDatos.Rows.Count > 0 && tlstTpIvaExclu.Count > 0)
               {
                    foreach(DataRow row in tdtDatos.Rows)
                    {
                         if(tlstTpIvaExclu.Contains(row["tipo_iva"]))
                         {
                              row.Delete();
                         }
                    }
                    tdtDatos.AcceptChanges();
               }
          }

          /// <summary>
          /// Builds the SQL fragment, starting with AND, that separates normal from rectificative
          /// issued invoices on alias i. Without series the first non-blank character decides: R
          /// means rectificative. With series the first two characters are the series: a non-blank
          /// series is rectificative when its letters row has fact_rect true, a missing row
          /// counting as false, or when it equals the model 340 series; a blank series falls back
          /// to the R test.
          /// </summary>
          private String obtenerCondiRectif(TipoFacturaEmitida teTipoFacturaEmitida, String tcNombreCampoFra)
          {
               String lcCondicion = String.Empty;
               String lcCondSinSerie = String.Empty;
               tcNombreCampoFra = tcNombreCampoFra.Trim().ToLower();

               switch(teTipoFacturaEmitida)
               {
                    case TipoFacturaEmitida.Normal:
                         if(_llSerFact)
                         {
                              lcCondicion = " ( left(i." + tcNombreCampoFra + ",2)!='  ' and " + DB.SQLNvl("l.fact_rect", DB.SQLFalse()) + "=" + DB.SQLFalse() + " ";
                              if(!String.IsNullOrWhiteSpace(_lcSerieRectifModRecti))
                              {
                                   lcCondicion = lcCondicion + " AND left(i." + tcNombreCampoFra + ",2)!=" + DB.SQLString(_lcSerieRectifModRecti) + " ";
                              }
                              lcCondicion += ") ";
                              lcCondSinSerie = " (left(i." + tcNombreCampoFra + ",2)='  ' AND left(rtrim(ltrim(i." + tcNombreCampoFra + ")),1) != " + DB.SQLString("R") + ") ";
                              // Example with series on and a model 340 series of 'RE': numfra
                              // 'AB0012' whose letters row has fact_rect false is normal, 'RE0012'
                              // is rectificative, and '  R123' has a blank series whose trimmed
                              // first character is R, so it is rectificative too.
                              lcCondicion = " AND (" + lcCondicion + " OR " + lcCondSinSerie + ") ";
                         }
                         else
                         {
                              lcCondicion = " AND left(rtrim(ltrim(i." + tcNombreCampoFra + ")),1) != " + DB.SQLString("R") + " ";
                         }
                         break;

                    case TipoFacturaEmitida.Rectificativa:
                         if(_llSerFact)
                         {
                              lcCondicion = " ( left(i." + tcNombreCampoFra + ",2)!='  ' and (" + DB.SQLNvl("l.fact_rect", DB.SQLFalse()) + "=" + DB.SQLTrue() + " ";
                              if(!String.IsNullOrWhiteSpace(_lcSerieRectifModRecti))
                              {
                                   lcCondicion = lcCondicion + " OR left(i." + tcNombreCampoFra + ",2)=" + DB.SQLString(_lcSerieRectifModRecti) + " ";
                              }
                              lcCondicion += ")) ";
                              lcCondSinSerie = " (left(i." + tcNombreCampoFra + ",2)='  ' AND left(rtrim(ltrim(i." + tcNombreCampoFra + ")),1) = " + DB.SQLString("R") + ") ";
                              lcCondicion = " AND (" + lcCondicion + " OR " + lcCondSinSerie + ") ";
                         }
                         else
                         {
                              lcCondicion = " AND left(rtrim(ltrim(i." + tcNombreCampoFra + ")),1) = " + DB.SQLString("R") + " ";
                         }
                         break;
               }
               return lcCondicion;
          }

          /// <summary>
          /// Marks records as liquidated by writing the period number to liquidacio and liq_op, and
          /// in a split year the exercise to ejerliq_op and ejer_liq. It covers intra-community
          /// output, input, iva_exen tipo 1 and eos tipo 0 with and without invoice, then the
          /// output-side helpers. The boolean results of these updates are not checked; only an
          /// exception turns llOk false.
          /// </summary>
          private Boolean liquidarRegIvaRepSop()
          {
               // The tipo_iva join here has no deductibility filter, so marking is limited by
               // company and dates and, in IGIC mode, by territory.
               String lcJoinDeducTI = getInnerJoinTipoIva(true, false, false);
               String lcSetEjercicio = "";
               Boolean llOk = true;

               try
               {
                    if(_lEjerPartido)
                    {
                         lcSetEjercicio = lcSetEjercicio + ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) + ", i.ejer_liq=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) + " ";
                    }

                    // Intra-community output is marked through the same ivasopor match as the read
                    // in obtenerRegIvareperSopor, so the rows summed and the rows marked share one
                    // condition.
                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + " " + lcSetEjercicio
                                   + " from [multiples_ejercicios].dbo.ivareper i inner join [multiples_ejercicios].dbo.ivasopor s on s.empresa=i.empresa and s.cuenta=i.cuenta and ( cast(s.orden as char) = i.numfra OR s.orden = CASE WHEN(ISNUMERIC(i.numfra) > 0 and FLOOR(i.numfra) = i.numfra ) THEN cast(i.numfra as bigint) ELSE 0 END ) and s.tipo_iva = i.tipo_iva "
                                   + lcJoinDeducTI
                                   + " where i.liquidacio<1 AND s.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and i.empresa=" + DB.SQLString(_cEmpresa) + " and i.comunitari=" + DB.SQLTrue()
                                   , this._aEjercicios);

                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + " " + lcSetEjercicio
                                   + " from [multiples_ejercicios].dbo.ivasopor i " + lcJoinDeducTI
                                   + " where i.liquidacio<1 AND i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);

                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + " " + lcSetEjercicio
                                   + " from [multiples_ejercicios].dbo.iva_exen i " + lcJoinDeducTI
                                   + " where i.tipo=1 and i.liquidacio<1 AND i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);

                    // The eos rows are updated without the tipo_iva join, so no territory filter
                    // applies to them. The two statements differ only in whether factura is blank;
                    // they set the same fields.
                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + " " + lcSetEjercicio
                                   + " from [multiples_ejercicios].dbo.eos i"
                                   + " where i.tipo=0 and i.liquidacio<1 AND i.factura!=' ' and i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);

                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) + " " + lcSetEjercicio
                                   + " from [multiples_ejercicios].dbo.eos i"
                                   + " where i.tipo=0 and i.liquidacio<1 AND i.factura=' ' and  i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);

                    // Short-circuit evaluation: if output marking fails, exemptions and eos income
                    // are not marked.
                    llOk = liquidarRegIvareper() && liquidarRegIvaExenVentas() && liquidarRegEosIngresos();
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Marks ordinary output records. The first update sets liquidacio for pending rows
          /// issued up to the output period end, adding liq_op only when settling by issue date,
          /// ejerliq_op only in a split year settled by issue date, and ejer_liq in any split year.
          /// When settling by operation date, two more updates set liq_op with the normal and
          /// rectificative split obtenerRegIvareper used, so the rows read and the rows marked
          /// agree.
          /// </summary>
          private Boolean liquidarRegIvareper()
          {
               Boolean llOk = true;

               String lcCondPeriodo = String.Empty;
               String lcCondAntesPeriodoTodos = String.Empty;
               String lcJoinDeducTI = getInnerJoinTipoIva(true, false, false);

               String lcInnerJoin = _llSerFact ? " LEFT JOIN " + DB.SQLDatabase("comunes", "letras") + " l ON l.codigo = left(i.numfra,2) " : "";
               try
               {
                    DB.SQLExecEjer(
                              "update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                              + (this._lEjerPartido && _LiqPorFechaExped ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                              + (this._LiqPorFechaExped ? ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) : "")
                              + (this._lEjerPartido ? ", i.ejer_liq=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                              + " from [multiples_ejercicios].dbo.ivareper i "
                              + lcJoinDeducTI + " "
                              + "where i.liquidacio<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and i.empresa=" + DB.SQLString(_cEmpresa) + " and i.comunitari=" + DB.SQLFalse()
                              , this._aEjercicios);

                    if(!_LiqPorFechaExped)
                    {
                         for(Int32 i = 0; i <= 1; i++)
                         {
                              if(i == 0)
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fechaoper<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and  i.trasejant=" + DB.SQLFalse() + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Normal, "numfra");
                              }
                              else
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Rectificativa, "numfra");
                              }
                              String lcFiltroLiqPend = " " + lcCondAntesPeriodoTodos + " " + lcCondPeriodo + " and i.empresa=" + DB.SQLString(_cEmpresa) + " and i.comunitari=" + DB.SQLFalse() + " ";

                              // Before the normal pass updates, rows posted in a later exercise
                              // (asiejepost true) are read so their copy in the next exercise can
                              // be marked as well.
                              DataTable tlTblModInve = new DataTable();
                              if(i == 0)
                              {
                                   DB.SQLExecEjer
                                   ("SELECT i.empresa, i.numfra, i.cuenta, i.asi, i.asiejepost, i.fechaoper from [multiples_ejercicios].dbo.ivareper i"
                                    + lcJoinDeducTI + " " + lcInnerJoin + " "
                                    + "where (" + lcFiltroLiqPend + ") and i.asiejepost=" + DB.SQLTrue(), ref tlTblModInve, this._aEjercicios);
                              }

                              // The propagation below runs only for pass 0 and only when the
                              // update reported success.
                              if(DB.SQLExecEjer("update i set i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                                 + (this._lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                                 + " from [multiples_ejercicios].dbo.ivareper i "
                                                 + lcJoinDeducTI + " " + lcInnerJoin + " "
                                                 + "where " + lcFiltroLiqPend, this._aEjercicios) && i == 0)
                              {
                                   String tcEjercicio = String.Empty, tcEmpresa = String.Empty, tcFactura = String.Empty, tcAsi = String.Empty;
                                   foreach(DataRow tlReg in tlTblModInve.Rows)
                                   {
                                        tcEjercicio = Convert.ToString(tlReg["ejercicio"]);
                                        tcEmpresa = Convert.ToString(tlReg["empresa"]);
                                        tcFactura = Convert.ToString(tlReg["numfra"]);
                                        tcAsi = Convert.ToString(tlReg["asi"]);

                                        // The next exercise's copy is updated only when an alias
                                        // for the open year plus one is registered; it is found by
                                        // company, invoice, entry and trasejant true, and liq_op
                                        // is set to the value of _lcAny, as is ejerliq_op in a
                                        // split year.
                                        if(DB._oAliasDB.ContainsKey(Convert.ToString(Convert.ToInt32(_lcAny) + 1)))
                                        {
                                             DB.SQLExec("update i set i.liq_op=" + DB.SQLString(_lcAny) + (_lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_lcAny) : "") + " " +
                                                  "from " + DB.SQLDatabase("gestion+1", "ivareper") + " i " +
                                                  "where i.empresa=" + DB.SQLString(tcEmpresa) + " and i.numfra=" + DB.SQLString(tcFactura) +
                                                  " and i.asi=" + DB.SQLString(tcAsi) + " and i.trasejant=" + DB.SQLTrue());
                                        }
                                   }
                              }

                              FUNCTIONS._DisposeDatatable(tlTblModInve);
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Same scheme as liquidarRegIvareper for iva_exen rows of tipo 2, keyed on factura
          /// instead of numfra: liquidacio by issue date, then, when settling by operation date,
          /// liq_op in a normal pass and a rectificative pass, with next-exercise propagation of
          /// rows posted in a later exercise.
          /// </summary>
          private Boolean liquidarRegIvaExenVentas()
          {
               Boolean llOk = true;

               String lcCondPeriodo = String.Empty;
               String lcCondAntesPeriodoTodos = String.Empty;
               String lcJoinDeducTI = getInnerJoinTipoIva(true, false, false);

               String lcInnerJoin = _llSerFact ? " LEFT JOIN " + DB.SQLDatabase("comunes", "letras") + " l ON l.codigo = left(i.factura,2) " : "";
               try
               {
                    DB.SQLExecEjer(
                              "update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                              + (this._lEjerPartido && _LiqPorFechaExped ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                              + (this._LiqPorFechaExped ? ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) : "")
                              + (this._lEjerPartido ? ", i.ejer_liq=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                              + " from [multiples_ejercicios].dbo.iva_exen i "
                              + lcJoinDeducTI + " "
                              + "where i.tipo=2 and i.liquidacio<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                              , this._aEjercicios);

                    if(!_LiqPorFechaExped)
                    {
                         for(Int32 i = 0; i <= 1; i++)
                         {
                              if(i == 0)
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fechaoper<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and  i.trasejant=" + DB.SQLFalse() + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Normal, "factura");
                              }
                              else
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Rectificativa, "factura");
                              }
                              String lcFiltroLiqPend = " i.tipo = 2 and " + lcCondAntesPeriodoTodos + " " + lcCondPeriodo + " and i.empresa=" + DB.SQLString(_cEmpresa) + " ";

                              DataTable tlTblModInve = new DataTable();
                              if(i == 0)
                              {
                                   DB.SQLExecEjer
                                   ("SELECT i.empresa, i.factura, i.cuenta, i.asi, i.asiejepost, i.fechaoper from [multiples_ejercicios].dbo.iva_exen i"
                                    + lcJoinDeducTI + " " + lcInnerJoin + " "
                                    + "where (" + lcFiltroLiqPend + ") and i.asiejepost=" + DB.SQLTrue(), ref tlTblModInve, this._aEjercicios);

                              }

                              if(DB.SQLExecEjer("update i set i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                                 + (this._lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                                 + " from [multiples_ejercicios].dbo.iva_exen i "
                                                 + lcJoinDeducTI + " " + lcInnerJoin + " "
                                                 + "where " + lcFiltroLiqPend, this._aEjercicios) && i == 0)
                              {
                                   String tcEjercicio = String.Empty, tcEmpresa = String.Empty, tcFactura = String.Empty, tcAsi = String.Empty;
                                   foreach(DataRow tlReg in tlTblModInve.Rows)
                                   {
                                        tcEjercicio = Convert.ToString(tlReg["ejercicio"]);
                                        tcEmpresa = Convert.ToString(tlReg["empresa"]);
                                        tcFactura = Convert.ToString(tlReg["factura"]);
                                        tcAsi = Convert.ToString(tlReg["asi"]);

                                        if(DB._oAliasDB.ContainsKey(Convert.ToString(Convert.ToInt32(_lcAny) + 1)))
                                        {
                                           DB.SQLExec("update i set i.liq_op=" + DB.SQLString(_lcAny) + (_lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_lcAny) : "") + " " +
                                                "from " + DB.SQLDatabase("gestion+1", "iva_exen") + " i " +
                                                "where i.empresa=" + DB.SQLString(tcEmpresa) + " and i.factura=" + DB.SQLString(tcFactura) +
                                                " and i.tipo = 2 and i.asi=" + DB.SQLString(tcAsi) + " and i.trasejant=" + DB.SQLTrue());
                                        }
                                   }
                              }

                              FUNCTIONS._DisposeDatatable(tlTblModInve);
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Invoiced income is marked first; the uninvoiced part runs only if that succeeded.
          /// </summary>
          private Boolean liquidarRegEosIngresos()
          {
               if(!liquidarRegEosIngresosConFactura()) { return false; }
               return liquidarRegEosIngresosSinFactura();
          }

          /// <summary>
          /// Eos income rows with an invoice (tipo 1, factura not blank). The tipo_iva join uses
          /// the codiva column of eos. Marking follows the issue-date then operation-date pattern
          /// of the other output helpers, but the normal pass has no trasejant condition and there
          /// is no next-exercise propagation.
          /// </summary>
          private Boolean liquidarRegEosIngresosConFactura()
          {
               Boolean llOk = true;

               String lcCondPeriodo = String.Empty;
               String lcCondAntesPeriodoTodos = String.Empty;
               String lcJoinDeducTI = getInnerJoinTipoIva(true, false, true);

               String lcInnerJoin = _llSerFact ? " LEFT JOIN " + DB.SQLDatabase("comunes", "letras") + " l ON l.codigo = left(i.factura,2) " : "";
               try
               {
                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                   + (this._lEjerPartido && _LiqPorFechaExped ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                   + (this._LiqPorFechaExped ? ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo) : "")
                                   + (this._lEjerPartido ? ", i.ejer_liq=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                   + " from [multiples_ejercicios].dbo.eos i "
                                   + lcJoinDeducTI + " "
                                   + "where i.tipo=1 and factura<>' ' and i.liquidacio<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);

                    if(!_LiqPorFechaExped)
                    {
                         for(Int32 i = 0; i <= 1; i++)
                         {
                              if(i == 0)
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fechaoper<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Normal, "factura");
                              }
                              else
                              {
                                   lcCondAntesPeriodoTodos = " i.liq_op<1 AND i.fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " ";
                                   lcCondPeriodo = obtenerCondiRectif(TipoFacturaEmitida.Rectificativa, "factura");
                              }
                              DB.SQLExecEjer("update i set i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                              + (this._lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                              + " from [multiples_ejercicios].dbo.eos i "
                                              + lcJoinDeducTI + " " + lcInnerJoin + " "
                                              +
                                              "where i.tipo=1 and factura<>' ' and " + lcCondAntesPeriodoTodos + " " + lcCondPeriodo + " and i.empresa=" + DB.SQLString(_cEmpresa),
                                              this._aEjercicios);
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Eos income without invoice has no normal or rectificative split, so liquidacio and
          /// liq_op are both set at once, by posting date fecha_asi up to the output period end and
          /// without the tipo_iva join.
          /// </summary>
          private Boolean liquidarRegEosIngresosSinFactura()
          {
               Boolean llOk = true;

               try
               {
                    DB.SQLExecEjer("update i set i.liquidacio=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                   + ", i.liq_op=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo)
                                   + (this._lEjerPartido ? ", i.ejerliq_op=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                   + (this._lEjerPartido ? ", i.ejer_liq=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) : "")
                                   + " from [multiples_ejercicios].dbo.eos i "
                                   + "where i.tipo=1 and i.factura=' ' and i.liquidacio<1 AND i.fecha_asi<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper) + " and i.empresa=" + DB.SQLString(_cEmpresa)
                                   , this._aEjercicios);
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Marks cash-criterion records as liquidated in the period, recording the open year in
          /// ejercj_liq, for collections and payments on or before the output period end. Then,
          /// when _cAsiRecc is not blank, rows carrying the temporary tag receive _cAsiRecc in
          /// asirecc together with the same liquidation values.
          /// </summary>
          private Boolean liquidarRegCriCaja()
          {
               String lcLiqCjSet = "";
               Boolean llOk = true;

               // Single-year tipo_iva join with no deductibility filter; in IGIC mode it keeps the
               // pass to its territory.
               String lcJoinDeducTI = getInnerJoinTipoIva(false, false, false);

               try
               {
                    if(_lEjerPartido)
                         lcLiqCjSet = "i.liquidacio = " + _PeriodoIvaALiquidar._Periodo.ToString().Trim() + ", i.ejer_liq = " + _PeriodoIvaALiquidar._EjerPeriodo.ToString().Trim() + ", i.ejercj_liq = " + _lcAny +
                                      ", i.liq_op =  " + _PeriodoIvaALiquidar._Periodo.ToString().Trim() + ", i.ejerliq_op = " + _PeriodoIvaALiquidar._EjerPeriodo.ToString().Trim() + " ";
                    else
                         lcLiqCjSet = "i.liquidacio = " + _PeriodoIvaALiquidar._Periodo.ToString().Trim() + ", i.ejercj_liq = " + _lcAny +
                                      ", i.liq_op = " + _PeriodoIvaALiquidar._Periodo.ToString().Trim() + " ";

                    // Collections are compared by fechacobro and payments, below, by fechapago,
                    // both against the output period end.
                    DB.SQLExec("update i set " + lcLiqCjSet
                                         + "from " + DB.SQLDatabase("comunes", "ivacjreper") + " i "
                                         + lcJoinDeducTI
                                         + "where i.empresa = " + DB.SQLString(this._cEmpresa) + " AND i.liquidacio < 1 AND " +
                                         "i.fechacobro <= " + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper));

                    DB.SQLExec
                     ("update i set " + lcLiqCjSet
                         + "from " + DB.SQLDatabase("comunes", "ivacjsopor") + " i "
                         + lcJoinDeducTI
                         + "where i.empresa = " + DB.SQLString(this._cEmpresa) + " AND i.liquidacio < 1 AND " +
                         "i.fechapago <= " + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoReper));

                    if(!String.IsNullOrWhiteSpace(_cAsiRecc))
                    {
                         // The tag updates are plain UPDATE statements without alias, so the i.
                         // prefixes are removed. Example: 'i.liquidacio = 3, i.ejercj_liq = 2024,
                         // i.liq_op = 3 ' becomes 'liquidacio = 3, ejercj_liq = 2024, liq_op = 3
                         // '. These updates reach tagged rows whatever their liquidacio, so rows
                         // outside the first update's filter are still stamped.
                         lcLiqCjSet = lcLiqCjSet.Replace("i.", "");
                         DB.SQLExec("update " + DB.SQLDatabase("comunes", "ivacjreper") + " set asirecc=" + DB.SQLString(_cAsiRecc) + ", " + lcLiqCjSet + " where empresa=" + DB.SQLString(_cEmpresa) + "  and asirecc=" + DB.SQLString(_cAsiTempRecc));

                         DB.SQLExec("update " + DB.SQLDatabase("comunes", "ivacjsopor") + " set asirecc=" + DB.SQLString(_cAsiRecc) + ", " + lcLiqCjSet + " where empresa=" + DB.SQLString(_cEmpresa) + "  and asirecc=" + DB.SQLString(_cAsiTempRecc));
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Records the outcome on the period row. Entry numbers are written only when present:
          /// asi_iva and asirecc for a single-territory or common pass, asi_igic and asireccig for
          /// Canarias, and the same values are copied to _PeriodoIvaALiquidar. The row is then
          /// flagged liquidated, and the first page numbers of the settled period are written to it
          /// and to every later period.
          /// </summary>
          private Boolean actualizarCamposAsiPeriodo()
          {
               String lcValorAsiIva = "";
               String lcValorAsiRecc = "";
               Boolean llOk = true;

               try
               {
                    if(_GenAsiLiq)
                    {
                         if(!_lLiqIGIC || (_lLiqIGIC && _eTerritorio == eTerritorioModelo.TerritorioComun))
                         {
                              if(!String.IsNullOrWhiteSpace(_cAsiLiqIva))
                              {
                                   lcValorAsiIva = ", asi_iva=" + DB.SQLString(_cAsiLiqIva) + " ";
                                   _PeriodoIvaALiquidar._Asi_Iva = _cAsiLiqIva;
                              }
                         }

                         if(_lLiqIGIC && _eTerritorio == eTerritorioModelo.Canarias)
                         {
                              if(!String.IsNullOrWhiteSpace(_cAsiLiqIva))
                              {
                                   lcValorAsiIva = ", asi_igic=" + DB.SQLString(_cAsiLiqIva) + " ";
                                   _PeriodoIvaALiquidar._Asi_Igic = _cAsiLiqIva;
                              }
                         }
                    }
                    if(!String.IsNullOrWhiteSpace(_cAsiRecc))
                    {
                         if(!_lLiqIGIC || (_lLiqIGIC && _eTerritorio == eTerritorioModelo.TerritorioComun))
                         {
                              if(!String.IsNullOrWhiteSpace(_cAsiRecc))
                              {
                                   lcValorAsiRecc = ", asirecc=" + DB.SQLString(_cAsiRecc) + " ";
                                   _PeriodoIvaALiquidar._Asi_Recc = _cAsiRecc;
                              }
                         }

                         if(_lLiqIGIC && _eTerritorio == eTerritorioModelo.Canarias)
                         {
                              if(!String.IsNullOrWhiteSpace(_cAsiRecc))
                              {
                                   lcValorAsiRecc = ", asireccig=" + DB.SQLString(_cAsiRecc) + " ";
                                   _PeriodoIvaALiquidar._Asi_Recc_Igic = _cAsiRecc;
                              }
                         }
                    }

                    if(!_lEjerPartido)
                    {
                         llOk = DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_per") + " set liquidado=" + DB.SQLTrue() + " " + lcValorAsiIva + " " + lcValorAsiRecc + " " +
                              "where empresa=" + DB.SQLString(_cEmpresa) + " and periodo=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo));

                         // periodo>= carries the settled period's page numbers forward, and the &&
                         // skips this update when the first one failed. Example: settling period 3
                         // with pag_reper 15 sets pag_reper 15 on periods 3 onwards of the
                         // company; the split-year version limits this to the same exercise.
                         llOk = llOk && DB.SQLExec("update " + DB.SQLDatabase("gestion", "llis_per") + " set pag_reper=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagReper) +
                                                                                  ", pag_com=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagComunit) +
                                                                                  ", pag_sopor=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagSopor) + " where empresa=" + DB.SQLString(_cEmpresa) +
                                                                                  " and periodo>=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo));
                    }
                    else
                    {
                         llOk = DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_iv2") + " set liquidado=" + DB.SQLTrue() + " " + lcValorAsiIva + " " + lcValorAsiRecc + " " +
                              "where empresa=" + DB.SQLString(_cEmpresa) + " and ejercicio=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) + " and periodo=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo));

                         llOk = llOk && DB.SQLExec("update " + DB.SQLDatabase("comunes", "data_iv2") + " set pag_reper=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagReper) +
                                                                                  ", pag_com=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagComunit) +
                                                                                  ", pag_sopor=" + DB.SQLString(_PeriodoIvaALiquidar._PrimPagSopor) + " where empresa=" + DB.SQLString(_cEmpresa) +
                                                                                  " and ejercicio=" + DB.SQLString(_PeriodoIvaALiquidar._EjerPeriodo) +
                                                                                  " and periodo>=" + DB.SQLString(_PeriodoIvaALiquidar._Periodo));
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Builds the INNER JOIN to tipo_iva on alias t that most queries append: the multi-year
          /// or gestion table, joined on i.tipo_iva, or i.codiva for eos. The deductibility filter
          /// is added when requested, and in IGIC mode t.tipo is 0 for the common pass and 1 for
          /// any other territory. Example: multi-year, filter on, Deducibles, Canarias joins on
          /// t.codigo = i.tipo_iva with deduce equal to DB.SQLTrue() and t.tipo = 1. The caller's
          /// main table must use alias i.
          /// </summary>
          private String getInnerJoinTipoIva(Boolean tlMultiplesEjercicios = false, Boolean tlAplicarFiltroDeduc = true, Boolean tlEsTablaEos = false)
          {
               String lcTablaTipoIva = tlMultiplesEjercicios ? "[multiples_ejercicios].dbo.tipo_iva" : DB.SQLDatabase("gestion", "tipo_iva");
               String lcJoinDeducTI = " INNER JOIN " + lcTablaTipoIva + " t ON t.codigo = " + (!tlEsTablaEos ? "i.tipo_iva" : "i.codiva") + " ";
               if(tlAplicarFiltroDeduc)
               {
                    switch(_DeducibilidadTiposIva)
                    {
                         case DeducibilidadTiposIVA.Deducibles:
                              lcJoinDeducTI += " and t.deduce=" + DB.SQLTrue() + " ";
                              break;

                         case DeducibilidadTiposIVA.Nodeducibles:
                              lcJoinDeducTI += " and t.deduce=" + DB.SQLFalse() + " ";
                              break;
                    }
               }
               // IGIC POR TERRITORIOS
               if(_lLiqIGIC)
               {
                    lcJoinDeducTI = lcJoinDeducTI + " and t.tipo = " + (_eTerritorio == eTerritorioModelo.TerritorioComun ? "0 " : "1 ") + "";
               }
               lcJoinDeducTI = lcJoinDeducTI + " ";

               return lcJoinDeducTI;
          }

          /// <summary>
          /// Loads tax codes with their output and input tax and surcharge accounts, ordered by
          /// rate, using the same deductibility filter as the joins but no territory filter;
          /// agruparRegistrosPorTipoIva joins records to this table and does not check the returned
          /// result.
          /// </summary>
          private Boolean obtenerDtTiposIva()
          {
               String lcSql = "SELECT codigo, nombre, iva,  cta_iv_sop, cta_iv_rep, cta_re_sop, cta_re_rep FROM " + DB.SQLDatabase("gestion", "tipo_iva") + " ";
               switch(_DeducibilidadTiposIva)
               {
                    case DeducibilidadTiposIVA.Deducibles:
                         lcSql = lcSql + " where deduce = " + DB.SQLTrue();
                         break;

                    case DeducibilidadTiposIVA.Nodeducibles:
                         lcSql = lcSql + " where deduce = " + DB.SQLFalse();
                         break;
               }
               lcSql += " order by iva";

               return DB.SQLExec(lcSql, ref _dtTiposIva);
          }

          /// <summary>
          /// Turns _dtResumen into an entry dated _FechaAsiLiq in the company currency at rate 1,
          /// supplier LIQUIDAR, _Tipo_mov 7. Output and intra-community rows debit their tax and
          /// surcharge accounts, input rows credit them, zero amounts skipped; a compensation row
          /// credits its account even at zero, and the difference row credits cuenta_rec when
          /// positive, else debits cuenta_iva. Example: output 1000, input 600 give 400 credited;
          /// output 500, input 800 give -300, debited as 300, so both sides total 800.
          /// </summary>
          private Boolean generarAsientoLiq()
          {
               Boolean llOk = true;
               String lcCtaIvaAplicada = "";
               String lcCtaRecargoAplicada = "";
               String lcTipoIva = "";
               String lcConcepto = "";
               String lcDivisa = _cMonedaEmpresa;
               Decimal lnImporteLineaIva = 0.0M;
               Decimal lnImporteLineaRecargo = 0.0M;
               Decimal lnCambio = 1;

               if(_dtResumen.Rows.Count <= 0)
                    return true; //-->Es q no se ejecutó la función 'obtenerResumenTiposIva' (lo más probable)

               try
               {
                    lcConcepto = "LIQUIDACION PERIODO: " + _PeriodoIvaALiquidar._Periodo.ToString().Trim();
                    if(_lLiqIGIC)
                    {
                         lcConcepto = lcConcepto + " (" + (_eTerritorio == eTerritorioModelo.TerritorioComun ? "TC" : "CA") + ") ";
                    }

                    #region Creación de la cabecera del asiento
                    Asientos loAsientoLiqIva = new Asientos();

                    //--> Creación del nuevo asiento y sus lineas
                    loAsientoLiqIva._New(_cEmpresa, eTipoOrigenAsiento.Defecto);

                    //--> Se añaden datos a la cabecera del asiento y se guarda
                    loAsientoLiqIva._Fecha = _FechaAsiLiq;
                    loAsientoLiqIva._Divisa = lcDivisa;
                    loAsientoLiqIva._Cambio = lnCambio;
                    loAsientoLiqIva._Proveedor = "LIQUIDAR";
                    loAsientoLiqIva._Tipo_mov = 7;
                    #endregion

                    // Rows are posted in summary order: output, intra-community, input and
                    // prorrata rows, then the balancing rows.
                    foreach(DataRow row in _dtResumen.Rows)
                    {
                         lcTipoIva = Convert.ToString(row["tipo_iva"]);
                         lcCtaIvaAplicada = Convert.ToString(row["cuenta_iva"]);
                         lcCtaRecargoAplicada = Convert.ToString(row["cuenta_rec"]);
                         lnImporteLineaIva = Convert.ToDecimal(row["sumaiva"]);
                         lnImporteLineaRecargo = Convert.ToDecimal(row["recargo"]);

                         switch(lcTipoIva)
                         {
                              case "R": //Repercutido
                              case "C": //Comunitario
                                   if(lnImporteLineaIva != 0)
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaIvaAplicada, lcConcepto, lnCambio, "D", lnImporteLineaIva);
                                   }
                                   if(lnImporteLineaRecargo != 0)
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaRecargoAplicada, lcConcepto, lnCambio, "D", lnImporteLineaRecargo);
                                   }
                                   break;

                              case "S": //Soportado
                                   if(lnImporteLineaIva != 0)
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaIvaAplicada, lcConcepto, lnCambio, "H", lnImporteLineaIva);
                                   }

                                   if(lnImporteLineaRecargo != 0)
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaRecargoAplicada, lcConcepto, lnCambio, "H", lnImporteLineaRecargo);
                                   }
                                   break;

                              case "M": //Compensacion
                                   asientoNuevaLinea(loAsientoLiqIva, lcCtaIvaAplicada, lcConcepto, lnCambio, "H", lnImporteLineaIva);
                                   break;

                              case "D": //Diferencia
                                   if(lnImporteLineaIva > 0)
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaRecargoAplicada, lcConcepto, lnCambio, "H", lnImporteLineaIva);
                                   }
                                   else
                                   {
                                        asientoNuevaLinea(loAsientoLiqIva, lcCtaIvaAplicada, lcConcepto, lnCambio, "D", Math.Abs(lnImporteLineaIva));
                                   }
                                   break;
                         }
                    }

                    // One line means only the balancing row produced a line, e.g. when every tax
                    // amount is zero the difference row still adds a zero debit; the entry is then
                    // not saved, _cAsiLiqIva stays blank and the no-movement message is set.
                    if(loAsientoLiqIva._Lineas.Count == 1)
                    {
                         asignarMensajeResultadoProcesoSinAsiento();
                         return true;
                    }

                    if(!loAsientoLiqIva._Save())
                    {
                         _Error_Message = loAsientoLiqIva._Mensaje_Error;
                         return false;
                    }

                    // The counter feeds the no-movement message of the Canarias pass; the value
                    // returned by _Asi_Primera_Linea becomes _cAsiLiqIva, which
                    // actualizarCamposAsiPeriodo writes to the period row.
                    _nAsientosGenerados++;
                    //--> Asiento temporal de liquidacion de iva
                    _cAsiLiqIva = loAsientoLiqIva._Asi_Primera_Linea();
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Sums records per tax code. Each record table is inner-joined to _dtTiposIva on code,
          /// so records whose code is missing there, such as non-deductible codes when Deducibles
          /// is chosen, drop out. Output and intra-community groups carry output accounts, input
          /// groups input ones. With multiple currencies the key is code and currency; otherwise
          /// code alone, taking the highest currency value. Example: code A rows of 100 and 50 in
          /// one currency and 30 in another give groups of 150 and 30, or one group of 180.
          /// </summary>
          private Boolean agruparRegistrosPorTipoIva()
          {
               Boolean llOk = true;
               obtenerDtTiposIva();
               try
               {
                    if(_lMultiDivisa)
                    {
                         _dtAgrupIvaReper = _dtTiposIva.AsEnumerable().Join(_dtIvaReper.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                         {
                              tco = t.Field<String>("codigo"),
                              tdi = r.Field<String>("divisa"),
                              tno = t.Field<String>("nombre"),
                              tctai = t.Field<String>("cta_iv_rep"),
                              tctar = t.Field<String>("cta_re_rep"),
                              rbim = r.Field<Decimal>("bimpo"),
                              ria = r.Field<Decimal>("iva"),
                              rrc = r.Field<Decimal>("recargo"),
                              rbd = r.Field<Decimal>("bimpodiv"),
                              rid = r.Field<Decimal>("ivadiv"),
                              rrd = r.Field<Decimal>("recdiv")
                         }).GroupBy(reg => new
                         {
                              reg.tco,
                              reg.tdi
                         }).Select(
                              gsc => new
                              {
                                   codigo = gsc.Key.tco,
                                   divisa = gsc.Key.tdi,
                                   nombre = gsc.Max(x => x.tno),
                                   cta_iv_rep = gsc.Max(x => x.tctai),
                                   cta_re_rep = gsc.Max(x => x.tctar),
                                   sumabimpo = gsc.Sum(x => x.rbim),
                                   sumaiva = gsc.Sum(x => x.ria),
                                   recargo = gsc.Sum(x => x.rrc),
                                   sumabimpodiv = gsc.Sum(x => x.rbd),
                                   sumaivadiv = gsc.Sum(x => x.rid),
                                   recargodiv = gsc.Sum(x => x.rrd)
                              }).OrderBy(c => c.codigo).ThenBy(c => c.divisa).__CopyToDataTable();

                         DataTable dtIvaReperComb = _dtTiposIva.AsEnumerable().Join(_dtIvaComunit.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                         {
                              tco = t.Field<String>("codigo"),
                              tdi = r.Field<String>("divisa"),
                              tno = t.Field<String>("nombre"),
                              tctai = t.Field<String>("cta_iv_rep"),
                              tctar = t.Field<String>("cta_re_rep"),
                              rbim = r.Field<Decimal>("bimpo"),
                              ria = r.Field<Decimal>("iva"),
                              rrc = r.Field<Decimal>("recargo"),
                              rbd = r.Field<Decimal>("bimpodiv"),
                              rid = r.Field<Decimal>("ivadiv"),
                              rrd = r.Field<Decimal>("recdiv")
                         }).GroupBy(reg => new
                         {
                              reg.tco,
                              reg.tdi
                         }).Select(
                              gsc => new
                              {
                                   codigo = gsc.Key.tco,
                                   divisa = gsc.Key.tdi,
                                   nombre = gsc.Max(x => x.tno),
                                   cta_iv_rep = gsc.Max(x => x.tctai),
                                   cta_re_rep = gsc.Max(x => x.tctar),
                                   sumabimpo = gsc.Sum(x => x.rbim),
                                   sumaiva = gsc.Sum(x => x.ria),
                                   recargo = gsc.Sum(x => x.rrc),
                                   sumabimpodiv = gsc.Sum(x => x.rbd),
                                   sumaivadiv = gsc.Sum(x => x.rid),
                                   recargodiv = gsc.Sum(x => x.rrd)
                              }).OrderBy(c => c.codigo).ThenBy(c => c.divisa).__CopyToDataTable();

                         _dtAgrupIvaComunit = dtIvaReperComb;

                         DataTable dtIvaSoporOsrec = _dtTiposIva.AsEnumerable().Join(_dtIvaSopor.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                         {
                              tco = t.Field<String>("codigo"),
                              tdi = r.Field<String>("divisa"),
                              tno = t.Field<String>("nombre"),
                              tctai = t.Field<String>("cta_iv_sop"),
                              tctar = t.Field<String>("cta_re_sop"),
                              rbim = r.Field<Decimal>("bimpo"),
                              ria = r.Field<Decimal>("iva"),
                              rrc = r.Field<Decimal>("recargo"),
                              rbd = r.Field<Decimal>("bimpodiv"),
                              rid = r.Field<Decimal>("ivadiv"),
                              rrd = r.Field<Decimal>("recdiv")
                         }).GroupBy(reg => new
                         {
                              reg.tco,
                              reg.tdi
                         }).Select(
                              gsc => new
                              {
                                   codigo = gsc.Key.tco,
                                   divisa = gsc.Key.tdi,
                                   nombre = gsc.Max(x => x.tno),
                                   cta_iv_sop = gsc.Max(x => x.tctai),
                                   cta_re_sop = gsc.Max(x => x.tctar),
                                   sumabimpo = gsc.Sum(suma => suma.rbim),
                                   sumaiva = gsc.Sum(suma => suma.ria),
                                   recargo = gsc.Sum(suma => suma.rrc),
                                   sumabimpodiv = gsc.Sum(suma => suma.rbd),
                                   sumaivadiv = gsc.Sum(suma => suma.rid),
                                   recargodiv = gsc.Sum(suma => suma.rrd)
                              }).OrderBy(c => c.codigo).ThenBy(c => c.divisa).__CopyToDataTable();

                         _dtAgrupIvaSopor = dtIvaSoporOsrec;
                    }
                    else
                    {
                         DataTable dtAgrupIvaRepe = _dtTiposIva.AsEnumerable().Join(_dtIvaReper.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                                                                                   {
                                                                                        tco = t.Field<String>("codigo"),
                                                                                        tdi = r.Field<String>("divisa"),
                                                                                        tno = t.Field<String>("nombre"),
                                                                                        tctai = t.Field<String>("cta_iv_rep"),
                                                                                        tctar = t.Field<String>("cta_re_rep"),
                                                                                        rbim = r.Field<Decimal>("bimpo"),
                                                                                        ria = r.Field<Decimal>("iva"),
                                                                                        rrc = r.Field<Decimal>("recargo"),
                                                                                        rbd = r.Field<Decimal>("bimpodiv"),
                                                                                        rid = r.Field<Decimal>("ivadiv"),
                                                                                        rrd = r.Field<Decimal>("recdiv")
                                                                                   }).GroupBy(
                                                                                            reg => new
                                                                                            {
                                                                                                 reg.tco
                                                                                            }).Select(
                         gsc => new
                         {
                              codigo = gsc.Key.tco,
                              divisa = gsc.Max(x => x.tdi),
                              nombre = gsc.Max(x => x.tno),
                              cta_iv_rep = gsc.Max(x => x.tctai),
                              cta_re_rep = gsc.Max(x => x.tctar),
                              sumabimpo = gsc.Sum(x => x.rbim),
                              sumaiva = gsc.Sum(x => x.ria),
                              recargo = gsc.Sum(x => x.rrc),
                              sumabimpodiv = gsc.Sum(x => x.rbd),
                              sumaivadiv = gsc.Sum(x => x.rid),
                              recargodiv = gsc.Sum(x => x.rrd)
                         }).OrderBy(c => c.codigo).__CopyToDataTable();

                         _dtAgrupIvaReper = dtAgrupIvaRepe;

                         DataTable dtIvaReperComb = _dtTiposIva.AsEnumerable().Join(_dtIvaComunit.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                         {
                              tco = t.Field<String>("codigo"),
                              tdi = r.Field<String>("divisa"),
                              tno = t.Field<String>("nombre"),
                              tctai = t.Field<String>("cta_iv_rep"),
                              tctar = t.Field<String>("cta_re_rep"),
                              rbim = r.Field<Decimal>("bimpo"),
                              ria = r.Field<Decimal>("iva"),
                              rrc = r.Field<Decimal>("recargo"),
                              rbd = r.Field<Decimal>("bimpodiv"),
                              rid = r.Field<Decimal>("ivadiv"),
                              rrd = r.Field<Decimal>("recdiv")
                         }).GroupBy(reg => new
                         {
                              reg.tco
                         }).Select(
                              gsc => new
                              {
                                   codigo = gsc.Key.tco,
                                   divisa = gsc.Max(x => x.tdi),
                                   nombre = gsc.Max(x => x.tno),
                                   cta_iv_rep = gsc.Max(x => x.tctai),
                                   cta_re_rep = gsc.Max(x => x.tctar),
                                   sumabimpo = gsc.Sum(x => x.rbim),
                                   sumaiva = gsc.Sum(x => x.ria),
                                   recargo = gsc.Sum(x => x.rrc),
                                   sumabimpodiv = gsc.Sum(x => x.rbd),
                                   sumaivadiv = gsc.Sum(x => x.rid),
                                   recargodiv = gsc.Sum(x => x.rrd)
                              }).OrderBy(c => c.codigo).__CopyToDataTable();

                         _dtAgrupIvaComunit = dtIvaReperComb;

                         DataTable dtIvaSoporOsrec = _dtTiposIva.AsEnumerable().Join(_dtIvaSopor.AsEnumerable(), t => t.Field<String>("codigo"), r => r.Field<String>("tipo_iva"), (t, r) => new
                         {
                              tco = t.Field<String>("codigo"),
                              tdi = r.Field<String>("divisa"),
                              tno = t.Field<String>("nombre"),
                              tctai = t.Field<String>("cta_iv_sop"),
                              tctar = t.Field<String>("cta_re_sop"),
                              rbim = r.Field<Decimal>("bimpo"),
                              ria = r.Field<Decimal>("iva"),
                              rrc = r.Field<Decimal>("recargo"),
                              rbd = r.Field<Decimal>("bimpodiv"),
                              rid = r.Field<Decimal>("ivadiv"),
                              rrd = r.Field<Decimal>("recdiv")
                         }).GroupBy(reg => new
                         {
                              reg.tco
                         }).Select(
                              gsc => new
                              {
                                   codigo = gsc.Key.tco,
                                   divisa = gsc.Max(x => x.tdi),
                                   nombre = gsc.Max(x => x.tno),
                                   cta_iv_sop = gsc.Max(x => x.tctai),
                                   cta_re_sop = gsc.Max(x => x.tctar),
                                   sumabimpo = gsc.Sum(suma => suma.rbim),
                                   sumaiva = gsc.Sum(suma => suma.ria),
                                   recargo = gsc.Sum(suma => suma.rrc),
                                   sumabimpodiv = gsc.Sum(suma => suma.rbd),
                                   sumaivadiv = gsc.Sum(suma => suma.rid),
                                   recargodiv = gsc.Sum(suma => suma.rrd)
                              }).OrderBy(c => c.codigo).__CopyToDataTable();

                         _dtAgrupIvaSopor = dtIvaSoporOsrec;
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Builds the summary the entry is made from: rows for output (R), intra-community (C)
          /// and input (S) groups, then one balancing row. The net due is output tax and surcharge
          /// plus intra-community tax and surcharge minus input tax and surcharge, input already
          /// including prorrata regularisations. NoCompensar adds a difference row with the net;
          /// Automatico and Manual compensate when both the net and the available amount are
          /// positive, else add a difference row. Any other type adds no balancing row.
          /// </summary>
          private Boolean obtenerResumenTiposIva()
          {
               Decimal lnTotBimpoIvaReper = 0;
               Decimal lnTotImporteIvaRepe = 0;
               Decimal lnTotRecControlador = 0;

               Decimal lnTotBimpoIvaComunit = 0;
               Decimal lnTotImporteIvaComunit = 0;
               Decimal lnTotRecComunit = 0;

               Decimal lnTotImporteIvaSopor = 0;
               Decimal lnTotBimpoIvaSopor = 0;
               Decimal lnTotRecSopor = 0;

               Boolean llOk = true;

               try
               {
                    // Column layout handed to DBfunctions._Crear_DtTable as name, type and length
                    // per column, with the account columns sized by the configured digit count.
                    object[,] oEstructura = {{"codigo","string", 2,                  "y"},
                                                {"nombre","string", 50,               "Y"},
                                                {"sumabimpo","decimal", 0,            "Y"},
                                                {"sumaiva","decimal", 0,              "Y"},
                                                {"recargo","decimal", 0,              "Y"},
                                                {"sumabimpodiv","decimal", 0,         "y"},
                                                {"sumaivadiv","decimal", 0,           "Y"},
                                                {"recargodiv","decimal", 0,           "Y"},
                                                {"tipo_iva","string", 1,              "y"},
                                                {"cuenta_iva","string", this._lnDigitos,"y"},
                                                {"cuenta_rec","string", this._lnDigitos,"y"},
                                                {"divisa","string", 3,                "y"}};

                    _dtResumen = DBfunctions._Crear_DtTable(oEstructura);

                    //***********************************************IVA REPERCUTIDO***********************************************
                    if(!obtenerResumenApartado("R", out lnTotBimpoIvaReper, out lnTotImporteIvaRepe, out lnTotRecControlador))
                         return false;

                    // Intra-community tax enters with the same sign as output tax. Example: output
                    // tax 1000 with surcharge 50, intra-community tax 200 and input tax 800 give
                    // 1000 + 50 + 200 - 800 = 450.
                    Decimal lnImporteCalcAmbos = lnTotImporteIvaRepe + lnTotRecControlador;

                    //***********************************************IVA COMUNITARIO***********************************************
                    if(!this.obtenerResumenApartado("C", out lnTotBimpoIvaComunit, out lnTotImporteIvaComunit, out lnTotRecComunit))
                         return false;

                    lnImporteCalcAmbos = lnImporteCalcAmbos + (lnTotImporteIvaComunit + lnTotRecComunit);

                    //***********************************************IVA SOPORTADO***********************************************
                    if(!this.obtenerResumenApartado("S", out lnTotBimpoIvaSopor, out lnTotImporteIvaSopor, out lnTotRecSopor))
                         return false;

                    lnImporteCalcAmbos = lnImporteCalcAmbos - (lnTotImporteIvaSopor + lnTotRecSopor);

                    // No rows means no records were grouped, so no balancing row is added and
                    // generarAsientoLiq later returns without an entry.
                    if(_dtResumen.Rows.Count > 0)
                    {
                         Decimal lnDifReperSopor = (lnImporteCalcAmbos);
                         Decimal lnImporteAcomp;

                         if(this._TipoCompensacionLiqIva == TipoCompensacionLiqIva.NoCompensar)
                         {
                              anadirRegistroEspecialTipo("D",
                                  lnDifReperSopor,
                                  _lcCuentaHPDeudora,     //--> Se necesitan aunque no sean reflejadas en la tabla
                                  _lcCuentaHPAcreedora);    //--> Se necesitan aunque no sean reflejadas en la tabla
                         }
                         else if((this._TipoCompensacionLiqIva == TipoCompensacionLiqIva.Automatico) || (this._TipoCompensacionLiqIva == TipoCompensacionLiqIva.Manual))
                         {
                              if(this._TipoCompensacionLiqIva == TipoCompensacionLiqIva.Manual)
                              {
                                   if(!_lLiqIGIC)
                                   {
                                        lnImporteAcomp = _ImporteCompensacion;
                                   }
                                   else
                                   {
                                        // On the Canarias pass the IGIC amount is used, on the
                                        // common pass the general one.
                                        lnImporteAcomp = (_eTerritorio == eTerritorioModelo.TerritorioComun) ? _ImporteCompensacion : _ImporteCompensacionIGIC;
                                   }
                              }
                              else //--> Calcula la compensación predefinida sobre el saldo de la cuenta.
                              {
                                   // Automatic compensation takes the balance of the HP deudora
                                   // account up to the input period end; a zero or negative
                                   // balance leaves nothing to compensate.
                                   Cuenta loCtaHp = new Cuenta(this._lcCuentaHPDeudora);
                                   Decimal lnSaldoCtasHpAcum = loCtaHp._Saldo("", " and fecha<=" + DB.SQLString(this._PeriodoIvaALiquidar._FinPeriodoSopor));
                                   lnImporteAcomp = lnSaldoCtasHpAcum > 0 ? lnSaldoCtasHpAcum : 0.0M;
                              }

                              // Compensation only applies to a positive net due; a negative net or
                              // nothing available gets a plain difference row.
                              if(lnDifReperSopor > 0 && lnImporteAcomp > 0)
                              {
                                   tratamientoCompensacion(lnDifReperSopor, lnImporteAcomp);
                              }
                              else //--> No hay importe a compensar (no es posible compensar)
                              {
                                   anadirRegistroEspecialTipo("D",
                                       lnDifReperSopor,
                                       _lcCuentaHPDeudora,     //--> Se necesitan aunque no sean reflejadas en la tabla
                                       _lcCuentaHPAcreedora);    //--> Se necesitan aunque no sean reflejadas en la tabla
                              }
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Splits the net due between compensation and the remaining difference. Example: net 400
          /// with 250 available gives a compensation row of 250 and a difference row of 150; with
          /// 600 available the compensation is 400 and no difference row is added. Both account
          /// arguments of the compensation row are HP deudora, since generarAsientoLiq credits its
          /// cuenta_iva.
          /// </summary>
          private void tratamientoCompensacion(Decimal tnDifReperSopor, Decimal tnImporteACompensar)
          {
               Decimal lnImpeInicCompensacion = 0.0M;
               Decimal lnImpeTrasnferirRestante = 0.0M;

               if(tnImporteACompensar > tnDifReperSopor)
               {
                    lnImpeInicCompensacion = tnDifReperSopor;
                    lnImpeTrasnferirRestante = 0.0M;
               }
               else
               {
                    lnImpeInicCompensacion = tnImporteACompensar;
                    lnImpeTrasnferirRestante = tnDifReperSopor - tnImporteACompensar;
               }

               anadirRegistroEspecialTipo("M",
                   lnImpeInicCompensacion,
                   _lcCuentaHPDeudora,
                   _lcCuentaHPDeudora);

               if(lnImpeTrasnferirRestante > 0)
               {
                    anadirRegistroEspecialTipo("D",
                        lnImpeTrasnferirRestante,
                        _lcCuentaHPDeudora,     //--> Se necesitan aunque no sean reflejadas en la tabla
                        _lcCuentaHPAcreedora);    //--> Se necesitan aunque no sean reflejadas en la tabla
               }
          }

          /// <summary>
          /// Adds a balancing row with an empty code, the name DIFERENCIA or COMPENSACION, and only
          /// sumaiva and the two accounts set; generarAsientoLiq reads cuenta_iva and cuenta_rec to
          /// choose where the amount goes.
          /// </summary>
          private void anadirRegistroEspecialTipo(String tcTipo, Decimal tnImporte, String tcCuentaIva, String tcCuentaRec)
          {
               String lcDefinicionFinal = tcTipo == "D" ? "DIFERENCIA" : tcTipo == "M" ? "COMPENSACION" : "";
               DataRow lrowtiporesumen = _dtResumen.NewRow();
               lrowtiporesumen["codigo"] = "";
               lrowtiporesumen["nombre"] = lcDefinicionFinal;
               lrowtiporesumen["tipo_iva"] = tcTipo;
               lrowtiporesumen["sumaiva"] = tnImporte;
               lrowtiporesumen["cuenta_iva"] = tcCuentaIva;
               lrowtiporesumen["cuenta_rec"] = tcCuentaRec;
               _dtResumen.Rows.Add(lrowtiporesumen);
          }

          /// <summary>
          /// Copies one group table into _dtResumen, tagging rows with the letter and choosing
          /// output accounts for R and C and input accounts for S, while summing base, tax and
          /// surcharge into the out parameters. A letter other than R, C or S leaves an empty table
          /// and zero totals. For S, prorrata regularisation balances are added to the summary and
          /// to the tax total.
          /// </summary>
          private Boolean obtenerResumenApartado(String tcClasifIva, out Decimal totalBimpo, out Decimal totalIva, out Decimal totalRecargo)
          {
               Boolean llOk = true;
               DataTable dtAgrupClasifIva = new DataTable();
               totalBimpo = 0;
               totalIva = 0;
               totalRecargo = 0;

               try
               {
                    switch(tcClasifIva)
                    {
                         case "R":
                              dtAgrupClasifIva = _dtAgrupIvaReper;
                              break;
                         case "C":
                              dtAgrupClasifIva = _dtAgrupIvaComunit;
                              break;
                         case "S":
                              dtAgrupClasifIva = _dtAgrupIvaSopor;
                              break;
                    }

                    String lcDivisa = "";
                    String lcCodigo = "";
                    foreach(DataRow rowAgrup in dtAgrupClasifIva.Rows)
                    {
                         lcDivisa = Convert.ToString(rowAgrup["divisa"]);
                         lcCodigo = Convert.ToString(rowAgrup["codigo"]);
                         DataRow rowResumen = _dtResumen.NewRow();
                         rowResumen["codigo"] = lcCodigo;
                         rowResumen["divisa"] = lcDivisa;
                         rowResumen["nombre"] = rowAgrup["nombre"];
                         rowResumen["sumabimpo"] = rowAgrup["sumabimpo"];
                         rowResumen["sumaiva"] = rowAgrup["sumaiva"];
                         rowResumen["recargo"] = rowAgrup["recargo"];
                         rowResumen["sumabimpodiv"] = rowAgrup["sumabimpodiv"];
                         rowResumen["sumaivadiv"] = rowAgrup["sumaivadiv"];
                         rowResumen["recargodiv"] = rowAgrup["recargodiv"];
                         rowResumen["tipo_iva"] = tcClasifIva;

                         if(tcClasifIva != "S")
                         {
                              rowResumen["cuenta_iva"] = rowAgrup["cta_iv_rep"];
                              rowResumen["cuenta_rec"] = rowAgrup["cta_re_rep"];
                         }
                         else
                         {
                              rowResumen["cuenta_iva"] = rowAgrup["cta_iv_sop"];
                              rowResumen["cuenta_rec"] = rowAgrup["cta_re_sop"];
                         }

                         _dtResumen.Rows.Add(rowResumen);

                         totalBimpo += Convert.ToDecimal(rowAgrup["sumabimpo"]);
                         totalIva += Convert.ToDecimal(rowAgrup["sumaiva"]);
                         totalRecargo += Convert.ToDecimal(rowAgrup["recargo"]);
                    }

                    if(tcClasifIva == "S")
                    {
                         DataTable loDtPeriosRegulProrrataIva = obtenerSaldosRegulProrrata();
                         if(loDtPeriosRegulProrrataIva != null && loDtPeriosRegulProrrataIva.Rows.Count > 0)
                         {
                              actualizarSaldosProrrataEnResumen(loDtPeriosRegulProrrataIva, ref totalIva);
                         }
                    }
               }
               catch(Exception ex)
               {
                    DB.Registrar_Error(ex);
                    _Error_Message = ex.Message;
                    llOk = false;
               }
               return llOk;
          }


          /// <summary>
          /// Start of the period being settled, as the day after the previous period's input end
          /// date. Example: a previous sopor of 2024-03-31 gives 2024-04-01. In a normal year
          /// period 1 starts on 1 January of the year of _dPeriodoIni, and other periods use the
          /// last row returned for earlier periods; in a split year earlier exercises count as
          /// earlier periods. Null when no earlier period exists, which drops the lower date bound
          /// in obtenerSaldosRegulProrrata.
          /// </summary>
          private DateTime? obtenerFechaIniPeriodoIva()
          {
               DateTime? ldfechaINI = null;
               DataTable tldtTablaLlisPer = new DataTable();

               if(!_lEjerPartido)
               {
                    if(_PeriodoIvaALiquidar._Periodo == 1)
                    {
                         return new DateTime(_dPeriodoIni.Year, 1, 1);
                    }
                    else
                    {
                         Boolean llOk = DB.SQLExec("select Llis_per.empresa, Llis_per.periodo, Data_iva.sopor from " + DB.SQLDatabase("gestion", "data_iva") + ", " + DB.SQLDatabase("gestion", "llis_per") +
                                                   " where Llis_per.empresa = Data_iva.empresa and Llis_per.periodo = Data_iva.periodo and Llis_per.empresa = " +
                                                   DB.SQLString(_cEmpresa) + " and Llis_per.periodo<" + Convert.ToString(_PeriodoIvaALiquidar._Periodo), ref tldtTablaLlisPer);
                         if(llOk && tldtTablaLlisPer.Rows.Count > 0)
                         {
                              ldfechaINI = Convert.ToDateTime(tldtTablaLlisPer.Rows[tldtTablaLlisPer.Rows.Count - 1]["sopor"]).AddDays(1);
                         }
                    }
               }
               else
               {
                    if(DB.SQLExec("select empresa, ejercicio, periodo, sopor from " + DB.SQLDatabase("comunes", "data_iv2") + " where empresa=" + DB.SQLString(_cEmpresa) +
                                           " and ( ejercicio<" + Convert.ToString(_PeriodoIvaALiquidar._EjerPeriodo) +
                                           " or (ejercicio=" + Convert.ToString(_PeriodoIvaALiquidar._EjerPeriodo) +
                                           " and periodo<" + Convert.ToString(_PeriodoIvaALiquidar._Periodo) + " )) order by ejercicio, periodo", ref tldtTablaLlisPer)
                         && tldtTablaLlisPer.Rows.Count > 0)
                    {
                         ldfechaINI = Convert.ToDateTime(tldtTablaLlisPer.Rows[tldtTablaLlisPer.Rows.Count - 1]["sopor"]).AddDays(1);
                    }
               }
               FUNCTIONS._DisposeDatatable(tldtTablaLlisPer);

               return ldfechaINI;
          }

          /// <summary>
          /// Collects prorrata regularisation balances from asientos rows with tipo 6, or tipo 7 on
          /// the Canarias pass, dated within the period, keeping accounts whose first three
          /// characters match those of the wc_IvaSop variable. Debit and credit are summed per
          /// account and netted when both are non-zero. Example: debit 300 and credit 120 become
          /// debit 180 and credit 0; equal sums become 0 and 0; an account with one side zero keeps
          /// its sums.
          /// </summary>
          private DataTable obtenerSaldosRegulProrrata()
          {
               String lcCondParticularSoporSet = String.Empty;
               DateTime? ldFechaIniIva = obtenerFechaIniPeriodoIva();
               lcCondParticularSoporSet = "empresa=" + DB.SQLString(_cEmpresa) + " and " + (ldFechaIniIva != null ? "fecha >=" + DB.SQLString(ldFechaIniIva) + " and " : "") + " fecha<=" + DB.SQLString(_PeriodoIvaALiquidar._FinPeriodoSopor) + " and ";

               if(_eTerritorio == null)
               {
                    lcCondParticularSoporSet += "tipo=6";
               }
               else
               {
                    lcCondParticularSoporSet += (_eTerritorio == eTerritorioModelo.TerritorioComun) ? "tipo=6" : "tipo=7";
               }

               String lcSql = "select numero, cuenta, fecha, definicion, debe, haber from " + DB.SQLDatabase("gestion", "asientos") + " where " + lcCondParticularSoporSet;

               DataTable tlTablaAux = new DataTable();
               DB.SQLExec(lcSql, ref tlTablaAux);

               String lcPrefijoCuentasIvasop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop", "472")).Substring(0, 3);

               DataTable vdt = tlTablaAux.AsEnumerable()
                     .Where(row => row.Field<String>("cuenta").Substring(0, 3) == lcPrefijoCuentasIvasop)
                                           .GroupBy(row => new { cuenta = row.Field<String>("cuenta") })
                                           .Select(grp => new
                                           {
                                                grp.Key.cuenta,
                                                totaldebe = grp.Sum(r => r.Field<Decimal>("debe")),
                                                totalhaber = grp.Sum(r => r.Field<Decimal>("haber"))
                                           }).OrderBy(grp => grp.cuenta).__CopyToDataTable();

               Decimal ctdebe;
               Decimal cthaber;
               Decimal difdecimal;
               foreach(DataRow vrowvdt in vdt.Rows)
               {
                    ctdebe = Convert.ToDecimal(vrowvdt["totaldebe"]);
                    cthaber = Convert.ToDecimal(vrowvdt["totalhaber"]);
                    if(ctdebe != 0 && cthaber != 0)
                    {
                         difdecimal = ctdebe - cthaber;
                         if(difdecimal > 0)
                         {
                              vrowvdt["totaldebe"] = difdecimal;
                              vrowvdt["totalhaber"] = 0;
                         }
                         else if(difdecimal < 0)
                         {
                              vrowvdt["totaldebe"] = 0;
                              vrowvdt["totalhaber"] = Math.Abs(difdecimal);
                         }
                         else
                         {
                              vrowvdt["totaldebe"] = 0;
                              vrowvdt["totalhaber"] = 0;
                         }
                    }
               }
               vdt.AcceptChanges();
               FUNCTIONS._DisposeDatatable(tlTablaAux);

               return vdt;
          }

          /// <summary>
          /// Adds each prorrata balance to the input summary as a signed amount: a debit adds, a
          /// credit subtracts. Example: debit 180 gives +180 and credit 50 gives -50. The first
          /// summary row with the same tax account is updated, including sumaivadiv when its
          /// currency is the company's; with no such row a new S row is added in the company
          /// currency. The input total grows by the same amount, so the net due in
          /// obtenerResumenTiposIva reflects the regularisation.
          /// </summary>
          private void actualizarSaldosProrrataEnResumen(DataTable tdtSaldosProrrata, ref Decimal tnAcumIva)
          {
               String lcCtaIvaActual = String.Empty;
               Decimal lnDebUpdtActual;
               Decimal lnHabUpdtActual;
               Decimal lnDifAmarcar;
               Decimal lnSaldo;

               foreach(DataRow rDatProritaSops in tdtSaldosProrrata.Rows)
               {
                    lcCtaIvaActual = Convert.ToString(rDatProritaSops["cuenta"]);
                    lnDebUpdtActual = Convert.ToDecimal(rDatProritaSops["totaldebe"]);
                    lnHabUpdtActual = Convert.ToDecimal(rDatProritaSops["totalhaber"]);

                    if(lnDebUpdtActual == 0 && lnHabUpdtActual == 0) continue;

                    lnDifAmarcar = lnDebUpdtActual != 0 ? lnDebUpdtActual : lnHabUpdtActual;
                    lnSaldo = (lnDebUpdtActual != 0 ? 1 : -1) * lnDifAmarcar;

                    DataRow[] tdrEncontrado = _dtResumen.Select("cuenta_iva = " + lcCtaIvaActual);

                    if(tdrEncontrado.Count() > 0)
                    {
                         tdrEncontrado[0]["sumaiva"] = Convert.ToDecimal(tdrEncontrado[0]["sumaiva"]) + lnSaldo;
                         if(Convert.ToString(tdrEncontrado[0]["divisa"]) == _cMonedaEmpresa)
                              tdrEncontrado[0]["sumaivadiv"] = Convert.ToDecimal(tdrEncontrado[0]["sumaivadiv"]) + lnSaldo;
                    }
                    else
                    {
                         DataRow tdrAnadir = _dtResumen.NewRow();
                         tdrAnadir["cuenta_iva"] = lcCtaIvaActual;
                         tdrAnadir["cuenta_rec"] = "";
                         tdrAnadir["tipo_iva"] = "S";
                         tdrAnadir["sumaiva"] = lnSaldo;
                         tdrAnadir["sumaivadiv"] = lnSaldo;
                         tdrAnadir["recargo"] = 0;
                         tdrAnadir["recargodiv"] = 0;
                         tdrAnadir["divisa"] = _cMonedaEmpresa;
                         _dtResumen.Rows.Add(tdrAnadir);
                    }
                    tnAcumIva = tnAcumIva + lnSaldo;
               }
               _dtResumen.AcceptChanges();
          }

          /// <summary>
          /// Adds one line numbered after the entry's highest line, supplier LIQUIDAR; 'D' puts the
          /// amount in debe and any other code puts it in haber, the other side being zero.
          /// </summary>
          private void asientoNuevaLinea(Asientos toAsiento, String tcCuenta, String tcDefinicion, Decimal tnCambio, String tcDebeHaber, Decimal tnImporte)
          {
               AsientosLinea loLineaValoresIva = new AsientosLinea(toAsiento, null);
               int lnNumLinea = toAsiento._MaxLinea + 1;

               loLineaValoresIva._Linea = lnNumLinea;
               loLineaValoresIva._Cuenta = tcCuenta;
               loLineaValoresIva._Definicion = tcDefinicion;
               loLineaValoresIva._Cambio = tnCambio;
               loLineaValoresIva._Proveedor = "LIQUIDAR";

               if(tcDebeHaber == "D")
               {
                    loLineaValoresIva._Debe = tnImporte;
                    loLineaValoresIva._Haber = 0;
               }
               else
               {
                    loLineaValoresIva._Haber = tnImporte;
                    loLineaValoresIva._Debe = 0;
               }

               toAsiento._AddLinea(loLineaValoresIva);
          }
          #endregion

          #region Métodos y Funciones Publicos (para la interfaz)
          /// <summary>
          /// Enumerado que determina si se abonan las facturas, sólo las normales o sólo las rectificativas.
          /// </summary>
          public enum TipoFacturaEmitida
          {
               /// <summary>
               /// Todas las facturas.
               /// </summary>
               Normal,
               /// <summary>
               /// Sólo las facturas en negativo.
               /// </summary>
               Rectificativa
          }

          /// <summary>
          /// Ejecuta el proceso de la liquidación de IVA comprobando primero que se cumplan las condiciones necesarias.
          /// </summary>
          public override Boolean _Process()
          {
               // Runs the checks first so nothing is written when they fail, then the territory
               // passes; either failure returns false with _Error_Message set by the failing step.
               Boolean llOk = true;

               if(!liqIvaComprobacionesPrevias())
               {
                    return false;
               }
               if(!procesoLiqIvaEjecutar())
               {
                    llOk = false;
               }
               return llOk;
          }

          /// <summary>
          /// Comprueba si están cumplidas todas las condiciones necesarias para poder ejecutar el proceso.
          /// </summary>
          /// <returns>True para el caso de estar todas las condiciones cumplidas o false de lo contrario.
          /// </returns>
          public Boolean _ComprobacionesPrevias()
          {
               // Runs the same checks as _Process without settling anything; a failure leaves its
               // reason in _Error_Message.
               return liqIvaComprobacionesPrevias();
          }
          #endregion
     }
}

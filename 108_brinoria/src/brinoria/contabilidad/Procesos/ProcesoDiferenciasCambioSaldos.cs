/*
 * Computes exchange-rate differences on the current year's foreign-currency balances of client,
 * supplier and bank or cash accounts, and posts one two-line adjusting entry per account. _Process
 * queries entries grouped by account and movement type, joined with pending client and supplier
 * forecasts. It takes closing rates per currency, keeps accounts whose balance yields a nonzero
 * difference and runs the collection and payment forecast sub-processes. Their lines are folded
 * back in, per-account LineaSaldo values are built and a display table goes to the form. On
 * confirmation _Generar posts the sub-process entries and then the balance entries. _oCambios must
 * be filled before any balance is computed, and every posting outcome lands in _oDicResultados,
 * which _Process and OnProcessEnd read.
 */
using System.Data.SqlClient;
using System.Collections.Concurrent;

using brinoria.db;
using brinoria.images;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.contabilidad.Clases;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Unity.Resolution;
using brinoria.enumerations;
using System.Reflection;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;

namespace brinoria.contabilidad.Procesos
{
    public class ProcesoDiferenciasCambioSaldos : ProcesoDiferenciasCambio
    {
        /// <summary>
        /// Set when the user closes the results form without accepting; OnProcessEnd then shows
        /// neither errors nor a success message.
        /// </summary>
        private bool _CancelExecution = false;
        /// <summary>
        /// Filter controls captured in _SetDefaultValues; the account control gets a browse
        /// condition, and the date control's upper bound becomes the query's end date in _Process.
        /// </summary>
        private txtCuentaDesdeHasta _oCuentaDesdeHasta;
        private txtFechaDesdeHasta _oFechaDesdeHasta;
        /// <summary>
        /// Cache of level-3 account codes, loaded once by _CuentasNivel3 and kept for the life of
        /// the instance.
        /// </summary>
        private DataTable _oCuentasNivel3;
        /// <summary>
        /// Closing rate per currency built by _ObtenerCambios at the start of each run;
        /// _GetCambioCierre and the sub-listings read it, so it must be filled before any balance
        /// is computed.
        /// </summary>
        private List<AsientoCierreRegularizacion.CambioCierre> _oCambios;
        /// <summary>
        /// Rates supplied from outside through _CambiosPredefinidos; when not null, _ObtenerCambios
        /// returns this list as is instead of building rates from the data.
        /// </summary>
        private List<AsientoCierreRegularizacion.CambioCierre> _oCambiosCierre;
        /// <summary>
        /// Results of the last run: collection and payment forecast results first, then the balance
        /// result when there is one. _Generar and _ObtenerLineas read it.
        /// </summary>
        public List<ProcesoDiferenciasCambioResult> _ListaResultados { get; set; }
        private OrigenEjecucionProcesoDiferenciasCambio _oTipoOrigen;
        /// <summary>
        /// Normal runs derive the client and supplier accounts from the queried data; any other
        /// origin uses _CuentasCierreCliente and _CuentasCierreProveedor.
        /// </summary>
        public OrigenEjecucionProcesoDiferenciasCambio _TipoOrigen { get => _oTipoOrigen; set => _oTipoOrigen = value; }
        /// <summary>
        /// Used by non-Normal origins. When still null at the start of _Process, it is filled from
        /// the query with client accounts in a currency other than the company's; a value set
        /// beforehand is kept.
        /// </summary>
        public List<string> _CuentasCierreCliente { get; set; }
        public List<string> _CuentasCierreProveedor { get; set; }

        /// <summary>
        /// Write-only entry point for the predefined rates that _ObtenerCambios prefers over
        /// computed ones.
        /// </summary>
        public List<AsientoCierreRegularizacion.CambioCierre> _CambiosPredefinidos { set => _oCambiosCierre = value; }

		/// <summary>
		/// Fixes the base process type to Saldos, which _Generar and _ObtenerLineas use to tell
		/// this balance result from the collection and payment results.
		/// </summary>
		public ProcesoDiferenciasCambioSaldos() : base(TipoDiferenciaCambio.Saldos)
		{
		}

        public override string _ReportFile => "diferenciascambiosaldo.report";

        /// <summary>
        /// Read from the global settings on every access, so each query uses the company current at
        /// that moment.
        /// </summary>
        private string _Empresa => Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Level-3 codes that are client, supplier or bank/cash/currency roots. On first access it
        /// loads every NIVEL3 row, flags BANCO on the rows that are neither client nor supplier and
        /// pass CONTABILIDAD._EsBancoCajaDivisa, and drops the rest.
        /// </summary>
        private DataTable _CuentasNivel3
        {
            get
            {
                if (_oCuentasNivel3 == null)
                {
                    _oCuentasNivel3 = new DataTable();
                    // BANCO is selected as a constant false bit so the column exists in memory and
                    // can be set per row below.
                    DB.SQLExec($"SELECT CODIGO, CLIENTE, PROVEEDOR, CAST(0 as bit) as BANCO FROM {DB.SQLDatabase("GESTION", "NIVEL3")} ", ref _oCuentasNivel3);

                    // Only rows that are neither client nor supplier are tested, so a client or
                    // supplier root never gets the bank flag.
                    _oCuentasNivel3.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["CLIENTE"]) == false && Convert.ToBoolean(loRow["PROVEEDOR"]) == false).ToList().Where(f => CONTABILIDAD._EsBancoCajaDivisa(Convert.ToString(f["CODIGO"]))).ToList().ForEach(f => f["BANCO"] = 1);
                    // ToList materialises the rows before any removal, so the table is not changed
                    // while it is being enumerated.
                    _oCuentasNivel3.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["CLIENTE"]) == false && Convert.ToBoolean(loRow["PROVEEDOR"]) == false && Convert.ToBoolean(loRow["BANCO"]) == false).ToList().ForEach(f => _oCuentasNivel3.Rows.Remove(f));

                }
                return _oCuentasNivel3;
            }
        }
        /// <summary>
        /// Outcome of every posting attempt; _Process replaces it at the start of each run.
        /// _NumeroErrores, _NumeroRegistrosCreados and _ShowErrors count and list it.
        /// </summary>
        private List<ResultadoOperacionCreacionAsientos> _oDicResultados = new List<ResultadoOperacionCreacionAsientos>();
        /// <summary>
        /// Company currency, read once at construction and compared against each row's DIVISA
        /// throughout the calculation.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private Dictionary<string, string> _oDicNombreCuentas = new Dictionary<string, string>();

        /// <summary>
        /// Three-character prefix of the positive difference account, from settings with "768" as
        /// fallback; _ObtenerLines-style filtering in _ObtenerLineas matches lines by this prefix.
        /// The setting needs at least three characters for Substring(0, 3).
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioPositivas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam", "768")).Substring(0, 3);
        /// <summary>
        /// Prefix of the negative difference account, built the same way with "668" as fallback.
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioNegativas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam", "668")).Substring(0, 3);
        /// <summary>
        /// Set by _GenerarAsiento. When true, _ShowData opens the generated entries after posting;
        /// when false, OnProcessEnd reports how many were created instead.
        /// </summary>
        private bool _bPresentarAsientos = true;
        public List<ResultadoOperacionCreacionAsientos> _ResultadoOperacion => _oDicResultados;
        /// <summary>
        /// Failed posting outcomes of the current run; any value above zero makes _Process return
        /// false and OnProcessEnd show the errors.
        /// </summary>
        private int _NumeroErrores => _ObtenerResultados(false).Count;

        private int _NumeroRegistrosCreados => _ObtenerResultados(true).Count;

        /// <summary>
        /// Adjusts the filter controls before the form is used. When the date range contains today,
        /// its upper bound is cut to today. Example: range 01/01 to 31/12 with today 15/06 gives
        /// 01/01 to 15/06. The account control is then reset to the unrestricted group.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                _oFechaDesdeHasta = ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]);
                if (DateTime.TryParse(_oFechaDesdeHasta._Desde, out DateTime loFechaDesde) &&
                    DateTime.TryParse(_oFechaDesdeHasta._Hasta, out DateTime loFechaHasta))
                {
                    // Round-tripping through ToShortDateString drops the time of day, so today
                    // compares at midnight against the parsed range bounds.
                    if (DateTime.TryParse(DateTime.Now.ToShortDateString(), out DateTime loTodayDate))
                    {
                        if (loFechaDesde <= loTodayDate && loFechaHasta >= loTodayDate)
                        {
                            _oFechaDesdeHasta._Hasta = loTodayDate.ToShortDateString();
                        }
                    }
                }
            }
            // The account filter is reset only when both the account control and the
            // client/supplier combo option are present.
            if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta") && toControlsOpciones.ContainsKey("cmbTodasClienteProve"))
            {
                _oCuentaDesdeHasta = ((txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"]);
                // Index 0 falls to the default branch of _GetWhere, so both bounds can browse
                // every client, supplier and bank/cash root.
                _EstableceFiltros(0);
            }

            _CerrarForm = false;

        }
        /// <summary>
        /// Clears both account bounds and gives both lookups the same condition from _GetWhere, so
        /// a previously chosen account outside the group cannot stay selected.
        /// </summary>
        private void _EstableceFiltros(int tnIndex)
        {
            string lcWhere = _GetWhere(tnIndex);

            _oCuentaDesdeHasta._oFiltroDesde._Codigo = _oCuentaDesdeHasta._Desde = string.Empty;
            _oCuentaDesdeHasta._oFiltroHasta._Codigo = _oCuentaDesdeHasta._Hasta = string.Empty;
            _oCuentaDesdeHasta._oFiltroDesde._Browser_Condicion = lcWhere;
            _oCuentaDesdeHasta._oFiltroHasta._Browser_Condicion = lcWhere;
        }

        /// <summary>
        /// Builds an OR condition of account-prefix matches for a group: 1 clients, 2 suppliers, 3
        /// bank/cash/currency, anything else all of them. Client and supplier groups join their
        /// global root settings with the flagged level-3 codes; the bank group uses level-3 codes
        /// only.
        /// </summary>
        private string _GetWhere(int tnIndex, string tcNombreCampo = "CODIGO")
        {
            List<string> loListCamposGlobal;
            List<string> loListCamposNivel;
            switch (tnIndex)
            {
                case 1://Clientes
                    loListCamposGlobal = new List<string>()
                    {
                        "wc_cliente" ,
                        "wc_deudor" ,
                    };

                    loListCamposNivel = _CuentasNivel3.AsEnumerable().Where(loRowCuenta => Convert.ToBoolean(loRowCuenta["CLIENTE"]) == true)
                          .Select(loRowCuenta => Convert.ToString(loRowCuenta["CODIGO"])).ToList();
                    break;
                case 2://Proveedores
                    loListCamposGlobal = new List<string>()
                    {
                        "wc_proveed" ,
                        "wc_acreed" ,
                    };

                    loListCamposNivel = _CuentasNivel3.AsEnumerable().Where(loRowCuenta => Convert.ToBoolean(loRowCuenta["PROVEEDOR"]) == true)
                         .Select(loRowCuenta => Convert.ToString(loRowCuenta["CODIGO"])).ToList();
                    break;
                case 3: //Bancos, caja y divisa
                    loListCamposGlobal = new List<string>()
                    {
                    };
                    loListCamposNivel = _CuentasNivel3.AsEnumerable().Where(loRowCuenta => Convert.ToBoolean(loRowCuenta["BANCO"]) == true)
                         .Select(loRowCuenta => Convert.ToString(loRowCuenta["CODIGO"])).ToList();
                    break;
                default:
                    loListCamposGlobal = new List<string>()
                    {
                         "wc_cliente" ,
                        "wc_deudor" ,
                        "wc_proveed" ,
                        "wc_acreed" ,
                    };
                    loListCamposNivel = _CuentasNivel3.AsEnumerable().Select(loRowCuenta => Convert.ToString(loRowCuenta["CODIGO"])).ToList();
                    break;
            }
            return _GetWhereCuenta(loListCamposGlobal, loListCamposNivel, tcNombreCampo);
        }

        /// <summary>
        /// Turns global setting names and literal codes into "field LIKE 'xyz%'" terms and joins
        /// them with OR. Setting names are resolved through EW_GLOBAL first. Repeated terms appear
        /// once and empty ones are dropped. Example: wc_cliente holding 4300000 and a level-3 code
        /// 430 both give one "CODIGO LIKE '430%' ". With nothing usable the result is an empty
        /// string.
        /// </summary>
        private string _GetWhereCuenta(List<string> toListCamposGlobal, List<string> toListCamposNivel, string tcNombreCampo = "CODIGO")
        {
            List<string> loListCamposGlobal = new List<string>();

            toListCamposGlobal.ForEach(f => { loListCamposGlobal.Add(_GetWherecampoGlobal(Convert.ToString(EW_GLOBAL._GetVariable(f.TrimEnd())), tcNombreCampo)); });
            toListCamposNivel.ForEach(f => {
                loListCamposGlobal.Add(_GetWherecampoGlobal(f.TrimEnd(), tcNombreCampo));
            });
            return string.Join(" OR ", loListCamposGlobal.Distinct().Where(f => !string.IsNullOrEmpty(f.Trim())));
        }
        /// <summary>
        /// Returns a prefix match on the first three characters, with single quotes doubled for
        /// SQL. Codes shorter than three characters give an empty string, which _GetWhereCuenta
        /// discards. Example: "4300001" gives "CODIGO LIKE '430%' ".
        /// </summary>
        private string _GetWherecampoGlobal(string tcCodigo, string tcNombreCampo = "CODIGO")
        {
            if (tcCodigo.Length < 3)
            {
                return "";
            }
            string lcCodigo = tcCodigo.Substring(0, 3).Replace("'", "''");
            return $"{tcNombreCampo} LIKE '{lcCodigo}%' ";
        }
        /// <summary>
        /// Date of the rates and of the posted entries. It is kept in _Opciones under "dewdate" and
        /// falls back to the current moment when the option is absent; the setter adds the key or
        /// overwrites it.
        /// </summary>
        public DateTime _FechaProceso
        {
            get => !_Opciones.ContainsKey("dewdate") ? DateTime.Now : (DateTime)_Opciones["dewdate"];
            set
            {
                if (_Opciones.ContainsKey("dewdate"))
                {
                    _Opciones["dewdate"] = value;
                }
                else
                {
                    _Opciones.Add("dewdate", value);
                }
            }
        }

        /// <summary>
        /// Runs the whole calculation. It reads the year's entries, revalues the forecasts, merges
        /// the results into the balances, asks the user for confirmation and posts. It returns true
        /// only when no posting failed. Exceptions are logged and the method then returns false.
        /// </summary>
        public override bool _Process()
        {
            // Per-run state is reset first, so results and entries from a previous run never mix
            // into this one.
            DataTable loDt = new DataTable();
            _CancelExecution = false;
            _oDicResultados = new List<ResultadoOperacionCreacionAsientos>();
            _AsientosGenerados.Clear();
            try
            {
                _lisObservadores.ForEach(loEle => { loEle.OnStart(); });
                // Time is stripped so the rate lookups and the entries use the plain date.
                DateTime loFechaCambio = new DateTime(_FechaProceso.Year, _FechaProceso.Month, _FechaProceso.Day);
                // The range defaults to the whole fiscal year of DB.Ejercicio_EW; only the upper
                // bound can come from the date control.
                DateTime? loFechaDesde = new DateTime(Convert.ToInt32(DB.Ejercicio_EW), 01, 01);
                DateTime? loFechaHasta = new DateTime(Convert.ToInt32(DB.Ejercicio_EW), 12, 31);
                if (_oFechaDesdeHasta != null && _oFechaDesdeHasta._Hasta != null && !string.IsNullOrEmpty(_oFechaDesdeHasta._Hasta))
                {
                    loFechaHasta = DateTime.Parse(_oFechaDesdeHasta._Hasta);
                }
                string lcWhereCuentaOrigen;
                string lcWhereCuentaFiltroSaldos = _DivisaConfig.ObtenerFiltroDivisa("a.divisa", "");
                // The currency filter from _DivisaConfig is used with its first four characters
                // removed. Without one, any currency other than the company's qualifies.
                lcWhereCuentaFiltroSaldos = !string.IsNullOrEmpty(lcWhereCuentaFiltroSaldos) ? lcWhereCuentaFiltroSaldos.Substring(4) : $" a.divisa <> {DB.SQLString(_cMonedaEmpresa)}";
                // Two conditions are built per group. lcWhereCuentaOrigen matches earlier
                // exchange-difference entries of that group. lcWhereCuentaFiltroSaldos narrows the
                // currency filter to the group's accounts. A row is read when either one matches.
                switch (_Opcion_Entero("nTodasClienteProve"))
                {
                    case 1: //clientes
                        // An account counts as a client when its level-3 root is flagged, or when
                        // it matches the wc_cliente or wc_deudor roots.
                        string lcWhereCuentaCliente = $"(ni.CLIENTE = 1 OR {_GetWhereCuenta(new List<string>() { "wc_cliente", "wc_deudor", }, new List<string>(), "a.CUENTA")})";
                        lcWhereCuentaOrigen = $"((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCobro}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCierreCobro}) AND {lcWhereCuentaCliente})";
                        lcWhereCuentaFiltroSaldos += $" AND {lcWhereCuentaCliente}";
                        break;
                    case 2: //proveedores
                        string lcWhereCuentaProveedor = $"( ni.PROVEEDOR = 1 OR {_GetWhereCuenta(new List<string>() { "wc_proveed", "wc_acreed" }, new List<string>(), "a.CUENTA")})";
                        lcWhereCuentaOrigen = $"((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioPago}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCierrePago}) AND {lcWhereCuentaProveedor}) ";
                        lcWhereCuentaFiltroSaldos += $" AND {lcWhereCuentaProveedor}";
                        break;
                    case 3: //BANCO CAJA DIVISA
                        // The bank branch uses the fixed roots 571, 573 and 575 here, while
                        // _CuentasNivel3 relies on CONTABILIDAD._EsBancoCajaDivisa.
                        string lcWhereCuentaDivisa = $"( {_GetWhereCuenta(new List<string>() { }, new List<string>() { "571", "573", "575" }, "a.CUENTA")})";
                        lcWhereCuentaOrigen = $"((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioBancoCaja}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioBancoCajaCierre}) AND {lcWhereCuentaDivisa}) ";
                        lcWhereCuentaFiltroSaldos += $" AND {lcWhereCuentaDivisa}";
                        break;
                    default://TODAS
                        // The default branch ORs the three group conditions, both for earlier
                        // difference entries and for the balance filter.
                        lcWhereCuentaCliente = $"(ni.CLIENTE = 1 OR {_GetWhereCuenta(new List<string>() { "wc_cliente", "wc_deudor", }, new List<string>(), "a.CUENTA")})";
                        lcWhereCuentaOrigen = $"((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCobro}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCierreCobro}) AND {lcWhereCuentaCliente})";

                        lcWhereCuentaProveedor = $"( ni.PROVEEDOR = 1 OR {_GetWhereCuenta(new List<string>() { "wc_proveed", "wc_acreed" }, new List<string>(), "a.CUENTA")})";
                        lcWhereCuentaOrigen += $" OR ((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioPago}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioCierrePago}) AND {lcWhereCuentaProveedor}) ";

                        lcWhereCuentaDivisa = $"( {_GetWhereCuenta(new List<string>() { }, new List<string>() { "571", "573", "575" }, "a.CUENTA")})";
                        lcWhereCuentaOrigen += $" OR ((TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioBancoCaja}  OR TIPO_MOV = {(int)AsientoTipoMov.DiferenciasCambioBancoCajaCierre}) AND {lcWhereCuentaDivisa}) ";


                        lcWhereCuentaFiltroSaldos += $" AND ({lcWhereCuentaCliente} OR {lcWhereCuentaProveedor} OR {lcWhereCuentaDivisa})";
                        break;
                }

                // Pending client forecasts only: not merged, not yet posted, not unpaid, and with
                // no bank, promissory note or remittance.
                string lcFilPreviCl = $" and previ.refundir = '' and previ.asi = '' and previ.impagado = 0 and previ.banco = '' and previ.pagare = '' and previ.remesa = 0";
                // Pending supplier forecasts only: not merged, not posted, not paid, not remitted
                // and with no payment number.
                string lcFilPreviPr = $" and previs.refundir ='' and previs.asi='' and previs.pagada <> 'S' and previs.remesa = 0 and  previs.num_pag = '' ";
                // Sums per account and movement type. Rows matching lcWhereCuentaOrigen count 0 in
                // DEBEDIV and HABERDIV, so earlier adjustments add only company-currency amounts.
                // Forecasts are summed per invoice and joined on account, company and invoice.
                // NIVEL3 is joined only for client or supplier roots, so bank accounts get null
                // CLIENTE and PROVEEDOR. Entry types 2 and 3 are excluded. SIMBOLO, NOMBREDIVISA
                // and ABREV start empty for _TransformData to fill.
                DB.SQLExec($@" SELECT a.EMPRESA, a.CUENTA, cue.NOMBRE, a.TIPO_MOV as TIPO_MOV, MAX(a.DIVISA) as DIVISA, SUM(a.DEBE) as DEBE, SUM(a.HABER) as HABER, SUM({DB.SQLIif(lcWhereCuentaOrigen, "0", "a.DEBEDIV")}) as DEBEDIV, SUM({DB.SQLIif(lcWhereCuentaOrigen, "0", "a.HABERDIV")}) as HABERDIV, SUM(previ.IMPORTEC) as IMPORTEC, SUM(previ.IMPORTEDIVC) as IMPORTEDIVC, SUM(previs.IMPORTEP) as IMPORTEP, SUM(previs.IMPORTEDIVP) as IMPORTEDIVP, ni.CLIENTE, ni.PROVEEDOR, '' AS SIMBOLO, '' as NOMBREDIVISA, '' as ABREV
	FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} a 
	INNER JOIN {DB.SQLDatabase("GESTION", "CUENTAS")} cue ON a.CUENTA = cue.CODIGO 
	LEFT JOIN  {DB.SQLDatabase("GESTION", "NIVEL3")} ni ON SUBSTRING(a.CUENTA, 1, 3) = ni.CODIGO AND (ni.CLIENTE = 1 OR ni.PROVEEDOR = 1) 
	LEFT JOIN  (SELECT CLIENTE, EMPRESA, FACTURA, SUM(previ.IMPORTE) as IMPORTEC, SUM(previ.IMPORTEDIV) as IMPORTEDIVC FROM {DB.SQLDatabase("COMUNES", "PREVI_CL")} previ WHERE previ.EMPRESA = {DB.SQLString(_Empresa)} 
	{lcFilPreviCl} GROUP BY EMPRESA, CLIENTE, FACTURA ) as previ ON previ.CLIENTE = a.CUENTA AND previ.EMPRESA = a.EMPRESA AND previ.FACTURA = a.FACTURA 
	LEFT JOIN  (SELECT PROVEEDOR, EMPRESA, FACTURA, SUM(previs.IMPORTE) as IMPORTEP, SUM(previs.IMPORTEDIV) as IMPORTEDIVP FROM {DB.SQLDatabase("COMUNES", "PREVIS")} previs WHERE previs.EMPRESA = {DB.SQLString(_Empresa)} {lcFilPreviPr} GROUP BY EMPRESA, PROVEEDOR, FACTURA ) as previs ON previs.PROVEEDOR = a.CUENTA AND previs.EMPRESA = a.EMPRESA AND previs.FACTURA = a.FACTURA
	WHERE a.EMPRESA = {DB.SQLString(_Empresa)} AND a.TIPO <> 2 AND a.TIPO <> 3 
	 AND a.Fecha >= {DB.SQLString(loFechaDesde)} AND a.Fecha <=  {DB.SQLString(loFechaHasta)}
		{_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "a", "cuenta", Listados._Operador_Condicional.And, false)} 
	AND (({lcWhereCuentaFiltroSaldos}) OR ({lcWhereCuentaOrigen})) 
	GROUP BY a.EMPRESA, a.CUENTA, cue.NOMBRE, ni.CLIENTE, ni.PROVEEDOR, a.TIPO_MOV  ", ref loDt);

                // ?? keeps lists set before the run and fills them only when still null; rows with
                // null flags or in the company currency are skipped.
                _CuentasCierreCliente = _CuentasCierreCliente ?? loDt.AsEnumerable().Where(loRow => !loRow.IsNull("CLIENTE") && Convert.ToBoolean(loRow["CLIENTE"]) && Convert.ToString(loRow["DIVISA"]) != _cMonedaEmpresa).Select(loRow => Convert.ToString(loRow["CUENTA"])).ToList();
                _CuentasCierreProveedor = _CuentasCierreProveedor ?? loDt.AsEnumerable().Where(loRow => !loRow.IsNull("PROVEEDOR") && Convert.ToBoolean(loRow["PROVEEDOR"]) && Convert.ToString(loRow["DIVISA"]) != _cMonedaEmpresa).Select(loRow => Convert.ToString(loRow["CUENTA"])).ToList();

                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", 5, string.Empty)); });

                // Rates must exist before _CalcularCuentasDiferenciasSaldos, because every
                // LineaSaldo takes its rate from _GetCambioCierre.
                _oCambios = _ObtenerCambios(loDt, loFechaCambio);

                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", 10, string.Empty)); });

                // Keeps only rows of accounts whose balance gives a nonzero difference. The call
                // also rewrites or removes earlier difference rows in loDt through
                // _CalcularSaldos.
                loDt = _CalcularCuentasDiferenciasSaldos(loDt);

                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", 15, string.Empty)); });

                // With no remaining rows, a Normal run ends without results. A non-Normal run
                // still computes forecast differences for the preset accounts.
                if (loDt.Rows.Count > 0)
                {
                    List<ProcesoDiferenciasCambioResult> loListResults = _CalcularAsientoDiferenciasCambio(loDt, loFechaCambio, loFechaDesde, loFechaHasta, _oTipoOrigen);

                    _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Calculando diferencias de cambio", 50, "Calculando diferencias de cambio")); });

                    // Each forecast difference line becomes an extra row of loDt. The row is typed
                    // as a collection or payment difference, so the next _CalcularSaldos passes it
                    // through _TransformData. That keeps its company amount and zeroes its
                    // currency amount, so the balance reflects the pending forecast adjustments.
                    loListResults.ForEach(f => _TransformDataDiferencias(f, loDt));

                    // Second balance pass, now including the forecast adjustments added just
                    // above.
                    List<LineaSaldo> loSaldos = _CalcularSaldos(loDt);

                    DataTable loDtRes = _CreateDataTable();

                    if (loSaldos.Count > 0)
                    {
                        decimal lnCont = 0;
                        // Progress share per account is integer 20 divided by the count before the
                        // cast. 1 account gives 20, 3 give 6, and more than 20 give 0, leaving the
                        // bar at 50.
                        decimal lncountpercentage = (decimal)(20 / loSaldos.Count);

                        foreach (LineaSaldo loSaldoDif in loSaldos)
                        {
                            DataRow lDr = loDtRes.NewRow();
                            Divisa loDivisa = loSaldoDif._Divisa;
                            // Accounts with a zero difference get no row but still advance the
                            // progress.
                            if (loSaldoDif.Diferencia != 0)
                            {
                                // On a sign mismatch between company and currency amounts,
                                // currency, symbol and rates are blanked and the difference
                                // becomes 0; _Generar later skips rows whose error flag is set.
                                bool lbError = loSaldoDif._Error;
                                lDr["cuenta"] = loSaldoDif.Cuenta;
                                lDr["nombre_cuenta"] = loSaldoDif.Definicion;
                                lDr["divisa"] = lbError ? "" : loSaldoDif.CodigoDivisa;
                                lDr["simbolo"] = lbError ? "" : loSaldoDif.SimboloDivisa;
                                // Amounts are stored as text formatted with the account currency's
                                // amount mask; only cambio, cambio_completo, cotiza and the enum
                                // columns keep typed values.
                                lDr["saldo"] = loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.Acumulado);
                                lDr["saldo_divisa"] = (loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.AcumuladoDiv));
                                lDr["previsiones"] = loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.EsCliente ? loSaldoDif.ImporteC : loSaldoDif.ImporteP);
                                lDr["previsiones_divisa"] = loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.EsCliente ? loSaldoDif.ImporteCDiv : loSaldoDif.ImportePDiv);
                                lDr["importe"] = loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.ImporteCalculado);
                                lDr["divisa_importe"] = loDivisa._MascaraImporte.StringFormatNet(loSaldoDif.ImporteDivCalculado);
                                // Shown rates use six decimals and are 0 when only the
                                // company-currency balance is left or the row is in error;
                                // cambio_completo keeps the unrounded ratio.
                                lDr["cambio"] = string.Format("{0:0.000000}", loSaldoDif.DescuadreMonedaEmpresa || lbError ? 0 : loSaldoDif.Cambio);
                                lDr["cotiza"] = string.Format("{0:0.000000}", loSaldoDif.DescuadreMonedaEmpresa || lbError ? 0 : loSaldoDif.CambioFecha);
                                lDr["cambio_completo"] = (loSaldoDif.Cambio);
                                lDr["diferencia"] = (lbError ? 0 : loSaldoDif.Diferencia);
                                lDr["tipo"] = loSaldoDif.EsCliente ? Tipo.Cliente :
                                     loSaldoDif.EsProveedor ? Tipo.Proveedor : Tipo.Banco;
                                // Set only for company-currency residues; otherwise SinDefinir
                                // lets _ObtenerAsiento pick the account from the sign of the
                                // difference.
                                lDr["tipocuenta"] = _GetTipoCuentaDiferencia(loSaldoDif);
                                lDr["error"] = lbError;
                                loDtRes.Rows.Add(lDr);
                            }
                            lnCont += lncountpercentage;
                            _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Calculando diferencias de saldos", 50 + Convert.ToInt32(lnCont), "Calculando diferencias de saldos")); });
                        }
                        // The balance result is appended after the collection and payment results,
                        // so it is the last item in _ListaResultados.
                        loListResults.Add(new ProcesoDiferenciasCambioResult(loDtRes, this));
                    }
                    _ListaResultados = loListResults;
                    // A false return means the user closed the form without accepting; flagging
                    // the cancel keeps OnProcessEnd silent.
                    if (!_ShowData())
                    {
                        _CancelExecution = true;
                        return false;
                    }
                }
                else if (_oTipoOrigen == OrigenEjecucionProcesoDiferenciasCambio.Cierre)
                {
                    // Only the forecast results are kept here; there is no balance table to show
                    // or post.
                    _ListaResultados = _CalcularAsientoDiferenciasCambio(loDt, loFechaCambio, loFechaDesde, loFechaHasta, _oTipoOrigen);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and ends the run with false; results already added to
                // _oDicResultados stay.
                DB.Registrar_Error(ex);
                return false;
            }
            // Success means no failed posting was recorded, including failures reported by the
            // collection and payment sub-processes.
            return _NumeroErrores == 0;
        }

        /// <summary>
        /// Decides the counter-account kind only for company-currency residues. A positive residue
        /// maps to Negativa and a negative or zero one to Positiva. Every other line stays
        /// SinDefinir.
        /// </summary>
        private TipoCuentaDiferencias _GetTipoCuentaDiferencia(LineaSaldo loSaldoDif)
        {
            TipoCuentaDiferencias loTipo = TipoCuentaDiferencias.SinDefinir;

            if (loSaldoDif.DescuadreMonedaEmpresa)
            {
                loTipo = loSaldoDif.ImporteCalculado > 0 ? TipoCuentaDiferencias.Negativa : TipoCuentaDiferencias.Positiva;
            }
            return loTipo;
        }

        /// <summary>
        /// Stored in the tipocuenta column and read back by _ObtenerAsiento to force the positive
        /// or negative difference account.
        /// </summary>
        private enum TipoCuentaDiferencias
        {
            SinDefinir,
            Positiva,
            Negativa,
        }
        /// <summary>
        /// Balance of one account in one currency. Debe, Haber, their currency amounts and the
        /// forecast totals are set once; net amounts, rate, difference and error are recomputed
        /// from them on every read.
        /// </summary>
        public class LineaSaldo
        {
            AsientoCierreRegularizacion.CambioCierre oCambioCierre;
            /// <summary>
            /// Assigning a rate also sets _Divisa from it; SimboloDivisa, Diferencia and the amount
            /// formatting in _Process all read _Divisa.
            /// </summary>
            public AsientoCierreRegularizacion.CambioCierre CambioCierre
            {
                get => oCambioCierre;
                set
                {
                    oCambioCierre = value;
                    _Divisa = value._Divisa;
                }
            }
            public string SimboloDivisa
            {
                get
                {
                    return _Divisa._ObtenerSimboloDivisa();
                }
            }
            /// <summary>
            /// Closing rate for the balance's currency, or 1 when no rate was found.
            /// </summary>
            public decimal CambioFecha
            {
                get
                {
                    if (CambioCierre == null)
                    {
                        return 1;
                    }
                    return CambioCierre._CambioCierre;
                }
            }
            /// <summary>
            /// Revaluation of the net amounts at the closing rate against their own implied rate,
            /// with the sign rule of the account type; clients take precedence over suppliers, and
            /// anything else is treated as a bank.
            /// </summary>
            public decimal Diferencia => _CalculaDiferencia(EsCliente ? Tipo.Cliente : EsProveedor ? Tipo.Proveedor : Tipo.Banco, ImporteCalculado, ImporteDivCalculado, CambioFecha, CambioCalculado, _Divisa._Decimales);

            /// <summary>
            /// True when the net company and currency amounts have opposite signs. Example:
            /// ImporteCalculado 100 with ImporteDivCalculado -80 is an error; a zero on either side
            /// never is.
            /// </summary>
            public bool _Error => (ImporteCalculado > 0 && ImporteDivCalculado < 0) || (ImporteCalculado < 0 && ImporteDivCalculado > 0);

            /// <summary>
            /// Net balance after removing pending forecasts: client forecasts for clients, supplier
            /// forecasts for all other accounts.
            /// </summary>
            public decimal ImporteCalculado => _CalculaImporte(Acumulado, EsCliente ? ImporteC : ImporteP, EsCliente);
            public decimal ImporteDivCalculado => _CalculaImporte(AcumuladoDiv, EsCliente ? ImporteCDiv : ImportePDiv, EsCliente);
            /// <summary>
            /// Implied rate of the net balance, as an absolute ratio of company to currency amount.
            /// A zero currency amount divides by 1. Example: 1100 over 1000 gives 1.1.
            /// </summary>
            public decimal CambioCalculado => Math.Abs(ImporteCalculado / (ImporteDivCalculado == 0 ? 1 : ImporteDivCalculado));
            /// <summary>
            /// Same ratio as CambioCalculado; it feeds the cambio and cambio_completo display
            /// columns.
            /// </summary>
            public decimal Cambio => Math.Abs(ImporteCalculado / (ImporteDivCalculado == 0 ? 1 : ImporteDivCalculado));
            public string Cuenta { get; set; }
            public string Definicion { get; set; }
            public string CodigoDivisa { get; set; }
            public decimal Debe { get; set; }
            public decimal Haber { get; set; }
            public decimal DebeDiv { get; set; }
            public decimal HaberDiv { get; set; }
            public decimal ImporteC { get; set; }
            public decimal ImporteP { get; set; }
            public decimal ImporteCDiv { get; set; }
            public decimal ImportePDiv { get; set; }
            public decimal Acumulado { get; set; }
            public decimal AcumuladoDiv { get; set; }
            public bool EsCliente { get; set; }
            public bool EsProveedor { get; set; }
            public bool EsBanco { get; set; }
            /// <summary>
            /// True when a company-currency amount remains while the currency side is settled. For
            /// clients, balance minus forecasts is nonzero in company currency and zero in
            /// currency. Suppliers use the absolute balances. Otherwise: equal currency debits and
            /// credits with unequal company debits and credits. Example: Debe 1000, Haber 980,
            /// DebeDiv 800, HaberDiv 800 gives true with a residue of 20.
            /// </summary>
            public bool DescuadreMonedaEmpresa
            {
                get
                {
                    if (EsCliente && (Acumulado - ImporteC) != 0 && (AcumuladoDiv - ImporteCDiv) == 0)
                        return true;
                    if (EsProveedor && ((Acumulado > 0 ? Acumulado : Acumulado * -1) - ImporteP) != 0 && ((AcumuladoDiv > 0 ? AcumuladoDiv : AcumuladoDiv * -1) - ImportePDiv) == 0)
                        return true;
                    return (DebeDiv - HaberDiv) == 0 && (Debe - Haber) != 0;
                }
            }

            public Divisa _Divisa { get; set; }

            /// <summary>
            /// Subtracts forecasts only when they have the balance's sign and do not exceed it.
            /// Supplier forecasts are negated first. Example: client balance 1000 with forecasts
            /// 400 gives 600. Supplier balance -1000 with forecasts 400 gives -600. With forecasts
            /// of 1200 the balance is returned unchanged.
            /// </summary>
            private decimal _CalculaImporte(decimal tnAcumulado, decimal tnPrev, bool tbEsCliente)
            {
                if (!_MismoSigno(tnAcumulado, tnPrev, tbEsCliente)
                    || PrevisionesMayorSaldo(tnAcumulado, tnPrev, tbEsCliente))
                {
                    return tnAcumulado;
                }
                return tnAcumulado - (!tbEsCliente ? (tnPrev * -1) : tnPrev);
            }
            /// <summary>
            /// Supplier forecasts are compared negated, since supplier balances are credit
            /// (negative) while forecasts are positive. A zero on either side never counts as the
            /// same sign.
            /// </summary>
            private bool _MismoSigno(decimal tnAcumulado, decimal tnPrev, bool tbEsCliente)
            {
                if (!tbEsCliente)
                {
                    tnPrev = tnPrev * -1;
                }
                return (tnAcumulado < 0 && tnPrev < 0) || (tnAcumulado > 0 && tnPrev > 0);
            }
            /// <summary>
            /// Compares absolute values, so only the size matters. Example: balance -300 with
            /// forecasts 500 gives true.
            /// </summary>
            private bool PrevisionesMayorSaldo(decimal tnAcumulado, decimal tnPrev, bool tbEsCliente)
            {

                if (tnAcumulado < 0)
                {
                    tnAcumulado = tnAcumulado * -1;
                }
                if (tnPrev < 0)
                {
                    tnPrev = tnPrev * -1;
                }
                return tnPrev > tnAcumulado;

            }
            /// <summary>
            /// A company-currency residue returns the whole residue with a sign taken from Debe
            /// against Haber. Otherwise the difference is the net amount minus the currency amount
            /// at the closing rate, rounded to the currency's decimals. The sign is then forced
            /// from the rate movement and the balance's sign.
            /// </summary>
            private decimal _CalculaDiferencia(Tipo toTipo, decimal tnImporte, decimal tnImporteDiv, decimal tnCambioActual, decimal tnCambioSaldo, int tnDecimales)
            {

                decimal lnDiferencia;
                if (DescuadreMonedaEmpresa)
                {

                    // Residue case example: a client with a residue of 20 and Debe above Haber
                    // returns -20; a supplier in the same situation keeps 20.
                    lnDiferencia = tnImporte;
                    if (toTipo == Tipo.Proveedor || toTipo == Tipo.Banco)
                    {
                        if (tnImporte > 0 && Haber > Debe)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnImporte < 0 && Haber < Debe)
                        {
                            lnDiferencia *= -1;
                        }
                    }
                    else
                    {
                        if (tnImporte > 0 && Haber < Debe)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnImporte < 0 && Haber > Debe)
                        {
                            lnDiferencia *= -1;
                        }
                    }
                }
                else
                {
                    // Example: net 1000 in company currency against 1000 in currency at closing
                    // rate 1.1 gives 1000 - 1100 = -100, with an implied rate of 1.0.
                    lnDiferencia = FUNCTIONS._Round(tnImporte - (tnImporteDiv * tnCambioActual), tnDecimales);
                    // For clients a rising rate on a debit balance ends positive: the -100 of the
                    // example becomes +100. A falling rate on a debit balance ends negative.
                    if (toTipo == Tipo.Cliente)
                    {
                        if (tnCambioActual > tnCambioSaldo && tnImporte > 0 && lnDiferencia < 0)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnCambioActual > tnCambioSaldo && tnImporte < 0 && lnDiferencia > 0)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnCambioActual < tnCambioSaldo && tnImporte > 0 && lnDiferencia > 0)
                        {
                            lnDiferencia *= -1;
                        }

                        else if (tnCambioActual < tnCambioSaldo && tnImporte < 0 && lnDiferencia < 0)
                        {
                            lnDiferencia *= -1;
                        }
                    }
                    else
                    {
                        // For suppliers and banks the rule is mirrored. Example: net -1000 against
                        // -1000 at rate 1.1 gives +100, which stays positive and later posts to
                        // the negative difference account.
                        if (tnCambioActual > tnCambioSaldo && tnImporte > 0 && lnDiferencia > 0)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnCambioActual > tnCambioSaldo && tnImporte < 0 && lnDiferencia < 0)
                        {
                            lnDiferencia *= -1;
                        }
                        else if (tnCambioActual < tnCambioSaldo && tnImporte > 0 && lnDiferencia < 0)
                        {
                            lnDiferencia *= -1;
                        }

                        else if (tnCambioActual < tnCambioSaldo && tnImporte < 0 && lnDiferencia > 0)
                        {
                            lnDiferencia *= -1;
                        }
                    }
                }

                return lnDiferencia;
            }
        }
        /// <summary>
        /// Builds the balances to revalue. Earlier difference rows are first grouped per account
        /// and passed to _TransformData, which edits or removes them in toDt. Rows are then grouped
        /// by account, name and currency. Groups whose currency and company nets are both zero are
        /// dropped. The rest become LineaSaldo values ordered by account, with their rate, filtered
        /// by _CumpleCondicion.
        /// </summary>
        private List<LineaSaldo> _CalcularSaldos(DataTable toDt)
        {
            toDt.AsEnumerable().Where(loRow => _EsDiferenciaCambio(Convert.ToInt32(loRow["tipo_mov"])))?.GroupBy(loRow => new { cuenta = Convert.ToString(loRow["cuenta"]) }).
                                            Select(g => new { cuenta = g.Key.cuenta, Rows = g.ToList() })?.ToList()?.
                                            ForEach(f => _TransformData(f.cuenta, f.Rows, toDt));

            // Client and supplier flags are taken as the maximum over the group, so one flagged
            // row marks the whole account; an account with neither flag is a bank.
            List<LineaSaldo> loSaldoDif = toDt.AsEnumerable().
                                                       GroupBy(loRow => new { cuenta = Convert.ToString(loRow["CUENTA"]), nombre = Convert.ToString(loRow["nombre"]), divisa = Convert.ToString(loRow["divisa"]) }).
                                                        Select(g =>
                                                                 new
                                                                 {
                                                                     Cuenta = g.Key.cuenta,
                                                                     Definicion = g.Key.nombre,
                                                                     Divisa = g.Key.divisa,
                                                                     Debe = g.Sum(f => Convert.ToDecimal(f["debe"])),
                                                                     Haber = g.Sum(f => Convert.ToDecimal(f["haber"])),
                                                                     DebeDiv = g.Sum(f => Convert.ToDecimal(f["debediv"])),
                                                                     HaberDiv = g.Sum(f => Convert.ToDecimal(f["haberdiv"])),
                                                                     ImporteC = g.Sum(f => f.IsNull("importec") ? 0 : Convert.ToDecimal(f["importec"])),
                                                                     ImporteP = g.Sum(f => f.IsNull("importep") ? 0 : Convert.ToDecimal(f["importep"])),
                                                                     ImporteCDiv = g.Sum(f => f.IsNull("importedivc") ? 0 : Convert.ToDecimal(f["importedivc"])),
                                                                     ImportePDiv = g.Sum(f => f.IsNull("importedivp") ? 0 : Convert.ToDecimal(f["importedivp"])),
                                                                     EsCliente = Convert.ToBoolean(g.Max(f => f.IsNull("cliente") ? 0 : Convert.ToInt32(f["cliente"]))),
                                                                     EsProveedor = Convert.ToBoolean(g.Max(f => f.IsNull("proveedor") ? 0 : Convert.ToInt32(f["proveedor"]))),
                                                                 }).ToList().
                                                          Where(loLin => loLin.HaberDiv - loLin.DebeDiv != 0 || (loLin.HaberDiv - loLin.DebeDiv == 0 && (loLin.Haber - loLin.Debe) != 0)).
                                                          GroupBy(loLin => new { loLin.Cuenta, loLin.Definicion, loLin.Divisa }).
                                                          OrderBy(g => g.Key.Cuenta).
                                                                Select(g => new LineaSaldo()
                                                                {
                                                                    Cuenta = g.Key.Cuenta,
                                                                    Definicion = g.Key.Definicion,
                                                                    CodigoDivisa = g.Key.Divisa,
                                                                    Debe = g.Sum(f => f.Debe),
                                                                    Haber = g.Sum(f => f.Haber),
                                                                    DebeDiv = g.Sum(f => f.DebeDiv),
                                                                    HaberDiv = g.Sum(f => f.HaberDiv),
                                                                    ImporteC = g.Sum(f => f.ImporteC),
                                                                    ImporteP = g.Sum(f => f.ImporteP),
                                                                    ImporteCDiv = g.Sum(f => f.ImporteCDiv),
                                                                    ImportePDiv = g.Sum(f => f.ImportePDiv),
                                                                    Acumulado = g.Sum(f => f.Debe) - g.Sum(f => f.Haber),
                                                                    AcumuladoDiv = g.Sum(f => f.DebeDiv) - g.Sum(f => f.HaberDiv),

                                                                    EsCliente = g.Max(f => f.EsCliente),
                                                                    EsProveedor = g.Max(f => f.EsProveedor),
                                                                    EsBanco = !g.Max(f => f.EsCliente) && !g.Max(f => f.EsProveedor),
                                                                    CambioCierre = _GetCambioCierre(g.Key.Divisa),
                                                                }).ToList().
                                                          Where(loSaldoDif => _CumpleCondicion(loSaldoDif))?.ToList();

            return loSaldoDif;
        }

        /// <summary>
        /// Clients and suppliers are kept when forecasts do not exactly cover the balance. That
        /// holds when the balance has the opposite sign to the forecasts, or when the company or
        /// currency amount differs from them. Banks are always kept. Anything else is kept only
        /// with a company-currency residue.
        /// </summary>
        private bool _CumpleCondicion(LineaSaldo loSaldoDif)
        {
            // Example: a client balance of 1000 with 800 in currency, fully covered by forecasts
            // of 1000 and 800, is dropped here.
            if (loSaldoDif.EsCliente)
            {
                //Cuando no coincide las previsiones con el saldo
                if ((loSaldoDif.Acumulado < 0 && (loSaldoDif.ImporteC) > 0)
                    || (loSaldoDif.Acumulado - (loSaldoDif.ImporteC)) != 0
                    || (loSaldoDif.AcumuladoDiv - (loSaldoDif.ImporteCDiv)) != 0)
                {
                    return true;
                }
            }
            if (loSaldoDif.EsProveedor)
            {
                //Cuando no coincide las previsiones con el saldo
                if ((loSaldoDif.Acumulado > 0 && (loSaldoDif.ImporteP) > 0)
                    || ((loSaldoDif.Acumulado > 0 ? loSaldoDif.Acumulado : loSaldoDif.Acumulado * -1) - (loSaldoDif.ImporteP)) != 0
                    || ((loSaldoDif.AcumuladoDiv > 0 ? loSaldoDif.AcumuladoDiv : loSaldoDif.AcumuladoDiv * -1) - (loSaldoDif.ImportePDiv)) != 0)
                {
                    return true;
                }
            }
            if (loSaldoDif.EsBanco)
            {
                return true;
            }
            if ((loSaldoDif.HaberDiv - loSaldoDif.DebeDiv) == 0 && (loSaldoDif.Haber - loSaldoDif.Debe) != 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// True for the six collection, payment and bank/cash difference movement types, in their
        /// normal and closing variants. Values outside the enum give false.
        /// </summary>
        private bool _EsDiferenciaCambio(int tnTipoMov)
        {
            if (Enum.IsDefined(typeof(AsientoTipoMov), tnTipoMov))
            {
                AsientoTipoMov loTipoAsiento = (AsientoTipoMov)tnTipoMov;
                switch (loTipoAsiento)
                {
                    case AsientoTipoMov.DiferenciasCambioCobro:
                    case AsientoTipoMov.DiferenciasCambioCierreCobro:
                    case AsientoTipoMov.DiferenciasCambioPago:
                    case AsientoTipoMov.DiferenciasCambioCierrePago:
                    case AsientoTipoMov.DiferenciasCambioBancoCaja:
                    case AsientoTipoMov.DiferenciasCambioBancoCajaCierre:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs a first balance pass and keeps only rows of accounts with a nonzero Diferencia.
        /// That pass also changes toDt itself through _TransformData before the copy is made.
        /// </summary>
        private DataTable _CalcularCuentasDiferenciasSaldos(DataTable toDt)
        {
            List<string> loCuentasConDiferencias = new List<string>();

            List<ProcesoDiferenciasCambioSaldos.LineaSaldo> loSaldos = this._CalcularSaldos(toDt);
            loCuentasConDiferencias = loSaldos.Where(loSaldo => loSaldo.Diferencia != 0)?.Select(loSaldo => loSaldo.Cuenta).ToList();

            return toDt.AsEnumerable().Where(loRow => loCuentasConDiferencias.Contains(Convert.ToString(loRow["CUENTA"])))?.__CopyToDataTable();
        }

        /// <summary>
        /// Collects only the lines posted to the positive or negative difference accounts, matched
        /// by their three-character prefix. Collection and payment results give the lines of their
        /// closing entry. Each row of the balance result gives the lines of its own entry. Nothing
        /// is saved here.
        /// </summary>
        public List<IAsientosLinea> _ObtenerLineas()
        {
            ProcesoDiferenciasCambio loProc;
            List<IAsientosLinea> loLineas = new List<IAsientosLinea>();
            // Results with no rows are skipped, including those whose table stayed null because
            // they had no accounts.
            foreach (ProcesoDiferenciasCambioResult loRes in _ListaResultados.Where(loRes => loRes._Data != null && loRes._Data.Rows.Count > 0 && loRes._Proceso._TipoDiferenciaCambio != TipoDiferenciaCambio.Saldos).ToList())
            {
                loProc = loRes._Proceso;
                if (loRes._Data != null && loRes._Data.Rows.Count > 0)
                {
                    List<IAsientosLinea> loLinAcociados = loProc._ObtenerAsiento(_FechaProceso, loRes._Listado._ResultadosSinTotalizar, OrigenEjecucionProcesoDiferenciasCambio.Cierre)._Lineas.Where(loLin => loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioNegativas) || loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioPositivas)).ToList();
                    loLineas.AddRange(loLinAcociados);
                }
            }
            foreach (ProcesoDiferenciasCambioResult loRes in _ListaResultados.Where(loRes => loRes._Data != null && loRes._Data.Rows.Count > 0 && loRes._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Saldos).ToList())
            {
                loProc = loRes._Proceso;
                foreach (DataRow loRow in loRes._Data.Rows)
                {
                    List<IAsientosLinea> loLinAcociados = _ObtenerAsiento(loRow, _FechaProceso, OrigenEjecucionProcesoDiferenciasCambio.Cierre)._Lineas.Where(loLin => loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioNegativas) || loLin._Cuenta.StartsWith(_cCuentaDiferenciasCambioPositivas)).ToList();
                    loLineas.AddRange(loLinAcociados);
                }
            }

            return loLineas;
        }
        /// <summary>
        /// Display table for the results form. Amounts are preformatted strings; rates are
        /// decimals. tipo and tipocuenta hold the enums that _ObtenerAsiento casts back, and error
        /// marks rows that _Generar skips.
        /// </summary>
        private DataTable _CreateDataTable()
        {
            DataTable loDt = new DataTable()
            {
                Columns =
                {
                    {"cuenta" , typeof(string) },
                    {"nombre_cuenta" , typeof(string) },
                    {"divisa" , typeof(string) },
                    {"simbolo" , typeof(string) },
                    {"saldo" , typeof(string) },
                    {"saldo_divisa" , typeof(string) },
                    {"previsiones" , typeof(string) },
                    {"previsiones_divisa" , typeof(string) },
                    {"importe" , typeof(string) },
                    {"divisa_importe" , typeof(string) },
                    {"cambio" , typeof(decimal) },
                    {"cambio_completo" , typeof(decimal) },
                    {"cotiza" , typeof(decimal) },
                    {"diferencia" , typeof(string) },
                    {"tipo" , typeof(Tipo) },
                    {"tipocuenta" , typeof(TipoCuentaDiferencias) },
                    {"error" , typeof(bool) },
                }
            };
            return loDt;
        }
        /// <summary>
        /// Without predefined rates, one closing rate per distinct currency in the data is built at
        /// the given date. That includes the company currency when other currencies are present.
        /// Example: rows in the company currency only give an empty list; company currency plus one
        /// other give two rates.
        /// </summary>
        private List<AsientoCierreRegularizacion.CambioCierre> _ObtenerCambios(DataTable loDt, DateTime toFechaCambio)
        {
            Divisa loDivisa;
            List<AsientoCierreRegularizacion.CambioCierre> loListCambios = new List<AsientoCierreRegularizacion.CambioCierre>();
            if (_oCambiosCierre == null)
            {
                var loList = loDt.AsEnumerable().GroupBy(loRow => new { divisa = Convert.ToString(loRow["divisa"]) }).Select(g => new { divisa = g.Key.divisa, rows = g.ToList(), divisaempresa = g.Key.divisa == _cMonedaEmpresa ? true : false });
                if (loList.Count() > 1 ||
                    (loList.Count() == 1 && !loList.First().divisaempresa))
                {
                    foreach (var loVar in loList)
                    {
                        loDivisa = new Divisa(Convert.ToString(loVar.divisa));
                        loListCambios.Add(
                            new AsientoCierreRegularizacion.CambioCierre(loDivisa, toFechaCambio)
                            );
                    }

                }
            }
            else
            {
                loListCambios = _oCambiosCierre;
            }
            return loListCambios;
        }
        /// <summary>
        /// First rate whose currency code matches, or null when the currency has none.
        /// </summary>
        private AsientoCierreRegularizacion.CambioCierre _GetCambioCierre(string tcDivisa)
        {
            return _oCambios.Where(f => f._Divisa._Codigo == tcDivisa).FirstOrDefault();
        }

        /// <summary>
        /// Adds one row per sub-process line, typed as a collection or payment difference. A blank
        /// currency becomes the company currency. For client accounts importec is the debit, or the
        /// negated credit when there is no debit; other accounts get importep from the credit, or
        /// the negated debit. Example: a client line with only 50 credit gives importec -50.
        /// </summary>
        private void _TransformDataDiferencias(ProcesoDiferenciasCambioResult toListDiferencias, DataTable toDt)
        {
            string lcDivisa;
            DataRow loRow;
            AsientoTipoMov loTipoMov = toListDiferencias._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? AsientoTipoMov.DiferenciasCambioCobro : AsientoTipoMov.DiferenciasCambioPago;
            _CargaNombresCuentas(toListDiferencias._Lineas);
            foreach (IAsientosLinea loLinea in toListDiferencias._Lineas)
            {
                lcDivisa = string.IsNullOrEmpty(loLinea._Divisa.Trim()) ? _cMonedaEmpresa : loLinea._Divisa;
                loRow = toDt.NewRow();
                loRow["cuenta"] = loLinea._Cuenta;
                // Names come from the CUENTAS cache, with the line's own description as fallback
                // for accounts not found.
                loRow["nombre"] = _oDicNombreCuentas.ContainsKey(loLinea._Cuenta) ? _oDicNombreCuentas[loLinea._Cuenta] : loLinea._Definicion;
                loRow["divisa"] = lcDivisa;
                loRow["debe"] = loLinea._Debe;
                loRow["debediv"] = loLinea._DebeDiv;
                loRow["haber"] = loLinea._Haber;
                loRow["haberdiv"] = loLinea._HaberDiv;
                loRow["tipo_mov"] = Convert.ToInt16(loTipoMov);
                if (CONTABILIDAD._EsCliente(loLinea._Cuenta))
                {
                    loRow["importec"] = loLinea._Debe == 0 ? loLinea._Haber * -1 : loLinea._Debe;
                }
                else
                {
                    loRow["importep"] = loLinea._Haber == 0 ? loLinea._Debe * -1 : loLinea._Haber;
                }
                toDt.Rows.Add(loRow);
            }
        }

        /// <summary>
        /// Loads names only for accounts not yet cached, in one IN query. The IN list returns each
        /// code once, so repeated accounts among the lines do not add twice. The cache lives as
        /// long as the instance.
        /// </summary>
        private void _CargaNombresCuentas(List<IAsientosLinea> toLineas)
        {
            DataTable loDt = new DataTable();
            List<string> loCuentas = toLineas.Where(loLin => !_oDicNombreCuentas.ContainsKey(loLin._Cuenta)).Select(loLin => loLin._Cuenta).ToList();
            if (loCuentas.Count > 0)
            {
                DB.SQLExec(string.Format("SELECT CODIGO, NOMBRE FROM {0} WHERE CODIGO IN ({1}) ", DB.SQLDatabase("GESTION", "CUENTAS"), string.Join(",", loCuentas.Select(f => DB.SQLString(f)))), ref loDt);
                foreach (DataRow loRow in loDt.Rows)
                {
                    _oDicNombreCuentas.Add(Convert.ToString(loRow["CODIGO"]), Convert.ToString(loRow["NOMBRE"]));
                }
            }
        }

        /// <summary>
        /// One sub-result: the display table, the entry lines it produced, the process that
        /// produced them, and, for forecast results, the listing whose raw rows _Generar and
        /// _ObtenerLineas need.
        /// </summary>
        public class ProcesoDiferenciasCambioResult
        {
            public ProcesoDiferenciasCambio _Proceso;
            public DiferenciasCambio _Listado;
            public DataTable _Data { get; set; }
            public List<IAsientosLinea> _Lineas { get; set; }
            /// <summary>
            /// Forecast results use this overload, with listing and lines; the balance result uses
            /// the two-argument one and leaves both null.
            /// </summary>
            public ProcesoDiferenciasCambioResult(DataTable toData, List<IAsientosLinea> toLineas, ProcesoDiferenciasCambio toProceso, DiferenciasCambio toListado) : this(toData, toProceso)
            {
                _Lineas = toLineas;
                _Listado = toListado;
            }
            public ProcesoDiferenciasCambioResult(DataTable toData, ProcesoDiferenciasCambio toProceso)
            {
                _Data = toData;
                _Proceso = toProceso;
            }
        }
        /// <summary>
        /// Picks the accounts for the forecast sub-processes. In Normal runs these are accounts in
        /// the data flagged client or supplier with a foreign currency; otherwise the preset
        /// closing lists. It then runs collections and payments and lets the user drop either
        /// result.
        /// </summary>
        private List<ProcesoDiferenciasCambioResult> _CalcularAsientoDiferenciasCambio(DataTable toDt, DateTime loFechaCambio, DateTime? loFechaDesde, DateTime? loFechaHasta, OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
        {
            List<string> loCuentasClientes = new List<string>();
            List<string> loCuentasProveedores = new List<string>();
            List<ProcesoDiferenciasCambioResult> loListResults = new List<ProcesoDiferenciasCambioResult>();
            if (toTipoOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal)
            {
                var loCuentas = toDt.AsEnumerable().Where(
                                             loRow => Convert.ToString(loRow["DIVISA"]) != _cMonedaEmpresa &&
                                             ((!loRow.IsNull("CLIENTE") && Convert.ToBoolean(loRow["CLIENTE"])) || (!loRow.IsNull("PROVEEDOR") && Convert.ToBoolean(loRow["PROVEEDOR"]))))
                                             .GroupBy(loRow => new { cuenta = Convert.ToString(loRow["CUENTA"]), divisa = Convert.ToString(loRow["DIVISA"]) }).
                                             Select(g => new
                                             {
                                                 cuenta = g.Key.cuenta,
                                                 divisa = g.Key.divisa,
                                                 cliente = g.Max(max => !max.IsNull("CLIENTE") && max.Field<bool>("CLIENTE")),
                                                 proveedor = g.Max(max => !max.IsNull("PROVEEDOR") && max.Field<bool>("PROVEEDOR"))
                                             });
                // An account flagged as both client and supplier appears in both lists.
                loCuentasClientes = loCuentas.Where(loLin => loLin.cliente == true)?.Select(loLin => loLin.cuenta)?.Distinct().ToList();
                loCuentasProveedores = loCuentas.Where(loLin => loLin.proveedor == true)?.Select(loLin => loLin.cuenta)?.Distinct().ToList();
            }
            else
            {
                loCuentasClientes = _CuentasCierreCliente;
                loCuentasProveedores = _CuentasCierreProveedor;
            }
            DiferenciasCambio loListado = new DiferenciasCambioCobros();
            ProcesoDiferenciasCambio loProceso = new ProcesoDiferenciasCambioCobros();
            _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Calculando diferencias de cambio de cobro", 30, "Calculando diferencias de cambio de cobro")); });
            loListResults.Add(_CalcularAsientoDiferenciasCambio(loListado, loProceso, loCuentasClientes, loFechaCambio, loFechaDesde, loFechaHasta));
            loListado = new DiferenciasCambioPagos();
            loProceso = new ProcesoDiferenciasCambioPagos();
            _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Calculando diferencias de cambio de pago", 40, "Calculando diferencias de cambio de pago")); });
            loListResults.Add(_CalcularAsientoDiferenciasCambio(loListado, loProceso, loCuentasProveedores, loFechaCambio, loFechaDesde, loFechaHasta));
            return _ConsultaUsuario(loListResults);
        }

        /// <summary>
        /// Only with warnings on, and only for results that have rows: asks whether to post the
        /// pending forecast differences and removes the declined results. The question covers both
        /// kinds together when both exist. The default button is Yes for collections or both, and
        /// No for payments alone.
        /// </summary>
        private List<ProcesoDiferenciasCambioResult> _ConsultaUsuario(List<ProcesoDiferenciasCambioResult> toListResults)
        {
            ProcesoDiferenciasCambioResult loListDifCobros = toListResults.Where(loResult => loResult._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Cobros && loResult._Data != null && loResult._Data.Rows.Count > 0).FirstOrDefault();
            ProcesoDiferenciasCambioResult loListDifPagos = toListResults.Where(loResult => loResult._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Pagos && loResult._Data != null && loResult._Data.Rows.Count > 0).FirstOrDefault();

            if (_MostrarAviso)
            {
                if (loListDifCobros != null && loListDifPagos != null)
                {
                    if (DialogResult.No == FUNCTIONS._MessageBox("Se han detectado previsiones de cobro y de pago en divisa pendientes, para realizar correctamente el ajuste de diferencias de cambio de saldos contables se deberían contabilizar diferencias de cambio de las previsiones pendientes. ¿Desea contabilizar diferencias de cambio de las previsiones de cobro y/o de pago?",
                                                           "Diferencias de cambio de las previsiones de cobro y/o de pago", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        toListResults.Remove(loListDifPagos);
                        toListResults.Remove(loListDifCobros);
                    }
                }
                else if (loListDifCobros != null)
                {
                    if (DialogResult.No == FUNCTIONS._MessageBox("Se han detectado previsiones de cobro en divisa pendientes, para realizar correctamente el ajuste de diferencias de cambio de saldos contables se deberían contabilizar diferencias de cambio de las previsiones pendientes. ¿Desea contabilizar diferencias de cambio de las previsiones de cobro?",
                                                       " Diferencias de cambio de las previsiones de cobro", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        toListResults.Remove(loListDifCobros);
                    }
                }
                else if (loListDifPagos != null)
                {
                    if (DialogResult.No == FUNCTIONS._MessageBox("Se han detectado previsiones de pago en divisa pendientes, para realizar correctamente el ajuste de diferencias de cambio de saldos contables se deberían contabilizar diferencias de cambio de las previsiones pendientes. ¿Desea contabilizar diferencias de cambio de las previsiones de pago?",
                                                                "Diferencias de cambio de las previsiones de pago", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        toListResults.Remove(loListDifPagos);
                    }
                }
            }
            return toListResults;
        }

        /// <summary>
        /// Configures the listing with the date range, rates from _oCambios, totals, the account
        /// list and the currency setup. If it returns rows, the sub-process builds its entry at
        /// Normal origin, and only the lines on client or supplier accounts are kept. With no
        /// accounts, the result carries a null table and no lines.
        /// </summary>
        private ProcesoDiferenciasCambioResult _CalcularAsientoDiferenciasCambio(DiferenciasCambio toListado, ProcesoDiferenciasCambio toProceso,
            List<string> toCuentas, DateTime loFechaCambio,
            DateTime? loFechaDesde, DateTime? loFechaHasta)

        {
            DataTable loDt = null;
            List<IAsientosLinea> loLineas = new List<IAsientosLinea>();
            Dictionary<string, decimal> loDicDivisaCambio = new Dictionary<string, decimal>();
            if (toListado != null && toProceso != null && toCuentas != null && toCuentas.Count > 0)
            {
                toListado._FechaDesde = loFechaDesde;
                toListado._FechaHasta = loFechaHasta;
                toListado._FechaProceso = loFechaCambio;
                toListado._Totalizar = true;
                toListado._Cuentas = toCuentas;
                toListado._DivisaConfig = _DivisaConfig;

                // The listing receives the same closing rates per currency code that the balance
                // side uses, so both revalue at identical rates.
                loDicDivisaCambio = _oCambios.Select(loCambio => loCambio).ToDictionary(a => a._CodigoDivisa, a => a._CambioCierre);
                toListado._CambiosPredefinidos = loDicDivisaCambio;

                loDt = toListado._DataTable();
                if (loDt.Rows.Count > 0)
                {
                    List<IAsientosLinea> loLinAcociados = toProceso._ObtenerAsiento(loFechaCambio, toListado._ResultadosSinTotalizar, OrigenEjecucionProcesoDiferenciasCambio.Normal)._Lineas.Where(loLin => CONTABILIDAD._EsCliente(loLin._Cuenta) || CONTABILIDAD._EsProveedor(loLin._Cuenta)).ToList();
                    loLineas.AddRange(loLinAcociados);
                }
            }
            return new ProcesoDiferenciasCambioResult(loDt, loLineas, toProceso, toListado);
        }
        /// <summary>
        /// Formats a currency label as name plus symbol in parentheses, using the abbreviation when
        /// the symbol is blank. Example: "Dólar", "", "USD" gives "Dólar (USD)"; with both blank
        /// only the name is returned.
        /// </summary>
        private string _ObtenerNombreMoneda(string tcNombre, string tcSimbolo, string tcAbrev)
        {
            tcSimbolo = string.IsNullOrEmpty(tcSimbolo.Trim()) ? tcAbrev.Trim() : tcSimbolo.Trim();
            return string.Format("{0}{1}", tcNombre.Trim(), string.IsNullOrEmpty(tcSimbolo) ? string.Empty : string.Format(" ({0})", tcSimbolo));
        }
        /// <summary>
        /// With warnings off, or with no result holding rows, it returns true without showing the
        /// form or posting. Otherwise it opens the results form. Only OK posts through
        /// _Generar(Normal) and, if enabled, displays the entries. Any other answer returns false.
        /// A failed posting still returns true.
        /// </summary>
        private bool _ShowData()
        {
            if (_MostrarAviso)
            {
                if (_ListaResultados.Any(f => f._Data != null && f._Data.Rows.Count > 0))
                {
                    var loError = new frmDiferenciasCambio
                    {
                        _Proceso = this
                    };

                    loError._ShowDialog();

                    if (loError.DialogResult == DialogResult.OK)
                    {
                        if (_Generar(OrigenEjecucionProcesoDiferenciasCambio.Normal))
                        {
                            if (_bPresentarAsientos)
                            {
                                if (_AsientosGenerados.Count > 0)
                                {
                                    if (_AsientosGenerados.Count > 1)
                                    {
                                        DataTable loDt = new DataTable();
                                        // The listing shows number and description; ASI is hidden
                                        // and keeps the key for opening the chosen entry.
                                        loDt.Columns.Add("NUMERO").Caption = "Número";
                                        loDt.Columns.Add("DESCRIPCION").Caption = "Descripción";
                                        loDt.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);

                                        // Only successful outcomes are listed; each holds the
                                        // entry it created.
                                        foreach (ResultadoOperacionCreacionAsientos loAsiento in _ResultadoOperacion.Where(f => f.Resultado == true))
                                        {
                                            DataRow loDr = loDt.NewRow();
                                            loDr["NUMERO"] = loAsiento.Asiento._Numero;
                                            loDr["ASI"] = loAsiento.Asiento._Asi_Primera_Linea();
                                            loDr["DESCRIPCION"] = loAsiento.Mensaje;
                                            loDt.Rows.Add(loDr);
                                        }
                                        Seleccionar loForm = _GetFormAsientos(loDt);
                                        // Reopens a fresh picker after each visited entry until
                                        // the user leaves or accepts without a selection.
                                        while (DialogResult.OK == loForm.ShowDialog() && loForm._DataRowSelect != null)
                                        {
                                            NavegarAsientoOp loNavegarAsiento = new NavegarAsientoOp(DB.Ejercicio_EW, Convert.ToString(loForm._DataRowSelect["ASI"]));
                                            loNavegarAsiento._Execute();
                                            loForm = _GetFormAsientos(loDt);
                                        }
                                    }
                                    else if (_AsientosGenerados.Count == 1)
                                    {
                                        // A single entry is opened directly, without the picker.
                                        _AsientosGenerados.First()._Show();
                                    }
                                }
                            }

                        }

                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Read-only picker over the generated entries; accept is relabelled to open the selected
        /// entry.
        /// </summary>
        private Seleccionar _GetFormAsientos(DataTable loDt)
        {
            return new Seleccionar()
            {
                _Titulo = "Seleccione el asiento",
                _Boto_Aceptar = true,
                _Width = 580,
                _Height = 300,
                _Texto_Aceptar = "Ver asiento",
                _Texto_Cancelar = "Salir",
                _Solo_lectura = true,
                _Redimensionable = false,
                _DataTable = loDt
            };
        }

        /// <summary>
        /// Posts nothing: it only records whether to display the entries. Posting happens later in
        /// _ShowData through _Generar.
        /// </summary>
        public override bool _GenerarAsiento(bool tlVerAsiento = true)
        {
            _bPresentarAsientos = tlVerAsiento;
            return true;
        }

        /// <summary>
        /// Posts in a fixed order: collection forecast entries, payment forecast entries, then one
        /// entry per balance row. Sub-process outcomes are added to _ResultadoOperacion, which is
        /// the same list as _oDicResultados, so their failures count in _NumeroErrores. The return
        /// value comes from the balance step only and stays true when there is none.
        /// </summary>
        public bool _Generar(OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
        {
            bool lbGenerado = true;
            _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Generando asientos diferencias de cobro", 60, "Generando asientos diferencias de cobro")); });
            if (_ListaResultados != null)
            {
                ProcesoDiferenciasCambioResult loListDifCobros = _ListaResultados.Where(loResult => loResult._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Cobros && loResult._Data != null && loResult._Data.Rows.Count > 0).FirstOrDefault();
                if (loListDifCobros != null)
                {
                    // The sub-process posts from the listing's raw rows, not from the totalled
                    // display table.
                    if (loListDifCobros._Proceso._Generar(_FechaProceso, loListDifCobros._Listado._ResultadosSinTotalizar, toTipoOrigen))
                    {
                        _AddResultados(loListDifCobros._Proceso._AsientosGenerados, "Diferencias de cambio en cobros");
                    }
                    else
                    {
                        _ResultadoOperacion.Add(new ResultadoOperacionCreacionAsientos(false, loListDifCobros._Proceso._Error_Message, ""));
                    }
                }
                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Generando asientos diferencias de pago", 70, "Generando asientos diferencias de pago")); });
                ProcesoDiferenciasCambioResult loListDifPagos = _ListaResultados.Where(loResult => loResult._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Pagos && loResult._Data != null && loResult._Data.Rows.Count > 0).FirstOrDefault();
                if (loListDifPagos != null)
                {
                    if (loListDifPagos._Proceso._Generar(_FechaProceso, loListDifPagos._Listado._ResultadosSinTotalizar, toTipoOrigen))
                    {
                        _AddResultados(loListDifPagos._Proceso._AsientosGenerados, "Diferencias de cambio en pagos");
                    }
                    else
                    {
                        _ResultadoOperacion.Add(new ResultadoOperacionCreacionAsientos(false, loListDifPagos._Proceso._Error_Message, ""));
                    }
                }
                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", 80, string.Empty)); });
                ProcesoDiferenciasCambioResult loListDifSaldos = _ListaResultados.Where(loResult => loResult._Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Saldos && loResult._Data != null && loResult._Data.Rows.Count > 0).FirstOrDefault();
                if (loListDifSaldos != null)
                {
                    lbGenerado = _Generar(_FechaProceso, loListDifSaldos._Data, toTipoOrigen);
                }

            }
            return lbGenerado;
        }

        /// <summary>
        /// Adds the entries to this process's list and records one successful outcome per entry;
        /// the loop casts each entry to Asientos.
        /// </summary>
        private void _AddResultados(List<IAsientos> toAsientosGenerados, string tcMensaje)
        {
            _AsientosGenerados.AddRange(toAsientosGenerados);
            foreach (Asientos loAsiento in toAsientosGenerados)
            {
                _ResultadoOperacion.Add(new ResultadoOperacionCreacionAsientos(true, tcMensaje,
                                "",
                                loAsiento));
            }
        }
        /// <summary>
        /// Saves one entry per balance row without the error flag. Each row is saved on its own,
        /// and a failure is recorded with the account and its message without stopping the loop.
        /// The return value is always true; failures show only in _oDicResultados.
        /// </summary>
        public override bool _Generar(DateTime toFecha, DataTable toDatos, OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
        {

            bool lbHayDatosSave = true;
            decimal lnCont = 0;
            decimal lncountpercentage = 0;
            List<DataRow> loRows = toDatos.AsEnumerable().Where(f => Convert.ToBoolean(f["error"]) == false).ToList();
            // Same integer progress share as in _Process: 20 divided by the row count, so more
            // than 20 rows leave the bar at 80.
            lncountpercentage = loRows.Count > 0 ? (decimal)(20 / loRows.Count) : 0;
            ResultadoOperacionCreacionAsientos loResulOper;
            foreach (DataRow toRow in loRows)
            {
                IAsientos loAsientos = _ObtenerAsiento(toRow, toFecha, toTipoOrigen);
                if (loAsientos._Save())
                {
                    loResulOper = new ResultadoOperacionCreacionAsientos(true, "Diferencia de cambio en saldos " + Convert.ToString(toRow["cuenta"]), Convert.ToString(toRow["cuenta"]), (Asientos)loAsientos);
                    _AsientosGenerados.Add(loAsientos);
                }
                else
                {
                    loResulOper = new ResultadoOperacionCreacionAsientos(false, GetProcesoErroMessage() + "." + loAsientos._Mensaje_Error, Convert.ToString(toRow["cuenta"]));

                }
                _oDicResultados.Add(loResulOper);
                if (loResulOper.Resultado)
                {
                    lnCont += lncountpercentage;
                }
                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Generando asientos diferencias de saldo", 80 + Convert.ToInt32(lnCont), "Generando asientos diferencias de saldo")); });
            }


            return lbHayDatosSave;
        }

        /// <summary>
        /// Adds " de saldos" to the base message, which prefixes each balance posting error.
        /// </summary>
        protected override string GetProcesoErroMessage()
        {
            return $"{base.GetProcesoErroMessage()} de saldos";
        }

        // Written from the base class: the balance process overrides _Process, _GenerarAsiento and
        // _Generar and works on account balances, so it has no listing of forecasts, no forecast
        // entry generator and no forecast amounts to update.
        protected override DiferenciasCambio _ObtenerInstanciaListadoObtencionDatos() => null;

        protected override AsientosPrevisionesGenerador _ObtenerGeneradorAsientosDePrevisiones() => null;

        protected override IAsientosPrevisionesGeneradorLinea _ObtenerNuevaLineaGeneradorAsientosPrevisiones() => null;

        protected override Boolean _ActualizarImportePrevision(DataRow tdrRowDatos, OrigenEjecucionProcesoDiferenciasCambio toOrigen = OrigenEjecucionProcesoDiferenciasCambio.Normal) => false;
        /// <summary>
        /// Builds an unsaved two-line entry in the company currency. The account line carries the
        /// difference, and the counter line goes to the positive or negative difference account.
        /// Example: client difference 25 puts 25 in the account's DebeDiv and the counter's
        /// HaberDiv on the positive account. -25 reverses both sides on the negative account.
        /// Suppliers and banks are mirrored: a negative difference goes to the positive account.
        /// </summary>
        private IAsientos _ObtenerAsiento(DataRow loRow, DateTime toFecha, OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
        {
            string lcDivisaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            int lcont = 1;
            decimal lnDiferencia;
            string lcCuentaPositiva;
            string lcCuentaNegativa;
            AsientoTipoMov loTipoMov = AsientoTipoMov.Todos;
            Asientos loAsiento = new Asientos()
            {
                _Divisa = lcDivisaEmpresa,
                _Fecha = toFecha
            };
            AsientosLinea loLineaAsiento = new AsientosLinea(loAsiento, null);
            AsientosLinea loLineaAsientoOrigen = new AsientosLinea(loAsiento, null);
            // The description uses the current date, not toFecha.
            string lcDefinicion = "AJUSTE DIF.CAMBIO " + DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate) + " " + Convert.ToString(loRow["cuenta"]);
            lnDiferencia = Convert.ToDecimal(loRow["diferencia"]);
            // Both lines use rate 1, because the entry is in the company currency and the
            // difference is already a company amount.
            loLineaAsientoOrigen._Cambio = loLineaAsiento._Cambio = 1;
            AsientoCierreRegularizacion.CambioCierre loCambioDivisa = _GetCambioCierre(Convert.ToString(loRow["divisa"]));
            // The currency's own difference accounts win when set; otherwise the full global
            // setting is used, not the three-character prefix.
            lcCuentaPositiva = loCambioDivisa != null && !string.IsNullOrEmpty(loCambioDivisa._Divisa._DiferenciaPositiva.Trim()) ?
                loCambioDivisa._Divisa._DiferenciaPositiva : Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam"));
            lcCuentaNegativa = loCambioDivisa != null && !string.IsNullOrEmpty(loCambioDivisa._Divisa._DiferenciaNegativa.Trim()) ? loCambioDivisa._Divisa._DiferenciaNegativa
                                                                                                              : Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam")); ;

            Tipo loTipo = (Tipo)loRow["tipo"];
            TipoCuentaDiferencias loTipoCuenta = (TipoCuentaDiferencias)loRow["tipocuenta"];
            string lcCuentaTipo;
            switch (loTipo)
            {
                case Tipo.Cliente:
                    if (lnDiferencia > 0)
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Positiva, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        loLineaAsientoOrigen._DebeDiv = lnDiferencia;
                        loLineaAsiento._HaberDiv = lnDiferencia;
                    }
                    else
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Negativa, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        // Amounts are always posted positive; the sign only chooses debit or
                        // credit and the counter account.
                        lnDiferencia *= -1;
                        loLineaAsientoOrigen._HaberDiv = lnDiferencia;
                        loLineaAsiento._DebeDiv = lnDiferencia;
                    }
                    loTipoMov = toTipoOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal ? AsientoTipoMov.DiferenciasCambioCobro : AsientoTipoMov.DiferenciasCambioCierreCobro;
                    break;

                case Tipo.Proveedor:
                    if (lnDiferencia < 0)
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Positiva, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        lnDiferencia *= -1;
                        loLineaAsientoOrigen._DebeDiv = lnDiferencia;
                        loLineaAsiento._HaberDiv = lnDiferencia;
                    }
                    else
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Negativa, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        loLineaAsientoOrigen._HaberDiv = lnDiferencia;
                        loLineaAsiento._DebeDiv = lnDiferencia;
                    }
                    loTipoMov = toTipoOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal ? AsientoTipoMov.DiferenciasCambioPago : AsientoTipoMov.DiferenciasCambioCierrePago;
                    break;

                default:
                    if (lnDiferencia < 0)
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Positiva, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        lnDiferencia *= -1;
                        loLineaAsientoOrigen._DebeDiv = lnDiferencia;
                        loLineaAsiento._HaberDiv = lnDiferencia;
                    }
                    else
                    {
                        lcCuentaTipo = _GetTipoCuentaDiferencia(TipoCuentaDiferencias.Negativa, loTipoCuenta, lcCuentaPositiva, lcCuentaNegativa);
                        loLineaAsientoOrigen._HaberDiv = lnDiferencia;
                        loLineaAsiento._DebeDiv = lnDiferencia;
                    }

                    loTipoMov = toTipoOrigen == OrigenEjecucionProcesoDiferenciasCambio.Normal ? AsientoTipoMov.DiferenciasCambioBancoCaja : AsientoTipoMov.DiferenciasCambioBancoCajaCierre;
                    break;
            }

            // The account line is numbered first but added after the counter line.
            loLineaAsientoOrigen._Cuenta = Convert.ToString(loRow["cuenta"]);
            loLineaAsientoOrigen._Definicion = lcDefinicion;
            loLineaAsientoOrigen._Linea = lcont++;

            loLineaAsiento._Cuenta = lcCuentaTipo;
            loLineaAsiento._Definicion = lcDefinicion;
            loLineaAsiento._Linea = lcont++;
            loAsiento._AddLinea(loLineaAsiento);
            loAsiento._AddLinea(loLineaAsientoOrigen);
            // These movement types are the ones lcWhereCuentaOrigen recognises, so in later runs
            // these adjustments add only their company amounts.
            loAsiento._Tipo_mov = Convert.ToInt32(loTipoMov);

            return loAsiento;
        }
        /// <summary>
        /// An explicit Positiva or Negativa from the row wins; for SinDefinir the choice made from
        /// the difference's sign applies.
        /// </summary>
        private string _GetTipoCuentaDiferencia(TipoCuentaDiferencias toTipoAsiento, TipoCuentaDiferencias toTipo, string tcCuentaPositiva, string tcCuentaNegativa)
        {
            string lcCuentaTipo = toTipo == TipoCuentaDiferencias.Positiva ?
                tcCuentaPositiva : toTipo == TipoCuentaDiferencias.Negativa ? tcCuentaNegativa : (toTipoAsiento == TipoCuentaDiferencias.Positiva ?
                tcCuentaPositiva : tcCuentaNegativa);
            return lcCuentaTipo;
        }

        /// <summary>
        /// Outcomes filtered by success flag: true gives created entries, false gives failures.
        /// </summary>
        private List<ResultadoOperacionCreacionAsientos> _ObtenerResultados(bool tlResultado)
        {
            return _oDicResultados.Where(loResult => loResult.Resultado == tlResultado).ToList();

        }

        /// <summary>
        /// Assigns an account's earlier difference rows to its foreign currency and zeroes their
        /// currency amounts. The currency is copied from the first other row of the same account
        /// outside the company currency. With no such row they are removed. Their company amounts
        /// stay, so only the company balance includes earlier adjustments.
        /// </summary>
        private void _TransformData(string tcCuenta, List<DataRow> toRows, DataTable toData)
        {
            var loDiv = toData.AsEnumerable().Where(loRow => Convert.ToString(loRow["divisa"]).Trim() != _cMonedaEmpresa && Convert.ToString(loRow["cuenta"]) == tcCuenta).Select(loRow => new { divisa = Convert.ToString(loRow["divisa"]), simbolo = Convert.ToString(loRow["simbolo"]), abrev = Convert.ToString(loRow["abrev"]) }).FirstOrDefault();
            toRows.ForEach(loRowProv =>
            {
                if (loDiv == null)
                {
                    toData.Rows.Remove(loRowProv);
                }
                else
                {
                    loRowProv["divisa"] = loDiv.divisa;
                    loRowProv["simbolo"] = loDiv.simbolo;
                    loRowProv["abrev"] = loDiv.abrev;
                    loRowProv["tipo_mov"] = 0;
                    loRowProv["haberdiv"] = 0;
                    loRowProv["debediv"] = 0;
                }
            });
        }
        /// <summary>
        /// Ends progress and notifies completion, then picks the closing message unless the user
        /// cancelled. Failures open _ShowErrors. Created entries are reported by count only when
        /// they were not displayed. With nothing created: "No hay diferencias de saldos.". Example:
        /// 1 entry reads "asiento", 3 read "asientos".
        /// </summary>
        protected override void OnProcessEnd()
        {
            base.OnProcessEnd();
            _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "Calculando diferencias de cambio", 100, "Calculando diferencias de cambio")); });
            _lisObservadores.ForEach(loEle => { loEle.OnCompleted(); });
            _ProcessSuccessful_Message = "";
            if (_CancelExecution == false)
            {
                if (_NumeroErrores > 0)
                {
                    _ShowErrors();
                }
                else if (_NumeroRegistrosCreados > 0)
                {
                    if (!_bPresentarAsientos)
                    {
                        _ProcessSuccessful_Message = $"El proceso ha generado correctamente {_NumeroRegistrosCreados} asiento{(_NumeroRegistrosCreados > 1 ? "s" : "")} de diferencias de saldo";
                    }
                }
                else
                {
                    _ProcessSuccessful_Message = "No hay diferencias de saldos.";
                }
            }

        }
        /// <summary>
        /// Builds _Error_Message with one line per failed account. In an interactive run, meaning
        /// not scheduled and with warnings on, it shows the failures in a grid and clears the
        /// message afterwards. Only scheduled or silent runs keep it.
        /// </summary>
        private void _ShowErrors()
        {
            bool lbMostrarAviso = !_EjecucionTareaProgramada && _MostrarAviso;
            _Error_Message = "";
            DataTable loDt = new DataTable();
            if (lbMostrarAviso)
            {
                loDt = new DataTable();
                loDt.Columns.Add("CUENTA").Caption = "Cuenta";
                loDt.Columns.Add("DESCRIPCION").Caption = "Motivo";
            }
            foreach (ResultadoOperacionCreacionAsientos loResultado in _ObtenerResultados(false))
            {
                if (lbMostrarAviso)
                {
                    DataRow loDr = loDt.NewRow();
                    loDr["CUENTA"] = loResultado.Cuenta;
                    loDr["DESCRIPCION"] = loResultado.Mensaje;
                    loDt.Rows.Add(loDr);
                }
                _Error_Message += $"La diferencia del saldo de la cuenta {loResultado.Cuenta} no se ha podido crear: {loResultado.Mensaje}{Environment.NewLine}";
            }

            if (lbMostrarAviso)
            {

                Seleccionar loFormAsientos = new Seleccionar();
                loFormAsientos._Titulo = "No se han podido generar los siguientes asientos:";
                loFormAsientos._Boto_Aceptar = true;
                loFormAsientos._Width = 750;
                loFormAsientos._Height = 400;
                loFormAsientos._Aceptar.Visible = false;
                loFormAsientos._Texto_Cancelar = "Salir";
                loFormAsientos._Solo_lectura = true;
                loFormAsientos._Redimensionable = true;
                loFormAsientos._DataTable = loDt;
                loFormAsientos.Shown += (sender, e) =>
                {
                    loFormAsientos._Grid.Columns["CUENTA"].Width = 100;
                };
                loFormAsientos.ShowDialog();
                _Error_Message = "";
            }
        }
    }
}

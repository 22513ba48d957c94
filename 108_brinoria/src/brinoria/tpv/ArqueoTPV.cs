/*
 * Holds the cash count (arqueo) of a point-of-sale till and exposes its totals, detail tables and
 * report data. Session settings such as company, year, till and currency are read from global
 * variables once per instance, when its fields are initialised. Assigning a count number clears
 * every total and table, then loads the count again. Setting the withdrawn amount, the amount left
 * in the till or the typed amount keeps the typed total and the difference with the counted cash
 * in step. The printing and report members build their output from the cached count table and the
 * VAT breakdown table.
 */
using System;
using System.Data;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System.Collections.Generic;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv
{
    #region ArqueoTpv

    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        #region Variables Globales

        #region Del Framework
        protected bool _lEstadoConsulta;
        protected internal string _lcUsuario = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        /// <summary>
        /// Key made of the upper-cased session user, the upper-cased machine name and the Windows
        /// user name, joined by '#'; session user "user1" on machine "pc-01" as Windows user "Op"
        /// gives "USER1#PC1#Op" with the machine part written as "PC-01".
        /// </summary>
        protected internal string _lcUsuarioTablas = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        protected internal bool _llDivisa = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa"));
        protected internal string _lcMoneda_Empresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _lnDigitos = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected internal string _lcEmpresaActiva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected internal string _lcEjercicioActivo = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        protected internal string _lcCajaActiva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
        protected internal string _lcLetraCajaActiva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv"));
        protected internal bool _llFactSer = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
        protected internal bool _lNetOffLine = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_netoffline"));
        /// <summary>
        /// True only when both wl_Torbetro and wl_ejercicioautomatico are set.
        /// </summary>
        protected internal bool _llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));
        /// <summary>
        /// Cache of currency rows, filled on demand by _Moneda and keyed by currency code.
        /// </summary>
        protected internal Dictionary<string, Dictionary<string, object>> _dicMonedas = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// Cache of exchange rates, filled on demand by _Cotizacion and keyed by currency code.
        /// </summary>
        protected internal Dictionary<string, decimal> _dicCotizacion = new Dictionary<string, decimal>();
        protected internal Dictionary<string, string> _dicMoneda = new Dictionary<string, string>();

        protected string _cMensaje_Error = String.Empty;

        protected DateTime? wpv;
        protected DateTime? wpw;
        protected string wpx = String.Empty;
        protected string wpy = String.Empty;
        protected bool wpz = false;

        private bool _lMostrarMensajes = true;
        private string _cCaja = "";
        private DateTime _dFecha = DateTime.Today;

        private DataTable _oDtArqueo = null;

        /// <summary>
        /// The totals below are all zeroed by _DescargarDatos and exposed through read-only
        /// properties, except the amounts the cashier can set.
        /// </summary>
        private decimal _nImporteTotalVentas = (decimal)0.0;
        private int _nNumero_Tiquets = 0;
        private string _nNumero_Tiquet_Inicial = "";
        private string _nNumero_Tiquet_Final = "";
        private string _nLetra_Tiquet_Inicial = "";
        private string _nLetra_Tiquet_Final = "";
        /// <summary>
        /// 1900-01-01 stands for "no date yet"; _DescargarDatos puts the same value back.
        /// </summary>
        private DateTime _dFecha_Inicial = new DateTime(1900, 01, 01);
        private DateTime _dFecha_Final = new DateTime(1900, 01, 01);

        private decimal _nImporteTotalOperCaja = (decimal)0.0;

        private decimal _nImporteArqueo = (decimal)0.0;
        private decimal _nImporteEfectivoArqueo = (decimal)0.0;
        private decimal _nImporteTecleado = (decimal)0.0;
        private decimal _nImporteDiferencia = (decimal)0.0;
        private decimal _nImporteRetirado = (decimal)0.0;
        private decimal _nImporteRepEnCaja = (decimal)0.0;
        private decimal _nImporteDesgFamilias = (decimal)0.0;
        private decimal _nDesgIvaTic_TotalBases = (decimal)0.0;
        private decimal _nDesgIvaTic_TotalIvas = (decimal)0.0;
        private decimal _nDesgIvaTic_TotalTotal = (decimal)0.0;

        private string _cObservaciones = String.Empty;

        /// <summary>
        /// _Cajas and _Numeros are public string maps that any caller may fill or read.
        /// </summary>
        public Dictionary<string, string> _Cajas = new Dictionary<string, string>();
        public Dictionary<string, string> _Numeros = new Dictionary<string, string>();
        /// <summary>
        /// When true, assigning _Numero clears the instance and loads the count; when false, the
        /// assignment only stores the number.
        /// </summary>
        public bool _Cargar_Todo_Arqueo_Al_Asignar_Numero = true;

        #endregion

        #endregion

        #region Variables Publicas

        public bool _AvisoIva
        {
            get
            {
                return _lAvisoIva;
            }
        }
        /// <summary>
        /// The count table is built by _MontaArqueo on the first read and cached; later reads
        /// return the same instance until something sets _oDtArqueo back to null.
        /// </summary>
        public DataTable _ArqueoDataTable
        {
            get
            {
                if (_oDtArqueo == null)
                {
                    _oDtArqueo = _MontaArqueo();
                }
                return _oDtArqueo;
            }
        }
        public Dictionary<string, string> _Monedas
        {
            get
            {
                return _dicMoneda;
            }
        }
        /// <summary>
        /// Returns the rate for a currency code, asking Divisa._Ultima_Cotizacion only the first
        /// time a code is seen. The lock keeps two threads from both missing the cache and adding
        /// the same key, which would throw. Once cached, a rate is not refreshed for the life of
        /// the instance.
        /// </summary>
        public decimal _Cotizacion(string lcMoneda)
        {
            decimal lnCotizacion;
            lock (_dicCotizacion)
            {
                if (_dicCotizacion.ContainsKey(lcMoneda)) lnCotizacion = _dicCotizacion[lcMoneda];
                else
                {
                    lnCotizacion = Divisa._Ultima_Cotizacion(lcMoneda);
                    _dicCotizacion.Add(lcMoneda, lnCotizacion);
                }
            }
            return lnCotizacion;
        }
        /// <summary>
        /// Same caching scheme as _Cotizacion, for the row of the "moneda" table in the GESTION
        /// database whose "codigo" matches the code; whatever the first lookup returns is what
        /// later calls get.
        /// </summary>
        public Dictionary<string, object> _Moneda(string lcMoneda)
        {
            Dictionary<string, object> laRetorno;
            lock (_dicMonedas)
            {
                if (_dicMonedas.ContainsKey(lcMoneda)) laRetorno = _dicMonedas[lcMoneda];
                else
                {
                    laRetorno = DB.SQLREGValor("moneda", "codigo", lcMoneda, "GESTION");
                    _dicMonedas.Add(lcMoneda, laRetorno);
                }
            }
            return laRetorno;
        }

        public int _Numero
        {
            get { return _nNumero; }
            // The order matters: _DescargarDatos sets _nNumero to 0, so clearing must happen
            // before the new number is stored, and _Load must come after so it sees that number.
            set 
            {
                if (_Cargar_Todo_Arqueo_Al_Asignar_Numero) _DescargarDatos();
                _nNumero = value;
                if (_Cargar_Todo_Arqueo_Al_Asignar_Numero) _Load();
            }
        }
        public string _Observaciones
        {
            get { return _cObservaciones; }
            set { _cObservaciones = value; }
        }
        /// <summary>
        /// Reads and writes _lcCajaActiva, which starts from the wc_cajatpv global, not _cCaja.
        /// </summary>
        public string _Caja
        {
            get { return _lcCajaActiva; }
            set { _lcCajaActiva = value; }
        }
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }
        public decimal _ImporteTotalVentas
        {
            get { return _nImporteTotalVentas; }
        }
        public int _Numero_Tiquets
        {
            get { return _nNumero_Tiquets; }
        }
        public string _Numero_Tiquet_Inicial
        {
            get { return _nNumero_Tiquet_Inicial; }
        }
        public string _Numero_Tiquet_Final
        {
            get { return _nNumero_Tiquet_Final; }
        }
        public string _Letra_Tiquet_Inicial
        {
            get { return _nLetra_Tiquet_Inicial; }
        }
        public string _Letra_Tiquet_Final
        {
            get { return _nLetra_Tiquet_Final; }
        }
        public decimal _ImporteTotalOperCaja
        {
            get { return _nImporteTotalOperCaja; }
        }
        public decimal _ImporteArqueo
        {
            get { return _nImporteArqueo; }
        }
        public decimal _ImporteEfectivoArqueo
        {
            get { return _nImporteEfectivoArqueo; }
        }
        public decimal _ImporteTecleado
        {
            get { return _nImporteTecleado; }
            // Setting the typed amount directly only recomputes the difference; _ImporteRepEnCaja
            // and _ImporteRetirado are left as they were. Typed 150 with counted cash 140 gives a
            // difference of 10.
            set
            {
                _nImporteTecleado = value;
                _nImporteDiferencia = _nImporteTecleado - _nImporteEfectivoArqueo;
            }
        }
        public decimal _ImporteDiferencia
        {
            get { return _nImporteDiferencia; }
        }
        public decimal _ImporteRepEnCaja
        {
            get { return _nImporteRepEnCaja; }
            // The typed amount becomes this value plus the withdrawn amount. Left in till 100 with
            // 50 withdrawn gives a typed amount of 150; with 140 counted cash the difference is
            // 10.
            set
            {
                _nImporteRepEnCaja = value;
                _nImporteTecleado = value + _nImporteRetirado;
                _nImporteDiferencia = _nImporteTecleado - _nImporteEfectivoArqueo;
            }
        }
        public decimal _ImporteRetirado
        {
            get { return _nImporteRetirado; }
            // Mirror of _ImporteRepEnCaja: withdrawn plus left in till gives the typed amount, and
            // the difference is typed minus counted cash, so the last of the two setters called
            // decides both.
            set
            {
                _nImporteRetirado = value;
                _nImporteTecleado = value + _nImporteRepEnCaja;
                _nImporteDiferencia = _nImporteTecleado - _nImporteEfectivoArqueo;
            }
        }
        public decimal _ImporteDesgFamilias
        {
            get { return _nImporteDesgFamilias; }
        }
        public decimal _DesgIvaTic_TotalBases
        {
            get { return _nDesgIvaTic_TotalBases; }
        }
        public decimal _DesgIvaTic_TotalIvas
        {
            get { return _nDesgIvaTic_TotalIvas; }
        }
        public decimal _DesgIvaTic_TotalTotal
        {
            get { return _nDesgIvaTic_TotalTotal; }
        }
        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }
            set { _cMensaje_Error = value; }
        }
        public bool _Estado_Consulta
        {
            get { return _lEstadoConsulta; }
            set { _lEstadoConsulta = value; }
        }
        #endregion

        #region Constructores

        private string _TituloMantenimiento = "Arqueo de caja";

        /// <summary>
        /// Starts empty: addons are loaded first so their before/after hooks already take part in
        /// the initial clear.
        /// </summary>
        public ArqueoTpv()
        {
            _Addons_Cargar();
            //Se ponen vacías todas las variables
            _DescargarDatos();
        }

        /// <summary>
        /// Loads the given count through the _Numero setter, which clears and loads while
        /// _Cargar_Todo_Arqueo_Al_Asignar_Numero keeps its default of true.
        /// </summary>
        public ArqueoTpv(int tnNumero)
        {
            _Addons_Cargar();
            _Numero = tnNumero;

        }

        /// <summary>
        /// Only links the form; nothing is cleared or loaded, so the document dictionaries stay
        /// null until _DescargarDatos runs.
        /// </summary>
        public ArqueoTpv(dynamic toForm)
        {
            _Addons_Cargar();
            _oLinkForm = toForm;
        }

        public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();


        #endregion

        #region Métodos Públicos


        /// <summary>
        /// Reads the header row of a closed count from the "arqueos" table of the tpv database by
        /// company, year and number; the dictionary created first is replaced by the result of the
        /// lookup.
        /// </summary>
        public Dictionary<string, object> _Obtener_DatosGen_Arqueo_Cerrado(string tcEjercicio, string tcEmpresa, int tnNumero)
        {
            Dictionary<string, object> loReturn = new Dictionary<string, object>();
            loReturn = DB.SQLREGValor("arqueos", new String[] { "empresa", "ejercicio", "numero" }, new String[] { tcEmpresa, tcEjercicio, Convert.ToString(tnNumero) }, "tpv");
            return loReturn;
        }

        /// <summary>
        /// Resets every total, ticket range, date and detail table to its empty value, between the
        /// addon hooks run before and after. The document dictionaries are replaced with new empty
        /// ones, so any reference taken earlier keeps the old contents. The cached count table is
        /// not cleared here.
        /// </summary>
        public void _DescargarDatos()
        {
            _Addons_DescargarDatos(TipoExecute.Before);

            _nNumero = 0;
            _cCaja = "";
            _nImporteTotalVentas = (decimal)0.0;
            _nNumero_Tiquets = 0;
            _nNumero_Tiquet_Inicial = "";
            _nNumero_Tiquet_Final = "";
            _nLetra_Tiquet_Inicial = "";
            _nLetra_Tiquet_Final = "";
            _dFecha_Inicial = new DateTime(1900, 1, 1);
            _dFecha_Final = new DateTime(1900, 1, 1);
            _nImporteTotalOperCaja = (decimal)0.0;
            _nImporteArqueo = (decimal)0.0;
            _nImporteEfectivoArqueo = (decimal)0.0;
            _nImporteTecleado = (decimal)0.0;
            _nImporteDiferencia = (decimal)0.0;
            _nImporteRetirado = (decimal)0.0;
            _nImporteRepEnCaja = (decimal)0.0;
            _nImporteDesgFamilias = (decimal)0.0;
            _nDesgIvaTic_TotalBases = (decimal)0.0;
            _nDesgIvaTic_TotalIvas = (decimal)0.0;
            _nDesgIvaTic_TotalTotal = (decimal)0.0;
            _dtVentas_Tiquets = null;
            _dtVentas_Albaranes = null;
            _dtVentas_Facturas = null;
            _dtOperCaja_Reposiciones = null;
            _dtOperCaja_Retiradas = null;
            _dtOperCaja_Cobros_Tiquets = null;
            _dtOperCaja_Vales_Efectuados = null;
            _dtOperCaja_Entregas_Cuenta_Albaranes = null;
            _dtOperCaja_Entregas_Cuenta_Pedidos = null;
            _dtOperCaja_Cobros_Varios = null;
            _dtOperCaja_Cobros_Facturas = null;
            _dtOperCaja_Pagos_Varios = null;
            _dtOperCaja_Pagos_Facturas = null;
            _dtArqueo_Caja = null;
            _dtDesg_Familias = null;
            _dtDesg_Iva = null;
            // Cleared so the loaded flag matches the empty state just set.
            _lArqueoCargado = false;
            _nDocsVenta = new Dictionary<string, docventatpv.obveVanTPV>();
            _nDocsIva = new Dictionary<string, ewDocIva>();

            _Addons_DescargarDatos(TipoExecute.After);

        }
        #endregion

        #region Campos por defecto del Tpv

        private bool _lArqueoCargado;
        /// <summary>
        /// Read from the DESGFAM column of CONFTPV for the active company when the instance is
        /// created, so a change in that setting is seen only by later instances.
        /// </summary>
        public bool _DesgloseFamilias = Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "DESGFAM", "TPV"));
        #endregion

        #region _Show;

        /// <summary>
        /// Nullable so that "no dialog result yet" can be told apart from any DialogResult value.
        /// </summary>
        public DialogResult? _DialogResult;
        public bool _Error = false;

        #endregion

        #region Private

        private int _nNumero;

        private Dictionary<string, docventatpv.obveVanTPV> _nDocsVenta;
        private Dictionary<string, ewDocIva> _nDocsIva;
        #endregion

        #region Campos de datatables
        private bool _lAvisoIva;

        public FormBase _oLinkForm = null;

        public DataTable _dtVentas_Tiquets = null;
        public DataTable _dtVentas_Albaranes = null;
        public DataTable _dtVentas_Facturas = null;
        public DataTable _dtOperCaja_Reposiciones = null;
        public DataTable _dtOperCaja_Retiradas = null;
        public DataTable _dtOperCaja_Cobros_Tiquets = null;
        public DataTable _dtOperCaja_Vales_Efectuados = null;
        public DataTable _dtOperCaja_Entregas_Cuenta_Albaranes = null;
        public DataTable _dtOperCaja_Entregas_Cuenta_Pedidos = null;
        public DataTable _dtOperCaja_Cobros_Varios = null;
        public DataTable _dtOperCaja_Cobros_Facturas = null;
        public DataTable _dtOperCaja_Pagos_Varios = null;
        public DataTable _dtOperCaja_Pagos_Facturas = null;
        public DataTable _dtArqueo_Caja = null;
        public DataTable _dtDesg_Familias = null;
        public DataTable _dtDesg_Iva = null;
        #endregion
        #region DocPrint
        /// <summary>
        /// Created on first read with this count as its source. The setter only accepts a
        /// DocPrintArqueo and silently ignores any other value, which is what lets _ReportBase cast
        /// the getter's result without a check.
        /// </summary>
        public brinoria.interficies.IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new tpv.Clases.DocPrintArqueo(this);
                }
                return _oDocPrintTPV;
            }
            set
            {
                if (value is tpv.Clases.DocPrintArqueo)
                {
                    _oDocPrintTPV = (tpv.Clases.DocPrintArqueo)value;
                }
            }
        }

        /// <summary>
        /// The setter is empty, so the company always comes from the session's active company.
        /// </summary>
        public string _Empresa
        {
            get { return _lcEmpresaActiva; }
            set { }
        }

        /// <summary>
        /// Explicit interface member: printing gets the date as text in the global custom date
        /// format, while the public _Fecha stays a DateTime.
        /// </summary>
        string IDocumentoImprimible._Fecha
        {
            get { return _Fecha.ToString(EW_GLOBAL._CustomFormatDate); }
        }

        public string _Nombre
        {
            get { return "Arqueo de caja"; }
        }

        /// <summary>
        /// Ticket printing uses "arqueoticket.report"; every other print type uses "arqueo.report".
        /// Assignments are ignored.
        /// </summary>
        public string _ReportBase
        {
            get
            {
                if (((tpv.Clases.DocPrintArqueo)_DocPrint)._TipoImpresion != brinoria.tpv.Clases.DocPrintTPV.TipoImpresion.Ticket)
                {
                    return "arqueo.report";
                }
                return "arqueoticket.report";
            }
            set { }
        }

        public string _ReportTitlePreview
        {
            get { return _Nombre; }
            set { }
        }

        public bool _Show_Print(int tnAbrirEn = 1)
        {
            // The print dialog of the count's DocPrint, as the other documents show it.
            return _DocPrint._Show_Print(tnAbrirEn);
        }

        private tpv.Clases.DocPrintArqueo _oDocPrintTPV;

        #endregion
        #region ISageReportsFilterProvider

        /// <summary>
        /// Builds the values the report expects as filters. Each VAT row adds one line to the base,
        /// rate, VAT amount and total columns, joined by new lines and formatted with the total
        /// mask, while the three totals are summed.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> loRetorno = new Dictionary<string, object>();
            string txtBase = string.Empty;
            string txtPercentIva = string.Empty;
            string txtImporteIva = string.Empty;
            string txtTotal = string.Empty;
            string lcMascara;
            decimal lnTotalBase = 0;
            decimal lnTotalImporteIva = 0;
            decimal lnTotalTotal = 0;
            if (tdicParametros == null) tdicParametros = new Dictionary<string, object>();
            // Missing keys default to false; a null dictionary is treated as empty.
            bool lbIsConsulta = tdicParametros.ContainsKey("TipoArqueoConsulta") ? Convert.ToBoolean(tdicParametros["TipoArqueoConsulta"]) : false;
            bool lbIsERP = tdicParametros.ContainsKey("Consolidacion") ? Convert.ToBoolean(tdicParametros["Consolidacion"]) : false;
            bool lbIsConsultaArqueos = tdicParametros.ContainsKey("ConsultaArqueos") ? Convert.ToBoolean(tdicParametros["ConsultaArqueos"]) : false;
            string lcTitulo = tdicParametros.ContainsKey("Titulo") ? Convert.ToString(tdicParametros["Titulo"]) : _Nombre;

            ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            lcMascara = "{0:" + loMascara._Mascara_Net + "}";

            if (_dtDesg_Iva != null && _dtDesg_Iva.Rows.Count > 0)
            {
                foreach (DataRow lrRow in _dtDesg_Iva.Rows)
                {
                    txtBase += String.Format("{0}{1}", !String.IsNullOrEmpty(txtBase) ? System.Environment.NewLine : string.Empty, string.Format(lcMascara, lrRow["baseiva"]));
                    txtPercentIva += String.Format("{0}{1}", !String.IsNullOrEmpty(txtPercentIva) ? System.Environment.NewLine : string.Empty, string.Format(lcMascara, lrRow["iva_tan"]));
                    txtImporteIva += String.Format("{0}{1}", !String.IsNullOrEmpty(txtImporteIva) ? System.Environment.NewLine : string.Empty, string.Format(lcMascara, lrRow["impiva"]));
                    txtTotal += String.Format("{0}{1}", !String.IsNullOrEmpty(txtTotal) ? System.Environment.NewLine : string.Empty, string.Format(lcMascara, lrRow["imptotal"]));
                    lnTotalBase += Convert.ToDecimal(lrRow["baseiva"]);
                    lnTotalImporteIva += Convert.ToDecimal(lrRow["impiva"]);
                    lnTotalTotal += Convert.ToDecimal(lrRow["imptotal"]);
                }
            }
            else
            {
                txtBase = txtImporteIva = txtTotal = String.Format(lcMascara, 0);
            }

            loRetorno.Add("wc_AvisoIva", (_AvisoIva ? "1" : "0"));
            loRetorno.Add("wc_Base", txtBase);
            loRetorno.Add("wc_PercentIva", txtPercentIva);
            loRetorno.Add("wc_ImporteIva", txtImporteIva);
            loRetorno.Add("wc_Total", txtTotal);
            loRetorno.Add("wc_TotalBase", String.Format(lcMascara, lnTotalBase));
            loRetorno.Add("wc_TotalImporteIva", String.Format(lcMascara, lnTotalImporteIva));
            loRetorno.Add("wc_TotalTotal", String.Format(lcMascara, lnTotalTotal));
            loRetorno.Add("wc_MostrarIva", "1");
            // The title comes first and the tag second. "(Consulta)" or "(Definitivo)" is added
            // only when neither Consolidacion nor ConsultaArqueos is set; e.g. the default title
            // with TipoArqueoConsulta true gives "Arqueo de caja (Consulta)". Otherwise the title
            // is followed by a trailing space.
            loRetorno.Add("wc_Titulo", string.Format("{1} {0}", !lbIsERP && !lbIsConsultaArqueos ? lbIsConsulta ? "(Consulta)" : "(Definitivo)" : string.Empty, lcTitulo));
            loRetorno.Add("wc_ImporteRepEnCaja", String.Format(lcMascara, _ImporteRepEnCaja));
            loRetorno.Add("wc_ImporteRetirado", String.Format(lcMascara, _ImporteRetirado));
            loRetorno.Add("wc_ImporteTecleado", String.Format(lcMascara, _ImporteTecleado));

            return loRetorno;
        }
        #endregion

        #region ISageReportsDataProvider
        /// <summary>
        /// Returns a copy of the cached count table, so removing a row here leaves the cached table
        /// unchanged. Only the last row is checked: if both of its first two columns convert to
        /// empty text (null or DBNull included), that row is removed. Returns null when
        /// _MontaArqueo gave null.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
        {
            DataTable ldtRetorno = _ArqueoDataTable;
            if (ldtRetorno != null)
            {
                ldtRetorno = _ArqueoDataTable.Copy();
                if (ldtRetorno.Rows.Count > 0)
                {
                    DataRow lrRow = ldtRetorno.Rows[ldtRetorno.Rows.Count - 1];
                    if (String.IsNullOrEmpty(Convert.ToString(lrRow[0])) && String.IsNullOrEmpty(Convert.ToString(lrRow[1])))
                    {
                        ldtRetorno.Rows.Remove(lrRow);
                    }
                }
            }
            return ldtRetorno;
        }

        #endregion
    }
    #endregion

}

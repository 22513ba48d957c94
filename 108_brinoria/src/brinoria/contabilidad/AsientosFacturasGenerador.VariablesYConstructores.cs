using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.images;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System.Linq.Expressions;
using brinoria.ewbase.Clases;

namespace brinoria.contabilidad
{

    public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode, brinoria.interficies.IAddons
    {

        #region variables

        #region Constantes  
        /// <summary>
        /// These settings are read from the global configuration once, when the instance is
        /// created. Changes made later are not seen by an existing generator.
        /// </summary>
        protected internal bool _lNumAsiRef = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));
        protected internal bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
        protected internal bool _llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
        protected internal bool _llPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde"));
        protected internal bool _llPVerdeInf = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_verinf"));
        protected internal bool _llIm_Art_Resu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_im_art_resu"));
        protected string _lcCtaContrapartidaArtDolar = "";
        protected string _lcCtaContrapartida = "";
        protected string _lcCuentaPortes = "";
        protected string _lcCuentaDtoPronto = "";
        protected string _ll_RecIvaInc = Convert.ToString(EW_GLOBAL._GetVariable("wl_recivainc"));
        protected string _lcdifposcam = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam"));
        protected int _lnFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        protected string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        protected bool _llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        protected bool _ll_f_asi = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_f_asi"));
        protected bool _llCompAsi = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_compasi"));
        protected int _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
        protected string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected DateTime ldfechaini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime ldfechafin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        protected bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        protected int _lnDigitos = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected bool _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        protected bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        protected int _lnDecimalesMonEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        protected string _lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper();
        /// <summary>
        /// True si quiere desglosar el número del asiento si lo han creado
        /// </summary>
        protected internal bool _lDesLrgAsi = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_deslrgasi"));
        #endregion

        #region Variables de revisión y devolución de plane analíticos
        protected Dictionary<string, List<string>> _loPlanesAnaliticos = new Dictionary<string, List<string>>();
        #endregion

        #region Variables Mantenimiento Planes Analíticos

        //Variable para obtenter los campos secundarios que apuntan a otro plan analítico.
        private Dictionary<string, Dictionary<string, object>> _CamposSecundarMante = new Dictionary<string, Dictionary<string, object>>();
        private Dictionary<string, Dictionary<string, object>> _CamposPlanesMante = new Dictionary<string, Dictionary<string, object>>();

        //Dictionary<CuentaPlanAnalitico, List<Plan>>
        private Dictionary<string, List<string>> _CuentaPlanes = new Dictionary<string, List<string>>();

        private Dictionary<string, List<string>> _AlmacenPlanes = new Dictionary<string, List<string>>();
        #endregion

        #region "Variables Protegidas"
        protected string _cCliPro = string.Empty;
        protected string _cFactura = "";
        protected string _cNombreCliProVarios = "";
        protected string _cGuidFactura = string.Empty;
        protected string _cContrapartidaAsiento = string.Empty;
        protected string _cReferencia = "";
        private Dictionary<string, object> _oAddons = new Dictionary<string, object>();
        protected string _cFpag = "";
        protected string _cAlmacen = "";
        protected string _cCifCliProVarios = "";
        private bool _lPresentarVencimientos = true;
        protected string _cWarning_Message = "";
        protected string _cError_Message = "";
        protected string _lcPortesTipo_Iva = "";
        /// <summary>
        /// Defaults to the date of the last journal entry, or today when that is not set.
        /// </summary>
        protected DateTime _dFechaAsiento = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_fechaultimoasiento", DateTime.Today));
        protected DateTime _dFechaFactura = DateTime.Today;
        protected DateTime _dFechaOperacion = DateTime.Today;
        protected string _cNombre = string.Empty;
        protected string _cRetencion_Codigo = "";
        protected string _cRetencion_Cuenta = "";
        protected string _cDefinicion_Debe = "";
        protected string _cDefinicion_Haber = "";
        protected bool _lPresentarEntregasACuenta = true;
        protected bool _lGenerarPrevisiones = true;
        protected string _cContabilizarCobroPago_Banco = "";
        protected DateTime? _dContabilizarCobroPago_Fecha = (DateTime?)DateTime.Today;
        /// <summary>
        /// Variable para obtener el campo fecha de vencimientos del factura vencimientos
        /// </summary>
        private FechaOrigenGenVencim _eFechaOrigenGenvencim = FechaOrigenGenVencim.FechaFactura;
        private bool _lVencimPorFechaFactura = true;
        #endregion

        #region variables divisa

        /// <summary>
        /// Campo con el codigo de la divisa de la factura, con el metodo _SetDivisa se puede actualizar tanto el codigo de la divisa como el cambio asociado a través de un ewCampo.
        /// </summary>
        protected ewCampo _ewCampoDivisa = new ewCampo();
        /// <summary>
        /// objeto con la info de la divisa
        /// </summary>
        protected Divisa _loDivisa = new Divisa();
        /// <summary>
        /// Campo con el codigo de la divisa de la factura, con el metodo _SetDivisa se puede actualizar tanto el codigo de la divisa como el cambio asociado a través de un ewCampo.
        /// </summary>
        protected ewCampo _ewCampoCambio = new ewCampo();

        #endregion

        #region Repetición de facturas
        ///se usa en la facturacion de repetición factura cuando gestiona descuentos por retención en origen
        public Dictionary<string, object> _RepefacCondiRetencion = new Dictionary<string, object>();
        #endregion

        #endregion

        #region constructores

        public AsientosFacturasGenerador()
        {

            // The generator starts in the company currency with exchange rate 1, so amounts need
            // no conversion until another currency is set.
            _ewCampoDivisa._NewVal = _ewCampoDivisa._OldVal = this._cMonedaEmpresa;
            _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = 1;
            this._oDivisa._Codigo = this._cMonedaEmpresa;
            //Cargar los AddOns disponibles para todas las facturas, no solo ventas.
            _Addons_Cargar();
        }
        #endregion

        #region IDivisaOperable

        [Obsolete("Método obsoleto a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas " +
          "para poder aplicar % de reparto del importe de la factura entre los diferentes giros, " +
          "permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como " +
          "hacía hasta ahora. Utilice la sobrecarga de este mismo método que utiliza como parámetro " +
          "para recibir los giros una List<LineaGiro>.", false)]
        public virtual bool _GenerarPrevisiones(bool tlRecc, List<int> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = default(decimal?), DateTime? tdFechaOper = null)
        {
            return true;
        }

        public virtual bool _GenerarPrevisiones(bool tlRecc, List<brinoria.ewbase.Clases.LineaGiro> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = default(decimal?), DateTime? tdFechaOper = null)
        {
            return true;
        }

        #endregion

        #region IAsientosFacturasGenerador

        /// <summary>
        /// Carga los datos de albaranes en el generador de contrapartidas de factura.
        /// </summary>
        /// <returns>True si se cargaron datos de albaranes en el generador.</returns>
        public virtual bool _Factualb_CargarDatosAlbaranes_A_Generador()
        {
            return false;
        }

        /// <summary>
        /// Obtiene el cambio de la factura cuando no es euros
        /// </summary>
        /// <param name="tcMoneda"></param>
        /// <returns></returns>
        public virtual decimal _ObtenerCambioAsientoGenerador(string tcMoneda)
        {
            return 1m;
        }

        /// <summary>
        /// Comprueba si se debe presentar la posibilidad de declarar cliente/proveedor varios en el generador.
        /// </summary>
        /// <returns></returns>
        public virtual bool _PermitirDeclararCliProVarios()
        {
            return true;
        }

        /// <summary>
        /// Comprueba si algún artículo tiene declarado un tipo de retención en el albarán correspondiente.
        /// </summary>
        /// <returns></returns>
        public virtual bool _HayArtSinRetencionEnAlba()
        {
            return true;
        }

        /// <summary>
        /// Muestra el formulario del generador de facturas.
        /// </summary>
        /// <returns>True si se continua con la generación de la factura.</returns>
        public virtual bool _ShowDialog()
        {
            return true;
        }

        /// <summary>
        /// Actualiza la factura en albaranes tras la generación de la misma.
        /// </summary>
        /// <returns>True si se produce correctamente el actyualizado de la factura en albaranes.</returns>
        public virtual bool _ActualizarFacturaEnAlbaranes()
        {
            return true;
        }

        /// <summary>
        /// Obtener la suma de las previsiones de cobro/pago y si todos los registros están o no contabilizados
        /// </summary>
        /// <param name="tnTotalPrevisiones">Total importe previsiones</param>
        /// <param name="tlTodasContabilizadas">Todas las previsiones contabilizadas (True/False)</param>
        public virtual void _ImportePrevisionesGeneradas(out decimal tnTotalPrevisiones, out bool tlTodasContabilizadas)
        {
            tnTotalPrevisiones = 0.0M;
            tlTodasContabilizadas = false;
        }

        public virtual void _Recalcular_Totales()
        {

            // When recalculation is switched off, every total keeps its last value, including
            // stale ones.
            if (_NoRecalcularTotales) { return; }

            decimal loImporteAntesPP = 0;
            // Reimbursable expenses (_Suplido) are kept out of the counterpart total and summed
            // separately. The third total includes both.
            _TotalContrapartidas = _ContrapartidasLineas.Where(x => x._Suplido == false).Sum(x => x._Importe);
            _TotalSuplidos = _ContrapartidasLineas.Where(x => x._Suplido == true).Sum(x => x._Importe);
            _TotalContrapartidasSuplidosIncluidos = _ContrapartidasLineas.Sum(x => x._Importe);
            var loBase = _TipoIvaLineas.Sum(x => x._Base);
            _TotalBaseIva = loBase;
            var loBaseIncluSujeto = _TipoIvaLineas.Where(x => x._IvaExento == true).Sum(x => x._Base);
            _TotalBaseIvaNoSujeto = loBaseIncluSujeto;
            var loTotalIva = _TipoIvaLineas.Sum(x => x._TotalIva);
            _TotalIva = loTotalIva;
            var loTotalIvaNoSujeto = _TipoIvaLineas.Where(x => x._IvaExento == true).Sum(x => x._TotalIva);
            _TotalCuotaIvaNoSujeto = loTotalIvaNoSujeto;
            var loTotalRecEqIvaNoSujeto = _TipoIvaLineas.Where(x => x._IvaExento == true).Sum(x => x._TotalRecEquiv);
            _TotalCuotaRecargoNoSujeto = loTotalRecEqIvaNoSujeto;


            // With no tax base and no VAT there is nothing to total, so all tax and retention
            // totals are zeroed. At a 100% prompt-payment discount, the whole counterpart total is
            // treated as both the pre-discount base and the discount.
            if (loBase == 0 && loTotalIva == 0)
            {
                if (_PrcDtoPP == 100)
                {
                    _TotalBaseAntesPP = _TotalContrapartidas;
                    _TotalDtoPP = _TotalContrapartidas;
                }
                else
                {
                    _TotalBaseAntesPP = 0;
                    _TotalDtoPP = 0;
                }

                _TotalRetencion = 0;
                _TotalBaseCalcRetencion = 0;
                _TotalFacturaAsiento = 0;
                _TotalIva = 0;
                _TotalIvaCEE = 0;
                _TotalIvaNoCEE = 0;
                _TotalRecEquiv = 0;
                _TotalRecEquivCEE = 0;
                _TotalRecEquivNoCEE = 0;
                _TotalBaseIva = 0;
                #region Sage_Flow
                _TotalRetencionAlbaranes = 0;
                #endregion
            }
            else
            {

                var loTotalIvaCEE = _TipoIvaLineas.Where(x => x._EsIvaCEE == true).Sum(x => x._TotalIva);
                _TotalIvaCEE = loTotalIvaCEE;
                var loTotalIvaNoCEE = _TipoIvaLineas.Where(x => x._EsIvaCEE == false).Sum(x => x._TotalIva);
                _TotalIvaNoCEE = loTotalIvaNoCEE;

                var loTotalRec = _TipoIvaLineas.Sum(x => x._TotalRecEquiv);
                _TotalRecEquiv = loTotalRec;

                var loTotalRecCEE = _TipoIvaLineas.Where(x => x._EsIvaCEE == true).Sum(x => x._TotalRecEquiv);
                _TotalRecEquivCEE = loTotalRecCEE;

                var loTotalRecNoCEE = _TipoIvaLineas.Where(x => x._EsIvaCEE == false).Sum(x => x._TotalRecEquiv);
                _TotalRecEquivNoCEE = loTotalRecNoCEE;

                _TotalIVANoSujeto = 0;

                if (_TipoGenerador == TipoGenerador.FacturasVenta)
                {
                    #region Calculamos el IVA no Sujeto
                    // Only exempt lines with a positive VAT rate count here, adding both their VAT
                    // and their equivalence surcharge. This total is only computed for sales; it
                    // stays 0 for purchases.
                    _TotalIVANoSujeto = _TipoIvaLineas.Where(x => x._IvaExento == true && x._PrcIva > 0).Sum(x => x._TotalIva) +
                        _TipoIvaLineas.Where(x => x._IvaExento == true && x._PrcIva > 0).Sum(x => x._TotalRecEquiv);
                    #endregion
                }

                // The prompt-payment totals are only rebuilt when posting directly, or when
                // invoicing delivery notes in balancing mode. In other modes the previous
                // _TotalBaseAntesPP and _TotalDtoPP values are kept.
                if (_ModoGenerador == ModoGenerador.AsientoDirecto || (_ModoGenerador == ModoGenerador.FacturacionAlbaranes && _ModoCuadrarFactura == true))
                {

                    if (_PrcDtoPP != 0)
                    {
                        // The discount base is grossed back up from the net base. For example, a
                        // base of 90 with _PrcDtoPP 10 gives 90*100/90 = 100 before the discount
                        // and a discount of 100*10/100 = 10, each rounded to the currency's
                        // decimals. _PrcDtoPP of 100 would divide by zero here, but that case only
                        // reaches the empty-base branch when the base and VAT are both zero.
                        loImporteAntesPP = FUNCTIONS._Round((loBase * 100) / (100 - _PrcDtoPP), _oDivisa._Decimales);
                        _TotalDtoPP = FUNCTIONS._Round((loImporteAntesPP * _PrcDtoPP) / 100, _oDivisa._Decimales);
                    }
                    else
                    {
                        loImporteAntesPP = _TotalBaseIva;
                        _TotalDtoPP = 0;
                    }
                    _TotalBaseAntesPP = loImporteAntesPP;
                }
            }
        }

        /// <summary>
        /// Ingresar los datos introducidos en el generador.
        /// </summary>
        /// <returns>True si se presenta en formulario la entrada de datos en el generador.</returns>
        public virtual bool _Show()
        {
            return true;
        }

        /// <summary>
        /// Descarga los datos de las líneas de iva
        /// </summary>
        public virtual void _DescargarDatos(bool tlDescargarTodo = false)
        {

            _TipoIvaLineas.Clear();
            _ContrapartidasLineas.Clear();

            _Fpag = "";
            _Almacen = "";

            _oFacturaPlanes = null;
            _IvaIncluido = false;
            _ModoCuadrarFactura = false;
            _ModoRepeticionFactura = false;

            _Warning_Message = "";
            _Warning_Num = 0;

            _Error_Message = "";
            _Error_Num = 0;

            // Dates are only reset to today when the fixed-date setting is off or a full reset is
            // requested. Otherwise the last dates are kept for the next invoice.
            if (!_ll_f_asi | tlDescargarTodo)
            {
                _Fecha_Asiento = System.DateTime.Today;
                _Fecha_Factura = System.DateTime.Today;
            }

            _CliPro = "";
            _ContrapartidaAsiento = "";
            _GuidFactura = string.Empty;
            _Factura = "";
            _Referencia = "";

            _TotalFacturaTeorico = 0;
            _TotalFacturaAsiento = 0;
            _TotalContrapartidas = 0;
            _TotalContrapartidasSuplidosIncluidos = 0;
            _TotalSuplidos = 0;
            _TotalBaseIva = 0;
            _TotalIva = 0;
            _TotalIvaCEE = 0;
            _TotalIvaNoCEE = 0;
            _TotalRecEquiv = 0;
            _TotalRecEquivCEE = 0;
            _TotalRecEquivNoCEE = 0;
            _TotalBaseAntesPP = 0;

            _Recc = false;
            _PrcDtoPP = 0;
            _TotalDtoPP = 0;
            _Retencion = false;
            _RetencionSobreBase = false;
            _RetencionSobreTotal = false;
            _TotalBaseCalcRetencion = 0;

            _Retencion_Codigo = "";
            _PrcRetencion = 0;
            _TotalRetencion = 0;
            _Retencion_Cuenta = "";
            #region Sage_Flow
            _HayArtSinRetencionEnAlbaranes = false;
            _TotalRetencionAlbaranes = 0;
            _TipoRetFiscNoFisc = TipoRetencionFiscNoFisc.Fiscal;
            #endregion
            _Definicion_Debe = "";
            _Definicion_Haber = "";

            // The presentation and cash-posting flags survive a partial reset; only a full reset
            // restores them.
            if (tlDescargarTodo == true)
            {
                _PresentarAsiento = true;
                _ContabilizarCobroPago = false;
            }

            _ContabilizarCobroPago_Banco = "";
            _ContabilizarCobroPago_Fecha = default(DateTime?);

            _AsientoGenerado = null;

            _RecEquiv = false;
            _FormAsiento = false;
            _lstEntregas = null;
            _EntregasCliProLiquidadas = 0;
            _EntregasAlbaranes = 0;
            _Operacion = 0;
            _CifCliProVarios = "";
            _NombreCliProVarios = "";
            _PresentarVencimientos = true;
            _PresentarEntregasACuenta = true;

            if (!_ll_f_asi)
                _Fecha_Operacion = System.DateTime.Today;

            // The currency goes back to the company currency at rate 1, the same state the
            // constructor sets up.
            _ewCampoDivisa._NewVal = _ewCampoDivisa._OldVal = _cMonedaEmpresa;
            _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = 1;
            this._oDivisa._Codigo = this._cMonedaEmpresa;
            // After any reset the generator is back in direct-entry mode, whatever mode it was in
            // before.
            _ModoGenerador = ModoGenerador.AsientoDirecto;

        }
        #endregion

        #region GenerarAsientoFactura

        /// <summary>
        /// Genera el asiento de factura (solo warning y errores)
        /// </summary>    
        /// <returns></returns>
        public virtual bool _GenerarAsientoFactura_Before_Warning_Errors()
        {
            // Errors are checked before warnings, so a blocking error stops the process before any
            // question is shown.
            if (!_GenerarAsientoFactura_Before_Errors())
                return false;

            return _GenerarAsientoFactura_Before_Warnings();
        }

        public virtual bool _GenerarAsientoFactura_Before_Warnings()
        {

            // The out-of-year date check only applies to purchase invoices. Only the end of the
            // period is checked, not its start.
            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                if (_Fecha_Asiento > ldfechafin)
                {
                    _Warning_Message = "La fecha del asiento (" + _Fecha_Asiento.Date.ToString("dd/MM/yyyy") + ") es superior a la fecha final del presente ejercicio fiscal (" + ldfechafin.Date.ToString("dd/MM/yyyy") + ")" + System.Environment.NewLine + System.Environment.NewLine + "¿Está seguro de continuar la generación del asiento con esta fecha?";
                    _Warning_Num = -1;
                    return false;
                }
            }

            if (_ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto)
            {
                // The mismatch warning is skipped when either total is zero, so a theoretical
                // total that was never entered does not raise it.
                if (_llCompAsi && _TotalFacturaTeorico != 0 && _TotalFacturaAsiento != 0 && _TotalFacturaAsiento != _TotalFacturaTeorico)
                {
                    _Warning_Message = "No coinciden el total de la factura generado por el sistema (" + _TotalFacturaAsiento.ToString(_oDivisa._MascaraImporte._Mascara_Net) + ") con el total de la factura teórico entrado por el usuario (" + _TotalFacturaTeorico.ToString(_oDivisa._MascaraImporte._Mascara_Net) + ")." + System.Environment.NewLine + System.Environment.NewLine + "¿Está seguro de continuar la generación del asiento con los datos introducidos?";
                    _Warning_Num = -2;
                    return false;
                }
            }

            // This runs for every generator type and mode. Each warning returns straight away, so
            // only one warning (-1, -2 or -3) is reported per call.
            if (FUNCTIONS._Liquidado(_Fecha_Asiento, ""))
            {
                _Warning_Message = "La fecha del asiento pertenece a un periodo liquidado." + System.Environment.NewLine + System.Environment.NewLine + "¿Está seguro de continuar la generación del asiento con los datos introducidos?";
                _Warning_Num = -3;
                return false;
            }
            //Cuando L desglosa secundárias (wl_secundar = True) comprueba que en los asientos por líea que tienen planes analíticos el total de este asiento coincida.
            //Cuando L no desglosa las secundárias también comprueba que no estén los niveles analíticos vacíos
            if (_llSecundar)
            {
                // The review sets _Warning_Message itself, and its return value is ignored here.
                // Text left from an earlier call is cleared first so only this call's result counts.
                _Warning_Message = "";
                _Warning_Num = 0;
                RevisarImporteSecundarias();
                if (!string.IsNullOrWhiteSpace(_Warning_Message))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Revisa los importes de las cuentas secundarias llamando al método _RevisarImporteNivelesAnaliticos.
        /// </summary>
        /// <param name="tlAddBloqueantes">Indica que lo que buscamos son errores moderados. Los bloqueantes los añadimos al error message.</param>
        private bool RevisarImporteSecundarias(bool tlAddBloqueantes = false)
        {

            List<string> loLstLineaPlanesBlock = new List<string>();
            List<string> loLstLineaPlanesMod = new List<string>();

            bool llReturn = true;
            bool llMostrar = false;

            foreach (ContraPartidaLinea loCtlLin in this._ContrapartidasLineas)
            {
                IAsientosLinea loAsiLin = loCtlLin._AsientoLinea;

                if (loAsiLin._Secundaria)
                {
                    // The cached list is copied because plans are removed from it and it is
                    // cleared at the end of each line. Working on the cached instance would empty
                    // it for later lines with the same account.
                    var loLstPlanes = new List<string>(PlanesAnaliticos(loAsiLin._Cuenta));

                    // Plan 1 mismatches go to the blocking list and plan 2 mismatches to the
                    // modifiable list. The lists are reported separately as level "1" and level
                    // "2".
                    RevisarImporteSecundaria(loAsiLin, loAsiLin._PlanContable1, ref loLstPlanes, ref loLstLineaPlanesBlock, tlAddBloqueantes);
                    RevisarImporteSecundaria(loAsiLin, loAsiLin._PlanContable2, ref loLstPlanes, ref loLstLineaPlanesMod, tlAddBloqueantes);

                    //si _lTodacuen es true (obligar a todas las cuentas a tener sus planes y niveles declarados) no se sigue haciendo nada de aquí adelante
                    if (_lTodacuen == false && !tlAddBloqueantes)
                    {   //se recogen en dos variables separadas los mensajes locales
                        //y se añaden en el error message por un lado los bloquantes y por otro los modificables
                        llReturn = MensajeNivelAnalitico("1", loLstLineaPlanesBlock, tlAddBloqueantes, false);
                        // The non-short-circuit & makes the level "2" message run even when level
                        // "1" already returned false, so both sets of accounts are reported.
                        llReturn = MensajeNivelAnalitico("2", loLstLineaPlanesMod, tlAddBloqueantes, false) & llReturn;
                    }

                    //si _lTodacuen es false (no obligar a todas las cuentas a tener sus planes y niveles declarados) corrige el mensaje
                    if (loLstPlanes.Count() > 0 && !llMostrar && _lTodacuen == false && loAsiLin._Manual)
                    {
                        llMostrar = true;
                        _Warning_Message = "Existen cuentas contables que no tienen informados todos los planes y/o niveles analíticos definidos en su ficha." + System.Environment.NewLine + System.Environment.NewLine + "¿Está seguro de continuar la generación del asiento con los datos introducidos?";
                        _Warning_Num = -5;
                    }

                    // In blocking mode, _Error_Message holds only the text from the last failing
                    // plan check. Each failure assigns the message rather than appending to it.
                    if (tlAddBloqueantes && !string.IsNullOrWhiteSpace(loAsiLin._PlanContable1))
                    {
                        string lcPlan = ((brinoria.contabilidad.AsientosLinea)loAsiLin)._RevisarImporteNivelesAnaliticos(loAsiLin._PlanContable1);
                        if (!string.IsNullOrWhiteSpace(lcPlan))
                        {
                            llReturn = false;
                            _Error_Message = lcPlan;
                        }
                    }


                    if (tlAddBloqueantes && !string.IsNullOrWhiteSpace(loAsiLin._PlanContable2))
                    {
                        string lcPlan = ((brinoria.contabilidad.AsientosLinea)loAsiLin)._RevisarImporteNivelesAnaliticos(loAsiLin._PlanContable2);
                        if (!string.IsNullOrWhiteSpace(lcPlan))
                        {
                            llReturn = false;
                            _Error_Message = lcPlan;
                        }
                    }

                    // The per-line lists are cleared so accounts from one secondary line are not
                    // reported again for the next.
                    loLstPlanes.Clear();
                    loLstLineaPlanesBlock.Clear();
                    loLstLineaPlanesMod.Clear();
                }
            }
            return llReturn;
        }

        //Se usa un diccionario para que la búsqueda de los planes analíticos de una cuenta ya procesada sea más rápida
        private List<string> PlanesAnaliticos(string tcCodigo)
        {
            // Verificar si la cuenta ya ha sido procesada
            if (!_loPlanesAnaliticos.ContainsKey(tcCodigo))
            {
                // Llamar a CONTABILIDAD._CuentaContable_ListaPlanes y almacenar el resultado en el diccionario
                _loPlanesAnaliticos.Add(tcCodigo, CONTABILIDAD._CuentaContable_ListaPlanes(tcCodigo));
            }

            // Recuperar la lista de planes desde el diccionario y devolverla
            return _loPlanesAnaliticos[tcCodigo];
        }

        /// <summary>
        /// Compares the line amount (Debe + Haber) with the analytic totals of one plan. If the
        /// account is flagged, it is added to lstLinPlan, and the plan is removed from loLstPlanes
        /// once it has totals.
        /// </summary>
        private void RevisarImporteSecundaria(
            IAsientosLinea toAsiLin, string tcPlanContable,
            ref List<string> loLstPlanes, ref List<string> lstLinPlan, bool tlAddBloqueantes)
        {
            if (!string.IsNullOrWhiteSpace(tcPlanContable) && toAsiLin._TotalNivelesAnaliticos.ContainsKey(tcPlanContable))
            {
                // Index 1 of the per-plan totals is compared first against Debe + Haber; index 2
                // is only checked when the index-1 comparison does not flag the line.
                decimal lnImporte = toAsiLin._TotalNivelesAnaliticos[tcPlanContable][1];

                // A line is flagged only when its amount differs from the analytic total and that
                // total matches the mode. In blocking mode the total must be non-zero, so a
                // partial distribution is flagged. Otherwise the total must be zero, so an empty
                // distribution is flagged.
                if (toAsiLin._Debe + toAsiLin._Haber != lnImporte && ((tlAddBloqueantes && lnImporte != 0) || (!tlAddBloqueantes && lnImporte == 0)))
                {
                    lstLinPlan.Add(toAsiLin._Cuenta);
                }
                else
                {
                    lnImporte = toAsiLin._TotalNivelesAnaliticos[tcPlanContable][2];
                    if (toAsiLin._Debe + toAsiLin._Haber != lnImporte)
                    {
                        if ((tlAddBloqueantes && lnImporte != 0) || (!tlAddBloqueantes && lnImporte == 0))
                        {
                            lstLinPlan.Add(toAsiLin._Cuenta);
                        }
                    }
                }
                // Any plan that has analytic totals is removed from the pending list, whether or
                // not the line was flagged. Whatever stays in the list is a plan of the account
                // with no totals on this line.
                if (loLstPlanes.Contains(tcPlanContable))
                {
                    loLstPlanes.Remove(tcPlanContable);
                }
            }
            else if (toAsiLin._Debe == 0 && toAsiLin._Haber == 0)
            {
                //si el plan no tiene total de niveles analiticos asociado pero el asiento es a cero se quitan los planes
                //que forman parte del listado de planes analiticos de las cuentas que tienen
                loLstPlanes.Clear();
            }
        }

        #endregion
    }
}

/*
 * Holds the state and properties of a sales invoice built on the generic obveVan document with its
 * own header, line and footer types. Field initializers read company and user settings from
 * EW_GLOBAL each time an invoice object is created. The two series flags then decide how _Numero
 * and _Letra are padded. Related objects such as the accounting entry, marks, print object,
 * administrative centres, analytic plans and commissions are created on first read and cached. The
 * delivery notes held in _dicAlbaranes feed the combined deliveries list, the invoiced-notes list
 * and the note number and letter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Security.Policy;
using CallaBex.S50.SageNetwork.Interficies;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.docsven.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.docventatpv;
using brinoria.cliente;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    /// <summary>
    /// Formulario de Factura
    /// </summary>
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {

        #region Constructores
        /// <summary>
        /// Sets the access code, the report base name, the preview title and the form type used to
        /// edit the invoice; no form object is stored.
        /// </summary>
        public obveVanFRA()
        {
            _cFormAcceso = "VERFACT";
            _cReportBase = "FACTUVEN";
            _cReportTitlePreview = "Factura de venta";
            _FormDocumentoBaseType = typeof(brinoria.docsven.Forms.frmDocVentaFra);
        }

        /// <summary>
        /// Stores the owning form in _oForm, which _loformularioFra and the accounting entry loader
        /// later pass on; unlike the parameterless constructor it sets no preview title.
        /// </summary>
        public obveVanFRA(Object toForm)
        {
            _oForm = toForm;
            _cReportBase = "FACTUVEN";
            _cFormAcceso = "VERFACT";
            _FormDocumentoBaseType = typeof(brinoria.docsven.Forms.frmDocVentaFra);
        }
        #endregion

        #region  Variables
        #region Fra

        /// <summary>
        /// These initializers run before either constructor body, so every new invoice object reads
        /// the current global values rather than sharing a snapshot.
        /// </summary>
        protected internal bool _lDesLrgAsi = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_deslrgasi"));
        /// <summary>
        /// _ll_FactSer and _ll_SerFact act only together: when both are true the number is padded
        /// to 8 and the letter to 2, otherwise the number is padded to 10 and the letter is only
        /// trimmed.
        /// </summary>
        protected internal bool _ll_FactSer = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        protected internal bool _ll_SerFact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        protected internal bool _ll_obra = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        protected internal bool _llStandalone = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"));

        protected internal bool _lEjercicioAutomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));
        protected internal bool _lPrivolia = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia"));
        protected internal string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// The user name gets "_NET" appended, so a user "ADMIN" is stored as "ADMIN_NET".
        /// </summary>
        protected internal string _lc_Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        /// <summary>
        /// Needs the global variable to hold a DateTime, because the cast from object throws
        /// otherwise.
        /// </summary>
        protected internal DateTime _ldtIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
        protected internal bool _llPresentarPrevisiones;
        protected internal bool _llFacturaRectificativa;
        protected internal bool _llContabilizarCobro;
        /// <summary>
        /// These presentation flags start true, while the matching action flags above start false.
        /// </summary>
        protected internal bool _llPresentarContabilizarCobro = true;
        protected internal bool _lPresentarEntregasACuentaCliente = true;
        protected internal bool _lSinEntregasACuentaCliente = true;

        protected internal DateTime? _dContabilizarCobroFecha;
        protected internal string _cContabilizarCobroCuenta = "";

        protected internal bool _llFacturaTicket;

        /// <summary>
        /// Definición de una variable que almacenará el nombre del fichero de la factura electrónica GENERADA (no el nombre del original)
        /// </summary>
        protected internal string _cRutaFacturaElectronica = String.Empty;

        protected internal bool _llRepeticionFactura = false;
        protected internal AsientosFacturasVentaGenerador _oGeneradorFactura;
        /// <summary>
        /// Both totals start at zero until something assigns them.
        /// </summary>
        protected internal decimal _nTotalFactura = 0;
        protected internal decimal _nTotalFacturaDivisaBase = 0;
        protected internal IAsientos _loAsiento;
        protected internal CentrosAdministrativosFactura _oCentrosAdministrativos;
        #endregion

        #region NFCe - Variables comúnes
        protected internal List<obveVanTPV> _ListaAlbaranesVenta = new List<obveVanTPV>();
        #endregion

        #region Secundario
        protected internal bool _llSecundar = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        protected internal bool _llSecuAlma = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secvenalm"));
        /// <summary>
        /// Delivery notes linked to the invoice, keyed by string; _Entregas,
        /// _AlbaranesVentaFactura, _NumeroAlb and _LetraAlb all read from this dictionary.
        /// </summary>
        protected internal Dictionary<string, obveVanTPV> _dicAlbaranes = new Dictionary<string, obveVanTPV>();
        protected internal string cNumeroAlb = string.Empty;
        protected internal string cLetraAlb = string.Empty;
        protected internal List<string> lstAlbaranesActualiza = new List<string>();
        #endregion

        /// <summary>
        /// Replaced with a new list on every read of _Vencimientos.
        /// </summary>
        private BindingList<PrevisionCobro> _blstPrevCob;

        private DataTable _dtIvaFRA = new DataTable();

        private bool llNumFacDefinido = false;
        private bool llValidaciones = true;

        protected bool _llEntFac = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac"));
        private eTipoFactura _eTipoFactura;
        private bool llValidacionesIvaLiquidado = true;
        private bool llValidacionesCifDeclarado = true;

        private Dictionary<string, object> _RepefacCondiRetencion = new Dictionary<string, object>();

        private bool lLoadFactura = true;
        private BindingList<obveVanTPV.ComisionDoc> _oComisiones = new BindingList<obveVanTPV.ComisionDoc>();

        private string _cFacturaGenerada = "";

        private Dictionary<string, bool> dicCamposCab;
        private string _cGuidFactura = string.Empty;
        private bool llDescontabilizandoDatosAdi = false;
        private bool _lValidar_Facturable = false;
        private bool _lEjecucionInformeConfigurable = false;
        protected bool _lFacturandoCobroPago = false;
        protected bool _lFacturaGenPlantillasDocumentos = false;
        private FacturaVentaPlanes _oFacturaPlanes;
        #endregion

        #region Propiedades

        /// <summary>
        /// Creates the shared EW_GLOBAL._Empresa from the wc_empresa code when it is missing, so
        /// other code reading that global sees the same object afterwards.
        /// </summary>
        protected internal bool _llEmpresaDatosAdicionalesFacturar
        {
            get
            {
                if (EW_GLOBAL._Empresa == null)
                {
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                }

                return EW_GLOBAL._Empresa._Adifactve;
            }
        }

        protected internal string _NumeroAlb
        {
            get
            {
                // The cached note number is kept only while it is non-blank and is itself a key of
                // _dicAlbaranes; otherwise AsignarLetraNumero is called to set it again.
                if (string.IsNullOrWhiteSpace(cNumeroAlb) || !_dicAlbaranes.ContainsKey(cNumeroAlb))
                    AsignarLetraNumero();

                return cNumeroAlb;

            }
        }

        protected internal string _LetraAlb
        {
            get
            {
                // Same rule as the number, and the result is trimmed and padded to two characters,
                // so "A" is returned as "A ".
                if (string.IsNullOrWhiteSpace(cLetraAlb) || !_dicAlbaranes.ContainsKey(cLetraAlb))
                    AsignarLetraNumero();

                return cLetraAlb.Trim().PadRight(2);
            }
        }

        protected object _loformularioFra
        {
            get
            {
                return _oForm;
            }
        }

        /// <summary>
        /// Letra albaran por defecto de la empresa para generar factura directa
        /// </summary>
        protected string _lcLetraDefectoFraDirecta
        {
            get
            {
                // Makes sure the shared company object exists before its fields are read.
                if (EW_GLOBAL._Empresa == null)
                {
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                }

                // The company field albfadi is trimmed and padded to two characters, so it matches
                // the letter format used when the series flags are on.
                return Convert.ToString(EW_GLOBAL._Empresa._Campo("albfadi")).Trim().PadRight(2);
            }
        }

        /// <summary>
        /// Returns null when Sage Network is off, when the company or number is blank, when a
        /// loaded header has no Guid, or when the document is empty.
        /// </summary>
        public override CallaBex.S50.SageNetwork.Interficies.ISageNetworkDocumentoVentaDTO _DatosSincSageNetwork
        {
            get
            {
                if (!_lSageNetwork)
                {
                    return null;
                }

                if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero) || (_Cabecera != null && string.IsNullOrWhiteSpace(_Cabecera._Guid_Id)))
                {
                    return null;
                }

                if (_Documento_Vacio())
                {
                    return null;
                }

                // Resets the cache first, so every read rebuilds the data through a new
                // SageNetworkFacturaVentaBU, which the using block disposes.
                _oDatosSincSageNetwork = null;

                using (SageNetworkFacturaVentaBU oSageNetworkFacturaVentaBU = new SageNetworkFacturaVentaBU(this))
                {
                    _oDatosSincSageNetwork = oSageNetworkFacturaVentaBU._GetObjDatosSincSageNetwork();
                }

                return _oDatosSincSageNetwork;
            }
        }

        /// <summary>
        /// True only when sync data exists, is not marked deleted and has a sync state above
        /// No_Sincronizado; each read rebuilds that data through _DatosSincSageNetwork.
        /// </summary>
        public override bool _DocumentoEnviadoSageNetwork
        {
            get
            {
                if (!_lSageNetwork)
                {
                    return false;
                }

                ISageNetworkDocumentoVentaDTO oDatosSincSageNetwork = this._DatosSincSageNetwork;

                if (oDatosSincSageNetwork != null && (oDatosSincSageNetwork._Deleted != true && oDatosSincSageNetwork._EstadoSinc > TipoEstadoSincronizacion.No_Sincronizado))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Built once by copying the deliveries of every note in _dicAlbaranes. Notes added later
        /// are not included until _oEntregas is set back to null.
        /// </summary>
        public override BindingList<interficies.IEntregasDoc> _Entregas
        {
            get
            {
                if (_oEntregas == null)
                {
                    _oEntregas = new BindingList<IEntregasDoc>();

                    _dicAlbaranes.Values.ToList().ForEach(f =>
                    {
                        f._Entregas.ToList().ForEach(z => _oEntregas.Add(z));
                    });
                }

                return _oEntregas;
            }
        }

        /// <summary>
        /// True when any of the client's entry records has the same company and a _Factura equal to
        /// this invoice, ignoring trailing spaces.
        /// </summary>
        public bool _EsFacturaAnticipo
        {
            get
            {
                if (!_HayCliente)
                {
                    return false;
                }

                // For a document from an earlier fiscal year, the client's entry records are first
                // pointed at _EjercicioDB and reloaded, so the search uses that year's data.
                if (this._llDocumentoEjercicioAnterior)
                {
                    this._oCabecera._oCliente._TRelEntregas._DataBase = this._EjercicioDB;
                    this._oCabecera._oCliente._TRelEntregas._Load();
                }

                return _oCabecera._oCliente._TRelEntregas._Items.Any(f => f._Empresa == this._Empresa && f._Factura.TrimEnd() == _oCabecera._Factura.TrimEnd());

            }
        }

        /// <summary>
        /// Same search as _EsFacturaAnticipo, but it matches the record's _N_Factura field instead
        /// of _Factura.
        /// </summary>
        public bool _TieneEntregasDescontadas
        {
            get
            {
                if (!_HayCliente)
                {
                    return false;
                }

                if (this._llDocumentoEjercicioAnterior)
                {
                    this._oCabecera._oCliente._TRelEntregas._DataBase = this._EjercicioDB;
                    this._oCabecera._oCliente._TRelEntregas._Load();
                }

                return _oCabecera._oCliente._TRelEntregas._Items.Any(f => f._Empresa == this._Empresa && f._N_Factura.TrimEnd() == _oCabecera._Factura.TrimEnd());
            }
        }

        private bool _HayCliente
        {
            // Needs a non-blank number, a header, a non-blank client code and a loaded client
            // object; the two entry checks above return false without one.
            get { return !string.IsNullOrEmpty(this._Numero.Trim()) && this._oCabecera != null && !string.IsNullOrEmpty(this._oCabecera._Cliente.Trim()) && this._oCabecera._oCliente != null; }
        }

        /// <summary>
        /// Created on first read with this invoice as its owner and kept afterwards.
        /// </summary>
        public IMarcas _MarcasDocumento
        {
            get
            {
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasFacturaVenta(this);
                }
                return _oMarcas;
            }
        }

        public eTipoFactura _TipoFactura
        {
            get { return _eTipoFactura; }
            set { _eTipoFactura = value; }
        }

        /// <summary>
        /// Reads and writes the header's _blGiros list, creating an empty list on first read so
        /// callers never get null.
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public BindingList<int> _Giros
        {
            get
            {
                if (this._Cabecera._blGiros == null)
                {
                    this._Cabecera._blGiros = new BindingList<int>();
                }
                return this._Cabecera._blGiros;
            }
            set { this._Cabecera._blGiros = value; }
        }

        /// <summary>
        /// Percentage-based replacement for _Giros, kept in the header's _blGirosPrc and created
        /// empty when missing.
        /// </summary>
        public BindingList<brinoria.ewbase.Clases.LineaGiro> _GirosPrc
        {
            get
            {
                if (this._Cabecera._blGirosPrc == null)
                {
                    this._Cabecera._blGirosPrc = new BindingList<brinoria.ewbase.Clases.LineaGiro>();
                }
                return this._Cabecera._blGirosPrc;
            }
            set { this._Cabecera._blGirosPrc = value; }
        }

        /// <summary>
        /// The print object is created on first read through Activator with this invoice as its
        /// argument. Because the getter casts to DocPrintVentaFRA, a value of another IDocPrint
        /// type given to the setter makes the next read throw.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                    _oDocPrint = (DocPrintVentaFRA)Activator.CreateInstance(typeof(DocPrintVentaFRA), this);
                return (DocPrintVentaFRA)_oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

        public string _GuidFactura
        {
            get
            {
                return _cGuidFactura;
            }
            set
            {
                _cGuidFactura = value;
            }
        }

        /// <summary>
        /// The getter pads and stores the number on every read: with both series flags "123"
        /// becomes five spaces plus "123" (8 characters), otherwise seven spaces plus "123" (10
        /// characters).
        /// </summary>
        public override string _Numero
        {
            get { if (_cNumero != null)
                {
                    if ((_ll_FactSer && _ll_SerFact))
                    {
                        _cNumero = _cNumero.Trim().PadLeft(8);
                    }
                    else
                    {
                        _cNumero = _cNumero.Trim().PadLeft(10);
                    }
                }
                return _cNumero; }
            set
            {
                // The new value is stored only when CambiarNumeroDocumento accepts the change from
                // the old number, but the Numero event is raised in both cases.
                if (CambiarNumeroDocumento(_cNumero, value))
                {
                    if ((_ll_FactSer && _ll_SerFact))
                    {
                        _cNumero = value.Trim().PadLeft(8);
                    }
                    else
                    {
                        _cNumero = value.Trim().PadLeft(10);
                    }                   
                }
                _Dispara_Event(CampsDocVenta.Numero);

            }
        }

        /// <summary>
        /// With both series flags the letter is trimmed and padded to two characters; otherwise it
        /// is only trimmed. The getter writes the result back and the setter raises the Letra
        /// event.
        /// </summary>
        public override string _Letra { get { if ((_ll_FactSer && _ll_SerFact))
                {
                    _cLetra = _cLetra.Trim().PadRight(2);
                }
                else
                {
                    _cLetra = _cLetra.Trim();
                }                         
              
                return _cLetra; } set { if ((_ll_FactSer && _ll_SerFact))
                {
                    _cLetra = value.Trim().PadRight(2);
                }
                else
                {
                    _cLetra = value.Trim();
                }
                _Dispara_Event(CampsDocVenta.Letra);
            } }

        /// <summary>
        /// Returns null when the number is blank. Otherwise each read calls
        /// obtenerVencimientosFactura again and wraps the result in a new BindingList, so changes
        /// made to an earlier returned list are not kept.
        /// </summary>
        public BindingList<PrevisionCobro> _Vencimientos
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this._Numero)) { return null; }

                List<PrevisionCobro> llstPrevCob = obtenerVencimientosFactura();

                _blstPrevCob = new BindingList<PrevisionCobro>(llstPrevCob);

                return _blstPrevCob;
            }
        }

        /// <summary>
        /// Switches read by the validation code: general checks, settled VAT and declared tax ID;
        /// all start true.
        /// </summary>
        public bool _Validaciones { get { return llValidaciones; } set { llValidaciones = value; } }
        public bool _ValidacionesIvaLiquidado { get { return llValidacionesIvaLiquidado; } set { llValidacionesIvaLiquidado = value; } }
        public bool _ValidacionesCifDeclarado { get { return llValidacionesCifDeclarado; } set { llValidacionesCifDeclarado = value; } }


        public bool _PresentarPrevisiones
        {
            get { return _llPresentarPrevisiones; }
            set { _llPresentarPrevisiones = value; }
        }

        public bool _FacturaRectificativa { get { return _llFacturaRectificativa; } set { _llFacturaRectificativa = value; } }

        public bool _ContabilizarCobro { get { return _llContabilizarCobro; } set { _llContabilizarCobro = value; } }

        public bool _PresentarContabilizarCobro { get { return _llPresentarContabilizarCobro; } set { _llPresentarContabilizarCobro = value; } }

        /// <summary>
        /// Fecha de contabilización del cobro si el usuario tiene marcada la opción contabilizar cobro
        /// </summary>
        public DateTime? _ContabilizarCobroFecha { get { return _dContabilizarCobroFecha; } set { _dContabilizarCobroFecha = value; } }

        /// <summary>
        /// Cuenta de la que se contabilizará el cobro
        /// </summary>
        public string _ContabilizarCobroCuenta { get { return _cContabilizarCobroCuenta; } set { _cContabilizarCobroCuenta = value; } }

        public bool _PresentarEntregasACuentaCliente { get { return _lPresentarEntregasACuentaCliente; } set { _lPresentarEntregasACuentaCliente = value; } }

        public bool _EjecucionInformeConfigurable { get { return _lEjecucionInformeConfigurable; } set { _lEjecucionInformeConfigurable = value; } }

        /// <summary>
        /// Indica se es factura originada en un albaran directo de Venta realizado en la aplicación TPV
        /// </summary>
        public bool _FacturaTicket { get { return _llFacturaTicket; } set { _llFacturaTicket = value; } }
        /// <summary>
        /// Propiedad para obtener o asignar dinámicamente la ruta del fichero de factura electrónica generada
        /// </summary>
        public string _RutaFacturaElectronica
        {
            // A blank stored path is asked for again from the header's _RutaFacturaElectronica, so
            // setting an empty value makes the next read work it out anew.
            get
            {
                if (string.IsNullOrWhiteSpace(this._cRutaFacturaElectronica))
                {
                    this._cRutaFacturaElectronica = this._Cabecera._RutaFacturaElectronica();
                }

                return this._cRutaFacturaElectronica;
            }
            set
            {
                this._cRutaFacturaElectronica = value;
            }
        }

        /// <summary>
        /// Database table that holds the invoice header.
        /// </summary>
        public override string _Tabla { get { return "FACTURAVENTA"; } }

        /// <summary>
        /// Maps each key column of FACTURAVENTA to the property that supplies its value; a new
        /// dictionary is built on each read.
        /// </summary>
        public override Dictionary<string, string> _Keys
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"EMPRESA", "_Empresa" } ,
                    {"LETRA", "_Letra" } ,
                    {"NUMERO", "_Numero" }
                };
            }
        }

        public IAsientos _oAsiento
        {
            get
            {
                // Rebuilds the entry when there is none, or when the loaded one has number zero or
                // less while the invoice already has an entry reference in _Asi.
                if (_loAsiento == null || (_loAsiento._Numero <= 0 && !string.IsNullOrWhiteSpace(this._Asi)))
                {
                    // Este caso se da si se ha generado previsiones y luego al relanzar 
                    // el generador de facturas de venta masivo pinchan a Si y vuelven a generar el asiento actual desde cero,
                    // el total calculado por el generador se seguira utilizando para contabilizar la nueva factura en
                    // lugar de recuperar el de una factura ya contabilizada (con los decimales de la nueva factura)                  
                    // Por tanto hay que cargar el objeto asentamiento cuando el numero de factura es 0 cuando ha sido contabilizado
                    if (_loAsiento != null)
                    {
                        // The previous entry object is unloaded with _DescargarDatos before it is
                        // replaced.
                        _loAsiento._DescargarDatos();
                        _loAsiento = null;
                    }

                    if (string.IsNullOrWhiteSpace(_Asi))
                    {
                        // Without an entry reference a new empty Asientos is created.
                        _loAsiento = new Asientos();
                    }
                    else
                    {
                        // Loads the referenced entry, marking its origin as invoice repetition
                        // when _llRepeticionFactura is set and as the sales generator otherwise.
                        _loAsiento = new Asientos(this._Asi,
                                    this._llRepeticionFactura ? eTipoOrigenAsiento.RepeticionFactura : eTipoOrigenAsiento.GeneradorVentas,
                                    this._oForm);
                    }
                }

                return _loAsiento;
            }
            set
            {
                _loAsiento = value;
            }
        }

        public BindingList<obveVanTPV.ComisionDoc> _Comisiones
        {
            get
            {
                // Filled only while the list is empty and lines exist, adding one commission item
                // per line with a VAT type. If no line has one, the list stays empty and the scan
                // runs again on the next read.
                if (this._oComisiones.Count == 0 && this._lisLineas != null)
                {
                    foreach (obveVanLinTPV oLinea in this._lisLineas)
                    {
                        if (!string.IsNullOrWhiteSpace(oLinea._TipoIva))
                        {
                            obveVanTPV.ComisionDoc Comision = new obveVanTPV.ComisionDoc(oLinea);
                            this._oComisiones.Add(Comision);
                        }
                    }

                }
                return this._oComisiones;
            }
        }

        /// <summary>
        /// Builds a new list on each read with one AlbaranVentaFactura for each note in
        /// _dicAlbaranes, in the dictionary's order.
        /// </summary>
        public BindingList<AlbaranVentaFactura> _AlbaranesVentaFactura
        {
            get
            {
                BindingList<AlbaranVentaFactura> blAlbaranes = new BindingList<AlbaranVentaFactura>();
                foreach (string Albaran in _dicAlbaranes.Keys)
                {
                    AlbaranVentaFactura AlbaranNew = new AlbaranVentaFactura(_dicAlbaranes[Albaran]);
                    blAlbaranes.Add(AlbaranNew);
                }

                return blAlbaranes;

            }

        }

        public bool _Validar_Facturable { get { return _lValidar_Facturable; } set { _lValidar_Facturable = value; } }

        public bool _FacturandoCobroPago { get { return _lFacturandoCobroPago; } set { _lFacturandoCobroPago = value; } }
        public bool _FacturaGenPlantillasDocumentos { get { return _lFacturaGenPlantillasDocumentos; } set { _lFacturaGenPlantillasDocumentos = value; } }

        /// <summary>
        /// Created for this invoice and loaded on first read, then reused until the setter replaces
        /// it.
        /// </summary>
        public CentrosAdministrativosFactura _CentrosAdministrativos
        { 
            get
            {
                if (_oCentrosAdministrativos == null)
                {
                    _oCentrosAdministrativos = new CentrosAdministrativosFactura(this);
                    _oCentrosAdministrativos._Load();
                }
                return _oCentrosAdministrativos;
            }
            set
            {
                _oCentrosAdministrativos = value;
            }
        }

        public FacturaVentaPlanes _FacturaPlanes
        {
            get
            {
                // The first read creates the plans for the current company, invoice and client and
                // loads them.
                if (_oFacturaPlanes == null)
                {
                    _oFacturaPlanes = new FacturaVentaPlanes(this._Empresa, this._Cabecera._Factura, this._Cabecera._Cliente);
                    _oFacturaPlanes._Load();
                }
                else if (this._Empresa != Convert.ToString(_oFacturaPlanes._Claves._Empresa._Valor) ||
                    this._Cabecera._Factura != Convert.ToString(_oFacturaPlanes._Claves._Factura._Valor) ||
                    this._Cabecera._Cliente != Convert.ToString(_oFacturaPlanes._Claves._Cuenta._Valor))
                {
                    _oFacturaPlanes._Claves._Empresa._Valor = this._Empresa;
                    _oFacturaPlanes._Claves._Factura._Valor = this._Cabecera._Factura;
                    _oFacturaPlanes._Claves._Cuenta._Valor = this._Cabecera._Cliente;
                    _oFacturaPlanes._Load();
                }
                return _oFacturaPlanes;
            }
            set
            {
                _oFacturaPlanes = value;
            }
        }

        #endregion
    }
}

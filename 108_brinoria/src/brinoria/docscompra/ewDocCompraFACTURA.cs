using brinoria.contabilidad;
using static brinoria.ewbase.EntregasFactura;
using brinoria.ewbase.Clases;
using brinoria.docscompra.DataAccess;
using brinoria.docscompra.Forms;
using brinoria.docsven.DataAccess;
using brinoria.docsven.Forms;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using CallaBex.SII;
using CallaBex.SII.Interfaces;
using Sage.O365Management;
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    /// <summary>
    /// Documento de compra FACTURA
    /// </summary>
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, brinoria.interficies.IDocumentoMarcas, brinoria.interficies.IGridPlanesAnaliticos
    {
        #region Atributos
        protected internal bool _llRepeticionFactura = false;
        protected internal bool _lNoPreguntarAlDescontabilizarFactura = false;

        protected internal AsientosFacturasCompraGenerador _oGeneradorFactura;

        // Atributos para trabajar con las referencias al proveedor en la factura de compra
        protected internal eReferenciaProveedor _eActRefProv = eReferenciaProveedor.Nada;
        private Dictionary<string, bool> dicCamposCab;
        protected internal eReferenciaProveedor _eBorrarRefProv = eReferenciaProveedor.Nada;
        #endregion

        #region Variables
        protected internal string _cSerieAutoFactura { get; set; } = string.Empty;
        private IDocsAutoFacturaDA _dataAccess;
        private IDocsCompraDA _dataAccessCompra;
        private bool _llOptimizaLoad = false;
        private bool _llBaseAlbaran = false;
        private bool _lSoloLectura = false;
        private bool _lAddAlbaranes = false;

        // Indica si se han de presentar las previsiones de pago después de creada o modificar la factura y dependerá de si se ha ejecutado la aceptación desde la vista en modo detalle 
        private bool _llPresentarPrevisiones = false;
        // Indica si hay que presentar el myFích.Fecha (PrevisionPago.PrevisionUnica) o el PrevisionPago.fecha_origen (informar manualmente), se activará por defecto desde la presentación si se ejecuta la creación de la factura generando vencimientos y desactivándose si se ejecuta el generar desde el Boton Todos los Vencimientos
        private bool _lPresentarFechasAsiFacGenVenc = false;
        
        // Indica si se ha de presentar las entregas a cuenta
        private bool _lPresentarEntregasACuentaProveedor = false;

        // Indica si se ha de ejecutar el informe configurable
        private bool _lEjecucionInformeConfigurable = false;

        // Indica si se ha de presentar el Boton Todos los Vencimientos
        private bool _lPresentarFacturaCEE = false;

        // Indica para el generador de asientos el origen de los vencimientos para el metodo HacerGirosFactura
        public AsientosFacturasGenerador.FechaOrigenGenVencim _FechaOrigenGenVencim = AsientosFacturasGenerador.FechaOrigenGenVencim.NoDeterminado;
        
        // indica si afecta a las bases
        public bool _ProrrataRegEspAplicar;

        // Indica si es operacion no deducible
        public bool _ProrrataRegEspOperNoDeducible;

        //Indicador para presentar o no el botón de cuadrar facturas de compra desde el formulario cabecera
        //Se pasará al formulario cabecera vía CtrlCabFactura 
        private bool _lPresentarCuadrarFacturaCompra = false;

        private System.ComponentModel.BindingList<PrevisionPago> _blstPrevPag;
        #endregion

        #region Variables de GLOBAL
        protected internal string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _LongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
        protected internal bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        protected internal bool _llStandalone = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"));
        protected internal bool _llFactCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factcom"));
        protected internal bool _llEntFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp2"));
        protected internal bool _llImprimirFraCee = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noimpfacauto"));
        protected internal bool _llAvisarFactura = true;
        // Indica si hay que aplicar las retenciones con recargo equivalencia
        protected internal bool _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
        protected internal bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        protected internal bool _llSecuAlma = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_seccomalm"));
        #endregion

        protected internal Dictionary<string, ewDocCompraALBARAN> _dicAlbaranes = new Dictionary<string,ewDocCompraALBARAN>();
        private string cNumeroAlb = string.Empty;
        protected internal List<string> lstAlbaranesActualiza = new List<string>();
        private Dictionary<string, object> _RepefacCondiRetencion = new Dictionary<string, object>();
        private string _cFacturarAlbaranes_BancoGenPrevis = "";

        #region Propiedades
        protected object _loformularioFra
        {
            get { return this._oForm; }
        }

        protected internal List<ewDocCompraALBARAN> _ListaAlbaranesCompra
        {
            get
            {
                // A new list is returned on each read, so adding to or removing from it does not
                // change _dicAlbaranes; the order is the dictionary's enumeration order.
                List<ewDocCompraALBARAN> llLista = new List<ewDocCompraALBARAN>();
                // Creamos una lista nueva con el orden y el estado que tuviera el Dictionary
                foreach (string lcKey in this._dicAlbaranes.Keys)
                {
                    llLista.Add(this._dicAlbaranes[lcKey]);
                }
                return llLista;
            }
        }

        protected internal string _NumeroAlb
        {
            get
            {
                // The cached number is recomputed when empty or when it no longer matches a key in
                // _dicAlbaranes, because keys are compared trimmed and a removed delivery note
                // must not leave a stale number behind.
                if (string.IsNullOrWhiteSpace(this.cNumeroAlb) || !this._dicAlbaranes.ContainsKey(this.cNumeroAlb.Trim()))
                {
                    this.AsignarNumero();
                }
                return this.cNumeroAlb;
            }
        }
        
        /// <summary>
        /// Obtiene un valor de tipo <see cref="bool"/> que indica si la factura de compra contiene un proveedor introducido y su información instanciada.
        /// </summary>
        /// <returns>Si la propiedad <see cref="_Numero"/> está vacía o el objeto <see cref="_Cabecera"/> o parte de su información, devuelve false; en caso contrario, true</returns>
        private bool _HayProveedor
        {
            get
            {
                // Every condition must hold: a blank invoice number, a null header, a blank
                // supplier code or a supplier object not yet loaded all count as no supplier. The
                // header checks run after _Numero, which pads on read.
                return (!string.IsNullOrEmpty(_Numero.Trim()) &&
                        _oCabecera != null &&
                        !string.IsNullOrEmpty(_oCabecera._Proveedor.Trim()) &&
                        _oCabecera._oProveedor != null);
            }
        }

        public bool _CrearAutoFactura
        {
            get { return _lCrearAutoFactura; }
        }

        public string _SerieAutoFactura
        {
            get { return _cSerieAutoFactura; }
        }

        public string _NumeroAutoFacturaCreacion
        {
            get { return _cNumeroAutoFacturaCreacion; }
        }

        public Proveedor.SistemaCertificacionProveedor _SistemaCertificacionProveedorAutoFactura
        {
            get { return _eSistemaCertificacionProveedorAutoFactura; }
        }

        /// <summary>
        /// Propiedad lectura que obtiene si tiene Entregas Descontadas.
        /// </summary>
        public bool _TieneEntregasDescontadas
        {
            get
            {
                // Without a loaded supplier its deliveries cannot be read, so the result is false
                // rather than an exception.
                if (!this._HayProveedor) { return false; }

                return this._oCabecera._oProveedor._TRelEntregas._Items
                    .Any(delegate(Entrega f)
                    {
                        // Invoice numbers are compared after TrimEnd only, so trailing padding is
                        // ignored but leading padding must match exactly.
                        return (this._Empresa == f._Empresa &&
                                f._N_Factura.TrimEnd() == this._oCabecera._Factura.TrimEnd());
                    });
            }
        }

        /// <summary>
        /// Retorna un objeto de tipo IMarcas para la factura de compra.
        /// Para la factura de compra volvemos a definir esta propiedad y realizamos el new de MarcasBaseVentaDirecta, ya que en la definida en la clase CtrlBaseDocCompra se hace el del albarán de compra.
        /// </summary>
        public IMarcas _MarcasDocumento
        {
            get
            {
                if (this._oMarcas == null)
                {
                    // Created on first use and then reused for the life of the document.
                    this._oMarcas = new MarcasFacturaCompra(this);
                }
                return this._oMarcas;
            }
        }

        private string _cGuidFactura = string.Empty;

        /// <summary>
        /// Propiedad para Usar el guid de la factura para Dms
        /// </summary>
        public string _GuidFactura
        {
            get { return this._cGuidFactura; }
            set { this._cGuidFactura = value; }
        }
        #endregion

        #region Propiedades Override

        public override string _Numero
        {
            get
            {
                // Determinamos si vienen variables sin el tamaño correcto y las completamos con ceros.
                // (Sea la cadena de entrada con menor o mayor longitud).
                if (_cNumero != null)
                {
                    // The getter pads on every read, so a value stored through the backing field
                    // is normalised too; PadLeft never truncates, so a trimmed number longer than
                    // _LongFactCompra stays longer. With length 10, "  123" becomes seven spaces
                    // followed by "123".
                    _cNumero = _cNumero.Trim().PadLeft(_LongFactCompra);
                }
                return _cNumero;
            }
            set
            {
                // Determinamos si vienen variables sin el tamaño correcto y las completamos con ceros.
                // (Sea la cadena de entrada con menor o mayor longitud).
                _cNumero = value.Trim().PadLeft(_LongFactCompra);
            }
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                {
                    // Created lazily; a value assigned through the setter is cast to
                    // DocPrintCompraFactura on read, so it must be of that type.
                    _oDocPrint = new DocPrintCompraFactura(this);
                }
                return (DocPrintCompraFactura)_oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

        /// <summary>
        /// Se utiliza en los activesx del stark para mantener el modelo 70
        /// </summary>
        public AsientosFacturasCompraGenerador _ObjetoGeneradorFacturas
        {
            get { return _oGeneradorFactura; }
        }

        public override brinoria.docsven.eTipoDocumento _TipoDocumento
        {
            get
            {
                return brinoria.docsven.eTipoDocumento.FacturaCompra;
            }
        }
        /// <summary>
        /// Indica si se han de presentar las previsiones de pago después de creada o modificar la factura y dependerá de si se ha ejecutado la aceptación desde la vista en modo detalle
        /// </summary>
        public bool _PresentarPrevisiones
        {
            get { return _llPresentarPrevisiones; }
            set 
            { 
                _llPresentarPrevisiones = value;
            }
        }
        /// <summary>
        /// Indica si hay que presentar el myFích.Fecha (PrevisionPago.PrevisionUnica) o el PrevisionPago.fecha_origen (informar manualmente), se activará por defecto desde la presentación si se ejecuta la creación de la factura generando vencimientos y desactivándose si se ejecuta el generar desde el Boton Todos los Vencimientos
        /// </summary>
        public bool _PresentarFechasAsiFacGenVenc
        {
            get { return _lPresentarFechasAsiFacGenVenc; }
            set 
            { _lPresentarFechasAsiFacGenVenc = value;
            }
        }
        /// <summary>
        /// Indica si se ha de presentar las entregas a cuenta
        /// </summary>
        public bool _PresentarEntregasACuentaProveedor
        {
            get { return _lPresentarEntregasACuentaProveedor; }
            set { _lPresentarEntregasACuentaProveedor = value; }
        }

        /// <summary>
        /// Indica si se ha de ejecutar el informe configurable a rel.al docto. de compra
        /// </summary>
        public bool _EjecucionInformeConfigurable
        {
            get { return _lEjecucionInformeConfigurable; }
            set { _lEjecucionInformeConfigurable = value; }
        }

        /// <summary>
        /// Indica si se ha de presentar el Boton Todos los Vencimientos
        /// </summary>
        public bool _PresentarFacturaCEE
        {
            get { return _lPresentarFacturaCEE; }
            set { _lPresentarFacturaCEE = value; }
        }

        /// <summary>
        /// Indica si se ha de presentar la opción Cuadrar la factura de compra desde cabecera
        /// </summary>
        public bool _PresentarCuadrarFacturaCompra
        {
            get { return _lPresentarCuadrarFacturaCompra; }
            set { _lPresentarCuadrarFacturaCompra = value; }
        }

        /// <summary>
        /// Realiza una consulta a la tabla de prevision de pagos de con relacion a los vencimientos de la factura, creando a su vez un objeto con esta informacion 
        /// para utilizarlo con databindin delegando en la presentación la resolución de estos.
        /// </summary>
        public System.ComponentModel.BindingList<PrevisionPago> _Vencimientos
        {
            get
            {
                // Returns null, not an empty list, while the number or supplier is blank, so bound
                // controls must handle null.
                if (string.IsNullOrWhiteSpace(_Numero) || string.IsNullOrWhiteSpace(_Cabecera._Proveedor)) { return null; }
                // The exercise comes from the global wc_any variable, not from the invoice date,
                // so forecasts are looked up in the current working year.
                List<PrevisionPago> lstPrevisionPago = new PrevisionPago() { _Empresa = this._Empresa, _Factura = this._Numero, _Proveedor = this._Cabecera._Proveedor, _Ejercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) }._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
                List<PrevisionPago> lstPresisionPagoOrdFecha = lstPrevisionPago.OrderBy(x => x._Fecha_Vencim).ToList();
                // A fresh binding list is built on each read, so earlier bindings do not see newer
                // data; the rows are ordered by due date.
                _blstPrevPag = null;
                _blstPrevPag = new BindingList<PrevisionPago>(lstPresisionPagoOrdFecha);
                return this._blstPrevPag;
            }
        }
        #endregion

        #region Propiedades Abstract/Virtuales
        public override string _Tabla
        {
            get { return "FACTURACOMPRA"; }
        }

        public override Dictionary<string, string> _Keys
        {
            get
            {
                // These are the primary key columns of FACTURACOMPRA; the supplier value is read
                // through the header.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("EMPRESA", "_Empresa");
                dic.Add("NUMERO", "_Numero");
                dic.Add("PROVEEDOR", "_Cabecera._Proveedor");
                return dic;
            }
        }

        
        /// <summary>
        /// Generador de asientos independiente
        /// </summary>
        protected internal brinoria.interficies.IAsientos _loAsiento;

        /// <summary>
        /// Propiedad que devuelve el objeto de tipo IAsientos siendo el origen de los asientos una factura de compra contabilizada o descontabilizada.
        ///Nota: Actualmente la factura inderectamente delega la accion de descontabilizar y contabilizar en esta clase. Cuadrar factura, utiliza un proceso hibrido hasta la migracion completa de la funcionalidad de todos los asientos
        /// </summary>
        public brinoria.interficies.IAsientos _oAsiento
        {
            get
            {
                // When optimised loading is off, the entry generator is rebuilt on every read and
                // the old one unloads its data first, so callers should keep the returned
                // reference rather than reading the property repeatedly. With optimised loading
                // on, the first instance is reused.
                if (this._loAsiento == null || !(this._llOptimizaLoad))
                {
                    if (this._loAsiento != null && !(this._llOptimizaLoad)) { this._loAsiento._DescargarDatos(); this._loAsiento = null; }
                    // Repeated invoices create the entries with the repetition origin; every other
                    // case uses the plain posting origin.
                    this._loAsiento = new Asientos(_Asi, this._llRepeticionFactura ? eTipoOrigenAsiento.RepeticionFactura : eTipoOrigenAsiento.GeneradorCompras);
                }
                return this._loAsiento;
            }
            set { this._loAsiento = value; }
        }

     

        

        /// <summary>
        /// Realiza una consulta al Dictionary de albaranes para crear un objeto de tipo AlbaranCompraFactura 
        /// con los albaranes asignados a la factura.
        /// </summary>
        public System.ComponentModel.BindingList<AlbaranCompraFactura> _AlbaranesCompraFactura
        {
            get
            {
                // Each read wraps the current delivery notes in new view objects, so changes to
                // this list are not stored back.
                System.ComponentModel.BindingList<AlbaranCompraFactura> lstAlbaranCompraFactura = new System.ComponentModel.BindingList<AlbaranCompraFactura>();
                foreach (string clave in this._dicAlbaranes.Keys)
                {
                    AlbaranCompraFactura oAlbaran = new AlbaranCompraFactura(this._dicAlbaranes[clave]);
                    lstAlbaranCompraFactura.Add(oAlbaran);
                }

                return lstAlbaranCompraFactura;
            }
        }

        /// <summary>
        /// Propiedad que indica el número de giros en la factura de compra.
        /// Si no se ha informado el numero de giros, se inicializará el objeto BindingList.
        /// A partir de Oct 2023 a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe, se dejará de utilizar esta propiedad y en su lugar se utilizará la propiedad _GirosPrc.
        /// Asi mismo las propiedades implicadas Factura_Compra.wlGiros_1, wlGiros_2, ...,.wlGiros_N, serán sustituidas por FACTURACOMPRA.wtxGiros. El funcionamiento de la factura de compra seguirá siendo el mismo que hasta Sep 2023
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public System.ComponentModel.BindingList<int> _Giros 
        {
            get
            {                
                // Created lazily and stored on the header, so later reads return the same list.
                if (_Cabecera._blGiros == null) { _Cabecera._blGiros = new BindingList<int>(); }                
                
                return _Cabecera._blGiros;
            }
            set { _Cabecera._blGiros = value; }
        }

        /// <summary>
        /// Propiedad que indica el número de giros en la factura de compra y el % del importe total.
        /// Si no se ha informado el numero de giros, se inicializará el objeto BindingList.
        /// Esta propiedad entrará en funcionamiento a partir de Oct 2023 a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe, reemplazándo a partir de entonces.
        /// Asi mismo, a partir de entonces, las propiedades implicadas Factura_Compra.wlGiros_1, wlGiros_2, ...,.wlGiros_N, serán sustituidas por FACTURACOMPRA.wtxGiros. El funcionamiento de la factura de compra seguirá siendo el mismo que hasta Sep 2023
        /// </summary>        
        public System.ComponentModel.BindingList<LineaGiro> _GirosPrc
        {
            // Like _Giros, the list is created on first read and kept on the header.
            get { if (_Cabecera._blGirosPrc == null) { _Cabecera._blGirosPrc = new BindingList<LineaGiro>(); } return _Cabecera._blGirosPrc; }
            set { _Cabecera._blGirosPrc = value; }
        }

        public bool _LinkFormAlbacom { get; set; }
        #endregion

        #region Propiedades Planes Analíticos
        private brinoria.contabilidad.FacturaCompraPlanes _oFacturaPlanes;
        /// <summary>
        /// Objeto planes analíticos de la factura
        /// </summary>
        public brinoria.contabilidad.FacturaCompraPlanes _FacturaPlanes
        {
            get
            {
                // Created and loaded on first use. After that it reloads only when company, number
                // or supplier differ from the stored keys, so edits made to the plans object
                // survive repeated reads of the same invoice.
                if (this._oFacturaPlanes == null)
                {
                    this._oFacturaPlanes = new brinoria.contabilidad.FacturaCompraPlanes(this._Empresa, this._Cabecera._Factura, this._Cabecera._Proveedor);
                    this._oFacturaPlanes._Load();
                }
                else if (this._Empresa != Convert.ToString(this._oFacturaPlanes._Claves._Empresa._Valor) ||
                        this._Cabecera._Factura != Convert.ToString(this._oFacturaPlanes._Claves._Factura._Valor) ||
                        this._Cabecera._Proveedor != Convert.ToString(this._oFacturaPlanes._Claves._Cuenta._Valor))
                {
                    this._oFacturaPlanes._Claves._Empresa._Valor = this._Empresa;
                    this._oFacturaPlanes._Claves._Factura._Valor = this._Cabecera._Factura;
                    this._oFacturaPlanes._Claves._Cuenta._Valor = this._Cabecera._Proveedor;
                    this._oFacturaPlanes._Load();
                }


                return this._oFacturaPlanes;
            }
            set { this._oFacturaPlanes = value; }
        }
        #endregion

        #region Auto Factura

        private bool? _lFacturaCompraEsAutoFacturaFactura = null;

        /// <summary>
        /// Indica si la factura de compra que se ha cargado se corresponde a la autofactura o no
        /// </summary>
        public bool _FacturaCompraEsAutoFacturaFactura
        {
            get
            {
                // Without company, supplier and invoice there is nothing to query, so the answer
                // is false and nothing is cached.
                if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor) && !string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    // The data-access result is cached for the object's lifetime, so a later
                    // change of supplier or invoice keeps the first answer.
                    if (!_lFacturaCompraEsAutoFacturaFactura.HasValue)
                    {
                        _lFacturaCompraEsAutoFacturaFactura = _dataAccess._FacturaCompraTieneAutoFacturaGenerada(_Empresa, _Cabecera._Proveedor, _Cabecera._Factura);
                    }
                    return _lFacturaCompraEsAutoFacturaFactura.Value;
                }
                return false;
            }
        }
        protected internal bool _lCrearAutoFactura {
            get; 
            set;
        }

        protected internal string _cNumeroAutoFacturaCreacion
        {
            get;
            set;
        }

        protected internal Proveedor.SistemaCertificacionProveedor _eSistemaCertificacionProveedorAutoFactura
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Indica si la asientos son de documento tipo DTS.
        /// Si es así, la forma de gestionar la factura en S50 cambia respecto al resto de tipos de documentos
        /// </summary>
        /// <returns></returns>
        protected internal bool _EsAsiDTS()
        {
            bool lRetorno = false;
            // The comparison ignores case and surrounding spaces; a null or blank _Asi means not
            // DTS.
            if (!string.IsNullOrWhiteSpace(_Asi)) { lRetorno = (_Asi.ToUpper().Trim() == "CONTABILIZADA"); }
            return lRetorno;
        }

        #region Constructores
        public ewDocCompraFACTURA()
        {
            InicializarFacturaCompra();
        }
        public ewDocCompraFACTURA(IDocsAutoFacturaDA _oIDocsAutoFacturaDA)
        {
            // Each public constructor rejects null arguments so that the shared initialiser only
            // substitutes defaults for parameters the caller left out.
            if (_oIDocsAutoFacturaDA == null) { throw new ArgumentNullException(nameof(_oIDocsAutoFacturaDA), "El parámetro IDocsAutoFacturaDA no puede ser null"); }

            InicializarFacturaCompra(dataAccess: _oIDocsAutoFacturaDA);
        }

        public ewDocCompraFACTURA(IDocsCompraDA _oIDocsCompraDA)
        {
            if (_oIDocsCompraDA == null) { throw new ArgumentNullException(nameof(_oIDocsCompraDA), "El parámetro IDocsCompraDA no puede ser null"); }

            InicializarFacturaCompra(dataAccessCompra: _oIDocsCompraDA);
        }

        public ewDocCompraFACTURA(object toForm)
        {
            if (toForm == null) { throw new ArgumentNullException(nameof(toForm), "El parámetro toForm no puede ser null"); }

            InicializarFacturaCompra(form: toForm);
        }

        public ewDocCompraFACTURA(object toForm, IDocsAutoFacturaDA _oIDocsAutoFacturaDA)
        {
            if (toForm == null) { throw new ArgumentNullException(nameof(toForm), "El parámetro toForm no puede ser null"); }
            if (_oIDocsAutoFacturaDA == null) { throw new ArgumentNullException(nameof(_oIDocsAutoFacturaDA), "El parámetro IDocsAutoFacturaDA no puede ser null"); }

            InicializarFacturaCompra(_oIDocsAutoFacturaDA, null, toForm);
        }

        private void Inicializar_Constructor_ewDocCompraFACTURA()
        {
            this._cReportBase = "FACTUCOM";
            this._cReportTitlePreview = "Factura de compra";
            _cCampoNumero = "factucom";
        }
        #endregion

        #region Constructor Privado

        private void InicializarFacturaCompra(
            IDocsAutoFacturaDA dataAccess = null, 
            IDocsCompraDA dataAccessCompra = null, 
            object form = null)
        {
            try
            {
                _cFormAcceso = "FACTUCOM";
                _FormDocumentoBaseType = typeof(frmDocCompraFactura);

                // A form is supplied only through the constructors that take one; having a form
                // also switches on stock updating.
                if (form != null)
                {
                    _oForm = form;
                    _lActualizaStock = true;
                }
                // An injected data access takes precedence; otherwise the DI container must
                // resolve one, or construction fails.
                _dataAccess = dataAccess ?? ObtenerDataAccessPorDefecto();
                _dataAccessCompra = dataAccessCompra ?? new DocsCompraDA();
                Inicializar_Constructor_ewDocCompraFACTURA();

                // Validation runs last so it sees the defaults and the report settings set above.
                ValidarInicializacion();
            }
            catch (Exception ex)
            {
                // The error text is stored for callers that read _Mensaje_Error, and the exception
                // is rethrown wrapped, so construction never returns a half-initialised object.
                _Mensaje_Error = $"Error al inicializar ewDocCompraFACTURA: {ex.Message}";
                throw new InvalidOperationException("Fallo en la inicialización de la factura de compra", ex);
            }
        }

        private void ValidarInicializacion()
        {
            var errores = new List<string>();

            if (_dataAccess == null)
                errores.Add("_dataAccess no puede ser null");

            if (_dataAccessCompra == null)
                errores.Add("_dataAccessCompra no puede ser null");

            if (_FormDocumentoBaseType == null)
                errores.Add("_FormDocumentoBaseType no puede ser null");

            if (string.IsNullOrWhiteSpace(_cFormAcceso))
                errores.Add("_cFormAcceso no puede estar vacío");

            if (errores.Any())
            {
                throw new InvalidOperationException($"Fallos en la inicialización: {string.Join(", ", errores)}");
            }
        }

        private IDocsAutoFacturaDA ObtenerDataAccessPorDefecto()
        {
            try
            {
                // Instance may be null, in which case the null check below turns it into the same
                // InvalidOperationException as an unregistered type; the outer catch wraps that
                // error once more.
                var dataAccess = DependencyInjector.Instance?.Retrieve<IDocsAutoFacturaDA>();
                if (dataAccess == null)
                {
                    throw new InvalidOperationException(
                        "DependencyInjector no pudo resolver IDocsAutoFacturaDA. " +
                        "Verifique que esté registrado correctamente en el contenedor.");
                }
                return dataAccess;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(
                    "Error al obtener IDocsAutoFacturaDA del contenedor de dependencias",
                    ex);
            }
        }
        #endregion

        #region Métodos Override
        /// <summary>
        /// Carga los valores por defecto de la cabecera; si se indica proveedor, inicializa los portes y los giros de la factura
        /// </summary>
        /// <param name="tlRefrescar">Indica si se ha de refrescar</param>
        /// <param name="tcProveedor">Proveedor de la factura</param>
        protected override void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true, string tcProveedor = "")
        {
            // Carriage and instalment defaults are set only when a supplier is supplied; a blank
            // code leaves them untouched and goes straight to the base defaults.
            if (!string.IsNullOrWhiteSpace(tcProveedor))
            {
                // The supplier must be set before carriage and instalments are filled, because
                // both read _Cabecera._Proveedor.
                _Cabecera._Proveedor = tcProveedor;
                _Pie._Portes._Empresa = _Empresa;
                _Pie._Portes._Numero = _Numero;
                _Pie._Portes._Proveedor = _Cabecera._Proveedor;
                _Pie._Portes._Incluir_EnFactura = true;
                // Instalments come from the supplier together with the header's current payment
                // method.
                _Cabecera._Albaran_Giros(_Cabecera._Proveedor, _Cabecera._FormaPago);
            }
            // The base defaults run after the supplier-specific values above have been set.
            base._Cargar_Valores_Por_Defecto_Cabecera(tlRefrescar, tcProveedor);
        }
        #endregion
    }
}

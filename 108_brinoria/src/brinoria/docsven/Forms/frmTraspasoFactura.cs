/*
 * A dialog that collects the settings for turning a sales document into an invoice: invoice and
 * operation dates, whether due dates follow the operation date, the warehouse, whether to view the
 * result, the exchange rate, whether to post to accounts, electronic-invoice data and a send
 * option. Callers set the source document through _Documento and read the chosen values back
 * through the public pass-through properties. Once _loadCompletado is true, each new document
 * assignment refreshes the currency controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.docsven.Clases;
using brinoria.docsven.UserControls;

namespace brinoria.docsven.Forms
	{
    public partial class frmTraspasoFactura : FormDialog
	{
        private bool _EsDivisaEmpresa;
        private bool _lSageNetwork;
        private bool _lEmpresaSincronizadaSageNetwork;
        private bool _lClienteSincronizadoSageNetwork;
        private dynamic _oDocumentoVirtual;
        /// <summary>
        /// Public flag that gates the _Documento setter: while false, assigning a document only
        /// stores it, and once true, each assignment also re-runs divisaInicializarControles.
        /// </summary>
        public bool _loadCompletado;
        private DateTime _dFechaFactura;
        private DateTime _dFechaOperacion;
        private bool _lVencimFechaOperacion;
        private string _cAlmacenFactura;
        private bool _lVisualizarFactura;
        private decimal? _nCambioFactura;
        private dynamic _oDocumento;
        private DatosFraElectronicaDoc _oDatosFraElectronicaDoc;
        /// <summary>
        /// Posting the invoice is on by default, so _ContabilizarFactura reads true unless a caller
        /// or the form sets it to false.
        /// </summary>
        private bool _lContabilizarFactura = true;
        /// <summary>
        /// Starts at 2 and is exposed unchanged through _EnviarFacturaSageNetwork until something
        /// assigns another value.
        /// </summary>
        private int _nEnviarFacturaSageNetwork = 2;
        private string ejercicioActivo = string.Empty;
        private string ejercicioPredeterminado = string.Empty;

        private IContainer components;
        private ewdate ewFecha;
        private ewlabel lblFecha;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private ewlabel lblAlmacen;
        private ewPanelTitulo ewPanelTitulo1;
        private ewpanel ewpanel1;
        private ewpanel _oPanelDivisa;
        private DivisaDocumentos _oDivisaDocumentos;
        private ewlabel lblCotiza;
        private ewpanel _oPanelVisualizar;
        private ewpanel ewpanel2;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewpanel _oPanelAlmacen;
        private ewcheckbox chkOpVisualizar;
        private ewpanel ewpanelContabilizar;
        private ewcheckbox ewchkContabilizarFactura;
        private ewPanelTitulo ewPanelTitulo2;
        private ewpanel ewpanel3;
        private ewlabel ewlabel1;
        private ewdate ewFechaOperacion;
        private ewpanel PanelchVencimPorOperacion;
        private ewcheckbox chVencimPorOperacion;
        private chFacturaElectronicaDoc ewchkCrearFacturaElectronica;
        private ewpanel ewpanelCrearFactura;
        private ewpanel ewpanelEnvioSageNetwork;
        private ewlabel ewlblEnvioSageConnect;
        private ewcombobox ewcmbEnvioSageConnect;

        #region Constructor

        public frmTraspasoFactura()
        {
            InitializeComponent();
			// Screen identifier kept in the base dialog's _Pantalla field, and the two base flags
			// below hide the shortcut and favourites options.
			_Pantalla = "PEDFACT";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
        // The global lookup runs only outside the designer.
        if(!this.DesignMode)
        { 
            // Convert.ToBoolean turns a null result into false; if the variable comes back as
            // text, only true or false (any case) parses, and other text throws a FormatException
            // here.
            _lSageNetwork = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_einvoice"));
        }

        }
        #endregion

        /// <summary>
        /// Created lazily on first read from the type of _oDocumento, so _Documento must be set
        /// before this is read; a sales order gets an obveVanPED and anything else an
        /// obveVanPRESUP. Assigning null makes the next read create it again.
        /// </summary>
        private dynamic _DocumentoVirtual
        {
            get
            {
                if (_oDocumentoVirtual == null)
                {
                    // The type is read through dynamic binding, so a null _oDocumento fails at run
                    // time here rather than at compile time.
                    if (_oDocumento._TipoDocumento == eTipoDocumento.PedidoVenta)
                        _oDocumentoVirtual = new obveVanPED();
                    else
                        _oDocumentoVirtual = new obveVanPRESUP();
                }
                // Later reads return the same cached instance until the setter replaces it.
                return _oDocumentoVirtual;
            }
            set { _oDocumentoVirtual = value; }
        }

        /// <summary>
        /// These properties pass values straight to and from their backing fields with no checks,
        /// so the dialog's choices and the caller's defaults share the same storage.
        /// </summary>
        public DateTime _FechaFactura { get { return _dFechaFactura; } set { _dFechaFactura = value; } }
        public DateTime _FechaOperacion { get { return _dFechaOperacion; } set { _dFechaOperacion = value; } }
        public bool _VencimFechaOperacion { get { return _lVencimFechaOperacion; } set { _lVencimFechaOperacion = value; } }      
		public string _AlmacenFactura { get { return _cAlmacenFactura; } set { _cAlmacenFactura = value; } }  
		public bool _VisualizarFactura {get { return _lVisualizarFactura; } set { _lVisualizarFactura = value; } }
        public decimal? _CambioFactura { get { return _nCambioFactura; } set { _nCambioFactura = value; } }
        public dynamic _Documento { get { return _oDocumento; } set 
            {
				// The field is assigned before the refresh so divisaInicializarControles works
				// from the new document rather than the previous one.
				_oDocumento = value;
                if (_loadCompletado)
                {
                    divisaInicializarControles();
                }
            } 			
		}

        public bool _ContabilizarFactura { get { return _lContabilizarFactura; } set { _lContabilizarFactura = value; } }
        public DatosFraElectronicaDoc _DatosFraElectronicaDoc { get { return _oDatosFraElectronicaDoc; } set { _oDatosFraElectronicaDoc = value; } }
        /// <summary>
        /// Reads and writes the send option with no range check, so any integer a caller assigns is
        /// kept as is.
        /// </summary>
        public int _EnviarFacturaSageNetwork { get { return _nEnviarFacturaSageNetwork; } set { _nEnviarFacturaSageNetwork = value; } }
    }
}

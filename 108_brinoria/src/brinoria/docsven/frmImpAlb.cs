/*
 * Holds the controls and state of a print dialog for a sales document: combo boxes, check boxes,
 * dates, tabs and panels for print and invoice options, plus many private flags and counters.
 * Setting the dynamic _Documento property decides whether the currency panel is shown. For a
 * document not in the company currency, it hands the lazily created _DocumentoVirtual to the
 * currency control and copies the exchange rate through CotizacionDocumento. _GetTipo turns the
 * print-type combo's selected index into a CargaTipoFormulario value, and _CajaActiva reads a
 * global setting each time it is queried.
 */
namespace brinoria.docsven
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using brinoria.docventatpv;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.formul.UserControls;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using brinoria.txtbox.UserControls;
    using System.Data.Common;
    using brinoria.contabilidad;

    public partial class frmImpAlb : FormPrintDialog
    {
        /// <summary>
        /// Its SelectedIndex is read by _GetTipo, so the order of its items decides which
        /// CargaTipoFormulario each entry maps to.
        /// </summary>
        private ewcombobox cmbTipoImpresion;
        private IContainer components;
        private txtIdioma txtIdioma;
        private ewlabel ewlabel2;
        private ewlabel ewlabel3;
        private ewnumericupdown nudCopias;
        private ewcheckbox chImprimirSeriesAlb;
        private ewcheckbox chAgruparArticulo;
        private ewcheckbox chDesglosarIva;
        private ewcheckbox chValorado;
        private ewcheckbox chVencimPorOperacion;
        private ewcheckbox chContabilizarCobro;
        private ewcheckbox chPresentaPrevis;
        private ewcheckbox chRectificativa;
        private ewcheckbox chImprimirSeriesFac;
        private ewcheckbox chFormatoTicket;
        private ewcheckbox chImprimirAgrupado;
        private ewcheckbox chImprimirCabecera;
        private ewcheckbox chImprimirFactura;
        private ewcheckbox chImprimirSeries;
        private ewtablelayoutpanel tlpFactura;
        private ewtablelayoutpanel tlpAlbaran;
        private ewpanel ewPanelFechaFactura;
        private ewlabel ewlabel1;
        private ewdate dtFecha;
        private ewpanel ewpanel2;
        private ewcheckbox chSolicitarFactura;
        private ewcombobox cmbImprimirAgrupado;
        private ewlabel lblRepeticion;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewPanelTitulo ewPanelDatosFacturacion;
        private ewcontextmenustrip ewcontextFacturar;
        private ewpanel ewPanelActionAfer;
        private ewcombobox ewComboActionAfter;
        private ewlabel ewAccionImpresion;
        private ewlabel ewlabel5;
        private txtImpresora txtImpresora1;
        private ewcombobox cmbOrdenar;
        private ewlabel ewlabel6;
        /// <summary>
        /// Shown or hidden by the _Documento setter, depending on whether the assigned document's
        /// currency is the company currency.
        /// </summary>
        private ewpanel _oPanelCotizacion;
        /// <summary>
        /// Receives _DocumentoVirtual and, for multi-currency documents, the exchange rate, both
        /// from the _Documento setter path.
        /// </summary>
        private DivisaDocumentos _oDivisaDocumentos;
        private ewlabel lblCotizacion;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewpanel ewPanelSelectorPlantilla;
        private brinoria.ewbase.UserControls.PrintTemplateSelector printTemplateSelector;
        private ewpanel ewPanelIdioma;
        private ewpanel ewpanel5;
        private ewcheckbox chImprimirLotesAlb;
        private ewcheckbox chImprimirLotesFac;
        private OpcionesImpresionMasivaAcciones ewImpresionMasivaMail;
        private ewtablelayoutpanel ewTableOpcionesMultiple;
        private ewPanelTitulo ewPanelTituloOpcionesMultiple;
        private ewpanel ewPanelImpresionMasiva;
        private ewcheckbox chContabilizarFactura;
        private ewcheckbox ewCkImprimirMarcaCopia;
        private ewTabControlAddOnsManager ewTabImpr;
        private ewTabPage ewTabDatosFacturacion;
        private ewTabPage ewTabDatosContabilizacion;
        private ewTabPage ewTabDatosRectificativas;
        private ewpanel ewpanel3;
        private ewPanelTitulo ewPanelTituloTipoImpresion;
        private brinoria.contabilidad.UserControls.DatosFacturaRectificativa datosFacturaRectificativaImp;
        private ewpanel ewpanelRecti;
        private brinoria.objetos.ewbutton btBorrarDatosRectificativa;
        private ewbutton btBorrarDatosContabilizacion;
        private brinoria.contabilidad.UserControls.DatosFacturaContabilizacion datosFacturaContabilizacionImp;
        private ewlabel ewlabelSerie;
        private ewtablelayoutpanel ewtablelayoutpanelserie;
        private txtSerie txtSerie;
        private ewcheckbox ewCkRepetir;
        private ewpanel ewPanelRepetir;
        private ewpanel ewpanelFechaOperacion;
        private ewlabel ewlabelFechaOperacion;
        private ewdate ewdateFechaOperacion;
        private UserControls.chFacturaElectronicaDoc chFacturaElectronicaDoc;
        private brinoria.objetos.ewcheckbox chImprimirCuentaDesencriptada;
        private brinoria.objetos.ewcheckbox chImprimirCuentaDesencriptadaFac;
        private brinoria.objetos.ewpanel ewpanelEnvioSageConnect;
        private brinoria.objetos.ewcombobox ewcmbEnvioSageConnect;
        private brinoria.objetos.ewlabel ewlblEnvioSageConnect;
        /// <summary>
        /// Plain backing field for the public property below; the property adds no checks and
        /// raises no event when the value changes.
        /// </summary>
        private bool _handleContabilizarFacturaCheckedChangedEvent;
        public bool HandleContabilizarFacturaCheckedChangedEvent
        {
            get { return _handleContabilizarFacturaCheckedChangedEvent; }
            set { _handleContabilizarFacturaCheckedChangedEvent = value; }
        }

        #region beforeEvents
        /// <summary>
        /// Each subscriber to _Before_DoConfigurarFRA receives a single obveVanFRA argument.
        /// </summary>
        public delegate void _DoConfigurarFRA_Before_Handler(obveVanFRA _oFactura);

        public event _DoConfigurarFRA_Before_Handler _Before_DoConfigurarFRA;
        #endregion

        private bool _lLoading;

        private int _nTipoReportDocPrint;

        private DocPrintVentaFRA _oDocPrintFra;

        #region Enums y Variables utilizadas en la Carga del Tipo

        private CargaTipoFormulario _oCargaTipo;

        /// <summary>
        /// Maps the combo index as 0 to AlbaranVentaTPV, 1 to TicketVentaTPV and 2 to
        /// FacturaVentaTPV. Any other index, including -1 when nothing is selected, falls back to
        /// AlbaranVentaTPV, so for example index 5 still yields the albaran type.
        /// </summary>
        private CargaTipoFormulario _GetTipo
        {
            get
            {
                switch (cmbTipoImpresion.SelectedIndex)
                {
                    case 0: return CargaTipoFormulario.AlbaranVentaTPV;
                    case 1: return CargaTipoFormulario.TicketVentaTPV;
                    case 2: return CargaTipoFormulario.FacturaVentaTPV;
                    default: return CargaTipoFormulario.AlbaranVentaTPV;
                }
            }
        }

        private InternalCargaTipoFormulario _oCargaTipoDocumento;

        private bool _lAsesorContable;
        #endregion

        /// <summary>
        /// Readable by anyone but writable only from code in the same assembly.
        /// </summary>
        public bool _TabRectificativasEnabled { get; internal set; }

        private string ejercicioActivo;
        private string ejercicioPredeterminado;

        private int _nTipoImpresion;

        /// <summary>
        /// Typed dynamic, so members such as _Divisa, _Multidivisa and _Cambio are bound at run
        /// time. A document object lacking one of them fails only when the setter or
        /// CotizacionDocumento reaches that member.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Gives outside callers the same document instance, typed as object, without running any
        /// of the setter's currency logic.
        /// </summary>
        public object _GetDocumento
        {
            get { return this._oDocumento; }
        }

        private dynamic _Documento
        {
            get { return this._oDocumento; }
            // The value is stored first because every following check reads it back through the
            // _Documento getter.
            set
            {
                this._oDocumento = value;
                if (!brinoria.ewbase.Divisa._EsDivisaEmpresa(this._Documento._Divisa))
                {
                    // The flag must be cleared before CotizacionDocumento runs, since that method
                    // returns early while _EsDivisaEmpresa is true. A previous company-currency
                    // document would otherwise block the rate copy.
                    this._EsDivisaEmpresa = false;
                    this._oPanelCotizacion.Visible = true;
                    // The currency control gets the virtual document, not the assigned one.
                    // Reading _DocumentoVirtual creates an empty obveVanTPV here if none exists
                    // yet.
                    this._oDivisaDocumentos._Documento = this._DocumentoVirtual;
                    this.CotizacionDocumento();
                }
                else
                {
                    this._oPanelCotizacion.Visible = false;
                    this._EsDivisaEmpresa = true;
                }
            }
        }

        private void CotizacionDocumento()
        {
            // When the document is not multi-currency, or is in the company currency, the control
            // keeps whatever _Cambio it already had.
            if (!this._Documento._Multidivisa || this._EsDivisaEmpresa)
                return;

            this._oDivisaDocumentos._Cambio = this._Documento._Cambio;
        }

        /// <summary>
        /// Written by the _Documento setter and read by CotizacionDocumento; its value only
        /// reflects the last document assigned through that setter.
        /// </summary>
        private bool _EsDivisaEmpresa;

        private bool _lSoloLectura;

        private bool _lFacturable;

        private string _cFactura;
        private bool _bContabilizada;
        private bool _lImprimirFacturasDesdeAlbaranes;
        private bool _lPermitirFacturaManual;
        private int _nCopiasFacturaCli;
        private bool _lValorarAlbaran;

        private ewSelloNoFacturable _oSelloNoFacturable;

        private string _cUsuario;
        private string _cCajaTpv;
        private string _cIdiomaPred;
        private bool _lSeries;
        private bool _lLotes;

        private bool _lSerDoc;

        private bool _lSerFac;

        private bool _lAlbaranesCerrados;

        private bool _lImprimirCabecera;
        private bool _lFacturacionAgrupada;
        private bool _lPresentarPrevisiones;
        private bool _lImprimirFactura;
        private bool _lContabilizarCobro;
        private bool _lFacturacionAgrupadaFamilia;
        private bool _lVencimFechaOper;
        private int _nCopiasFactura;
        private int _nCopiasAlbaran;
        private bool _lTorbetro;
        private bool _lSage50;

        private bool _llContabilizarFactura;
        private bool _llEmpresaDatosAdicionalesFacturar;
        private bool _lSageNetwork;
        private bool _lEmpresaSincronizadaSageNetwork;
        private bool _lClienteSincronizadoSageNetwork;
        private bool _lDocumentoEnviadoSageNetwork;

        /// <summary>
        /// Re-read from the global variable store on every access, so nothing is cached.
        /// </summary>
        private bool _CajaActiva
        {
            get
            {
                // Convert.ToString turns a null variable into an empty string, so a missing
                // setting reads as inactive rather than throwing.
                string _lCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
                // The comparison is exact and case-sensitive after trimming. " NO " trims to "NO"
                // and gives false, but "no" or "No" would count as an active till.
                return !string.IsNullOrEmpty(_lCaja) && _lCaja != "NO";
            }
        }

        #region Variables TORBETRO
        private obveVanFRA _oFactura;

        private obveVanFRA _Factura
        {
            get
            {
                // The getter never returns null. Setting the property to null only discards the
                // current invoice, and the next read builds a fresh obveVanFRA.
                if (_oFactura == null)
                {
                    _oFactura = new obveVanFRA();
                }
                return _oFactura;
            }
            set { _oFactura = value; }
        }

        private obveVanTPV _oDocumentoVirtual;

        /// <summary>
        /// Uses the same lazy pattern as _Factura: assigning null discards the instance, and the
        /// next read builds a new empty obveVanTPV.
        /// </summary>
        private obveVanTPV _DocumentoVirtual
        {
            get
            {
                if (_oDocumentoVirtual == null)
                {
                    _oDocumentoVirtual = new obveVanTPV();
                }
                return _oDocumentoVirtual;
            }
            set { _oDocumentoVirtual = value; }
        }

        private string _cPDF_Email;
        private string _cPDF_File;
        #endregion

        private IDatosAdicionalesFactura _oDatosAdiFra;
        #region Propiedades
        /// <summary>
        /// Plain wrapper over _lPermitirImpresionFactura with no validation; the field stays false
        /// until something assigns the property.
        /// </summary>
        public bool _PermitirImpresionFactura
        {
            get
            {
                return _lPermitirImpresionFactura;
            }
            set
            {
                _lPermitirImpresionFactura = value;
            }
        }
        #endregion

        private bool _lPermitirImpresionFactura;
    }
}

/*
 * A Windows Forms control for editing an invoice's extra accounting data. It binds the general
 * page's inputs (issue number, description, operation code, several flags, and the tax ID and name
 * of the succeeded party) to the additional-data object's general block. For the three exempt
 * operation types it also loads causes and data into the exempt tab. Setting _Documento or
 * _DatosAdicionalesFactura forwards the value to a TipoOperacionEmitidasSII helper and reruns
 * ConfiguracionInicial, which refreshes the operation-code box for IGIC invoices. Changing
 * _ReadOnly pushes the new state to every input and child panel through EstadoControles.
 */
using Brinoria.contabilidad.DataAccess.Clases;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : System.Windows.Forms.UserControl
    {
        private System.Collections.Generic.Dictionary<string, int> _dictTiposIVA_IGIC = new System.Collections.Generic.Dictionary<string, int>();
        /// <summary>
        /// Set to true only when the invoice is IGIC and the company has RECM enabled with a
        /// registration date; on non-IGIC invoices ConfiguracionInicial leaves the previous value.
        /// </summary>
        private bool _lAcogidoRECM;
        /// <summary>
        /// Binding_Pagina_Exenta does nothing until this is true.
        /// </summary>
        private bool _lControlCreado;
        private bool _lBindingFinalizado;
        private TipoOperacionEmitidasSII _oTipoOperacionEmitidasSII;
        private brinoria.interficies.IAsientosValidacionesOperaciones _oAsientosValidacionesOperaciones;
        private Brinoria.contabilidad.DataAccess.Interfaz.IDatosAdicionalesFacturaDA _oDatosAdicionalesFacturaDA;

        /// <summary>
        /// "." marks that no earlier operation code has been recorded, so Binding_Pagina_Exenta
        /// will not clear exemptions on the first binding.
        /// </summary>
        private string _TipoOperacionAnt = ".";

        private bool _lTxtTipoOperacionACambiadoElCodigo;

        private string _cTituloPagina = "";

        public string _TituloPagina
        {
            get
            {
                return _cTituloPagina;
            }
            set
            {
                _cTituloPagina = value;
            }
        }

        private dynamic _oDocumento;
        /// <summary>
        /// The setter's order matters: the helper gets the document before ConfiguracionInicial
        /// asks it whether the invoice is IGIC. The validation object receives it last.
        /// </summary>
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
                _oTipoOperacionEmitidasSII._Documento = value;
                ConfiguracionInicial();
                _oAsientosValidacionesOperaciones._Documento = value;
            }
        }

        /// <summary>
        /// This getter has a side effect. When the entry is multi-currency, it overwrites
        /// _cSimboloDivisaEmpresa with the company currency symbol wrapped as " (X)", with a
        /// leading space unlike the "(€)" default. Otherwise the symbol is left as it was.
        /// </summary>
        protected bool _lAsientoMultidivisa
        {
            get
            {
                // A null entry counts as not multi-currency. A non-null one must be castable to
                // Asientos.
                bool llMultidivisa = this._oAsiento != null && ((Asientos)this._oAsiento)._Multidivisa;
                if (llMultidivisa)
                {
                    _cSimboloDivisaEmpresa = " (" + brinoria.@global.EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                }
                return llMultidivisa;
            }
        }

        protected brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
        protected internal brinoria.empresa.Empresa loEmp = (brinoria.empresa.Empresa)(brinoria.@global.EW_GLOBAL._Empresa);
        protected string _cSimboloDivisaEmpresa = "(€)";
        /// <summary>
        /// Read once, when the control is built, from the global variable "wc_iva" with surrounding
        /// spaces removed.
        /// </summary>
        protected string _cIva = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva")).Trim();

        private brinoria.interficies.IDatosAdicionalesFactura _oDatosAdicionalesFactura;
        /// <summary>
        /// Assigning null only clears the field, and nothing is forwarded or reconfigured.
        /// </summary>
        public brinoria.interficies.IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get
            {
                return _oDatosAdicionalesFactura;
            }
            set
            {
                _oDatosAdicionalesFactura = value;

                if (_oDatosAdicionalesFactura != null)
                {
                    _oTipoOperacionEmitidasSII._DatosAdicionalesFactura = value;
                    // The entry and invoice are pulled from the concrete DatosAdicionalesFactura
                    // type, so another IDatosAdicionalesFactura implementation would fail this
                    // cast. _oFactura is written directly, so the _Factura setter's forwarding to
                    // the helper does not run here.
                    _oAsiento = ((brinoria.contabilidad.DatosAdicionalesFactura)_oDatosAdicionalesFactura)._oAsiento;
                    _oFactura = ((brinoria.contabilidad.DatosAdicionalesFactura)_oDatosAdicionalesFactura)._oFactura;
                    ConfiguracionInicial();
                }
            }
        }

        protected brinoria.interficies.IAsientos _oAsiento;
        protected bool _lDelete;

        private brinoria.docsven.obveVanFRA _oFactura;
        /// <summary>
        /// Keeps the helper's invoice in step with this control's invoice.
        /// </summary>
        public brinoria.docsven.obveVanFRA _Factura
        {
            get
            {
                return _oFactura;
            }
            set
            {
                _oFactura = value;
                _oTipoOperacionEmitidasSII._Factura = value;
            }
        }

        private bool _lReadOnly = false;
        /// <summary>
        /// Only a real change triggers EstadoControles. Setting the same value twice re-applies
        /// nothing.
        /// </summary>
        public virtual bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                if (_lReadOnly != value)
                {
                    _lReadOnly = value;
                    EstadoControles();
                }
            }
        }

        private bool _lFormCreado;
        public bool _FormCreado
        {
            get
            {
                return _lFormCreado;
            }
            set
            {
                _lFormCreado = value;
            }
        }

        private bool _lModoEntregas;
        public bool _ModoEntregas
        {
            get
            {
                return _lModoEntregas;
            }
            set
            {
                _lModoEntregas = value;
            }
        }
        /// <summary>
        /// Used by the designer and normal callers; it supplies a fresh data-access object.
        /// </summary>
        public DatosFacturaContabilizacion() : this(new DatosAdicionalesFacturaDA())
        {
        }

        /// <summary>
        /// Lets callers inject the data-access object; a null argument falls back to a new
        /// DatosAdicionalesFacturaDA. The helpers that the property setters dereference are created
        /// only outside design mode.
        /// </summary>
        internal DatosFacturaContabilizacion(Brinoria.contabilidad.DataAccess.Interfaz.IDatosAdicionalesFacturaDA toDatosAdicionalesFacturaDA)
        {
            InitializeComponent();

            this.datosFacturaContabilizacionRegimenViajerosGeneral._ModoManual = true;

            if (!this.DesignMode)
            {
                _oTipoOperacionEmitidasSII = new TipoOperacionEmitidasSII();
                _oAsientosValidacionesOperaciones = new AsientosValidacionesOperaciones();
                if (toDatosAdicionalesFacturaDA != null)
                {
                    _oDatosAdicionalesFacturaDA = toDatosAdicionalesFacturaDA;
                }
                else
                {
                    _oDatosAdicionalesFacturaDA = new DatosAdicionalesFacturaDA();
                }
            }
        }

        #region Estados de los controles
        /// <summary>
        /// Maps read-only onto each input: plain controls get Enabled set to its inverse, and
        /// custom boxes and child panels get their own _ReadOnly.
        /// </summary>
        private void EstadoControles()
        {
            txtFraExpedicion.Enabled = !_ReadOnly;
            txtFraDescripcion.Enabled = !_ReadOnly;
            txtTipoOperacion._ReadOnly = _ReadOnly;

            chkGeneralF1SinIdentificar.Enabled = !_ReadOnly;
            chkGeneralGas.Enabled = !_ReadOnly;
            chkGeneralRECM.Enabled = !_ReadOnly;
            chkGeneralTercero.Enabled = !_ReadOnly;
            txtGeneralTipoTercero._ReadOnly = _ReadOnly;
            chkGeneralCarburantes.Enabled = !_ReadOnly;
            // Visibility of the AIEM panel follows EsTerritorioCanarias, not the read-only flag.
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Visible = EsTerritorioCanarias();

            txtGeneralNifSucedida.Enabled = !_ReadOnly;
            txtGeneralRazonSucedida.Enabled = !_ReadOnly;

            datosFacturaContabilizacionRegimenViajerosGeneral._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._ReadOnly = _ReadOnly;

            datosFacturaContabilizacionExenta._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionArt25._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionNoSujeta._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionReferCat._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionRegimenViajeros._ReadOnly = _ReadOnly;
            datosOperacionSugetaIEEGestionadoCAC._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionResumenTickets._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionSimplificada._ReadOnly = _ReadOnly;
            datosFacturaContabilizacionSustitucionSimplificada._ReadOnly = _ReadOnly;
        }
        #endregion
        #region Configuración Inicial
        /// <summary>
        /// Can run more than once, since both _Documento and a non-null _DatosAdicionalesFactura
        /// call it.
        /// </summary>
        private void ConfiguracionInicial()
        {
            _lIGIC = this._oTipoOperacionEmitidasSII._FacturaIGIC();
            if (_lIGIC)
            {
                // Si es Canarias comprobamos si está acogido a RECM
                _lAcogidoRECM = this.loEmp._SIIAcogidaRECM && this.loEmp._SIIFFechaAltaRECM != null;
            }
            // The Canary flag must be set before the refresh so that the permitted-operations list
            // is rebuilt for the right territory.
            txtTipoOperacion._OperacionesCanarias = _lIGIC;
            txtTipoOperacion._RefreshDatatableOperacionesPermitidas();
        }
        #region Bindings
        /// <summary>
        /// Requires _oDatosAdicionalesFactura to be set, because every binding reads its
        /// _DatosGenerales. Each call pairs a control property with a property name on that object.
        /// The two child panels get the document before the additional data.
        /// </summary>
        private void Binding_Pagina_General()
        {
            txtFraExpedicion.__BindearControl("Text", _oDatosAdicionalesFactura._DatosGenerales, "_SIIFraMod");
            txtFraDescripcion.__BindearControl("Text", _oDatosAdicionalesFactura._DatosGenerales, "_DescFac");
            txtTipoOperacion.__BindearControl("_Codigo", _oDatosAdicionalesFactura._DatosGenerales, "_Operacion");
            chkGeneralTercero.__BindearControl("Checked", _oDatosAdicionalesFactura._DatosGenerales, "_SIITercero");
            txtGeneralTipoTercero.__BindearControl("_Codigo", _oDatosAdicionalesFactura._DatosGenerales, "_TBTercero");
            chkGeneralGas.__BindearControl("Checked", _oDatosAdicionalesFactura._DatosGenerales, "_SIIGas");
            chkGeneralF1SinIdentificar.__BindearControl("Checked", _oDatosAdicionalesFactura._DatosGenerales, "_SIIF1NoId");
            chkGeneralRECM.__BindearControl("Checked", _oDatosAdicionalesFactura._DatosGenerales, "_SIIRECM");
            chkGeneralCarburantes.__BindearControl("Checked", _oDatosAdicionalesFactura._DatosGenerales, "_SIIEnCaDep");
            txtGeneralNifSucedida.__BindearControl("Text", _oDatosAdicionalesFactura._DatosGenerales, "_SIINifSuc");
            txtGeneralRazonSucedida.__BindearControl("Text", _oDatosAdicionalesFactura._DatosGenerales, "_SIIRazSuc");
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._Documento = _oDocumento;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._DatosAdicionalesFactura = _oDatosAdicionalesFactura;
            datosFacturaContabilizacionRegimenViajerosGeneral._Documento = _oDocumento;
            datosFacturaContabilizacionRegimenViajerosGeneral._DatosAdicionalesFactura = _oDatosAdicionalesFactura;
        }

        /// <summary>
        /// Runs only when the exempt tab is in the tab control and the control has been created.
        /// For any operation type other than the three exempt ones, the switch falls through and
        /// nothing is changed.
        /// </summary>
        private void Binding_Pagina_Exenta(eTipoOperacionEmitidasSII toTipoOper)
        {
            if (ewtcAsiento.TabPages.Contains(tpExenta) && _lControlCreado)
            {
                // Zero means no type was given, so the helper works it out from the current
                // document.
                if (toTipoOper == 0)
                {
                    toTipoOper = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
                }

                switch (toTipoOper)
                {
                    case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                    case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                    case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:

                        // The exemption breakdown is cleared only if all of these hold: the
                        // operation code differs from a recorded previous one, the list exists and
                        // is not empty, and the entry is a non-habitual financial or
                        // investment-gold delivery. For example, the code changes from a recorded
                        // "A" to "B" with two exemptions listed on such an operation, and both are
                        // removed. With a previous code of "." nothing is cleared.
                        if (txtTipoOperacion._Codigo != _TipoOperacionAnt && _TipoOperacionAnt != "."
                            && _oDatosAdicionalesFactura._DatosExenta != null
                            && _oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones != null
                            && _oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones.Count > 0
                            && (this.EsTipoOperacion(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales)
                                || this.EsTipoOperacion(eOperacionesAsientos.EntregasNoHabitualesOroInversion)))
                        {
                            _oDatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones.Clear();
                        }

                        // Causes are loaded before the data so the child panel has its list of
                        // choices when it receives the exempt block.
                        datosFacturaContabilizacionExenta._CausasExenciones = _ObtenerCausasExencionSII(toTipoOper);
                        datosFacturaContabilizacionExenta._DatosExenta = _oDatosAdicionalesFactura._DatosExenta;
                        datosFacturaContabilizacionExenta._TipoOperacionAsientos = OperacionAsiento();
                        // The delivery document takes precedence when present; otherwise the
                        // control's own document is used.
                        datosFacturaContabilizacionExenta._Documento = _oDatosAdicionalesFactura._Entrega ?? _oDocumento;
                        datosFacturaContabilizacionExenta._Factura = _oFactura;
                        datosFacturaContabilizacionExenta._AsientoBind = _oAsiento;
                        // Called last, once the panel holds its causes, data, invoice and entry.
                        EstablecerExencionDefecto(toTipoOper);
                        break;
                }
            }
        }
        #endregion
        #endregion
        public brinoria.objetos.ewtabcontrol ewtcAsiento;
        public System.Windows.Forms.TabPage tpGeneral;
        /// <summary>
        /// Binding_Pagina_Exenta checks whether this page is in ewtcAsiento before filling it.
        /// </summary>
        private System.Windows.Forms.TabPage tpExenta;
        private brinoria.objetos.ewpanel PanelSuperior;
        private brinoria.objetos.ewpanel PanelInferior;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOperacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOtros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAsiento;
        private brinoria.objetos.ewlabel lblTipoOperacion;
        public brinoria.docsven.UserControls.txtNumFraExpedicion txtFraExpedicion;
        private brinoria.objetos.ewlabel ewlabel1;
        public brinoria.objetos.ewtextbox txtFraDescripcion;
        private brinoria.objetos.ewlabel lblFraDescripcion;
        private brinoria.txtbox.UserControls.txtOperacionFactura txtTipoOperacion;
        private System.Windows.Forms.TabPage tpNoSujeta;
        private System.Windows.Forms.TabPage tpReferencias;
        private System.Windows.Forms.TabPage tpSustitucionSimplificada;
        private System.Windows.Forms.TabPage tpDevengo;
        private System.Windows.Forms.TabPage tpArticulo25;
        private System.Windows.Forms.TabPage tpViajeros;
        private System.Windows.Forms.TabPage tpTickets;
        private System.Windows.Forms.TabPage tpSimplificada;
        private System.Windows.Forms.TabPage tpCAC;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneralVarios;
        public brinoria.objetos.ewcheckbox chkGeneralRECM;
        public brinoria.objetos.ewcheckbox chkGeneralGas;
        public brinoria.objetos.ewcheckbox chkGeneralF1SinIdentificar;
        public brinoria.objetos.ewcheckbox chkGeneralTercero;
        public brinoria.objetos.ewtextbox txtGeneralRazonSucedida;
        public brinoria.txtbox.Clases.ewTxtCIF txtGeneralNifSucedida;
        public txtTipoTercero txtGeneralTipoTercero;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneralSucedida;
        private DatosFacturaContabilizacionReferCat datosFacturaContabilizacionReferCat;
        private DatosFacturaContabilizacionExenta datosFacturaContabilizacionExenta;
        private DatosFacturaContabilizacionNoSujeta datosFacturaContabilizacionNoSujeta;
        private DatosFacturaContabilizacionArt25 datosFacturaContabilizacionArt25;
        /// <summary>
        /// This and datosFacturaContabilizacionPendienteDevengo share the
        /// DatosFacturaContabilizacionDevengo type but serve different tabs.
        /// </summary>
        private DatosFacturaContabilizacionDevengo datosFacturaContabilizacionSustitucionSimplificada;
        private DatosFacturaContabilizacionRegimenViajeros datosFacturaContabilizacionRegimenViajeros;
        private DatosOperacionSugetaIEEGestionadoCAC datosOperacionSugetaIEEGestionadoCAC;
        private DatosFacturaContabilizacionResumenTickets datosFacturaContabilizacionResumenTickets;
        private DatosFacturaContabilizacionSimplificada datosFacturaContabilizacionSimplificada;
        private DatosFacturaContabilizacionDevengo datosFacturaContabilizacionPendienteDevengo;
        /// <summary>
        /// The constructor sets this general-page copy to manual mode right after
        /// InitializeComponent.
        /// </summary>
        private DatosFacturaContabilizacionRegimenViajeros datosFacturaContabilizacionRegimenViajerosGeneral;
        private DatosFacturaContabilizacionImpuestoEspecialAIEM datosFacturaContabilizacionImpuestoEspecialAIEMGeneral;
        public brinoria.objetos.ewcheckbox chkGeneralCarburantes;
    }
}

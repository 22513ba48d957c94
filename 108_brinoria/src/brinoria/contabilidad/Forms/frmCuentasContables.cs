/*
 * Shows and edits one accounting account (a Cuenta) on top of the shared FormMante maintenance
 * screen. Setting _ewMante caches the record as _Cuenta, and that setter moves the PropertyChanged
 * subscription to the new object. OnLoad removes tabs based on instance flags and global
 * variables, makes the form transparent, and, when secondary data applies, initialises the
 * analytic-plans grid and runs _Refresh. OnShown optionally wires the concept lookups and starts a
 * timer whose tick continues the screen load. _Refresh relabels the context menu for the account's
 * kind, shows the signed balance, and refreshes the account tree when its tab is selected.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        /// <summary>
        /// Context menu read by key in _Refresh, so it must already contain the items "ver_ficha",
        /// "ver_VentasOCompras", "ver_CobrosOPagos", "estadisticas_cuenta", "extracto",
        /// "crear_asiento" and "libro_mayor" before _Refresh first runs. The string indexer of a
        /// ToolStripItemCollection returns null for a missing key, so the first property access on
        /// that key would throw.
        /// </summary>
        private ewcontextmenustrip _oMenuStrip;

        /// <summary>
        /// Checked by _Nuevo, where true skips prefilling a new code from the previously edited
        /// account.
        /// </summary>
        private bool _lCargandoPantalla = false;
        private bool _lBindingTxtCodPos = false;
        private bool _lTxtCodPosEditadoPorUsuario = false;
        /// <summary>
        /// Set once in OnShown; when true, the IRPF concept box gets its browser and maintenance
        /// hooks and RevisarConcepto runs.
        /// </summary>
        private bool _lUsarConceptos;
        private string _cCodigo;
        /// <summary>
        /// Created and started in OnShown; its Tick handler, timerCargaPantalla_Tick, runs on the
        /// UI thread because this is a Windows Forms timer.
        /// </summary>
        private Timer _oTimerCargaPantalla;
        private TabPage tpGeneralContactosCliente;
        private brinoria.cliente.UserControls.ClientesPaginaGeneralContactos _oPaginaGeneralContactosCliente;
        private TabPage tpGeneralContactosProveedor;
        private brinoria.docscompra.UserControls.ProveedorPaginaGeneralContactos _oPaginaGeneralContactosProveedor;
        private TabPage tpGeneralOtrosDatosCliente;
        private brinoria.cliente.UserControls.ClientesPaginaGeneralOtrosDatos _oPaginaGeneralOtrosDatosCliente;
        private TabPage tpGeneralOtrosDatosProveedor;
        private brinoria.docscompra.UserControls.ProveedorPaginaGeneralOtrosDatos _oPaginaGeneralOtrosDatosProveedor;
        private TabPage tpGeneralFicherosCliente;
        private brinoria.cliente.UserControls.ClientesPaginaGeneralFicheros _oPaginaGeneralFicherosCliente;
        private TabPage tpGeneralFicherosProveedor;
        private brinoria.docscompra.UserControls.ProveedorPaginaGeneralFicheros _oPaginaGeneralFicherosProveedor;
        private TabPage tpCondiPagoDatosBancariosCliente;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoDatosBancarios _oPaginaCondiPagoDatosBancariosCliente;
        private TabPage tpCondiPagoDatosBancariosProveedor;
        private brinoria.docscompra.UserControls.ProveedorPaginaCondipagoDatosBancarios _oPaginaCondiPagoDatosBancariosProveedor;
        private TabPage tpCondiPagoCaracteristicasCliente;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoCaracter _oPaginaCondiPagoCaracteristicasCliente;
        private TabPage tpCondiPagoCaracteristicasProveedor;
        private brinoria.docscompra.UserControls.ProveedorPaginaCondipagoCaracteristicas _oPaginaCondiPagoCaracteristicasProveedor;
        private TabPage tpCondiPagoMandatosSepaCliente;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoMandatos _oPaginaCondiPagoMandatosSepaCliente;
        private TabPage tpCondiPagoCuotasCliente;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoCuotas _oPaginaCondiPagoCuotasCliente;
        private TabPage tpCondiPagoPlantillasCliente;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoPlantillas _oPaginaCondiPagoPlantillasCliente;
        private TabPage tpCondiPagoFacturaElectronica;
        private brinoria.cliente.UserControls.ClientesPaginaCondiPagoEFactura _oPaginaCondiPagoFacturaElectronica;

        /// <summary>
        /// Read through _Cuenta rather than the field, so a first read lazily resolves the account
        /// from _ewMante before checking the level-3 _Divisa flag.
        /// </summary>
        private bool _lEsCuentaBancoCajaDivisa
        {
            get { return _Cuenta._Nivel3._Divisa; }
        }

        /// <summary>
        /// The cast is a hard cast, so assigning a record that is not a Cuenta throws
        /// InvalidCastException. A null assignment passes through and leaves _Cuenta null.
        /// </summary>
        public override ewMante _ewMante
        {
            get
            {
                return base._ewMante;
            }
            set
            {
                base._ewMante = value;
                // Routing through the _Cuenta setter keeps the PropertyChanged subscription on
                // whatever record the base class now holds.
                _Cuenta = (Cuenta)_ewMante;
            }
        }

        /// <summary>
        /// Backing field for _Cuenta; whichever instance it holds is the one subscribed to
        /// PropertyChanged.
        /// </summary>
        private Cuenta _oCuenta;

        /// <summary>
        /// The getter lazily fills itself from _ewMante through the setter, so the first read also
        /// subscribes the handler. While _ewMante is null it returns null, and each later read
        /// tries again.
        /// </summary>
        public Cuenta _Cuenta
        {
            get
            {
                if (_oCuenta == null)
                {
                    _Cuenta = (Cuenta)_ewMante;
                }

                return _oCuenta;
            }
            set
            {
                // Unsubscribing before replacing stops the old record from still calling into this
                // form. If the same object is assigned again, the -= followed by += leaves exactly
                // one subscription instead of two.
                if (_oCuenta != null)
                {
                    _oCuenta.PropertyChanged -= _oCuenta_PropertyChanged;
                }

                _oCuenta = value;

                if (_oCuenta != null)
                {
                    _oCuenta.PropertyChanged += _oCuenta_PropertyChanged;
                }
            }
        }

        #region Propiedaes calculadas
        /// <summary>
        /// Builds a new ewMascara from the wc_grantotal dictionary key on every read and returns
        /// its .NET format string; _Refresh uses it to format the balance.
        /// </summary>
        protected string _Mascara_Importe
        {
            get
            {
                ewMascara _oMascara_Importe = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                return _oMascara_Importe._Mascara_Net;
            }
        }

        /// <summary>
        /// Uses the _oCuenta field directly, not _Cuenta, so it returns false instead of lazily
        /// loading the account when none is cached yet.
        /// </summary>
        protected bool _EsTrabajador
        {
            get
            {
                return _oCuenta != null && CONTABILIDAD._EsTrabajador(_oCuenta._Codigo, 3);
            }
        }

        /// <summary>
        /// Same null guard as _EsTrabajador: false until an account object is cached, otherwise the
        /// CONTABILIDAD check on its code.
        /// </summary>
        protected bool _EsDeudaCortoLargoPlazo
        {
            get
            {
                return _oCuenta != null && CONTABILIDAD._EsDeudaCortoLargoPlazo(_oCuenta._Codigo);
            }
        }
        #endregion

        /// <summary>
        /// Every read recomputes the level from the record count in "CUENTAS" with the argument
        /// 200. A value assigned through the setter goes to the base property, but this getter does
        /// not return it.
        /// </summary>
        public override _TiposAccesosPantalla _NivelAcceso
        {
            get { return EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn("CUENTAS", 200); }
            set
            {
                base._NivelAcceso = value;

            }
        }

        private IContainer components;
        private ewlabel ewlabelCIF;
        private brinoria.txtbox.Clases.ewTxtCIF txtCIF;
        private ewpanel ewpanelNiveles;
        private ewlabel ewlabelNivel1;
        private ewlabel ewlabelNivel4;
        private brinoria.txtbox.UserControls.txtNivel1 txtNivel1;
        private ewlabel ewlabelNivel3;
        private brinoria.txtbox.UserControls.txtNivel2 txtNivel2;
        private ewlabel ewlabelNivel2;
        private brinoria.txtbox.UserControls.txtNivel3 txtNivel3;
        private brinoria.txtbox.UserControls.txtNivel4 txtNivel4;
        private TabPage tpObservaciones;
        private ewtextbox txtObservaciones;
        private TabPage tpSecundarias;
        private ewlabel ewlabelCtaVaria;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaVaria;
        private ewlabel ewlabelSaldo;
        private TabPage tpArbol;
        private brinoria.contabilidad.UserControls.tvCuentasContables tvCuentasContables;
        private brinoria.contabilidad.UserControls.gridPlanesAnaliticos gridPlanesAnaliticos3;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel1;
        private TabPage tpCondiciones;
        private ewtabcontrol ewTabCondiciones;
        private TabPage ewTabCondicionesFacturacion;
        private TabPage ewTabCondicionesCaracteristicas;
        private TabPage ewTabCondicionesOrdenante;
        private ewtabcontrol ewTabGeneral;
        private TabPage ewTabGeneralVariacionExistencias;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private TabPage ewTabGeneralDatosFiscales;
        private TabPage ewTabGeneralDatosContacto;
        private TabPage ewTabGeneralClasificacion;
        private ewtablelayoutpanel ewtablelayoutpanel4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo4;
        private ewpanel ewpanel3;
        private ewpanel ewpanel5;
        private ewpanel ewpanel71;
        private ewpanel ewpanel72;
        private ewcombobox ewComboTipoIdenFiscal;
        private ewlabel ewlabel2;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel6;
        private ewtablelayoutpanel ewtablelayoutpanel5;
        private brinoria.objetos.ewpanel ewpanel11;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo6;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        private ewpanel ewPanelDireccion;
        private brinoria.botones.btDireccionesCliente btDireccionesCliente;
        private ewlabel ewlblDireccion;
        private ewtextbox ewtxtDireccion;
        private ewpanel ewPanelEmails;
        private ewlabel ewlblEmail;
        private brinoria.txtbox.UserControls.txtEmail ewtxtEmail;
        private ewpanel ewPanelPais;
        private ewbutton ewbtGoogleMaps;
        private ewlabel ewlblPais;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
        private ewpanel ewPanelPobProv;
        private ewlabel ewlblPoblacion;
        private ewtextbox ewtxtPoblacion;
        private ewlabel ewlblProvincia;
        private ewtextbox ewtxtProvincia;
        private ewpanel ewPanelTelFax;
        private ewlabel ewlblCodPos;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private ewlabel ewLblTelefono;
        private ewtextbox ewtxtTelefono;
        private ewlabel ewlblFax;
        private ewtextbox ewtxtFax;
        private brinoria.botones.btDireccionesProveedor btDireccionesProveedor;
        private ewtablelayoutpanel ewtablelayoutpanel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo7;
        private ewpanel ewpanel13;
        private ewcombobox ewComboClasificacion;
        private ewlabel lblTipoClienteProveedor;
        private ewtablelayoutpanel ewtablelayoutpanel7;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo8;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo9;
        private ewpanel ewpanel14;
        private ewpanel ewpanel15;
        private ewFlowLayoutPanel ewFlowLayoutPanel3;
        private brinoria.objetos.ewpanel ewpanelContrapar;
        private brinoria.txtbox.UserControls.txtCuenta txtContrapartida;
        private brinoria.objetos.ewlabel ewlblContrapartida;
        private brinoria.objetos.ewpanel ewPanelDivisaClienteProv;
        private brinoria.objetos.ewlabel ewlblMoneda;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa2;
        private brinoria.objetos.ewpanel ewpanelCambio;
        private ewdate ewFechaLimiteCambio;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewnumericupdown ewnuCambio;
        private ewtablelayoutpanel ewtablelayoutpanel8;
        private ewtablelayoutpanel ewtablelayoutpanel10;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo10;
        private brinoria.objetos.ewpanel ewpanel16;
        private ewFlowLayoutPanel ewFlowLayoutPanelFacturacionIVA;
        private ewlabel ewlblTipoIva;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIva;
        private ewcheckbox ewchRecargo;
        private ewcheckbox ewchRecc;
        private ewpanel ewpanelRetFiscal;
        private ewcheckbox ewchRetencionFiscal;
        private brinoria.objetos.ewcombobox ewcomboRetFiscalBaseFactura;
        private ewlabel ewlblTipoRetFiscal;
        private brinoria.txtbox.UserControls.txtTipoRet txtTipoRetFiscal;
        private ewpanel ewpanelRetNofiscal;
        private ewcheckbox ewchRetencionNoFiscal;
        private brinoria.objetos.ewcombobox ewcomboRetNoFiscalBaseFactura;
        private ewlabel ewlblRetNoFiscalPrc;
        private brinoria.objetos.ewnumericupdown ewnuRetNoFiscalPrc;
        private ewcheckbox ewchIncluir349;
        private ewtablelayoutpanel ewtablelayoutpanel12;
        private ewFlowLayoutPanel ewFlowLayoutPanel6;
        private ewtablelayoutpanel ewtablelayoutpanel11;
        private brinoria.objetos.ewpanel ewpanel18;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo12;
        private brinoria.objetos.ewpanel ewpanel22;
        private brinoria.txtbox.Clases.ewTxtCIF ewTxtCIF19;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewpanel ewpanel23;
        private brinoria.objetos.ewtextbox ewTxtNombre19;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewpanel ewpanelTipoIVA;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTipoIva;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo5;
        private brinoria.objetos.ewpanel ewpanel26;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowFlowPanelDatosContactoDatosBancarios;
        private brinoria.objetos.ewpanel ewpanelCuentaBanco;
        private brinoria.objetos.ewlabel ewlblCuenta;
        private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancariaCliente;
        private brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa txtCuentaBancariaBanco;
        private brinoria.txtbox.UserControls.txtCuentaBancariaProveedor txtCuentaBancariaProveedor;
        private brinoria.txtbox.UserControls.txtCuentaBancariaCuentaContable txtCuentaBancariaCuentaContable;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo14;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo15;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.txtbox.UserControls.txtConceptoConciliacion txtConceptoConciliacion1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel7;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.objetos.ewnumericupdown txtAnyoNacimiento;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewpanel ewpanel10;
        private brinoria.objetos.ewcombobox ewComboTipoSituFamiliar;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewpanel ewpanel12;
        private brinoria.txtbox.Clases.ewTxtCIF ewTxtCIFConyuge;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewpanel ewpanel24;
        private brinoria.objetos.ewcombobox ewComboTipoContrato;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.ewpanel ewPanelDivisaCuenta;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa1;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.ewcheckbox chkSyncContact;
        private brinoria.objetos.ewpanel panelDatosBanco;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.objetos.ewtextbox ewtxtBancoNombre;
        private brinoria.objetos.ewpanel panelDatosDireccion;
        private brinoria.objetos.ewtextbox ewtxtBancoDireccion;
        private brinoria.objetos.ewlabel ewlblBancoDireccion;
        private brinoria.objetos.ewpanel panelDatosPostal;
        private brinoria.objetos.ewlabel ewlblBancoCodPos;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPosBanco;
        private brinoria.objetos.ewlabel ewlblBancoPoblacion;
        private brinoria.objetos.ewtextbox ewtxtBancoPoblacion;
        private ewlabel lblConcepto;
        private brinoria.txtbox.UserControls.txtConceptoGastoIngreso txtConcepto;
        private brinoria.objetos.ewpanel ewpanelCliContado;
        private brinoria.objetos.ewcheckbox ewchContado;
        private brinoria.txtbox.UserControls.txtConceptoIRPF txtConceptoIRPF;
        private ewlabel lblConceptoIRPF;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanelRetencionTrabajador;
        private brinoria.objetos.ewlabel ewlblPorcenRetTrabajador;
        private brinoria.objetos.ewnumericupdown ewnumericupPorcenRetTrabajador;
        private brinoria.objetos.ewcheckbox ewchRetencionFiscalTrabajador;
        private brinoria.objetos.ewlabel ewlblTipoRetFiscalTrabajador;
        private brinoria.txtbox.UserControls.txtTipoRet txtTipoRetFiscalTrabajador;
        private brinoria.objetos.ewpanel ewpanelCtaAnticipRem;
        private brinoria.txtbox.UserControls.txtCuenta txtCtaAnticipRem;
        private brinoria.objetos.ewlabel ewlabel3;
        //Datos arrendamientos
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelArrendLocales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloArrendamLocales;
        private brinoria.objetos.ewpanel ewpanelArrendamLocales;
        private brinoria.objetos.ewlabel ewlblRefereCatastral;
        private brinoria.txtbox.UserControls.txtReferenciaCatastral txtReferCatastral;

        private TabPage ewTabCondicionesFormasPago;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel13;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel15;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo17;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel4;
        private brinoria.objetos.ewpanel ewpanelFpag;
        private brinoria.objetos.ewpanel ewpanelDiasPago;
        private brinoria.objetos.ewpanel ewpanel28;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo18;
        private brinoria.objetos.ewpanel ewpanel32;
        private brinoria.objetos.ewcheckbox ewchCSB;
        private brinoria.objetos.ewcheckbox ewchRefundido;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.txtbox.UserControls.txtCuenta txtBancoPrevisto;
        private brinoria.objetos.ewlabel ewlblBancoPrevisto;
        private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPago;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.objetos.ewcheckbox ewchSepa;
        private brinoria.objetos.ewnumericupdown ewnuDiapago2;
        private brinoria.objetos.ewnumericupdown ewnuDiapago1;
        private brinoria.objetos.ewlabel ewlbdiaspago2;
        private brinoria.objetos.ewlabel ewlblDiasPago1;
        private brinoria.objetos.ewpanel ewpanel19;
        private brinoria.clientes.UserControls.GirosMante girosMante;
        private brinoria.objetos.ewpanel ewpanelRecc;
        private brinoria.objetos.ewlabel ewlblRecargoFinan;
        private brinoria.objetos.ewnumericupdown ewnuRecargoFinan;
        private brinoria.objetos.ewpanel ewpanelEmailFactura;
        private brinoria.txtbox.UserControls.txtEmail txtEmailF;
        private brinoria.objetos.ewlabel ewlblEmailF;
        private TabPage tpSageNetwork;

        /// <summary>
        /// Tab removal happens before base.OnLoad, and the secondary tab is dropped only when a
        /// record exists and _lSecundarias is false. With no record, the tab stays.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if(_ewMante != null && _lSecundarias == false)
            {
                ewtcPaginas.TabPages.Remove(tpSecundarias);
            }
            // The Sage Network tab stays only when both global variables convert to true. Example:
            // wl_einvoice true and wn_AsesorContable 0 gives false, so the tab is removed.
            // Convert.ToBoolean treats a null variable as false and a nonzero number as true.
            if (!(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wn_AsesorContable"))))
            {
                ewtcPaginas.TabPages.Remove(tpSageNetwork);
            }
            base.OnLoad(e);

            if (!DesignMode)
            {
                // Outside the designer, the form is made fully transparent once its base load has
                // run.
                Opacity = 0.0;
            }

            // The grid is initialised and the first _Refresh runs here only when a record exists
            // and secondary data is enabled, which is the same case that kept tpSecundarias above.
            if (_ewMante != null && _lSecundarias)
            {
                gridPlanesAnaliticos3.InicializarControl(_ewMante);
                _Refresh();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Example: _lEOS false, _lAmortiza true and _lProrrata true gives true. If _lProrrata
            // is false, only _lEOS can make it true.
            _lUsarConceptos = _lEOS || (_lAmortiza && _lProrrata);

            if (_lUsarConceptos)
            {
                // Shown fires only the first time a form is displayed, so these handlers are
                // attached once. RevisarConcepto runs after they are wired.
                txtConceptoIRPF._Browser_Click_Before += TxtConceptoIRPF__Browser_Click_Before;
                txtConceptoIRPF._Browser_Click_After += TxtConceptoIRPF__Browser_Click_After;
                txtConceptoIRPF._Mante_Click_Before += TxtConceptoIRPF__Mante_Click_Before;
                RevisarConcepto();
            }
            
            if (!DesignMode) {
                int nAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                // Deferred loading applies when the solution level is 1 or lower, or when
                // wn_AsesorContable is positive.
                bool lCargaDiferida = EW_GLOBAL._Solucion <= 1 || nAsesorContable > 0;
                _oTimerCargaPantalla = new Timer();
                // The timer stays disabled while its handler and interval are set, and starts only
                // once the interval is final.
                _oTimerCargaPantalla.Enabled = false;
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);
                // The 1000 ms delay applies only when loading is deferred and the account already
                // has both a code and a selected tab; every other case uses 1 ms, so the tick
                // follows almost at once. Example: _Solucion 2 and wn_AsesorContable 0 make
                // lCargaDiferida false, so the interval is 1 even for an existing account with a
                // tab.
                _oTimerCargaPantalla.Interval = lCargaDiferida && (String.IsNullOrWhiteSpace(_Cuenta._Codigo) == false && String.IsNullOrWhiteSpace(_Cuenta._TabSeleccionado) == false) ? 1000 : 1;
                _oTimerCargaPantalla.Enabled = true;
            }
        }

        protected override void _Nuevo()
        {
            base._Nuevo();

            // Prefilling applies only when a new record is started from an edit that had a
            // non-blank code and the screen is not marked as loading.
            if (_lCargandoPantalla == false && NuevoDesdeEditando && String.IsNullOrWhiteSpace(NuevoDesdeEditando_CodigoAnterior) == false)
            {
                // Previous codes shorter than four characters are ignored, and the new record
                // keeps whatever base._Nuevo gave it.
                if (NuevoDesdeEditando_CodigoAnterior.Length >= 4)
                {
                    // Example: a previous code "43000012" gives the prefix "4300", which
                    // BuscarCrearCodigo turns into the code for the new record.
                    string cCodigo = NuevoDesdeEditando_CodigoAnterior.Substring(0, 4);
                    _Cuenta._Codigo = _Cuenta.BuscarCrearCodigo(cCodigo, true);
                    // Moves focus forward to the next tab-stop control after the code box,
                    // searching nested containers and wrapping at the end.
                    SelectNextControl(ewtextboxCodigo, true, true, true, true);
                }
            }
        }

        public override void _Refresh()
        {
            // Controls are locked before any state is read, so everything below works on the
            // locked form.
            _BloquearControles();

            // Levels are checked only for a new record whose code has exactly numDigitosCuenta
            // characters. Example: with numDigitosCuenta 8, a seven-character code skips
            // ComprobarNiveles.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && String.IsNullOrWhiteSpace(_ewMante._Codigo) == false)
            {
                if (_ewMante._Codigo.Length == numDigitosCuenta)
                {
                    ComprobarNiveles(_ewMante._Codigo);
                }
            }

            // Together with _Solucion, this decides whether the record-file and statistics entries
            // are shown for clients and suppliers.
            int nAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            #region Acceso a los menu contextuales
            // The branches are tested in order (client, supplier, bank, worker, other), and the
            // first match sets the menu. For clients and suppliers, the record-file and statistics
            // entries show only when _Solucion is not 1 and no accounting-adviser mode is set,
            // while collections or payments always show.
            if (_Cuenta._Nivel3._Cliente == true)
            {
                _oMenuStrip.Items["ver_ficha"].Text = "Ver cliente";
                _oMenuStrip.Items["ver_ficha"].Enabled = true;
                _oMenuStrip.Items["ver_ficha"].Visible = (EW_GLOBAL._Solucion != 1 && nAsesorContable == 0);
                _oMenuStrip.Items["ver_VentasOCompras"].Text = "Estadística de ventas";
                _oMenuStrip.Items["ver_VentasOCompras"].Enabled = true;
                _oMenuStrip.Items["ver_VentasOCompras"].Visible = (EW_GLOBAL._Solucion != 1 && nAsesorContable == 0);
                _oMenuStrip.Items["ver_CobrosOPagos"].Text = "Previsiones de cobro";
                _oMenuStrip.Items["ver_CobrosOPagos"].Enabled = true;
                _oMenuStrip.Items["ver_CobrosOPagos"].Visible = true;
            }
            else if (_Cuenta._Nivel3._Proveedor == true)
            {
                _oMenuStrip.Items["ver_ficha"].Text = "Ver proveedor";
                _oMenuStrip.Items["ver_ficha"].Enabled = true;
                _oMenuStrip.Items["ver_ficha"].Visible = (EW_GLOBAL._Solucion != 1 && nAsesorContable == 0);
                _oMenuStrip.Items["ver_VentasOCompras"].Text = "Estadística de compras";
                _oMenuStrip.Items["ver_VentasOCompras"].Enabled = true;
                _oMenuStrip.Items["ver_VentasOCompras"].Visible = (EW_GLOBAL._Solucion != 1 && nAsesorContable == 0);
                _oMenuStrip.Items["ver_CobrosOPagos"].Text = "Previsiones de pago";
                _oMenuStrip.Items["ver_CobrosOPagos"].Enabled = true;
                _oMenuStrip.Items["ver_CobrosOPagos"].Visible = true;
            }
            else if (_Cuenta._EsBanco == true)
            {
                _oMenuStrip.Items["ver_ficha"].Text = "Ver cuenta bancaria";
                _oMenuStrip.Items["ver_ficha"].Enabled = true;
                _oMenuStrip.Items["ver_ficha"].Visible = true;
                _oMenuStrip.Items["ver_VentasOCompras"].Visible = false;
                _oMenuStrip.Items["ver_CobrosOPagos"].Visible = false;
            }
            else if (CONTABILIDAD._EsTrabajador(_Cuenta._Codigo, 3))
            {
                _oMenuStrip.Items["ver_VentasOCompras"].Visible = false;
                _oMenuStrip.Items["ver_CobrosOPagos"].Visible = false;
            }
            else
            {
                _oMenuStrip.Items["ver_ficha"].Text = "Ver ficha";
                _oMenuStrip.Items["ver_ficha"].Enabled = false;
                _oMenuStrip.Items["ver_ficha"].Visible = false;
                _oMenuStrip.Items["ver_VentasOCompras"].Visible = false;
                _oMenuStrip.Items["ver_CobrosOPagos"].Visible = false;
            }

            // These four entries need an account code and are disabled while the code is blank or
            // whitespace.
            _oMenuStrip.Items["estadisticas_cuenta"].Enabled = (String.IsNullOrWhiteSpace(_Cuenta._Codigo) == false);
            _oMenuStrip.Items["extracto"].Enabled = (String.IsNullOrWhiteSpace(_Cuenta._Codigo) == false);
            _oMenuStrip.Items["crear_asiento"].Enabled = (String.IsNullOrWhiteSpace(_Cuenta._Codigo) == false);
            _oMenuStrip.Items["libro_mayor"].Enabled = (String.IsNullOrWhiteSpace(_Cuenta._Codigo) == false);
            #endregion

            // The account's own refresh message is shown with a fixed reminder text appended to
            // it.
            if (String.IsNullOrWhiteSpace(_Cuenta._Refresh_Message) == false)
            {
                _MessageBox(_Cuenta._Refresh_Message + "Debería revisar los datos en el mantenimineto correspondinte.", "Comprobar niveles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            decimal _nSaldo = 0;
            _nSaldo = _Cuenta._Saldo();
            // The balance is formatted with the grand-total mask and a euro sign is appended.
            ewlabelSaldo.Text = _nSaldo.ToString(_Mascara_Importe).Trim() + " €";
            // The colour is reset to black first so a previous account's colour does not carry
            // over. A zero balance stays black.
            ewlabelSaldo._PropiedadesDeEstilos._ColorFuente = Color.Black;

            // Positive balances turn forest green and negative ones dark red. Example: a balance
            // of -150 shows in DarkRed.
            if (Decimal.Compare(_nSaldo, 0) > 0)
            {
                ewlabelSaldo._PropiedadesDeEstilos._ColorFuente = Color.ForestGreen;
            }
            else if (Decimal.Compare(_nSaldo, 0) < 0)
            {
                ewlabelSaldo._PropiedadesDeEstilos._ColorFuente = Color.DarkRed;
            }

            // The tree is pointed at the current code and redrawn only while the tree tab is
            // selected.
            if (ewtcPaginas.SelectedTab.Name == "tpArbol")
            {
                tvCuentasContables._CodigoCuenta = _Cuenta._Codigo;
                tvCuentasContables.Refresh();
            }

            if (_Cuenta._Nivel1 != null && _Cuenta._Nivel2 != null && _Cuenta._Nivel3 != null && _Cuenta._Nivel4 != null)
            {
            }

            // Retention settings for workers are prepared before the base refresh completes the
            // update.
            PrepararFormularioRetencionesTrabajador();
            base._Refresh();
        }
    }
}

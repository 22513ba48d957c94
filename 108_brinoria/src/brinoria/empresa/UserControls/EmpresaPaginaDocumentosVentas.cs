/*
 * Edits a company's sales-document settings on three tabs: default values, options and credit
 * risk. The full constructor reads edition flags, wires the check boxes, stores the company record
 * (_ewMante, read as _oEmpresa) and hides panels that do not apply. _Binding ties most controls to
 * company properties, some to _oEmpresa._ConfigTPV, while the risk-display boxes are read and
 * written through _GetOpcEmpMemory and _SetOpcEmpMemory. _BloquearControles switches the page
 * between read-only and editable. As an observer, three OnNext overloads react to other pages: tax
 * label text, box grouping, and moving focus to a named control.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.txtbox;
using System.Drawing;
using brinoria.formul.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.empresa.Forms;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaDocumentosVentas : PaginaManteBase, ITabMante, IObserver<CambiosPgOpciones>, IObserver<CambiosPgDocumentosGeneral>, IObserver<RealizarAccionEnPagina>
    {
        /// <summary>
        /// Last read-only state handed to _BloquearControles.
        /// </summary>
        private bool _lReadOnly;
        private bool _lPortesAuto;
        private bool _lRiesgoVentas;
        private bool _lNoRiesgoPed;
        private bool _lNoRiesgoDep;
        private bool _lNoRiesgoPre;
        private bool _lDiasRiesgoFP;
        private bool _lRiesgoLineal;
        private bool _lMultiTcp;
        /// <summary>
        /// Created in constructorVarios and attached to the info icon beside the direct-invoice
        /// series field.
        /// </summary>
        private ewToolTip _oTooltip;

        /// <summary>
        /// Typed view of _ewMante through an explicit cast: it yields null while _ewMante is null
        /// and throws InvalidCastException if _ewMante holds another ewMante type. Every handler,
        /// _BloquearControles and _Binding go through it, so a record must be assigned before any
        /// of them runs.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)this._ewMante; }
        }

        /// <summary>
        /// Code of the edited record, read straight from _ewMante.
        /// </summary>
        public string _Empresa
        {
            get { return this._ewMante._Codigo; }
        }

        /// <summary>
        /// True when EW_GLOBAL._Solucion is 1 or the wn_AsesorContable variable is above zero. It
        /// is set in the full constructor before constructorVarios, which uses it to hide most
        /// sales panels and take out the Opciones and Riesgo tabs.
        /// </summary>
        private bool _lSoloContabilidad;

        #region Controles
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanelDocVentas;
        private brinoria.objetos.ewtabcontrol ewtabcontrolDocumentosVentas;
        private System.Windows.Forms.TabPage tabPageValoresDefecto;
        private System.Windows.Forms.TabPage tabPageRiesgo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo33;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloValDefecto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOpcionesValores;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresVendedor;
        private brinoria.objetos.ewlabel ewlabel61;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedorDefecto;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresTarifa;
        private brinoria.objetos.ewlabel ewlabelTarifaPret;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifaPret;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresTipoPortes;
        private brinoria.objetos.ewlabel ewLabelTipoIVAPortes;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIvaPortesVentas;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresImportePortesClientes;
        private brinoria.objetos.ewlabel ewLblTextoDivImpPorCli;
        private brinoria.objetos.ewlabel ewlabel106;
        private brinoria.objetos.ewnumericupdown txtvalportes;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresTipoIvaSinCod;
        private brinoria.objetos.ewlabel ewLabelTipoIVAArtSinCod;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIvaSinCod;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresCuentaArtSinCod;
        private brinoria.objetos.ewlabel ewlabel108;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaContableArtNoCod;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresColumnasDesc;
        private brinoria.objetos.ewlabel ewlabel66;
        private brinoria.objetos.ewnumericupdown spColumnasDtoVentas;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresSerieDefectoVentas;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private brinoria.objetos.ewlabel ewlabel74;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresDiasEntrega;
        private brinoria.objetos.ewlabel ewlabel109;
        private brinoria.objetos.ewnumericupdown spDiasEntrega;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresImporteMax;
        private brinoria.objetos.ewlabel ewLblTextoDivImpMaxLin;
        private brinoria.objetos.ewlabel ewlabel56;
        private brinoria.objetos.txtImporte spImpMaxLin;
        private System.Windows.Forms.TabPage tabPageOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewpanel ewPanelOpcionesParaCantidad;
        private brinoria.objetos.ewcheckbox chParaCant;
        private brinoria.objetos.ewpanel ewPanelOpcionesAlbCerrados;
        private brinoria.objetos.ewcheckbox chAlbaranesCerradosVentas;
        private brinoria.objetos.ewpanel ewPanelOpcionesParaPrecio;
        private brinoria.objetos.ewcheckbox chParaPrecio;
        private brinoria.objetos.ewpanel ewpanel12;
        private brinoria.objetos.ewcheckbox chPrecios;
        private brinoria.objetos.ewpanel ewPanelOpcionesParaDescuento;
        private brinoria.objetos.ewcheckbox chParaDescuen;
        private brinoria.objetos.ewpanel ewPanelOpcionesTraspasarPortes;
        private brinoria.objetos.ewcheckbox chTraspasarPortes;
        private brinoria.objetos.ewpanel ewPanelOpcionesMarcarTodaLineas;
        private brinoria.objetos.ewcheckbox chTraspasarTodoVentas;
        private brinoria.objetos.ewpanel ewPanelOpcionesCostesDepositos;
        private brinoria.objetos.ewcheckbox chCostesDeposito;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelRiesgo;
        private brinoria.objetos.ewpanel ewPanelRiesgoDias;
        private brinoria.objetos.ewlabel ewlabel111;
        private brinoria.objetos.ewnumericupdown ewNumericDiasRiesgo;
        private brinoria.objetos.ewpanel ewPanelRiesgoForzarVisualizacion;
        private brinoria.objetos.ewcheckbox chForzarVisualizacionRiego;
        private brinoria.objetos.ewpanel ewPanelRiesgoDiasRisgoFormasPago;
        private brinoria.objetos.ewcheckbox chUtilizarDiasRiesgoFormaPao;
        private brinoria.objetos.ewpanel ewPanelRiesgoNoPedidosLimite;
        private brinoria.objetos.ewcheckbox chNoTenerEnCuentaPedidosLimiteCredito;
        private brinoria.objetos.ewpanel ewPanelRiesgoPresentarRiesgoLinAlbaranes;
        private brinoria.objetos.ewcheckbox chPresentarRiesgoLinealAlbaran;
        private brinoria.objetos.ewpanel ewPanelRiesgoNoVisualizarRiegoClientes;
        private brinoria.objetos.ewcheckbox chVisualizarRiesgo;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewcheckbox chVisualizarRiesgoPresu;
        private brinoria.objetos.ewcheckbox chVisualizarRiesgoPedidos;
        private brinoria.objetos.ewcheckbox chVisualizarRiesgoDepositos;
        private brinoria.objetos.ewpanel ewPanelRiesgoBloquearCuenta;
        private brinoria.objetos.ewcheckbox chBloquearCuentaLimiteCredito;
        private brinoria.objetos.ewRecuadro ewRecuadroBloquearLimite;
        private brinoria.objetos.ewcheckbox chBloquearCuentaLCDepositos;
        private brinoria.objetos.ewcheckbox chBloquearCuentaLCPedidos;
        private brinoria.objetos.ewcheckbox chBloquearCuentaLCAlbaranes;
        private brinoria.objetos.ewcheckbox chBloquearCuentaLCPresupuestos;
        private brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas configuracionTarifasAutomaticas;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresRecargoCajas;
        private brinoria.objetos.ewlabel ewlblRecargoCajas;
        private brinoria.objetos.ewnumericupdown spRecargo;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOpcionesValores2;
        private brinoria.objetos.ewpanel ewpanelSerieFacturaDirecta;
        private brinoria.txtbox.UserControls.txtSerie txtSerieFacturaDirecta;
        private brinoria.objetos.ewlabel ewlabelSerieFacturaDirecta;
        private brinoria.objetos.ewpicturebox ewImgSerieFacturaDirecta;
        private brinoria.objetos.ewpanel ewPanelOpcionesValoresSerieDefectoRectificativa;
        private brinoria.objetos.ewpicturebox ewpicturebox1;
        private brinoria.txtbox.UserControls.txtSerieRectificativa txtSerieRectificativa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanelPages ewtablelayoutpanelPages1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanelTipoIvaSuplidos;
        private brinoria.objetos.ewlabel ewIVASuplidos;
        private brinoria.txtbox.UserControls.txtTipoIva txtIVASuplidos;
        private brinoria.objetos.ewpanel ewpanelTrabajarConSuplidos;
        private brinoria.objetos.ewcheckbox chSuplidos;
        #endregion


        #region Constructores
        /// <summary>
        /// Builds only the designer controls. It assigns no record or form, computes no flags and
        /// attaches no handlers, so the handlers and _Binding, which read _oEmpresa, need the other
        /// constructor.
        /// </summary>
        public EmpresaPaginaDocumentosVentas()
        {
            InitializeComponent();
        }

        public EmpresaPaginaDocumentosVentas(ewMante toEmpresa, FormBase loForm = null)
        {
            this.InitializeComponent();
            // Everything below reads runtime state, so it is skipped when the designer creates the
            // control.
            if (!DesignMode)
            {

                // Convert.ToInt32 turns a null variable into 0, so a missing wn_AsesorContable
                // leaves the result depending only on _Solucion. This must come before
                // constructorVarios, which reads the flag.
                _lSoloContabilidad = (brinoria.@global.EW_GLOBAL._Solucion == 1) || (Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0);
                // Handlers are attached before _ewMante is assigned. This order works because the
                // Click handlers only read _oEmpresa when a user clicks.
                this.eventosControles();

                this._ewMante = toEmpresa;
                this._oForm = loForm;
                // Runs after _ewMante and _oForm are set.
                constructorVarios();
            }
        }


        #endregion

        #region Metodos
        /// <summary>
        /// Hides panels by edition. The _lTorbetro and _lSoloContabilidad blocks both run when both
        /// flags are set, so a panel hidden by either stays hidden.
        /// </summary>
        private void constructorVarios()
        {
            // Under _lTorbetro the risk tab keeps only the pedidos-limit option and the main
            // blocking check box. Its sub-box ewRecuadroBloquearLimite, holding the four
            // per-document boxes, is hidden.
            if (_lTorbetro)
            {
                //Panel opciones
                ewPanelOpcionesMarcarTodaLineas.Visible = false;
                ewPanelOpcionesCostesDepositos.Visible = false;
                //Panel valores por defecto pestaña I
                ewPanelOpcionesValoresTipoPortes.Visible = false;
                ewPanelOpcionesValoresImportePortesClientes.Visible = false;
                ewPanelOpcionesValoresCuentaArtSinCod.Visible = false;
                configuracionTarifasAutomaticas.Visible = false;
                ewPanelOpcionesValoresRecargoCajas.Visible = false;

                //Panel riesgo
                ewPanelRiesgoDias.Visible = false;
                ewPanelRiesgoForzarVisualizacion.Visible = false;
                ewPanelRiesgoDiasRisgoFormasPago.Visible = false;
                ewPanelRiesgoPresentarRiesgoLinAlbaranes.Visible = false;
                ewPanelRiesgoNoVisualizarRiegoClientes.Visible = false;
                ewRecuadroBloquearLimite.Visible = false;
            }
            // The suplidos check box and its tax-type field only show under _lSoloFactu.
            // eventosControles, _BloquearControles and _Binding likewise only wire, lock and bind
            // them under that flag.
            if (!_lSoloFactu)
            {
                chSuplidos.Visible = false;
                ewIVASuplidos.Visible = false;
                txtIVASuplidos.Visible = false;
            }

            // The icon's tooltip says this series is used for the delivery notes generated
            // automatically when a sales invoice is created directly.
            _oTooltip = new ewToolTip();
            ewImgSerieFacturaDirecta.Image = brinoria.images.Properties.Resources.info_16;
            string tcToolTipText = "Se utilizará esta serie para los albaranes generados automáticamente al" + System.Environment.NewLine +
                                   "crear facturas de venta directamente sin necesidad de crear un albarán.";
            _oTooltip.SetToolTip(ewImgSerieFacturaDirecta, tcToolTipText);
            // The account field validates its code only when _lSage50 is set.
            this.txtCuentaContableArtNoCod._Validar_Codigo = _lSage50;
            // Hidden for every edition, not only under _lTorbetro.
            ewPanelOpcionesCostesDepositos.Visible = false;

            // Accounting-only setups hide the vendor, tariff, freight, tax, discount-column,
            // delivery-day, line-limit and direct-invoice fields. The default-values tab then
            // keeps little beyond the series fields.
            if (_lSoloContabilidad)
            {
                ewPanelOpcionesValoresVendedor.Visible = false;
                configuracionTarifasAutomaticas.Visible = false;
                ewPanelOpcionesValoresRecargoCajas.Visible = false;
                ewPanelOpcionesValoresDiasEntrega.Visible = false;
                ewPanelOpcionesValoresImporteMax.Visible = false;
                ewPanelOpcionesValoresTarifa.Visible = false;

                ewPanelOpcionesMarcarTodaLineas.Visible = false;
                chAlbaranesCerradosVentas.Visible = false;
                chPrecios.Visible = false;
                chTraspasarPortes.Visible = false;
                chCostesDeposito.Visible = false;

                ewPanelOpcionesValoresTipoPortes.Visible = false;
                ewPanelOpcionesValoresImportePortesClientes.Visible = false;
                ewPanelOpcionesValoresTipoIvaSinCod.Visible = false;
                ewPanelOpcionesValoresCuentaArtSinCod.Visible = false;

                this.ewpanelSerieFacturaDirecta.Visible = false;
                ewPanelOpcionesValoresColumnasDesc.Visible = false;
                ewPanelOpcionesValoresSerieDefectoVentas.Visible = true;

                // WinForms tab pages cannot be hidden through Visible, so removing them is how
                // they leave the tab strip.
                ewtabcontrolDocumentosVentas.TabPages.Remove(this.tabPageOpciones);
                ewtabcontrolDocumentosVentas.TabPages.Remove(this.tabPageRiesgo);
            }
            else if (!this.DesignMode)
            {
                // The tariff control is put in company mode only when the Opciones and Riesgo tabs
                // stay. DesignMode is already false here, because the constructor checks it before
                // calling this method.
                configuracionTarifasAutomaticas._LayerEmpresa = true;    
            }
        }

        /// <summary>
        /// Check boxes are wired through Click, not CheckedChanged. A CheckBox with AutoCheck flips
        /// Checked before raising Click, so each handler sees the new state. Setting Checked in
        /// code raises no Click, so the master/child cascades below and the loads in _Binding do
        /// not call the handlers again.
        /// </summary>
        protected override void eventosControles()
        {
            // One handler guards the three stop-in-column options against the price option.
            chParaCant.Click += new EventHandler(chPara_Click);
            chParaPrecio.Click += new EventHandler(chPara_Click);
            chParaDescuen.Click += new EventHandler(chPara_Click);
            chPrecios.Click += new EventHandler(chPrecios_Click);
            chTraspasarTodoVentas.Click += new EventHandler(chTraspasarTodoVentas_Click);


            //riesgo

            chForzarVisualizacionRiego.Click += new EventHandler(chForzarVisualizacionRiego_Click);
            chUtilizarDiasRiesgoFormaPao.Click += new EventHandler(chUtilizarDiasRiesgoFormaPao_Click);
            chPresentarRiesgoLinealAlbaran.Click += new EventHandler(chPresentarRiesgoLinealAlbaran_Click);

            chVisualizarRiesgo.Click += new EventHandler(chVisualizarRiesgo_Click);
            chVisualizarRiesgoPedidos.Click += new EventHandler(chVisualizarRiesgoPedidos_Click);
            chVisualizarRiesgoPresu.Click += new EventHandler(chVisualizarRiesgoPresu_Click);
            chVisualizarRiesgoDepositos.Click += new EventHandler(chVisualizarRiesgoDepositos_Click);

            chBloquearCuentaLimiteCredito.Click += new EventHandler(chBloquearCuentaLimiteCredito_Click);
            chBloquearCuentaLCAlbaranes.Click += new EventHandler(chBloquearCuentaLCAlbaranes_Click);
            chBloquearCuentaLCPresupuestos.Click += new EventHandler(chBloquearCuentaLCPresupuestos_Click);
            chBloquearCuentaLCPedidos.Click += new EventHandler(chBloquearCuentaLCPedidos_Click);
            chBloquearCuentaLCDepositos.Click += new EventHandler(chBloquearCuentaLCDepositos_Click);

            // Only chSuplidos uses CheckedChanged, so its handler also runs when _Binding or code
            // changes the box.
            if (_lSoloFactu)
            {
                // Lets the company validate each candidate tax type before txtIVASuplidos accepts
                // it.
                this.txtIVASuplidos._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(EventoIVASuplidos__Codigo_Cambiado_Before_Extended);
                this.chSuplidos.CheckedChanged += new EventHandler(EventoChSuplidos_CheckedChanged);
            }
        }

        #region Igic
        /// <summary>
        /// Reacts only to the "Igic" change, whose _Valores holds the tax name to show. Any other
        /// change type is ignored.
        /// </summary>
        public void OnNext(CambiosPgOpciones toCambiosPgOpciones)
        {
            if (toCambiosPgOpciones._TipoCambio == "Igic")
            {
                string tcConfText = (string)toCambiosPgOpciones._Valores;
                actualizarLabelsIva(tcConfText);
            }
        }

        /// <summary>
        /// Example: "IGIC" gives "Tipo de IGIC portes:" and "Tipo de IGIC de conceptos varios:".
        /// </summary>
        private void actualizarLabelsIva(string tcTextoIva)
        {
            ewLabelTipoIVAPortes.Text = String.Format("Tipo de {0} portes:", tcTextoIva);
            ewLabelTipoIVAArtSinCod.Text = String.Format("Tipo de {0} de conceptos varios:", tcTextoIva);
        }
        #endregion

        #region Observadores
        /// <summary>
        /// Completion and errors from the publishers are ignored.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// "TrabajarCajas" carries a bool that shows or hides the box surcharge and sets its
        /// Enabled from that bool alone. _BloquearControles sets Enabled from _TrabajaAgrupaciones
        /// and the read-only state, so whichever runs later decides.
        /// </summary>
        public void OnNext(CambiosPgDocumentosGeneral toCambiosPgDocumentosGeneral)
        {
            if (toCambiosPgDocumentosGeneral._TipoCambio == "TrabajarCajas")
            {
                bool tlTrabajaCajas = (bool)toCambiosPgDocumentosGeneral._Valores;
                spRecargo.Enabled = tlTrabajaCajas;
                ewlblRecargoCajas.Visible = tlTrabajaCajas;
                ewPanelOpcionesValoresRecargoCajas.Visible = tlTrabajaCajas;
                spRecargo.Visible = tlTrabajaCajas;
            }
        }

        /// <summary>
        /// Moves focus to the control named in _Valores, first selecting the tab that holds it,
        /// because Control.Focus fails on a control whose tab page is not shown. Unknown names and
        /// other action types do nothing.
        /// </summary>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl")
            {
                string tcControl = (string)toRealizarAccionEnPagina._Valores;
                if (tcControl == "chPrecios")
                {
                    ewtabcontrolDocumentosVentas.SelectedTab = tabPageOpciones;
                    chPrecios.Focus();
                }
                else if (tcControl == "txtSerie")
                {
                    ewtabcontrolDocumentosVentas.SelectedTab = tabPageValoresDefecto;
                    txtSerie.Focus();
                }
                else if (tcControl == "txtTarifaPret")
                {
                    ewtabcontrolDocumentosVentas.SelectedTab = tabPageValoresDefecto;
                    txtTarifaPret.Focus();
                }
                else if (tcControl == "txtSerieRectificativa")
                {
                    ewtabcontrolDocumentosVentas.SelectedTab = tabPageValoresDefecto;
                    txtSerieRectificativa.Focus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Shared by chParaCant, chParaPrecio and chParaDescuen. The box has already toggled when
        /// Click fires. Ticking one while chPrecios is ticked shows a warning and unticks it again;
        /// unticking is always allowed. The cast throws if the sender is not a CheckBox.
        /// </summary>
        private void chPara_Click(object sender, EventArgs e)
        {
            var loCheckBox = ((CheckBox) sender);
            if (chPrecios.Checked && loCheckBox.Checked)
            {
                FUNCTIONS._MessageBox(String.Format("No se puede seleccionar, ya que esta seleccionada la opción \"{0}\" ", chPrecios.Text), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                loCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Ticking chPrecios is refused if the company stops in the definition column or any of the
        /// three stop options is ticked. The warning lists the conflicting options as quoted texts.
        /// </summary>
        private void chPrecios_Click(object sender, EventArgs e)
        {
            string mensajeDinamico = "";
            if (chPrecios.Checked)
            {
                if (_oEmpresa._PararDefinicion || chParaCant.Checked || chParaPrecio.Checked || chParaDescuen.Checked)
                {
                    // Example: with _PararDefinicion false and chParaCant and chParaDescuen
                    // ticked, the list is the two quoted texts joined by ", ". The first item gets
                    // a leading space when it comes from the definition branch's format or from
                    // the " " fallback in the discount branch.
                    if (_oEmpresa._PararDefinicion)
                    {
                        mensajeDinamico = string.Format("{0} \"{1}\"", String.IsNullOrEmpty(mensajeDinamico) ? "" : ",", "Parar en columna definición");
                    }
                    if (chParaCant.Checked)
                    {
                        mensajeDinamico += string.Format("{0}\"{1}\"", String.IsNullOrEmpty(mensajeDinamico) ? "" : ", ", chParaCant.Text);
                    }
                    if (chParaPrecio.Checked)
                    {
                        mensajeDinamico += string.Format("{0}\"{1}\"", String.IsNullOrEmpty(mensajeDinamico) ? "" : ", ", chParaPrecio.Text);
                    }
                    if (chParaDescuen.Checked)
                    {
                        mensajeDinamico += string.Format("{0}\"{1}\"", String.IsNullOrEmpty(mensajeDinamico) ? " " : ", ", chParaDescuen.Text);
                    }
                    FUNCTIONS._MessageBox(String.Format("No se puede seleccionar \"{0}\", es incompatible con: {1} ", chPrecios.Text, mensajeDinamico), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // Unticks after the warning, so the option stays off while a conflict exists.
                    chPrecios.Checked = false;
                }
            }
        }
        #region EventosChecked

        /// <summary>
        /// Master box: writes all three memory options and copies its state onto the three child
        /// boxes. Those assignments raise no Click, so the child handlers do not run and the
        /// options stay as written here.
        /// </summary>
        private void chVisualizarRiesgo_Click(object sender, EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI1", chVisualizarRiesgo.Checked);
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI2", chVisualizarRiesgo.Checked);
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI3", chVisualizarRiesgo.Checked);

            chVisualizarRiesgoPedidos.Checked = chVisualizarRiesgoPresu.Checked =
                                                chVisualizarRiesgoDepositos.Checked = chVisualizarRiesgo.Checked;
        }

        /// <summary>
        /// Pedidos map to WL_RISCLI1, depósitos to WL_RISCLI2 and presupuestos to WL_RISCLI3, the
        /// same keys _Binding reads back. Each child writes its own key and then recomputes the
        /// master.
        /// </summary>
        private void chVisualizarRiesgoPedidos_Click(object sender, System.EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI1", chVisualizarRiesgoPedidos.Checked);
            chVisualizarRiesgoVisible();
        }

        private void chVisualizarRiesgoPresu_Click(object sender, System.EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI3", chVisualizarRiesgoPresu.Checked);
            chVisualizarRiesgoVisible();
        }

        private void chVisualizarRiesgoDepositos_Click(object sender, System.EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_RISCLI2", chVisualizarRiesgoDepositos.Checked);
            chVisualizarRiesgoVisible();
        }

        /// <summary>
        /// Recomputes the master box from its children. Depósitos only count when
        /// _GetOpcEmpMemory(12245) is true. Example: with only depósitos ticked and that option
        /// false, the master is unticked, even though WL_RISCLI2 stays true.
        /// </summary>
        private void chVisualizarRiesgoVisible()
        {
            bool ttVisualizaDepo = _oEmpresa._GetOpcEmpMemory(12245);
            chVisualizarRiesgo.Checked = chVisualizarRiesgoPedidos.Checked || 
                                         chVisualizarRiesgoPresu.Checked || 
                                         (ttVisualizaDepo && chVisualizarRiesgoDepositos.Checked);
        }

        /// <summary>
        /// These three options are written straight through _SetOpcEmpMemory on each click rather
        /// than through a data binding. _Binding reads them back by the same keys.
        /// </summary>
        private void chForzarVisualizacionRiego_Click(object sender, EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_LIMITE", chForzarVisualizacionRiego.Checked);
        }

        private void chUtilizarDiasRiesgoFormaPao_Click(object sender, EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_FPAGDIAS", chUtilizarDiasRiesgoFormaPao.Checked);
        }

        private void chPresentarRiesgoLinealAlbaran_Click(object sender, EventArgs e)
        {
            _oEmpresa._SetOpcEmpMemory("WL_LIMITE2", chPresentarRiesgoLinealAlbaran.Checked);
        }

        /// <summary>
        /// Each per-document box writes its own company flag and then recomputes the master box.
        /// </summary>
        private void chBloquearCuentaLCAlbaranes_Click(object sender, EventArgs e)
        {
            _oEmpresa._BloqAlbVta = chBloquearCuentaLCAlbaranes.Checked;
            bloquearCuentaLimiteCredito();
        }

        private void chBloquearCuentaLCPresupuestos_Click(object sender, EventArgs e)
        {
            _oEmpresa._BloqPreVta = chBloquearCuentaLCPresupuestos.Checked;
            bloquearCuentaLimiteCredito();
        }

        private void chBloquearCuentaLCPedidos_Click(object sender, EventArgs e)
        {
            _oEmpresa._BloqPedVta = chBloquearCuentaLCPedidos.Checked;
            bloquearCuentaLimiteCredito();
        }

        /// <summary>
        /// Runs on every check change, including those coming from binding. When ticked, the field
        /// becomes editable if the box is enabled, and an empty code is filled from the company's
        /// _TipoIVASuplipos. If that is blank too, "00" is stored on both. When unticked, the field
        /// is locked and its code cleared.
        /// </summary>
        private void EventoChSuplidos_CheckedChanged(object sender, EventArgs e)
        {
            if (chSuplidos.Checked)
            {
                txtIVASuplidos._ReadOnly = !chSuplidos.Enabled;
                if (String.IsNullOrEmpty(txtIVASuplidos._Codigo.Trim()))
                {
                    if (string.IsNullOrWhiteSpace(_oEmpresa._TipoIVASuplipos))
                    {
                        txtIVASuplidos._Codigo = "00";
                        this._oEmpresa._TipoIVASuplipos = "00";
                    }
                    else
                    {
                        txtIVASuplidos._Codigo = _oEmpresa._TipoIVASuplipos;
                    }
                }
            }
            else
            {
                txtIVASuplidos._ReadOnly = true;
                txtIVASuplidos._Codigo = "";
            }
        }

        /// <summary>
        /// The company's check decides tlOk only while suplidos is ticked; otherwise tlOk keeps the
        /// value the caller passed in.
        /// </summary>
        private void EventoIVASuplidos__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (chSuplidos.Checked)
            {
                tlOk = _oEmpresa._ValidaTipoIvaSuplidos(tcValorCandidato);
            }
        }

        private void chBloquearCuentaLCDepositos_Click(object sender, EventArgs e)
        {
            _oEmpresa._BloqDepVta = chBloquearCuentaLCDepositos.Checked;
            bloquearCuentaLimiteCredito();
        }

        /// <summary>
        /// Master box: sets _BloquearLimiteCredito and all four per-document flags to its own
        /// state, then copies that state onto the four children. Those assignments do not fire the
        /// children's Click handlers.
        /// </summary>
        private void chBloquearCuentaLimiteCredito_Click(object sender, EventArgs e)
        {
            _oEmpresa._BloquearLimiteCredito = chBloquearCuentaLimiteCredito.Checked;
            _oEmpresa._BloqDepVta = chBloquearCuentaLimiteCredito.Checked;
            _oEmpresa._BloqPedVta = chBloquearCuentaLimiteCredito.Checked;
            _oEmpresa._BloqPreVta = chBloquearCuentaLimiteCredito.Checked;
            _oEmpresa._BloqAlbVta = chBloquearCuentaLimiteCredito.Checked;
            chBloquearCuentaLCAlbaranes.Checked = chBloquearCuentaLCPedidos.Checked = chBloquearCuentaLCPresupuestos.Checked =
                                             chBloquearCuentaLCDepositos.Checked = chBloquearCuentaLimiteCredito.Checked;
        }

        /// <summary>
        /// The master box is ticked when albaranes, pedidos or presupuestos are ticked, or
        /// depósitos when _GetOpcEmpMemory(12245) is true. Example: with only depósitos ticked and
        /// that option false, the master is unticked while _BloqDepVta stays true.
        /// </summary>
        private void bloquearCuentaLimiteCredito()
        {
            bool ttBloquearCuentaDepositos = _oEmpresa._GetOpcEmpMemory(12245);
            chBloquearCuentaLimiteCredito.Checked = (chBloquearCuentaLCAlbaranes.Checked ||
                                                    chBloquearCuentaLCPedidos.Checked ||
                                                    chBloquearCuentaLCPresupuestos.Checked ||
                                                    (ttBloquearCuentaDepositos && chBloquearCuentaLCDepositos.Checked));
        }

        /// <summary>
        /// Refused when the company has lots (_HayLotes): the tick is undone and a message explains
        /// why.
        /// </summary>
        private void chTraspasarTodoVentas_Click(object sender, EventArgs e)
        {
            if (chTraspasarTodoVentas.Checked && _oEmpresa._HayLotes)
            {
                chTraspasarTodoVentas.Checked = false;
                FUNCTIONS._MessageBox(String.Format("No se puede marcar la opción \"{0}\", ya que tiene instalado el addon de Trazabilidad ", chTraspasarTodoVentas.Text),
                                      this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Mascaras
        /// <summary>
        /// Copies the decimal places and the range from the mask; tlSinNegativos raises the minimum
        /// to zero. Example: a mask from -100 to 100 with tlSinNegativos gives 0 to 100.
        /// </summary>
        private void applyMask(ewnumericupdown toNumeric, ewMascara toMascara, bool tlSinNegativos = false)
        {
            toNumeric.DecimalPlaces = toMascara._Num_Decimales;
            toNumeric.Maximum = toMascara._Rango_Max;
            toNumeric.Minimum = tlSinNegativos ? Decimal.Zero : toMascara._Rango_Min;
        }
        #endregion
        #endregion

        #region Implementacion ITabMante
        /// <summary>
        /// Locks or unlocks every editable control and reapplies the numeric masks on each call. It
        /// reads _oEmpresa, so a record must be assigned first.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            //Valores por defecto
            txtVendedorDefecto._ReadOnly = llReadOnlyPaginas;
            txtTarifaPret._ReadOnly = llReadOnlyPaginas;
            txtTipoIvaPortesVentas._ReadOnly = llReadOnlyPaginas;
            this.txtvalportes._ReadOnly = llReadOnlyPaginas;
            // The freight amount takes the units mask, without negatives.
            this.applyMask(this.txtvalportes, _oMascaraUnidades, true);
            txtTipoIvaSinCod._ReadOnly = llReadOnlyPaginas;
            txtCuentaContableArtNoCod._ReadOnly = llReadOnlyPaginas;
            spColumnasDtoVentas._ReadOnly = llReadOnlyPaginas;
            configuracionTarifasAutomaticas._ReadOnly = llReadOnlyPaginas;
            // The box surcharge is editable only when the company works with groupings and the
            // page is not read-only.
            spRecargo.Enabled = this._oEmpresa._TrabajaAgrupaciones && !llReadOnlyPaginas;
            txtSerie._ReadOnly = llReadOnlyPaginas;
            txtSerieFacturaDirecta._ReadOnly = llReadOnlyPaginas;
            txtSerieRectificativa._ReadOnly = llReadOnlyPaginas;
            this.spDiasEntrega._ReadOnly = llReadOnlyPaginas;
            // The margin and the surcharge both take the percentage mask, without negatives.
            this.applyMask(this.configuracionTarifasAutomaticas._Margen, _oMascaraTpc, true);

            this.applyMask(this.spRecargo, _oMascaraTpc, true);

            this.spImpMaxLin._ReadOnly = llReadOnlyPaginas;
            //Opciones
            chParaCant.Enabled = !llReadOnlyPaginas;
            chParaPrecio.Enabled = !llReadOnlyPaginas;
            chParaDescuen.Enabled = !llReadOnlyPaginas;
            chTraspasarTodoVentas.Enabled = !llReadOnlyPaginas;
            chAlbaranesCerradosVentas.Enabled = !llReadOnlyPaginas;
            chPrecios.Enabled = !llReadOnlyPaginas;
            chTraspasarPortes.Enabled = !llReadOnlyPaginas;
            chCostesDeposito.Enabled = !llReadOnlyPaginas;
            //riesgo
            ewNumericDiasRiesgo._ReadOnly = llReadOnlyPaginas;
            chForzarVisualizacionRiego.Enabled = !llReadOnlyPaginas;
            chUtilizarDiasRiesgoFormaPao.Enabled = !llReadOnlyPaginas;
            chNoTenerEnCuentaPedidosLimiteCredito.Enabled = !llReadOnlyPaginas;
            chPresentarRiesgoLinealAlbaran.Enabled = !llReadOnlyPaginas;
            chVisualizarRiesgo.Enabled = !llReadOnlyPaginas;
            chVisualizarRiesgoPedidos.Enabled = !llReadOnlyPaginas;
            chVisualizarRiesgoPresu.Enabled = !llReadOnlyPaginas;
            chVisualizarRiesgoDepositos.Enabled = !llReadOnlyPaginas;

            chBloquearCuentaLimiteCredito.Enabled = !llReadOnlyPaginas;
            chBloquearCuentaLCAlbaranes.Enabled = !llReadOnlyPaginas;
            chBloquearCuentaLCPresupuestos.Enabled = !llReadOnlyPaginas;
            chBloquearCuentaLCPedidos.Enabled = !llReadOnlyPaginas;
            chBloquearCuentaLCDepositos.Enabled = !llReadOnlyPaginas;

            // The suplidos field stays locked while the company does not work with suplidos, and
            // whenever the page is read-only.
            if (_lSoloFactu)
            {
                chSuplidos.Enabled = !llReadOnlyPaginas;
                txtIVASuplidos._ReadOnly = (!_oEmpresa._TrabajaSuplidos) | llReadOnlyPaginas;
                txtIVASuplidos._Browser_Condicion = " IVA = 0";
            }
        }

        /// <summary>
        /// Written from its callers (the page's controls and the handlers above, which write the
        /// same company properties): binds each control to its company property; a company without
        /// code gets empty values. The risk options kept in memory (WL_...) are read the way their
        /// click handlers write them.
        /// </summary>
        public override void _Binding()
        {
            // Every control bound below is listed here so its old bindings are cleared first.
            // Adding a second binding to the same property throws ArgumentException, so repeated
            // calls rely on this step.
            Control[] laControles = { txtVendedorDefecto, txtTarifaPret, txtTipoIvaPortesVentas, txtvalportes, txtTipoIvaSinCod, txtCuentaContableArtNoCod,
                                      spColumnasDtoVentas, txtSerie, txtSerieFacturaDirecta, txtSerieRectificativa, spDiasEntrega, spImpMaxLin, spRecargo,
                                      configuracionTarifasAutomaticas._TarifaAutomatica, configuracionTarifasAutomaticas._Margen,
                                      chParaCant, chParaPrecio, chParaDescuen, chPrecios, chAlbaranesCerradosVentas, chTraspasarPortes, chTraspasarTodoVentas,
                                      chCostesDeposito, ewNumericDiasRiesgo, chNoTenerEnCuentaPedidosLimiteCredito, chBloquearCuentaLimiteCredito,
                                      chBloquearCuentaLCAlbaranes, chBloquearCuentaLCPresupuestos, chBloquearCuentaLCPedidos, chBloquearCuentaLCDepositos,
                                      chSuplidos, txtIVASuplidos };
            foreach (Control loControl in laControles)
            {
                loControl.DataBindings.Clear();
            }

            // A record without a code stops after clearing: no new bindings are added, and the
            // memory-option boxes keep their current state.
            if (string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                return;
            }

            txtVendedorDefecto.DataBindings.Add("_Codigo", _oEmpresa, "_VendedorDefecto", true);
            txtTarifaPret.DataBindings.Add("_Codigo", _oEmpresa, "_TarifaPret", true);
            txtTipoIvaPortesVentas.DataBindings.Add("_Codigo", _oEmpresa, "_TipoIvaPortes", true);
            txtvalportes.DataBindings.Add("Value", _oEmpresa, "_Portes", true);
            txtTipoIvaSinCod.DataBindings.Add("_Codigo", _oEmpresa, "_TipoIvaArticulosSinCodificar", true);
            txtCuentaContableArtNoCod.DataBindings.Add("_Codigo", _oEmpresa, "_CuentaArticuloSinCodificarVentas", true);
            spColumnasDtoVentas.DataBindings.Add("Value", _oEmpresa, "_ColumnasDescuento", true);
            txtSerie.DataBindings.Add("_Codigo", _oEmpresa, "_LetraPorDefecto", true);
            txtSerieFacturaDirecta.DataBindings.Add("_Codigo", _oEmpresa, "_LetraFacturaDirecta", true);
            txtSerieRectificativa.DataBindings.Add("_Codigo", _oEmpresa, "_LetraRect", true);
            spDiasEntrega.DataBindings.Add("Value", _oEmpresa, "_DiasEntrega", true);
            // The maximum line amount and the three stop options bind to _oEmpresa._ConfigTPV, not
            // to the company object itself.
            spImpMaxLin.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_ImporteMaximoLinea", true);
            spRecargo.DataBindings.Add("Value", _oEmpresa, "_RecargoCaja", true);
            configuracionTarifasAutomaticas._TarifaAutomatica.DataBindings.Add("_Codigo", _oEmpresa, "_TCP", true);
            // The margin binds through Text, while the other numeric fields bind Value.
            configuracionTarifasAutomaticas._Margen.DataBindings.Add("Text", _oEmpresa, "_MargenTCP", true);

            chParaCant.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PararEnCantidad", true);
            chParaPrecio.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PararEnPrecio", true);
            chParaDescuen.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PararEnDescuento", true);
            chPrecios.DataBindings.Add("Checked", _oEmpresa, "_FlagsPrecios", true);
            chAlbaranesCerradosVentas.DataBindings.Add("Checked", _oEmpresa, "_AlbaranesCerradosVentas", true);
            chTraspasarPortes.DataBindings.Add("Checked", _oEmpresa, "_TraspasarPortes", true);
            chTraspasarTodoVentas.DataBindings.Add("Checked", _oEmpresa, "_TraspasarTodoVentas", true);
            chCostesDeposito.DataBindings.Add("Checked", _oEmpresa, "_FlagsCostesDeposito", true);

            ewNumericDiasRiesgo.DataBindings.Add("Value", _oEmpresa, "_ContabilidadDiasRiesgo", true);
            chNoTenerEnCuentaPedidosLimiteCredito.DataBindings.Add("Checked", _oEmpresa, "_NoPedidosLimiteCredito", true);
            chBloquearCuentaLimiteCredito.DataBindings.Add("Checked", _oEmpresa, "_BloquearLimiteCredito", true);
            chBloquearCuentaLCAlbaranes.DataBindings.Add("Checked", _oEmpresa, "_BloqAlbVta", true);
            chBloquearCuentaLCPresupuestos.DataBindings.Add("Checked", _oEmpresa, "_BloqPreVta", true);
            chBloquearCuentaLCPedidos.DataBindings.Add("Checked", _oEmpresa, "_BloqPedVta", true);
            chBloquearCuentaLCDepositos.DataBindings.Add("Checked", _oEmpresa, "_BloqDepVta", true);
            // The risk-display boxes are set directly rather than bound. Setting them raises no
            // Click, so nothing is written back while loading.
            chForzarVisualizacionRiego.Checked = _oEmpresa._GetOpcEmpMemory("WL_LIMITE");
            chUtilizarDiasRiesgoFormaPao.Checked = _oEmpresa._GetOpcEmpMemory("WL_FPAGDIAS");
            chPresentarRiesgoLinealAlbaran.Checked = _oEmpresa._GetOpcEmpMemory("WL_LIMITE2");
            chVisualizarRiesgoPedidos.Checked = _oEmpresa._GetOpcEmpMemory("WL_RISCLI1");
            chVisualizarRiesgoDepositos.Checked = _oEmpresa._GetOpcEmpMemory("WL_RISCLI2");
            chVisualizarRiesgoPresu.Checked = _oEmpresa._GetOpcEmpMemory("WL_RISCLI3");
            // Derives the master risk box from the three children just loaded.
            chVisualizarRiesgoVisible();

            // chSuplidos is bound before txtIVASuplidos. Its binding can raise CheckedChanged and
            // run EventoChSuplidos_CheckedChanged.
            if (_lSoloFactu)
            {
                chSuplidos.DataBindings.Add("Checked", _oEmpresa, "_TrabajaSuplidos", true);
                txtIVASuplidos.DataBindings.Add("_Codigo", _oEmpresa, "_TipoIVASuplipos", true);
            }

            // Option 30005 picks "IGIC" over "IVA" for the tax label text, as on the purchase page.
            actualizarLabelsIva(_oEmpresa._GetOpcEmpMemory(30005) ? "IGIC" : "IVA");
        }
        #endregion
    }
}

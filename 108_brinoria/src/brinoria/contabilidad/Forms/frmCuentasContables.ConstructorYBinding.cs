/*
 * Drives the chart-of-accounts maintenance form. It reads company settings once into fields, wires
 * key, validation, tab and grid events, and loads the account held in _Cuenta into the controls.
 * The code box expands short entries through _Cuenta.BuscarCrearCodigo and rejects codes of the
 * wrong length. On read-only access it also rejects codes that do not exist yet. _Binding
 * refreshes or creates each data binding, runs the section bindings and then binds the selected
 * tab page, while tab changes rebind pages and build the Sage Network page the first time it
 * opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.contabilidad.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul;
using brinoria.cliente.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : brinoria.formul.Forms.FormMante
    {
        // Variables globales
        protected internal bool _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
        /// <summary>
        /// These initializers run once per form instance, so each setting keeps the value it had
        /// when the form was built.
        /// </summary>
        protected int numDigitosCuenta = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
        private brinoria.ewbase.ewMascara _oMascaraTpc = new brinoria.ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
        // Si se tiene activo el plan de cuentas secundario
        private bool _lSecundarias = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        private bool _lDistSec = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
        /// <summary>
        /// The level 2 column is shown only when the wl_secunico setting is false.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        private bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        private string _cTxtCodPosCodigoCargado = string.Empty;
        // Indica si la empresa tiene el módulo de Amortiza activo
        private bool _lAmortiza = EW_GLOBAL._ModuloActivo("AMORTIZA");
        // Indica si la empresa tiene Prorrata activo
        private bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private bool _lEOS = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos"));
        /// <summary>
        /// Captures the user held by Usuario._This at the moment the form is created.
        /// </summary>
        private usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public frmCuentasContables()
        {
            // Controls must exist before the handlers below are attached to them.
            this.InitializeComponent();
            this._Pantalla = "CUENTAS";
            // Attached outside the design-mode check, so the Shown handler is wired in every case.
            this.Shown += new EventHandler(this.FrmCuentasContables_Shown);
            if (!this.DesignMode)
            {
                // The form stays transparent until timerCargaPantalla_Tick restores the opacity
                // once the form is visible, so the controls are not seen while they are being
                // bound.
                this.Opacity = 0;
                this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(this.EwtextboxCodigo_KeyPress);
                this.ewtextboxCodigo.Validating += new CancelEventHandler(this.EwtextboxCodigo_Validating);

                // The outer tab control and the nested conditions tab control share one handler,
                // so a change at either level rebinds the page now in view.
                ewtcPaginas.Selected += new TabControlEventHandler(this.tabPage_Selected);
                ewTabCondiciones.Selected += new TabControlEventHandler(this.tabPage_Selected);

                // Removing before adding leaves exactly one subscription of each grid handler;
                // removing a handler that is not attached does nothing.
                _Cancelar_Suscripcion_Eventos();
                _Suscripcion_Eventos();

                PrepararBotonInfo();
            }
        }

        private void PrepararBotonInfo()
        {
            // Fills the info button of the second currency combo with a title, three explanatory
            // paragraphs and a tooltip.
            cmbDivisa2._BtInfoTitulo = "Gestión de divisa";

            List<string> lp_parrafos = new List<string>();
            lp_parrafos.Add("Cuando se indica una divisa en clientes, proveedores y bancos/ cajas se habilita la gestión de saldos contables en divisa para esas cuentas contables.");
            lp_parrafos.Add("Esto permite realizar asientos de diferencias de cambio, ajustes en cierre y apertura y traspasar los saldos en divisa en la apertura de nuevo ejercicio.");
            lp_parrafos.Add("Para un correcto funcionamiento de la gestión de divisas se recomienda NO usar más de una divisa en una misma cuenta contable. Es decir, si por ejemplo para un mismo proveedor se compra en más de una divisa, para que la gestión de saldos sea correcta, se debería crear un proveedor diferente para cada divisa utilizada.");

            cmbDivisa2._BtInfoParrafos = lp_parrafos;
            cmbDivisa2._TooltipInfo = "Información sobre funcionamiento divisa en cuentas";
        }

        private void _Cancelar_Suscripcion_Eventos()
        {
            // Detaches the row-delete and row-new handlers of the giros grid; paired with
            // _Suscripcion_Eventos.
            this.girosMante._ManteGrid._DataSource_Row_Delete_Event -= new objetos.UserControls.Mantegrid._DataSource_Row_Delete_Event_Handler(MtgGiros__DataSource_Row_Delete_Event);
            this.girosMante._ManteGrid._DataSource_Row_New_Event -= new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(MtgGiros__DataSource_Row_New_Event);
        }

        private void _Suscripcion_Eventos()
        {
            this.girosMante._ManteGrid._DataSource_Row_Delete_Event += new objetos.UserControls.Mantegrid._DataSource_Row_Delete_Event_Handler(MtgGiros__DataSource_Row_Delete_Event);
            this.girosMante._ManteGrid._DataSource_Row_New_Event += new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(MtgGiros__DataSource_Row_New_Event);
        }

        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            // The nested page is bound only when the outer Condiciones tab is selected and the
            // nested tab is one of the four client condition pages; other nested pages are left
            // alone.
            if(this.ewtcPaginas.SelectedTab.Name == "tpCondiciones")
            {
                if (ewTabCondiciones.SelectedTab.Name == "tpCondiPagoMandatosSepaCliente" || ewTabCondiciones.SelectedTab.Name == "tpCondiPagoCuotasCliente" ||
                    ewTabCondiciones.SelectedTab.Name == "tpCondiPagoFacturaElectronica" || ewTabCondiciones.SelectedTab.Name == "tpCondiPagoPlantillasCliente")
                {
                    bindingPagina(ewTabCondiciones.SelectedTab);
                }
            }

            // Runs on every selection and binds the selected outer page, creating the Sage Network
            // page if needed.
            cargaDinamicaContenidoPagina();
        }

        private void FrmCuentasContables_Shown(object sender, EventArgs e)
        {
            // Sets visibility once the form is first shown: the panel is shown, the contact sync
            // checkbox is hidden, and the map button is hidden unless wl_googlemaps is true.
            this.ewpanel19.Visible = true;
            this.chkSyncContact.Visible = false;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_googlemaps")))
            {
                this.ewbtGoogleMaps.Visible = false;
            }
        }

        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // Until the form is visible the timer keeps firing and nothing happens; the first
            // visible tick disables it, so the reveal runs once.
            if (this.Visible)
            {
                // Por si acaso
                ((Timer)sender).Enabled = false;
                // Restores the tab and sub-page stored in _Cuenta only when both the tab name and
                // the account code are non-blank.
                if (!string.IsNullOrWhiteSpace(_Cuenta._TabSeleccionado) && !string.IsNullOrWhiteSpace(_Cuenta._Codigo))
                {
                    seleccionarPagina(_Cuenta._TabSeleccionado, _Cuenta._SubPaginaSeleccion);
                }

                // Undoes the zero opacity set in the constructor.
                Opacity = 100;
                this.BringToFront();
            }
        }

        /// <summary>
        /// Se realiza una tabulación de la cuenta si se ha escrito la primer parte ya.
        /// </summary>
        private void EwtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox oEwTextBox = (ewtextbox)sender;
            // When _Torbetro is set the key is ignored entirely.
            if (this._Torbetro)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                if (string.IsNullOrWhiteSpace(oEwTextBox.Text))
                {
                    return;
                }

                // Only Enter with fewer than three non-blank characters triggers the lookup, e.g.
                // "43"; longer text is left for the Validating handler.
                if (oEwTextBox.Text.Trim().Length < 3)
                {
                    // Without full access the short code is not expanded, and the user is told new
                    // accounts cannot be created.
                    if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
                    {
                        this._MessageBox("Acceso de sólo lectura en la pantalla de cuentas. Imposible crear cuentas nuevas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        return;
                    }

                    // Replaces the typed text with the code returned by _Cuenta.BuscarCrearCodigo.
                    oEwTextBox.Text = this._Cuenta.BuscarCrearCodigo(oEwTextBox.Text, true);
                }
            }
        }

        /// <summary>
        /// Valida y/o tabula código de cuenta escrito en ewtextboxCodigo.
        /// </summary>
        private void EwtextboxCodigo_Validating(object sender, CancelEventArgs e)
        {
            ewtextbox oEwTextBox = (ewtextbox)sender;
            // A blank box passes validation untouched.
            if(string.IsNullOrWhiteSpace(oEwTextBox.Text))
            {
                return;
            }
            int i;
            string valor = oEwTextBox.Text;

            // The length rules are measured against MaxLength and the untrimmed text, so padding
            // spaces count.
            i = oEwTextBox.MaxLength;
            // Text up to MaxLength minus three is expanded. With MaxLength 10, "43.1" (4
            // characters) goes to BuscarCrearCodigo and validation ends without any access check.
            if (valor.Length <= i - 3)
            {
                oEwTextBox.Text = _Cuenta.BuscarCrearCodigo(valor.Trim(), true);
                return;
            }

            // Text within three characters of MaxLength but not full, e.g. 8 or 9 characters with
            // MaxLength 10, is rejected. The box is cleared, Cancel keeps focus in it, and the
            // maintenance state returns to waiting for a code.
            if (valor.Length < i && valor.Length > i - 3)
            {
                this._MessageBox("El código de cuenta tiene que ser de " + i.ToString().Trim() + " dígitos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                oEwTextBox.Text = "";
                this._ewMante._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
            }
            else
            {
                // Full-length text is accepted with full access. With lesser access it must name
                // an existing account, checked through a new Cuenta that holds only the code.
                if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    Cuenta oCuenta = new Cuenta { _Codigo = oEwTextBox.Text };
                    bool exists = oCuenta._Existe_Registro();
                    if (!exists)
                    {
                        this._MessageBox("Acceso de sólo lectura en la pantalla de cuentas. Imposible crear cuentas nuevas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        oEwTextBox.Text = "";
                        this._ewMante._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        protected override void _Binding()
        {
            // Base binding runs first, before any control in this form is bound.
            base._Binding();

            // Variable para controlar el estado de la tarea al binding.
            _lCargandoPantalla = true;

            // The name box length follows the field length reported by the maintenance object.
            ewtextboxNombre.MaxLength = this._ewMante._GetMaxLength("Nombre");

            if (_lSecundarias == true)
            {
                gridPlanesAnaliticos3._PlanContable = "";
            }

            // Binding de los datos generales
            // txtCuentaVaria
            if (txtCuentaVaria.DataBindings["_Codigo"] != null)
            {
                // If the control already has its binding, the first binding is re-read so the
                // control shows the newly loaded account; otherwise the binding is created once
                // with formatting enabled. The same pattern repeats for each control below.
                txtCuentaVaria.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtCuentaVaria.DataBindings.Add("_Codigo", this._Cuenta, "_Varia", true); }

            // txtCtaAnticipRem
            if (txtCtaAnticipRem.DataBindings["_Codigo"] != null)
            {
                txtCtaAnticipRem.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtCtaAnticipRem.DataBindings.Add("_Codigo", this._Cuenta, "_AnticipRem", true); }

            // txtNivel1
            if (txtNivel1.DataBindings["_Codigo"] != null)
            {
                // The level boxes bind to the level objects of _Cuenta, not to _Cuenta itself.
                txtNivel1.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtNivel1.DataBindings.Add("_Codigo", this._Cuenta._Nivel1, "_Codigo", true); }

            // txtNivel2
            if (txtNivel2.DataBindings["_Codigo"] != null)
            {
                txtNivel2.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtNivel2.DataBindings.Add("_Codigo", this._Cuenta._Nivel2, "_Codigo", true); }

            // txtNivel3
            if (txtNivel3.DataBindings["_Codigo"] != null)
            {
                txtNivel3.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtNivel3.DataBindings.Add("_Codigo", this._Cuenta._Nivel3, "_Codigo", true); }

            // txtNivel4
            if (txtNivel4.DataBindings["_Codigo"] != null)
            {
                txtNivel4.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtNivel4.DataBindings.Add("_Codigo", this._Cuenta._Nivel4, "_Codigo", true); }


            // txtObservaciones
            if (txtObservaciones.DataBindings["Text"] != null)
            {
                txtObservaciones.DataBindings[0].ReadValue(); /* Actualiza todos los controles ligados */
            }
            else { txtObservaciones.DataBindings.Add("Text", this._Cuenta, "_Observacio", true); }

            // Divisa
            if (_llDivisa)
            {
                // The currency combo is bound only when wl_divisaconta is true.
                BindearControlPropiedadMante(cmbDivisa1, "_Codigo", "_Moneda");
            }

            //Chapucilla para arreglar bugillo de los totalizadores de porcentajes en el binding
            if (_lDistSec)
                this.gridPlanesAnaliticos3.TotalizarPorcentajesLinea();

            //Informacion adicionales para la plantilla principal
            _BindingDatosFiscales();

            // The section bindings run in this order, after the general fields.
            _BindingDatosContacto();

            _BindingClasificacion();//Clasificación

            _BindingCondiciones();//Condiciones

            _BindingAsesorSoloConta();

            // Client pages such as the SEPA mandates page are added or removed according to the
            // type of related data.
            _BindingMandatosSepaClientes();

            _BindingCuotasClientes();

            _BindingPlantillasClientes();

            _BindingFacturaElectronica();

            bindingSelectedTabAddons();

            //Fin bindings de la plantilla principal

            //Binding de la pestaña de Cuentas contables Sage Network
            if (this.ewtcPaginas.SelectedTab.Name == "tpSageNetwork")
            {
                bindingPagina(this.tpSageNetwork);
            }
            else
            {
                bindingPagina(this.ewtcPaginas.SelectedTab);
            }

            _ActivaPestana();

            txtConceptoIRPF._ConceptoEOS = "";

            _lCargandoPantalla = false;
        }

        private bool cargaDinamicaContenidoPagina()
        {
            // Returns true only when this call built the Sage Network page; every other path
            // returns false.
            bool lp_retorno = false;

             if (ewtcPaginas.SelectedTab.Name == "tpSageNetwork")
            {
                // The Sage Network page is created lazily: an empty page is filled with its user
                // control the first time it is selected.
                if (tpSageNetwork.Controls.Count == 0)
                {
                    lp_retorno = true; // La página se ha creado en esta llamada.

                    crearPagina(tpSageNetwork, typeof(CallaBex.S50.SageNetwork.Visual.UserControls.CuentasContablesPaginaSageNetwork), false);
                }

                /* Validaciones si la pestaña de Sage Network */
                if (!_oCuenta._Nivel3._Cliente && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wn_AsesorContable")))
                {
                    // When the level 3 account is not a client and both wl_einvoice and
                    // wn_AsesorContable are true, the user is told there is nothing to show and
                    // the General tab is selected instead of binding the page.
                    this._MessageBox("No hay información sobre Automatizar cobros para esta cuenta, solamente se envían datos de cuentas de tipo cliente a Automatizar cobros.", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    this.ewtcPaginas.SelectTab(this.tpGeneral);
                }
                else
                {
                    bindingPagina(this.tpSageNetwork);
                }
            }
            else
            {
                // Any other outer page is bound directly.
                bindingPagina(this.ewtcPaginas.SelectedTab);
            }

            return lp_retorno;
        }
        private void _BindingMandatosSepaClientes()
        {
            // With _Torbetro set, the SEPA mandate page is neither created, removed nor bound.
            if (this._Torbetro)
            {
                return;
            }

            #region TORBETRO

            // The page is offered only for accounts whose related data is of client type.
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                // Si la prestaña no estaba creada
                tpCondiPagoMandatosSepaCliente = (TabPage)_FindControl("tpCondiPagoMandatosSepaCliente");
                // The page is built only once, and later calls find it by name and reuse it.
                // Layout is suspended while its user control is created with the related entity.
                if (tpCondiPagoMandatosSepaCliente == null)
                {
                    tpCondiPagoMandatosSepaCliente = new TabPage();
                    tpCondiPagoMandatosSepaCliente.Name = "tpCondiPagoMandatosSepaCliente";

                    tpCondiPagoMandatosSepaCliente.Text = "Mandatos SEPA";

                    this.SuspendLayout();

                    ITabMante oPage = (ITabMante)this.crearPagina(tpCondiPagoMandatosSepaCliente, typeof(ClientesPaginaCondiPagoMandatos),
                        _Cuenta._DatosRelacionados._Entidad);

                    this.ResumeLayout();

                    this._oPaginaCondiPagoMandatosSepaCliente = (ClientesPaginaCondiPagoMandatos)oPage;
                }

                // The page is bound only when both the tab page and its control are known; if the
                // page was found by name but the control field is empty, this step is skipped.
                if ((tpCondiPagoMandatosSepaCliente != null) && (this._oPaginaCondiPagoMandatosSepaCliente != null))
                {
                    // The control works on the related client entity and takes the form's
                    // maintenance state, so it is in the same mode as the form before binding.
                    this._oPaginaCondiPagoMandatosSepaCliente._ewMante = (brinoria.cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;

                    this._oPaginaCondiPagoMandatosSepaCliente._ewMante._Estado = this._ewMante._Estado;

                    this._oPaginaCondiPagoMandatosSepaCliente._Binding();

                    // Prevents adding the same page twice across repeated bindings.
                    if (!ewTabCondiciones.TabPages.Contains(this.tpCondiPagoMandatosSepaCliente))
                    {
                        this.ewTabCondiciones.TabPages.Add(this.tpCondiPagoMandatosSepaCliente);
                    }
                }
            }
            else
            {
                // Buscamos la prestaña por si existe para eliminarla.
                TabPage tpMan = (TabPage)_FindControl("tpCondiPagoMandatosSepaCliente");
                // For non-client accounts an existing mandate page is taken out of the conditions
                // tab control.
                if (tpMan != null)
                {
                    ewTabCondiciones.TabPages.Remove(tpMan);
                }
            }

            // Runs for client and non-client accounts alike whenever the field holds a page.
            if (tpCondiPagoMandatosSepaCliente != null)
            {
                this.bindingPagina(this.tpCondiPagoMandatosSepaCliente);
            }

            #endregion
        }
    }
}

/*
 * Edits a sales register (CajaVenta) record in a tabbed form. The General page is bound directly
 * to the record, while the printers, displays and accounts pages are built the first time each is
 * selected and then subscribed as observers. Before saving, ValidacionesAntesGuardar checks the
 * required printer and bridge-account values, switches to the failing page and sends observers a
 * PonerFocoEnControl action naming the field to focus. When _ActivandoCaja is set, the form opens
 * on the printers page, closes after a successful save, and can refuse to close through
 * _bNoCerrar, which _Cancelar sets and OnFormClosing reads.
 */
#region Using directives

using brinoria.ewbase;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.tpv.UserControls;
using brinoria.docsven;
using brinoria.formul.Forms;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;

#endregion

namespace brinoria.tpv.Forms
{
    public partial class frmCajas : FormMante
    {
        /// <summary>
        /// Observers that receive page actions, in subscription order; each lazily created page
        /// control is added here, and the save checks and the Shown handler broadcast to all of
        /// them.
        /// </summary>
        protected List<IObserver<RealizarAccionEnPagina>> _lisObservadoresRealizarAccionEnPagina = new List<IObserver<RealizarAccionEnPagina>>();

        #region subject suscribe y unsuscribe
        public IDisposable Subscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            // An observer is added only once, so reselecting a page cannot make it receive the
            // same action twice.
            if (_lisObservadoresRealizarAccionEnPagina.Contains(toObservador) == false)
            {
                _lisObservadoresRealizarAccionEnPagina.Add(toObservador);
            }
            else 
            { 
                _lisObservadoresRealizarAccionEnPagina[_lisObservadoresRealizarAccionEnPagina.IndexOf(toObservador)] = toObservador; 
            }
            return _lisObservadoresRealizarAccionEnPagina as IDisposable;
        }

        public void UnSubscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (_lisObservadoresRealizarAccionEnPagina.Contains(toObservador)) { _lisObservadoresRealizarAccionEnPagina.Remove(toObservador); };
        }
        #endregion

        #region declaración variables
        /// <summary>
        /// Read once per form instance from the global variable; Convert.ToBoolean turns a null
        /// value into false, so a missing variable behaves like the non-Torbetro case.
        /// </summary>
        protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Set by _Cancelar when a register is being activated without valid printers, and read by
        /// OnFormClosing to cancel the close.
        /// </summary>
        private bool _bNoCerrar;
        #endregion

        #region constructor

        /// <summary>
        /// Constructor clase frmCajas-Mantenimiento de cajas
        /// </summary>
        public frmCajas()
        {
            InitializeComponent();

			// Runtime setup is skipped in the designer, where global variables and the record are
			// not available.
			if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }
        }

		private void constructorVarios()
        {
            // Overrides the designer value of true for the territory field.
            txtTerritorio._Valor_Vacio = false;
            txtCliente._Refresh_Torbetro();
            _Pantalla = "CAJAS_TPV";
            _Relleno = '0';
            _ReiniciarAceptar = false;
            if (_lTorbetro)
            {
                // Under Torbetro the accounts page is removed. That also switches off the bridge
                // account checks in ValidacionesAntesGuardar.
                ewtcPaginas.TabPages.Remove(tpCuentas);
            }
        }

        private void constructorEventos()
        {
            // Page content is created and bound on tab selection rather than at load, so pages the
            // user never opens cost nothing.
            ewtcPaginas.Selected += new TabControlEventHandler(tabPage_Selected);
        }
#endregion
#region Eventos

        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            // With no record loaded there is nothing to bind, so page content is neither created
            // nor bound.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro) return;
            // Creation must come first: binding a page relies on its user control already being in
            // the tab page.
            creacionDinamicaContenidoPagina();
            cargaDinamicaContenidoPagina();
        }

        private bool TxtSerieRectificativa__ValidacionCrearCodigo(string tcCodigo)
        {
            var lbVal = true;
            var loLetra = new Letras(tcCodigo);
            if (loLetra._Existe_Registro())
            {
                txtSerieRectificativa._MensajeNoSePuedeCrear = "La serie indicada no está marcada rectificativa para SII o modelos.";
                lbVal = false;
            }

            return lbVal;
        }

#endregion
#region métodos
        /// <summary>
        /// Returns true only when a page control was created on this call; for example, a second
        /// selection of tpImpresoras finds one control already there and returns false.
        /// </summary>
        private bool creacionDinamicaContenidoPagina()
        {
            bool result = false;

            if(ewtcPaginas == null || ewtcPaginas.SelectedTab == null)
            {
                return false;
            }

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpImpresoras":
                    // The empty-page test is what keeps a page from being created and subscribed
                    // more than once.
                    if (tpImpresoras.Controls.Count == 0)
                    {
                        result = creacionDinamicaContenidoPaginaImpresoras();
                        break;
                    }
                    break;
                case "tpDisplays":
                    if (tpDisplays.Controls.Count == 0)
                    {
                        result = creacionDinamicaContenidoPaginaDisplays();
                        break;
                    }
                    break;
                case "tpCuentas":
                    if (tpCuentas.Controls.Count == 0)
                    {
                        result = creacionDinamicaContenidoPaginaCuentas();
                        break;
                    }
                    break;                                
                // tpGeneral falls here: its controls come from the designer and need no creation.
                default:
                    break;
            }

            return result;
        }

        private bool creacionDinamicaContenidoPaginaImpresoras()
        {
            // The created control is cast to the page type and then subscribed, so it can react to
            // focus requests sent during validation.
            var loUserControl = (tabCajaVenta_Impresoras)crearPagina(tpImpresoras, typeof(tabCajaVenta_Impresoras), true);
            bool result = true;
            Subscribe(loUserControl);
            return result;
        }

        private bool creacionDinamicaContenidoPaginaDisplays()
        {
            var loUserControl = (tabCajaVenta_Displays)crearPagina(tpDisplays, typeof(tabCajaVenta_Displays), true);
            bool result = true;
            Subscribe(loUserControl);
            return result;
        }

        private bool creacionDinamicaContenidoPaginaCuentas()
        {
            var loUserControl = (tabCajaVenta_Cuentas)crearPagina(tpCuentas, typeof(tabCajaVenta_Cuentas), true);
            bool result = true;
            Subscribe(loUserControl);
            return result;
        }
        
        /// <summary>
        /// Binds whichever page is now selected; each page is bound through bindingPagina with its
        /// own tab page.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            if(ewtcPaginas == null || ewtcPaginas.SelectedTab == null)
            {
                return;
            }

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
                case "tpImpresoras":
                    bindingPagina(tpImpresoras);
                    break;
                case "tpDisplays":
                    bindingPagina(tpDisplays);
                    break;
                case "tpCuentas":
                    bindingPagina(tpCuentas);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }
        }

        /// <summary>
        /// Typed view of the edited record; the as cast yields null if _ewMante is not a CajaVenta.
        /// </summary>
        private CajaVenta _CajaVenta => _ewMante as CajaVenta;

        #region Eventos generales

        private void frmCajas_Load(object sender, EventArgs e)
        {
            // The delegation panel is shown only under Torbetro. The territory panel is always hidden.
            ewpanelDelegacion.Visible = _lTorbetro;

            ewpanelTerritorio.Visible = false;

            if (!DesignMode)
            {

                // Replaces the designer filter so the language lookup lists only languages of the
                // current company in wc_empresa.
                txtIdioma._Browser_Condicion = string.Format("empresa = '{0}'", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            }
        }

        private void txtAlmacen_Enter(object sender, EventArgs e)
        {
            // When warehouse visibility applies, the warehouse lookup is filtered by the
            // delegation code currently in the delegation field each time it gets focus.
            if ((_ewMante as CajaVenta)._VisibilidadAlmacenes)
                txtAlmacen._Delegacion = txtDelegacion._Codigo;
        }
        #endregion

        #region Métodos generales
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: ticket printer, normal
        /// printer, then the collection, payment, replenishment and withdrawal bridge accounts.
        /// Values are read from the record, so they reflect what the bindings have pushed from the
        /// page controls.
        /// </summary>
        private bool ValidacionesAntesGuardar()
        {
            var loCaja = (CajaVenta) _ewMante;
            
            // The printer checks apply only while the printers page is still a child of the tab
            // control.
            if (ewtcPaginas.Contains(tpImpresoras) && string.IsNullOrWhiteSpace(loCaja._Impresora_Ticket))
            {
                
                // Selecting the page first raises tabPage_Selected, which creates and subscribes
                // its control if needed, so the focus action sent afterwards has a receiver.
                ewtcPaginas.SelectedTab = tpImpresoras;
                _MessageBox("Debe asignar una impresora para la impresión en formato tickets.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // The third argument names the control on the page that should take focus.
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtImpresoraTpvTicket")));
                return false;
            }
            
            if (ewtcPaginas.Contains(tpImpresoras) && string.IsNullOrWhiteSpace(loCaja._Impresora_Normal))
            {
                ewtcPaginas.SelectedTab = tpImpresoras;
                _MessageBox("Debe asignar una impresora para la impresión en formato normal.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtImpresoraTpvNormal")));
                return false;
            }
            
            if (ewtcPaginas.Contains(tpCuentas) && string.IsNullOrWhiteSpace(loCaja._Cobro))
            {
                ewtcPaginas.SelectedTab = tpCuentas;
                _MessageBox("Debe introducir la cuenta puente de cobro.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtCobro")));
                return false;
            }
            
            if (ewtcPaginas.Contains(tpCuentas) && string.IsNullOrWhiteSpace(loCaja._Pago))
            {
                ewtcPaginas.SelectedTab = tpCuentas;
                _MessageBox("Debe introducir la cuenta puente de pago.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtPago")));
                return false;
            }
            
            if (ewtcPaginas.Contains(tpCuentas) && string.IsNullOrWhiteSpace(loCaja._Reposicion))
            {
                ewtcPaginas.SelectedTab = tpCuentas;
                _MessageBox("Debe introducir la cuenta puente de reposición.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtReposi")));
                return false;
            }
            
            if (ewtcPaginas.Contains(tpCuentas) && string.IsNullOrWhiteSpace(loCaja._Retirado))
            {
                ewtcPaginas.SelectedTab = tpCuentas;
                _MessageBox("Debe introducir la cuenta puente de retirado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtRetirado")));
                return false;
            }

            // Reached only when every check that applies has passed.
            return true;
        }

        

        /// <summary>
        /// Bindings de la página de general
        /// </summary>
        private void _BindingPaginaGeneral()
        {
            // Each field follows the same pattern: if the binding exists, ReadValue reloads the
            // control from the current record; otherwise the binding is created once with
            // formatting enabled. DataBindings[0] is taken to be that _Codigo binding.
            if (txtOperario.DataBindings["_Codigo"] != null)
                txtOperario.DataBindings[0].ReadValue();
            else
                txtOperario.DataBindings.Add("_Codigo", _ewMante, "_Operario", true);

            if (txtVendedor.DataBindings["_Codigo"] != null)
                txtVendedor.DataBindings[0].ReadValue();
            else
                txtVendedor.DataBindings.Add("_Codigo", _ewMante, "_Vendedor", true);

            // Under Torbetro the customer is bound to the ERP customer property instead of the local
            // one. The choice is fixed at the first binding.
            if (txtCliente.DataBindings["_Codigo"] != null)
                txtCliente.DataBindings[0].ReadValue();
            else if (_Torbetro)
                txtCliente.DataBindings.Add("_Codigo", _ewMante, "_ClienteERP", true);
            else
                txtCliente.DataBindings.Add("_Codigo", _ewMante, "_Cliente", true);
                        
            if (txtTarifa.DataBindings["_Codigo"] != null)
                txtTarifa.DataBindings[0].ReadValue();
            else
                txtTarifa.DataBindings.Add("_Codigo", _ewMante, "_Tarifa", true);
            
            if (txtIdioma.DataBindings["_Codigo"] != null)
                txtIdioma.DataBindings[0].ReadValue();
            else
                txtIdioma.DataBindings.Add("_Codigo", _ewMante, "_Idioma", true);

            if (txtSerie.DataBindings["_Codigo"] != null)
                txtSerie.DataBindings[0].ReadValue();
            else
                txtSerie.DataBindings.Add("_Codigo", _ewMante, "_Letra", true);

            if (txtSerieRectificativa.DataBindings["_Codigo"] != null)
                txtSerieRectificativa.DataBindings[0].ReadValue();
            else
                txtSerieRectificativa.DataBindings.Add("_Codigo", _ewMante, "_LetraRect", true);

            if (txtSelTipoDoc.DataBindings["_Codigo"] != null)
                txtSelTipoDoc.DataBindings[0].ReadValue();
            else
                txtSelTipoDoc.DataBindings.Add("_Codigo", _ewMante, "_Tipo_Doc", true);


            // The delegation and territory fields are bound only under Torbetro, matching the
            // delegation panel, which is visible only then.
            if (_lTorbetro)
            {
                if (txtDelegacion.DataBindings["_Codigo"] != null)
                    txtDelegacion.DataBindings[0].ReadValue();
                else
                    txtDelegacion.DataBindings.Add("_Codigo", _ewMante, "_DelegacionERP", true);


                if (txtTerritorio.DataBindings["_Codigo"] != null)
                    txtTerritorio.DataBindings[0].ReadValue();
                else
                    txtTerritorio.DataBindings.Add("_Codigo", _ewMante, "_TerritorioERP", true);
            }

            // The check box binds its Checked property instead of _Codigo.
            if (chkNewOnPay.DataBindings["Checked"] != null)
                chkNewOnPay.DataBindings[0].ReadValue();
            else
                chkNewOnPay.DataBindings.Add("Checked", _ewMante, "_NewOnPay", true);

            if (txtCanal.DataBindings["_Codigo"] != null)
            {
                txtCanal.DataBindings[0].ReadValue();
            }
            else
            {
                txtCanal.DataBindings.Add("_Codigo", _ewMante, "_Canal", true);
            }


            // The warehouse binding is dropped here so the next check creates it again after
            // _Delegacion has been set from the delegation field.
            if (_Torbetro && ((CajaVenta) _ewMante)._VisibilidadAlmacenes)
            {
                txtAlmacen.DataBindings.Clear();
                txtAlmacen._Delegacion = txtDelegacion._Codigo;
            }

            if (txtAlmacen.DataBindings["_Codigo"] != null)
            {
                txtAlmacen.DataBindings[0].ReadValue();
            }
            else
            {
                    txtAlmacen.DataBindings.Add("_Codigo", _ewMante, "_Almacen", true);
            }
        }
        #endregion

        #endregion

        #region Eventos y métodos overrides

        /// <summary>
        /// Keys match the tab page names, which is how each page gets its image.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", global::brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpImpresoras", global::brinoria.images.Properties.Resources.doc_print);
            _ImagenesOpciones.Add("tpDisplays", brinoria.images.Properties.Resources.displays);
            _ImagenesOpciones.Add("tpCuentas", brinoria.images.Properties.Resources.account);
        }

        /// <summary>
        /// Nothing is written unless every validation passes.
        /// </summary>
        protected override Boolean _Guardar()
        {
            if (!ValidacionesAntesGuardar())
                return false;
            
            bool bOk = base._Guardar();

            if (bOk)
            {
                // Extra steps run only when the saved register is the one this terminal uses,
                // compared after trimming the global wc_cajatpv value.
                if (Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim() == this._ewMante._Codigo)
                {
                    // Copies the saved delegation into the global variable and refreshes the
                    // terminal so later work sees the new settings.
                    EW_GLOBAL._SetVariable("wc_delegacion", txtDelegacion._Codigo);
                    ((global::brinoria.tpv.Clases.Terminal)EW_GLOBAL._Terminal)._Refresh();

                    if (!_CajaVenta._ActivandoCaja)
                        DiccionariosLoader.CargarVarCajaTpv(_ewMante._Codigo);
                }

                // In activation mode a successful save ends the form.
                if (_CajaVenta._ActivandoCaja)
                {
                    Close();
                }
            }

            return bOk;
        }

        protected override void _Cancelar()
        {
            // Normal mode cancels at once. In activation mode with missing printers, cancelling
            // needs a Yes to the warning, whose default button is No. Activation mode with both
            // printers set enters neither branch.
            if (!_CajaVenta._ActivandoCaja || _CajaVenta._ActivandoCaja && !PrintersValidate() && _MessageBox("Si no configura impresoras en el mantenimiento de cajas no podrá imprimir documentos." + Environment.NewLine + Environment.NewLine + "¿Está seguro que no quiere configurar impresoras?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                base._Cancelar();
                if (_CajaVenta._ActivandoCaja)
                {
                    Close();
                }
            }
            else if (_CajaVenta._ActivandoCaja && !PrintersValidate())
            {
                // The user answered No, so the close that follows is to be cancelled.
                _bNoCerrar = true;
            }
        }

        /// <summary>
        /// True only when the printers page is present and both the normal and the ticket printer
        /// are non-blank; for example, a ticket printer set with a blank normal printer gives
        /// false.
        /// </summary>
        private bool PrintersValidate()
        {
            return ewtcPaginas.Contains(tpImpresoras) && !string.IsNullOrWhiteSpace(_CajaVenta._Impresora_Normal) && !string.IsNullOrWhiteSpace(_CajaVenta._Impresora_Ticket);
        }

        public override void _Refresh()
        {
            base._Refresh();

            // Repeats the delegation filter on the warehouse lookup after the base refresh.
            if ((_ewMante as CajaVenta)._VisibilidadAlmacenes)
                txtAlmacen._Delegacion = txtDelegacion._Codigo;
        }

        protected override void _Binding()
        {
            base._Binding();

            // The General page uses the field-by-field bindings below; every other page is bound
            // through bindingPagina.
            if (ewtcPaginas.SelectedTab.Name == "tpGeneral")
            {
                this._BindingPaginaGeneral();
            }
            else
            {
                bindingPagina(ewtcPaginas.SelectedTab);
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The name box's read-only state, as left by the base method, is used as the single
            // lock state for every other field.
            var lbInactivo = ewtextboxNombre.ReadOnly;

            txtAlmacen._ReadOnly = txtOperario._ReadOnly = txtVendedor._ReadOnly = txtTarifa._ReadOnly =
                txtIdioma._ReadOnly = txtSerie._ReadOnly = txtSerieRectificativa._ReadOnly = 
                txtDelegacion._ReadOnly = txtTerritorio._ReadOnly = 
                    txtCanal._ReadOnly = txtSelTipoDoc._ReadOnly = lbInactivo;

            // The check box is locked by disabling it, so its value is the inverse of the lock
            // state.
            chkNewOnPay.Enabled = !lbInactivo;

            txtCliente._ReadOnly = lbInactivo;

            // All three dynamic pages are passed, including ones that have not been created or
            // were removed.
            bloquearControlesPagina(tpImpresoras, lbInactivo);
            bloquearControlesPagina(tpDisplays, lbInactivo);
            bloquearControlesPagina(tpCuentas, lbInactivo);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Under Torbetro the register code accepts digits only.
            if (_Torbetro)
            {
                ewtextboxCodigo._SoloNumeros = true;
            }

            if ((_ewMante as CajaVenta)._ActivandoCaja)
            {
                // Activation opens on the printers page; selecting it there creates its control,
                // which the Shown handler then asks to focus the ticket printer field.
                ewtcPaginas.SelectTab(tpImpresoras);
            }
        }

        private void frmCajas_Shown(object sender, EventArgs e)
        {
            if ((_ewMante as CajaVenta)._ActivandoCaja)
            {
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtImpresoraTpvTicket")));
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cleared before the base handler runs, so only a value set during this close attempt
            // can cancel it.
            _bNoCerrar = false;
            base.OnFormClosing(e);

            // The close is cancelled only in activation mode and only when the flag was raised
            // during this attempt.
            if ((_ewMante as CajaVenta)._ActivandoCaja && _bNoCerrar)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Declaración de controles

        /// <summary>
        /// Controls created and laid out by InitializeComponent; the General page fields sit in
        /// ewpanelMain inside the flow panel _oFlowControls.
        /// </summary>
        private global::brinoria.objetos.ewlabel ewlabel2;
        private global::brinoria.txtbox.UserControls.txtOperario txtOperario;
        private global::brinoria.objetos.ewlabel ewlabel1;
        private global::brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private global::brinoria.objetos.ewlabel ewlabel3;
        private global::brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private global::brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private global::brinoria.objetos.ewlabel lbDelegacion;
        private global::brinoria.objetos.ewlabel ewlabel7;
        private global::brinoria.objetos.ewlabel ewlabel6;
        private global::brinoria.objetos.ewlabel ewlabel5;
        private global::brinoria.txtbox.UserControls.txtTarifa txtTarifa;
        private global::brinoria.objetos.ewlabel ewlabel4;
        private global::brinoria.txtbox.UserControls.txtCliente txtCliente;
        private global::brinoria.txtbox.UserControls.txtSerie txtSerie;
        private global::brinoria.objetos.ewlabel lbTerritorio;
        private global::brinoria.txtbox.UserControls.txtDelegaciones txtDelegacion;
        private global::brinoria.txtbox.UserControls.txtTerritorios txtTerritorio; private brinoria.objetos.ewlabel ewlabel10;
        /// <summary>
        /// Set up in the designer as a combo offering the delivery note, invoice and ticket
        /// document types.
        /// </summary>
        private txtSelTipoDoc txtSelTipoDoc;
        private global::System.Windows.Forms.TabPage tpImpresoras;
        private global::System.Windows.Forms.TabPage tpCuentas;
        private global::System.Windows.Forms.TabPage tpDisplays;
        private brinoria.objetos.ewlabel lblCanal;
        private txtbox.UserControls.txtCanal txtCanal;
        private objetos.ewFlowLayoutPanel _oFlowControls;
        private objetos.ewpanel ewpanelDelegacion;
        private objetos.ewpanel ewpanelMain;
        private objetos.ewpanel ewpanelTerritorio;
        /// <summary>
        /// Holds the channel field and the check box bound to _NewOnPay.
        /// </summary>
        private objetos.ewpanel ewpanelCanal;
        private txtbox.UserControls.txtSerieRectificativa txtSerieRectificativa;
        private objetos.ewlabel ewlabel8;
        private objetos.ewcheckbox chkNewOnPay;
        #endregion
    }
}

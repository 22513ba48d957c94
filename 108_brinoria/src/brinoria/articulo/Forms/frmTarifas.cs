/*
 * Runs the maintenance window for a sales tariff: it binds the tariff's calculation type,
 * currency, decimals, VAT flag, margin and rounding settings to controls, and checks them before
 * saving. The calculation type drives the rest: manual tariffs get no configuration page, while
 * semi-automatic and automatic ones bind different controls to the same _ModoCalculo and
 * _Incremento properties and each shows its own sub-page. The margin type sits in combos that are
 * not bound; PrepararComboTipoMargen fills them from the tariff's _IncrementoEnPorcentage and
 * _TipoMargen, and GuardarTipoCalculoMargen writes the choice back on page change and on save. A
 * change of currency or base tariff is refused when customers, sales documents or other tariffs
 * depend on it.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.Forms
{
    public class frmTarifas : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Set in _Editar from the semi-automatic "last cost" radio button, as it stood before
        /// editing began.
        /// </summary>
        private bool _lUltimoCoste;
        /// <summary>
        /// Set in _Editar from the semi-automatic calculation-type radio button, as it stood before
        /// editing began.
        /// </summary>
        private bool _TarifaSemiAuto;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewradiobuttonGroup ewrbgTipoCalculo;
        private brinoria.objetos.ewradiobutton ewrbTipoCalculoAutomatico2;
        private brinoria.objetos.ewradiobutton ewrbTipoCalculoSemiAutomatico1;
        private brinoria.objetos.ewradiobutton ewrbTipoCalculoManual0;
        private System.Windows.Forms.TabPage tpConfiguracion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipoCalculo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCaracteristicas;
        private brinoria.objetos.ewcheckbox ewcheckboxIvaInc;
        private brinoria.objetos.ewlabel ewlabelDecimales;
        private brinoria.objetos.ewnumericupdown ewnudDecimales;
        private brinoria.objetos.ewlabel ewlabelDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa txtDivisa;
        private brinoria.objetos.ewtabcontrolNoBorder ewtabcontrolConfiguracion;

        /// <summary>
        /// Name of the tax, read once when the form is built and then put into the "prices include
        /// tax" checkbox text.
        /// </summary>
        private string _cIva = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva")).Trim();

        /// <summary>
        /// Company currency code and its display name, filled in ConstructorPrivado.
        /// PrepararComboTipoMargen compares them with the tariff's own currency to label the
        /// fixed-amount margin option.
        /// </summary>
        private string _cDivisaEmpresa = "";
        private string _cNombreDivisaEmpresa = "";

        private System.Windows.Forms.TabPage tpSemi;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipoSemiMargen;
        private brinoria.objetos.ewradiobutton ewrbSemiModoTarifaProv5;
        private brinoria.objetos.ewradiobutton ewrbSemiModoUltCoste2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSemiModo;
        private System.Windows.Forms.TabPage tpAuto;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewnumericupdown ewnudPrecioMinimo;

        /// <summary>
        /// Three masks: the percentage mask limits margin increments given in percent, the sale
        /// price mask limits the minimum price, and the total mask limits increments given as a
        /// currency amount.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraTpc = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private brinoria.ewbase.ewMascara _oMascaraPrecio = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private brinoria.ewbase.ewMascara _oMascaraImporte = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private brinoria.objetos.ewnumericupdown ewnudSemiAjusteDecimalesIni;
        private brinoria.objetos.ewnumericupdown ewnudSemiPrecioMinimo;

        private bool _lColor = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));

        private brinoria.objetos.ewlabel ewlabelAjustes;
        private brinoria.objetos.ewnumericupdown ewnudAjusteDecimalesFin;
        private brinoria.objetos.ewnumericupdown ewnudAjusteDecimalesIni;
        private brinoria.objetos.ewcheckbox ewchkAjusteDecimales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAjustes;

        private brinoria.objetos.ewradiobutton ewradiobutton1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewcomboAutoIncremento;
        private brinoria.objetos.ewnumericupdown ewnudAutoIncremento;
        private brinoria.objetos.ewnumericupdown ewnumericupdown1;
        private brinoria.objetos.ewcombobox ewcombobox1;
        private brinoria.objetos.ewradiobutton ewrbAutoModoTarAuto3;
        private brinoria.objetos.ewradiobutton ewrbAutoModoTarBase4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAutoModo;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifaAutoBase;

        private brinoria.objetos.ewradiobutton ewrbSemiMargenFijo;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewcombobox ewcomboSemiMargenTariAut;
        private brinoria.objetos.ewcombobox ewcomboSemiMargenIncremento;
        private brinoria.objetos.ewnumericupdown ewnudSemiMargenIncremento;
        private brinoria.objetos.ewradiobutton ewrbSemiMargenTariAut;
        private brinoria.objetos.ewradiobutton ewrbSemiMargenIncremento;

        private brinoria.botones.btMante btManteCnfTarAuto;
        private brinoria.objetos.ewbutton ewbtInfo;
        private objetos.ewradiobutton ewrbManual;
        private objetos.ewradiobutton ewrbSemiAutomatico;
        private objetos.ewradiobutton ewrbAutomatico;
        private ewradiobuttonGroup ewrbgModoCalculoAuto;
        private ewpanel ewPanelAjustes;
        private ewradiobuttonGroup ewrbgModoCalculoSemi;

        //-----------------------------------------------------------------------------
        public frmTarifas(): base()
        {
            // InitializeComponent must run first, because ConstructorPrivado sets properties on
            // the controls it creates.
            InitializeComponent();
            _Pantalla = "TARIFAS1";

            _Relleno = '0';

            ConstructorPrivado();
        }

        //-----------------------------------------------------------------------------
        private  void ConstructorPrivado()
        {
            //----31/05/18 Cambio textos en los dos checkbox de IVA
            ewcheckboxIvaInc.Text = "Tarifa con " + _cIva + " incluido";
            
            //20/11/2020 Para poder utilizar los atributos de Validation se indica que componentes quieros que validen.
            _ActivateValidationDataAnnotation = true;
            //-----23/04/17 La Divisa de la empresa
            _cDivisaEmpresa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_Moneda"));
            // Looked up once here, so filling the margin combos only needs a lookup when the
            // tariff's currency is not the company's.
            _cNombreDivisaEmpresa = Divisa._ObtenerNombreDivisa(_cDivisaEmpresa);

            //30/11/2021 Asigno máscaras al ewNumericUpDown de PrecioMinimo
            ewnudPrecioMinimo.DecimalPlaces = _oMascaraPrecio._Num_Decimales;
            // The minimum price field takes its decimals and its allowed range from the sale price
            // mask, not from the designer's fixed 2 decimals.
            ewnudPrecioMinimo.Maximum = _oMascaraPrecio._Rango_Max;
            ewnudPrecioMinimo.Minimum = _oMascaraPrecio._Rango_Min;
            ewnudPrecioMinimo.ThousandsSeparator = true;
            ewnudPrecioMinimo.Increment = 1;

            //-----23/04/17
            txtDivisa._Codigo_Cambiado_Before_Extended += TxtDivisa__Codigo_Cambiado_Before_Extended;

            //09/07/21 Icono de información
            ewbtInfo.Text = "";
            ewbtInfo._Tooltip = "Acceso a ayuda sobre tarifas automáticas";
            ewbtInfo._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtInfo.FlatStyle = FlatStyle.Flat;
            ewbtInfo.FlatAppearance.BorderSize = 0;
            ewbtInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ewbtInfo.TextImageRelation = TextImageRelation.Overlay;

            ewbtInfo.Image = global::brinoria.images.Properties.Resources.info_16;
            ewbtInfo.Click += ewbtInfo_Click;
            // The info button is styled and wired here but stays hidden.
            ewbtInfo.Visible = false;

            //Texto distinto si es proactiva
            if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_PROTRAN")))
            {
                // When the WL_PROTRAN variable is true, the automatic option's text also names
                // productions as a trigger, alongside purchases.
                ewrbTipoCalculoAutomatico2.Text = "Automático - Los precios se calculan automáticamente al realizar compras o producciones";
            }
        }

        protected override void _PrepararMenu(brinoria.objetos.ewcontextmenustrip toMenuStrip)
        {
            // The base menu items come first; the tariff items are added after them.
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Recalcular tarifa");
            // RevisarOpcionesMenu finds these items by Name, so these names must stay in step with
            // the keys used there.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "recalculartarifa";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += ltsiRecalcularTarifa_Click;

            // For the AsesorContable flavour the manual-price item is never added, which is why
            // RevisarOpcionesMenu checks it for null.
            if (global.EW_GLOBAL._SaborCallevan != global.EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                toMenuStrip.Items.Add("Modificar precios de tarifas manuales");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "modificarpreciosmanuales";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += ltsiModificarPreciosManuales_Click;
            }
        }

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            // The keys are tab page names, so each image goes with the page of the same name.
            _ImagenesOpciones.Add("tpGeneral", global::brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpConfiguracion", global::brinoria.images.Properties.Resources.FinTech50_48);
        }

        protected override bool _CambiarPaginaBefore(System.Windows.Forms.TabPage toTabPage)
        {
            // Entering the configuration page: it is refused for manual tariffs, and otherwise the
            // controls for the chosen type are bound and the margin combos rebuilt before the page
            // shows.
            if (toTabPage.Name == "tpConfiguracion")
            {
                if (ewrbTipoCalculoManual0.Checked)
                {
                    _MessageBox("Las tarifas con tipo de cálculo manual no disponen de configuración.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // Uses the radio group's current index rather than the stored _TipoCalculo, so a
                // type chosen but not yet saved still binds the right controls. Index 1 is
                // semi-automatic and index 2 is automatic.
                if (ewrbgTipoCalculo._SelectedItemIndex == 1)
                {
                    BindingTarifasSemiAutomaticas();
                }

                if (ewrbgTipoCalculo._SelectedItemIndex == 2)
                {
                    BindingTarifasAutomaticas();
                }

                // Passes true because the selected tab has not changed yet at this point, so the
                // sub-page would not be picked if the method checked the tab itself.
                RevisarPaginaConfiguracion(true);
                PrepararComboTipoMargen();
            }
            else
            {
                // Leaving for another page while the form can be edited: the margin chosen in the
                // combos is copied into the tariff first, since those combos are not bound.
                if (!this.ewtextboxNombre.ReadOnly)
                {
                    GuardarTipoCalculoMargen();
                }
            }

            return base._CambiarPaginaBefore(toTabPage);
        }

        /// <summary>
        /// Método para asociar los controles del formulario con el objeto que están representado, es decir
        /// la Tarifa.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            // The radio group's selected index maps onto _TipoCalculo: 0 manual, 1 semi-automatic,
            // 2 automatic.
            BindearControlPropiedadMante(this.ewrbgTipoCalculo, "_SelectedItemIndex", "_TipoCalculo");// Tipo de cálculo de precios de la tarifa
            BindearControlPropiedadMante(this.txtDivisa, "_Codigo", "_Moneda");//-----23/04/17
            BindearControlPropiedadMante(this.ewnudDecimales, "Value", "_NumDec");// Decimales
            BindearControlPropiedadMante(this.ewcheckboxIvaInc, "Checked", "_IVA_Inc");// Precios con I.V.A. incluido

            // Only the control set for the stored type is bound, because both sets target the same
            // _ModoCalculo and _Incremento properties. Binding both would give two controls for
            // one property.
            if (((Tarifa)_ewMante)._TipoCalculo == 1)
            {
                BindingTarifasSemiAutomaticas();
            }
            if (((Tarifa)_ewMante)._TipoCalculo == 2)
            {
                BindingTarifasAutomaticas();
            }

            //Ajustes de precios de la tarifa
            BindearControlPropiedadMante(this.ewchkAjusteDecimales, "Checked", "_Redondeo");
            BindearControlPropiedadMante(this.ewnudAjusteDecimalesIni, "Value", "_RedondeoIni");
            BindearControlPropiedadMante(this.ewnudAjusteDecimalesFin, "Value", "_RedondeoFin");
            BindearControlPropiedadMante(this.ewnudPrecioMinimo, "Value", "_PrecioMinimo");

            //Revisar pagina de configuracion y modificar todos los controles relacionados
            System.Reflection.MethodBase oMetodoLlamante = new System.Diagnostics.StackTrace(1).GetFrame(0).GetMethod();
            if (!(oMetodoLlamante != null && oMetodoLlamante.Name.ToLower() == "control_validated"))
            {
                RevisarPaginaConfiguracion();
                PrepararComboTipoMargen();
            }
        }

        //-----------------------------------------------------------------------------
        private void BindingTarifasSemiAutomaticas()
        {
            // The semi-automatic set: the mode group, the two margin-source radio buttons and the
            // increment amount.
            BindearControlPropiedadMante(this.ewrbgModoCalculoSemi, "_SelectedItemIndex", "_ModoCalculo");
            BindearControlPropiedadMante(this.ewrbSemiMargenTariAut, "Checked", "_TipoMargenSemiTarifaAuto");
            BindearControlPropiedadMante(this.ewrbSemiMargenIncremento, "Checked", "_TipoMargenSemiIncremento");
            BindearControlPropiedadMante(this.ewnudSemiMargenIncremento, "Value", "_Incremento");
        }

        //-----------------------------------------------------------------------------
        private void BindingTarifasAutomaticas()
        {
            // The automatic set: the mode group, the increment amount and the base tariff code.
            BindearControlPropiedadMante(this.ewrbgModoCalculoAuto, "_SelectedItemIndex", "_ModoCalculo");
            BindearControlPropiedadMante(this.ewnudAutoIncremento, "Value", "_Incremento");
            BindearControlPropiedadMante(this.txtTarifaAutoBase, "_Codigo", "_TarifaBase");
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // The name box's read-only state stands for the form's mode; every control below is
            // enabled only when the form can be edited.
            bool lReadOnly = ewtextboxNombre.ReadOnly;

            ewrbTipoCalculoManual0.Enabled = !lReadOnly;
            ewrbTipoCalculoSemiAutomatico1.Enabled = !lReadOnly;
            ewrbTipoCalculoAutomatico2.Enabled = !lReadOnly;

            txtDivisa.Enabled = !lReadOnly;
            ewnudDecimales.Enabled = !lReadOnly;
            ewcheckboxIvaInc.Enabled = !lReadOnly;

            //Semi
            ewrbSemiModoTarifaProv5.Enabled = !lReadOnly;
            ewrbSemiModoUltCoste2.Enabled = !lReadOnly;
            ewrbSemiMargenIncremento.Enabled = !lReadOnly;
            // Each dependent input is enabled only while its own option is selected, so a value
            // can only be typed for the option that is in use.
            ewnudSemiMargenIncremento.Enabled = !lReadOnly && ewrbSemiMargenIncremento.Checked;
            ewcomboSemiMargenIncremento.Enabled = !lReadOnly && ewrbSemiMargenIncremento.Checked;

            ewrbSemiMargenTariAut.Enabled = !lReadOnly;
            ewcomboSemiMargenTariAut.Enabled = !lReadOnly && ewrbSemiMargenTariAut.Checked;

            //Auto
            ewrbAutoModoTarBase4.Enabled = !lReadOnly;
            ewrbAutoModoTarAuto3.Enabled = !lReadOnly;
            // The base tariff, its increment and the increment type only apply in "according to
            // base tariff" mode.
            txtTarifaAutoBase.Enabled = !lReadOnly && ewrbAutoModoTarBase4.Checked;
            ewnudAutoIncremento.Enabled = !lReadOnly && ewrbAutoModoTarBase4.Checked;
            ewcomboAutoIncremento.Enabled = !lReadOnly && ewrbAutoModoTarBase4.Checked;

            ewchkAjusteDecimales.Enabled = !lReadOnly;
            // The rounding range is editable only while rounding is ticked.
            ewnudAjusteDecimalesIni.Enabled = !lReadOnly && ewchkAjusteDecimales.Checked;
            ewnudAjusteDecimalesFin.Enabled = !lReadOnly && ewchkAjusteDecimales.Checked;
            ewnudPrecioMinimo.Enabled = !lReadOnly;
            btManteCnfTarAuto.Enabled = !lReadOnly;

            //09/07/21 Icono de información
            ewbtInfo.Enabled = !lReadOnly;

        }

        protected override void _Editar()
        {
            // Both values are taken before base._Editar, which may change the form's state and
            // controls.
            _lUltimoCoste = this.ewrbSemiModoUltCoste2.Checked;
            _TarifaSemiAuto = this.ewrbTipoCalculoSemiAutomatico1.Checked;
            base._Editar();
        }

        protected override bool _Guardar()
        {
            bool lOk = true;
            
            // Validation comes first. On failure nothing is written, including the unbound margin
            // choice.
            lOk = ComprobacionesAntesGuardar();
            
            if (!lOk)
            {
                return false;
            }

            // The combo margin must be copied into the tariff before base._Guardar, or the stored
            // margin would be the one from before this edit.
            GuardarTipoCalculoMargen();
            // lOk is always true here, because a failed check has already returned.
            lOk = base._Guardar() && lOk;
            // Refreshes the menu items, which a first save of a new tariff moves out of the
            // new-entry state.
            RevisarOpcionesMenu();

            return lOk;
        }

        public override void _Refresh()
        {
            base._Refresh();
            RevisarOpcionesMenu();
        }

        private void ewbtInfo_Click(object sender, EventArgs e)
        {
        }

        private void TxtDivisa__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Taken before the enabled check so every message below names the tariff being edited.
            string cCodigoTarifa = _ewMante._Codigo.Trim();

            // With the currency box disabled (read-only form) no checks run and the change is not
            // refused.
            if (!txtDivisa.Enabled)
            {
                return;
            }

            //Comprobar si la tarifa en cuestión está asignada a algún cliente
            if (((Tarifa)_ewMante)._TarifaAsignadaCliente(cCodigoTarifa))
            {
                tlOk = false;
                _MessageBox("Existen clientes que tienen asignada la tarifa " + cCodigoTarifa + "." + Environment.NewLine + Environment.NewLine + "No está permitido cambiar la divisa de una tarifa que ya está asignada a algún cliente.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            //Si no está asignada a ningún cliente, comprobamos que no esté asignada a ninguna venta
            if (tlOk && global.EW_GLOBAL._ModuloActivo("TPV") && ((Tarifa)_ewMante)._ExistenDocumentosVenta(cCodigoTarifa))
            {
                tlOk = false;
                _MessageBox("Existe algún documento de venta en el ejercicio actual que utiliza la tarifa de venta " + cCodigoTarifa + "." + Environment.NewLine + Environment.NewLine + "No está permitido cambiar la divisa de la tarifa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            //Si no está asignada a ninguna venta, comprobamos que no esté asignada como base a otras tarifas
            if (tlOk && ((Tarifa)_ewMante)._TarifaUtilizadaComoBase(cCodigoTarifa))
            {
                tlOk = false;
                _MessageBox("Existe alguna tarifa de venta que tiene como tarifa base la tarifa " + cCodigoTarifa + " en la que está situado." + Environment.NewLine + Environment.NewLine + "No está permitido cambiar la divisa de una tarifa que es tarifa base de otra tarifa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            string cErrorMessage = "";
            // tcValorCandidato is the code being entered, so the base tariff is compared with the
            // new currency rather than the stored one.
            if (tlOk && !ComprobarDivisaTarifaBase(tcValorCandidato, out cErrorMessage))
            {
                tlOk = false;
                cErrorMessage += Environment.NewLine + Environment.NewLine + "No está permitido cambiar la divisa de la tarifa.";
                _MessageBox(cErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Returns true when the tariff has no base, or when the base tariff's currency equals
        /// tcMonedaTarifaActual. An empty or blank tcMonedaTarifaActual means the tariff's stored
        /// _Moneda is used instead. Example: base currency "EUR" and candidate "USD" gives false
        /// and a message that shows both codes. Codes are compared as exact strings.
        /// </summary>
        private bool ComprobarDivisaTarifaBase(string tcMonedaTarifaActual, out string tcErrorMessage)
        {
            bool llOk = true;
            tcErrorMessage = "";

            //Si la tarifa actual tiene una base, comprobamos que la divisa de la tarifa base sea la misma
            string cCodigoTarifaBase = ((Tarifa)_ewMante)._TarifaBase;
            if (!string.IsNullOrWhiteSpace(cCodigoTarifaBase))
            {
                string cDivisaTarifaBase = Tarifa._ObtenerDivisaTarifa(cCodigoTarifaBase);
                if (string.IsNullOrWhiteSpace(tcMonedaTarifaActual)) { tcMonedaTarifaActual = ((Tarifa)_ewMante)._Moneda; }
                if (cDivisaTarifaBase != tcMonedaTarifaActual)
                {
                    //Hay error
                    llOk = false;
                    tcErrorMessage = "La divisa de la tarifa base declarada(" + cDivisaTarifaBase + ") es diferente de la divisa de la tarifa en la que está situado(" + tcMonedaTarifaActual + ").";
                }
            }

            return llOk;
        }

        /// <summary>
        /// Returns false at the first blocking problem: a duplicate name, too many decimals, or an
        /// invalid base tariff for an automatic tariff in base-tariff mode. Each problem sets an
        /// error on the control bound to the named property, and the last two also switch to the
        /// page that holds that control.
        /// </summary>
        private bool ComprobacionesAntesGuardar()
        {
            bool lGuardar = true;
            //-------09/02/21 Comprobar si el nombre introducido ya existe para otra tarifa
            if (!string.IsNullOrWhiteSpace(ewtextboxNombre.Text))
            {
                // Passes the current code so that the tariff's own name does not count as a clash.
                // A non-empty result holds the codes of the tariffs already using this name.
                string _cCodigosTarifa_dependientes = ((Tarifa)_ewMante)._ExisteNombreTarifa(ewtextboxCodigo.Text, ewtextboxNombre.Text);
                if (!string.IsNullOrWhiteSpace(_cCodigosTarifa_dependientes))
                {
                    //Ya existe una tarifa con el nombre introducido
                    //10/07/2018 MSG0211 - El nombre introducido para la tarifa actual ya está utilizado en la tarifa {0}.
                    this._SetError_OnControl("_Nombre", "El nombre introducido para la tarifa actual ya está utilizado en la tarifa " + _cCodigosTarifa_dependientes + "." + Environment.NewLine
                            + "No puede haber dos tarifas con el mismo nombre.");

                    return false;
                }
            }

            //------01/12/20 Comprobar que el valor guardado en el campo ewNumeric de Decimales no supere la mascara de precio de la divisa de la tarifa en cuestión.
            if (!string.IsNullOrWhiteSpace(txtDivisa._Codigo))
            {
                // The decimals limit comes from the sale price mask of the currency chosen on
                // screen, not the company currency.
                brinoria.ewbase.Divisa oDivisa = new ewbase.Divisa(txtDivisa._Codigo);
                // Too many decimals are cut back to the currency limit, both on screen and in the
                // tariff, but the save is still refused so the user sees the change. Example: mask
                // of 2 decimals and 4 entered gives 2 and an error on _NumDec.
                if (ewnudDecimales.Value > oDivisa._MascaraPrecioVenta._Num_Decimales)
                {
                    this.ewnudDecimales.Value = oDivisa._MascaraPrecioVenta._Num_Decimales;
                    //No tendria sentido tener definido un valor más alto en el campo ewnumeric que el que permite la máscara de decimales de la propia divisa.
                    ((Tarifa)_ewMante)._NumDec = oDivisa._MascaraPrecioVenta._Num_Decimales;
                    this._SetError_OnControl("_NumDec", "No es posible indicar más decimales que los definidos en la máscara de precio de la divisa de la tarifa.");                    
                    this.ewtcPaginas.SelectedTab = this.tpGeneral;
                    return false;
                }
            }

            //------07/11/19 Comprobaciones de que la tarifa base asignada en el automatico configurable sea la misma que la propia tarifa, y que no genere ciclo, y que no esté vacía
            if (ewrbTipoCalculoAutomatico2.Checked && ewrbAutoModoTarBase4.Checked)
            {
                if (string.IsNullOrWhiteSpace(this.txtTarifaAutoBase._Codigo))
                {
                    lGuardar = false;
                    this._SetError_OnControl("_TarifaBase", "Debe seleccionar una tarifa base.");
                }

                // A tariff that names itself as its base is refused, and the base code is cleared.
                if (lGuardar && (this.txtTarifaAutoBase._Codigo == this._ewMante._Codigo))
                {
                    lGuardar = false;
                    this.txtTarifaAutoBase._Codigo = "";
                    this._SetError_OnControl("_TarifaBase", "Una tarifa no se puede basar en si misma.");
                }

                //26/01/21 Comprobar que la divisa de la tarifa base sea la misma que la divisa de la tarifa actual
                string cErrorMessage = "";
                // Passing "" makes the check compare with the tariff's stored currency. This check
                // runs even when an earlier check has already failed.
                if (!ComprobarDivisaTarifaBase("", out cErrorMessage))
                {
                    lGuardar = false;
                    cErrorMessage += Environment.NewLine + Environment.NewLine + "Debe indicar una tarifa con la misma divisa de la tarifa principal.";
                    _SetError_OnControl("_TarifaBase", cErrorMessage);
                }

                //Si la tarifa actual si genera el ciclo, no permtir que estableza esa tarifa como base de la actual
                string cTextoCiclo = "";
                // The cycle check only runs if everything above passed. cTextoCiclo receives the
                // chain of tariffs that would loop, and it is shown to the user.
                if (lGuardar && ((Tarifa)_ewMante)._ExisteCiclo(_ewMante._Codigo, this.txtTarifaAutoBase._Codigo, ref cTextoCiclo))
                {
                    lGuardar = false;
                    this.txtTarifaAutoBase._Codigo = "";
                    this._SetError_OnControl("_TarifaBase", "La tarifa base introducida genera el siguiente ciclo:" + Environment.NewLine + Environment.NewLine + cTextoCiclo);
                }

                if (!lGuardar)
                {
                    // On failure the configuration page is forced open, with the right sub-page
                    // and rebuilt combos, so the error shows beside the base tariff field.
                    RevisarPaginaConfiguracion(true);
                    PrepararComboTipoMargen();
                    this.ewtcPaginas.SelectedTab = this.tpConfiguracion;
                }
            }

            return lGuardar;
        }

        /// <summary>
        /// Copies the margin type chosen in the combos into _IncrementoEnPorcentage and
        /// _TipoMargen. The radio group index is cast straight to the calculation-type enum, so its
        /// order must match the enum's values.
        /// </summary>
        private void GuardarTipoCalculoMargen()
        {
            enumerations.TipoCalculoPreciosTarifa eTipoCalculo = (enumerations.TipoCalculoPreciosTarifa)this.ewrbgTipoCalculo._SelectedItemIndex;
            int nTipoMargenSeleccionado = 0;

            //Si es tarifa manual no se muestra el margen, y no tiene margen
            if (eTipoCalculo == enumerations.TipoCalculoPreciosTarifa.Manual)
            {
                return;
            }
            
            // In semi-automatic mode the margin can come from either of two combos; the one used
            // is the one whose radio button is checked.
            if (eTipoCalculo == enumerations.TipoCalculoPreciosTarifa.SemiAutomatico)
            {
                if (ewrbSemiMargenTariAut.Checked)
                {
                    nTipoMargenSeleccionado = ewcomboSemiMargenTariAut.SelectedIndex;
                }
                else
                {
                    nTipoMargenSeleccionado = ewcomboSemiMargenIncremento.SelectedIndex;
                }
            }
            else
            {
                nTipoMargenSeleccionado = ewcomboAutoIncremento.SelectedIndex;
            }

            // The combo index is compared with the enum's numeric value, so item positions must
            // equal those values. That holds because PrepararComboTipoMargen adds items in enum
            // order. An index of -1 (no selection) matches no branch and leaves the tariff as it
            // was.
            if (nTipoMargenSeleccionado == System.Convert.ToInt16(enumerations.TipoCalculoMargenPreciosTarifa.PorcentageSobreCompra))
            {
                ((Tarifa)_ewMante)._IncrementoEnPorcentage = true;
                ((Tarifa)_ewMante)._TipoMargen = 1;//Sobre Compra.
            }
            else if (nTipoMargenSeleccionado == System.Convert.ToInt16(enumerations.TipoCalculoMargenPreciosTarifa.PorcentageSobreVenta))
            {
                ((Tarifa)_ewMante)._IncrementoEnPorcentage = true;
                ((Tarifa)_ewMante)._TipoMargen = 2;//Sobre Venta.
            }
            else if (nTipoMargenSeleccionado == System.Convert.ToInt16(enumerations.TipoCalculoMargenPreciosTarifa.ImporteDivisa))
            {
                ((Tarifa)_ewMante)._IncrementoEnPorcentage = false;
            }
        }

        private void RevisarOpcionesMenu()
        {
            // The recalculation item is always added in _PrepararMenu; only the manual-price item
            // can be missing.
            ToolStripItem lstiRecalcularTarifa = _MenuContext_OpcProc.Items["recalculartarifa"];
            ToolStripItem lstiModificarPreciosManuales = _MenuContext_OpcProc.Items["modificarpreciosmanuales"];

            // A list that has not been saved yet has no prices to recalculate or edit, so both
            // options are disabled. In other states both are enabled.
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                lstiRecalcularTarifa.Enabled = false;
                if (lstiModificarPreciosManuales != null)
                {
                    lstiModificarPreciosManuales.Enabled = false;
                }
                return;
            }

            lstiRecalcularTarifa.Enabled = true;
            if (lstiModificarPreciosManuales != null)
            {
                lstiModificarPreciosManuales.Enabled = true;
            }
        }

        private void ltsiRecalcularTarifa_Click(object sender, System.EventArgs e)
        {
            // Recalculation only applies to tariffs whose stored type is not manual. The check
            // uses the saved _TipoCalculo, not the radio button.
            if (((Tarifa)_ewMante)._TipoCalculo == System.Convert.ToInt16(enumerations.TipoCalculoPreciosTarifa.Manual))
            {
                _MessageBox("Esta tarifa está configurada de forma manual. Solo se pueden recalcular tarifas automáticas.",
                    "Mantenimiento de tarifas",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1
                );
                return;
            }

            //29/03/17
            ((Tarifa)_ewMante)._ShowProgressBar = true;
            //12/06/17
            string cMensajeResultado = ((Tarifa)_ewMante)._RecalcularPrecios() ? "Precios de la tarifa recalculados correctamente." : _ewMante._Error_Message;
            _MessageBox(cMensajeResultado, _ewMante._TituloMantenimiento, MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void ltsiModificarPreciosManuales_Click(object sender, System.EventArgs e)
        {
            // The reverse of recalculation: only manual tariffs may have their prices edited
            // directly.
            if (((Tarifa)_ewMante)._TipoCalculo != System.Convert.ToInt16(enumerations.TipoCalculoPreciosTarifa.Manual))
            {
                _MessageBox("Esta tarifa no está configurada de forma manual. Solo se pueden modificar directamente precios de tarifas manuales.",
                    "Mantenimiento de tarifas",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1
                );
                return;
            }

            // Opens the MODIFPVPTARMAN listing through a listing button, with its filters preset
            // to this tariff's code and currency.
            brinoria.botones.Clases.btListados oboton = new brinoria.botones.Clases.btListados();
            oboton._NombreListado = "MODIFPVPTARMAN";

            brinoria.listados.Clases.ConfiguradorFiltroVisual oFVisual = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
            // _Unico sets the tariff range filter to this single code.
            oFVisual._Unico = _ewMante._Codigo;
            oboton._DefaultValues.Add("txtTarifaDesdeHasta", oFVisual);

            brinoria.listados.Clases.ConfiguradorFiltroVisual oFVisual2 = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
            oFVisual2._Unico = ((Tarifa)_ewMante)._Moneda;
            oboton._DefaultValues.Add("cmbdivisa", oFVisual2);

            // PerformClick runs the button's normal click path with the defaults given above.
            oboton.PerformClick();
        }

        /// <summary>
        /// Makes the configuration page match the calculation type. It works only when that page is
        /// selected or tlEstoyEnConfiguracion forces it. Manual sends the user back to General, and
        /// the other types select their own sub-page.
        /// </summary>
        private void RevisarPaginaConfiguracion(bool tlEstoyEnConfiguracion = false)
        {
            //Si estamos en tpConfiguracion o estamos forzando que estaramos
            if (ewtcPaginas.SelectedTab == tpConfiguracion || tlEstoyEnConfiguracion)
            {
                //Tipo de cálculo Manual
                if (ewrbTipoCalculoManual0.Checked)
                {
                    this.ewtcPaginas.SelectedTab = this.tpGeneral;
                }

                //----17/04/19 Tipo Cálculo Semiautomático
                //----Tipo de cálculo Semiautomático
                else if (this.ewrbTipoCalculoSemiAutomatico1.Checked)
                {
                    this.tpSemi.BackColor = this.BackColor;
                    this.ewtabcontrolConfiguracion.SelectedTab = this.tpSemi;
                    // The adjustments panel is shared by both sub-pages and sits on the
                    // configuration page, below the inner tab control. It is moved down further
                    // for the semi-automatic page because that page's content reaches lower (215
                    // against 155).
                    this.ewPanelAjustes.Location = new System.Drawing.Point(12, 215);
                }
                //Tipo de cálculo Automático
                else if (this.ewrbTipoCalculoAutomatico2.Checked)
                {
                    this.tpAuto.BackColor = this.BackColor;
                    this.ewtabcontrolConfiguracion.SelectedTab = this.tpAuto;
                    this.ewPanelAjustes.Location = new System.Drawing.Point(12, 155);
                }
            }
            return;
        }

        private void ewchkAjusteDecimales_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the checkbox's Enabled state as well, so the range stays locked while the form
            // is read-only even if the box is checked.
            ewnudAjusteDecimalesIni.Enabled = ewnudAjusteDecimalesFin.Enabled = ewchkAjusteDecimales.Enabled && ewchkAjusteDecimales.Checked;
        }

        private void ewrbAutoModoTarBase_CheckedChanged(object sender, EventArgs e)
        {
            // Switching away from base-tariff mode disables the base code, increment and increment
            // type together.
            txtTarifaAutoBase.Enabled = ewnudAutoIncremento.Enabled = ewcomboAutoIncremento.Enabled = ewrbAutoModoTarBase4.Enabled && ewrbAutoModoTarBase4.Checked;
            // An Increment of 0 stops the spin arrows from changing a disabled value; the same
            // rule is used in ewrbSemiMargenIncremento_CheckedChanged and PrepararComboTipoMargen.
            ewnudAutoIncremento.Increment = ewnudAutoIncremento.Enabled ? 1 : 0;
        }

        private void ewrbSemiMargenIncremento_CheckedChanged(object sender, EventArgs e)
        {
            // The two semi-automatic margin options are exclusive; each handler call sets both
            // options' inputs to match the current choice.
            ewnudSemiMargenIncremento.Enabled = ewcomboSemiMargenIncremento.Enabled = ewrbSemiMargenIncremento.Enabled && ewrbSemiMargenIncremento.Checked;
            ewcomboSemiMargenTariAut.Enabled = ewrbSemiMargenTariAut.Enabled && ewrbSemiMargenTariAut.Checked;
            ewnudSemiMargenIncremento.Increment = ewnudSemiMargenIncremento.Enabled ? 1 : 0;
        }
        
        //11/07/17
        private void ewcomboAutoIncremento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check also covers direct calls that pass no sender.
            if (sender == null)
            {
                return;
            }

            ewcombobox combo = (ewcombobox)sender;
            // Index 2 is the fixed-amount entry, because the combo items follow the enum order.
            // Amounts take the tariff's decimals and the total mask range; any other index takes
            // the percentage mask.
            if (combo.SelectedIndex == 2)//Importe.
            {
                // Uses the decimals shown on screen, so a change there only takes effect the next
                // time the margin type is chosen.
                ewnudAutoIncremento.DecimalPlaces = global::System.Convert.ToInt32(ewnudDecimales.Value);
                // A NumericUpDown pulls its Value into the new Minimum–Maximum range, so switching
                // between percent and amount can change the value shown.
                ewnudAutoIncremento.Maximum = _oMascaraImporte._Rango_Max;
                ewnudAutoIncremento.Minimum = _oMascaraImporte._Rango_Min;
                ewnudAutoIncremento._Tooltip = "Decimales configurados en la tarifa actual";
            }
            else
            {
                ewnudAutoIncremento.DecimalPlaces = _oMascaraTpc._Num_Decimales;
                ewnudAutoIncremento.Maximum = _oMascaraTpc._Rango_Max;
                ewnudAutoIncremento.Minimum = _oMascaraTpc._Rango_Min;
                ewnudAutoIncremento._Tooltip = "Decimales correspondientes a la máscara de porcentajes";
            }
            ewnudAutoIncremento.ThousandsSeparator = true;
            // This sets Increment to 1 even when the field is disabled; PrepararComboTipoMargen
            // sets it again afterwards by the Enabled state.
            ewnudAutoIncremento.Increment = 1;
        }

        private void ewcomboSemiMargenIncremento_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ewcombobox combo = (ewcombobox)sender;
            // Same rules as the automatic increment handler, applied to the semi-automatic
            // increment field.
            if (combo.SelectedIndex == 2)//Importe.
            {
                ewnudSemiMargenIncremento.DecimalPlaces = global::System.Convert.ToInt32(ewnudDecimales.Value);
                ewnudSemiMargenIncremento.Maximum = _oMascaraImporte._Rango_Max;
                ewnudSemiMargenIncremento.Minimum = _oMascaraImporte._Rango_Min;
                ewnudSemiMargenIncremento._Tooltip = "Decimales configurados en la tarifa actual";
            }
            else
            {
                ewnudSemiMargenIncremento.DecimalPlaces = _oMascaraTpc._Num_Decimales;
                ewnudSemiMargenIncremento.Maximum = _oMascaraTpc._Rango_Max;
                ewnudSemiMargenIncremento.Minimum = _oMascaraTpc._Rango_Min;
                ewnudSemiMargenIncremento._Tooltip = "Decimales correspondientes a la máscara de porcentajes";
            }
            ewnudSemiMargenIncremento.ThousandsSeparator = true;
            ewnudSemiMargenIncremento.Increment = 1;
        }

        private void ewcomboSemiMargenTariAut_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the margin combos for the current calculation type and selects the tariff's
        /// stored margin. It does nothing when there is no tariff object or the type is manual.
        /// </summary>
        private void PrepararComboTipoMargen()
        {
            Dictionary<string, global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa> listTipoMargen = new Dictionary<string, global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa>();

            if (_ewMante == null)
            {
                return;
            }

            if (ewrbTipoCalculoManual0.Checked)
            {
                return;
            }

            // One entry per enum value, added in enum order, so that item positions line up with
            // the values that PrepareCombo and GuardarTipoCalculoMargen use as indexes.
            foreach (enumerations.TipoCalculoMargenPreciosTarifa item in Enum.GetValues(typeof(global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa)))
            {
                // The fixed-amount entry is labelled with a currency name instead of the enum
                // description: the company currency's name, or the tariff's own currency name when
                // its code differs.
                if (item == enumerations.TipoCalculoMargenPreciosTarifa.ImporteDivisa)
                {
                    string cNombreMonedaTarifa = ((Tarifa)_ewMante)._Moneda;

                    string cNombreDivisaTarifa = _cNombreDivisaEmpresa;
                    if (cNombreMonedaTarifa != _cDivisaEmpresa)
                    {
                        //Sacamos la divisa de la propia tarifa
                        cNombreDivisaTarifa = Divisa._ObtenerNombreDivisa(cNombreMonedaTarifa);
                    }

                    // Labels are the dictionary keys, and Dictionary.Add throws on a duplicate
                    // key, so the currency name must differ from every other entry's description.
                    listTipoMargen.Add(cNombreDivisaTarifa, item);
                }
                else
                {
                    listTipoMargen.Add(item.__GetDescription(), item);
                }
            }

            enumerations.TipoCalculoMargenPreciosTarifa eTipoCalculo;
            // Stored flags to entry: percent with _TipoMargen 1 is on purchase, percent with 2 is
            // on sale, and anything else, including percent with another _TipoMargen, is the fixed
            // amount.
            if(((Tarifa)_ewMante)._IncrementoEnPorcentage && ((Tarifa)_ewMante)._TipoMargen == 1)
            {
                eTipoCalculo = global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa.PorcentageSobreCompra;
            }
            else if (((Tarifa)_ewMante)._IncrementoEnPorcentage && ((Tarifa)_ewMante)._TipoMargen == 2)
            {
                eTipoCalculo = global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa.PorcentageSobreVenta;
            }
            else
            {
                eTipoCalculo = global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa.ImporteDivisa;
            }
            
            if (ewrbTipoCalculoSemiAutomatico1.Checked)
            {
                // Both semi-automatic combos get the same list and the same selection;
                // GuardarTipoCalculoMargen later reads only the one whose radio button is checked.
                this.PrepareCombo(ewcomboSemiMargenIncremento, listTipoMargen, eTipoCalculo);
                this.PrepareCombo(ewcomboSemiMargenTariAut, listTipoMargen, eTipoCalculo);
            }
            else if (ewrbTipoCalculoAutomatico2.Checked)
            {
                this.PrepareCombo(ewcomboAutoIncremento, listTipoMargen, eTipoCalculo);
            }

            // Setting the combos fires their SelectedIndexChanged handlers, which set Increment to
            // 1. These lines run afterwards so disabled fields go back to 0.
            ewnudAutoIncremento.Increment = ewnudAutoIncremento.Enabled ? 1 : 0;
            ewnudSemiMargenIncremento.Increment = ewnudSemiMargenIncremento.Enabled ? 1 : 0;
        }

        /// <summary>
        /// Fills one combo from the label-to-margin pairs and selects the stored margin. The
        /// selected index is the enum's numeric value, so that value must be a valid position in
        /// the list, or setting SelectedIndex throws.
        /// </summary>
        private void PrepareCombo(ewcombobox toCombobox, Dictionary<string, global::brinoria.enumerations.TipoCalculoMargenPreciosTarifa> toListTipoMargen, enumerations.TipoCalculoMargenPreciosTarifa loTipoMargen)
        {

            toCombobox.DisplayMember = "Key";
            toCombobox.ValueMember = "Value";
            // ToList gives a list of KeyValuePair, which is why DisplayMember and ValueMember name
            // Key and Value.
            toCombobox.DataSource = toListTipoMargen.ToList();

            Int16 nPosSeleccionada = System.Convert.ToInt16(loTipoMargen);

            toCombobox.SelectedIndex = nPosSeleccionada;
        }

        private void ewrbSemiMargenTariAut_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing "margin of the automatic tariffs" drops the fixed increment, both on screen
            // and in the tariff, and resets the increment combo to its first entry.
            if (this.ewrbSemiMargenTariAut.Checked)
            {
                this.ewnudSemiMargenIncremento.Value = 0;
                this.ewcomboSemiMargenIncremento.SelectedIndex = 0;
                ((Tarifa)_ewMante)._Incremento = 0;
            }
        }

        private void ewrbAutoModoTarAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing configurable automatic mode clears the base tariff and increment in the
            // tariff and on screen, and marks the increment as a percentage.
            if (this.ewrbAutoModoTarAuto3.Checked)
            {
                this.ewnudAutoIncremento.Value = 0;
                this.txtTarifaAutoBase._Codigo = "";
                this.ewcomboAutoIncremento.SelectedIndex = 0;
                ((Tarifa)_ewMante)._TarifaBase = "";
                ((Tarifa)_ewMante)._Incremento = 0;
                ((Tarifa)_ewMante)._IncrementoEnPorcentage = true;
            }
        }

        private void ewrbTipoCalculoSemiAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            // Only the button being checked rebuilds the combos, so a switch of type, which
            // unchecks one button and checks another, rebuilds them once.
            if (ewrbTipoCalculoSemiAutomatico1.Checked)
            {
                PrepararComboTipoMargen();
            }
        }
        private void ewrbTipoCalculoAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the semi-automatic handler: rebuild only when this option becomes
            // checked.
            if (ewrbTipoCalculoAutomatico2.Checked)
            {
                PrepararComboTipoMargen();
            }
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only during an explicit
            // Dispose call, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the controls and the rest of the form.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTarifas));
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabelDecimales = new brinoria.objetos.ewlabel();
            this.ewrbgTipoCalculo = new brinoria.objetos.ewradiobuttonGroup();
            this.ewPanelTituloTipoCalculo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewrbTipoCalculoAutomatico2 = new brinoria.objetos.ewradiobutton();
            this.ewrbTipoCalculoSemiAutomatico1 = new brinoria.objetos.ewradiobutton();
            this.ewrbTipoCalculoManual0 = new brinoria.objetos.ewradiobutton();
            this.ewnudDecimales = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTituloCaracteristicas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelDivisa = new brinoria.objetos.ewlabel();
            this.ewcheckboxIvaInc = new brinoria.objetos.ewcheckbox();
            this.txtDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.tpConfiguracion = new System.Windows.Forms.TabPage();
            this.ewPanelAjustes = new brinoria.objetos.ewpanel();
            this.ewlabelAjustes = new brinoria.objetos.ewlabel();
            this.ewPanelTituloAjustes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewnudPrecioMinimo = new brinoria.objetos.ewnumericupdown();
            this.ewnudAjusteDecimalesFin = new brinoria.objetos.ewnumericupdown();
            this.ewchkAjusteDecimales = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewnudAjusteDecimalesIni = new brinoria.objetos.ewnumericupdown();
            this.ewtabcontrolConfiguracion = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tpSemi = new System.Windows.Forms.TabPage();
            this.ewrbgModoCalculoSemi = new brinoria.objetos.ewradiobuttonGroup();
            this.ewrbSemiModoUltCoste2 = new brinoria.objetos.ewradiobutton();
            this.ewrbSemiModoTarifaProv5 = new brinoria.objetos.ewradiobutton();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewcomboSemiMargenTariAut = new brinoria.objetos.ewcombobox();
            this.ewcomboSemiMargenIncremento = new brinoria.objetos.ewcombobox();
            this.ewnudSemiMargenIncremento = new brinoria.objetos.ewnumericupdown();
            this.ewrbSemiMargenTariAut = new brinoria.objetos.ewradiobutton();
            this.ewrbSemiMargenIncremento = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloTipoSemiMargen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloSemiModo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpAuto = new System.Windows.Forms.TabPage();
            this.btManteCnfTarAuto = new brinoria.botones.btMante();
            this.ewbtInfo = new brinoria.objetos.ewbutton();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtTarifaAutoBase = new brinoria.txtbox.UserControls.txtTarifa();
            this.ewrbgModoCalculoAuto = new brinoria.objetos.ewradiobuttonGroup();
            this.ewrbAutoModoTarAuto3 = new brinoria.objetos.ewradiobutton();
            this.ewrbAutoModoTarBase4 = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloAutoModo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcomboAutoIncremento = new brinoria.objetos.ewcombobox();
            this.ewnudAutoIncremento = new brinoria.objetos.ewnumericupdown();
            this.ewnudSemiAjusteDecimalesIni = new brinoria.objetos.ewnumericupdown();
            this.ewnudSemiPrecioMinimo = new brinoria.objetos.ewnumericupdown();
            this.ewradiobutton1 = new brinoria.objetos.ewradiobutton();
            this.ewnumericupdown1 = new brinoria.objetos.ewnumericupdown();
            this.ewcombobox1 = new brinoria.objetos.ewcombobox();
            this.ewrbSemiMargenFijo = new brinoria.objetos.ewradiobutton();
            this.ewrbManual = new brinoria.objetos.ewradiobutton();
            this.ewrbSemiAutomatico = new brinoria.objetos.ewradiobutton();
            this.ewrbAutomatico = new brinoria.objetos.ewradiobutton();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewrbgTipoCalculo.SuspendLayout();
            this.ewPanelTituloTipoCalculo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudDecimales)).BeginInit();
            this.ewPanelTituloCaracteristicas.SuspendLayout();
            this.tpConfiguracion.SuspendLayout();
            this.ewPanelAjustes.SuspendLayout();
            this.ewPanelTituloAjustes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrecioMinimo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAjusteDecimalesFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAjusteDecimalesIni)).BeginInit();
            this.ewtabcontrolConfiguracion.SuspendLayout();
            this.tpSemi.SuspendLayout();
            this.ewrbgModoCalculoSemi.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiMargenIncremento)).BeginInit();
            this.ewPanelTituloTipoSemiMargen.SuspendLayout();
            this.ewPanelTituloSemiModo.SuspendLayout();
            this.tpAuto.SuspendLayout();
            this.ewrbgModoCalculoAuto.SuspendLayout();
            this.ewPanelTituloAutoModo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAutoIncremento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiAjusteDecimalesIni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiPrecioMinimo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(661, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(653, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpConfiguracion);
            this.ewtcPaginas.Size = new System.Drawing.Size(661, 343);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpConfiguracion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewpanel1);
            this.tpGeneral.Size = new System.Drawing.Size(653, 311);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(661, 515);
            this._oToolStripContainer.Size = new System.Drawing.Size(661, 562);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(1464, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(1464, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1489, 1);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabelDecimales);
            this.ewpanel1.Controls.Add(this.ewrbgTipoCalculo);
            this.ewpanel1.Controls.Add(this.ewnudDecimales);
            this.ewpanel1.Controls.Add(this.ewPanelTituloCaracteristicas);
            this.ewpanel1.Controls.Add(this.ewlabelDivisa);
            this.ewpanel1.Controls.Add(this.ewcheckboxIvaInc);
            this.ewpanel1.Controls.Add(this.txtDivisa);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(647, 305);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewlabelDecimales
            // 
            this.ewlabelDecimales.AutoSize = true;
            this.ewlabelDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDecimales.Location = new System.Drawing.Point(22, 208);
            this.ewlabelDecimales.Name = "ewlabelDecimales";
            this.ewlabelDecimales.Size = new System.Drawing.Size(67, 17);
            this.ewlabelDecimales.TabIndex = 2;
            this.ewlabelDecimales.Text = "Decimales";
            // 
            // ewrbgTipoCalculo
            // 
            this.ewrbgTipoCalculo._SelectedItemIndex = 0;
            this.ewrbgTipoCalculo._Tooltip = "";
            this.ewrbgTipoCalculo.Controls.Add(this.ewPanelTituloTipoCalculo);
            this.ewrbgTipoCalculo.Controls.Add(this.ewrbTipoCalculoAutomatico2);
            this.ewrbgTipoCalculo.Controls.Add(this.ewrbTipoCalculoSemiAutomatico1);
            this.ewrbgTipoCalculo.Controls.Add(this.ewrbTipoCalculoManual0);
            this.ewrbgTipoCalculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbgTipoCalculo.Location = new System.Drawing.Point(0, 0);
            this.ewrbgTipoCalculo.Name = "ewrbgTipoCalculo";
            this.ewrbgTipoCalculo.Size = new System.Drawing.Size(647, 127);
            this.ewrbgTipoCalculo.TabIndex = 1;
            // 
            // ewPanelTituloTipoCalculo
            // 
            this.ewPanelTituloTipoCalculo._Panel.AllowDrop = true;
            this.ewPanelTituloTipoCalculo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoCalculo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoCalculo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoCalculo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTipoCalculo._Panel.Name = "_Panel";
            this.ewPanelTituloTipoCalculo._Panel.Size = new System.Drawing.Size(604, 27);
            this.ewPanelTituloTipoCalculo._Panel.TabIndex = 1;
            this.ewPanelTituloTipoCalculo._Titulo = "Tipo de cálculo de precios de la tarifa";
            this.ewPanelTituloTipoCalculo.AllowDrop = true;
            this.ewPanelTituloTipoCalculo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoCalculo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoCalculo.Location = new System.Drawing.Point(14, 14);
            this.ewPanelTituloTipoCalculo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoCalculo.Name = "ewPanelTituloTipoCalculo";
            this.ewPanelTituloTipoCalculo.Size = new System.Drawing.Size(604, 27);
            this.ewPanelTituloTipoCalculo.TabIndex = 5;
            // 
            // ewrbTipoCalculoAutomatico2
            // 
            this.ewrbTipoCalculoAutomatico2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbTipoCalculoAutomatico2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbTipoCalculoAutomatico2.AutoSize = true;
            this.ewrbTipoCalculoAutomatico2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbTipoCalculoAutomatico2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbTipoCalculoAutomatico2.Location = new System.Drawing.Point(25, 102);
            this.ewrbTipoCalculoAutomatico2.Name = "ewrbTipoCalculoAutomatico2";
            this.ewrbTipoCalculoAutomatico2.Size = new System.Drawing.Size(459, 21);
            this.ewrbTipoCalculoAutomatico2.TabIndex = 2;
            this.ewrbTipoCalculoAutomatico2.Text = "Automático - Los precios se calculan automáticamente al realizar compras";
            this.ewrbTipoCalculoAutomatico2.UseVisualStyleBackColor = true;
            this.ewrbTipoCalculoAutomatico2.CheckedChanged += new System.EventHandler(this.ewrbTipoCalculoAutomatico_CheckedChanged);
            // 
            // ewrbTipoCalculoSemiAutomatico1
            // 
            this.ewrbTipoCalculoSemiAutomatico1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbTipoCalculoSemiAutomatico1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbTipoCalculoSemiAutomatico1.AutoSize = true;
            this.ewrbTipoCalculoSemiAutomatico1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbTipoCalculoSemiAutomatico1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbTipoCalculoSemiAutomatico1.Location = new System.Drawing.Point(25, 76);
            this.ewrbTipoCalculoSemiAutomatico1.Name = "ewrbTipoCalculoSemiAutomatico1";
            this.ewrbTipoCalculoSemiAutomatico1.Size = new System.Drawing.Size(597, 21);
            this.ewrbTipoCalculoSemiAutomatico1.TabIndex = 1;
            this.ewrbTipoCalculoSemiAutomatico1.Text = "Semi automático - Los precios se calculan al ejecutar proceso de cálculo de precio" +
    "s manualmente";
            this.ewrbTipoCalculoSemiAutomatico1.UseVisualStyleBackColor = true;
            this.ewrbTipoCalculoSemiAutomatico1.CheckedChanged += new System.EventHandler(this.ewrbTipoCalculoSemiAutomatico_CheckedChanged);
            // 
            // ewrbTipoCalculoManual0
            // 
            this.ewrbTipoCalculoManual0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbTipoCalculoManual0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbTipoCalculoManual0.AutoSize = true;
            this.ewrbTipoCalculoManual0.Checked = true;
            this.ewrbTipoCalculoManual0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbTipoCalculoManual0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbTipoCalculoManual0.Location = new System.Drawing.Point(25, 49);
            this.ewrbTipoCalculoManual0.Name = "ewrbTipoCalculoManual0";
            this.ewrbTipoCalculoManual0.Size = new System.Drawing.Size(295, 21);
            this.ewrbTipoCalculoManual0.TabIndex = 0;
            this.ewrbTipoCalculoManual0.TabStop = true;
            this.ewrbTipoCalculoManual0.Text = "Manual - Los precios se definen manualmente";
            this.ewrbTipoCalculoManual0.UseVisualStyleBackColor = true;
            // 
            // ewnudDecimales
            // 
            this.ewnudDecimales._ErrorValidation = false;
            this.ewnudDecimales._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudDecimales._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudDecimales._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudDecimales._ReadOnly = false;
            this.ewnudDecimales._SelectOnEntry = false;
            this.ewnudDecimales._Tooltip = "";
            this.ewnudDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudDecimales.Location = new System.Drawing.Point(105, 206);
            this.ewnudDecimales.Name = "ewnudDecimales";
            this.ewnudDecimales.Size = new System.Drawing.Size(56, 24);
            this.ewnudDecimales.TabIndex = 3;
            this.ewnudDecimales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudDecimales.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloCaracteristicas
            // 
            this.ewPanelTituloCaracteristicas._Panel.AllowDrop = true;
            this.ewPanelTituloCaracteristicas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCaracteristicas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCaracteristicas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCaracteristicas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCaracteristicas._Panel.Name = "_Panel";
            this.ewPanelTituloCaracteristicas._Panel.Size = new System.Drawing.Size(604, 27);
            this.ewPanelTituloCaracteristicas._Panel.TabIndex = 1;
            this.ewPanelTituloCaracteristicas._Titulo = "Características de la tarifa";
            this.ewPanelTituloCaracteristicas.AllowDrop = true;
            this.ewPanelTituloCaracteristicas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCaracteristicas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCaracteristicas.Location = new System.Drawing.Point(14, 133);
            this.ewPanelTituloCaracteristicas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCaracteristicas.Name = "ewPanelTituloCaracteristicas";
            this.ewPanelTituloCaracteristicas.Size = new System.Drawing.Size(604, 27);
            this.ewPanelTituloCaracteristicas.TabIndex = 6;
            // 
            // ewlabelDivisa
            // 
            this.ewlabelDivisa.AutoSize = true;
            this.ewlabelDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDivisa.Location = new System.Drawing.Point(22, 174);
            this.ewlabelDivisa.Name = "ewlabelDivisa";
            this.ewlabelDivisa.Size = new System.Drawing.Size(46, 17);
            this.ewlabelDivisa.TabIndex = 0;
            this.ewlabelDivisa.Text = "Divisa ";
            // 
            // ewcheckboxIvaInc
            // 
            this.ewcheckboxIvaInc._GuardarEnSettings = false;
            this.ewcheckboxIvaInc._OpcionConfiguracion = "";
            this.ewcheckboxIvaInc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxIvaInc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxIvaInc.AutoSize = true;
            this.ewcheckboxIvaInc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxIvaInc.Location = new System.Drawing.Point(25, 239);
            this.ewcheckboxIvaInc.Name = "ewcheckboxIvaInc";
            this.ewcheckboxIvaInc.Size = new System.Drawing.Size(155, 21);
            this.ewcheckboxIvaInc.TabIndex = 4;
            this.ewcheckboxIvaInc.Text = "Tarifa con IVA incluido";
            this.ewcheckboxIvaInc.UseVisualStyleBackColor = true;
            // 
            // txtDivisa
            // 
            this.txtDivisa._Alto_Despleg_Combo = 106;
            this.txtDivisa._Ancho_Despleg_Combo = 161;
            this.txtDivisa._AnchoCombo = 0;
            this.txtDivisa._Autoload_Mante_FirstValue = false;
            this.txtDivisa._CaracterAncho = ' ';
            this.txtDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDivisa._CrearManteSiCodigoNoExiste = true;
            this.txtDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDivisa._ListaTodosCodigos")));
            this.txtDivisa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtDivisa._Mostrar_Mensaje = true;
            this.txtDivisa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtDivisa._Relleno = '0';
            this.txtDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDivisa._Valor_Vacio = true;
            this.txtDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDivisa.Location = new System.Drawing.Point(105, 172);
            this.txtDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.txtDivisa.Name = "txtDivisa";
            this.txtDivisa.Size = new System.Drawing.Size(188, 25);
            this.txtDivisa.TabIndex = 1;
            // 
            // tpConfiguracion
            // 
            this.tpConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfiguracion.Controls.Add(this.ewPanelAjustes);
            this.tpConfiguracion.Controls.Add(this.ewtabcontrolConfiguracion);
            this.tpConfiguracion.Location = new System.Drawing.Point(4, 28);
            this.tpConfiguracion.Name = "tpConfiguracion";
            this.tpConfiguracion.Size = new System.Drawing.Size(629, 175);
            this.tpConfiguracion.TabIndex = 1;
            this.tpConfiguracion.Text = "Configuración";
            // 
            // ewPanelAjustes
            // 
            this.ewPanelAjustes.Controls.Add(this.ewlabelAjustes);
            this.ewPanelAjustes.Controls.Add(this.ewPanelTituloAjustes);
            this.ewPanelAjustes.Controls.Add(this.ewnudPrecioMinimo);
            this.ewPanelAjustes.Controls.Add(this.ewnudAjusteDecimalesFin);
            this.ewPanelAjustes.Controls.Add(this.ewchkAjusteDecimales);
            this.ewPanelAjustes.Controls.Add(this.ewlabel1);
            this.ewPanelAjustes.Controls.Add(this.ewnudAjusteDecimalesIni);
            this.ewPanelAjustes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelAjustes.Location = new System.Drawing.Point(14, 245);
            this.ewPanelAjustes.Name = "ewPanelAjustes";
            this.ewPanelAjustes.Size = new System.Drawing.Size(628, 103);
            this.ewPanelAjustes.TabIndex = 1;
            // 
            // ewlabelAjustes
            // 
            this.ewlabelAjustes.AutoSize = true;
            this.ewlabelAjustes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAjustes.Location = new System.Drawing.Point(300, 42);
            this.ewlabelAjustes.Name = "ewlabelAjustes";
            this.ewlabelAjustes.Size = new System.Drawing.Size(16, 17);
            this.ewlabelAjustes.TabIndex = 21;
            this.ewlabelAjustes.Text = "o";
            // 
            // ewPanelTituloAjustes
            // 
            this.ewPanelTituloAjustes._Panel.AllowDrop = true;
            this.ewPanelTituloAjustes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAjustes._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAjustes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAjustes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAjustes._Panel.Name = "_Panel";
            this.ewPanelTituloAjustes._Panel.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloAjustes._Panel.TabIndex = 1;
            this.ewPanelTituloAjustes._Titulo = "Ajuste de precios de la tarifa";
            this.ewPanelTituloAjustes.AllowDrop = true;
            this.ewPanelTituloAjustes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAjustes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAjustes.Location = new System.Drawing.Point(1, 2);
            this.ewPanelTituloAjustes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAjustes.Name = "ewPanelTituloAjustes";
            this.ewPanelTituloAjustes.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloAjustes.TabIndex = 17;
            // 
            // ewnudPrecioMinimo
            // 
            this.ewnudPrecioMinimo._ErrorValidation = false;
            this.ewnudPrecioMinimo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudPrecioMinimo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudPrecioMinimo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudPrecioMinimo._ReadOnly = false;
            this.ewnudPrecioMinimo._SelectOnEntry = false;
            this.ewnudPrecioMinimo._Tooltip = "";
            this.ewnudPrecioMinimo.DecimalPlaces = 2;
            this.ewnudPrecioMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudPrecioMinimo.Location = new System.Drawing.Point(102, 74);
            this.ewnudPrecioMinimo.Name = "ewnudPrecioMinimo";
            this.ewnudPrecioMinimo.Size = new System.Drawing.Size(123, 24);
            this.ewnudPrecioMinimo.TabIndex = 12;
            this.ewnudPrecioMinimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudPrecioMinimo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudAjusteDecimalesFin
            // 
            this.ewnudAjusteDecimalesFin._ErrorValidation = false;
            this.ewnudAjusteDecimalesFin._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudAjusteDecimalesFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudAjusteDecimalesFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudAjusteDecimalesFin._ReadOnly = false;
            this.ewnudAjusteDecimalesFin._SelectOnEntry = false;
            this.ewnudAjusteDecimalesFin._Tooltip = "";
            this.ewnudAjusteDecimalesFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudAjusteDecimalesFin.Location = new System.Drawing.Point(319, 41);
            this.ewnudAjusteDecimalesFin.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnudAjusteDecimalesFin.Name = "ewnudAjusteDecimalesFin";
            this.ewnudAjusteDecimalesFin.Size = new System.Drawing.Size(48, 24);
            this.ewnudAjusteDecimalesFin.TabIndex = 20;
            this.ewnudAjusteDecimalesFin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudAjusteDecimalesFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewchkAjusteDecimales
            // 
            this.ewchkAjusteDecimales._GuardarEnSettings = false;
            this.ewchkAjusteDecimales._OpcionConfiguracion = "";
            this.ewchkAjusteDecimales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAjusteDecimales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAjusteDecimales.AutoSize = true;
            this.ewchkAjusteDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAjusteDecimales.Location = new System.Drawing.Point(11, 41);
            this.ewchkAjusteDecimales.Name = "ewchkAjusteDecimales";
            this.ewchkAjusteDecimales.Size = new System.Drawing.Size(232, 21);
            this.ewchkAjusteDecimales.TabIndex = 18;
            this.ewchkAjusteDecimales.Text = "Redondear decimales de la tarifa a";
            this.ewchkAjusteDecimales.UseVisualStyleBackColor = true;
            this.ewchkAjusteDecimales.CheckedChanged += new System.EventHandler(this.ewchkAjusteDecimales_CheckedChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(7, 76);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(91, 17);
            this.ewlabel1.TabIndex = 13;
            this.ewlabel1.Text = "Precio mínimo";
            // 
            // ewnudAjusteDecimalesIni
            // 
            this.ewnudAjusteDecimalesIni._ErrorValidation = false;
            this.ewnudAjusteDecimalesIni._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudAjusteDecimalesIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudAjusteDecimalesIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudAjusteDecimalesIni._ReadOnly = false;
            this.ewnudAjusteDecimalesIni._SelectOnEntry = false;
            this.ewnudAjusteDecimalesIni._Tooltip = "";
            this.ewnudAjusteDecimalesIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudAjusteDecimalesIni.Location = new System.Drawing.Point(246, 41);
            this.ewnudAjusteDecimalesIni.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnudAjusteDecimalesIni.Name = "ewnudAjusteDecimalesIni";
            this.ewnudAjusteDecimalesIni.Size = new System.Drawing.Size(48, 24);
            this.ewnudAjusteDecimalesIni.TabIndex = 19;
            this.ewnudAjusteDecimalesIni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudAjusteDecimalesIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewtabcontrolConfiguracion
            // 
            this.ewtabcontrolConfiguracion._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolConfiguracion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolConfiguracion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolConfiguracion.Controls.Add(this.tpSemi);
            this.ewtabcontrolConfiguracion.Controls.Add(this.tpAuto);
            this.ewtabcontrolConfiguracion.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtabcontrolConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolConfiguracion.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolConfiguracion.Multiline = true;
            this.ewtabcontrolConfiguracion.Name = "ewtabcontrolConfiguracion";
            this.ewtabcontrolConfiguracion.SelectedIndex = 0;
            this.ewtabcontrolConfiguracion.Size = new System.Drawing.Size(629, 239);
            this.ewtabcontrolConfiguracion.TabIndex = 0;
            // 
            // tpSemi
            // 
            this.tpSemi.BackColor = System.Drawing.SystemColors.Control;
            this.tpSemi.Controls.Add(this.ewrbgModoCalculoSemi);
            this.tpSemi.Controls.Add(this.ewpanel3);
            this.tpSemi.Controls.Add(this.ewPanelTituloTipoSemiMargen);
            this.tpSemi.Controls.Add(this.ewPanelTituloSemiModo);
            this.tpSemi.Location = new System.Drawing.Point(4, 25);
            this.tpSemi.Name = "tpSemi";
            this.tpSemi.Padding = new System.Windows.Forms.Padding(3);
            this.tpSemi.Size = new System.Drawing.Size(621, 210);
            this.tpSemi.TabIndex = 0;
            // 
            // ewrbgModoCalculoSemi
            // 
            this.ewrbgModoCalculoSemi._SelectedItemIndex = 2;
            this.ewrbgModoCalculoSemi._Tooltip = "";
            this.ewrbgModoCalculoSemi.Controls.Add(this.ewrbSemiModoUltCoste2);
            this.ewrbgModoCalculoSemi.Controls.Add(this.ewrbSemiModoTarifaProv5);
            this.ewrbgModoCalculoSemi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbgModoCalculoSemi.Location = new System.Drawing.Point(21, 39);
            this.ewrbgModoCalculoSemi.Name = "ewrbgModoCalculoSemi";
            this.ewrbgModoCalculoSemi.Size = new System.Drawing.Size(610, 56);
            this.ewrbgModoCalculoSemi.TabIndex = 2;
            // 
            // ewrbSemiModoUltCoste2
            // 
            this.ewrbSemiModoUltCoste2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiModoUltCoste2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiModoUltCoste2.AutoSize = true;
            this.ewrbSemiModoUltCoste2.Checked = true;
            this.ewrbSemiModoUltCoste2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiModoUltCoste2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiModoUltCoste2.Location = new System.Drawing.Point(2, 3);
            this.ewrbSemiModoUltCoste2.Name = "ewrbSemiModoUltCoste2";
            this.ewrbSemiModoUltCoste2.Size = new System.Drawing.Size(266, 21);
            this.ewrbSemiModoUltCoste2.TabIndex = 0;
            this.ewrbSemiModoUltCoste2.TabStop = true;
            this.ewrbSemiModoUltCoste2.Text = "Según precio de último coste del artículo";
            this.ewrbSemiModoUltCoste2.UseVisualStyleBackColor = true;
            // 
            // ewrbSemiModoTarifaProv5
            // 
            this.ewrbSemiModoTarifaProv5._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiModoTarifaProv5._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiModoTarifaProv5.AutoSize = true;
            this.ewrbSemiModoTarifaProv5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiModoTarifaProv5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiModoTarifaProv5.Location = new System.Drawing.Point(2, 27);
            this.ewrbSemiModoTarifaProv5.Name = "ewrbSemiModoTarifaProv5";
            this.ewrbSemiModoTarifaProv5.Size = new System.Drawing.Size(349, 21);
            this.ewrbSemiModoTarifaProv5.TabIndex = 1;
            this.ewrbSemiModoTarifaProv5.Text = "Según tarifa de proveedor predeterminado del artículo";
            this.ewrbSemiModoTarifaProv5.UseVisualStyleBackColor = true;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewcomboSemiMargenTariAut);
            this.ewpanel3.Controls.Add(this.ewcomboSemiMargenIncremento);
            this.ewpanel3.Controls.Add(this.ewnudSemiMargenIncremento);
            this.ewpanel3.Controls.Add(this.ewrbSemiMargenTariAut);
            this.ewpanel3.Controls.Add(this.ewrbSemiMargenIncremento);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(14, 130);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(501, 71);
            this.ewpanel3.TabIndex = 21;
            // 
            // ewcomboSemiMargenTariAut
            // 
            this.ewcomboSemiMargenTariAut._ErrorValidation = false;
            this.ewcomboSemiMargenTariAut._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboSemiMargenTariAut._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboSemiMargenTariAut.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboSemiMargenTariAut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboSemiMargenTariAut.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboSemiMargenTariAut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboSemiMargenTariAut.FormattingEnabled = true;
            this.ewcomboSemiMargenTariAut.Location = new System.Drawing.Point(265, 42);
            this.ewcomboSemiMargenTariAut.Name = "ewcomboSemiMargenTariAut";
            this.ewcomboSemiMargenTariAut.Size = new System.Drawing.Size(142, 24);
            this.ewcomboSemiMargenTariAut.TabIndex = 4;
            this.ewcomboSemiMargenTariAut.SelectedIndexChanged += new System.EventHandler(this.ewcomboSemiMargenTariAut_SelectedIndexChanged);
            // 
            // ewcomboSemiMargenIncremento
            // 
            this.ewcomboSemiMargenIncremento._ErrorValidation = false;
            this.ewcomboSemiMargenIncremento._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboSemiMargenIncremento._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboSemiMargenIncremento.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboSemiMargenIncremento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboSemiMargenIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboSemiMargenIncremento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboSemiMargenIncremento.FormattingEnabled = true;
            this.ewcomboSemiMargenIncremento.Location = new System.Drawing.Point(265, 8);
            this.ewcomboSemiMargenIncremento.Name = "ewcomboSemiMargenIncremento";
            this.ewcomboSemiMargenIncremento.Size = new System.Drawing.Size(142, 24);
            this.ewcomboSemiMargenIncremento.TabIndex = 2;
            this.ewcomboSemiMargenIncremento.SelectedIndexChanged += new System.EventHandler(this.ewcomboSemiMargenIncremento_SelectedIndexChanged);
            // 
            // ewnudSemiMargenIncremento
            // 
            this.ewnudSemiMargenIncremento._ErrorValidation = false;
            this.ewnudSemiMargenIncremento._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudSemiMargenIncremento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudSemiMargenIncremento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudSemiMargenIncremento._ReadOnly = false;
            this.ewnudSemiMargenIncremento._SelectOnEntry = false;
            this.ewnudSemiMargenIncremento._Tooltip = "";
            this.ewnudSemiMargenIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudSemiMargenIncremento.Location = new System.Drawing.Point(146, 8);
            this.ewnudSemiMargenIncremento.Name = "ewnudSemiMargenIncremento";
            this.ewnudSemiMargenIncremento.Size = new System.Drawing.Size(113, 24);
            this.ewnudSemiMargenIncremento.TabIndex = 1;
            this.ewnudSemiMargenIncremento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudSemiMargenIncremento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewrbSemiMargenTariAut
            // 
            this.ewrbSemiMargenTariAut._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiMargenTariAut._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiMargenTariAut.AutoSize = true;
            this.ewrbSemiMargenTariAut.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiMargenTariAut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiMargenTariAut.Location = new System.Drawing.Point(9, 43);
            this.ewrbSemiMargenTariAut.Name = "ewrbSemiMargenTariAut";
            this.ewrbSemiMargenTariAut.Size = new System.Drawing.Size(225, 21);
            this.ewrbSemiMargenTariAut.TabIndex = 3;
            this.ewrbSemiMargenTariAut.Text = "Margen de las tarifas automáticas";
            this.ewrbSemiMargenTariAut.UseVisualStyleBackColor = true;
            this.ewrbSemiMargenTariAut.CheckedChanged += new System.EventHandler(this.ewrbSemiMargenTariAut_CheckedChanged);
            // 
            // ewrbSemiMargenIncremento
            // 
            this.ewrbSemiMargenIncremento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiMargenIncremento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiMargenIncremento.AutoSize = true;
            this.ewrbSemiMargenIncremento.Checked = true;
            this.ewrbSemiMargenIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiMargenIncremento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiMargenIncremento.Location = new System.Drawing.Point(9, 8);
            this.ewrbSemiMargenIncremento.Name = "ewrbSemiMargenIncremento";
            this.ewrbSemiMargenIncremento.Size = new System.Drawing.Size(122, 21);
            this.ewrbSemiMargenIncremento.TabIndex = 0;
            this.ewrbSemiMargenIncremento.TabStop = true;
            this.ewrbSemiMargenIncremento.Text = "Incremento (+/-)";
            this.ewrbSemiMargenIncremento.UseVisualStyleBackColor = true;
            this.ewrbSemiMargenIncremento.CheckedChanged += new System.EventHandler(this.ewrbSemiMargenIncremento_CheckedChanged);
            // 
            // ewPanelTituloTipoSemiMargen
            // 
            this.ewPanelTituloTipoSemiMargen._Panel.AllowDrop = true;
            this.ewPanelTituloTipoSemiMargen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoSemiMargen._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoSemiMargen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoSemiMargen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTipoSemiMargen._Panel.Name = "_Panel";
            this.ewPanelTituloTipoSemiMargen._Panel.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloTipoSemiMargen._Panel.TabIndex = 1;
            this.ewPanelTituloTipoSemiMargen._Titulo = "Tipo de margen";
            this.ewPanelTituloTipoSemiMargen.AllowDrop = true;
            this.ewPanelTituloTipoSemiMargen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoSemiMargen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoSemiMargen.Location = new System.Drawing.Point(12, 99);
            this.ewPanelTituloTipoSemiMargen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoSemiMargen.Name = "ewPanelTituloTipoSemiMargen";
            this.ewPanelTituloTipoSemiMargen.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloTipoSemiMargen.TabIndex = 5;
            // 
            // ewPanelTituloSemiModo
            // 
            this.ewPanelTituloSemiModo._Panel.AllowDrop = true;
            this.ewPanelTituloSemiModo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSemiModo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSemiModo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSemiModo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloSemiModo._Panel.Name = "_Panel";
            this.ewPanelTituloSemiModo._Panel.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloSemiModo._Panel.TabIndex = 1;
            this.ewPanelTituloSemiModo._Titulo = "Modo de cálculo de precios semi automáticos";
            this.ewPanelTituloSemiModo.AllowDrop = true;
            this.ewPanelTituloSemiModo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSemiModo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSemiModo.Location = new System.Drawing.Point(13, 10);
            this.ewPanelTituloSemiModo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSemiModo.Name = "ewPanelTituloSemiModo";
            this.ewPanelTituloSemiModo.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloSemiModo.TabIndex = 0;
            // 
            // tpAuto
            // 
            this.tpAuto.BackColor = System.Drawing.SystemColors.Control;
            this.tpAuto.Controls.Add(this.btManteCnfTarAuto);
            this.tpAuto.Controls.Add(this.ewbtInfo);
            this.tpAuto.Controls.Add(this.ewlabel3);
            this.tpAuto.Controls.Add(this.txtTarifaAutoBase);
            this.tpAuto.Controls.Add(this.ewrbgModoCalculoAuto);
            this.tpAuto.Controls.Add(this.ewPanelTituloAutoModo);
            this.tpAuto.Controls.Add(this.ewcomboAutoIncremento);
            this.tpAuto.Controls.Add(this.ewnudAutoIncremento);
            this.tpAuto.Location = new System.Drawing.Point(4, 25);
            this.tpAuto.Name = "tpAuto";
            this.tpAuto.Padding = new System.Windows.Forms.Padding(3);
            this.tpAuto.Size = new System.Drawing.Size(621, 210);
            this.tpAuto.TabIndex = 1;
            // 
            // btManteCnfTarAuto
            // 
            this.btManteCnfTarAuto._Codigo = null;
            this.btManteCnfTarAuto._CrearNuevoCodigo = false;
            this.btManteCnfTarAuto._Form = null;
            this.btManteCnfTarAuto._NombreManteNet = "TCPS";
            this.btManteCnfTarAuto._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteCnfTarAuto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteCnfTarAuto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteCnfTarAuto._ShowDialog = false;
            this.btManteCnfTarAuto._Tooltip = "Acceso a configuración de tarifas automáticas";
            this.btManteCnfTarAuto.FlatAppearance.BorderSize = 0;
            this.btManteCnfTarAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteCnfTarAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteCnfTarAuto.Image = ((System.Drawing.Image)(resources.GetObject("btManteCnfTarAuto.Image")));
            this.btManteCnfTarAuto.Location = new System.Drawing.Point(225, 114);
            this.btManteCnfTarAuto.Name = "btManteCnfTarAuto";
            this.btManteCnfTarAuto.Size = new System.Drawing.Size(21, 23);
            this.btManteCnfTarAuto.TabIndex = 25;
            this.btManteCnfTarAuto.UseVisualStyleBackColor = true;
            // 
            // ewbtInfo
            // 
            this.ewbtInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtInfo._Tooltip = "";
            this.ewbtInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtInfo.Location = new System.Drawing.Point(249, 114);
            this.ewbtInfo.Name = "ewbtInfo";
            this.ewbtInfo.Size = new System.Drawing.Size(21, 23);
            this.ewbtInfo.TabIndex = 26;
            this.ewbtInfo.UseVisualStyleBackColor = true;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(45, 81);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(104, 17);
            this.ewlabel3.TabIndex = 24;
            this.ewlabel3.Text = "Incremento (+/-)";
            // 
            // txtTarifaAutoBase
            // 
            this.txtTarifaAutoBase._Alto_Despleg_Combo = 106;
            this.txtTarifaAutoBase._Ancho_Despleg_Combo = 197;
            this.txtTarifaAutoBase._AnchoCombo = 0;
            this.txtTarifaAutoBase._Autoload_Mante_FirstValue = false;
            this.txtTarifaAutoBase._CaracterAncho = ' ';
            this.txtTarifaAutoBase._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifaAutoBase._CrearManteSiCodigoNoExiste = true;
            this.txtTarifaAutoBase._Documento = null;
            this.txtTarifaAutoBase._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifaAutoBase._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifaAutoBase._ListaTodosCodigos")));
            this.txtTarifaAutoBase._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTarifaAutoBase._Mostrar_Mensaje = true;
            this.txtTarifaAutoBase._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTarifaAutoBase._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifaAutoBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifaAutoBase.Location = new System.Drawing.Point(229, 46);
            this.txtTarifaAutoBase.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifaAutoBase.Name = "txtTarifaAutoBase";
            this.txtTarifaAutoBase.Size = new System.Drawing.Size(264, 25);
            this.txtTarifaAutoBase.TabIndex = 0;
            // 
            // ewrbgModoCalculoAuto
            // 
            this.ewrbgModoCalculoAuto._SelectedItemIndex = 4;
            this.ewrbgModoCalculoAuto._Tooltip = "";
            this.ewrbgModoCalculoAuto.Controls.Add(this.ewrbAutoModoTarAuto3);
            this.ewrbgModoCalculoAuto.Controls.Add(this.ewrbAutoModoTarBase4);
            this.ewrbgModoCalculoAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbgModoCalculoAuto.Location = new System.Drawing.Point(20, 43);
            this.ewrbgModoCalculoAuto.Name = "ewrbgModoCalculoAuto";
            this.ewrbgModoCalculoAuto.Size = new System.Drawing.Size(205, 106);
            this.ewrbgModoCalculoAuto.TabIndex = 2;
            // 
            // ewrbAutoModoTarAuto3
            // 
            this.ewrbAutoModoTarAuto3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbAutoModoTarAuto3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbAutoModoTarAuto3.AutoSize = true;
            this.ewrbAutoModoTarAuto3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbAutoModoTarAuto3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbAutoModoTarAuto3.Location = new System.Drawing.Point(3, 73);
            this.ewrbAutoModoTarAuto3.Name = "ewrbAutoModoTarAuto3";
            this.ewrbAutoModoTarAuto3.Size = new System.Drawing.Size(169, 21);
            this.ewrbAutoModoTarAuto3.TabIndex = 1;
            this.ewrbAutoModoTarAuto3.Text = "Automático configurable";
            this.ewrbAutoModoTarAuto3.UseVisualStyleBackColor = true;
            this.ewrbAutoModoTarAuto3.CheckedChanged += new System.EventHandler(this.ewrbAutoModoTarAuto_CheckedChanged);
            // 
            // ewrbAutoModoTarBase4
            // 
            this.ewrbAutoModoTarBase4._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbAutoModoTarBase4._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbAutoModoTarBase4.AutoSize = true;
            this.ewrbAutoModoTarBase4.Checked = true;
            this.ewrbAutoModoTarBase4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbAutoModoTarBase4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbAutoModoTarBase4.Location = new System.Drawing.Point(3, 3);
            this.ewrbAutoModoTarBase4.Name = "ewrbAutoModoTarBase4";
            this.ewrbAutoModoTarBase4.Size = new System.Drawing.Size(197, 21);
            this.ewrbAutoModoTarBase4.TabIndex = 0;
            this.ewrbAutoModoTarBase4.TabStop = true;
            this.ewrbAutoModoTarBase4.Text = "Automático según tarifa base";
            this.ewrbAutoModoTarBase4.UseVisualStyleBackColor = true;
            this.ewrbAutoModoTarBase4.CheckedChanged += new System.EventHandler(this.ewrbAutoModoTarBase_CheckedChanged);
            // 
            // ewPanelTituloAutoModo
            // 
            this.ewPanelTituloAutoModo._Panel.AllowDrop = true;
            this.ewPanelTituloAutoModo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAutoModo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAutoModo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAutoModo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAutoModo._Panel.Name = "_Panel";
            this.ewPanelTituloAutoModo._Panel.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloAutoModo._Panel.TabIndex = 1;
            this.ewPanelTituloAutoModo._Titulo = "Modo de cálculo de precios automáticos";
            this.ewPanelTituloAutoModo.AllowDrop = true;
            this.ewPanelTituloAutoModo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAutoModo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAutoModo.Location = new System.Drawing.Point(12, 10);
            this.ewPanelTituloAutoModo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAutoModo.Name = "ewPanelTituloAutoModo";
            this.ewPanelTituloAutoModo.Size = new System.Drawing.Size(620, 28);
            this.ewPanelTituloAutoModo.TabIndex = 19;
            // 
            // ewcomboAutoIncremento
            // 
            this.ewcomboAutoIncremento._ErrorValidation = false;
            this.ewcomboAutoIncremento._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboAutoIncremento._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboAutoIncremento.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboAutoIncremento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboAutoIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboAutoIncremento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboAutoIncremento.FormattingEnabled = true;
            this.ewcomboAutoIncremento.Location = new System.Drawing.Point(352, 79);
            this.ewcomboAutoIncremento.Name = "ewcomboAutoIncremento";
            this.ewcomboAutoIncremento.Size = new System.Drawing.Size(142, 24);
            this.ewcomboAutoIncremento.TabIndex = 2;
            this.ewcomboAutoIncremento.SelectedIndexChanged += new System.EventHandler(this.ewcomboAutoIncremento_SelectedIndexChanged);
            // 
            // ewnudAutoIncremento
            // 
            this.ewnudAutoIncremento._ErrorValidation = false;
            this.ewnudAutoIncremento._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudAutoIncremento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudAutoIncremento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudAutoIncremento._ReadOnly = false;
            this.ewnudAutoIncremento._SelectOnEntry = false;
            this.ewnudAutoIncremento._Tooltip = "";
            this.ewnudAutoIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudAutoIncremento.Location = new System.Drawing.Point(229, 79);
            this.ewnudAutoIncremento.Name = "ewnudAutoIncremento";
            this.ewnudAutoIncremento.Size = new System.Drawing.Size(113, 24);
            this.ewnudAutoIncremento.TabIndex = 1;
            this.ewnudAutoIncremento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudAutoIncremento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudSemiAjusteDecimalesIni
            // 
            this.ewnudSemiAjusteDecimalesIni._ErrorValidation = false;
            this.ewnudSemiAjusteDecimalesIni._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudSemiAjusteDecimalesIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudSemiAjusteDecimalesIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudSemiAjusteDecimalesIni._ReadOnly = false;
            this.ewnudSemiAjusteDecimalesIni._SelectOnEntry = false;
            this.ewnudSemiAjusteDecimalesIni._Tooltip = "";
            this.ewnudSemiAjusteDecimalesIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudSemiAjusteDecimalesIni.Location = new System.Drawing.Point(256, 240);
            this.ewnudSemiAjusteDecimalesIni.Name = "ewnudSemiAjusteDecimalesIni";
            this.ewnudSemiAjusteDecimalesIni.Size = new System.Drawing.Size(48, 24);
            this.ewnudSemiAjusteDecimalesIni.TabIndex = 14;
            this.ewnudSemiAjusteDecimalesIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudSemiPrecioMinimo
            // 
            this.ewnudSemiPrecioMinimo._ErrorValidation = false;
            this.ewnudSemiPrecioMinimo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnudSemiPrecioMinimo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudSemiPrecioMinimo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnudSemiPrecioMinimo._ReadOnly = false;
            this.ewnudSemiPrecioMinimo._SelectOnEntry = false;
            this.ewnudSemiPrecioMinimo._Tooltip = "";
            this.ewnudSemiPrecioMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnudSemiPrecioMinimo.Location = new System.Drawing.Point(120, 267);
            this.ewnudSemiPrecioMinimo.Name = "ewnudSemiPrecioMinimo";
            this.ewnudSemiPrecioMinimo.Size = new System.Drawing.Size(127, 24);
            this.ewnudSemiPrecioMinimo.TabIndex = 12;
            this.ewnudSemiPrecioMinimo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewradiobutton1
            // 
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobutton1.AutoSize = true;
            this.ewradiobutton1.Checked = true;
            this.ewradiobutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobutton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiobutton1.Location = new System.Drawing.Point(22, 119);
            this.ewradiobutton1.Name = "ewradiobutton1";
            this.ewradiobutton1.Size = new System.Drawing.Size(127, 21);
            this.ewradiobutton1.TabIndex = 21;
            this.ewradiobutton1.TabStop = true;
            this.ewradiobutton1.Text = "Automático configurable";
            this.ewradiobutton1.UseVisualStyleBackColor = true;
            // 
            // ewnumericupdown1
            // 
            this.ewnumericupdown1._ErrorValidation = false;
            this.ewnumericupdown1._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnumericupdown1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdown1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdown1._ReadOnly = false;
            this.ewnumericupdown1._SelectOnEntry = false;
            this.ewnumericupdown1._Tooltip = "";
            this.ewnumericupdown1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdown1.Location = new System.Drawing.Point(169, 82);
            this.ewnumericupdown1.Name = "ewnumericupdown1";
            this.ewnumericupdown1.Size = new System.Drawing.Size(48, 24);
            this.ewnumericupdown1.TabIndex = 22;
            this.ewnumericupdown1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewcombobox1
            // 
            this.ewcombobox1._ErrorValidation = false;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new System.Drawing.Point(229, 82);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new System.Drawing.Size(166, 25);
            this.ewcombobox1.TabIndex = 23;
            // 
            // ewrbSemiMargenFijo
            // 
            this.ewrbSemiMargenFijo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiMargenFijo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiMargenFijo.AutoSize = true;
            this.ewrbSemiMargenFijo.Checked = true;
            this.ewrbSemiMargenFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiMargenFijo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiMargenFijo.Location = new System.Drawing.Point(21, 138);
            this.ewrbSemiMargenFijo.Name = "ewrbSemiMargenFijo";
            this.ewrbSemiMargenFijo.Size = new System.Drawing.Size(122, 21);
            this.ewrbSemiMargenFijo.TabIndex = 6;
            this.ewrbSemiMargenFijo.TabStop = true;
            this.ewrbSemiMargenFijo.Text = "Incremento (+/-)";
            this.ewrbSemiMargenFijo.UseVisualStyleBackColor = true;
            // 
            // ewrbManual
            // 
            this.ewrbManual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbManual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbManual.AutoSize = true;
            this.ewrbManual.Checked = true;
            this.ewrbManual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbManual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbManual.Location = new System.Drawing.Point(25, 49);
            this.ewrbManual.Name = "ewrbManual";
            this.ewrbManual.Size = new System.Drawing.Size(295, 21);
            this.ewrbManual.TabIndex = 0;
            this.ewrbManual.TabStop = true;
            this.ewrbManual.Text = "Manual - Los precios se definen manualmente";
            this.ewrbManual.UseVisualStyleBackColor = true;
            // 
            // ewrbSemiAutomatico
            // 
            this.ewrbSemiAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbSemiAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbSemiAutomatico.AutoSize = true;
            this.ewrbSemiAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbSemiAutomatico.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbSemiAutomatico.Location = new System.Drawing.Point(25, 76);
            this.ewrbSemiAutomatico.Name = "ewrbSemiAutomatico";
            this.ewrbSemiAutomatico.Size = new System.Drawing.Size(597, 21);
            this.ewrbSemiAutomatico.TabIndex = 2;
            this.ewrbSemiAutomatico.Text = "Semi automático - Los precios se calculan al ejecutar proceso de cálculo de precio" +
    "s manualmente";
            this.ewrbSemiAutomatico.UseVisualStyleBackColor = true;
            // 
            // ewrbAutomatico
            // 
            this.ewrbAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbAutomatico.AutoSize = true;
            this.ewrbAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrbAutomatico.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbAutomatico.Location = new System.Drawing.Point(25, 102);
            this.ewrbAutomatico.Name = "ewrbAutomatico";
            this.ewrbAutomatico.Size = new System.Drawing.Size(459, 21);
            this.ewrbAutomatico.TabIndex = 3;
            this.ewrbAutomatico.Text = "Automático - Los precios se calculan automáticamente al realizar compras";
            this.ewrbAutomatico.UseVisualStyleBackColor = true;
            // 
            // frmTarifas
            // 
            this._Pantalla = "TARIFAS1";
            this._TituloCabecera = "Mantenimiento de tarifas";
            this._TituloMenu = "Tarifa";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 595);
            this.Name = "frmTarifas";
            this.Text = "frmTarifas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewrbgTipoCalculo.ResumeLayout(false);
            this.ewrbgTipoCalculo.PerformLayout();
            this.ewPanelTituloTipoCalculo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnudDecimales)).EndInit();
            this.ewPanelTituloCaracteristicas.ResumeLayout(false);
            this.tpConfiguracion.ResumeLayout(false);
            this.ewPanelAjustes.ResumeLayout(false);
            this.ewPanelAjustes.PerformLayout();
            this.ewPanelTituloAjustes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrecioMinimo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAjusteDecimalesFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAjusteDecimalesIni)).EndInit();
            this.ewtabcontrolConfiguracion.ResumeLayout(false);
            this.tpSemi.ResumeLayout(false);
            this.ewrbgModoCalculoSemi.ResumeLayout(false);
            this.ewrbgModoCalculoSemi.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiMargenIncremento)).EndInit();
            this.ewPanelTituloTipoSemiMargen.ResumeLayout(false);
            this.ewPanelTituloSemiModo.ResumeLayout(false);
            this.tpAuto.ResumeLayout(false);
            this.tpAuto.PerformLayout();
            this.ewrbgModoCalculoAuto.ResumeLayout(false);
            this.ewrbgModoCalculoAuto.PerformLayout();
            this.ewPanelTituloAutoModo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnudAutoIncremento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiAjusteDecimalesIni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudSemiPrecioMinimo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Drives the editing screen for one accounts-deposit record, held in _ewMante as a DepositoCuentas
 * on top of the FormMante maintenance base. Each section lives on a tab page. Its user control is
 * built lazily by creacionDinamicaContenidoPagina when the tab is selected and then bound by
 * cargaDinamicaContenidoPagina. _Binding maps the header controls to mante properties, and
 * _BloquearControles locks fields from the maintenance state and the deposit state. Toolbar
 * buttons added when the form is shown move the deposit through Validar, Huella and Generar, and
 * C.Estado resets it; each step forces every page to exist, calls DepositoCuentas, lists the
 * static error table when it has rows, and rebinds. Changing the report type wipes and reloads the
 * statements, notifies subscribed observers and saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using System.Text.RegularExpressions;
using System.Linq;
using brinoria.contabilidad.UserControls;
using brinoria.enumerations;

namespace brinoria.contabilidad
{
    public partial class frmDepositoCuentas : FormMante, System.IObservable<CambioTipoInforme>, System.IObservable<ComprobacionDatosA2>,
        System.IObservable<ComprobacionDatosTitularFisica25>, System.IObservable<ComprobacionDatosTitularFisicaAsimilada>
    {
        /// <summary>
        /// Builds the designer layout, then refuses to open for a company whose global "wl_normal"
        /// flag is false. The early return after Close skips constructorVarios and
        /// constructorEventos, so no mantenimiento object is created and no handlers are attached
        /// for that case.
        /// </summary>
        public frmDepositoCuentas()
        {
            // Must run first: every later step reads or changes controls that only exist after the
            // designer code has created them.
            InitializeComponent();
            // The flag comes from the global variable store and goes through Convert.ToBoolean, so
            // only a value that converts to true lets the form continue.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox(@"En una empresa consolidada no se puede acceder al depósito de cuentas." + System.Environment.NewLine +
                    System.Environment.NewLine + @"Opción no disponible.", @"Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Closing is requested from inside the constructor; the return that follows is
                // what actually stops the rest of the setup from running.
                this.Close();
                return;
            }
            
            // Runs before the DesignMode check, so the smaller 8.5 point font for the main page
            // tabs also applies in the designer, unlike the setup below.
            this.ewtcPaginas.Font = new System.Drawing.Font("Segoe UI", 8.5F);

            // EditorVS. Si se esta en design time no debe realizar el siguiente código
            if (DesignMode) return;
            // Mante object and screen settings are set up before the event wiring, so the handlers
            // never see a null _ewMante.
            constructorVarios();
            // Handlers attached here rely on _ewMante and on the nested tab controls that
            // InitializeComponent created.
            constructorEventos();
        }

        /// <summary>
        /// Constructor Varios
        /// </summary>
        private void constructorVarios()
        {
            // Screen identifier handed to the FormMante base; keep it unchanged, since the base
            // class keys its own behaviour on it.
            this._Pantalla = "DEPOCUEN";
            // Every "(DepositoCuentas)this._ewMante" cast in this class depends on this
            // assignment; replacing the type here would make those casts throw
            // InvalidCastException.
            this._ewMante = new DepositoCuentas();
            // Same value the designer sets, applied again at runtime so the key panel height does
            // not depend on designer serialisation.
            this._IncrementoAltoPanelClaves = 80;
            // Turns on the base class's DataAnnotations-based validation of the mante object when
            // saving.
            this._ActivateValidationDataAnnotation = true;
            // COVID page starts out of the main tab control, but the code still uses tpCovid:
            // _BloquearControles, _Cancelar, ValidarOpcionesCOVID and the all-pages creation path
            // all touch it, and CrearTooltips gets index -1 for it.
            this.ewtcPaginas.TabPages.Remove(tpCovid);
        }

        /// <summary>
        /// Constructor Eventos
        /// </summary>
        private void constructorEventos()
        {
            // One handler serves the main tab control and all six nested ones. It always decides
            // from ewtcPaginas.SelectedTab, then reads the nested control's SelectedTab, so a
            // change in a nested tab builds the page that is now visible inside the current outer
            // page.
            this.ewtcPaginas.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabEmpresa.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabDatosBalance.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabInstancia.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabTitular.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabAutocartera.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            this.ewtabCuentasAnuales.Selected += new System.Windows.Forms.TabControlEventHandler(this.EwtcPaginas_Selected);
            // Fires when the closing-date picker loses focus; the handler can cancel the focus
            // change and reset the date.
            this.txtFechaFin.Validating += new System.ComponentModel.CancelEventHandler(this.TxtFechaFin_Validating);
            // Lets Esc close the form, but only while a record is being displayed rather than
            // edited.
            this.KeyPress += frmDepositoCuentas_KeyPress;
        }

        #region Propiedades internas

        /// <summary>
        /// Propiedad para devolver el TipoInforme en el que se encuentra el depósito de cuentas sobre el que estamos trabajando.
        /// </summary>
        protected internal DepositoCuentas.TipoInforme cmbTipoInformeValue()
        {
            // Unboxes the combo's SelectedValue straight to the enum. This is valid only after
            // _PreparaTipoInforme has filled the combo; a null SelectedValue would throw
            // NullReferenceException during the unboxing.
            return (DepositoCuentas.TipoInforme)this.cmbTipoInforme.SelectedValue;
        }

        #endregion

        #region Tratamiento imágenes este formulario

        /// <summary>
        /// Keys are tab page Name values from the designer, so renaming a page in the designer also
        /// requires renaming its key here. The base list is prepared first and this form's page
        /// images are added after it.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            this._ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.mant_list);
            this._ImagenesOpciones.Add("tpDatosBalance", brinoria.images.Properties.Resources._24px_balance_sheet);
            this._ImagenesOpciones.Add("tpDatosInstancia", brinoria.images.Properties.Resources._32_cheques);
            this._ImagenesOpciones.Add("tpTitularReal", brinoria.images.Properties.Resources._32_accountant);
            this._ImagenesOpciones.Add("tpAdministradores", brinoria.images.Properties.Resources.customers);
            this._ImagenesOpciones.Add("tpAutocartera", brinoria.images.Properties.Resources._24px_edit_purchase_order);
            this._ImagenesOpciones.Add("tpServicios", brinoria.images.Properties.Resources.icon_inventory_services_2x);
            this._ImagenesOpciones.Add("tpCovid", brinoria.images.Properties.Resources.icon_certificate);
            this._ImagenesOpciones.Add("tpCuentasAnuales", brinoria.images.Properties.Resources._24px_e_reconcile);
        }
        #endregion

        #region Binding

        /// <summary>
        /// Rebinds the header controls and the two Empresa pages to the current mante values. It is
        /// called after every workflow action so that the state label, the fingerprint and the
        /// dates reflect what DepositoCuentas changed.
        /// </summary>
        protected override void _Binding()
        {
            // While this flag is true, the CheckedChanged and SelectedIndexChanged handlers return
            // early, so pushing values into the checkboxes and the combo does not prompt, reset
            // dates or save.
            this._bIsBinding = true;
            // State label colour and text are refreshed before the base binding so the label
            // matches _EstadoDeposito even when nothing else changes.
            this._PreparaEstado();
            base._Binding();
            // Property names are passed as strings and must match DepositoCuentas members exactly;
            // a typo is only found at runtime.
            this.BindearControlPropiedadMante(this.txtNombreDepo, "Text", "_NombreDeposito");
            // The file and folder selectors expose their value through a custom "_Text" property
            // rather than Text, so the binding targets that property.
            this.BindearControlPropiedadMante(this.txtRutaD2, "_Text", "_RutaIntD2");
            this.BindearControlPropiedadMante(this.txtRutaGen, "_Text", "_RutaGen");
            // Dates bind through DateTimePicker Value. The previous-year pair (the "A" pickers)
            // binds to nullable properties that vaciarFechasAnteriores sets to null.
            this.BindearControlPropiedadMante(this.txtFechaInicio, "Value", "_Fecha_Ini");
            this.BindearControlPropiedadMante(this.txtFechaFin, "Value", "_Fecha_Fin");
            this.BindearControlPropiedadMante(this.txtFechaInicioA, "Value", "_Fecha_Ini_A");
            this.BindearControlPropiedadMante(this.txtFechaFinA, "Value", "_Fecha_Fin_A");
            // Binding SelectedValue raises cmbTipoInforme_SelectedIndexChanged, which the
            // _bIsBinding guard keeps from asking to reset the statements.
            this.BindearControlPropiedadMante(this.cmbTipoInforme, "SelectedValue", "_TipoInforme");
            this.BindearControlPropiedadMante(this.txtHuella, "Text", "_Huella");
            // Both checkboxes are bound while the guard is on, so their CheckedChanged handlers
            // neither default the previous-year dates nor rebind recursively.
            this.BindearControlPropiedadMante(this.chkEjerAnterior, "Checked", "_Ejerant");
            this.BindearControlPropiedadMante(this.chkCanarias, "Checked", "_Canarias");

            // Repaints the combo so the bound selection shows at once.
            this.cmbTipoInforme.Refresh();

            // The Empresa sub-pages carry their own bindings. They are rebound only if they are
            // already in the dynamic page dictionary, which holds for Datos generales after OnLoad
            // and for Presentador once created.
            if (this._dicPaginasCargaDinamica.TryGetValue("tpDatosGenerales", out ITabMante laux))
            {
                ((DepositoCuentasEmpresaDatosGenerales)laux)._Binding();
            }
            // Reuses the same out variable for the second lookup; each cast assumes the stored
            // page is the control type created for that tab.
            if (this._dicPaginasCargaDinamica.TryGetValue("tpPresentador", out laux))
            {
                ((DepositoCuentasEmpresaPresentador)laux)._Binding();
            }
            // Guard cleared only at the end, so handlers raised by any of the bindings above still
            // see the binding state.
            this._bIsBinding = false;
        }

        #endregion

        #region Tratamiento estado botones y otros controles

        /// <summary>
        /// Computes one flag, lbEstado, where true means read-only. It applies that flag to header
        /// fields, nested pages and the workflow buttons. Worked cases: displaying gives true;
        /// editing gives false, except in the GeneradaHuella deposit state where it stays true so
        /// only pages the sub-controls unlock remain editable. Any other maintenance state keeps
        /// the initial true.
        /// </summary>
        protected override void _BloquearControles()
        {
            // Default is locked, which covers every maintenance state not listed in the switch.
            bool lbEstado = true;
            DepositoCuentas loDep = (DepositoCuentas)this._ewMante;
            // _EstadoDeposito is stored as an int and cast to the enum so it can be compared with
            // named states.
            DepositoCuentas.Estado leEstado = (DepositoCuentas.Estado)((DepositoCuentas)this._ewMante)._EstadoDeposito;

            // Base locking runs first, so the settings below override whatever the base applied to
            // these controls.
            base._BloquearControles();
            // Only the display and edit states are handled; other states keep lbEstado at true.
            switch (this._ewMante._Estado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lbEstado = true;
                    break;
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                    // A deposit whose fingerprint has already been generated keeps its header
                    // read-only even in edit mode.
                    if (leEstado == DepositoCuentas.Estado.GeneradaHuella)
                        lbEstado = true;
                    else
                        lbEstado = false;
                    break;
            }

            //Fecha Inicio y fin
            this.txtNombreDepo.ReadOnly = lbEstado;
            // File and folder selectors use their own _ReadOnly property instead of the TextBox
            // ReadOnly.
            this.txtRutaD2._ReadOnly = lbEstado;
            this.txtRutaGen._ReadOnly = lbEstado;
            // Fingerprint text is never typed by hand; it only changes through the generation step
            // and the later rebind.
            this.txtHuella.ReadOnly = true;
            // Start date is always disabled. Only the closing date is editable, and
            // TxtFechaFin_Validating checks it against this start date.
            this.txtFechaInicio.Enabled = false;
            this.txtFechaFin.Enabled = (!lbEstado);
            // Previous-year dates need both an editable record and the previous-year checkbox
            // ticked; unticking it also clears them through vaciarFechasAnteriores.
            this.txtFechaInicioA.Enabled = (!lbEstado) && this.chkEjerAnterior.Checked;
            this.txtFechaFinA.Enabled = (!lbEstado) && this.chkEjerAnterior.Checked;
            this.cmbTipoInforme.Enabled = (!lbEstado);
            // Inverse of the field locks: the processes button is available only while the record
            // is read-only, not during editing.
            this.btToolStripMantenimientos.Items["tsbOpcProc"].Enabled = lbEstado;
            // Changing the previous-year and Canarias options is allowed only in edit mode,
            // because their handlers write straight into the mante object.
            this.chkEjerAnterior.Enabled = (!lbEstado);
            this.chkCanarias.Enabled = (!lbEstado);

            // Same lock flag is pushed into every page of each nested tab control and into the
            // single-page tabs, so lazily created controls follow the header state.
            bloquearControlesTabControl(this.ewtabEmpresa, lbEstado);
            bloquearControlesTabControl(this.ewtabDatosBalance, lbEstado);
            bloquearControlesTabControl(this.ewtabTitular, lbEstado);
            bloquearControlesTabControl(this.ewtabInstancia, lbEstado);
            bloquearControlesPagina(tpAdministradores, lbEstado);
            bloquearControlesTabControl(this.ewtabAutocartera, lbEstado);
            bloquearControlesPagina(tpServicios, lbEstado);
            // tpCovid is locked even though it starts outside the tab control, so its content is
            // consistent whenever it is created.
            bloquearControlesPagina(tpCovid, lbEstado);
            bloquearControlesTabControl(this.ewtabCuentasAnuales, lbEstado);
         
            // From here on lbEstado means "workflow buttons enabled". For GeneradaHuella while
            // editing it flips to false. The result: displaying any deposit gives true (buttons
            // on), and editing gives false (buttons off), whatever the deposit state.
            if (leEstado == DepositoCuentas.Estado.GeneradaHuella)
            {
                if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                    lbEstado = false;
            }

            #region Habilitadón/Deshabilitación de opciones de Cambio de estado
            // Buttons are looked up by the Name values set in _BotonesDepositoCuentas. They are
            // added only when the form is shown, so this method must tolerate being called before
            // they exist.
            if(this.btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonValidar"))
                this.btToolStripMantenimientos.Items["ToolStripButtonValidar"].Enabled = lbEstado;
            if (this.btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonHuella"))
                this.btToolStripMantenimientos.Items["ToolStripButtonHuella"].Enabled = lbEstado;
            if (this.btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonGenerar"))
                this.btToolStripMantenimientos.Items["ToolStripButtonGenerar"].Enabled = lbEstado;
            if (this.btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonEstado"))
                this.btToolStripMantenimientos.Items["ToolStripButtonEstado"].Enabled = lbEstado;
            if (this.btToolStripMantenimientos.Items.ContainsKey("ToolStripButtonExportar"))
                this.btToolStripMantenimientos.Items["ToolStripButtonExportar"].Enabled = lbEstado;
            #endregion

            // Delete is hidden again on every lock pass because the base locking may have made it
            // visible.
            this.btToolStripMantenimientos.Items["tsbEliminar"].Visible = false;
        }

        /// <summary>
        /// Sobrecarga del método de cancelar para recargar los datos de las porciones de mantenimiento secundario que se crean dinámicamente.
        /// </summary>
        protected override void _Cancelar()
        {
            // Base cancel restores the main record first. Then each lazily created page control
            // gets its own _Cancelar, so its cached values are reloaded too.
            base._Cancelar();

            //Depósito -> Administradores
            if (this.tpAdministradores != null && tpAdministradores.Controls.Count > 0)
            {
                ((DepositoCuentasAdministradores)tpAdministradores.Controls[0])._Cancelar();
            }

            //Depósito -> Autocartera A1
            if (this.tpHojaA1 != null && tpHojaA1.Controls.Count > 0)
            {
                ((DepositoCuentasAutocarteraA1)tpHojaA1.Controls[0])._Cancelar();
            }

            //Depósito -> Presentación de documentos
            if (this.tpPresentaDoc != null && tpPresentaDoc.Controls.Count > 0)
            {
                ((DepositoCuentasInstanciaPresentacion)tpPresentaDoc.Controls[0])._Cancelar();
            }

            //Depósito -> Datos balance I
            if (this.tpDatosBalance1 != null && tpDatosBalance1.Controls.Count > 0)
            {
                ((DepositoCuentasDatosBalanceI)tpDatosBalance1.Controls[0])._Cancelar();
            }

            //Depósito -> Datos balance II
            if (this.tpDatosBalance2 != null && tpDatosBalance2.Controls.Count > 0)
            {
                ((DepositoCuentasDatosBalanceII)tpDatosBalance2.Controls[0])._Cancelar();
            }

            //Depósito -> Servicios
            if (this.tpServicios != null && tpServicios.Controls.Count > 0)
            {
                ((DepositoCuentasServiciosTerceros)tpServicios.Controls[0])._Cancelar();
            }

            //Depósito -> COVID
            if (this.tpCovid != null && tpCovid.Controls.Count > 0)
            {
                ((DepositoCuentasCOVID)tpCovid.Controls[0])._Cancelar();
            }

            //Depósito -> Datos Situación
            if (this.tpBalanceSituacion != null && tpBalanceSituacion.Controls.Count > 0)
            {
                ((DepositoCuentasSituacion)tpBalanceSituacion.Controls[0])._Cancelar();
            }

            //Depósito -> Datos PyG
            if (this.tpPerdidasGanancias != null && tpPerdidasGanancias.Controls.Count > 0)
            {
                ((DepositoCuentasPerdidasGanancias)tpPerdidasGanancias.Controls[0])._Cancelar();
            }

            //Depósito -> Datos ECPNA
            if (this.tpECPNA != null && tpECPNA.Controls.Count > 0)
            {
                ((DepositoCuentasECPNA)tpECPNA.Controls[0])._Cancelar();
            }

            //Depósito -> Datosn ECPNB
            if (this.tpECPNB != null && tpECPNB.Controls.Count > 0)
            {
                ((DepositoCuentasECPNB)tpECPNB.Controls[0])._Cancelar();
            }

            //Depósito -> Datosn EFE
            if (this.tpEFE != null && tpEFE.Controls.Count > 0)
            {
                ((DepositoCuentasEFE)tpEFE.Controls[0])._Cancelar();
            }
        }
        #endregion

        #region Guardado

        /// <summary>
        /// Sobrecarga del guardado para poder validar el nombre introducido del depósito de cuentas.
        /// </summary>
        protected override bool _Guardar()
        {
            // An invalid name stops the save before the deposit state is touched.
            if (!this.ValidarNombreDeposito())
                return false;
            // Any change saved to a validated deposit sends it back to Pendiente, so it must be
            // validated again before the fingerprint step.
            this._ActualizaEstado();
            // Result of the base save is kept and returned after the label refresh below.
            bool lbGuardar = base._Guardar();
            // State label is redrawn after saving, since _ActualizaEstado may have changed the
            // state to Pendiente.
            this._PreparaEstado();
            return lbGuardar;
        }

        /// <summary>
        /// Método para validar que el nombre introducido se para el deposito de cuentas no este en blanco ni tiene caracteres especiales.
        /// </summary>
        private bool ValidarNombreDeposito()
        {
            // Pattern needs at least one character and only ASCII letters, digits and whitespace.
            // So an empty name fails, "Cuentas 2023" passes, and "Depósito" fails on the accented
            // letter.
            if (!Regex.IsMatch(this.txtNombreDepo.Text, "^[a-zA-Z0-9\\s]+$"))
            {
                FUNCTIONS._MessageBox("El nombre del depósito de cuentas no puede contener caracteres especiales.", 
                    "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the beneficial-owner sheets only when the instance page declares the owner must
        /// be identified (either flag). It switches to the Titular tab when nothing was entered.
        /// For periods starting in 2022 or later it also gathers every remaining problem into one
        /// message and returns false if there is any.
        /// </summary>
        private bool ValidarOpcionesTitular()
        {
            //Comprobación con lo marcado de si es obligado a identificar el titular real
            DepositoCuentas_InsP loDepo = ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP;
            // Both declaration flags come from the instance-presentation data of the deposit; if
            // neither is set the method returns true without looking at the sheets.
            if (loDepo._Decltitul || loDepo._DecltitulS)
            {
                DepositoCuentas.DepositoCuentasPF25 loPF25 = ((DepositoCuentas)this._ewMante)._DepositoCuentasPF25;
                DepositoCuentas.DepositoCuentasPF25 loPF25Voto = ((DepositoCuentas)this._ewMante)._DepositoCuentasPF25Voto;
                DepositoCuentas.DepositoCuentasPFAS loPFAs = ((DepositoCuentas)this._ewMante)._DepositoCuentasPFAS;

                DepositoCuentas.DepositoCuentasPFInd loPFInd = ((DepositoCuentas)this._ewMante)._DepositoCuentasPFInd;
                DepositoCuentas.DepositoCuentasPFInd loPFIndVoto = ((DepositoCuentas)this._ewMante)._DepositoCuentasPFIndVoto;

                // Fails when all three lists are empty; one row in any of I.a, I.b or the
                // assimilated list is enough to pass this first test.
                if ((loPF25._Items.Count == 0) && (loPF25Voto._Items.Count == 0) && (loPFAs._Items.Count == 0))
                {
                    // Brings the Titular page into view before the message so the user lands where
                    // the data is missing.
                    if (ewtcPaginas.SelectedTab.Name != "tpTitularReal")
                        ewtcPaginas.SelectedTab = tpTitularReal;
                    FUNCTIONS._MessageBox("En la pestaña de Instancia/Presentación de documentos,tiene seleccionado el campo: Obligado a identificar el titular real" +
                        " o Presenta por primera vez o actualiza información y no ha dado de alta en la pestaña:" +
                        " Titular, persona física % > 25% o persona física asimilada.", "Titular real", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Year comes from the global period start date; e.g. a period starting 01/01/2021
                // skips every check below and returns true.
                if (Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year >= 2022)
                {
                    string lcMensajeIncidencias = string.Empty;
                    bool lbEncontradoParticipacion = false;

                    //Condicion titular real: I.a sin lineas I.b
                    if (loPF25._Items.Count > 0 && loPF25Voto._Items.Count == 0)
                    {
                        // Messages are appended with a blank line between them and shown together
                        // at the end, rather than one per dialog.
                        lcMensajeIncidencias = lcMensajeIncidencias + Environment.NewLine + Environment.NewLine + "En la Pestaña Titular / Persona física % > 25% " +
                            "tiene registros en el apartado I.a y no en el apartado I.b.";
                    }

                    //Condicion titular real: Apartado I.a y I.b, si participacion directa + indirecta > 25
                    foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 loLin in loPF25._Items)
                    {
                        // A row is flagged when direct plus indirect participation does not exceed
                        // 25. For example 10 + 15 = 25 is flagged and 20 + 6 = 26 is accepted.
                        if ((loLin._PorcenDirecta + loLin._PorcenIndirecta) <= 25)
                        {
                            lbEncontradoParticipacion = true;
                            break;
                        }
                    }

                    if (!lbEncontradoParticipacion)
                    {
                        // I.b rows are scanned only if no I.a row was flagged, because either
                        // finding produces the same single message.
                        foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 loLin in loPF25Voto._Items)
                        {
                            if ((loLin._PorcenDirecta + loLin._PorcenIndirecta) <= 25)
                            {
                                lbEncontradoParticipacion = true;
                                break;
                            }
                        }
                    }

                    // Single message for the 25% rule, whichever list produced the match.
                    if (lbEncontradoParticipacion)
                    {
                        lcMensajeIncidencias = lcMensajeIncidencias + Environment.NewLine + Environment.NewLine +
                            "En la Pestaña Titular / Persona física % > 25% existen registros cuya suma del " +
                            "% de participación directa más el % de participación indirecta no es superior al 25%";
                    }

                    //Condición titular real: //Capital y Votos -> Buscar en Pestaña titular real - Apartado I.a y I.b Sociedades cadena de control
                    //en capital apartado III.a y votos apartado III.b, los que tengan participación indirecta en apartado I.b >0 y ver si existen en apartado III.a 
                    //y III.b. Por otro lado en las hojas III.a y III.b no debe haber registros si no existen en hojas I.a y I.b si participación indirecta = 0.
                    lbEncontradoParticipacion = true;

                    //Capital (web III.a) -----------------------------------------------------------------
                    //comprobamos si hay participación indirecta
                    foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 loLin in loPF25._Items)
                    {
                        // Only rows with an indirect share above zero must have a matching entry
                        // in the capital control-chain list. If no row has one, the flag set to
                        // true above keeps this check silent.
                        if (loLin._PorcenIndirecta > 0)
                        {
                            lbEncontradoParticipacion = false;
                            DepositoCuentas.DepositoCuentasPFInd loPFIndTmp = ((DepositoCuentas)this._ewMante)._DepositoCuentasPFInd;
                            foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd loLinTmp in loPFIndTmp._Items)
                            {
                                // NIFs are compared after trimming, so padded stored values still
                                // match; the comparison stays case-sensitive.
                                if (loLinTmp._Niffisica.Trim() == loLin._NIF.Trim())
                                {
                                    lbEncontradoParticipacion = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!lbEncontradoParticipacion)
                    {
                        lcMensajeIncidencias = lcMensajeIncidencias + Environment.NewLine + Environment.NewLine +
                            "En la pestaña: Titular / Persona física % > 25% existen registros en el apartado I.a cuyo" +
                            " % de participación indirecta es superior al 0% y en la pestaña: Sociedades cadena de control" +
                            " en capital apartado III.a, no tiene registro cuyo Documento pers. física corresponda al" +
                            " documento cuya participación indirecta es superior al 0%";
                    }

                    //Votos (web III.b) -----------------------------------------------------------------
                    //comprobamos si hay participación indirecta
                    lbEncontradoParticipacion = true;
                    // Same control-chain check for the voting list I.b against the voting chain
                    // list, with the flag reset so the capital result does not carry over.
                    foreach (DepositoCuentas.DepositoCuentasPF25.PersonaFisica25 loLin in loPF25Voto._Items)
                    {
                        if (loLin._PorcenIndirecta > 0)
                        {
                            lbEncontradoParticipacion = false;
                            DepositoCuentas.DepositoCuentasPFInd loPFIndTmp = ((DepositoCuentas)this._ewMante)._DepositoCuentasPFIndVoto;
                            foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd loLinTmp in loPFIndTmp._Items)
                            {
                                if (loLinTmp._Niffisica.Trim() == loLin._NIF.Trim())
                                {
                                    lbEncontradoParticipacion = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!lbEncontradoParticipacion)
                    {
                        lcMensajeIncidencias = lcMensajeIncidencias + Environment.NewLine + Environment.NewLine +
                            "En la pestaña: Titular / Persona física % > 25% existen registros en el apartado I.b cuyo" +
                            " % de participación indirecta es superior al 0% y en la pestaña: Sociedades cadena de control" +
                            " en votos apartado III.b, no tiene registro cuyo Documento pers. física corresponda al" +
                            " documento cuya participación indirecta es superior al 0%";
                    }

                    //Condición: La hoja I.a no puede superar los 3 registros
                    if (loPF25._Items.Count > 3)
                    {
                        // Limit of three I.a rows; _btValidar_Click applies the same limit before
                        // validating.
                        lcMensajeIncidencias = lcMensajeIncidencias + Environment.NewLine + Environment.NewLine +
                            "En la pestaña: Titular / Persona física % > 25% tiene más de tres registros en el apartado I.a";
                    }

                    //mostrar incidencias y no permitir guardar si lcMensajeIncidencias no esta vacio
                    if (!string.IsNullOrWhiteSpace(lcMensajeIncidencias))
                    {
                        // Prefix is added only here, so the dialog opens with a heading line
                        // followed by every collected item.
                        lcMensajeIncidencias = "Se han detectado las siguientes incidencias: " + lcMensajeIncidencias;
                        FUNCTIONS._MessageBox(lcMensajeIncidencias, "Incidencias", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }


                }
            }
            // Reached when no declaration flag is set, when the period is before 2022, or when no
            // problem was found.
            return true;
        }

        /// <summary>
        /// Requires the first administrator to be filled in; whitespace alone counts as missing. On
        /// failure it brings the Admins. page into view.
        /// </summary>
        private bool ValidarOpcionesAdministrador()
        {
            if (String.IsNullOrWhiteSpace(((DepositoCuentas)this._ewMante)._DepositoCuentas_Administradores._Administrador1))
            {
                if (ewtcPaginas.SelectedTab.Name != "tpAdministradores")
                    ewtcPaginas.SelectedTab = tpAdministradores;
                FUNCTIONS._MessageBox("No tiene dado de alta el Administrador 1º en la pestaña: Admins.", "Administrador 1º", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns at the first COVID data problem. Each failure selects the COVID page, shows a
        /// message and moves focus to the offending control, found by name through _FindControl.
        /// </summary>
        private bool ValidarOpcionesCOVID()
        {
            DepositoCuentas_COVID DCCOVID = ((DepositoCuentas)this._ewMante)._DepositoCuentas_COVID;
            // When an ERTE was requested, motive, determination, staff count and affected workers
            // are checked in that order; only the first missing one is reported.
            if (DCCOVID._SolicitudERTE == DepositoCuentas_COVID.ERTE.SI)
            {
                if (DCCOVID._MotivoERTE == DepositoCuentas_COVID.Motivado.Vacio)
                {
                    if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                        ewtcPaginas.SelectedTab = tpCovid;
                    FUNCTIONS._MessageBox("Ha indicado que ha solicitado ERTE por la pandemia, debe indicar el motivo del ERTE.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Control name must match the one in the COVID user control; if it is not
                    // found the focus step is skipped, but the method still returns false.
                    Control Control = _FindControl("ewcmbMotivado");
                    if (Control != null)
                        ((objetos.ewcombobox)Control).Focus();
                    return false;
                }
                else if (DCCOVID._DeterminadoERTE == DepositoCuentas_COVID.Determinado.Vacio)
                {
                    if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                        ewtcPaginas.SelectedTab = tpCovid;
                    FUNCTIONS._MessageBox("Ha indicado que ha solicitado ERTE por la pandemia, debe indicar qué ha determinado el ERTE.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Control Control = _FindControl("ewcmbDeterminado");
                    if (Control != null)
                        ((objetos.ewcombobox)Control).Focus();
                    return false;
                }
                else if (DCCOVID._Plantilla == 0)
                {
                    if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                        ewtcPaginas.SelectedTab = tpCovid;
                    FUNCTIONS._MessageBox("Ha indicado que ha solicitado ERTE por la pandemia, debe indicar el número de trabajadores en plantilla antes del ERTE.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Control Control = _FindControl("ewnumPlantilla");
                    if (Control != null)
                        ((objetos.ewnumericupdown)Control).Focus();
                    return false;
                }
                else if (DCCOVID._Trabajadores == 0)
                {
                    if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                        ewtcPaginas.SelectedTab = tpCovid;
                    FUNCTIONS._MessageBox("Ha indicado que ha solicitado ERTE por la pandemia, debe indicar el número de trabajadores afectados por el ERTE.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Control Control = _FindControl("ewnumTrabajadores");
                    if (Control != null)
                        ((objetos.ewnumericupdown)Control).Focus();
                    return false;
                }
            }
            // Dates are compared only when both are set, so a half-filled range passes this check.
            if (DCCOVID._FechaInicio != null && DCCOVID._FechaFin != null)
            {
                // Strict comparison: equal start and end dates are accepted.
                if (DCCOVID._FechaInicio > DCCOVID._FechaFin)
                {
                    if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                        ewtcPaginas.SelectedTab = tpCovid;
                    FUNCTIONS._MessageBox("La fecha fin del ERTE tiene que ser superior a la fecha de inicio del ERTE.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Control Control = _FindControl("ewdateFechaFin");
                    if (Control != null)
                        ((objetos.ewdate)Control).Focus();
                    return false;
                }
            }
            // A yes on public financial aid needs a non-blank description of the programme.
            if (DCCOVID._AyudasFinancieras == DepositoCuentas_COVID.Financieras.SI && string.IsNullOrWhiteSpace(DCCOVID._AyudasPublicas))
            {
                if (ewtcPaginas.SelectedTab.Name != "tpCovid")
                    ewtcPaginas.SelectedTab = tpCovid;
                FUNCTIONS._MessageBox("Ha indicado que ha recibido ayudas financieras públicas (incluidos avales) al alquiler del local de negocios, debe describir el plan o programa al que se acoge en el apartado de ayudas públicas.", "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Control Control = _FindControl("txtAyudasPublicas");
                if (Control != null)
                    ((objetos.ewtextbox)Control).Focus();
                return false;
            }
            return true;
        }
        #endregion

        #region Editar
        /// <summary>
        /// Blocks editing of a generated deposit until C.Estado moves it back to Pendiente. A
        /// deposit with a generated fingerprint can still be edited, but _BloquearControles then
        /// keeps the header read-only and disables the workflow buttons.
        /// </summary>
        protected override void _Editar()
        {
            DepositoCuentas odCuentas = (DepositoCuentas)this._ewMante;
            DepositoCuentas.Estado leEstado = (DepositoCuentas.Estado)odCuentas._EstadoDeposito;
            // Checks apply only when starting from display mode, so calling edit while already
            // editing goes straight to the base.
            if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro &&
                leEstado == DepositoCuentas.Estado.Generado)
            {
                FUNCTIONS._MessageBox("Para poder editar el depósito tendrá que cambiar el estado del mismo a pendiente a través de la opción C.Estado", 
                    "Estado depósito", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro &&
                leEstado == DepositoCuentas.Estado.GeneradaHuella)
            {
                FUNCTIONS._MessageBox("En el estado de \"Generada Huella\" sólo se podrá editar la importación de documentos " +
                    "en la pestaña instancia. " + System.Environment.NewLine + "Para poder editar el resto del depósito tendrá que cambiar el " +
                    "estado del mismo a pendiente a través de la opción C.Estado", "Estado depósito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Edit mode is entered after the notice; the limits come from the locking pass,
                // not from this method.
                base._Editar();
                return;
            }
            base._Editar();
        }
        #endregion

        /// <summary>
        /// Activa una de las pestañas de la hoja de autocartera
        /// </summary>
        /// <param name="tcTabPage">Nombre de la pestaña requerida</param>
        public void _ActivarTabAutocartera(string tcTabPage)
        {
            // Lets other code, such as the autocartera sheets, switch the visible sheet by its tab
            // page Name.
            ewtabAutocartera.SelectTab(tcTabPage);
        }

        /// <summary>
        /// Esc (character 27) closes the form only while displaying, so pressing Esc during editing
        /// cannot drop unsaved changes this way.
        /// </summary>
        private void frmDepositoCuentas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                if (e.KeyChar == (char)27)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs after OnLoad has created the Empresa pages. The combo, labels and toolbar buttons
        /// have to exist before _Binding binds SelectedValue and before _BloquearControles looks up
        /// the buttons by name.
        /// </summary>
        private void frmDepositoCuentas_Shown(object sender, EventArgs e)
        {
            // Fills the report-type combo and adds the workflow buttons; both are needed by the
            // binding and locking that follow.
            _Preparar_Formulario();
            this._Binding();
            //Si se muestra el impuesto de sociedades se posiciona en la pestaña de cuentas anuales
            if (((DepositoCuentas)this._ewMante)._MostrarImpuestoSociedades)
            {
                // Main tab control is looked up by name and the Cuentas anuales page is found by
                // comparing Name values, so the page is selected only if it is present.
                Control loFound = this._FindControl("ewtcPaginas");
                if (loFound != null)
                {
                    objetos.ewtabcontrol loTab = (objetos.ewtabcontrol)loFound;
                    foreach (TabPage loTabPage in loTab.TabPages)
                    {
                        if (loTabPage.Name == "tpCuentasAnuales")
                        {
                            loTab.SelectTab(loTabPage);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base load runs first; in the designer nothing else happens.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
                return;

            // Datos generales is built and bound here, before the form is shown, so the first
            // _Binding call can rebind it through the page dictionary.
            this.crearPestanyaDatosGeneralesEmpresa();
            // Presentador is created as well, so both Empresa sub-pages exist before any tab
            // change.
            this.crearPagina(this.tpPresentador, typeof(DepositoCuentasEmpresaPresentador), false);
            // Tooltips depend on page indexes in ewtcPaginas, so they are created after the
            // designer has filled the tab control and the constructor has removed tpCovid.
            this.CrearTooltips();
        }

        #region Eventos de las distintas pestañas

        /// <summary>
        /// Builds the user control for the page that is now visible, if needed, and then binds that
        /// page to the mante data.
        /// </summary>
        private void EwtcPaginas_Selected(object sender, TabControlEventArgs e)
        {
            this.creacionDinamicaContenidoPagina(false);
            this.cargaDinamicaContenidoPagina();
        }

        /// <summary>
        /// Verificación de los datos para generar el deposito de cuentas
        /// </summary>
        private void _btValidar_Click(object sender, EventArgs e)
        {
            // Validation is refused once a fingerprint or the final files exist; only C.Estado can
            // return the deposit to an earlier state.
            if (((DepositoCuentas)this._ewMante)._EstadoDeposito == Convert.ToInt32(DepositoCuentas.Estado.GeneradaHuella)
                || ((DepositoCuentas)this._ewMante)._EstadoDeposito == Convert.ToInt32(DepositoCuentas.Estado.Generado))
            {
                FUNCTIONS._MessageBox("No es posible volver a validar un Depósito una vez que ya se ha generado su Huella para el envío. " +
                    "Utilice la opción Cambiar estado si desea volver a comenzar el proceso del generación.", "Atención",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Path must be non-empty, point at an existing file, and contain "BATCH" once
            // upper-cased. So a path with a folder named "Batch" passes, while an existing
            // executable elsewhere is rejected.
            if (this.txtRutaD2._Text == "" || !File.Exists(this.txtRutaD2._Text) || !this.txtRutaD2._Text.ToUpper().Contains("BATCH"))
            {
                FUNCTIONS._MessageBox("Tiene que introducir una ruta correcta donde esté instalada la última versión de la aplicación D2. " + 
                    "Si no dispone de D2 puede descargarlo en: http://www.registradores.org/descargas/", 
                    "D2 no encontrado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Output folder must already exist; it is not created here.
            if (this.txtRutaGen._Text == "" || !Directory.Exists(this.txtRutaGen._Text))
            {
                FUNCTIONS._MessageBox("No se ha definido una ruta válida para generar el Depósito de Cuentas.", "Ruta no encontrada",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Blank names stop here. ValidarNombreDeposito applies the stricter character rule
            // only when saving.
            if (String.IsNullOrWhiteSpace(this.txtNombreDepo.Text))
            {
                FUNCTIONS._MessageBox("Es necesario dar un nombre al Depósito de Cuentas.",
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Every section's user control and data are created before validating, so sections the
            // user never opened are included in the check.
            this.creacionDinamicaContenidoPagina(true);

            // Asks only when the previous-year option is off and previous-year figures exist.
            // Answering No cancels; Yes validates without those figures.
            if (!this.chkEjerAnterior.Checked
                && ((DepositoCuentas)this._ewMante).ExistenDatosEjercicioAnterior()
                && FUNCTIONS._MessageBox("Tiene datos introducidos del ejercicio anterior en Datos de Balances, Balance de Situación o Balance de PyG y no ha seleccionado el ejercicio anterior. " +
                System.Environment.NewLine + System.Environment.NewLine +
                "¿Desea continuar la generación del Depósito sin incluir los datos del Ejercicio anterior?",
                "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    return;     

            // Same three-row limit on I.a as ValidarOpcionesTitular, checked here before the long
            // validation starts.
            if (((DepositoCuentas)this._ewMante)._DepositoCuentasPF25._Items.Count > 3)
            {
                FUNCTIONS._MessageBox("En la pestaña: Titular / Persona física % > 25% tiene más de tres registros en el apartado I.a",
                        "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Status text is set and painted with DoEvents before the form is disabled, because
            // ValidateXBRL runs on the UI thread and blocks painting.
            this._Estado = "Validando datos del Depósito...";
            Application.DoEvents();
            this.Enabled = false;
            ((DepositoCuentas)this._ewMante).ValidateXBRL(true);
            // Re-enabled right after the call; the rebind below then shows whatever state
            // ValidateXBRL stored.
            this.Enabled = true;
            this._Estado = "";
            Application.DoEvents();
            // Rebinding brings in the new deposit state and label before deciding which result to
            // show.
            this._Binding();

            //Si hay errores se mostraran
            if (DepositoCuentas.errores.Rows.Count > 0)
            {
                // Error rows are shown through the error listing, and the usage report and success
                // message are skipped.
                btListados objbtListados = new btListados();
                objbtListados._NombreListado = "DEPOCUENTASERRORES";
                objbtListados._NavegacionDirecta = true;
                objbtListados.PerformClick();
                return;
            }

            ((DepositoCuentas)this._ewMante).EnviarDatosUsoDepositoCuentas();

            // Reached only with an empty error table, after the usage data has been sent.
            FUNCTIONS._MessageBox("La validación se completó correctamente sin incidencias.",
                "Validación correcta", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Generación de la huella digital del depósito
        /// </summary>
        private void _btHuella_Click(object sender, EventArgs e)
        {
            // Fingerprint generation normally needs a Validado deposit. GeneradaHuella asks before
            // making a new fingerprint, Generado is refused with a pointer to C.Estado, and any
            // other state asks for validation first.
            if (((DepositoCuentas)this._ewMante)._EstadoDeposito != Convert.ToInt32(DepositoCuentas.Estado.Validado))
            {
                if (((DepositoCuentas)this._ewMante)._EstadoDeposito == Convert.ToInt32(DepositoCuentas.Estado.GeneradaHuella))
                {
                    if (FUNCTIONS._MessageBox("Ya se ha generado anteriormente una Huella digital para este Depósito. " + System.Environment.NewLine +
                        System.Environment.NewLine + "¿Desea solicitar una nueva Huella para este Depósito?", 
                        "Huella ya generada previamente", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (((DepositoCuentas)this._ewMante)._EstadoDeposito == Convert.ToInt32(DepositoCuentas.Estado.Generado))
                {
                    FUNCTIONS._MessageBox("El Depósito ya ha sido generado previamente y no se puede volver a generar " +
                        "la Huella de forma directa. Si desea obtener una nueva Huella Digital, puede realizar un Cambio " +
                        "de Estado y volver a comenzar el proceso de generación.", "Depósito ya generado",
                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    FUNCTIONS._MessageBox("Es necesario validar el Depósito de Cuentas y que no tenga errores antes de poder generar" +
                        " la Huella digital.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }       
            }

            // All pages are built so the fingerprint covers every section's data, not only the
            // pages that were opened.
            this.creacionDinamicaContenidoPagina(true);

            this._Estado = "Generando Huella del Depósito...";
            Application.DoEvents();
            this.Enabled = false;
            // Any exception is caught here. The static error table decides whether the detailed
            // listing or a generic message is shown, and the form is re-enabled below in both
            // cases.
            try
            {
                ((DepositoCuentas)this._ewMante).GenerateXBRLFingerprint();
            }
            catch
            {
                //Si hay errores se mostraran
                if (DepositoCuentas.errores.Rows.Count > 0)
                {
                    if (FUNCTIONS._MessageBox("Se produjo un error durante la generación de la huella. " +
                        "Se mostrarán a continuación los errores devueltos por el componente D2 de generación del Depósito.", "Atención",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        btListados objbtListados = new btListados();
                        objbtListados._NombreListado = "DEPOCUENTASERRORES";
                        objbtListados._NavegacionDirecta = true;
                        objbtListados.PerformClick();
                    } 
                }
                else
                {
                    FUNCTIONS._MessageBox("Se produjo un error indeterminado durante la generación de la huella pero el componente" +
                        " D2 de Generación de Depósitos no reportó ningún mensaje.", "Atención", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // Runs after success and after a caught failure, so the form never stays disabled
            // after a fingerprint error.
            this.Enabled = true;
            this._Estado = "";
            Application.DoEvents();
            this._Binding();
        }


        /// <summary>
        /// Generación de los ficheros definitivos del Depósito
        /// </summary>
        private void _btGenerar_Click(object sender, EventArgs e)
        {
            // Only a deposit in GeneradaHuella generates the final files. A Generado one can only
            // be reopened in the external tool, and any other state gets a message and returns.
            if (((DepositoCuentas)this._ewMante)._EstadoDeposito != Convert.ToInt32(DepositoCuentas.Estado.GeneradaHuella))
            {
                if (((DepositoCuentas)this._ewMante)._EstadoDeposito == Convert.ToInt32(DepositoCuentas.Estado.Generado))
                {
                    if (FUNCTIONS._MessageBox("Por favor, proceda con precaución. " + System.Environment.NewLine + System.Environment.NewLine +
                        "El Depósito ya ha sido generado previamente y no se puede volver a generar." + 
                        System.Environment.NewLine + System.Environment.NewLine + "Si desea modificar datos y volver a presentarlo, es necesario que utilice la opción " +
                        "de Cambiar Estado a Pendiente y vuelva a realizar el proceso de Validación y Generación de la Huella digital." +
                        System.Environment.NewLine + System.Environment.NewLine + "¿Desea abrir el depósito generado previamente con la herramienta D2?", 
                        "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Pages are built before reopening so the deposit object holds every
                        // section's data.
                        this.creacionDinamicaContenidoPagina(true);
                        try
                        {
                            ((DepositoCuentas)this._ewMante).OpenWithD2XBRL();
                        }
                        catch
                        {
                            //Si hay errores se mostraran
                            if (DepositoCuentas.errores.Rows.Count > 0)
                            {
                                if (FUNCTIONS._MessageBox("Se produjo un error al intentar abrir el Depósito. Se mostrarán a continuación " +
                                    "los errores devueltos por el componente D2.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    btListados objbtListados = new btListados();
                                    objbtListados._NombreListado = "DEPOCUENTASERRORES";
                                    objbtListados._NavegacionDirecta = true;
                                    objbtListados.PerformClick();
                                }
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("Se produjo un error indeterminado durante la apertura del Depósito pero el componente" +
                                    " D2 de Generación de Depósitos no reportó ningún mensaje.", "Atención", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                    // Returns whether or not the user chose to reopen, so a generated deposit is
                    // never generated twice from here.
                    return;
                }
                else
                {
                    FUNCTIONS._MessageBox("Es necesario haber Validado el Depósito y generado la Huella digital antes de poder " +
                        "generar los archivos definitivos del Depósito.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Every page is created before the final files are produced, as in validation and
            // fingerprinting.
            this.creacionDinamicaContenidoPagina(true);

            this._Estado = "Generando ficheros del Depósito...";
            Application.DoEvents();
            this.Enabled = false;
            try
            {
                ((DepositoCuentas)this._ewMante).GenerateXBRL();
                // Success dialog mentions the product name from the global variable store.
                // Answering Yes opens the result in the external tool inside the same try, so an
                // opening failure is reported through the catch below.
                if (FUNCTIONS._MessageBox("El deposito de cuentas anuales se ha generado correctamente en la ruta seleccionada. " + 
                    System.Environment.NewLine + System.Environment.NewLine +
                    "Si abre el depósito con D2, una vez abierto el programa, podrá realizar cambios y volverlo a generar desde ahí." +
                    System.Environment.NewLine + System.Environment.NewLine +
                "Proceda con precaución a la hora de realizar la presentación definitiva del depósito, utilizando bien el generado directamente por " +
                EW_GLOBAL._GetVariable("wc_nameproducto") + " o bien el generado al abrir en D2, en función del que contenga los datos que desea presentar." +
                System.Environment.NewLine + System.Environment.NewLine + "¿Desea abrir el Deposito ahora con la herramienta D2?",
                    "Deposito de Cuentas generado", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ((DepositoCuentas)this._ewMante).OpenWithD2XBRL();
                }
            }
            catch
            {                
                //Si hay errores se mostraran
                if (DepositoCuentas.errores.Rows.Count > 0)
                {
                    if (FUNCTIONS._MessageBox("Se produjo un error durante la generación del Depósito. Se mostrarán a continuación " +
                        "los errores devueltos por el componente D2 de generación del Depósito.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        btListados objbtListados = new btListados();
                        objbtListados._NombreListado = "DEPOCUENTASERRORES";
                        objbtListados._NavegacionDirecta = true;
                        objbtListados.PerformClick();
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Se produjo un error indeterminado durante la generación del Depósito pero el componente" +
                        " D2 de Generación de Depósitos no reportó ningún mensaje.", "Atención", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }                
            }
            // State and label are refreshed through _Binding whatever the outcome of generation.
            this.Enabled = true;
            this._Estado = "";
            Application.DoEvents();
            this._Binding();
        }

        /// <summary>
        /// Cambio de Estado.
        /// </summary>
        private void _btEstado_Click(object sender, EventArgs e)
        {
            // Reset goes ahead by default. The question is asked only when a fingerprint exists,
            // and answering No there leaves the deposit untouched.
            bool lbReiniciarEstado = true;
            if (!String.IsNullOrWhiteSpace(((DepositoCuentas)this._ewMante)._Huella))
            {
                if (FUNCTIONS._MessageBox("Ya existe una Huella digital generada. ¿Desea eliminar dicha huella?", "Huella generada",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbReiniciarEstado = true;
                }
                else
                {
                    lbReiniciarEstado = false;
                }
            }

            // A deposit without a fingerprint is reset without any prompt.
            if (lbReiniciarEstado)
            {
                ((DepositoCuentas)this._ewMante).ReiniciarHuellaEstado();
                // Rebinding shows the new state label and the cleared fingerprint field.
                _Binding();
            }
        }

        /// <summary>
        /// Generación del borrador en PDF del depósito
        /// </summary>
        private void _btExportar_Click(object sender, EventArgs e)
        {
            // Draft export needs a numeric year of 2023 or later; e.g. "2022" is refused. A
            // non-numeric _lcAny makes Convert.ToInt32 throw FormatException.
            if (Convert.ToInt32(((DepositoCuentas)this._ewMante)._lcAny) < 2023)
            {
                FUNCTIONS._MessageBox("La exportación de datos a borrador sólo está disponible para los ejercicios 2023 en adelante.", 
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Same path, folder and name checks as validation, because the draft is also produced
            // with the external tool.
            if (this.txtRutaD2._Text == "" || !File.Exists(this.txtRutaD2._Text) || !this.txtRutaD2._Text.ToUpper().Contains("BATCH"))
            {
                FUNCTIONS._MessageBox("Tiene que introducir una ruta correcta donde esté instalada la última versión de la aplicación D2. " +
                        "Si no dispone de D2 puede descargarlo en: http://www.registradores.org/descargas/",
                        "D2 no encontrado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this.txtRutaGen._Text == "" || !Directory.Exists(this.txtRutaGen._Text))
            {
                FUNCTIONS._MessageBox("No se ha definido una ruta válida para generar el Depósito de Cuentas.", "Ruta no encontrada",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (String.IsNullOrWhiteSpace(this.txtNombreDepo.Text))
            {
                FUNCTIONS._MessageBox("Es necesario dar un nombre al Depósito de Cuentas.",
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // All pages are created first so the draft includes every section.
            this.creacionDinamicaContenidoPagina(true);
            try
            {
                // Deposits already past validation skip it. Others are validated with false as
                // argument, and any errors are shown in a modal listing before the PDF is still
                // generated.
                if (((DepositoCuentas)this._ewMante)._EstadoDeposito != (int)DepositoCuentas.Estado.Generado && ((DepositoCuentas)this._ewMante)._EstadoDeposito != (int)DepositoCuentas.Estado.GeneradaHuella)
                {
                    this._Estado = "Validando datos del Depósito...";
                    Application.DoEvents();
                    this.Enabled = false;
                    ((DepositoCuentas)this._ewMante).ValidateXBRL(false);
                    if (DepositoCuentas.errores.Rows.Count > 0)
                    {
                        btListados objbtListados = new btListados();
                        objbtListados._NombreListado = "DEPOCUENTASERRORES";
                        // Modal display makes the user close the error list before PDF generation
                        // continues.
                        objbtListados._ShowDialog = true;
                        objbtListados._NavegacionDirecta = true;
                        objbtListados.PerformClick();
                    }
                }
                this._Estado = "Generando PDF del Depósito...";
                Application.DoEvents();
                this.Enabled = false;
                // Path of the PDF comes back from the deposit object and is used for the message
                // and for opening the file.
                string lcPath = ((DepositoCuentas)this._ewMante).GeneratePDFXBRL();

                FUNCTIONS._MessageBox("El fichero PDF se ha generado correctamente en: " +
                Environment.NewLine + lcPath, "PDF de presentación del Depósito generado", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Shell execute opens the PDF with whatever application the system associates with
                // it, working in the file's folder.
                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = lcPath;
                processStartInfo.UseShellExecute = true;
                processStartInfo.WorkingDirectory = Path.GetDirectoryName(lcPath);
                // Opening failures have their own catch, so a PDF that was generated but could not
                // be opened does not fall into the generation-error branch.
                try
                {
                    System.Diagnostics.Process.Start(processStartInfo);
                }
                catch (Exception loEx)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error intentando abrir el archivo \"" + lcPath + "\"." +
                        Environment.NewLine + loEx.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                //Si hay errores se mostraran
                if (DepositoCuentas.errores.Rows.Count > 0)
                {
                    if (FUNCTIONS._MessageBox("Se produjo un error durante la generación del PDF del Depósito. Se mostrarán a continuación " +
                        "los errores devueltos por el componente D2 de generación del Depósito.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        btListados objbtListados = new btListados();
                        objbtListados._NombreListado = "DEPOCUENTASERRORES";
                        objbtListados._NavegacionDirecta = true;
                        objbtListados.PerformClick();
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Se produjo un error indeterminado durante la generación del PDF del Depósito pero el componente" +
                        " D2 de Generación de Depósitos no reportó ningún mensaje.", "Atención", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // Runs after either catch, restoring the form that may have been disabled during
            // validation or generation.
            this.Enabled = true;
            this._Estado = "";
            Application.DoEvents();
            this._Binding();
        }

        /// <summary>
        /// Evento que se ejecuta cuando se valida la fecha fin para generar el deposito de cuentas
        /// </summary>
        private void TxtFechaFin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Upper bound and fallback value for the closing date come from the global period end.
            DateTime ldFechaCierreEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // A closing date before the start date is replaced by the period end and the focus
            // change is cancelled. E.g. start 01/01/2024 and typed end 31/12/2023 becomes the
            // period end, so the second check below then compares equal and stays silent.
            if (txtFechaInicio.Value.CompareTo(txtFechaFin.Value) > 0)
            {
                FUNCTIONS._MessageBox("No se puede definir una fecha de cierre inferior a la fecha de inicio.",
                                        "Fecha Fin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtFechaFin.Value = ldFechaCierreEjercicio;
                e.Cancel = true;
            }

            // Dates after the period end are also replaced by it. CompareTo includes the time
            // part, so a picker value with a later time on the same day also counts as later.
            if (txtFechaFin.Value.CompareTo(ldFechaCierreEjercicio) > 0)
            {
                FUNCTIONS._MessageBox("No se puede definir una fecha de cierre superior a la fecha de cierre del ejercicio.",
                                        "Fecha Fin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtFechaFin.Value = ldFechaCierreEjercicio;
                e.Cancel = true;
            }
        }
         
        #endregion

        #region Métodos internos de la clase
       
        /// <summary>
        /// Método para inicializar mi formulario, sus controles y su cacheo manual de la idiomatización
        /// </summary>
        private void _Preparar_Formulario()
        {
            // Combo comes first because _PestanyasVisibles reads its SelectedValue. Buttons are
            // added before the locking pass that runs during binding.
            this._PreparaTipoInforme();
            this._PreparaLabelsEjer();
            this._Ocultar_Mostrar_Botones();
            this._BotonesDepositoCuentas();
            this._PestanyasVisibles();
        }

        /// <summary>
        /// Método para la creación de Tooltips
        /// </summary>
        private void CrearTooltips()
        {
            // Tooltips go on the page selector buttons rather than on the tab pages. Each button
            // is found by the name "ewButtonPaginas" plus the page's index in ewtcPaginas.
            ToolTip toolTip = new ToolTip();
            toolTip.AutoPopDelay = 10000;
            toolTip.InitialDelay = 300;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            // Index is read from the current page order, so reordering or removing pages changes
            // which button gets which tooltip.
            int lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpGeneral);
            brinoria.objetos.ewradiobuttonTabMante lcontrolPagina;
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Datos de empresa y presentador");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpDatosBalance);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Datos adicionales de balances");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpDatosInstancia);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Documentos a incluir en la presentación");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpTitularReal);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Titular real");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpAdministradores);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Administradores");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpAutocartera);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Información adicional de cartera");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpServicios);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Documentos sobre servicios a terceros");

            // tpCovid is not in the tab control, so IndexOf returns -1 and the search is for
            // "ewButtonPaginas-1"; the null check skips the tooltip when nothing matches.
            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpCovid);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Información COVID");

            lnNroTab = this.ewtcPaginas.TabPages.IndexOf(this.tpCuentasAnuales);
            lcontrolPagina = this.Controls.Find("ewButtonPaginas" + lnNroTab.ToString().Trim(), true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
            if (lcontrolPagina != null) toolTip.SetToolTip(lcontrolPagina, "Cuentas anuales");
        }

        /// <summary>
        /// Método para ocultar/mostrar opciones dependiendo de la selección del tipo de informe
        /// </summary>
        private void _PestanyasVisibles()
        {
            // With lnTipoProd up to 1, the two selector buttons with suffixes 9 and 10 are hidden
            // unless the user is an accounting adviser and the report type is Normal. With
            // lnTipoProd above 1 they are always shown.
            if (lnTipoProd <= 1) //Si no es una pruducción de nómina i impuesto
            {
                if (lnAsesorContable == 0 || (DepositoCuentas.TipoInforme)cmbTipoInforme.SelectedValue != DepositoCuentas.TipoInforme.Normal)
                {
                    objetos.ewradiobuttonTabMante lcontrolPagina;
                    // Buttons are found by name anywhere in the form; a missing one is skipped.
                    lcontrolPagina = this.Controls.Find("ewButtonPaginas9", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                    if (lcontrolPagina != null) lcontrolPagina.Visible = false;
                    lcontrolPagina = this.Controls.Find("ewButtonPaginas10", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                    if (lcontrolPagina != null) lcontrolPagina.Visible = false;
                }
                else
                {
                    objetos.ewradiobuttonTabMante lcontrolPagina;
                    lcontrolPagina = this.Controls.Find("ewButtonPaginas9", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                    if (lcontrolPagina != null) lcontrolPagina.Visible = true;
                    lcontrolPagina = this.Controls.Find("ewButtonPaginas10", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                    if (lcontrolPagina != null) lcontrolPagina.Visible = true;
                }
            }
            else
            {
                objetos.ewradiobuttonTabMante lcontrolPagina;
                lcontrolPagina = this.Controls.Find("ewButtonPaginas9", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                if (lcontrolPagina != null) lcontrolPagina.Visible = true;
                lcontrolPagina = this.Controls.Find("ewButtonPaginas10", true).FirstOrDefault() as brinoria.objetos.ewradiobuttonTabMante;
                if (lcontrolPagina != null) lcontrolPagina.Visible = true;
            }
            
            // Each call, including every report-type change, resets the view to the first main
            // page.
            this.ewtcPaginas.SelectTab(0);

            // Normal reports drop the second balance-data page. Removing a page that is already
            // gone does nothing.
            if ((DepositoCuentas.TipoInforme)cmbTipoInforme.SelectedValue == DepositoCuentas.TipoInforme.Normal)
            {
                this.ewtabDatosBalance.TabPages.Remove(tpDatosBalance2);
            }
            else
            {
                // For other report types the page is added back only if it is missing, and its
                // content is created straight away.
                if (!this.ewtabDatosBalance.TabPages.Contains(this.tpDatosBalance2))
                {
                    this.ewtabDatosBalance.TabPages.Add(tpDatosBalance2);
                    this.crearPagina(this.tpDatosBalance2, typeof(DepositoCuentasDatosBalanceII), (DepositoCuentas)this._ewMante, false);
                }
            }

            // Non-Normal reports always drop EFE, and drop both ECPN pages unless corporate-tax
            // figures are to be shown.
            if ((DepositoCuentas.TipoInforme)cmbTipoInforme.SelectedValue != DepositoCuentas.TipoInforme.Normal)
            {
                if (!((DepositoCuentas)this._ewMante)._MostrarImpuestoSociedades)
                {
                    this.ewtabCuentasAnuales.TabPages.Remove(this.tpECPNA);
                    this.ewtabCuentasAnuales.TabPages.Remove(this.tpECPNB);
                }
                this.ewtabCuentasAnuales.TabPages.Remove(this.tpEFE);
            }
            else
            {
                // For Normal reports each missing statement page is added back and filled at once,
                // so the Cuentas anuales tab has all five pages again.
                if (!this.ewtabCuentasAnuales.Contains(this.tpECPNA))
                {
                    this.ewtabCuentasAnuales.TabPages.Add(this.tpECPNA);
                    this.crearPagina(this.tpECPNA, typeof(DepositoCuentasECPNA), (DepositoCuentas)this._ewMante, false);
                }
                if (!this.ewtabCuentasAnuales.Contains(this.tpECPNB))
                {
                    this.ewtabCuentasAnuales.TabPages.Add(this.tpECPNB);
                    this.crearPagina(this.tpECPNB, typeof(DepositoCuentasECPNB), (DepositoCuentas)this._ewMante, false);
                }
                if (!this.ewtabCuentasAnuales.Contains(this.tpEFE))
                {
                    this.ewtabCuentasAnuales.TabPages.Add(this.tpEFE);
                    this.crearPagina(this.tpEFE, typeof(DepositoCuentasEFE), (DepositoCuentas)this._ewMante, false);
                }
            }
        }

        /// <summary>
        /// Método para actualizar el estado del depósito de cuentas
        /// </summary>
        private void _ActualizaEstado()
        {
            // Only Validado and ValidadoIncidencias move back to Pendiente. A deposit in
            // GeneradaHuella or Generado keeps its state through a save.
            DepositoCuentas loDep = (DepositoCuentas)this._ewMante;
            DepositoCuentas.Estado leEstado = (DepositoCuentas.Estado)loDep._EstadoDeposito;
            if (leEstado == DepositoCuentas.Estado.Validado || leEstado == DepositoCuentas.Estado.ValidadoIncidencias)
                loDep._EstadoDeposito = (int)DepositoCuentas.Estado.Pendiente;
        }

        /// <summary>
        /// Método para preparar el contenido de la etiqueta dependiendo del estado que este en el deposito de cuentas
        /// </summary>
        private void _PreparaEstado()
        {
            // Each known state sets its own label colour and text. A state not listed leaves the
            // label as it was, which at first is the designer text.
            switch ((DepositoCuentas.Estado)((DepositoCuentas)this._ewMante)._EstadoDeposito)
            {
                case DepositoCuentas.Estado.Pendiente:
                    this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(255, 153, 0);
                    this.lblEstado.Text = "PENDIENTE";
                    break;

                case DepositoCuentas.Estado.ValidadoIncidencias:
                    this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(255, 0, 0);
                    this.lblEstado.Text = "VALIDADO CON INCIDENCIAS";
                    break;

                case DepositoCuentas.Estado.Validado:
                    this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 153, 255);
                    this.lblEstado.Text = "VALIDADO";
                    break;

                case DepositoCuentas.Estado.GeneradaHuella:
                    this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(204, 51, 255);
                    this.lblEstado.Text = "GENERADA HUELLA";
                    break;

                case DepositoCuentas.Estado.Generado:
                    this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 153, 51);
                    this.lblEstado.Text = "GENERADO";
                    break;
            }
        }

        /// <summary>
        /// Método para preparar controles de Ejercicio.
        /// </summary>
        private void _PreparaLabelsEjer()
        {
            // Labels and title show the year strings held by the deposit object, not the global
            // period dates.
            DepositoCuentas odCuentas = (DepositoCuentas)this._ewMante;
            this.lblEjercicio.Text = "Ejercicio " + odCuentas._lcAny;
            this.chkEjerAnterior.Text = "Ejercicio " + odCuentas._lcAnyAnt;
            this.lblTitulo.Text = "Presentación del depósito de cuentas del año " + odCuentas._lcAny;
            this.pbIconoInfo.Image = brinoria.images.Properties.Resources.info_16;

            // Acts only when the previous-year box is unticked: it disables the previous-year
            // pickers and nulls those dates in the mante object.
            this.vaciarFechasAnteriores();
            // With no previous-year string, the label is computed from the current year; e.g.
            // "2023" gives "Ejercicio 2022". A non-numeric year throws FormatException.
            if (string.IsNullOrWhiteSpace(odCuentas._lcAnyAnt))
            {
                this.chkEjerAnterior.Text = "Ejercicio " + Convert.ToString(Convert.ToInt32(odCuentas._lcAny) - 1);
            }
        }

        /// <summary>
        /// Método para ocultar los botones de navegacion de registros
        /// </summary>
        private void _Ocultar_Mostrar_Botones()
        {
            //Navegación entre registros
            this.btToolStripMantenimientos.Items["tsbPrimero"].Visible = false;
            // Form works on a single deposit, so record navigation, search, new and delete are
            // hidden; delete is hidden again on every locking pass.
            this.btToolStripMantenimientos.Items["tsbAnterior"].Visible = false;
            this.btToolStripMantenimientos.Items["tsbSiguiente"].Visible = false;
            this.btToolStripMantenimientos.Items["tsbUltimo"].Visible = false;
            //Acciones sobre un registro
            this.btToolStripMantenimientos.Items["tsbBuscar"].Visible = false;
            this.btToolStripMantenimientos.Items["tsbNuevo"].Visible = false;
            this.btToolStripMantenimientos.Items["tsbEliminar"].Visible = false;
        }

        /// <summary>
        /// Método para agregar los botones customizados del mante
        /// </summary>
        private void _BotonesDepositoCuentas()
        {
            // Button Name values are the keys _BloquearControles uses to enable and disable these
            // buttons, so they must stay in step. Each button is inserted through the base add-on
            // mechanism with its click handler already attached.
            ToolStripButtonAddon tsbValidar = new ToolStripButtonAddon();
            tsbValidar.Text = "Validar";
            tsbValidar.Name = "ToolStripButtonValidar";
            tsbValidar.ToolTipText = "Validar la presentación del depósito";
            tsbValidar.Click += this._btValidar_Click;
            tsbValidar.Image = brinoria.images.Properties.Resources._16_stamp;
            this._InsertarObjetoAddon(tsbValidar);

            ToolStripButtonAddon tsbHuella = new ToolStripButtonAddon();
            tsbHuella.Text = "Huella";
            tsbHuella.Name = "ToolStripButtonHuella";
            tsbHuella.ToolTipText = "Generar huella del depósito";
            tsbHuella.Click += this._btHuella_Click;
            tsbHuella.Image = brinoria.images.Properties.Resources._16_reward;
            this._InsertarObjetoAddon(tsbHuella);

            ToolStripButtonAddon tsbGenerar = new ToolStripButtonAddon();
            tsbGenerar.Text = "Generar";
            tsbGenerar.Name = "ToolStripButtonGenerar";
            tsbGenerar.ToolTipText = "Generar presentación del depósito";
            tsbGenerar.Click += this._btGenerar_Click;
            tsbGenerar.Image = brinoria.images.Properties.Resources._16_data_management;
            this._InsertarObjetoAddon(tsbGenerar);

            ToolStripButtonAddon tsbEstado = new ToolStripButtonAddon();
            tsbEstado.Text = "C.Estado";
            tsbEstado.Name = "ToolStripButtonEstado";
            tsbEstado.ToolTipText = "Cambio de estado del depósito";
            tsbEstado.Click += this._btEstado_Click;
            tsbEstado.Image = brinoria.images.Properties.Resources._16_change;
            this._InsertarObjetoAddon(tsbEstado);

            ToolStripButtonAddon tsbPdf = new ToolStripButtonAddon();
            tsbPdf.Text = "Borrador depósito";
            tsbPdf.Name = "ToolStripButtonExportar";
            tsbPdf.ToolTipText = "Generar borrador de presentación del depósito";
            tsbPdf.Click += this._btExportar_Click;
            tsbPdf.Image = brinoria.images.Properties.Resources._16_doc_pdf;
            this._InsertarObjetoAddon(tsbPdf);
        }

        /// <summary>
        /// Método para preparar combo del tipo de informe
        /// </summary>
        private void _PreparaTipoInforme()
        {
            // Options are keyed by their enum description, so two values with the same description
            // would make Add throw ArgumentException.
            Dictionary<string, DepositoCuentas.TipoInforme> auxTipoCuo = new System.Collections.Generic.Dictionary<string, DepositoCuentas.TipoInforme>();

            foreach (DepositoCuentas.TipoInforme leTipoInforme in Enum.GetValues(typeof(DepositoCuentas.TipoInforme)))
            {
                // Normal is offered only when lnTipoProd is above 1 or the user is an accounting
                // adviser. E.g. lnTipoProd 1 with adviser 0 lists every type except Normal.
                if (lnTipoProd > 1 || lnAsesorContable > 0)
                {                    
                    if (leTipoInforme == DepositoCuentas.TipoInforme.Normal)
                    {
                        auxTipoCuo.Add(brinoria.objetos.ExtensionesControles.__GetDescription(leTipoInforme), leTipoInforme);
                        continue;
                    }
                }
                // Every non-Normal type is always listed, in enum order.
                if (leTipoInforme != DepositoCuentas.TipoInforme.Normal)
                {
                    auxTipoCuo.Add(brinoria.objetos.ExtensionesControles.__GetDescription(leTipoInforme), leTipoInforme);
                }
            }

            // Display and value members are set before the data source, so the list shows
            // descriptions and SelectedValue returns the enum value.
            this.cmbTipoInforme.DisplayMember = "Key";
            this.cmbTipoInforme.ValueMember = "Value"; ;
            this.cmbTipoInforme.DataSource = auxTipoCuo.ToList();
        }
        #endregion 

        #region Métodos contenido dinámico de los formularios

        /// <summary>
        /// With true, builds every section and binds the first Titular page, for use before
        /// validating or generating. Without it, builds only what the visible page needs and
        /// reports true when it did so. Pages whose nested page already has child controls return
        /// false straight away, which keeps a second visit from creating the control again.
        /// </summary>
        protected internal bool creacionDinamicaContenidoPagina(bool createAllUserControls = false)
        {
            if (createAllUserControls)
            {
                this.creacionDinamicaContenidoPaginaEmpresa(true);
                this.creacionDinamicaContenidoPaginaDatosBalance(true);
                this.creacionDinamicaContenidoPaginaDatosInstancia(true);
                this.creacionDinamicaContenidoPaginaTitularReal(true);
                this.creacionDinamicaContenidoPaginaAutocartera(true);
                this.creacionDinamicaContenidoPaginaServicios(true);
                this.creacionDinamicaContenidoPaginaCovid(true);
                this.creacionDinamicaContenidoPaginaCuentasAnuales(true);

                // Only the first Titular sub-page is bound here; the others get bound when they
                // are selected.
                this.bindingPagina(this.ewtabTitular.TabPages[0]);

                return true;
            }
            bool lbPaginaInteraccion = false;
            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    // A nested page that already holds a control counts as built; nothing is
                    // created and the locking pass is skipped.
                    if (this.ewtabEmpresa.SelectedTab.Controls.Count > 0) return false;
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaEmpresa();
                    // Locking runs after each build so new controls follow the read-only or
                    // editable state of the record.
                    this._BloquearControles();
                    break;
                case "tpDatosBalance":
                    if (this.ewtabDatosBalance.SelectedTab.Controls.Count > 0) return false;
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaDatosBalance();
                    this._BloquearControles();
                    break;
                case "tpDatosInstancia":
                    if (this.ewtabInstancia.SelectedTab.Controls.Count > 0) return false;
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaDatosInstancia();
                    this._BloquearControles();
                    break;
                case "tpTitularReal":
                    if (this.ewtabTitular.SelectedTab.Controls.Count > 0) return false;
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaTitularReal();
                    this._BloquearControles();
                    break;
                // No already-built check for these single-page tabs; each selection goes through
                // the creation call again.
                case "tpAdministradores":
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaAdministradores();
                    this._BloquearControles();
                    break;
                case "tpAutocartera":
                    if (this.ewtabAutocartera.SelectedTab.Controls.Count > 0) return false;
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaAutocartera();
                    this._BloquearControles();
                    break;
                case "tpServicios":
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaServicios();
                    this._BloquearControles();
                    break;
                case "tpCovid":
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaCovid();
                    this._BloquearControles();
                    break;
                case "tpCuentasAnuales":
                    lbPaginaInteraccion = this.creacionDinamicaContenidoPaginaCuentasAnuales();
                    this._BloquearControles();
                    break;
                default:
                    lbPaginaInteraccion = false;
                    break;
            }
            return lbPaginaInteraccion;
        }

        #region Empresa
        /// <summary>
        /// Método qeu crea dinámicamente cuando se seleccione la pestaña de Empresa el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaEmpresa(bool createAllUserControls = false)
        {
            // Building everything creates only Presentador, because Datos generales is always
            // created in OnLoad.
            if (createAllUserControls)
            {
                this.crearPagina(this.tpPresentador, typeof(brinoria.contabilidad.UserControls.DepositoCuentasEmpresaPresentador), false);
                return true;
            }

            bool lbPaginaInteraccion = false;
            if (this.ewtabEmpresa.SelectedTab.Name == "tpPresentador")
            {
                this.crearPagina(this.tpPresentador, typeof(brinoria.contabilidad.UserControls.DepositoCuentasEmpresaPresentador), false);
                lbPaginaInteraccion = true;
            }
            return lbPaginaInteraccion;
        }
        #endregion

        #region Datos de balance
        /// <summary>
        /// Método qeu crea dinámicamente cuando se seleccione la pestaña de Datos de Balances el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaDatosBalance(bool createAllUserControls = false)
        {
            // Both balance-data pages are created, including the second one that
            // _PestanyasVisibles takes out of the tab control for Normal reports.
            if (createAllUserControls)
            {
                this.crearPagina(this.tpDatosBalance1, typeof(brinoria.contabilidad.UserControls.DepositoCuentasDatosBalanceI), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpDatosBalance2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasDatosBalanceII), (DepositoCuentas)this._ewMante, false);
                return true;
            }

            bool lbPaginaInteraccion = false;
            switch (this.ewtabDatosBalance.SelectedTab.Name)
            {
                case "tpDatosBalance1":
                    this.crearPagina(this.tpDatosBalance1, typeof(brinoria.contabilidad.UserControls.DepositoCuentasDatosBalanceI), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpDatosBalance2":
                    this.crearPagina(this.tpDatosBalance2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasDatosBalanceII), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
            }
            return lbPaginaInteraccion;
        }
        #endregion
        #region Administrador
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de Administrador1 el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaAdministradores(bool createAllUserControls = false)
        {
            // Single page, so the flag makes no difference and the administrators control is
            // always requested.
            this.crearPagina(this.tpAdministradores, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAdministradores), (DepositoCuentas)this._ewMante, false);
            return true;
        }
        #endregion

        #region Datos de instancia
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de Datos de Instancia el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaDatosInstancia(bool createAllUserControls = false)
        {
            // Both instance pages are created, then the instance-D data is loaded into the deposit
            // object.
            if (createAllUserControls)
            {
                this.crearPagina(this.tpPresentaDoc, typeof(brinoria.contabilidad.UserControls.DepositoCuentasInstanciaPresentacion), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpImportaDoc, typeof(brinoria.contabilidad.UserControls.DepositoCuentasInstanciaImportacion), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasInstanciaD();
                return true;
            }

            bool lbPaginaInteraccion = false;
            switch (this.ewtabInstancia.SelectedTab.Name)
            {
                case "tpPresentaDoc":
                    this.crearPagina(this.tpPresentaDoc, typeof(brinoria.contabilidad.UserControls.DepositoCuentasInstanciaPresentacion), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpImportaDoc":
                    this.crearPagina(this.tpImportaDoc, typeof(brinoria.contabilidad.UserControls.DepositoCuentasInstanciaImportacion), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
            }
            return lbPaginaInteraccion;
        }
        #endregion

        #region Titular
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de Datos de Titular el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaTitularReal(bool createAllUserControls = false)
        {
            // All four Titular sub-pages are created when everything is needed.
            if (createAllUserControls)
            {
                this.crearPagina(this.tpPersonaFisica, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisica25), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpPersonaAsimilada, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisicaAsimilada), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpCadenaControlCapital, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularCadenaCapital), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpCadenaControlVoto, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularCadenaVoto), (DepositoCuentas)this._ewMante, false);
                return true;
            }
            bool lbPaginaInteraccion = false;
            switch (this.ewtabTitular.SelectedTab.Name)
            {
                case "tpPersonaFisica":
                    // Both person pages are created together whichever of the two is selected, so
                    // each one's control exists as soon as either page is opened.
                    this.crearPagina(this.tpPersonaFisica, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisica25), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpPersonaAsimilada, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisicaAsimilada), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpPersonaAsimilada":
                    this.crearPagina(this.tpPersonaFisica, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisica25), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpPersonaAsimilada, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularFisicaAsimilada), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpCadenaControlCapital":
                    this.crearPagina(this.tpCadenaControlCapital, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularCadenaCapital), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpCadenaControlVoto":
                    this.crearPagina(this.tpCadenaControlVoto, typeof(brinoria.contabilidad.UserControls.DepositoCuentasTitularCadenaVoto), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
            }
            return lbPaginaInteraccion;
        }
        #endregion

        #region Autocartera
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de Datos de Autocartera el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaAutocartera(bool createAllUserControls = false)
        {
            if (createAllUserControls)
            {
                // All seven autocartera sheets are created.
                this.crearPagina(this.tpHojaA1, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA1), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA3, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA3), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA4, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA4), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA5, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA5), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA6, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA6), (DepositoCuentas)this._ewMante, false);
                this.crearPagina(this.tpHojaA7, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA7), (DepositoCuentas)this._ewMante, false);
                return true;
            }

            bool lbPaginaInteraccion = false;
            switch (this.ewtabAutocartera.SelectedTab.Name)
            {
                case "tpHojaA1":
                    this.crearPagina(this.tpHojaA1, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA1), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA2":
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA3":
                    // Sheets A3 to A7 also create A2 before their own control, so A2 exists
                    // whenever any of those sheets is open.
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpHojaA3, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA3), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA4":
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpHojaA4, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA4), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA5":
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpHojaA5, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA5), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA6":
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpHojaA6, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA6), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
                case "tpHojaA7":
                    this.crearPagina(this.tpHojaA2, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA2), (DepositoCuentas)this._ewMante, false);
                    this.crearPagina(this.tpHojaA7, typeof(brinoria.contabilidad.UserControls.DepositoCuentasAutocarteraA7), (DepositoCuentas)this._ewMante, false);
                    lbPaginaInteraccion = true;
                    break;
            }
            return lbPaginaInteraccion;
        }
        #endregion

        #region Servicios
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de Servicios el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaServicios(bool createAllUserControls = false)
        {
            // Single page; the flag is ignored and the services control is always requested.
            this.crearPagina(this.tpServicios, typeof(brinoria.contabilidad.UserControls.DepositoCuentasServiciosTerceros), (DepositoCuentas)this._ewMante, false);
            return true;
        }
        #endregion

        #region COVID
        /// <summary>
        /// Método que crea dinámicamente cuando se seleccione la pestaña de COVID el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaCovid(bool createAllUserControls = false)
        {
            // The all-pages path creates the COVID control without the warning below.
            if (createAllUserControls)
            {
                this.crearPagina(this.tpCovid, typeof(brinoria.contabilidad.UserControls.DepositoCuentasCOVID), (DepositoCuentas)this._ewMante, false);
                return true;
            }
            // Warns when the instance page has not enabled the COVID sheet, but creates the page
            // anyway so the data stays visible.
            if (!((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._COVID)
            {
                FUNCTIONS._MessageBox(@"Para poder informar los datos relativos al COVID, tiene que seleccionar en Instancia el campo: Hoja COVID", 
                    "Depósito de cuentas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.crearPagina(this.tpCovid, typeof(brinoria.contabilidad.UserControls.DepositoCuentasCOVID), (DepositoCuentas)this._ewMante, false);
            return true;
        }
        #endregion

        #region Datos Cuentas Anuales

        /// <summary>
        /// Método qeu crea dinámicamente cuando se seleccione la pestaña de Cuentas Anuales el contenido
        /// </summary>
        private bool creacionDinamicaContenidoPaginaCuentasAnuales(bool createAllUserControls = false)
        {
            if (createAllUserControls)
            {
                // Every statement control is created and its data loaded again right after, even
                // when loaded before, so validation uses fresh figures.
                this.crearPagina(this.tpBalanceSituacion, typeof(brinoria.contabilidad.UserControls.DepositoCuentasSituacion), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasSituacion();
                this.crearPagina(this.tpPerdidasGanancias, typeof(brinoria.contabilidad.UserControls.DepositoCuentasPerdidasGanancias), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasPerdidasGanancias();
                this.crearPagina(this.tpECPNA, typeof(brinoria.contabilidad.UserControls.DepositoCuentasECPNA), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasECPNA();
                this.crearPagina(this.tpECPNB, typeof(brinoria.contabilidad.UserControls.DepositoCuentasECPNB), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasECPNB();
                this.crearPagina(this.tpEFE, typeof(brinoria.contabilidad.UserControls.DepositoCuentasEFE), (DepositoCuentas)this._ewMante, false);
                ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasEFE();
                return true;
            }

            bool lbPaginaInteraccion = false;
            switch (this.ewtabCuentasAnuales.SelectedTab.Name)
            {
                case "tpBalanceSituacion":
                    this.crearPagina(this.tpBalanceSituacion, typeof(brinoria.contabilidad.UserControls.DepositoCuentasSituacion), (DepositoCuentas)this._ewMante, false);
                    // When browsing, a statement is loaded only the first time, when its data
                    // object is still null.
                    if (((DepositoCuentas)this._ewMante)._DepositoCuentasSituacion == null)
                        ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasSituacion();
                    lbPaginaInteraccion = true;
                    break;
                case "tpPerdidasGanancias":
                    this.crearPagina(this.tpPerdidasGanancias, typeof(brinoria.contabilidad.UserControls.DepositoCuentasPerdidasGanancias), (DepositoCuentas)this._ewMante, false);
                    if (((DepositoCuentas)this._ewMante)._DepositoCuentasPerdidasGanancias == null)
                        ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasPerdidasGanancias();
                    lbPaginaInteraccion = true;
                    break;
                case "tpECPNA":
                    this.crearPagina(this.tpECPNA, typeof(brinoria.contabilidad.UserControls.DepositoCuentasECPNA), (DepositoCuentas)this._ewMante, false);
                    if (((DepositoCuentas)this._ewMante)._DepositoCuentasECPNA == null)
                        ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasECPNA();
                    lbPaginaInteraccion = true;
                    break;
                case "tpECPNB":
                    this.crearPagina(this.tpECPNB, typeof(brinoria.contabilidad.UserControls.DepositoCuentasECPNB), (DepositoCuentas)this._ewMante, false);
                    ((DepositoCuentas)this._ewMante).CargarDatosAnualesECPNB();
                    if (((DepositoCuentas)this._ewMante)._DepositoCuentasECPNB == null)
                        ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasECPNB();
                    lbPaginaInteraccion = true;
                    break;
                case "tpEFE":
                    this.crearPagina(this.tpEFE, typeof(brinoria.contabilidad.UserControls.DepositoCuentasEFE), (DepositoCuentas)this._ewMante, false);
                    if (((DepositoCuentas)this._ewMante)._DepositoCuentasEFE == null)
                        ((DepositoCuentas)this._ewMante)._LoadDepositoCuentasEFE();
                    lbPaginaInteraccion = true;
                    break;
            }
            return lbPaginaInteraccion;
        }

        #endregion

        /// <summary>
        /// Método para cargar los datos en los controles que se han creado de forma dinámica
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            // Nested tab controls bind their visible sub-page; single-page tabs such as Admins.,
            // Servicios and COVID bind the outer page itself.
            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    this.bindingPagina(this.ewtabEmpresa.SelectedTab);
                    break;
                case "tpDatosBalance":
                    this.bindingPagina(this.ewtabDatosBalance.SelectedTab);
                    break;
                case "tpDatosInstancia":
                    this.bindingPagina(this.ewtabInstancia.SelectedTab);
                    break;
                case "tpTitularReal":
                    this.bindingPagina(this.ewtabTitular.SelectedTab);
                    break;
                case "tpAutocartera":
                    this.bindingPagina(this.ewtabAutocartera.SelectedTab);
                    break;
                case "tpCuentasAnuales":
                    this.bindingPagina(this.ewtabCuentasAnuales.SelectedTab);
                    break;
                default:
                    this.bindingPagina(this.ewtcPaginas.SelectedTab);
                    break;
            }
        }

        #endregion

        private void crearPestanyaDatosGeneralesEmpresa()
        {
            // Layout is suspended while the page control is built and then resumed before binding,
            // so binding runs on a laid-out control.
            this.SuspendLayout();

            // crearPagina returns the created page as ITabMante; the cast below assumes it is the
            // Datos generales control.
            ITabMante loante = this.crearPagina(this.tpDatosGenerales, typeof(DepositoCuentasEmpresaDatosGenerales), false);

            this.ResumeLayout();
            ((DepositoCuentasEmpresaDatosGenerales)loante)._Binding();
        }

        #region Opciones nuevas Deposito de cuentas

        private void chkEjerAnterior_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored during _Binding, so loading a saved deposit neither clears nor defaults its
            // previous-year dates.
            if (!this._bIsBinding)
            {
                // Unticking clears both previous-year dates in the mante object and disables their
                // pickers.
                if (!this.chkEjerAnterior.Checked)
                {
                    this.vaciarFechasAnteriores();
                }
                else
                {
                    //=========================================
                    //Preparacion control fecha inicio ejercicio
                    //=========================================
                    this.txtFechaInicioA.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                    // Missing start date defaults to the current start one year back; e.g.
                    // 01/01/2024 gives 01/01/2023, and 29/02/2024 gives 28/02/2023.
                    if (!((DepositoCuentas)this._ewMante)._Fecha_Ini_A.HasValue)
                    {
                        DateTime ldAux = Convert.ToDateTime(((DepositoCuentas)this._ewMante)._Fecha_Ini);
                        ((DepositoCuentas)this._ewMante)._Fecha_Ini_A = ldAux.AddYears(-1);
                    }

                    // ReadValue pulls the new mante value into the picker, which the checkbox
                    // change alone would not do.
                    if (this.txtFechaInicioA.DataBindings.Count > 0)
                        this.txtFechaInicioA.DataBindings[0].ReadValue();
                    // Picker becomes editable only while editing, matching the rule in
                    // _BloquearControles.
                    this.txtFechaInicioA.Enabled = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);

                    //======================================
                    //Preparacion control fecha fin ejercicio
                    //======================================
                    this.txtFechaFinA.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                    // Missing end date defaults the same way; e.g. 31/12/2024 gives 31/12/2023.
                    if (!((DepositoCuentas)this._ewMante)._Fecha_Fin_A.HasValue)
                    {
                        DateTime ldAux = Convert.ToDateTime(((DepositoCuentas)this._ewMante)._Fecha_Fin);
                        ((DepositoCuentas)this._ewMante)._Fecha_Fin_A = ldAux.AddYears(-1);
                    }

                    if (this.txtFechaFinA.DataBindings.Count > 0)
                        this.txtFechaFinA.DataBindings[0].ReadValue();
                    this.txtFechaFinA.Enabled = (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro);
                }
            }
        }

        private void chkCanarias_CheckedChanged(object sender, EventArgs e)
        {
            // Outside binding, the Canarias flag is written straight to the mante object and the
            // whole form is rebound, including both Empresa pages.
            if (!this._bIsBinding)
            {                
                ((DepositoCuentas)this._ewMante)._Canarias = this.chkCanarias.Checked;
                this._Binding();

                if (this._dicPaginasCargaDinamica.TryGetValue("tpDatosGenerales", out ITabMante laux))
                {
                    DepositoCuentasEmpresaDatosGenerales loDatosGenerales = (DepositoCuentasEmpresaDatosGenerales)laux;
                }
                if (this._dicPaginasCargaDinamica.TryGetValue("tpPresentador", out laux))
                {
                    DepositoCuentasEmpresaPresentador loPresentador = (DepositoCuentasEmpresaPresentador)laux;
                }
            }
        }

        /// <summary>
        /// Vacía los controles de fechas por las que preguntamos si el ejercicio es por el año completo o no.
        /// </summary>
        private void vaciarFechasAnteriores()
        {
            // Does nothing while the box is ticked, so it is safe to call during preparation
            // whatever the checkbox state.
            if (!this.chkEjerAnterior.Checked)
            {
                this.txtFechaInicioA.Enabled = false;
                // Picker is shown empty and the mante date set to null, then ReadValue keeps the
                // binding in step with that null.
                this.txtFechaInicioA.SetCustomFormatEmpty();
                ((DepositoCuentas)this._ewMante)._Fecha_Ini_A = null;
                if (this.txtFechaInicioA.DataBindings.Count > 0)
                    this.txtFechaInicioA.DataBindings[0].ReadValue();


                this.txtFechaFinA.Enabled = false;
                this.txtFechaFinA.SetCustomFormatEmpty();
                ((DepositoCuentas)this._ewMante)._Fecha_Fin_A = null;
                if (this.txtFechaFinA.DataBindings.Count > 0)
                    this.txtFechaFinA.DataBindings[0].ReadValue();
            }
        }
        #endregion


        #region Cambio de tipo de informe
        /// <summary>
        /// lnTipoInformeSelected holds the last accepted index. It is -1 until the first pass, so
        /// filling the combo never prompts.
        /// </summary>
        private void cmbTipoInforme_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Binding changes skip the prompt, but still update the remembered index and page
            // visibility at the end.
            if (!this._bIsBinding)
            {
                // Asks only on a real change from an accepted selection.
                if (this.lnTipoInformeSelected != -1 && this.lnTipoInformeSelected != this.cmbTipoInforme.SelectedIndex)
                {
                    string lcNombreSelec = ((KeyValuePair<String, DepositoCuentas.TipoInforme>)this.cmbTipoInforme.Items[this.lnTipoInformeSelected]).Key;
                    // Warning lists ECPN and EFE only when the global product type is above 1.
                    if (FUNCTIONS._MessageBox("Si desea cambiar el tipo de informe, tendrá que volver a generar los balances de situación, pérdidas y ganancias, " +
                        ((Convert.ToInt32(EW_GLOBAL._GetVariable("wn_tipoprod")) > 1) ? " ECPN y EFE, " : "") + " según proceda." + Environment.NewLine + "¿Desea continuar?", "Reiniciar datos",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DepositoCuentas odDeposito = (DepositoCuentas)this._ewMante;
                        // The deposit object decides whether the type may change. If not, the old
                        // selection is restored without clearing anything.
                        if (odDeposito.SePuedeModificarTipoInforme())
                        {
                            // New type is stored first, so the reloads below rebuild each
                            // statement for it.
                            odDeposito._TipoInforme = (DepositoCuentas.TipoInforme)this.cmbTipoInforme.SelectedValue;
                            // Each statement is force-deleted and reloaded in turn; then the
                            // second balance-data block and the module data are cleared.
                            odDeposito.ForzarBorradoBalanceSituacion();
                            odDeposito._LoadDepositoCuentasSituacion();
                            odDeposito.ForzarBorradoBalancePerdidasGanancias();
                            odDeposito._LoadDepositoCuentasPerdidasGanancias();
                            odDeposito.ForzarBorradoBalanceECPNA();
                            odDeposito._LoadDepositoCuentasECPNA();
                            odDeposito.ForzarBorradoBalanceEFE();
                            odDeposito._LoadDepositoCuentasEFE();
                            odDeposito.ForzarBorradoBalanceECPNB();
                            odDeposito._LoadDepositoCuentasECPNB();
                            odDeposito.ForzarBorradoDBII();
                            odDeposito.LimpiarDatosModulosDeposito();

                            // Observers are notified after the data has been rebuilt, each getting
                            // a CambioTipoInforme that carries this form.
                            this._lisObservadoresCambioTipoInforme.ForEach(loEle => loEle.OnNext(new CambioTipoInforme(this)));

                            //RESTAURAR
                            if (odDeposito._TipoInforme == DepositoCuentas.TipoInforme.Normal)
                            {
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._ECPN = true;
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._EFE = true;
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._Infgestion = true;
                            }
                            else
                            {
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._ECPN = false;
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._EFE = false;
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._Infgestion = false;
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._ISPXP = false;
                                // 2, as DepositoCuentas._SaveDepositoCuentasDatosInstD stores for every case but a Normal report with type-10 attachments.
                                ((DepositoCuentas)this._ewMante)._DepositoCuentas_InsP._PRESISPXP = 2;
                                // Only non-Normal types clear the instance-D data, after the
                                // presentation flags above are turned off.
                                odDeposito.ForzarBorradoInstD();
                            }

                            // Saves through the form's own save, so the name check and the state
                            // reset to Pendiente also apply here.
                            this._Guardar();
                        }
                        else
                        {
                            // Restoring the index re-enters this handler. The remembered index
                            // equals the restored one, so there is no second prompt; that pass
                            // only refreshes the pages.
                            this.cmbTipoInforme.SelectedIndex = this.lnTipoInformeSelected;
                        }
                    }
                    else
                    {
                        // Answering No restores the old selection the same way.
                        this.cmbTipoInforme.SelectedIndex = this.lnTipoInformeSelected;
                    }
                }
            }
            // Remembers the selection now in effect, accepted or restored, for the next
            // comparison.
            this.lnTipoInformeSelected = this.cmbTipoInforme.SelectedIndex;
            // Tab pages are refreshed for the current type on every call, which also returns the
            // view to the first main page.
            this._PestanyasVisibles();
        }
        #endregion
    }
}

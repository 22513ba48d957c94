/*
 * Runs the maintenance screen for one inventory item (a Partidas held in _ewMante). The screen
 * shows its account, reference, asset key and amount in a header, and a set of tab pages under it.
 * A constructor or _Init assigns the item, and _reLoad reloads it from its code. _Refresh then
 * paints the notes label and the write-off stamp, and finishes through _RevisarOpcionesMenu and
 * _BloquearControles, which set menu items and read-only fields from the record state. Tab pages
 * are built only when first selected and are rebound on every selection; three of them are built
 * in OnLoad. _Guardar checks the purchase and sale invoice fields before handing over to the base
 * save, and the overridden _ewMante setter keeps _oPartidasInventario pointing at the same object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using System.Runtime.Remoting.Channels;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.txtbox.UserControls;
using System.Security.Cryptography;
using brinoria.objetos.UserControls;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Visual.UserControls;
using brinoria.db;
using brinoria.enumerations;
using brinoria.articulo;
using Diccionarios = brinoria.@global.Diccionarios;


namespace gardenix.amortiza.Visual.Forms
{
    public class frmPartidas : FormMante
    {
        #region **************** PROPIEDADES FORMULARIO  *******************
        /// <summary>
        /// Typed copy of the item in _ewMante, so its members can be read without a cast; every
        /// assignment through the _ewMante setter refreshes it.
        /// </summary>
        private Partidas _oPartidasInventario = null;
        #endregion *********** FIN PROPIEDADES FORMULARIO  *******************
        #region ***************  CONSTRUCTORS *******************************
        /// <summary>
        /// Only this constructor turns on data-annotation validation. Outside design mode,
        /// _Constructor leaves an empty Partidas in _ewMante.
        /// </summary>
        public frmPartidas()
        {
            InitializeComponent();
            _ActivateValidationDataAnnotation = true;
            if (!DesignMode)
            {
                _Constructor();
            }
        }

        /// <summary>
        /// _Constructor must run first, because it assigns an empty Partidas; the caller's item
        /// then replaces it. In the other order the caller's item would be overwritten. The call to
        /// _reLoad sits outside the design-mode check.
        /// </summary>
        public frmPartidas(Partidas toPartidasInventario)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _Constructor();
                _ewMante = toPartidasInventario;
                _ewMante.OnErrorValidation += _ewMante_OnErrorValidation;
                _oPartidasInventario = toPartidasInventario;
            }
            _reLoad();
        }
        /// <summary>
        /// Shows the validation messages raised by the item in a modal dialog.
        /// </summary>
        private void _ewMante_OnErrorValidation(object sender, EventValidation e)
        {
            frmValidations oMostrarValidaciones = new frmValidations(e.Validations);
            oMostrarValidaciones.ShowDialog();
        }

        #endregion ***************  CONSTRUCTORS *******************************

        #region **************************** PROPIEDADES  *******************************

        /// <summary>
        /// Explicit cast of _ewMante, so it throws InvalidCastException if the current item is not
        /// a Partidas.
        /// </summary>
        public Partidas _PartidasInventario => (Partidas)_ewMante;
        /// <summary>
        /// The setter mirrors every new item into _oPartidasInventario, including assignments made
        /// by the base class, so both references stay on the same object.
        /// </summary>
        public override ewMante _ewMante
        {
            get => base._ewMante;
            set
            {
                base._ewMante = value;
                _oPartidasInventario = (Partidas)_ewMante;
            }
        }

        #endregion ************************* FIN PROPIEDADES  *******************************

        #region *******************  METODOS DE LA CLASE form BASE ******************************

        /// <summary>
        /// Expects the account code in taParams[0] and the reference in taParams[1]; index 1 is
        /// read whenever the array is not empty. Both are trimmed and upper-cased, so " 2130 " and
        /// "a1" become "2130" and "A1". A new item is built and loaded only when both are
        /// non-blank; otherwise the current item is kept. It returns true in every case.
        /// </summary>
        public override bool _Init(params object[] taParams)
        {
            string lsCodigoCuenta = "", lsCodigoReferencia = "";

            if (!DesignMode && taParams != null && taParams.Length > 0)
            {
                lsCodigoCuenta = taParams[0].ToString().ToUpper().Trim();
                lsCodigoReferencia = taParams[1].ToString().ToUpper().Trim();
                if (!string.IsNullOrWhiteSpace(lsCodigoCuenta) && !string.IsNullOrWhiteSpace(lsCodigoReferencia))
                {
                    Partidas loPartidasInventario = new Partidas(lsCodigoCuenta, lsCodigoReferencia);
                    _ewMante = loPartidasInventario;
                    _ewMante.OnErrorValidation += _ewMante_OnErrorValidation;
                    _oPartidasInventario = loPartidasInventario;
                    _reLoad();
                }
            }
            return true;
        }
        /// <summary>
        /// The keys are the Name values of the tab pages declared in InitializeComponent, each
        /// paired with the image for that page.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpTablaContable", brinoria.images.Properties.Resources.mant_list);
            _ImagenesOpciones.Add("tpTablaFiscal", brinoria.images.Properties.Resources.mant_list);
            _ImagenesOpciones.Add("tpCuentas", brinoria.images.Properties.Resources.Cuenta_Banco_24x24);
            _ImagenesOpciones.Add("tpObserva", brinoria.images.Properties.Resources.observa_24x24);
            _ImagenesOpciones.Add("tpIdentificacion", brinoria.images.Properties.Resources.rates);

            _ImagenesOpciones.Add("tpSecundarias", brinoria.images.Properties.Resources.journal_entry_24x24);

        }

        /// <summary>
        /// Outside design mode, the code box is sized to hold MaxLength copies of 'M' in the form's
        /// font; with MaxLength 10, its width is that of "MMMMMMMMMM". Three pages are then built
        /// up front, and the asset-key handlers are attached.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                Size loSizeTxtCodigo = TextRenderer.MeasureText(new string('M', ewtextboxCodigo.MaxLength), this.Font);
                ewtextboxCodigo.Width = loSizeTxtCodigo.Width;

                CrearPestanyaGenerales();
                CrearPestanyaCuentas();
                CrearPestanyaDatosBien();
                // Handlers are added with +=, so each call made without
                // CancelarSubscripcionEventos first attaches them once more.
                SubscripcionEventos();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }
        #endregion *************************** FIN METODOS DE LA CLASE form BASE **********************************

        #region *****************  METODOS DE LA CLASE form MANTE ******************

        /// <summary>
        /// The asset-key handlers are detached while values are pushed into the controls. Setting
        /// txtClaveBien.Text during binding therefore cannot reach TxtClaveBien_TextChanged and
        /// mark the key as changed. They are attached again at the end.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            CancelarSubscripcionEventos();
            Partidas oPartidasInventario = (Partidas)_ewMante;

            // The account control binds its _Codigo property, while the other three header fields
            // bind Text.
            BindearControlPropiedadMante(txtCuenta, "_Codigo", "_Cuenta");
            BindearControlPropiedadMante(txtReferencia, "Text", "_Referencia");
            BindearControlPropiedadMante(txtClaveBien, "Text", "_ClaveIdBien");
            BindearControlPropiedadMante(txtImporte, "Text", "_Importe");

            // Only the page currently selected is rebound here; other pages are bound when they
            // are selected.
            bindingPagina(ewtcPaginas.SelectedTab);

            SubscripcionEventos();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Both flags stay false for any state the switch does not name, which leaves every
            // control editable.
            bool lbBloquearCabeceraMante = false;
            bool lbBloquearCuerpoMante = false;

            // A new record and an existing one being edited lock only the key fields. Waiting for a
            // code locks the body, and a record only shown locks both. Any other state leaves
            // everything unlocked.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lbBloquearCabeceraMante = true;
                    lbBloquearCuerpoMante = false;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    lbBloquearCabeceraMante = false;
                    lbBloquearCuerpoMante = true;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lbBloquearCabeceraMante = true;
                    lbBloquearCuerpoMante = true;
                    break;
            }
            txtCuenta._ReadOnly = lbBloquearCabeceraMante;
            txtReferencia.ReadOnly = lbBloquearCabeceraMante;
            txtClaveBien.ReadOnly = lbBloquearCuerpoMante;
            // The amount is also locked whenever _Metodo_Amortizacion is above 1. For example,
            // method 2 while editing keeps it read-only even though the body is unlocked; method 1
            // leaves it editable.
            this.txtImporte.ReadOnly = lbBloquearCuerpoMante || this._PartidasInventario._Metodo_Amortizacion > 1;


            // Every tab page follows the body lock, so only the header key fields differ between
            // states.
            bloquearControlesPagina(tpGeneral, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpTablaContable, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpTablaFiscal, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpCuentas, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpObserva, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpSecundarias, lbBloquearCuerpoMante);
            bloquearControlesPagina(tpIdentificacion, lbBloquearCuerpoMante);


            // Called with no argument, so the default mode re-enables the page buttons. Buttons 1
            // and 2 stay off only for a new record.
            GestionPestanyas();

            ewSelloBaja.Refresh();

        }

        /// <summary>
        /// Runs after each reload. The notes label and the stamp depend only on whether
        /// _Fecha_Baja_Amortizacion has a value.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();

            Color lColorObservaciones = Color.Black;

            if (_oPartidasInventario._Fecha_Baja_Amortizacion != null)
            {
                lColorObservaciones = Color.DarkRed;
            }

            lblObserva.Text = _oPartidasInventario._Observacion;
            lblObserva.Visible = true;
            lblObserva.ForeColor = lColorObservaciones;
            lblObserva._PropiedadesDeEstilos._ColorFuente = lColorObservaciones;
            // Moves the label from its designer position to a fixed point in the header.
            lblObserva.Location = new Point(614, 7);

            ewSelloBaja.Visible = false;
            if (_oPartidasInventario._Fecha_Baja_Amortizacion != null)
            {
                ewSelloBaja.Visible = true;
                ewSelloBaja.BringToFront();
                // Centres the stamp on the form and shifts it 20 pixels to the right. For a form
                // 1008 wide and a stamp 154 wide, Left is 504 - 77 + 20 = 447.
                ewSelloBaja.Left = (this.Size.Width / 2 - ewSelloBaja.Width / 2) + 20;
                ewSelloBaja.Top = this.Size.Height / 2 - ewSelloBaja.Height / 2;
            }

            // Menu states and control locks are reapplied after the repaint, so every reload, save
            // or cancel leaves them matching the current record state.
            _RevisarOpcionesMenu();
            _BloquearControles();
        }

        /// <summary>
        /// F4 pressed while waiting for a code, on the maintenance layout (page button 0 present),
        /// with focus in the account or reference box, raises _AnularF4 before the key is passed to
        /// the base class. Any other key, or F4 in any other case, goes straight through.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F4 && _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this._FindControl("ewButtonPaginas0") != null)
                {
                    if (txtCuenta._GetTextBox().Focused || txtReferencia.Focused)
                    {
                        _AnularF4 = true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// After the base starts a new record, the menu is reviewed and the caret is placed in the
        /// account's inner text box.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();

            _RevisarOpcionesMenu();

            txtCuenta._setTxtBoxFocus();
        }
        /// <summary>
        /// Runs only on the maintenance layout, where page button 0 exists; otherwise it just shows
        /// a notice. An item with no write-off date goes into edit mode. An item with a write-off
        /// date and a reason is refused. An item with a write-off date but no reason opens the
        /// reason dialog instead of editing.
        /// </summary>
        protected override void _Editar()
        {
            if (this._FindControl("ewButtonPaginas0") != null)
            {
                // True when there is no write-off date, or when there is a write-off date with a
                // reason. The inner test then picks out the second case, so only items without a
                // write-off date reach base._Editar.
                if (_oPartidasInventario._Fecha_Baja_Amortizacion == null || (_oPartidasInventario._Fecha_Baja_Amortizacion != null && !string.IsNullOrWhiteSpace(_oPartidasInventario._MotivoBaja)))
                {
                    if (_oPartidasInventario._Fecha_Baja_Amortizacion != null && !string.IsNullOrWhiteSpace(_oPartidasInventario._MotivoBaja))
                    {
                        FUNCTIONS._MessageBox("No se puede editar una partida que está marcada como de baja.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    base._Editar();

                    // "EDICION" disables the two amortization-table buttons and moves the view
                    // back to the general page if a table page is showing.
                    GestionPestanyas("EDICION");
                    _RevisarOpcionesMenu();
                }
                else
                {
                    // The dialog receives the same item. On OK, rebinding shows the item's current
                    // values; the item is not reloaded from storage.
                    frmPartidasMotivoBaja oFrmPartidaMotivoBaja = new frmPartidasMotivoBaja(_oPartidasInventario);
                    oFrmPartidaMotivoBaja._ShowDialog();
                    if (oFrmPartidaMotivoBaja.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        _Binding();
                    }
                }
            }
            else
            {
                FUNCTIONS._MessageBox(
                    "Opción disponible exclusivamente desde el mantenimiento."
                    , this.Text 
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Each failed check shows a message and returns false without calling the base save. The
        /// checks run in order: purchase invoice, sale invoice, then the secondary-rows warning,
        /// which does not block saving.
        /// </summary>
        protected override bool _Guardar()
        {
            bool lbSave = true;

            // Filling in a purchase invoice makes supplier, acquisition date, VAT type, taxable
            // base and supported quota required.
            if (!string.IsNullOrWhiteSpace(_oPartidasInventario._Factura_Compra))
            {
                bool lbMostrar_Mensaje_Error, lb_IVA_Deducible, lb_IVA_0;
                bool lbMensajeCuota = false;
                lbMostrar_Mensaje_Error = lb_IVA_Deducible = lb_IVA_0 = false;

                if (!string.IsNullOrWhiteSpace(_oPartidasInventario._Tipo_IVA))
                {
                    // Builds the VAT type from its code alone. Its flags give whether the VAT is
                    // deductible and whether its rate is zero; both stay false when no type is
                    // set.
                    TipoIVA oTipoIVA = new TipoIVA() { _Codigo = _oPartidasInventario._Tipo_IVA };

                    lb_IVA_Deducible = oTipoIVA._IVA_Deducible;
                    lb_IVA_0 = oTipoIVA._IVA == 0;
                }

                // An acquisition date of null or DateTime.MinValue counts as missing. A zero
                // supported quota is accepted only when the VAT rate is zero.
                lbMostrar_Mensaje_Error = _oPartidasInventario._Fecha_Adquisicion_Bien == null || _oPartidasInventario._Fecha_Adquisicion_Bien == DateTime.MinValue;
                lbMostrar_Mensaje_Error = lbMostrar_Mensaje_Error ||
                                                string.IsNullOrWhiteSpace(_oPartidasInventario._Proveedor_Compra) ||
                                                string.IsNullOrWhiteSpace(_oPartidasInventario._Tipo_IVA) ||
                                                _oPartidasInventario._Base_Imponible == 0 ||
                                                (!lb_IVA_0 && _oPartidasInventario._Cuota_Soportada == 0);

                if (_oPartidasInventario._Cuota_Deducible == 0)
                {
                    // The whole || expression is the condition of ?:, so the deductible quota is
                    // demanded only when the prorate is 0 or less, the VAT is deductible and its
                    // rate is not zero. Example: prorate 0, deductible, rate not zero gives (false
                    // || false) || false = false, so lbMensajeCuota is true. With prorate 50 the
                    // condition is true and nothing extra is demanded.
                    lbMensajeCuota = (_oPartidasInventario._Porcentaje_Prorrata > 0 || !lb_IVA_Deducible) || lb_IVA_0 ? false : true;

                    lbMostrar_Mensaje_Error = lbMostrar_Mensaje_Error || lbMensajeCuota;
                }

                if (lbMostrar_Mensaje_Error)
                {
                    FUNCTIONS._MessageBox(@"En caso de informar de la factura de adquisición del bien, es necesario rellenar las siguientes casillas:" +
                                      Environment.NewLine +
                                      Environment.NewLine +
                                      "- Proveedor" + Environment.NewLine +
                                      "- Fecha adquisición" + Environment.NewLine +
                                      "- Tipo de IVA" + Environment.NewLine +
                                      "- Base imponible" + Environment.NewLine +
                                      "- Cuota soportada" + Environment.NewLine +
                                      (lbMensajeCuota ? "- Cuota deducible" + Environment.NewLine : ""),
                                      this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // _Factura_Venta is read through .Length, so it must not be null here. When it has at
            // least two characters and everything from index 2 on is blank, it is cleared. "AB   "
            // and "AB" both become empty; a single "A" is left as is.
            if (_oPartidasInventario._Factura_Venta.Length > 1)
            {
                if (string.IsNullOrWhiteSpace(_oPartidasInventario._Factura_Venta.Substring(2)))
                {
                    _oPartidasInventario._Factura_Venta = string.Empty;
                }
            }
            // A sale invoice makes delivery date, client and sale taxable base required. A date of
            // null or DateTime.MinValue counts as missing.
            if (!string.IsNullOrWhiteSpace(_oPartidasInventario._Factura_Venta))
            {

                bool lbMostrar_Mensaje_Error_Venta = _oPartidasInventario._Fecha_Entrega_Bien == null || _oPartidasInventario._Fecha_Entrega_Bien == DateTime.MinValue;
                lbMostrar_Mensaje_Error_Venta = lbMostrar_Mensaje_Error_Venta ||
                                                string.IsNullOrWhiteSpace(_oPartidasInventario._Cliente_Venta) ||
                                                _oPartidasInventario._Base_Imponible_Venta == 0;

                if (lbMostrar_Mensaje_Error_Venta)
                {
                    FUNCTIONS._MessageBox(@"En caso de informar de la factura de entrega del bien, es necesario rellenar las siguientes casillas:" +
                                      Environment.NewLine +
                                      Environment.NewLine +
                                      "- Cliente" + Environment.NewLine +
                                      "- Fecha entrega" + Environment.NewLine +
                                      "- Base imponible" + Environment.NewLine,
                                      this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }


            // lbSave is still true at this point. When secondary plans are shown and the item
            // reports empty rows, the user is only told those rows will be dropped, and saving
            // continues.
            if (lbSave && _llShowCtaSecundaria && _oPartidasInventario._Existen_Vacios_Secundarias())
            {
                // When _ImputarPor is 0, the empty field is named as the analytic code; otherwise
                // it is named by level. The level-2 wording is used only when that column is
                // visible.
                bool lbCampoVacio = EW_GLOBAL._Empresa._ImputarPor == 0 ? true : false;
                if (_lColNivel2Visible) {
                    FUNCTIONS._MessageBox(@"Los registros con " + (lbCampoVacio ? "código analítico vacío" : "nivel1 y nivel2 vacíos") + " no se guardarán",
                          "Falta " + (lbCampoVacio ? "código analítico" : "nivel"),
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    FUNCTIONS._MessageBox(@"Los registros con " + (lbCampoVacio ? "código analítico" : "nivel1") + " vacío no se guardarán",
                      "Falta " + (lbCampoVacio ? "código analítico" : "nivel"),
                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The base save runs only after all checks above pass, and a successful save reloads
            // the item so the screen shows what was stored.
            lbSave = lbSave && base._Guardar();
            if (lbSave)
            {
                _reLoad();
            }

            return lbSave;
        }
        /// <summary>
        /// Reloading after the base cancel puts the stored values back on screen before the menu is
        /// reviewed and focus returns to the account.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();

            _reLoad();
            _RevisarOpcionesMenu();

            txtCuenta.Focus();
        }
        protected override bool _Eliminar()
        {
            return base._Eliminar();
        }

        /// <summary>
        /// Each added item gets a Name that _RevisarOpcionesMenu later uses for lookup, and is
        /// reached through Count - 1 right after Add. The two single-table items start hidden; the
        /// review, account-change and undo-write-off items start visible, with a separator before
        /// the account change.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Revisar tabla contable");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "tabla_contable";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Tabla_Contable_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;

            toMenuStrip.Items.Add("Revisar tabla fiscal");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "tabla_fiscal";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Tabla_Fiscal_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;

            toMenuStrip.Items.Add("Revisar tablas de amortización");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "revisar_tablas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Revisar_Tablas_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            toMenuStrip.Items.Add(new ToolStripSeparator());
            toMenuStrip.Items.Add("Cambio cuenta");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "cambio_cuenta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Cambio_Cuenta_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            toMenuStrip.Items.Add("Deshacer baja");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "deshacer_baja";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Deshacer_Baja_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// The item's own delete check runs first. On refusal its error message is shown and then
        /// cleared, so it does not carry over to a later message. The base check runs only when the
        /// item allows deletion; a null item skips the item check.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            bool lbEliminar = true;

            if (_oPartidasInventario != null)
            {
                if (!_oPartidasInventario._Permite_Delete_Partida())
                {
                    FUNCTIONS._MessageBox(_oPartidasInventario._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _oPartidasInventario._Error_Message = string.Empty;
                    lbEliminar = false;
                }
            }

            if (lbEliminar)
            {
                lbEliminar = base._Eliminar_Before();
            }

            return lbEliminar;
        }
        #endregion **************** FIN METODOS DE LA CLASE form MANTE  *******************
        #region **********  METODOS PRIVADOS  ***********************

        /// <summary>
        /// Two guards must pass before a save is run in balancing mode. The first refuses when the
        /// absolute amortized total of the chosen table is at least the absolute item amount;
        /// &amp;&amp; binds tighter than ||, so each table is compared with its own total. Example:
        /// amount 1000 and accounting total 1000 gives 1000 &lt;= 1000, so the run is refused; a
        /// total of 999 passes.
        /// </summary>
        protected internal void CuadrarImportes(TablaAmortizacion tablaAmortizacion)
        {
            if (tablaAmortizacion == TablaAmortizacion.Contable && Math.Abs(_oPartidasInventario._Importe) <= Math.Abs(_oPartidasInventario._Total_Contable) ||
                tablaAmortizacion == TablaAmortizacion.Fiscal && Math.Abs(_oPartidasInventario._Importe) <= Math.Abs(_oPartidasInventario._Total_Fiscal))
            {
                _MessageBox("El importe amortizado debe ser inferior al importe total de la partida." + Environment.NewLine +
                            "No se puede ejecutar el proceso para cuadrar los importes del plan de amortización.",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this.DialogResult);
                return;
            }

            // Reads the element at Count - 1, so the chosen plan must hold at least one year. The
            // run is refused when month 12 of that last year is already posted.
            if ((tablaAmortizacion == TablaAmortizacion.Contable && _oPartidasInventario._PlanAmortizacionContable[_oPartidasInventario._PlanAmortizacionContable.Count - 1]._AsentadoMes12) ||
                (tablaAmortizacion == TablaAmortizacion.Fiscal && _oPartidasInventario._PlanAmortizacionFiscal[_oPartidasInventario._PlanAmortizacionFiscal.Count - 1]._AsentadoMes12))
            {
                _MessageBox("El último ejercicio del plan de amortización está amortizado." + Environment.NewLine +
                            "No se puede ejecutar el proceso para cuadrar los importes del plan de amortización.",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this.DialogResult);
                return;
            }

            // The flag is set only for the length of the _Guardar call, which runs all of its
            // checks and reloads on success. The result of the save is not used here.
            _oPartidasInventario._CuadrandoImportes = true;
            _Guardar();
            _oPartidasInventario._CuadrandoImportes = false;
        }

        private void Menu_Deshacer_Baja_Click(object sender, System.EventArgs e)
        {
            // Asks for confirmation with No as the default button; only Yes undoes the write-off
            // and reloads.
            if (_MessageBox("¿Desea deshacer la baja de esta partida de inventario?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
            {
                _oPartidasInventario.DeshacerBaja();
                _reLoad();
            }
        }

        /// <summary>
        /// The new key is the dialog's code followed by its reference, so "2130" and "A1" give
        /// "2130A1". A blank code or reference ends the method without any change.
        /// </summary>
        private void Menu_Cambio_Cuenta_Click(object sender, System.EventArgs e)
        {
            frmCambioCuenta frmCambioCuenta = new frmCambioCuenta();
            frmCambioCuenta.ShowDialog();

            if (string.IsNullOrWhiteSpace(frmCambioCuenta._Codigo.ToString().Trim()) || string.IsNullOrWhiteSpace(frmCambioCuenta._Referencia.ToString().Trim()))
            {
                return;
            }

            string lsCodigo = frmCambioCuenta._Codigo.ToString() + frmCambioCuenta._Referencia.ToString();


            // The account change runs only when _Existe_Partida returns true for the joined key; a
            // false result shows the message in the else branch instead.
            if (_oPartidasInventario._Existe_Partida(lsCodigo))
            {
                if (!string.IsNullOrWhiteSpace(lsCodigo))
                {
                    _oPartidasInventario._Cambio_Cuenta(lsCodigo);
                    _reLoad();
                }
            }
            else
            {
                FUNCTIONS._MessageBox("La partida no se puede cambiar de cuenta porque ya existe la cuenta y referencia que se indica.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Needs a non-zero amount, at least one of the two percentages, and an amortization start
        /// date. _Editar applies its own write-off checks, and the tab setup below runs after it
        /// returns either way. "TABLAS" enables both table buttons, then the accounting page is
        /// selected and its button is clicked.
        /// </summary>
        private void Menu_Revisar_Tablas_Click(object sender, System.EventArgs e)
        {
            if (_oPartidasInventario._Importe == 0 ||
                (_oPartidasInventario._Porcentaje_Contable == 0 && _oPartidasInventario._Porcentaje_Fiscal == 0) ||
                _oPartidasInventario._Fecha_Inicio_Amortizacion == null)
            {
                _MessageBox("Faltan datos para poder revisar las tablas de amortización.");
                return;
            }

            _Editar();

            GestionPestanyas("TABLAS");

            if (ewtcPaginas.SelectedTab.Name != "tpTablaContable")
            {
                ewtcPaginas.SelectedTab = tpTablaContable;
                Control loCtrl = this._FindControl("ewButtonPaginas1");
                if (loCtrl != null)
                {
                    ((ewradiobuttonTabMante)loCtrl).PerformClick();
                }

            }
        }

        /// <summary>
        /// Needs a non-zero amount, a tax percentage and a start date. It then enters edit mode
        /// through _Editar and leaves only the tax-table button enabled. If another page is
        /// showing, button 2 is clicked to open the tax table.
        /// </summary>
        private void Menu_Tabla_Fiscal_Click(object sender, System.EventArgs e)
        {
            if (_oPartidasInventario._Importe == 0 || _oPartidasInventario._Porcentaje_Fiscal == 0 ||
            _oPartidasInventario._Fecha_Inicio_Amortizacion == null)
            {
                _MessageBox("Faltan datos para poder ver la tabla fiscal.");
                return;
            }

            _Editar();

            GestionPestanyas("FISCAL");

            if (ewtcPaginas.SelectedTab.Name != "tpTablaFiscal")
            {
                Control loCtrl = this._FindControl("ewButtonPaginas2");
                if (loCtrl != null)
                {
                    ((ewradiobuttonTabMante)loCtrl).PerformClick();
                }
            }
        }
        /// <summary>
        /// The code is blanked and then set back before _Load, so its setter sees a real change
        /// from empty to the code even when the code is already the same. _Refresh then repaints
        /// and reapplies menus and locks.
        /// </summary>
        void _reLoad()
        {
            string lsCodigo = _oPartidasInventario._Codigo;
            _oPartidasInventario._Codigo = String.Empty;
            _oPartidasInventario._Codigo = lsCodigo;
            _oPartidasInventario._Load();
            _Refresh();
        }

        /// <summary>
        /// Page buttons follow page order: 0 opens General, 1 the accounting table, 2 the tax
        /// table, and 6 the secondary plans. "CONTABLE", "FISCAL" and "TABLAS" leave only the
        /// matching table buttons on. "EDICION" turns both table buttons off. Any other value,
        /// including the empty default, turns everything back on. Button 6 is never touched here,
        /// and txtImporte.Enabled is only ever set to false in this method.
        /// </summary>
        void GestionPestanyas(string tcTipoRevision = "")
        {
            Control ctr;
            switch (tcTipoRevision)
            {
                case "CONTABLE":
                    this.txtImporte.Enabled = false;
                    ctr = this._FindControl("ewButtonPaginas0");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas1");
                    if (ctr != null)
                        ctr.Enabled = true;

                    ctr = this._FindControl("ewButtonPaginas2");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas3");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas4");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas5");
                    if (ctr != null)
                        ctr.Enabled = false;

                    break;

                case "FISCAL":
                    this.txtImporte.Enabled = false;
                    ctr = this._FindControl("ewButtonPaginas0");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas1");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas2");
                    if (ctr != null)
                        ctr.Enabled = true;

                    ctr = this._FindControl("ewButtonPaginas3");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas4");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas5");
                    if (ctr != null)
                        ctr.Enabled = false;
                    break;

                case "TABLAS":
                    this.txtImporte.Enabled = false;
                    ctr = this._FindControl("ewButtonPaginas0");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas1");
                    if (ctr != null)
                        ctr.Enabled = true;

                    ctr = this._FindControl("ewButtonPaginas2");
                    if (ctr != null)
                        ctr.Enabled = true;

                    ctr = this._FindControl("ewButtonPaginas3");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas4");
                    if (ctr != null)
                        ctr.Enabled = false;

                    ctr = this._FindControl("ewButtonPaginas5");
                    if (ctr != null)
                        ctr.Enabled = false;

                    break;

                case "EDICION":

                    ctr = this._FindControl("ewButtonPaginas1");
                    if (ctr != null)
                        ctr.Enabled = false;
                    ctr = this._FindControl("ewButtonPaginas2");
                    if (ctr != null)
                        ctr.Enabled = false;

                    // A table page cannot stay on screen while its button is disabled, so the view
                    // is moved to the general page.
                    if (ewtcPaginas.SelectedTab.Name == "tpTablaContable" || ewtcPaginas.SelectedTab.Name == "tpTablaFiscal")
                    {
                        ctr = this._FindControl("ewButtonPaginas0");
                        if (ctr != null)
                            ((ewradiobuttonTabMante)ctr).PerformClick();
                    }
                    break;

                default:
                    ctr = this._FindControl("ewButtonPaginas0");
                    if (ctr != null)
                        ctr.Enabled = true;
                    ctr = this._FindControl("ewButtonPaginas1");
                    if (ctr != null)
                    {
                        // A new record has no stored plan yet, so both table buttons stay disabled
                        // for it.
                        ctr.Enabled = _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ? false : true;
                    }
                    ctr = this._FindControl("ewButtonPaginas2");
                    if (ctr != null)
                    {
                        ctr.Enabled = _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ? false : true;
                    }
                    ctr = this._FindControl("ewButtonPaginas3");
                    if (ctr != null)
                        ctr.Enabled = true;
                    ctr = this._FindControl("ewButtonPaginas4");
                    if (ctr != null)
                        ctr.Enabled = true;
                    ctr = this._FindControl("ewButtonPaginas5");
                    if (ctr != null)
                        ctr.Enabled = true;

                    break;
            }
        }
        /// <summary>
        /// Needs a non-zero amount, an accounting percentage and a start date. It then enters edit
        /// mode through _Editar and leaves only the accounting-table button enabled, clicking it if
        /// another page is showing.
        /// </summary>
        private void Menu_Tabla_Contable_Click(object sender, System.EventArgs e)
        {
            if (_oPartidasInventario._Importe == 0 || _oPartidasInventario._Porcentaje_Contable == 0 ||
                _oPartidasInventario._Fecha_Inicio_Amortizacion == null)
            {
                _MessageBox("Faltan datos para poder ver la tabla contable.");
                return;
            }

            _Editar();

            GestionPestanyas("CONTABLE");

            if (ewtcPaginas.SelectedTab.Name != "tpTablaContable")
            {

                Control loCtrl = this._FindControl("ewButtonPaginas1");
                if (loCtrl != null)
                {
                    ((ewradiobuttonTabMante)loCtrl).PerformClick();
                }
            }
        }


        void _RevisarOpcionesMenu()
        {

            // The item becomes read-only whenever editing is not allowed.
            _ewMante._ReadOnly = !_Permitir_edicion_Menu;

            // The toolbar's edit and delete permissions come from the same menu flags.
            btToolStripMantenimientos._Permitir_edicion = _Permitir_edicion_Menu;
            btToolStripMantenimientos._Permitir_borrado = _Permitir_borrado_Menu;

            ToolStripItem loItemContabilizer = _MenuContext_OpcProc.Items["tabla_contable"];
            ToolStripItem loItemFiscal = _MenuContext_OpcProc.Items["tabla_fiscal"];
            ToolStripItem loItemRevisarTablas = _MenuContext_OpcProc.Items["revisar_tablas"];
            ToolStripItem loItemCambioCuenta = _MenuContext_OpcProc.Items["cambio_cuenta"];
            ToolStripItem loItemDeshacerBaja = _MenuContext_OpcProc.Items["deshacer_baja"];

            // The five items are looked up by the names given in _PrepararMenu; if any of them is
            // missing, their states are left as they were.
            if (loItemContabilizer != null && loItemFiscal != null && loItemRevisarTablas != null && loItemCambioCuenta != null && loItemDeshacerBaja != null)
            {
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    loItemContabilizer.Enabled = loItemFiscal.Enabled = loItemRevisarTablas.Enabled = false;
                    loItemCambioCuenta.Enabled = loItemDeshacerBaja.Enabled = false;
                }
                else if (_ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    // Outside editing and new-record entry, the table views follow the edit
                    // permission alone. Review and account change also need no write-off date,
                    // while undoing a write-off needs one.
                    loItemContabilizer.Enabled = loItemFiscal.Enabled = _Permitir_edicion_Menu;

                    loItemRevisarTablas.Enabled = loItemCambioCuenta.Enabled = _Permitir_edicion_Menu && _oPartidasInventario._Fecha_Baja_Amortizacion == null;

                    loItemDeshacerBaja.Enabled = _Permitir_edicion_Menu && _oPartidasInventario._Fecha_Baja_Amortizacion != null;
                }
                else
                {
                    // A new record disables all five items.
                    loItemCambioCuenta.Enabled = loItemDeshacerBaja.Enabled = loItemRevisarTablas.Enabled = loItemContabilizer.Enabled = loItemFiscal.Enabled = false;
                }
            }
        }

        /// <summary>
        /// With fewer than two pages, the details line under the tabs is hidden.
        /// </summary>
        void Validar_TabPages()
        {
            if (this.ewtcPaginas.TabPages.Count < 2)
            {
                _OcultarLineaDetalles = true;
            }
        }

        /// <summary>
        /// Sets the screen key and the extra header height, and loads the write-off stamp image. It
        /// reads the company option that turns on per-item analytics; secondary plans are shown
        /// only when that option and the wl_secundar variable are both true. _ewMante is assigned
        /// last, through the setter, so the typed field is never null once construction ends.
        /// </summary>
        void _Constructor()
        {
            Validar_TabPages();

            _Pantalla = "PARTINV";

            _IncrementoAltoPanelClaves = 25;

            ewSelloBaja._Imagen = brinoria.images.Properties.Resources.stamp_loss;
            lblObserva.Text = "";
            _llAnaliticasPorPartida = EW_GLOBAL._Empresa._GetOpcEmp("37001", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            _llShowCtaSecundaria = _llAnaliticasPorPartida && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            // Limits the account browser to accounts whose first three characters match a code in
            // the nivel3 table with amortiza = 1; for "2130000", the prefix "213" must be such a
            // code.
            txtCuenta._Browser_Condicion = " left(CODIGO, 3) in (select codigo from " + DB.SQLDatabase("GESTION", "nivel3") + " where amortiza = 1) ";
            ConstructorEventos();
            _ewMante = new Partidas();
        }

        /// <summary>
        /// Tab selection drives lazy page creation and binding, so this must be wired before any
        /// page is selected.
        /// </summary>
        void ConstructorEventos()
        {
            ewtcPaginas.Selected += tabPage_Selected;
        }

        /// <summary>
        /// Repaints the stamp after a page switch so it stays drawn over the new page.
        /// </summary>
        private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewSelloBaja.Refresh();
        }

        /// <summary>
        /// Last character typed in the reference box, written by its KeyPress handler.
        /// </summary>
        char _cUltima_Tecla_Pulsada;
        private void txtReferencia_KeyPress(object sender, KeyPressEventArgs e)
        {
            _cUltima_Tecla_Pulsada = e.KeyChar;
        }

        /// <summary>
        /// Both are set in _Constructor. _llShowCtaSecundaria controls the secondary page and the
        /// empty-rows warning in _Guardar.
        /// </summary>
        bool _llShowCtaSecundaria = false, _llAnaliticasPorPartida;

        /// <summary>
        /// When secondary plans are off, their page is taken out of the tab control and its button
        /// (6) is hidden before the first refresh.
        /// </summary>
        private void frmPartidasInventario_Load(object sender, EventArgs e)
        {
            if (!_llShowCtaSecundaria)
            {
                ewtcPaginas.TabPages.Remove(tpSecundarias);
                Control loCtrl = this._FindControl("ewButtonPaginas6");
                if (loCtrl != null)
                {
                    (loCtrl).Visible = false;
                }
            }
            _Refresh();
        }

        private void SubscripcionEventos()
        {
            txtClaveBien.LostFocus += TxtClaveBien_LostFocus;
            txtClaveBien.TextChanged += TxtClaveBien_TextChanged;
        }

        private void CancelarSubscripcionEventos()
        {
            txtClaveBien.LostFocus -= TxtClaveBien_LostFocus;
            txtClaveBien.TextChanged -= TxtClaveBien_TextChanged;
        }

        /// <summary>
        /// Marks the asset key as changed only when the item already holds a non-empty key that
        /// differs from the text. With a stored "A1" and text "A2" the flag is set; with no stored
        /// key it never is.
        /// </summary>
        private void TxtClaveBien_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_oPartidasInventario._ClaveIdBien) && _oPartidasInventario._ClaveIdBien != txtClaveBien.Text)
            {
                _oPartidasInventario._ChangeClaveIdBien = true;
            }

        }

        /// <summary>
        /// Makes the key read-only again as soon as the box loses focus, until the next
        /// _BloquearControles run changes it.
        /// </summary>
        private void TxtClaveBien_LostFocus(object sender, EventArgs e)
        {
            txtClaveBien.ReadOnly = true;
        }
       
        /// <summary>
        /// Layout is suspended while the page content is created. The page is then cast to its
        /// concrete type to bind it.
        /// </summary>
        private void CrearPestanyaGenerales()
        {
            this.SuspendLayout();
            ITabMante pagina = this.crearPagina(this.tpGeneral, typeof(PartidasPaginaGeneral), true);
            this.ResumeLayout();

            ((PartidasPaginaGeneral)pagina)._Binding();

        }

        /// <summary>
        /// Builds the accounts page at load and binds it through the ITabMante interface.
        /// </summary>
        private void CrearPestanyaCuentas()
        {
            this.SuspendLayout();
            ITabMante pagina = this.crearPagina(this.tpCuentas, typeof(PartidasPaginaCuentas), true);
            this.ResumeLayout();

            PartidasPaginaCuentas ocpagina = (PartidasPaginaCuentas)pagina;
            pagina._Binding();

        }

        /// <summary>
        /// Builds the asset-identification page at load and binds it.
        /// </summary>
        private void CrearPestanyaDatosBien()
        {
            this.SuspendLayout();
            ITabMante pagina = this.crearPagina(this.tpIdentificacion, typeof(PartidasPaginaIdentificacion), true);
            this.ResumeLayout();
            pagina._Binding();
        }

        /// <summary>
        /// A locked record skips both page creation and binding.
        /// </summary>
        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.Bloqueado)
                return;

            CreacionDinamicaContenidoPagina();
            CargaDinamicaContenidoPagina();
        }
        /// <summary>
        /// A page is created only while it holds no controls, which keeps repeated selections from
        /// building it again. The result reports whether creation happened; an unknown page name
        /// gives false. tabPage_Selected does not use the result.
        /// </summary>
        private bool CreacionDinamicaContenidoPagina()
        {
            bool lbCrearPagina = false;

            switch (this.ewtcPaginas.SelectedTab.Name)
            {

                case "tpGeneral":
                    if (this.ewtcPaginas.SelectedTab.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaGeneral();
                    break;

                case "tpTablaContable":
                    if (this.tpTablaContable.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaTablaContable();
                    break;

                case "tpTablaFiscal":
                    if (this.tpTablaFiscal.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaTablaFiscal();
                    break;

                case "tpCuentas":
                    if (this.tpCuentas.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaCuentas();
                    break;

                case "tpObserva":
                    if (this.tpObserva.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaObservaciones();
                    break;
                case "tpSecundarias":
                    if (this.tpSecundarias.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaSecundarias();
                    break;
                case "tpIdentificacion":
                    if (this.tpIdentificacion.Controls.Count == 0)
                        lbCrearPagina = CreacionDinamicaContenidoPaginaIdentificacion();
                    break;

            }
            return lbCrearPagina;
        }
        /// <summary>
        /// Each of these helpers returns false only when crearPagina gives back no page.
        /// </summary>
        private bool CreacionDinamicaContenidoPaginaGeneral()
        {
            ITabMante pagina = this.crearPagina(this.tpGeneral, typeof(PartidasPaginaGeneral), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }

        private bool CreacionDinamicaContenidoPaginaTablaContable()
        {

            ITabMante pagina = this.crearPagina(this.tpTablaContable, typeof(PartidasPaginaTablaContable), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }
        private bool CreacionDinamicaContenidoPaginaTablaFiscal()
        {
            ITabMante pagina = this.crearPagina(this.tpTablaFiscal, typeof(PartidasPaginaTablaFiscal), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }

        private bool CreacionDinamicaContenidoPaginaCuentas()
        {
            ITabMante pagina = this.crearPagina(this.tpCuentas, typeof(PartidasPaginaCuentas), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }

        private bool CreacionDinamicaContenidoPaginaObservaciones()
        {
            ITabMante pagina = this.crearPagina(this.tpObserva, typeof(PartidasPaginaObservaciones), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }

        private bool CreacionDinamicaContenidoPaginaSecundarias()
        {

            ITabMante pagina = this.crearPagina(this.tpSecundarias, typeof(PartidasPaginaSecundarias), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }

        private bool CreacionDinamicaContenidoPaginaIdentificacion()
        {
            ITabMante pagina = this.crearPagina(this.tpIdentificacion, typeof(PartidasPaginaIdentificacion), true);
            if (pagina == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs after the creation step, so a page built just now is bound in the same selection.
        /// </summary>
        private void CargaDinamicaContenidoPagina()
        {
            bindingPagina(this.ewtcPaginas.SelectedTab);
        }
        #endregion

        #region *************************** INITIALIZE COMPONENT ********************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header controls inside tabPageAdicional and the tab pages. The SetChildIndex
        /// calls put General first and the secondary plans last. It also wires the tab-change
        /// repaint, the reference KeyPress handler and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartidas));
            this.tpSecundarias = new System.Windows.Forms.TabPage();
            this.ewSelloBaja = new brinoria.objetos.UserControls.ewSello();
            this.tpObserva = new System.Windows.Forms.TabPage();
            this.lblObserva = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelCuenta = new brinoria.objetos.ewlabel();
            this.ewlabelReferencia = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtReferencia = new brinoria.objetos.ewtextbox();
            this.tpTablaContable = new System.Windows.Forms.TabPage();
            this.tpTablaFiscal = new System.Windows.Forms.TabPage();
            this.tpCuentas = new System.Windows.Forms.TabPage();
            this.tpIdentificacion = new System.Windows.Forms.TabPage();
            this.txtClaveBien = new brinoria.objetos.ewtextbox();
            this.ewlabelClaveBien = new brinoria.objetos.ewlabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.tabPageAdicional.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.No;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.Controls.Add(this.txtClaveBien);
            this.tabPageAdicional.Controls.Add(this.ewlabelClaveBien);
            this.tabPageAdicional.Controls.Add(this.txtReferencia);
            this.tabPageAdicional.Controls.Add(this.txtCuenta);
            this.tabPageAdicional.Controls.Add(this.lblObserva);
            this.tabPageAdicional.Controls.Add(this.txtImporte);
            this.tabPageAdicional.Controls.Add(this.ewlabel2);
            this.tabPageAdicional.Controls.Add(this.ewlabelCuenta);
            this.tabPageAdicional.Controls.Add(this.ewlabelReferencia);
            this.tabPageAdicional.Size = new System.Drawing.Size(1000, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpTablaContable);
            this.ewtcPaginas.Controls.Add(this.tpTablaFiscal);
            this.ewtcPaginas.Controls.Add(this.tpCuentas);
            this.ewtcPaginas.Controls.Add(this.tpObserva);
            this.ewtcPaginas.Controls.Add(this.tpIdentificacion);
            this.ewtcPaginas.Controls.Add(this.tpSecundarias);
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 476);
            this.ewtcPaginas.SelectedIndexChanged += new System.EventHandler(this.ewtcPaginas_SelectedIndexChanged);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSecundarias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpIdentificacion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpObserva, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCuentas, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpTablaFiscal, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpTablaContable, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Size = new System.Drawing.Size(1000, 444);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 648);
            // 
            // 
            // 
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 648);
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(8874, 17);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(8874, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(8888, 1);
            // 
            // tpSecundarias
            // 
            this.tpSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.tpSecundarias.Location = new System.Drawing.Point(4, 28);
            this.tpSecundarias.Name = "tpSecundarias";
            this.tpSecundarias.Size = new System.Drawing.Size(629, 197);
            this.tpSecundarias.TabIndex = 1;
            this.tpSecundarias.Text = "Planes analíticos";
            // 
            // ewSelloBaja
            // 
            this.ewSelloBaja._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloBaja._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloBaja._Imagen = null;
            this.ewSelloBaja._MarcoSelloTextoAncho = 0;
            this.ewSelloBaja._MarcoSelloTextoMostrar = false;
            this.ewSelloBaja._Modo_Diseño = false;
            this.ewSelloBaja._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloBaja.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.Location = new System.Drawing.Point(241, 311);
            this.ewSelloBaja.Name = "ewSelloBaja";
            this.ewSelloBaja.Opacity = 100;
            this.ewSelloBaja.Size = new System.Drawing.Size(154, 149);
            this.ewSelloBaja.TabIndex = 54;
            this.ewSelloBaja.TranspKey = System.Drawing.Color.White;
            // 
            // tpObserva
            // 
            this.tpObserva.BackColor = System.Drawing.SystemColors.Control;
            this.tpObserva.Location = new System.Drawing.Point(4, 28);
            this.tpObserva.Name = "tpObserva";
            this.tpObserva.Size = new System.Drawing.Size(629, 197);
            this.tpObserva.TabIndex = 2;
            this.tpObserva.Text = "Observaciones";
            // 
            // lblObserva
            // 
            this.lblObserva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblObserva.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.lblObserva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblObserva.Location = new System.Drawing.Point(1356, 7);
            this.lblObserva.Name = "lblObserva";
            this.lblObserva.Size = new System.Drawing.Size(378, 78);
            this.lblObserva.TabIndex = 6;
            this.lblObserva.Text = "Observaciones";
            this.lblObserva._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblObserva._CanChangeStyle = true;
            // 
            // txtImporte
            // 
            this.txtImporte._DescripcionError = "";
            this.txtImporte._DescripcionOpcional = null;
            this.txtImporte._Divisa = "";
            this.txtImporte._EditMode = false;
            this.txtImporte._EsOpcionalConfigUser = false;
            this.txtImporte._PermitirConfigUser = true;
            this.txtImporte._ReadOnly = false;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte._UsuarioPermiteConfigUser = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporte.Location = new System.Drawing.Point(100, 62);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(120, 24);
            this.txtImporte.TabIndex = 5;
            this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel2.Location = new System.Drawing.Point(9, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(57, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Importe:";
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            // 
            // ewlabelCuenta
            // 
            this.ewlabelCuenta.AutoSize = true;
            this.ewlabelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCuenta.Location = new System.Drawing.Point(9, 10);
            this.ewlabelCuenta.Name = "ewlabelCuenta";
            this.ewlabelCuenta.Size = new System.Drawing.Size(89, 17);
            this.ewlabelCuenta.TabIndex = 0;
            this.ewlabelCuenta.Text = "Cuenta activo:";
            this.ewlabelCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            // 
            // ewlabelReferencia
            // 
            this.ewlabelReferencia.AutoSize = true;
            this.ewlabelReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelReferencia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelReferencia.Location = new System.Drawing.Point(9, 37);
            this.ewlabelReferencia.Name = "ewlabelReferencia";
            this.ewlabelReferencia.Size = new System.Drawing.Size(72, 17);
            this.ewlabelReferencia.TabIndex = 2;
            this.ewlabelReferencia.Text = "Referencia:";
            this.ewlabelReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = ((short)(106));
            this.txtCuenta._Ancho_Despleg_Combo = ((short)(197));
            this.txtCuenta._AnchoCombo = ((short)(0));
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtCuenta._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuenta._Browser_Clave = "CODIGO";
            this.txtCuenta._Browser_Database = "GESTION";
            this.txtCuenta._Browser_Tabla = "CUENTAS";
            this.txtCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtCuenta._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Clave = "CODIGO";
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta._Database = "GESTION";
            this.txtCuenta._DescripcionError = "";
            this.txtCuenta._DescripcionOpcional = null;
            this.txtCuenta._EditMode = false;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._Mante = "CUENTAS";
            this.txtCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._MostrarCif = false;
            this.txtCuenta._Nombre = "NOMBRE";
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Relleno = '0';
            this.txtCuenta._Tabla = "CUENTAS";
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta._Valor_Vacio = true;
            this.txtCuenta._Expandir = true;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(100, 7);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(497, 25);
            this.txtCuenta.TabIndex = 1;
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._EsOpcionalConfigUser = false;
            this.txtCuenta._PermitirConfigUser = true;
            this.txtCuenta._UsuarioPermiteConfigUser = false;
            // 
            // txtReferencia
            // 
            this.txtReferencia._CanChangeStyle = false;
            this.txtReferencia._DescripcionError = "";
            this.txtReferencia._DescripcionOpcional = null;
            this.txtReferencia._EditMode = false;
            this.txtReferencia._ErrorValidation = false;
            this.txtReferencia._NoMostrarTecladoTactil = false;
            this.txtReferencia._PasswordChar = '\0';
            this.txtReferencia._SoloNumeros = false;
            this.txtReferencia._Tactil_Teclat_Numeric = false;
            this.txtReferencia._Tooltip = "";
            this.txtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferencia.Location = new System.Drawing.Point(100, 34);
            this.txtReferencia.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(119, 24);
            this.txtReferencia.TabIndex = 3;
            this.txtReferencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReferencia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReferencia_KeyPress);
            this.txtReferencia._PermitirConfigUser = true;
            this.txtReferencia._EsOpcionalConfigUser = false;
            this.txtReferencia._UsuarioPermiteConfigUser = false;
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // tpTablaContable
            // 
            this.tpTablaContable.BackColor = System.Drawing.SystemColors.Control;
            this.tpTablaContable.Location = new System.Drawing.Point(4, 28);
            this.tpTablaContable.Name = "tpTablaContable";
            this.tpTablaContable.Size = new System.Drawing.Size(629, 197);
            this.tpTablaContable.TabIndex = 3;
            this.tpTablaContable.Text = "Tabla contable";
            // 
            // tpTablaFiscal
            // 
            this.tpTablaFiscal.BackColor = System.Drawing.SystemColors.Control;
            this.tpTablaFiscal.Location = new System.Drawing.Point(4, 28);
            this.tpTablaFiscal.Name = "tpTablaFiscal";
            this.tpTablaFiscal.Size = new System.Drawing.Size(629, 197);
            this.tpTablaFiscal.TabIndex = 4;
            this.tpTablaFiscal.Text = "Tabla fiscal";
            // 
            // tpCuentas
            // 
            this.tpCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.tpCuentas.Location = new System.Drawing.Point(4, 28);
            this.tpCuentas.Name = "tpCuentas";
            this.tpCuentas.Size = new System.Drawing.Size(629, 197);
            this.tpCuentas.TabIndex = 5;
            this.tpCuentas.Text = "Cuentas";
            // 
            // tpIdentificacion
            // 
            this.tpIdentificacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpIdentificacion.Location = new System.Drawing.Point(4, 28);
            this.tpIdentificacion.Name = "tpIdentificacion";
            this.tpIdentificacion.Size = new System.Drawing.Size(629, 197);
            this.tpIdentificacion.TabIndex = 6;
            this.tpIdentificacion.Text = "Identificación del bien";
            // 
            // txtClaveBien
            // 
            this.txtClaveBien._CanChangeStyle = false;
            this.txtClaveBien._DescripcionError = "";
            this.txtClaveBien._DescripcionOpcional = null;
            this.txtClaveBien._EditMode = false;
            this.txtClaveBien._ErrorValidation = false;
            this.txtClaveBien._NoMostrarTecladoTactil = false;
            this.txtClaveBien._PasswordChar = '\0';
            this.txtClaveBien._SoloNumeros = false;
            this.txtClaveBien._Tactil_Teclat_Numeric = false;
            this.txtClaveBien._Tooltip = "";
            this.txtClaveBien.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClaveBien.Location = new System.Drawing.Point(447, 62);
            this.txtClaveBien.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtClaveBien.MaxLength = 10;
            this.txtClaveBien.Name = "txtClaveBien";
            this.txtClaveBien.Size = new System.Drawing.Size(119, 24);
            this.txtClaveBien.TabIndex = 7;
            this.txtClaveBien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtClaveBien._PermitirConfigUser = true;
            this.txtClaveBien._EsOpcionalConfigUser = false;
            this.txtClaveBien._UsuarioPermiteConfigUser = false;
            this.txtClaveBien._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtClaveBien._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewlabelClaveBien
            // 
            this.ewlabelClaveBien.AutoSize = true;
            this.ewlabelClaveBien.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelClaveBien.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelClaveBien.Location = new System.Drawing.Point(264, 64);
            this.ewlabelClaveBien.Name = "ewlabelClaveBien";
            this.ewlabelClaveBien.Size = new System.Drawing.Size(173, 17);
            this.ewlabelClaveBien.TabIndex = 6;
            this.ewlabelClaveBien.Text = "Clave identificación del bien:";
            this.ewlabelClaveBien._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            // 
            // frmPartidas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 681);
            this.Controls.Add(this.ewSelloBaja);
            this.Name = "frmPartidas";
            this.Text = "Partidas de inventario";
            this.Load += new System.EventHandler(this.frmPartidasInventario_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.Controls.SetChildIndex(this.ewSelloBaja, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tabPageAdicional.ResumeLayout(false);
            this.tabPageAdicional.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Instance field initializers run before the constructor body, so this mask and the
        /// level-2 flag are read from the global settings before InitializeComponent.
        /// </summary>
        ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// True when the wl_secunico variable is false. _Guardar uses it only to choose the wording
        /// of the empty-rows warning.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpSecundarias;
        private System.Windows.Forms.TabPage tpObserva;
        private brinoria.objetos.ewlabel lblObserva;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabelCuenta;
        private brinoria.objetos.ewlabel ewlabelReferencia;
        private brinoria.txtbox.UserControls.txtCuenta txtCuenta;
        private brinoria.objetos.ewtextbox txtReferencia;
        /// <summary>
        /// Declared protected internal, so code in derived classes and in the same assembly can
        /// reach the stamp.
        /// </summary>
        protected internal brinoria.objetos.UserControls.ewSello ewSelloBaja;
        private System.Windows.Forms.TabPage tpTablaContable;
        private System.Windows.Forms.TabPage tpTablaFiscal;
        private System.Windows.Forms.TabPage tpCuentas;
        private System.Windows.Forms.TabPage tpIdentificacion;
        private brinoria.objetos.ewtextbox txtClaveBien;
        private brinoria.objetos.ewlabel ewlabelClaveBien;

        #endregion

    }
}

/*
 * Edits and prints a one-off receipt held in a ReciboEspecial object, and most inputs are
 * data-bound to it. Construction runs InitializeComponent and then a private setup. That setup
 * chooses customer or supplier mode, creates the bindings, writes the company letterhead and
 * applies the amount mask. Only after that does it subscribe the remaining events, so its own
 * changes don't fire those handlers. Choosing a customer or supplier reloads the cached Cliente or
 * Proveedor, its default address, its bank list and, once the form is visible, its currency.
 * Printing checks that a receipt number was entered, copies the two free-text boxes into the
 * receipt and calls its _Print. Nuevo resets the receipt and reruns the same setup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.reports;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.botones.Clases;
using brinoria.txtbox.UserControls;

using brinoria.@global;

namespace brinoria.cliente.Forms
{
    public partial class frmReciboEspecial : FormSalir
    {
        /// <summary>
        /// Company data for the letterhead is read from global variables once, when the form
        /// instance is built, because field initializers run before the constructor body.
        /// </summary>
        private string _cEmpnombre1 = EW_GLOBAL._GetVariable("wc_empnombre1").ToString().Trim();
        private string _cEmpcif = EW_GLOBAL._GetVariable("wc_empcif").ToString().Trim();
        private string _cEmpdireccion = EW_GLOBAL._GetVariable("wc_empdireccion").ToString().Trim();
        private string _cEmpcodpos = EW_GLOBAL._GetVariable("wc_empcodpos").ToString().Trim();
        private string _cEmppoblacion = EW_GLOBAL._GetVariable("wc_emppoblacion").ToString().Trim();
        /// <summary>
        /// Only the province is upper-cased; _Refrescar_Empresa shows it in brackets after the
        /// town.
        /// </summary>
        private string _cEmpprovincia = EW_GLOBAL._GetVariable("wc_empprovincia").ToString().Trim().ToUpper();
        private string _cEmptelefono = EW_GLOBAL._GetVariable("wc_emptelefono").ToString().Trim();
        private string _cEmpfax = EW_GLOBAL._GetVariable("wc_empfax").ToString().Trim();
        /// <summary>
        /// The wl_torbetro flag controls the customer-only layout, binding to the ERP-equivalent
        /// customer code and the extra refresh in OnLoad.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// True means the receipt number is typed in txtFacturaDoc; false means the plain txtRecibo
        /// box is used instead.
        /// </summary>
        private bool _UsarFactura { get; set; } = true;

        public frmReciboEspecial() : this(new ReciboEspecial(), true) { }
        public frmReciboEspecial(ReciboEspecial toReciboEspecial) : this(toReciboEspecial, true) { }

        /// <summary>
        /// _UsarFactura must be set before the private setup runs, because _Binding reads it to
        /// decide which number control to show and bind.
        /// </summary>
        public frmReciboEspecial(ReciboEspecial toReciboEspecial, bool tbFactura)
        {
            InitializeComponent();
            _UsarFactura = tbFactura;
            if (!DesignMode)
                frmReciboEspecial_Constructor_Privado(toReciboEspecial);
        }

        /// <summary>
        /// The receipt model that every binding and handler writes into; btNuevo_Click resets it in
        /// place rather than replacing it.
        /// </summary>
        private ReciboEspecial _oReciboEspecial;
        /// <summary>
        /// These instances are reused: each refresh sets _Codigo and calls _Load, and
        /// _Refrescar_Bancos then reads the bank list from whichever one was loaded last.
        /// </summary>
        private Cliente _oCliente = new Cliente();
        private Proveedor _oProveedor = new Proveedor();
        /// <summary>
        /// Order matters here: the code-changed delegates are attached first, then the layout and
        /// bindings are built, and _Suscripcion_Eventos runs last. As a result, setting
        /// ewcbCliPro.SelectedIndex in _Configurar_Pantalla does not reach the combo's handler.
        /// </summary>
        private void frmReciboEspecial_Constructor_Privado(ReciboEspecial toReciboEspecial = null)
        {
            this._Pantalla = "R_ESPEC";

            //Propiedades del form
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;

            //Imagenes
            btNuevo.Image = brinoria.images.Properties.Resources.doc_new;
            btImprimir1.Image = brinoria.images.Properties.Resources.doc_print;

            // Permitir edición datos Bancarios
            txtCuentaBancaria._PermitirEdicion = true;

            //Delegados
            txtCliente._Codigo_Cambiado += txtCliente__Codigo_Cambiado;
            txtProveed._Codigo_Cambiado += txtProveed__Codigo_Cambiado;

            this._oReciboEspecial = toReciboEspecial;

            // With wl_torbetro on, the receipt's customer code is translated to its ERP equivalent
            // before _Binding binds txtCliente to _ClienteERP.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                toReciboEspecial._ClienteERP = new Cliente(toReciboEspecial._Cliente)._Codigo_Equivalente_ERP(); // convertir a equivalente ERP

            // cmbDivisa's _Valor_Vacio flag is set true in the designer and is cleared before the
            // currency binding is created.
            SuprimirDivisaTodas();

            ConfigurarReciboEspecial();

            //      Suscripción a Eventos

            _Suscripcion_Eventos();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // This is a chained assignment: btNuevo takes btImprimir1's size first, and btSalir1
            // then takes that same size.
            btSalir1.Size = btNuevo.Size = btImprimir1.Size;
        }

        private void frmReciboEspecial_Shown(object sender, EventArgs e)
        {
            // The bank-account control is widened by one pixel each time the form is shown.
            this.txtCuentaBancaria.Width += 1;
            // The else belongs to the inner if, so focus is only moved outside design mode. The
            // cursor goes to the number part of txtFacturaDoc, or to txtRecibo.
            if (!DesignMode)
                if (_UsarFactura)
                    txtFacturaDoc._Pasar_Foco_Numero();
                else txtRecibo.Focus();
        }

        #region EVENTOS#
        #region rb Cliente Proveedor
        /// <summary>
        /// This handler is reached through ewcbCliPro_SelectedIndexChanged, not from a radio
        /// button. It swaps which code box is visible, retitles the panel and reloads the address
        /// and banks.
        /// </summary>
        private void rbCliente1_CheckedChanged(object sender, EventArgs e)
        {
            txtCliente.Visible = true;
            txtProveed.Visible = false;
            ewPanelTituloCliente._Titulo = "Datos cliente";
            _Refrescar_Cliente_Proveed();
        }
        private void rbProveedor2_CheckedChanged(object sender, EventArgs e)
        {
            txtCliente.Visible = false;
            txtProveed.Visible = true;
            ewPanelTituloCliente._Titulo = "Datos proveedor";
            _Refrescar_Cliente_Proveed();
        }
        #endregion
        #region Radiobuttons Vencimiento
        private void rbVista1_CheckedChanged(object sender, EventArgs e)
        {
            this._SeleccionVencimiento();
        }
        private void rbReposicion2_CheckedChanged(object sender, EventArgs e)
        {
            this._SeleccionVencimiento();
        }
        /// <summary>
        /// All three options share one rule in _SeleccionVencimiento. Only this handler is wired in
        /// the designer, but WinForms raises CheckedChanged on the button being unchecked as well,
        /// so leaving "Fecha" still updates the date box.
        /// </summary>
        private void rbVencimiento3_CheckedChanged(object sender, EventArgs e)
        {
            this._SeleccionVencimiento();
        }

        #endregion
        #region Codigo cambiado
        private void txtCliente__Codigo_Cambiado()
        {
            _Refrescar_Cliente_Proveed();
        }
        private void txtProveed__Codigo_Cambiado()
        {
            _Refrescar_Cliente_Proveed();
        }
        #endregion
        #region Radiobuttons para marcar la persona o la entidad
        private void rbPersona1_CheckedChanged(object sender, EventArgs e)
        {
            this._SeleccionPersonaEntidad();
        }
        private void rbEntidad2_CheckedChanged(object sender, EventArgs e)
        {
            this._SeleccionPersonaEntidad();
        }
        #endregion
        /// <summary>
        /// _Banco is cleared first. In Persona mode the combo has no DataTable, so the bank stays
        /// null.
        /// </summary>
        private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtCuentaBancaria._Banco = null;
            if (cmbBancos.DataSource is DataTable branchTbl)
            {
                // A null SelectedValue converts to 0. For example, a selected value of 12 leads to
                // Rows.Find(12) and, at the end, _Banco = "12".
                int liBanco = Convert.ToInt32(cmbBancos.SelectedValue);

                // DataRowCollection.Find needs a primary key, so one is set on the codigo column
                // before every lookup.
                branchTbl.PrimaryKey = new DataColumn[] { branchTbl.Columns["codigo"] };
                DataRow dr = branchTbl.Rows.Find(liBanco);
                // If no row matches, the bank address is left as it was, but _Banco is still set
                // to the selected code below.
                if (dr != null)
                {
                    _oReciboEspecial._Banco_Domicilio = dr["direccion"].ToString().Trim();
                    txtDomicilio.Text = _oReciboEspecial._Banco_Domicilio;
                    _oReciboEspecial._Banco_Poblacion = dr["poblacion"].ToString().Trim();
                    txtPoblacion.Text = _oReciboEspecial._Banco_Poblacion;
                }
                
                txtCuentaBancaria._Banco = Convert.ToString(liBanco);
            }
        }
        /// <summary>
        /// _DocPrint is cleared before validation. The number is taken from whichever control
        /// _UsarFactura selects, and a blank or whitespace-only number stops printing with an error
        /// icon on that control.
        /// </summary>
        public void btImprimir1_Click(object sender, EventArgs e)
        {
            _oErrorProvider.Clear();
            _oReciboEspecial._DocPrint = null;

            if (string.IsNullOrWhiteSpace((_UsarFactura ? txtFacturaDoc._Numero : txtRecibo.Text).Trim()))
            {
                _oErrorProvider.SetError((_UsarFactura ? txtFacturaDoc : txtRecibo),
                   "Debe indicar un número de recibo");
                _oErrorProvider.SetIconAlignment((_UsarFactura ? txtFacturaDoc : txtRecibo), ErrorIconAlignment.MiddleLeft);
                return;
            }

            // txtLibre and txtClienteDatos are not data-bound, so their text is copied into the
            // receipt only at print time.
            _oReciboEspecial._DatosLibres = txtLibre.Text;
            _oReciboEspecial._DatosCliente = txtClienteDatos.Text;
            ((DocPrintRecibo)_oReciboEspecial._DocPrint)._PresentarPantallaImpresion = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            _oReciboEspecial._Print();
        }
        /// <summary>
        /// The caller already skips design mode; this guard repeats it. These handlers are attached
        /// only after the initial configuration.
        /// </summary>
        private void _Suscripcion_Eventos()
        {
            if (!DesignMode)
            {
                btImprimir1._Click_Before += btImprimir1__Click_Before;
                btImprimir1.Click += btImprimir1_Click;
                ewcbCliPro.SelectedIndexChanged += ewcbCliPro_SelectedIndexChanged;
                cmbDivisa._Codigo_Cambiado += cmbDivisa__Codigo_Cambiado;
                txtImporte.ValueChanged += txtImporte_ValueChanged;
            }
        }

        private void SuprimirDivisaTodas()
        {
            if (cmbDivisa._Valor_Vacio)
                cmbDivisa._Valor_Vacio = false;
        }
        /// <summary>
        /// The value is pushed into the model first so that the words label, which re-reads
        /// _Importe_Letras, reflects the new amount.
        /// </summary>
        private void txtImporte_ValueChanged(object sender, EventArgs e)
        {
            _oReciboEspecial._Importe = txtImporte.Value;
            RefrescarImporteLetras();
        }
        /// <summary>
        /// Index 0 is the Text binding, because that is the only binding this form adds to
        /// lbImporte. ReadValue pulls the current model value; the binding is added only on the
        /// first call.
        /// </summary>
        private void RefrescarImporteLetras()
        {
            if (lbImporte.DataBindings["Text"] != null)
                lbImporte.DataBindings[0].ReadValue();
            else
                lbImporte.DataBindings.Add("Text", _oReciboEspecial, "_Importe_Letras", true);            
        }
        #region COMBODIVISA
        /// <summary>
        /// Changing the currency stores its code, adjusts the amount's range and decimals to that
        /// currency's mask, and refreshes the amount in words.
        /// </summary>
        private void cmbDivisa__Codigo_Cambiado()
        {
            _oReciboEspecial._Divisa = cmbDivisa._Codigo;
            MascaraImporte();
            RefrescarImporteLetras();
        }
        #endregion
        /// <summary>
        /// Sets tlOk to false in the button's pre-click hook. The receipt itself is printed by
        /// btImprimir1_Click, which is subscribed at the same time.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            tlOk = false;
        }
        #endregion
        #region METODOS#
        /// <summary>
        /// The layout runs first so the customer/supplier selection is fixed before binding. The
        /// mask runs last because it reads cmbDivisa._Codigo, which the binding has just loaded
        /// from the receipt.
        /// </summary>
        private void ConfigurarReciboEspecial()
        {
            _Configurar_Pantalla();
            _Binding();
            _Refrescar_Empresa();
            MascaraImporte();
        }
        /// <summary>
        /// Persona enables the free-text name and drops the bank list and the selected bank.
        /// Entidad enables the combo and reloads the banks of the current customer or supplier.
        /// </summary>
        private void _SeleccionPersonaEntidad()
        {
            txtPersona.Enabled = rbPersona1.Checked;
            cmbBancos.Enabled = rbEntidad2.Checked;

            if (txtPersona.Enabled)
            {
                cmbBancos.DataSource = null;
                txtCuentaBancaria._Banco = null;
            }
            else _Refrescar_Bancos();
        }
        private void _SeleccionVencimiento()
        {
            // The due-date picker is editable only while the "Fecha" option is checked.
            txtFechaVencimiento.Enabled = rbVencimiento3.Checked;
        }
        private void Bindingimporte()
        {
            if (txtImporte.DataBindings["Text"] != null)
                txtImporte.DataBindings[0].ReadValue();
            else txtImporte.DataBindings.Add("Text", _oReciboEspecial, "_Importe", true);             
        }
        /// <summary>
        /// Each block either re-reads an existing binding (for example after Nuevo) or adds it the
        /// first time. WinForms rejects a second binding to the same property, so calling this
        /// method twice must not add duplicates.
        /// </summary>
        private void _Binding()
        {
            if (_UsarFactura)
            {
                txtFacturaDoc.Visible = true;
                txtRecibo.Visible = false;
                if (txtFacturaDoc.DataBindings["_Factura"] != null)
                    txtFacturaDoc.DataBindings[0].ReadValue();
                else txtFacturaDoc.DataBindings.Add("_Factura", _oReciboEspecial, "_Recibo", true);
            }
            else
            {
                txtFacturaDoc.Visible = false;
                txtRecibo.Visible = true;
                if (txtRecibo.DataBindings["Text"] != null)
                    txtRecibo.DataBindings[0].ReadValue();
                else txtRecibo.DataBindings.Add("Text", _oReciboEspecial, "_Recibo", true);
            }            
            Bindingimporte();
            
            if (cmbDivisa.DataBindings["_Codigo"] != null)
                cmbDivisa.DataBindings[0].ReadValue();
            else cmbDivisa.DataBindings.Add("_Codigo", _oReciboEspecial, "_Divisa", true);

            if (lbImporte.DataBindings["Text"] != null)
                lbImporte.DataBindings[0].ReadValue();
            else lbImporte.DataBindings.Add("Text", _oReciboEspecial, "_Importe_Letras", true);

            if (rbgVencimiento.DataBindings["_SelectedItemIndex"] != null)
                rbgVencimiento.DataBindings[0].ReadValue();
            else rbgVencimiento.DataBindings.Add("_SelectedItemIndex", _oReciboEspecial, "_Tipo_Vencimiento", true);

            if (txtFechaVencimiento.DataBindings["Text"] != null)
                txtFechaVencimiento.DataBindings[0].ReadValue();
            else txtFechaVencimiento.DataBindings.Add("Text", _oReciboEspecial, "_Fecha_Vencimiento", true);

            if (txtFechaExpedicion.DataBindings["Text"] != null)
                txtFechaExpedicion.DataBindings[0].ReadValue();
            else txtFechaExpedicion.DataBindings.Add("Text", _oReciboEspecial, "_Fecha_Expedicion", true);

            if (txtLugarExpedicion.DataBindings["Text"] != null)
                txtLugarExpedicion.DataBindings[0].ReadValue();
            else txtLugarExpedicion.DataBindings.Add("Text", _oReciboEspecial, "_Lugar", true);

            if (rbgPersonaEntidad.DataBindings["_SelectedItemIndex"] != null)
                rbgPersonaEntidad.DataBindings[0].ReadValue();
            else rbgPersonaEntidad.DataBindings.Add("_SelectedItemIndex", _oReciboEspecial, "_Banco_Persona_Entidad", true);
 
            if (txtPersona.DataBindings["Text"] != null)
                txtPersona.DataBindings[0].ReadValue();
            else txtPersona.DataBindings.Add("Text", _oReciboEspecial, "_Banco_Persona", true);

            if (cmbBancos.DataBindings["SelectedText"] != null)
                cmbBancos.DataBindings[0].ReadValue();
            else cmbBancos.DataBindings.Add("SelectedText", _oReciboEspecial, "_Banco_Entidad", true);
            
            if (txtDomicilio.DataBindings["Text"] != null)
                txtDomicilio.DataBindings[0].ReadValue();
            else txtDomicilio.DataBindings.Add("Text", _oReciboEspecial, "_Banco_Domicilio", true);
            
            if (txtPoblacion.DataBindings["Text"] != null)
                txtPoblacion.DataBindings[0].ReadValue();
            else txtPoblacion.DataBindings.Add("Text", _oReciboEspecial, "_Banco_Poblacion", true);

            if (txtCuentaBancaria.DataBindings["_Cuenta"] != null)
                txtCuentaBancaria.DataBindings[0].ReadValue();
            else txtCuentaBancaria.DataBindings.Add("_Cuenta", _oReciboEspecial, "_Banco_Cuenta", true);
 
            if (txtConcepto.DataBindings["Text"] != null)
                txtConcepto.DataBindings[0].ReadValue();
            else txtConcepto.DataBindings.Add("Text", _oReciboEspecial, "_Concepto", true);
            
            // With "wl_torbetro" on, the customer box shows the ERP-equivalent code set in the
            // constructor instead of the internal code.
            if (txtCliente.DataBindings["_Codigo"] != null)
                txtCliente.DataBindings[0].ReadValue();
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                txtCliente.DataBindings.Add("_Codigo", _oReciboEspecial, "_ClienteERP", true);
            else txtCliente.DataBindings.Add("_Codigo", _oReciboEspecial, "_Cliente", true);

            // The supplier code is always bound, even in wl_torbetro mode where its box is hidden.
            if (txtProveed.DataBindings["_Codigo"] != null)
                txtProveed.DataBindings[0].ReadValue();
            else txtProveed.DataBindings.Add("_Codigo", _oReciboEspecial, "_Proveedor", true);
        }

        private void _Refrescar_Cliente_Proveed()
        {
            // Anything other than the exact text "Cliente", including an empty selection, is
            // treated as supplier mode.
            bool cli = ewcbCliPro.Text == "Cliente"; //para saber si hemos seleccionado un cliente o un proveedor

            string lCodigo = "";
            string lNombre = "";
            string lMoneda = "";

            Dictionary<string, object> ldReg = null;

            if (cli)
            {
                // The customer branch loads by txtCliente._ClienteEW rather than the bound
                // _Codigo. The supplier branch uses the box's _Codigo.
                lCodigo = this.txtCliente._ClienteEW;
                this._oCliente._Codigo = lCodigo;
                this._oCliente._Load();

                lNombre = _oCliente._Nombre.Trim();
                // A blank code still loads the object for its name and currency, but no default
                // address is requested, so the else branch below clears the details box.
                if (!string.IsNullOrWhiteSpace(lCodigo))
                    ldReg = this._oCliente._Direccion_Predeterminada(0);
                lMoneda = _oCliente._Moneda;
            }
            else
            {
                lCodigo = this.txtProveed._Codigo;
                this._oProveedor._Codigo = lCodigo;
                this._oProveedor._Load();

                lNombre = _oProveedor._Nombre.Trim();
                if (!string.IsNullOrWhiteSpace(lCodigo))
                    ldReg = this._oProveedor._Direccion_Predeterminada(0);
                lMoneda = _oProveedor._Moneda;
            }

            //Traemos el campo dirección:
            if (ldReg != null)
            {
                // Four lines are written: name, street, postcode and town separated by a space,
                // and province.
                txtClienteDatos.Clear();
                txtClienteDatos.AppendText(lNombre + Environment.NewLine);
                txtClienteDatos.AppendText(ldReg["direccion"].ToString().Trim() + Environment.NewLine);
                txtClienteDatos.AppendText(ldReg["codpos"].ToString().Trim() + " " + ldReg["poblacion"].ToString().Trim() + Environment.NewLine);
                txtClienteDatos.AppendText(ldReg["provincia"].ToString().Trim() + Environment.NewLine);
            }
            else
            {
                txtClienteDatos.Clear();
                cmbBancos.DataSource = null;
            }
             

            //Recargamos los Bancos:
            _Refrescar_Bancos();
            //Marcamos la divisa de cliente, si en el Alta del cliente no se indica la divisa,
            //se aplicará la divisa de la empresa.
            if (this.Visible)
            {
                if (string.IsNullOrWhiteSpace(lMoneda))
                    lMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                cmbDivisa._Codigo = lMoneda;
            }
        }

        private void _Refrescar_Bancos()
        {
            bool cli = ewcbCliPro.Text == "Cliente"; //para saber si hemos seleccionado un cliente o un proveedor

            string lCuentaBanc = "";
            string lEntidad = "";
            // The bank address boxes are emptied first; a bank row picked in
            // cmbBancos_SelectedIndexChanged fills them again.
            txtDomicilio.Text = txtPoblacion.Text = "";

            // The members are set before DataSource so the new list is bound by CODIGO and shown
            // by BANCO.
            cmbBancos.ValueMember = "CODIGO";
            cmbBancos.DisplayMember = "BANCO";

            //Bancos del Cliente o Proveedor
            if (cli)
            {
                // Assigning a DataTable here can raise cmbBancos_SelectedIndexChanged. That
                // handler is what sets txtCuentaBancaria._Banco to the selected code, which the
                // check below reads.
                cmbBancos.DataSource = this._oCliente._Bancos();
                txtCuentaBancaria.Visible = true;
                txtCuentaBancariaProveedor.Visible = false;
            }
            else
            {
                cmbBancos.DataSource = this._oProveedor._Bancos();
                txtCuentaBancaria.Visible = false;
                txtCuentaBancariaProveedor.Visible = true;
            }

            if (txtCuentaBancaria._Banco != null || txtCuentaBancariaProveedor._Banco != null)
            {
                //Proceso Información del banco preestablecido
                if (cli)
                {
                    this.txtCuentaBancaria._Cliente = this._oCliente;
                    // After the empty assignment, _Banco is read back. The combo is preselected
                    // only if the control's getter then returns a non-blank code.
                    txtCuentaBancaria._Banco = "";

                    //Marcamos el banco por defecto
                    if (!string.IsNullOrWhiteSpace(txtCuentaBancaria._Banco))
                        cmbBancos.SelectedValue = txtCuentaBancaria._Banco;

                    lCuentaBanc = txtCuentaBancaria._Cuenta;
                    lEntidad = txtCuentaBancaria._Nom_Banco;
                }
                else
                {
                    this.txtCuentaBancariaProveedor._Proveedor = this._oProveedor;
                    txtCuentaBancariaProveedor._Banco = "";

                    //Marcamos el banco por defecto
                    if (!string.IsNullOrWhiteSpace(txtCuentaBancariaProveedor._Banco))
                        cmbBancos.SelectedValue = txtCuentaBancariaProveedor._Banco;

                    lCuentaBanc = txtCuentaBancariaProveedor._Cuenta;
                    lEntidad = txtCuentaBancariaProveedor._Nom_Banco;
                }
            }
            else
            {
                // With no bank known, the account controls lose their owner and the combo is
                // reset. The receipt then gets empty account and entity strings.
                this.txtCuentaBancaria._Cliente = null;
                this.txtCuentaBancariaProveedor._Proveedor = null;

                //Vaciamos el combo
                cmbBancos.SelectedValue = 0;
            }

            this._oReciboEspecial._Banco_Cuenta = lCuentaBanc;
            this._oReciboEspecial._Banco_Entidad = lEntidad;
        }

        private void _Refrescar_Empresa()
        {
            txtLibre.Clear();
            // The CIF is appended only when present; for example, nombre "Empresa" and CIF "B1"
            // give "Empresa - B1".
            txtLibre.AppendText(_cEmpnombre1 + (!string.IsNullOrWhiteSpace(_cEmpcif) ? " - " + _cEmpcif : "") + Environment.NewLine);
            if(!string.IsNullOrWhiteSpace(this._cEmpdireccion))
                txtLibre.AppendText(_cEmpdireccion + Environment.NewLine);
            // This line is always written. Empty postcode, town and province yield " ()".
            txtLibre.AppendText(_cEmpcodpos + " " + _cEmppoblacion + "(" + _cEmpprovincia + ")" + Environment.NewLine);
            if(!string.IsNullOrWhiteSpace(_cEmptelefono))
                txtLibre.AppendText( "Telf: " + _cEmptelefono + Environment.NewLine);
            if(!string.IsNullOrWhiteSpace(_cEmpfax))
                txtLibre.AppendText("Fax: " + _cEmpfax + Environment.NewLine);
            // Each configuration pass resets the place of issue to the company's town, overwriting
            // any value the binding just loaded.
            _oReciboEspecial._Lugar = _cEmppoblacion;
            txtLugarExpedicion.Text = _cEmppoblacion;
        }
        private void _Configurar_Pantalla()
        {
            // In wl_torbetro mode only customers are offered: the selector is hidden and
            // txtCliente is moved to its left edge.
            if (this._lTorbetro)
            {
                rbgCliPro.Visible = false;
                txtCliente.Left = rbgCliPro.Left;
                txtProveed.Visible = false;
            }

            //Marcamos Proveedor
            if (!string.IsNullOrEmpty(_oReciboEspecial._Proveedor) && ewcbCliPro.SelectedIndex != 1)
            {
                // The visibility is set here directly because ewcbCliPro's handler is not
                // subscribed yet. The != tests stop a repeated pass from reselecting the same
                // item.
                ewcbCliPro.SelectedIndex = 1;
                txtCliente.Visible = false;
                txtProveed.Visible = true;
            }

            //Marcamos Cliente
            if (string.IsNullOrEmpty(_oReciboEspecial._Proveedor) && ewcbCliPro.SelectedIndex != 0)
            {
                ewcbCliPro.SelectedIndex = 0;
                txtCliente.Visible = true;
                txtProveed.Visible = false;
            }
        }
        private string MascaraImporte()
        {
            // The grantotal mask of the current currency sets the amount control's maximum,
            // minimum and decimal places.
            ewMascara _Mascara = new brinoria.ewbase.Divisa(cmbDivisa._Codigo)._MascaraDivisa("grantotal");
            txtImporte.Maximum = _Mascara._Rango_Max;
            txtImporte.Minimum = _Mascara._Rango_Min;
            txtImporte.DecimalPlaces = _Mascara._Num_Decimales;
            return _Mascara._Mascara_Net;
        }
        #endregion

        #region Eventos Botones
        private void btNuevo_Click(object sender, EventArgs e)
        {
            _oReciboEspecial._Nuevo();
            // Rerunning the configuration re-reads the existing bindings against the reset
            // receipt. The form is visible by now, so the refresh that follows also applies the
            // entity's currency.
            ConfigurarReciboEspecial();
            _Refrescar_Cliente_Proveed();
            if (_UsarFactura)
                txtFacturaDoc._Pasar_Foco_Numero();
            else txtRecibo.Focus();
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after the base load only in wl_torbetro mode, once the constructor's bindings
            // exist.
            if (_lTorbetro)
                txtCliente._Refresh_Torbetro();
        }

        private void ewcbCliPro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the exact text "Proveedor" selects supplier mode; any other text falls through
            // to the customer path.
            switch (ewcbCliPro.Text)
            {
                case "Proveedor":
                    this.rbProveedor2_CheckedChanged(sender, e);
                    break;
                default:
                    this.rbCliente1_CheckedChanged(sender, e);
                    break;
            }
        }
    }
}

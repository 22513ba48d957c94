/*
 * Runs a Windows Forms dialog that records a miscellaneous cash payment on a PagosVarios object.
 * When the form is shown, it locks the inputs under some till settings, binds the operator, date,
 * concept and bridge account to the object, and loads the stored amount into the amount box with
 * its sign flipped. On accept, _ValidarDatos may pass the payment through a smart cash drawer,
 * records the amount as a negative collection line and checks the required account. Only after
 * that does the form save the object, call the terminal's _AbrirCaja and print. When the document
 * header uses a customer display, the display shows the total and each amount typed, and its
 * earlier text is put back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.tpv.Clases;
using brinoria.txtbox.UserControls;
using brinoria.interficies;

namespace brinoria.tpv.Forms
{
    public class frmPagosVarios : FormSatelite
    {
        /// <summary>
        /// Payment being edited. It must be assigned through _PagosVarios before the form is shown,
        /// because the Shown handler reads it without a null check.
        /// </summary>
        private PagosVarios _oPagosVarios;
        /// <summary>
        /// Filled by Cash._GetICash during validation and used only inside _ValidarDatos.
        /// </summary>
        private ICash _oICash;
        private IContainer components;
        private txtImporte TxtEntrega;
        private ewdate ewdateTPV1;
        private ewlabel lblOperario;
        private txtOperario txtOperario1;
        private ewlabel lblFecha;
        private btNumerosTactiles btNumerosTactiles1;
        private ewlabel lblEntrega;
        private ewtextbox txtConcepto;
        private ewlabel lblConcepto;
        private txtFormaCobro txtFormaCobro1;
        private ewlabel ewlabelCuentaERP;
        private txtCuentaERP txtCuentaERP;
        private txtCuenta txtPuentePago;
        private ewlabel lblPuentePago;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewpanel ewpanelOperario;
        private ewFlowLayoutPanel ewFlowControles;
        private ewpanel ewpanelFecha;
        private ewpanel ewpanelCta;
        private ewpanel ewpanelCtaPuente;
        private ewpanel ewpanelConcepto;
        private ewpanel ewpanelNumPad;
        private ewPanelTitulo ewTitulo;
        /// <summary>
        /// Read once when the form is built. It decides whether the ERP account or the bridge
        /// account is shown, required and filled from the first detail line.
        /// </summary>
        private readonly bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Display text saved in the Shown handler and written back in FormClosed. It stays empty
        /// when the document has no display.
        /// </summary>
        private string _cTextDisplay = "";
        public PagosVarios _PagosVarios
        {
            get => _oPagosVarios;
            set => _oPagosVarios = value;
        }

        public frmPagosVarios()
        {
            InitializeComponent();
            _Pantalla = "PAG_VARIOS";
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }
        /// <summary>
        /// Setting DialogResult to None keeps the dialog open after a failed validation so the user
        /// can correct the data. Saving comes before printing, and a receipt prints only when the
        /// stored entrega is nonzero.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarDatos())
            {
                DialogResult = DialogResult.None;
                return;
            }

            _oPagosVarios._Save();
            ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();

            if (_oPagosVarios._Entrega != 0)
            {
                _oPagosVarios._Print();
            }
            DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }

        /// <summary>
        /// Moves the three shared buttons into a right-docked flow at the end of the main flow,
        /// then binds the editable fields to the payment object. The amount is not bound: it is
        /// copied with its sign flipped.
        /// </summary>
        private void _PrepararFormulario()
        {
            ewFlowLayoutPanel Flow_Botones = new ewFlowLayoutPanel()
            {
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Right,
                Padding = new Padding(0, 10, 0, 0),
                Margin = new Padding(0)
            };

            Flow_Botones.Controls.Add(btSalir1);
            Flow_Botones.Controls.Add(btDocCancelar1);
            Flow_Botones.Controls.Add(btDocAceptar1);
            _oFlowPpal.Controls.Add(Flow_Botones);

            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            txtOperario1.DataBindings.Clear();
            txtOperario1.DataBindings.Add("_Codigo", _oPagosVarios, "_Operario", true);
            txtOperario1._ValidarClaveOperario = true;

            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Value", _oPagosVarios, "_Fecha", true);

            txtConcepto.DataBindings.Clear();
            txtConcepto.DataBindings.Add("Text", _oPagosVarios, "_Concepto", true);

            txtPuentePago.DataBindings.Clear();
            txtPuentePago.DataBindings.Add("_Codigo", _oPagosVarios, "_CuentaPuentePago", true);

            // Assigning the values after binding makes the controls show the object's current data
            // straight away.
            txtOperario1._Codigo = _oPagosVarios._Operario;
            ewdateTPV1.Value = _oPagosVarios._Fecha;
            // A stored entrega of -25.00 shows as 25.00. _ValidarDatos negates the typed value
            // again before recording it.
            TxtEntrega.Value = _oPagosVarios._Entrega * -1;
            txtConcepto.Text = _oPagosVarios._Concepto;
            txtPuentePago._Codigo = _oPagosVarios._CuentaPuentePago;
            // Restricts the payment-form picker to rows whose moneda matches the wc_moneda
            // variable.
            txtFormaCobro1._Browser_Condicion = "moneda = '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) + "'";
            txtFormaCobro1._PrimeraVez = true;
            txtFormaCobro1._Refresh();

            // With no detail lines, the payment form and the ERP account stay blank.
            if (_oPagosVarios._lisDetalleMov.Count > 0)
            {
                txtFormaCobro1._Codigo = _oPagosVarios._lisDetalleMov[0]._Forma_Cob;
                if (_lTorbetro)
                {
                    txtCuentaERP._Codigo = _oPagosVarios._lisDetalleMov[0]._CuentaERP;
                }
            }

            // A payment exported to Murano also gets its accept button disabled, which
            // _BloquearControles never does.
            if (_oPagosVarios._ExportadoMurano)
            {
                btNumerosTactiles1.Enabled = false;
                ewdateTPV1.Enabled = false;
                txtFormaCobro1.Enabled = false;
                btDocAceptar1.Enabled = false;

                txtFormaCobro1._ReadOnly = true;
                TxtEntrega.ReadOnly = true;
                txtOperario1._ReadOnly = true;
                txtConcepto.ReadOnly = true;
                txtCuentaERP._ReadOnly = true;
                txtPuentePago._ReadOnly = true;
            }
        }

        /// <summary>
        /// Resets the collections first so that repeated accept attempts do not pile up lines. When
        /// _Personalizar returns true, validation stops with no message. The drawer step runs only
        /// when pagos varios are allowed and the drawer's payment form equals the chosen one. A
        /// drawer failure sets ok to false, but the account checks still run so that every problem
        /// is reported.
        /// </summary>
        private bool _ValidarDatos()
        {
            bool ok = true;
            string _cMsg = "";

            _oPagosVarios._CobrosReset();

            decimal nEntrega = TxtEntrega.Value;
            if (Cash._GetICash(out _oICash))
            {
                if (_oICash._Personalizar(_oPagosVarios._Tipo, txtFormaCobro1._Codigo, nEntrega))
                {
                    return false;
                }

                if (_oICash._Permitir_PagosVarios && _oICash._CodigoFormaCobro == txtFormaCobro1._Codigo)
                {
                    if (_oICash._PagoVarios(_oPagosVarios, nEntrega))
                    {
                        if (!string.IsNullOrWhiteSpace(_oICash._Error_Message))
                            _MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                        // Example: the user types 25 and the drawer reports an entrega of 0, so
                        // the line is recorded as 0. Any nonzero drawer entrega leaves the typed
                        // 25 in place.
                        if (_oICash._Entrega == 0)
                            nEntrega = _oICash._Entrega;
                    }
                    else
                    {
                        _MessageBox("Error al operar con el cajón inteligente:" + Environment.NewLine + _oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        ok = false;
                    }
                }
            }

            // This runs even when ok is already false. A typed 25 becomes a collection line of -25
            // with the chosen payment form.
            _oPagosVarios._CobrosAsignar(txtFormaCobro1._Codigo, nEntrega * -1, true);

            // Only the account whose panel the Shown handler made visible is required.
            if (_lTorbetro)
            {
                if (string.IsNullOrWhiteSpace(txtCuentaERP._Codigo))
                {
                    ok = false;
                    _cMsg += Environment.NewLine + "- Se debe cumplimentar la cuenta.";
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(txtPuentePago._Codigo))
                {
                    ok = false;
                    _cMsg += Environment.NewLine + "- Se debe cumplimentar la cuenta del puente de pago.";
                }
            }

            if (!ok)
            {
                _MessageBox("Datos introducidos incorrectos o incompletos:" + Environment.NewLine + _cMsg,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ok = false;
            }

            return ok;
        }
        /// <summary>
        /// Attaches the touch number pad to the amount box. On tactile forms it switches the
        /// operator field to the hybrid look and the concept box to touch input.
        /// </summary>
        private void frmPagosVarios_Shown(object sender, EventArgs e)
        {
            // This runs before the exported check, which can only disable controls further.
            _BloquearControles();
            _PrepararFormulario();
            btNumerosTactiles1._otxtBox = TxtEntrega;
            btNumerosTactiles1.Visible = true;

            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                txtConcepto._Tactil = true;
            }
            else
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }

            // Saves the current display text before replacing it with the payment total, so that
            // FormClosed can restore it.
            if (_oPagosVarios._Documento != null)
            {
                if (_oPagosVarios.Control_Tiene_Propiedad(_oPagosVarios._Documento._Cabecera, "_Display") && _oPagosVarios._Documento._Cabecera._Display)
                {
                    _cTextDisplay = ((Terminal)EW_GLOBAL._Terminal)._Display._Text;
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Total(_oPagosVarios._Importe);
                }
            }
            // The wl_torbetro setting, read once when the form is built, decides which account
            // applies. The ERP account panel is shown when it is on, and the bridge account panel
            // when it is off. _ValidarDatos requires only the visible account.
            if (_lTorbetro)
            {
                ewpanelCtaPuente.Visible = false;
                ewpanelCta.Visible = true;
                // Limits the ERP account picker to accounts of the payment's company that have a
                // non-empty proveederp.
                txtCuentaERP._Browser_Condicion = "empresa = '" + _oPagosVarios._Empresa + "' and proveederp <> ''";
            }
            else
            {
                ewpanelCtaPuente.Visible = true;
                ewpanelCta.Visible = false;
            }
            // With select-on-entry set, the first key pressed replaces the loaded amount instead
            // of adding to it.
            TxtEntrega._SelectOnEntry = true;
            TxtEntrega.Select();
            TxtEntrega.Focus();
        }

        /// <summary>
        /// Locks the inputs when wc_CajaTPV is blank, when wl_sage50 is on and the TPV module is
        /// inactive, or when _Arqueo is nonzero. The amount, operator and concept are only made
        /// read-only, while the picker and account controls are disabled as well.
        /// </summary>
        private void _BloquearControles()
        {
            bool lBloquear = false;
            string claCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            lBloquear = string.IsNullOrWhiteSpace(claCaja) || (lSage50 && !EW_GLOBAL._ModuloActivo("TPV"));
            lBloquear = lBloquear || _oPagosVarios._Arqueo != 0;

            btNumerosTactiles1.Enabled = !lBloquear;
            ewdateTPV1.Enabled = !lBloquear;
            txtFormaCobro1.Enabled = !lBloquear;
            txtCuentaERP.Enabled = !lBloquear;
            txtPuentePago.Enabled = !lBloquear;

            txtFormaCobro1._ReadOnly = lBloquear;
            TxtEntrega.ReadOnly = lBloquear;
            txtOperario1._ReadOnly = lBloquear;
            txtConcepto.ReadOnly = lBloquear;
        }
        /// <summary>
        /// Sends every change of the amount to the customer display as a payment figure, using the
        /// same display check as the Shown handler.
        /// </summary>
        private void TxtEntrega_ValueChanged(object sender, EventArgs e)
        {
            if (_oPagosVarios._Documento != null)
            {
                if (_oPagosVarios.Control_Tiene_Propiedad(_oPagosVarios._Documento._Cabecera, "_Display") && _oPagosVarios._Documento._Cabecera._Display)
                {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Pago(TxtEntrega.Value);
                }
            }
        }
        /// <summary>
        /// Restores the text saved in the Shown handler. If the display was not used there, this
        /// code is not reached, because the same condition is checked.
        /// </summary>
        private void frmPagosVarios_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_oPagosVarios._Documento != null)
            {
                if (_oPagosVarios.Control_Tiene_Propiedad(_oPagosVarios._Documento._Cabecera, "_Display") && _oPagosVarios._Documento._Cabecera._Display)
                {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._PrintDisplay(_cTextDisplay);
                }
            }
        }
        /// <summary>
        /// Raised when the ERP account code changes. It copies the new code to every detail line,
        /// so all lines share one account, and it does nothing when there are no lines.
        /// </summary>
        private void txtCuentaERP__Codigo_Cambiado()
        {
            foreach (MovCajaLinea oLinea in _oPagosVarios._lisDetalleMov)
            {
                oLinea._CuentaERP = txtCuentaERP._Codigo;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the title, operator, date and amount, concept, both account panels and the number
        /// pad with the payment forms top to bottom. Both account panels are created, and the Shown
        /// handler hides one of them. It also wires the accept click, the amount change, the ERP
        /// account change, Shown and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPagosVarios));
            ewFlowControles = new ewFlowLayoutPanel();
            ewpanelOperario = new ewpanel();
            lblOperario = new ewlabel();
            txtOperario1 = new txtOperario();
            ewpanelFecha = new ewpanel();
            lblEntrega = new ewlabel();
            TxtEntrega = new txtImporte();
            lblFecha = new ewlabel();
            ewdateTPV1 = new ewdate();
            ewpanelConcepto = new ewpanel();
            lblConcepto = new ewlabel();
            txtConcepto = new ewtextbox();
            ewpanelCtaPuente = new ewpanel();
            lblPuentePago = new ewlabel();
            txtPuentePago = new txtCuenta();
            ewpanelCta = new ewpanel();
            ewlabelCuentaERP = new ewlabel();
            txtCuentaERP = new txtCuentaERP();
            ewpanelNumPad = new ewpanel();
            btNumerosTactiles1 = new btNumerosTactiles();
            txtFormaCobro1 = new txtFormaCobro();
            _oFlowPpal = new ewFlowLayoutPanel();
            ewTitulo = new ewPanelTitulo();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ewFlowControles.SuspendLayout();
            ewpanelOperario.SuspendLayout();
            ewpanelFecha.SuspendLayout();
            ((ISupportInitialize)TxtEntrega).BeginInit();
            ewpanelConcepto.SuspendLayout();
            ewpanelCtaPuente.SuspendLayout();
            ewpanelCta.SuspendLayout();
            ewpanelNumPad.SuspendLayout();
            _oFlowPpal.SuspendLayout();
            ewTitulo.SuspendLayout();
            SuspendLayout();
            //
            // btDocCancelar1
            //
            btDocCancelar1.Location = new Point(545, 467);
            btDocCancelar1.Size = new Size(120, 44);
            btDocCancelar1.TabIndex = 2;
            //
            // btSalir1
            //
            btSalir1.Location = new Point(152, 427);
            btSalir1.Size = new Size(99, 44);
            //
            // btDocAceptar1
            //
            btDocAceptar1.Location = new Point(419, 467);
            btDocAceptar1.Size = new Size(120, 44);
            btDocAceptar1.TabIndex = 1;
            btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
            //
            // ewFlowControles
            //
            ewFlowControles.AutoSize = true;
            ewFlowControles.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewFlowControles.Controls.Add(ewTitulo);
            ewFlowControles.Controls.Add(ewpanelOperario);
            ewFlowControles.Controls.Add(ewpanelFecha);
            ewFlowControles.Controls.Add(ewpanelConcepto);
            ewFlowControles.Controls.Add(ewpanelCtaPuente);
            ewFlowControles.Controls.Add(ewpanelCta);
            ewFlowControles.Controls.Add(ewpanelNumPad);
            ewFlowControles.Dock = DockStyle.Fill;
            ewFlowControles.FlowDirection = FlowDirection.TopDown;
            ewFlowControles.Location = new Point(3, 3);
            ewFlowControles.Name = "ewFlowControles";
            ewFlowControles.Size = new Size(646, 450);
            ewFlowControles.TabIndex = 15;
            //
            // ewpanelOperario
            //
            ewpanelOperario.AutoSize = true;
            ewpanelOperario.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelOperario.Controls.Add(lblOperario);
            ewpanelOperario.Controls.Add(txtOperario1);
            ewpanelOperario.Font = new Font("Arial", 9.5f);
            ewpanelOperario.Location = new Point(3, 33);
            ewpanelOperario.Name = "ewpanelOperario";
            ewpanelOperario.Size = new Size(640, 34);
            ewpanelOperario.TabIndex = 14;
            //
            // lblOperario
            //
            lblOperario.AutoSize = true;
            lblOperario.Font = new Font("Segoe UI", 12f);
            lblOperario.Location = new Point(6, 4);
            lblOperario.Name = "lblOperario";
            lblOperario.Size = new Size(75, 21);
            lblOperario.TabIndex = 0;
            lblOperario.Text = "Operario:";
            //
            // txtOperario1
            //
            txtOperario1._Alto_Despleg_Combo = 106;
            txtOperario1._Ancho_Despleg_Combo = 197;
            txtOperario1._Autoload_Mante_FirstValue = false;
            txtOperario1._Browser_Campo_Predet = "NOMBRE";
            txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            txtOperario1._Browser_Clave = "CODIGO";
            txtOperario1._Browser_Database = "COMUNES";
            txtOperario1._Browser_Tabla = "OPERARIO";
            txtOperario1._Browser_Titulo = "Listado de operarios";
            txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            txtOperario1._CaracterAncho = ' ';
            txtOperario1._Clave = "CODIGO";
            txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            txtOperario1._Database = "COMUNES";
            txtOperario1._Documento = null;
            txtOperario1._Font = new Font("Segoe UI", 12f);
            txtOperario1._Len = 2;
            txtOperario1._ListaTodosCodigos = (List<string>)resources.GetObject("txtOperario1._ListaTodosCodigos");
            txtOperario1._Mante = "OPERARIOS";
            txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            txtOperario1._Mostrar_Mensaje = true;
            txtOperario1._Nombre = "NOMBRE";
            txtOperario1._Relleno = '0';
            txtOperario1._Tabla = "OPERARIO";
            txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtOperario1._Valor_Vacio = true;
            txtOperario1.Font = new Font("Segoe UI", 12f);
            txtOperario1.Location = new Point(159, 2);
            txtOperario1.Margin = new Padding(2);
            txtOperario1.Name = "txtOperario1";
            txtOperario1.Size = new Size(479, 30);
            txtOperario1.TabIndex = 1;
            //
            // ewpanelFecha
            //
            ewpanelFecha.AutoSize = true;
            ewpanelFecha.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelFecha.Controls.Add(lblEntrega);
            ewpanelFecha.Controls.Add(TxtEntrega);
            ewpanelFecha.Controls.Add(lblFecha);
            ewpanelFecha.Controls.Add(ewdateTPV1);
            ewpanelFecha.Font = new Font("Arial", 9.5f);
            ewpanelFecha.Location = new Point(3, 73);
            ewpanelFecha.Name = "ewpanelFecha";
            ewpanelFecha.Size = new Size(638, 36);
            ewpanelFecha.TabIndex = 15;
            //
            // lblEntrega
            //
            lblEntrega.AutoSize = true;
            lblEntrega.Font = new Font("Segoe UI", 12f);
            lblEntrega.Location = new Point(363, 6);
            lblEntrega.Name = "lblEntrega";
            lblEntrega.Size = new Size(66, 21);
            lblEntrega.TabIndex = 4;
            lblEntrega.Text = "Entrega:";
            //
            // TxtEntrega
            //
            TxtEntrega._Divisa = "";
            TxtEntrega._ReadOnly = false;
            TxtEntrega._SelectOnEntry = false;
            TxtEntrega.Font = new Font("Segoe UI", 12f);
            TxtEntrega.Location = new Point(486, 3);
            TxtEntrega.Name = "TxtEntrega";
            TxtEntrega.Size = new Size(149, 29);
            TxtEntrega.TabIndex = 5;
            TxtEntrega.Value = 0m;
            TxtEntrega.ValueChanged += new EventHandler(TxtEntrega_ValueChanged);
            //
            // lblFecha
            //
            lblFecha.AutoSize = true;
            lblFecha.Font = new Font("Segoe UI", 12f);
            lblFecha.Location = new Point(6, 6);
            lblFecha.Name = "lblFecha";
            lblFecha.Size = new Size(53, 21);
            lblFecha.TabIndex = 2;
            lblFecha.Text = "Fecha:";
            //
            // ewdateTPV1
            //
            ewdateTPV1._FechaFinIntervalo = new DateTime(0L);
            ewdateTPV1._FechaIniIntervalo = new DateTime(0L);
            ewdateTPV1._Intervalo_Ejercicio = false;
            ewdateTPV1.CalendarTitleBackColor = SystemColors.Window;
            ewdateTPV1.Checked = false;
            ewdateTPV1.Font = new Font("Segoe UI", 12f);
            ewdateTPV1.Format = DateTimePickerFormat.Short;
            ewdateTPV1.Location = new Point(159, 4);
            ewdateTPV1.Name = "ewdateTPV1";
            ewdateTPV1.Size = new Size(144, 29);
            ewdateTPV1.TabIndex = 3;
            //
            // ewpanelConcepto
            //
            ewpanelConcepto.AutoSize = true;
            ewpanelConcepto.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelConcepto.Controls.Add(lblConcepto);
            ewpanelConcepto.Controls.Add(txtConcepto);
            ewpanelConcepto.Font = new Font("Arial", 9.5f);
            ewpanelConcepto.Location = new Point(3, 115);
            ewpanelConcepto.Name = "ewpanelConcepto";
            ewpanelConcepto.Size = new Size(639, 34);
            ewpanelConcepto.TabIndex = 16;
            //
            // lblConcepto
            //
            lblConcepto.AutoSize = true;
            lblConcepto.Font = new Font("Segoe UI", 12f);
            lblConcepto.Location = new Point(6, 4);
            lblConcepto.Name = "lblConcepto";
            lblConcepto.Size = new Size(79, 21);
            lblConcepto.TabIndex = 6;
            lblConcepto.Text = "Concepto:";
            //
            // txtConcepto
            //
            txtConcepto._CanChangeStyle = false;
            txtConcepto._NoMostrarTecladoTactil = false;
            txtConcepto._PasswordChar = '\0';
            txtConcepto._SoloNumeros = false;
            txtConcepto._Tactil_Teclat_Numeric = false;
            txtConcepto.Font = new Font("Microsoft Sans Serif", 14f);
            txtConcepto.Location = new Point(159, 2);
            txtConcepto.Name = "txtConcepto";
            txtConcepto.Size = new Size(477, 29);
            txtConcepto.TabIndex = 7;
            //
            // ewpanelCtaPuente
            //
            ewpanelCtaPuente.AutoSize = true;
            ewpanelCtaPuente.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelCtaPuente.Controls.Add(lblPuentePago);
            ewpanelCtaPuente.Controls.Add(txtPuentePago);
            ewpanelCtaPuente.Font = new Font("Arial", 9.5f);
            ewpanelCtaPuente.Location = new Point(3, 155);
            ewpanelCtaPuente.Name = "ewpanelCtaPuente";
            ewpanelCtaPuente.Size = new Size(640, 34);
            ewpanelCtaPuente.TabIndex = 17;
            //
            // lblPuentePago
            //
            lblPuentePago.AutoSize = true;
            lblPuentePago.Font = new Font("Segoe UI", 12f);
            lblPuentePago.Location = new Point(6, 4);
            lblPuentePago.Name = "lblPuentePago";
            lblPuentePago.Size = new Size(114, 21);
            lblPuentePago.TabIndex = 8;
            lblPuentePago.Text = "Cuenta puente:";
            //
            // txtPuentePago
            //
            txtPuentePago._Alto_Despleg_Combo = 106;
            txtPuentePago._Ancho_Despleg_Combo = 197;
            txtPuentePago._Autoload_Mante_FirstValue = false;
            txtPuentePago._CaracterAncho = ' ';
            txtPuentePago._Consultar_Usuario_Seleccion_Multiple = true;
            txtPuentePago._Expandir = true;
            txtPuentePago._Font = new Font("Segoe UI", 12f);
            txtPuentePago._ListaTodosCodigos = (List<string>)resources.GetObject("txtPuentePago._ListaTodosCodigos");
            txtPuentePago._Mostrar_Mensaje = true;
            txtPuentePago._Relleno = '0';
            txtPuentePago._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtPuentePago.Font = new Font("Segoe UI", 12f);
            txtPuentePago.Location = new Point(159, 2);
            txtPuentePago.Margin = new Padding(2);
            txtPuentePago.Name = "txtPuentePago";
            txtPuentePago.Size = new Size(479, 30);
            txtPuentePago.TabIndex = 9;
            //
            // ewpanelCta
            //
            ewpanelCta.AutoSize = true;
            ewpanelCta.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelCta.Controls.Add(ewlabelCuentaERP);
            ewpanelCta.Controls.Add(txtCuentaERP);
            ewpanelCta.Font = new Font("Arial", 9.5f);
            ewpanelCta.Location = new Point(3, 195);
            ewpanelCta.Name = "ewpanelCta";
            ewpanelCta.Size = new Size(640, 34);
            ewpanelCta.TabIndex = 17;
            //
            // ewlabelCuentaERP
            //
            ewlabelCuentaERP.AutoSize = true;
            ewlabelCuentaERP.Font = new Font("Segoe UI", 12f);
            ewlabelCuentaERP.Location = new Point(6, 4);
            ewlabelCuentaERP.Name = "ewlabelCuentaERP";
            ewlabelCuentaERP.Size = new Size(62, 21);
            ewlabelCuentaERP.TabIndex = 10;
            ewlabelCuentaERP.Text = "Cuenta:";
            //
            // txtCuentaERP
            //
            txtCuentaERP._Alto_Despleg_Combo = 106;
            txtCuentaERP._Ancho_Despleg_Combo = 197;
            txtCuentaERP._Autoload_Mante_FirstValue = false;
            txtCuentaERP._Browser_Campo_Predet = "nombre";
            txtCuentaERP._Browser_Campos = "codigo,nombre";
            txtCuentaERP._Browser_Clave = "codigo";
            txtCuentaERP._Browser_Condicion = "proveederp<>''";
            txtCuentaERP._Browser_Database = "comunes";
            txtCuentaERP._Browser_Tabla = "cuentaserp";
            txtCuentaERP._Browser_Titulo = "Listado de cuentas contables";
            txtCuentaERP._Browser_Titulos_Campos = "Código,Nombre";
            txtCuentaERP._CaracterAncho = ' ';
            txtCuentaERP._Clave = "codigo";
            txtCuentaERP._Consultar_Usuario_Seleccion_Multiple = true;
            txtCuentaERP._Database = "comunes";
            txtCuentaERP._Expandir = true;
            txtCuentaERP._Font = new Font("Segoe UI", 12f);
            txtCuentaERP._ListaTodosCodigos = (List<string>)resources.GetObject("txtCuentaERP._ListaTodosCodigos");
            txtCuentaERP._Mensaje_No_Existe = "El código de cuenta contable no existe";
            txtCuentaERP._Mostrar_Mante = false;
            txtCuentaERP._Mostrar_Mensaje = true;
            txtCuentaERP._Nombre = "nombre";
            txtCuentaERP._Relleno = '0';
            txtCuentaERP._Tabla = "cuentaserp";
            txtCuentaERP._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtCuentaERP._Valor_Vacio = true;
            txtCuentaERP.Font = new Font("Segoe UI", 12f);
            txtCuentaERP.Location = new Point(159, 2);
            txtCuentaERP.Margin = new Padding(2);
            txtCuentaERP.Name = "txtCuentaERP";
            txtCuentaERP.Size = new Size(479, 30);
            txtCuentaERP.TabIndex = 11;
            txtCuentaERP._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCuentaERP__Codigo_Cambiado);
            //
            // ewpanelNumPad
            //
            ewpanelNumPad.AutoSize = true;
            ewpanelNumPad.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelNumPad.Controls.Add(btNumerosTactiles1);
            ewpanelNumPad.Controls.Add(txtFormaCobro1);
            ewpanelNumPad.Font = new Font("Arial", 9.5f);
            ewpanelNumPad.Location = new Point(3, 235);
            ewpanelNumPad.Name = "ewpanelNumPad";
            ewpanelNumPad.Size = new Size(638, 212);
            ewpanelNumPad.TabIndex = 18;
            //
            // btNumerosTactiles1
            //
            btNumerosTactiles1._BotoIntro = false;
            btNumerosTactiles1._BotonsNumeric = true;
            btNumerosTactiles1._Decimals = 2;
            btNumerosTactiles1._MaxLenght = 10;
            btNumerosTactiles1._Numero = 0m;
            btNumerosTactiles1._otxtBox = null;
            btNumerosTactiles1._SelectOnEntry = true;
            btNumerosTactiles1.Location = new Point(435, 9);
            btNumerosTactiles1.Name = "btNumerosTactiles1";
            btNumerosTactiles1.Size = new Size(200, 200);
            btNumerosTactiles1.TabIndex = 13;
            //
            // txtFormaCobro1
            //
            txtFormaCobro1._Alto_Despleg_Combo = 106;
            txtFormaCobro1._Ancho_Despleg_Combo = 197;
            txtFormaCobro1._Autoload_Mante_FirstValue = false;
            txtFormaCobro1._Browser_Campo_Predet = "nombre";
            txtFormaCobro1._Browser_Campos = "codigo,nombre";
            txtFormaCobro1._Browser_Clave = "codigo";
            txtFormaCobro1._Browser_Database = "tpv";
            txtFormaCobro1._Browser_Tabla = "f_cobros";
            txtFormaCobro1._Browser_Titulo = "Formas de cobro";
            txtFormaCobro1._Browser_Titulos_Campos = "Nombre";
            txtFormaCobro1._CaracterAncho = ' ';
            txtFormaCobro1._Clave = "codigo";
            txtFormaCobro1._Consultar_Usuario_Seleccion_Multiple = true;
            txtFormaCobro1._Database = "tpv";
            txtFormaCobro1._Font = new Font("Segoe UI", 9.5f);
            txtFormaCobro1._Grid_Columnas = 4;
            txtFormaCobro1._Len = 2;
            txtFormaCobro1._ListaTodosCodigos = (List<string>)resources.GetObject("txtFormaCobro1._ListaTodosCodigos");
            txtFormaCobro1._Mante = "f_cobros";
            txtFormaCobro1._Mensaje_No_Existe = "El código de la forma de cobro no existe";
            txtFormaCobro1._Mostrar_Mensaje = true;
            txtFormaCobro1._Nombre = "nombre";
            txtFormaCobro1._Relleno = '0';
            txtFormaCobro1._Tabla = "f_cobros";
            txtFormaCobro1._Tactil = true;
            txtFormaCobro1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Grid;
            txtFormaCobro1._Valor_Vacio = true;
            txtFormaCobro1.Font = new Font("Segoe UI", 9.5f);
            txtFormaCobro1.Location = new Point(10, 9);
            txtFormaCobro1.Margin = new Padding(2);
            txtFormaCobro1.Name = "txtFormaCobro1";
            txtFormaCobro1.Size = new Size(400, 195);
            txtFormaCobro1.TabIndex = 12;
            //
            // _oFlowPpal
            //
            _oFlowPpal.AutoSize = true;
            _oFlowPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _oFlowPpal.Controls.Add(ewFlowControles);
            _oFlowPpal.FlowDirection = FlowDirection.TopDown;
            _oFlowPpal.Location = new Point(8, 12);
            _oFlowPpal.Name = "_oFlowPpal";
            _oFlowPpal.Size = new Size(652, 456);
            _oFlowPpal.TabIndex = 3;
            //
            // ewTitulo
            //
            ewTitulo._Panel.AllowDrop = true;
            ewTitulo._Panel.Dock = DockStyle.Fill;
            ewTitulo._Panel.Font = new Font("Arial", 9.5f);
            ewTitulo._Panel.Location = new Point(0, 0);
            ewTitulo._Panel.Margin = new Padding(4);
            ewTitulo._Panel.Name = "_Panel";
            ewTitulo._Panel.Size = new Size(641, 30);
            ewTitulo._Panel.TabIndex = 1;
            ewTitulo._Titulo = "Detalle del pago";
            ewTitulo.AllowDrop = true;
            ewTitulo.BackColor = SystemColors.Control;
            ewTitulo.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewTitulo.Location = new Point(0, 0);
            ewTitulo.Margin = new Padding(0);
            ewTitulo.Name = "ewTitulo";
            ewTitulo.Size = new Size(641, 30);
            ewTitulo.TabIndex = 2;
            //
            // frmPagosVarios
            //
            _Pantalla = "PAG_VARIOS";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(679, 524);
            Controls.Add(_oFlowPpal);
            Name = "frmPagosVarios";
            Text = "Pagos varios";
            FormClosed += new FormClosedEventHandler(frmPagosVarios_FormClosed);
            Shown += new EventHandler(frmPagosVarios_Shown);
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(_oFlowPpal, 0);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ewFlowControles.ResumeLayout(false);
            ewFlowControles.PerformLayout();
            ewpanelOperario.ResumeLayout(false);
            ewpanelOperario.PerformLayout();
            ewpanelFecha.ResumeLayout(false);
            ewpanelFecha.PerformLayout();
            ((ISupportInitialize)TxtEntrega).EndInit();
            ewpanelConcepto.ResumeLayout(false);
            ewpanelConcepto.PerformLayout();
            ewpanelCtaPuente.ResumeLayout(false);
            ewpanelCtaPuente.PerformLayout();
            ewpanelCta.ResumeLayout(false);
            ewpanelCta.PerformLayout();
            ewpanelNumPad.ResumeLayout(false);
            _oFlowPpal.ResumeLayout(false);
            _oFlowPpal.PerformLayout();
            ewTitulo.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

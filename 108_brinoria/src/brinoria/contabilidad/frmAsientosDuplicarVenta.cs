/*
 * A modal dialog that collects the invoice data for the target entry when a sales journal entry is
 * duplicated: invoice and operation dates, invoice number, expedition number, description and, in
 * some cases, an editable taxable base. The caller must assign _AsientoDuplicar before the form
 * loads, because OnLoad reads its entry lines and binds the invoice control to it. OnLoad sums the
 * original taxable base and shows the base field only when the entry fits a simple one-bank,
 * one-client, one-sales-line pattern in the company currency. After the dialog closes, the caller
 * reads the results through the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Interficies;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.botones.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class frmAsientosDuplicarVenta : FormDialog
    {
        
        #region Campos

        private AsientosDuplicar _oAsientoDuplicar;
        /// <summary>
        /// Starts at zero and is filled only by the first loop in OnLoad, which adds to it with +=.
        /// </summary>
        private decimal _nBaseImponibleOriginal;
        /// <summary>
        /// Set once in OnLoad and decides whether the base imponible label and field stay visible.
        /// </summary>
        private bool _lMostrarBaseImponible;
        private DateTime _dFecha = DateTime.Today;
        /// <summary>
        /// Mask for total amounts from the global mask dictionary; OnLoad uses its .NET format
        /// string to display the base.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private ewdate ewFechaFactura;
        private ewlabel ewlblTitulo;
        private ewlabel ewlblFechaFactura;
        private ewPanelTitulo ewPanelDatosFactura;
        private ewdate ewFechaOperacion;
        private ewlabel ewlblFechaOperacion;
        private ewcheckbox chkGenerarPrevisiones;
        private ewtextbox txtExpedicion;
        private ewlabel ewlblExpedicion;
        private ewlabel ewlblFactura;
        private btInfo btInfoValoracion;
        private txtNumfactVentaAsiento txtFactura;
        private ewtextbox txtDescripcion;
        private ewlabel ewlblDescripcion;
        private txtImporte txtBaseImponible;
        private ewlabel ewlblBaseImponible;

        #endregion

        #region Propiedades

        public AsientosDuplicar _AsientoDuplicar
        {
            get { return _oAsientoDuplicar; }
            set { _oAsientoDuplicar = value; }
        }

        public DateTime _FechaFactura
        {
            get { return ewFechaFactura.Value; }
        }

        public DateTime _FechaOperacion
        {
            get { return ewFechaOperacion.Value; }
        }

        public string _FacturaExpedicion
        {
            get { return txtExpedicion.Text; }
        }

        public bool _GenerarPrevisiones
        {
            get { return chkGenerarPrevisiones.Checked; }
        }

        public string _DescripcionFactura
        {
            get { return txtDescripcion.Text; }
        }

        public decimal _BaseImponible
        {
            // Parses the field's text with the current culture, so empty or non-numeric text
            // throws; when OnLoad hides the field, this code never fills the text.
            get { return Convert.ToDecimal(txtBaseImponible.Text); }
        }

        public decimal _BaseImponibleOriginal
        {
            get { return _nBaseImponibleOriginal; }
        }


        #endregion

        #region Métodos


        /// <summary>
        /// tdFecha becomes the default for both date pickers.
        /// </summary>
        public frmAsientosDuplicarVenta(DateTime tdFecha)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
            }
            _dFecha = tdFecha;

            // Must run after _dFecha is assigned, because it copies that date into the pickers.
            _Inicializar_Form();
        }

        private void _Inicializar_Form()
        {
            btInfoValoracion._TextoInformacion = BotonInformacion();

            ewFechaFactura.Value = _dFecha;
            ewFechaOperacion.Value = _dFecha;
            chkGenerarPrevisiones.Checked = true;

            // When the global wl_serfact variable is false, the invoice control shifts from x 164
            // to x 166.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
                txtFactura.Left = 166;
        }

        private TextoInformacion BotonInformacion()
        {
            var oTextoInfo = new TextoInformacion();
            oTextoInfo._Titulo = "Duplicar asientos de factura de venta";
            List<string> oLstParrafos = new List<string>
            {
                "Se copiará toda la información del asiento origen al asiento destino excepto la información relativa a:",
                @"<ul>
                                <li>Datos factura rectificativa</li>
                                <li>Datos adicionales de factura/SII</li>
                               </ul>",
                String.Empty,
                "Revise esta información si es necesaria, una vez copiado el asiento."
            };
            oTextoInfo._TextoParrafos = oLstParrafos;

            return oTextoInfo;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.DesignMode)
            {
                txtFactura.DataBindings.Clear();
                // Binds the control's _Factura to the duplicate object's _Factura, so the invoice
                // chosen here flows into the object the caller keeps.
                txtFactura.DataBindings.Add("_Factura", _oAsientoDuplicar, "_Factura", true);
            }

            bool lVenta = false;
            bool lCliente = false;            
            bool lBase = false;
            bool lDivisa = false;
            string sCuentaContrapartida = String.Empty;

            // First pass: the base is the sum of credit minus debit over sales-account lines, for
            // example sales lines crediting 100 and 50 give 150. The counterpart account is taken
            // from the last bank line.
            foreach (IAsientosLinea oLinea in _oAsientoDuplicar._oAsiento._Lineas)
            {
                if (CONTABILIDAD._EsVenta(oLinea._Cuenta))
                    _nBaseImponibleOriginal += (oLinea._Haber - oLinea._Debe);

                if (CONTABILIDAD._EsBanco(oLinea._Cuenta))
                    sCuentaContrapartida = oLinea._ContrapartidaAsiento;

            }

            // Second pass: each flag needs exactly one matching line. A second match resets that
            // flag and breaks out of the loop, so the base field is hidden. The currency flag is
            // set by any line in the company currency.
            foreach (IAsientosLinea oLinea in _oAsientoDuplicar._oAsiento._Lineas)
            {
                if (oLinea._Divisa == EW_GLOBAL._GetVariable("wc_moneda").ToString())
                    lDivisa = true;

                // Counts only client lines whose account is the bank line's counterpart.
                if (CONTABILIDAD._EsCliente(oLinea._Cuenta) && oLinea._Cuenta == sCuentaContrapartida)
                {
                    if (lCliente)
                    {
                        lCliente = false;
                        break;
                    }
                    lCliente = true;
                }

                // A sales line must carry the whole base, so the 100 plus 50 example never matches
                // and the field stays hidden.
                if (CONTABILIDAD._EsVenta(oLinea._Cuenta) && (oLinea._Haber - oLinea._Debe) == _BaseImponibleOriginal)
                {
                    if (lBase)
                    {
                        lBase = false;
                        break;
                    }
                    lBase = true;
                }

                if (CONTABILIDAD._EsBanco(oLinea._Cuenta))
                {
                    if (lVenta)
                    {
                        lVenta = false;
                        break;
                    }
                    lVenta = true;
                }
            }

            _lMostrarBaseImponible = lCliente && lVenta && lBase && lDivisa;

            // Without the field, the checkbox moves up into its place and the form shrinks;
            // returning here skips formatting the base.
            if (!_lMostrarBaseImponible)
            {
                ewlblBaseImponible.Visible = false;
                txtBaseImponible.Visible = false;
                chkGenerarPrevisiones.Top = 250;
                Height = 385;
                return;
            }

            txtBaseImponible.Text = _nBaseImponibleOriginal.ToString(_oMascaraImport._Mascara_Net);
        }
         

        /// <summary>
        /// Setting DialogResult to None keeps the dialog open, so the caller only gets a result
        /// with an invoice number and a date that passes the fiscal-year check.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {            
            if (String.IsNullOrWhiteSpace(txtFactura._Numero))
            {
                _MessageBox("Es necesario indicar la factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                return;
            }

            string sMensaje;

            // When this returns true, the date is out of the accepted range and the dialog stays
            // open.
            if (FUNCTIONS._Fecha_FueraEjercicio(_FechaFactura, true, true, 1, out sMensaje))
            {
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void txtFactura_Enter(object sender, EventArgs e)
        {
            // Clears AcceptButton while the invoice control has focus, so Enter does not trigger
            // Accept there; txtFactura_Leave restores it.
            this.AcceptButton = null;
        }

        private void txtFactura_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = btDocAceptar1;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Runs only when an invoice value is present, passing it to
            // CONTABILIDAD._Resta_Numero_Factura_Venta together with the entry's company.
            if (!String.IsNullOrWhiteSpace(txtFactura._Factura))
                CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoDuplicar._oAsiento._Empresa, txtFactura._Factura);
        }

#endregion

        #region Diseñador

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout at its full size, 570 by 366, with the checkbox at y 282. It also
        /// wires the accept and cancel Click handlers and the invoice control's Enter and Leave
        /// handlers. OnLoad later moves the checkbox and resizes the form when the base field is
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosDuplicarVenta));
            this.ewFechaFactura = new ewdate();
            this.ewlblTitulo = new ewlabel();
            this.ewlblFechaFactura = new ewlabel();
            this.ewPanelDatosFactura = new ewPanelTitulo();
            this.ewFechaOperacion = new ewdate();
            this.ewlblFechaOperacion = new ewlabel();
            this.chkGenerarPrevisiones = new ewcheckbox();
            this.txtExpedicion = new ewtextbox();
            this.ewlblExpedicion = new ewlabel();
            this.ewlblFactura = new ewlabel();
            this.btInfoValoracion = new btInfo();
            this.txtFactura = new txtNumfactVentaAsiento();
            this.txtDescripcion = new ewtextbox();
            this.ewlblDescripcion = new ewlabel();
            this.txtBaseImponible = new txtImporte();
            this.ewlblBaseImponible = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelDatosFactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(436, 310);
            this.btDocCancelar1.TabIndex = 17;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-48, 136);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(311, 310);
            this.btDocAceptar1.TabIndex = 16;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewFechaFactura
            // 
            this.ewFechaFactura._ErrorValidation = false;
            this.ewFechaFactura._FechaFinIntervalo = new System.DateTime(0L);
            this.ewFechaFactura._FechaIniIntervalo = new System.DateTime(0L);
            this.ewFechaFactura._Intervalo_Ejercicio = false;
            this.ewFechaFactura.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFactura.Location = new System.Drawing.Point(167, 96);
            this.ewFechaFactura.Name = "ewFechaFactura";
            this.ewFechaFactura.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFactura.TabIndex = 4;
            // 
            // ewlblTitulo
            // 
            this.ewlblTitulo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblTitulo.AutoSize = true;
            this.ewlblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTitulo.ForeColor = System.Drawing.Color.Black;
            this.ewlblTitulo.Location = new System.Drawing.Point(16, 18);
            this.ewlblTitulo.Name = "ewlblTitulo";
            this.ewlblTitulo.Size = new System.Drawing.Size(334, 17);
            this.ewlblTitulo.TabIndex = 0;
            this.ewlblTitulo.Text = "Información de datos de factura para el asiento destino";
            // 
            // ewlblFechaFactura
            // 
            this.ewlblFechaFactura._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblFechaFactura.AutoSize = true;
            this.ewlblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaFactura.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaFactura.Location = new System.Drawing.Point(16, 98);
            this.ewlblFechaFactura.Name = "ewlblFechaFactura";
            this.ewlblFechaFactura.Size = new System.Drawing.Size(114, 17);
            this.ewlblFechaFactura.TabIndex = 3;
            this.ewlblFechaFactura.Text = "Fecha factura/exp:";
            // 
            // ewPanelDatosFactura
            // 
            this.ewPanelDatosFactura._Panel.AllowDrop = true;
            this.ewPanelDatosFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelDatosFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelDatosFactura._Panel.Name = "_Panel";
            this.ewPanelDatosFactura._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelDatosFactura._Panel.TabIndex = 1;
            this.ewPanelDatosFactura._Titulo = "Datos de factura";
            this.ewPanelDatosFactura.AllowDrop = true;
            this.ewPanelDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosFactura.Location = new System.Drawing.Point(6, 59);
            this.ewPanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosFactura.Name = "ewPanelDatosFactura";
            this.ewPanelDatosFactura.Size = new System.Drawing.Size(558, 30);
            this.ewPanelDatosFactura.TabIndex = 2;
            // 
            // ewFechaOperacion
            // 
            this.ewFechaOperacion._ErrorValidation = false;
            this.ewFechaOperacion._FechaFinIntervalo = new System.DateTime(0L);
            this.ewFechaOperacion._FechaIniIntervalo = new System.DateTime(0L);
            this.ewFechaOperacion._Intervalo_Ejercicio = false;
            this.ewFechaOperacion.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaOperacion.Location = new System.Drawing.Point(167, 126);
            this.ewFechaOperacion.Name = "ewFechaOperacion";
            this.ewFechaOperacion.Size = new System.Drawing.Size(107, 24);
            this.ewFechaOperacion.TabIndex = 6;
            // 
            // ewlblFechaOperacion
            // 
            this.ewlblFechaOperacion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblFechaOperacion.AutoSize = true;
            this.ewlblFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaOperacion.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaOperacion.Location = new System.Drawing.Point(16, 128);
            this.ewlblFechaOperacion.Name = "ewlblFechaOperacion";
            this.ewlblFechaOperacion.Size = new System.Drawing.Size(107, 17);
            this.ewlblFechaOperacion.TabIndex = 5;
            this.ewlblFechaOperacion.Text = "Fecha operación:";
            // 
            // chkGenerarPrevisiones
            // 
            this.chkGenerarPrevisiones._DescripcionError = "";
            this.chkGenerarPrevisiones._DescripcionOpcional = null;
            this.chkGenerarPrevisiones._EditMode = false;
            this.chkGenerarPrevisiones._EsOpcionalConfigUser = false;
            this.chkGenerarPrevisiones._GuardarEnSettings = false;
            this.chkGenerarPrevisiones._OpcionConfiguracion = "";
            this.chkGenerarPrevisiones._PermitirConfigUser = true;
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkGenerarPrevisiones._UsuarioPermiteConfigUser = false;
            this.chkGenerarPrevisiones.AutoSize = true;
            this.chkGenerarPrevisiones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGenerarPrevisiones.Location = new System.Drawing.Point(167, 282);
            this.chkGenerarPrevisiones.Name = "chkGenerarPrevisiones";
            this.chkGenerarPrevisiones.Size = new System.Drawing.Size(194, 20);
            this.chkGenerarPrevisiones.TabIndex = 15;
            this.chkGenerarPrevisiones.Text = "Generar previsiones de cobro";
            this.chkGenerarPrevisiones.UseVisualStyleBackColor = true;
            // 
            // txtExpedicion
            // 
            this.txtExpedicion._CanChangeStyle = false;
            this.txtExpedicion._DescripcionError = "";
            this.txtExpedicion._DescripcionOpcional = null;
            this.txtExpedicion._EditMode = false;
            this.txtExpedicion._ErrorValidation = false;
            this.txtExpedicion._EsOpcionalConfigUser = false;
            this.txtExpedicion._NoMostrarTecladoTactil = false;
            this.txtExpedicion._PasswordChar = '\0';
            this.txtExpedicion._PermitirConfigUser = true;
            this.txtExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtExpedicion._SoloNumeros = false;
            this.txtExpedicion._Tactil_Teclat_Numeric = false;
            this.txtExpedicion._Tooltip = "";
            this.txtExpedicion._UsuarioPermiteConfigUser = false;
            this.txtExpedicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtExpedicion.Location = new System.Drawing.Point(167, 188);
            this.txtExpedicion.MaxLength = 60;
            this.txtExpedicion.Name = "txtExpedicion";
            this.txtExpedicion.Size = new System.Drawing.Size(388, 22);
            this.txtExpedicion.TabIndex = 10;
            // 
            // ewlblExpedicion
            // 
            this.ewlblExpedicion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblExpedicion.AutoSize = true;
            this.ewlblExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblExpedicion.Location = new System.Drawing.Point(16, 190);
            this.ewlblExpedicion.Name = "ewlblExpedicion";
            this.ewlblExpedicion.Size = new System.Drawing.Size(138, 17);
            this.ewlblExpedicion.TabIndex = 9;
            this.ewlblExpedicion.Text = "Nº factura expedición:";
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFactura.ForeColor = System.Drawing.Color.Black;
            this.ewlblFactura.Location = new System.Drawing.Point(16, 157);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 7;
            this.ewlblFactura.Text = "Factura:";
            // 
            // btInfoValoracion
            // 
            this.btInfoValoracion._NavegadorExterno = false;
            this.btInfoValoracion._UrlMasInformacion = null;
            this.btInfoValoracion._UrlWeb = null;
            this.btInfoValoracion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btInfoValoracion.Location = new System.Drawing.Point(353, 13);
            this.btInfoValoracion.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoValoracion.Name = "btInfoValoracion";
            this.btInfoValoracion.Size = new System.Drawing.Size(27, 27);
            this.btInfoValoracion.TabIndex = 1;
            this.btInfoValoracion.TabStop = false;
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._EnabledLetra = true;
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._Letra = "";
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._SerieDefectoCliente = "";
            this.txtFactura._Validar_Valores = false;
            this.txtFactura._Valor_Vacio = true;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(164, 155);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(210, 28);
            this.txtFactura.TabIndex = 8;
            this.txtFactura.Enter += new System.EventHandler(this.txtFactura_Enter);
            this.txtFactura.Leave += new System.EventHandler(this.txtFactura_Leave);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._DescripcionError = "";
            this.txtDescripcion._DescripcionOpcional = null;
            this.txtDescripcion._EditMode = false;
            this.txtDescripcion._ErrorValidation = false;
            this.txtDescripcion._EsOpcionalConfigUser = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._PermitirConfigUser = true;
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion._UsuarioPermiteConfigUser = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(167, 217);
            this.txtDescripcion.MaxLength = 60;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(388, 22);
            this.txtDescripcion.TabIndex = 12;
            // 
            // ewlblDescripcion
            // 
            this.ewlblDescripcion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblDescripcion.AutoSize = true;
            this.ewlblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDescripcion.Location = new System.Drawing.Point(16, 219);
            this.ewlblDescripcion.Name = "ewlblDescripcion";
            this.ewlblDescripcion.Size = new System.Drawing.Size(123, 17);
            this.ewlblDescripcion.TabIndex = 11;
            this.ewlblDescripcion.Text = "Descripción factura:";
            // 
            // txtBaseImponible
            // 
            this.txtBaseImponible._DescripcionError = "";
            this.txtBaseImponible._DescripcionOpcional = null;
            this.txtBaseImponible._Divisa = "";
            this.txtBaseImponible._EditMode = false;
            this.txtBaseImponible._ErrorValidation = false;
            this.txtBaseImponible._EsOpcionalConfigUser = false;
            this.txtBaseImponible._PermitirConfigUser = true;
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtBaseImponible._ReadOnly = false;
            this.txtBaseImponible._SelectOnEntry = false;
            this.txtBaseImponible._Tooltip = "";
            this.txtBaseImponible._UsuarioPermiteConfigUser = false;
            this.txtBaseImponible.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBaseImponible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseImponible.Location = new System.Drawing.Point(167, 247);
            this.txtBaseImponible.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtBaseImponible.Name = "txtBaseImponible";
            this.txtBaseImponible.Size = new System.Drawing.Size(120, 24);
            this.txtBaseImponible.TabIndex = 14;
            this.txtBaseImponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseImponible.ThousandsSeparator = true;
            this.txtBaseImponible.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlblBaseImponible
            // 
            this.ewlblBaseImponible._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblBaseImponible.AutoSize = true;
            this.ewlblBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBaseImponible.Location = new System.Drawing.Point(16, 249);
            this.ewlblBaseImponible.Name = "ewlblBaseImponible";
            this.ewlblBaseImponible.Size = new System.Drawing.Size(100, 17);
            this.ewlblBaseImponible.TabIndex = 13;
            this.ewlblBaseImponible.Text = "Base imponible:";
            // 
            // frmAsientosDuplicarVenta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(570, 366);
            this.Controls.Add(this.ewlblBaseImponible);
            this.Controls.Add(this.txtBaseImponible);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.ewlblDescripcion);
            this.Controls.Add(this.txtFactura);
            this.Controls.Add(this.btInfoValoracion);
            this.Controls.Add(this.ewlblFactura);
            this.Controls.Add(this.txtExpedicion);
            this.Controls.Add(this.ewlblExpedicion);
            this.Controls.Add(this.chkGenerarPrevisiones);
            this.Controls.Add(this.ewFechaOperacion);
            this.Controls.Add(this.ewlblFechaOperacion);
            this.Controls.Add(this.ewFechaFactura);
            this.Controls.Add(this.ewlblTitulo);
            this.Controls.Add(this.ewlblFechaFactura);
            this.Controls.Add(this.ewPanelDatosFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAsientosDuplicarVenta";
            this.Text = "Datos de factura de venta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewlblTitulo, 0);
            this.Controls.SetChildIndex(this.ewFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
            this.Controls.SetChildIndex(this.ewFechaOperacion, 0);
            this.Controls.SetChildIndex(this.chkGenerarPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewlblExpedicion, 0);
            this.Controls.SetChildIndex(this.txtExpedicion, 0);
            this.Controls.SetChildIndex(this.ewlblFactura, 0);
            this.Controls.SetChildIndex(this.btInfoValoracion, 0);
            this.Controls.SetChildIndex(this.txtFactura, 0);
            this.Controls.SetChildIndex(this.ewlblDescripcion, 0);
            this.Controls.SetChildIndex(this.txtDescripcion, 0);
            this.Controls.SetChildIndex(this.txtBaseImponible, 0);
            this.Controls.SetChildIndex(this.ewlblBaseImponible, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelDatosFactura.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }

}

namespace brinoria.cliente
{
    public partial class frmPrevisionCobro
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevisionCobro));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtFraExpedicion = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewComboEstadoPrevisionesCobro = new brinoria.objetos.ewComboEstadoPrevisiones();
            this.ewComboEsquemaSEPA = new brinoria.objetos.ewComboEsquemaSEPA();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtNumFraMultiDocIni = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtNumFraMultiDocFin = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.lblImporteFin = new brinoria.objetos.ewlabel();
            this.txtEmisionIni = new brinoria.objetos.ewdatetime();
            this.txtImporteFin = new brinoria.objetos.txtImporte();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.lblFacturaFin = new brinoria.objetos.ewlabel();
            this.txtEmisionFin = new brinoria.objetos.ewdatetime();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtImporteIni = new brinoria.objetos.txtImporte();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.lblFacturaIni = new brinoria.objetos.ewlabel();
            this.txtBancoPrevIni = new brinoria.txtbox.UserControls.txtBanco();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtBancoPrevFin = new brinoria.txtbox.UserControls.txtBanco();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.lblVencimiento = new brinoria.objetos.ewlabel();
            this.lblFactura = new brinoria.objetos.ewlabel();
            this.lblEmision = new brinoria.objetos.ewlabel();
            this.lblCliente = new brinoria.objetos.ewlabel();
            this.lblBanco = new brinoria.objetos.ewlabel();
            this.lblClienteCab = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.lblClienteFin = new brinoria.objetos.ewlabel();
            this.txtClienteFin = new brinoria.txtbox.UserControls.txtCliente();
            this.lblBancoIni = new brinoria.objetos.ewlabel();
            this.txtBancoIni = new brinoria.txtbox.UserControls.txtBanco();
            this.lblBancoFin = new brinoria.objetos.ewlabel();
            this.txtBancoFin = new brinoria.txtbox.UserControls.txtBanco();
            this.lblFechaIni = new brinoria.objetos.ewlabel();
            this.txtVencimIni = new brinoria.objetos.ewdatetime();
            this.lblFechaFin = new brinoria.objetos.ewlabel();
            this.txtVencimFin = new brinoria.objetos.ewdatetime();
            this.lblEstado = new brinoria.objetos.ewlabel();
            this.ewDivisa = new brinoria.objetos.ewlabel();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewPanelPrevisiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.ewlblRecibos = new brinoria.objetos.ewlabel();
            this.ewTxtRecibos = new brinoria.objetos.ewtextbox();
            this.lblEntrega = new brinoria.objetos.ewlabel();
            this.ewTxtEntrega = new brinoria.objetos.ewtextbox();
            this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
            this.ewTxtImporte = new brinoria.objetos.ewtextbox();
            this.btVerPrevision = new brinoria.objetos.ewbutton();
            this.btVerFactura = new brinoria.objetos.ewbutton();
            this.btGenerarRemesa = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).BeginInit();
            this.ewPanelPrevisiones._Panel.SuspendLayout();
            this.ewPanelPrevisiones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(1070, 712);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 44);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(439, 397);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(926, 712);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 44);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Text = "&Cobrar";
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // ewPanelGeneral
            // 
            this.ewPanelGeneral._Panel.AllowDrop = true;
            this.ewPanelGeneral._Panel.Controls.Add(this.txtFraExpedicion);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel8);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewComboEstadoPrevisionesCobro);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewComboEsquemaSEPA);
            this.ewPanelGeneral._Panel.Controls.Add(this.btRefrescar);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel7);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtNumFraMultiDocIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtNumFraMultiDocFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblImporteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtEmisionIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtImporteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel5);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFacturaFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtEmisionFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel6);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtImporteIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFacturaIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoPrevIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoPrevFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblImporte);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblVencimiento);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFactura);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblEmision);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblCliente);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBanco);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblClienteCab);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtCliente);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblClienteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtClienteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBancoIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBancoFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFechaIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtVencimIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFechaFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtVencimFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblEstado);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewDivisa);
            this.ewPanelGeneral._Panel.Controls.Add(this.cmbDivisa1);
            this.ewPanelGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(1207, 290);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Opciones para filtrado de previsiones";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(1220, 291);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // txtFraExpedicion
            // 
            this.txtFraExpedicion._CanChangeStyle = false;
            this.txtFraExpedicion._DescripcionError = "";
            this.txtFraExpedicion._DescripcionOpcional = null;
            this.txtFraExpedicion._EditMode = false;
            this.txtFraExpedicion._ErrorValidation = false;
            this.txtFraExpedicion._EsOpcionalConfigUser = false;
            this.txtFraExpedicion._NoMostrarTecladoTactil = false;
            this.txtFraExpedicion._PasswordChar = '\0';
            this.txtFraExpedicion._PermitirConfigUser = true;
            this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFraExpedicion._SoloNumeros = false;
            this.txtFraExpedicion._Tactil_Teclat_Numeric = false;
            this.txtFraExpedicion._Tooltip = "";
            this.txtFraExpedicion._UsuarioPermiteConfigUser = false;
            this.txtFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFraExpedicion.Location = new System.Drawing.Point(645, 250);
            this.txtFraExpedicion.MaxLength = 60;
            this.txtFraExpedicion.Name = "txtFraExpedicion";
            this.txtFraExpedicion.Size = new System.Drawing.Size(338, 24);
            this.txtFraExpedicion.TabIndex = 43;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(526, 254);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(116, 17);
            this.ewlabel8.TabIndex = 42;
            this.ewlabel8.Text = "Nº Fra. Expedición";
            this.ewlabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewComboEstadoPrevisionesCobro
            // 
            this.ewComboEstadoPrevisionesCobro._DescripcionError = "";
            this.ewComboEstadoPrevisionesCobro._DescripcionOpcional = null;
            this.ewComboEstadoPrevisionesCobro._EditMode = false;
            this.ewComboEstadoPrevisionesCobro._ErrorValidation = false;
            this.ewComboEstadoPrevisionesCobro._EsOpcionalConfigUser = false;
            this.ewComboEstadoPrevisionesCobro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboEstadoPrevisionesCobro._ModoPago = false;
            this.ewComboEstadoPrevisionesCobro._PermitirConfigUser = true;
            this.ewComboEstadoPrevisionesCobro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboEstadoPrevisionesCobro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboEstadoPrevisionesCobro._UsuarioPermiteConfigUser = false;
            this.ewComboEstadoPrevisionesCobro.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboEstadoPrevisionesCobro.DisplayMember = "nombre";
            this.ewComboEstadoPrevisionesCobro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboEstadoPrevisionesCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboEstadoPrevisionesCobro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboEstadoPrevisionesCobro.FormattingEnabled = true;
            this.ewComboEstadoPrevisionesCobro.Location = new System.Drawing.Point(118, 252);
            this.ewComboEstadoPrevisionesCobro.Name = "ewComboEstadoPrevisionesCobro";
            this.ewComboEstadoPrevisionesCobro.Size = new System.Drawing.Size(167, 24);
            this.ewComboEstadoPrevisionesCobro.TabIndex = 41;
            this.ewComboEstadoPrevisionesCobro.ValueMember = "codigo";
            // 
            // ewComboEsquemaSEPA
            // 
            this.ewComboEsquemaSEPA._DescripcionError = "";
            this.ewComboEsquemaSEPA._DescripcionOpcional = null;
            this.ewComboEsquemaSEPA._EditMode = false;
            this.ewComboEsquemaSEPA._ErrorValidation = false;
            this.ewComboEsquemaSEPA._EsOpcionalConfigUser = false;
            this.ewComboEsquemaSEPA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboEsquemaSEPA._ModoRemesa = false;
            this.ewComboEsquemaSEPA._PermitirConfigUser = true;
            this.ewComboEsquemaSEPA._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboEsquemaSEPA._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboEsquemaSEPA._UsuarioPermiteConfigUser = false;
            this.ewComboEsquemaSEPA.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboEsquemaSEPA.DisplayMember = "nombre";
            this.ewComboEsquemaSEPA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboEsquemaSEPA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboEsquemaSEPA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboEsquemaSEPA.FormattingEnabled = true;
            this.ewComboEsquemaSEPA.Location = new System.Drawing.Point(118, 222);
            this.ewComboEsquemaSEPA.Name = "ewComboEsquemaSEPA";
            this.ewComboEsquemaSEPA.Size = new System.Drawing.Size(167, 24);
            this.ewComboEsquemaSEPA.TabIndex = 37;
            this.ewComboEsquemaSEPA.ValueMember = "codigo";
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRefrescar.Location = new System.Drawing.Point(1090, 23);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(4);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(105, 51);
            this.btRefrescar.TabIndex = 0;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.BtRefrescar_Click);
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(14, 225);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(96, 17);
            this.ewlabel7.TabIndex = 36;
            this.ewlabel7.Text = "Esquema SEPA:";
            // 
            // txtNumFraMultiDocIni
            // 
            this.txtNumFraMultiDocIni._Factura = "          ";
            this.txtNumFraMultiDocIni._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocIni._Letra = "";
            this.txtNumFraMultiDocIni._ModoCompras = false;
            this.txtNumFraMultiDocIni._ModoRectificativaVentas = false;
            this.txtNumFraMultiDocIni._Numero = "";
            this.txtNumFraMultiDocIni._ReadOnly = false;
            this.txtNumFraMultiDocIni._Valor_Vacio = false;
            this.txtNumFraMultiDocIni.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocIni.Location = new System.Drawing.Point(162, 154);
            this.txtNumFraMultiDocIni.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraMultiDocIni.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraMultiDocIni.Name = "txtNumFraMultiDocIni";
            this.txtNumFraMultiDocIni.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraMultiDocIni.Size = new System.Drawing.Size(200, 27);
            this.txtNumFraMultiDocIni.TabIndex = 28;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(115, 115);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(44, 16);
            this.ewlabel4.TabIndex = 17;
            this.ewlabel4.Text = "Desde";
            // 
            // txtNumFraMultiDocFin
            // 
            this.txtNumFraMultiDocFin._Factura = "          ";
            this.txtNumFraMultiDocFin._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocFin._Letra = "";
            this.txtNumFraMultiDocFin._ModoCompras = false;
            this.txtNumFraMultiDocFin._ModoRectificativaVentas = false;
            this.txtNumFraMultiDocFin._Numero = "";
            this.txtNumFraMultiDocFin._ReadOnly = false;
            this.txtNumFraMultiDocFin._Valor_Vacio = false;
            this.txtNumFraMultiDocFin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocFin.Location = new System.Drawing.Point(642, 154);
            this.txtNumFraMultiDocFin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraMultiDocFin.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraMultiDocFin.Name = "txtNumFraMultiDocFin";
            this.txtNumFraMultiDocFin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraMultiDocFin.Size = new System.Drawing.Size(200, 27);
            this.txtNumFraMultiDocFin.TabIndex = 30;
            // 
            // lblImporteFin
            // 
            this.lblImporteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteFin.AutoSize = true;
            this.lblImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteFin.Location = new System.Drawing.Point(600, 197);
            this.lblImporteFin.Name = "lblImporteFin";
            this.lblImporteFin.Size = new System.Drawing.Size(41, 16);
            this.lblImporteFin.TabIndex = 34;
            this.lblImporteFin.Text = "Hasta";
            // 
            // txtEmisionIni
            // 
            this.txtEmisionIni._ErrorValidation = false;
            this.txtEmisionIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtEmisionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEmisionIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEmisionIni.Location = new System.Drawing.Point(165, 112);
            this.txtEmisionIni.Name = "txtEmisionIni";
            this.txtEmisionIni.Size = new System.Drawing.Size(120, 22);
            this.txtEmisionIni.TabIndex = 18;
            // 
            // txtImporteFin
            // 
            this.txtImporteFin._DescripcionError = "";
            this.txtImporteFin._DescripcionOpcional = null;
            this.txtImporteFin._Divisa = "";
            this.txtImporteFin._EditMode = false;
            this.txtImporteFin._ErrorValidation = false;
            this.txtImporteFin._EsOpcionalConfigUser = false;
            this.txtImporteFin._PermitirConfigUser = true;
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteFin._ReadOnly = false;
            this.txtImporteFin._SelectOnEntry = false;
            this.txtImporteFin._Tooltip = "";
            this.txtImporteFin._UsuarioPermiteConfigUser = false;
            this.txtImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteFin.Location = new System.Drawing.Point(645, 195);
            this.txtImporteFin.Name = "txtImporteFin";
            this.txtImporteFin.Size = new System.Drawing.Size(120, 22);
            this.txtImporteFin.TabIndex = 35;
            this.txtImporteFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(600, 115);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(41, 16);
            this.ewlabel5.TabIndex = 19;
            this.ewlabel5.Text = "Hasta";
            // 
            // lblFacturaFin
            // 
            this.lblFacturaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaFin.AutoSize = true;
            this.lblFacturaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaFin.Location = new System.Drawing.Point(600, 170);
            this.lblFacturaFin.Name = "lblFacturaFin";
            this.lblFacturaFin.Size = new System.Drawing.Size(41, 16);
            this.lblFacturaFin.TabIndex = 29;
            this.lblFacturaFin.Text = "Hasta";
            // 
            // txtEmisionFin
            // 
            this.txtEmisionFin._ErrorValidation = false;
            this.txtEmisionFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtEmisionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEmisionFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEmisionFin.Location = new System.Drawing.Point(645, 112);
            this.txtEmisionFin.Name = "txtEmisionFin";
            this.txtEmisionFin.Size = new System.Drawing.Size(120, 22);
            this.txtEmisionFin.TabIndex = 20;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(115, 197);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(44, 16);
            this.ewlabel6.TabIndex = 32;
            this.ewlabel6.Text = "Desde";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(14, 87);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(97, 17);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Banco previsto:";
            // 
            // txtImporteIni
            // 
            this.txtImporteIni._DescripcionError = "";
            this.txtImporteIni._DescripcionOpcional = null;
            this.txtImporteIni._Divisa = "";
            this.txtImporteIni._EditMode = false;
            this.txtImporteIni._ErrorValidation = false;
            this.txtImporteIni._EsOpcionalConfigUser = false;
            this.txtImporteIni._PermitirConfigUser = true;
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteIni._ReadOnly = false;
            this.txtImporteIni._SelectOnEntry = false;
            this.txtImporteIni._Tooltip = "";
            this.txtImporteIni._UsuarioPermiteConfigUser = false;
            this.txtImporteIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteIni.Location = new System.Drawing.Point(165, 195);
            this.txtImporteIni.Name = "txtImporteIni";
            this.txtImporteIni.Size = new System.Drawing.Size(120, 22);
            this.txtImporteIni.TabIndex = 33;
            this.txtImporteIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(115, 87);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(45, 17);
            this.ewlabel2.TabIndex = 12;
            this.ewlabel2.Text = "Desde";
            // 
            // lblFacturaIni
            // 
            this.lblFacturaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaIni.AutoSize = true;
            this.lblFacturaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaIni.Location = new System.Drawing.Point(115, 169);
            this.lblFacturaIni.Name = "lblFacturaIni";
            this.lblFacturaIni.Size = new System.Drawing.Size(44, 16);
            this.lblFacturaIni.TabIndex = 27;
            this.lblFacturaIni.Text = "Desde";
            // 
            // txtBancoPrevIni
            // 
            this.txtBancoPrevIni._Alto_Despleg_Combo = 106;
            this.txtBancoPrevIni._Ancho_Despleg_Combo = 197;
            this.txtBancoPrevIni._AnchoCombo = 0;
            this.txtBancoPrevIni._Autoload_Mante_FirstValue = false;
            this.txtBancoPrevIni._CaracterAncho = ' ';
            this.txtBancoPrevIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoPrevIni._ColumnasMultiLine")));
            this.txtBancoPrevIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoPrevIni._CrearManteSiCodigoNoExiste = true;
            this.txtBancoPrevIni._DesactivarRespuestasAutomaticas = false;
            this.txtBancoPrevIni._DescripcionError = "";
            this.txtBancoPrevIni._DescripcionOpcional = null;
            this.txtBancoPrevIni._EditMode = false;
            this.txtBancoPrevIni._EsOpcionalConfigUser = false;
            this.txtBancoPrevIni._Expandir = true;
            this.txtBancoPrevIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoPrevIni._ListaTodosCodigos")));
            this.txtBancoPrevIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoPrevIni._Mostrar_Mensaje = true;
            this.txtBancoPrevIni._PermitirConfigUser = true;
            this.txtBancoPrevIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoPrevIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoPrevIni._UsuarioPermiteConfigUser = false;
            this.txtBancoPrevIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevIni.Location = new System.Drawing.Point(165, 84);
            this.txtBancoPrevIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoPrevIni.Name = "txtBancoPrevIni";
            this.txtBancoPrevIni.Size = new System.Drawing.Size(415, 25);
            this.txtBancoPrevIni.TabIndex = 13;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(600, 87);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(41, 17);
            this.ewlabel3.TabIndex = 14;
            this.ewlabel3.Text = "Hasta";
            // 
            // txtBancoPrevFin
            // 
            this.txtBancoPrevFin._Alto_Despleg_Combo = 106;
            this.txtBancoPrevFin._Ancho_Despleg_Combo = 197;
            this.txtBancoPrevFin._AnchoCombo = 0;
            this.txtBancoPrevFin._Autoload_Mante_FirstValue = false;
            this.txtBancoPrevFin._CaracterAncho = ' ';
            this.txtBancoPrevFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoPrevFin._ColumnasMultiLine")));
            this.txtBancoPrevFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoPrevFin._CrearManteSiCodigoNoExiste = true;
            this.txtBancoPrevFin._DesactivarRespuestasAutomaticas = false;
            this.txtBancoPrevFin._DescripcionError = "";
            this.txtBancoPrevFin._DescripcionOpcional = null;
            this.txtBancoPrevFin._EditMode = false;
            this.txtBancoPrevFin._EsOpcionalConfigUser = false;
            this.txtBancoPrevFin._Expandir = true;
            this.txtBancoPrevFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoPrevFin._ListaTodosCodigos")));
            this.txtBancoPrevFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoPrevFin._Mostrar_Mensaje = true;
            this.txtBancoPrevFin._PermitirConfigUser = true;
            this.txtBancoPrevFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoPrevFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoPrevFin._UsuarioPermiteConfigUser = false;
            this.txtBancoPrevFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevFin.Location = new System.Drawing.Point(645, 84);
            this.txtBancoPrevFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoPrevFin.Name = "txtBancoPrevFin";
            this.txtBancoPrevFin.Size = new System.Drawing.Size(427, 25);
            this.txtBancoPrevFin.TabIndex = 15;
            // 
            // lblImporte
            // 
            this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporte.AutoSize = true;
            this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporte.Location = new System.Drawing.Point(14, 196);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(57, 17);
            this.lblImporte.TabIndex = 31;
            this.lblImporte.Text = "Importe:";
            // 
            // lblVencimiento
            // 
            this.lblVencimiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVencimiento.Location = new System.Drawing.Point(14, 140);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new System.Drawing.Size(81, 17);
            this.lblVencimiento.TabIndex = 21;
            this.lblVencimiento.Text = "Vencimiento:";
            // 
            // lblFactura
            // 
            this.lblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFactura.Location = new System.Drawing.Point(14, 167);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(53, 17);
            this.lblFactura.TabIndex = 26;
            this.lblFactura.Text = "Factura:";
            // 
            // lblEmision
            // 
            this.lblEmision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmision.AutoSize = true;
            this.lblEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEmision.Location = new System.Drawing.Point(14, 114);
            this.lblEmision.Name = "lblEmision";
            this.lblEmision.Size = new System.Drawing.Size(56, 17);
            this.lblEmision.TabIndex = 16;
            this.lblEmision.Text = "Emisión:";
            // 
            // lblCliente
            // 
            this.lblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCliente.Location = new System.Drawing.Point(14, 31);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(50, 17);
            this.lblCliente.TabIndex = 1;
            this.lblCliente.Text = "Cliente:";
            // 
            // lblBanco
            // 
            this.lblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBanco.AutoSize = true;
            this.lblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBanco.Location = new System.Drawing.Point(14, 59);
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Size = new System.Drawing.Size(46, 17);
            this.lblBanco.TabIndex = 6;
            this.lblBanco.Text = "Banco:";
            // 
            // lblClienteCab
            // 
            this.lblClienteCab._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblClienteCab.AutoSize = true;
            this.lblClienteCab.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblClienteCab.Location = new System.Drawing.Point(115, 32);
            this.lblClienteCab.Name = "lblClienteCab";
            this.lblClienteCab.Size = new System.Drawing.Size(45, 17);
            this.lblClienteCab.TabIndex = 2;
            this.lblClienteCab.Text = "Desde";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._DesactivarRespuestasAutomaticas = false;
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(165, 28);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(415, 25);
            this.txtCliente.TabIndex = 3;
            // 
            // lblClienteFin
            // 
            this.lblClienteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblClienteFin.AutoSize = true;
            this.lblClienteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblClienteFin.Location = new System.Drawing.Point(600, 32);
            this.lblClienteFin.Name = "lblClienteFin";
            this.lblClienteFin.Size = new System.Drawing.Size(41, 17);
            this.lblClienteFin.TabIndex = 4;
            this.lblClienteFin.Text = "Hasta";
            // 
            // txtClienteFin
            // 
            this.txtClienteFin._Alto_Despleg_Combo = 106;
            this.txtClienteFin._Ancho_Despleg_Combo = 197;
            this.txtClienteFin._AnchoCombo = 0;
            this.txtClienteFin._Autoload_Mante_FirstValue = false;
            this.txtClienteFin._CaracterAncho = ' ';
            this.txtClienteFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtClienteFin._ColumnasMultiLine")));
            this.txtClienteFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClienteFin._CrearManteSiCodigoNoExiste = true;
            this.txtClienteFin._DesactivarRespuestasAutomaticas = false;
            this.txtClienteFin._DescripcionError = "";
            this.txtClienteFin._DescripcionOpcional = null;
            this.txtClienteFin._Documento = null;
            this.txtClienteFin._EditMode = false;
            this.txtClienteFin._EsOpcionalConfigUser = false;
            this.txtClienteFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteFin._ListaTodosCodigos")));
            this.txtClienteFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtClienteFin._Mostrar_Mensaje = true;
            this.txtClienteFin._PermitirConfigUser = true;
            this.txtClienteFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtClienteFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtClienteFin._UsuarioPermiteConfigUser = false;
            this.txtClienteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin.Location = new System.Drawing.Point(645, 28);
            this.txtClienteFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtClienteFin.Name = "txtClienteFin";
            this.txtClienteFin.Size = new System.Drawing.Size(427, 25);
            this.txtClienteFin.TabIndex = 5;
            // 
            // lblBancoIni
            // 
            this.lblBancoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBancoIni.AutoSize = true;
            this.lblBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoIni.Location = new System.Drawing.Point(115, 60);
            this.lblBancoIni.Name = "lblBancoIni";
            this.lblBancoIni.Size = new System.Drawing.Size(45, 17);
            this.lblBancoIni.TabIndex = 7;
            this.lblBancoIni.Text = "Desde";
            // 
            // txtBancoIni
            // 
            this.txtBancoIni._Alto_Despleg_Combo = 106;
            this.txtBancoIni._Ancho_Despleg_Combo = 197;
            this.txtBancoIni._AnchoCombo = 0;
            this.txtBancoIni._Autoload_Mante_FirstValue = false;
            this.txtBancoIni._CaracterAncho = ' ';
            this.txtBancoIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoIni._ColumnasMultiLine")));
            this.txtBancoIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoIni._CrearManteSiCodigoNoExiste = true;
            this.txtBancoIni._DesactivarRespuestasAutomaticas = false;
            this.txtBancoIni._DescripcionError = "";
            this.txtBancoIni._DescripcionOpcional = null;
            this.txtBancoIni._EditMode = false;
            this.txtBancoIni._EsOpcionalConfigUser = false;
            this.txtBancoIni._Expandir = true;
            this.txtBancoIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoIni._ListaTodosCodigos")));
            this.txtBancoIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoIni._Mostrar_Mensaje = true;
            this.txtBancoIni._PermitirConfigUser = true;
            this.txtBancoIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoIni._UsuarioPermiteConfigUser = false;
            this.txtBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni.Location = new System.Drawing.Point(165, 56);
            this.txtBancoIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoIni.Name = "txtBancoIni";
            this.txtBancoIni.Size = new System.Drawing.Size(415, 25);
            this.txtBancoIni.TabIndex = 8;
            // 
            // lblBancoFin
            // 
            this.lblBancoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBancoFin.AutoSize = true;
            this.lblBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoFin.Location = new System.Drawing.Point(600, 60);
            this.lblBancoFin.Name = "lblBancoFin";
            this.lblBancoFin.Size = new System.Drawing.Size(41, 17);
            this.lblBancoFin.TabIndex = 9;
            this.lblBancoFin.Text = "Hasta";
            // 
            // txtBancoFin
            // 
            this.txtBancoFin._Alto_Despleg_Combo = 106;
            this.txtBancoFin._Ancho_Despleg_Combo = 197;
            this.txtBancoFin._AnchoCombo = 0;
            this.txtBancoFin._Autoload_Mante_FirstValue = false;
            this.txtBancoFin._CaracterAncho = ' ';
            this.txtBancoFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoFin._ColumnasMultiLine")));
            this.txtBancoFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoFin._CrearManteSiCodigoNoExiste = true;
            this.txtBancoFin._DesactivarRespuestasAutomaticas = false;
            this.txtBancoFin._DescripcionError = "";
            this.txtBancoFin._DescripcionOpcional = null;
            this.txtBancoFin._EditMode = false;
            this.txtBancoFin._EsOpcionalConfigUser = false;
            this.txtBancoFin._Expandir = true;
            this.txtBancoFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoFin._ListaTodosCodigos")));
            this.txtBancoFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoFin._Mostrar_Mensaje = true;
            this.txtBancoFin._PermitirConfigUser = true;
            this.txtBancoFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoFin._UsuarioPermiteConfigUser = false;
            this.txtBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin.Location = new System.Drawing.Point(645, 56);
            this.txtBancoFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoFin.Name = "txtBancoFin";
            this.txtBancoFin.Size = new System.Drawing.Size(427, 25);
            this.txtBancoFin.TabIndex = 10;
            // 
            // lblFechaIni
            // 
            this.lblFechaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaIni.AutoSize = true;
            this.lblFechaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaIni.Location = new System.Drawing.Point(115, 142);
            this.lblFechaIni.Name = "lblFechaIni";
            this.lblFechaIni.Size = new System.Drawing.Size(44, 16);
            this.lblFechaIni.TabIndex = 22;
            this.lblFechaIni.Text = "Desde";
            // 
            // txtVencimIni
            // 
            this.txtVencimIni._ErrorValidation = false;
            this.txtVencimIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtVencimIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtVencimIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtVencimIni.Location = new System.Drawing.Point(165, 139);
            this.txtVencimIni.Name = "txtVencimIni";
            this.txtVencimIni.Size = new System.Drawing.Size(120, 22);
            this.txtVencimIni.TabIndex = 23;
            // 
            // lblFechaFin
            // 
            this.lblFechaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaFin.Location = new System.Drawing.Point(600, 142);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Size = new System.Drawing.Size(41, 16);
            this.lblFechaFin.TabIndex = 24;
            this.lblFechaFin.Text = "Hasta";
            // 
            // txtVencimFin
            // 
            this.txtVencimFin._ErrorValidation = false;
            this.txtVencimFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtVencimFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtVencimFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtVencimFin.Location = new System.Drawing.Point(645, 139);
            this.txtVencimFin.Name = "txtVencimFin";
            this.txtVencimFin.Size = new System.Drawing.Size(120, 22);
            this.txtVencimFin.TabIndex = 25;
            // 
            // lblEstado
            // 
            this.lblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEstado.Location = new System.Drawing.Point(14, 256);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(52, 16);
            this.lblEstado.TabIndex = 40;
            this.lblEstado.Text = "Estado:";
            // 
            // ewDivisa
            // 
            this.ewDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDivisa.Location = new System.Drawing.Point(600, 225);
            this.ewDivisa.Name = "ewDivisa";
            this.ewDivisa.Size = new System.Drawing.Size(45, 19);
            this.ewDivisa.TabIndex = 38;
            this.ewDivisa.Text = "Divisa";
            // 
            // cmbDivisa1
            // 
            this.cmbDivisa1._Alto_Despleg_Combo = 106;
            this.cmbDivisa1._Ancho_Despleg_Combo = 94;
            this.cmbDivisa1._AnchoCombo = 0;
            this.cmbDivisa1._Autoload_Mante_FirstValue = false;
            this.cmbDivisa1._CaracterAncho = ' ';
            this.cmbDivisa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa1._ColumnasMultiLine")));
            this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa1._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa1._DescripcionError = "";
            this.cmbDivisa1._DescripcionOpcional = null;
            this.cmbDivisa1._EditMode = false;
            this.cmbDivisa1._EsOpcionalConfigUser = false;
            this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
            this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa1._Mostrar_Mensaje = true;
            this.cmbDivisa1._PermitirConfigUser = true;
            this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa1._UsuarioPermiteConfigUser = false;
            this.cmbDivisa1._Valor_Vacio = true;
            this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1.Location = new System.Drawing.Point(645, 222);
            this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa1.Name = "cmbDivisa1";
            this.cmbDivisa1.Size = new System.Drawing.Size(122, 25);
            this.cmbDivisa1.TabIndex = 39;
            // 
            // ewPanelPrevisiones
            // 
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewgridDetalle);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewlblRecibos);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewTxtRecibos);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.lblEntrega);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewTxtEntrega);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewlblTotalImporte);
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewTxtImporte);
            this.ewPanelPrevisiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPrevisiones._Panel.Name = "_Panel";
            this.ewPanelPrevisiones._Panel.Size = new System.Drawing.Size(1219, 417);
            this.ewPanelPrevisiones._Panel.TabIndex = 1;
            this.ewPanelPrevisiones._Titulo = "Previsiones";
            this.ewPanelPrevisiones.AllowDrop = true;
            this.ewPanelPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPrevisiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPrevisiones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPrevisiones.Location = new System.Drawing.Point(0, 296);
            this.ewPanelPrevisiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPrevisiones.Name = "ewPanelPrevisiones";
            this.ewPanelPrevisiones.Size = new System.Drawing.Size(1213, 413);
            this.ewPanelPrevisiones.TabIndex = 1;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(17, 27);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(1191, 348);
            this.ewgridDetalle.TabIndex = 0;
            // 
            // ewlblRecibos
            // 
            this.ewlblRecibos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblRecibos.AutoSize = true;
            this.ewlblRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRecibos.Location = new System.Drawing.Point(16, 385);
            this.ewlblRecibos.Name = "ewlblRecibos";
            this.ewlblRecibos.Size = new System.Drawing.Size(57, 17);
            this.ewlblRecibos.TabIndex = 1;
            this.ewlblRecibos.Text = "Recibos:";
            // 
            // ewTxtRecibos
            // 
            this.ewTxtRecibos._CanChangeStyle = false;
            this.ewTxtRecibos._DescripcionError = "";
            this.ewTxtRecibos._DescripcionOpcional = null;
            this.ewTxtRecibos._EditMode = false;
            this.ewTxtRecibos._ErrorValidation = false;
            this.ewTxtRecibos._EsOpcionalConfigUser = false;
            this.ewTxtRecibos._NoMostrarTecladoTactil = false;
            this.ewTxtRecibos._PasswordChar = '\0';
            this.ewTxtRecibos._PermitirConfigUser = true;
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtRecibos._SoloNumeros = false;
            this.ewTxtRecibos._Tactil_Teclat_Numeric = false;
            this.ewTxtRecibos._Tooltip = "";
            this.ewTxtRecibos._UsuarioPermiteConfigUser = false;
            this.ewTxtRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtRecibos.Location = new System.Drawing.Point(82, 381);
            this.ewTxtRecibos.Name = "ewTxtRecibos";
            this.ewTxtRecibos.ReadOnly = true;
            this.ewTxtRecibos.Size = new System.Drawing.Size(152, 24);
            this.ewTxtRecibos.TabIndex = 2;
            this.ewTxtRecibos.TabStop = false;
            // 
            // lblEntrega
            // 
            this.lblEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEntrega.AutoSize = true;
            this.lblEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEntrega.Location = new System.Drawing.Point(262, 385);
            this.lblEntrega.Name = "lblEntrega";
            this.lblEntrega.Size = new System.Drawing.Size(56, 17);
            this.lblEntrega.TabIndex = 3;
            this.lblEntrega.Text = "Entrega:";
            // 
            // ewTxtEntrega
            // 
            this.ewTxtEntrega._CanChangeStyle = false;
            this.ewTxtEntrega._DescripcionError = "";
            this.ewTxtEntrega._DescripcionOpcional = null;
            this.ewTxtEntrega._EditMode = false;
            this.ewTxtEntrega._ErrorValidation = false;
            this.ewTxtEntrega._EsOpcionalConfigUser = false;
            this.ewTxtEntrega._NoMostrarTecladoTactil = false;
            this.ewTxtEntrega._PasswordChar = '\0';
            this.ewTxtEntrega._PermitirConfigUser = true;
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtEntrega._SoloNumeros = false;
            this.ewTxtEntrega._Tactil_Teclat_Numeric = false;
            this.ewTxtEntrega._Tooltip = "";
            this.ewTxtEntrega._UsuarioPermiteConfigUser = false;
            this.ewTxtEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtEntrega.Location = new System.Drawing.Point(330, 381);
            this.ewTxtEntrega.Name = "ewTxtEntrega";
            this.ewTxtEntrega.ReadOnly = true;
            this.ewTxtEntrega.Size = new System.Drawing.Size(152, 24);
            this.ewTxtEntrega.TabIndex = 4;
            this.ewTxtEntrega.TabStop = false;
            // 
            // ewlblTotalImporte
            // 
            this.ewlblTotalImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalImporte.AutoSize = true;
            this.ewlblTotalImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalImporte.Location = new System.Drawing.Point(960, 385);
            this.ewlblTotalImporte.Name = "ewlblTotalImporte";
            this.ewlblTotalImporte.Size = new System.Drawing.Size(87, 17);
            this.ewlblTotalImporte.TabIndex = 5;
            this.ewlblTotalImporte.Text = "Importe total:";
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._CanChangeStyle = false;
            this.ewTxtImporte._DescripcionError = "";
            this.ewTxtImporte._DescripcionOpcional = null;
            this.ewTxtImporte._EditMode = false;
            this.ewTxtImporte._ErrorValidation = false;
            this.ewTxtImporte._EsOpcionalConfigUser = false;
            this.ewTxtImporte._NoMostrarTecladoTactil = false;
            this.ewTxtImporte._PasswordChar = '\0';
            this.ewTxtImporte._PermitirConfigUser = true;
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtImporte._SoloNumeros = false;
            this.ewTxtImporte._Tactil_Teclat_Numeric = false;
            this.ewTxtImporte._Tooltip = "";
            this.ewTxtImporte._UsuarioPermiteConfigUser = false;
            this.ewTxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtImporte.Location = new System.Drawing.Point(1057, 381);
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.ReadOnly = true;
            this.ewTxtImporte.Size = new System.Drawing.Size(152, 24);
            this.ewTxtImporte.TabIndex = 6;
            this.ewTxtImporte.TabStop = false;
            // 
            // btVerPrevision
            // 
            this.btVerPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPrevision._Tooltip = "";
            this.btVerPrevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPrevision.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerPrevision.Image = ((System.Drawing.Image)(resources.GetObject("btVerPrevision.Image")));
            this.btVerPrevision.Location = new System.Drawing.Point(160, 712);
            this.btVerPrevision.Name = "btVerPrevision";
            this.btVerPrevision.Size = new System.Drawing.Size(140, 44);
            this.btVerPrevision.TabIndex = 3;
            this.btVerPrevision.Text = "Ver &previsión   ";
            this.btVerPrevision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerPrevision.UseVisualStyleBackColor = true;
            this.btVerPrevision.Click += new System.EventHandler(this.BtVerPrevision_Click);
            // 
            // btVerFactura
            // 
            this.btVerFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerFactura._Tooltip = "";
            this.btVerFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerFactura.Image = ((System.Drawing.Image)(resources.GetObject("btVerFactura.Image")));
            this.btVerFactura.Location = new System.Drawing.Point(14, 712);
            this.btVerFactura.Name = "btVerFactura";
            this.btVerFactura.Size = new System.Drawing.Size(140, 44);
            this.btVerFactura.TabIndex = 2;
            this.btVerFactura.Text = "Ver &factura";
            this.btVerFactura.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerFactura.UseVisualStyleBackColor = true;
            this.btVerFactura.Click += new System.EventHandler(this.BtVerFactura_Click);
            // 
            // btGenerarRemesa
            // 
            this.btGenerarRemesa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btGenerarRemesa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerarRemesa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerarRemesa._Tooltip = "";
            this.btGenerarRemesa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btGenerarRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btGenerarRemesa.Location = new System.Drawing.Point(778, 712);
            this.btGenerarRemesa.Name = "btGenerarRemesa";
            this.btGenerarRemesa.Size = new System.Drawing.Size(140, 44);
            this.btGenerarRemesa.TabIndex = 4;
            this.btGenerarRemesa.Text = "Generar remesa";
            this.btGenerarRemesa.UseVisualStyleBackColor = true;
            // 
            // frmPrevisionCobro
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1220, 762);
            this.Controls.Add(this.btGenerarRemesa);
            this.Controls.Add(this.btVerFactura);
            this.Controls.Add(this.ewPanelGeneral);
            this.Controls.Add(this.ewPanelPrevisiones);
            this.Controls.Add(this.btVerPrevision);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmPrevisionCobro";
            this.Text = "Previsiones de cobro";
            this.Shown += new System.EventHandler(this.FrmPrevisionCobro_Shown);
            this.Controls.SetChildIndex(this.btVerPrevision, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewPanelGeneral, 0);
            this.Controls.SetChildIndex(this.btVerFactura, 0);
            this.Controls.SetChildIndex(this.btGenerarRemesa, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral._Panel.PerformLayout();
            this.ewPanelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).EndInit();
            this.ewPanelPrevisiones._Panel.ResumeLayout(false);
            this.ewPanelPrevisiones._Panel.PerformLayout();
            this.ewPanelPrevisiones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

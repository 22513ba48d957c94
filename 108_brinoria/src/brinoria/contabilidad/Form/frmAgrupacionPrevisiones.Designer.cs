namespace brinoria.contabilidad.Form
{
    partial class frmAgrupacionPrevisiones
    {
        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgrupacionPrevisiones));
            this.ewlblNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.ewLblImpAgrup = new brinoria.objetos.ewlabel();
            this.ewlblNumElementosAgrup = new brinoria.objetos.ewlabel();
            this.ewLblImporteTotalAgrup = new brinoria.objetos.ewlabel();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.btBuscar = new brinoria.objetos.ewbutton();
            this.ewFlowLayoutPanelBotonesCabecera = new brinoria.objetos.ewFlowLayoutPanel();
            this.btCerrarEditar = new brinoria.objetos.ewbutton();
            this.divisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewSelloCerrada = new brinoria.objetos.ewSelloCerrada();
            this.ewlblFechaOperacion = new brinoria.objetos.ewlabel();
            this.txtFechaOperacion = new brinoria.objetos.ewdate();
            this.ewchRecc = new brinoria.objetos.ewcheckbox();
            this.ewlblDivisa = new brinoria.objetos.ewlabel();
            this.ewlblCambio = new brinoria.objetos.ewlabel();
            this.ewpanelPie = new brinoria.objetos.ewpanel();
            this.ewchGirosMesesCompletos = new brinoria.objetos.ewcheckbox();
            this.ewbtRepartirImporte = new brinoria.objetos.ewbutton();
            this.mtgPrevisionesGenerar = new brinoria.objetos.UserControls.Mantegrid();
            this.ewchVencimFormaPago = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloPrevisionesAgrupacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbCalcVencim = new brinoria.objetos.ewcombobox();
            this.ewlblCalcVencim = new brinoria.objetos.ewlabel();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoBase();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.ewlblCuentaBancaria = new brinoria.objetos.ewlabel();
            this.ewlblEntidad = new brinoria.objetos.ewlabel();
            this.cmbBancos = new brinoria.objetos.ewcombobox();
            this.ewlblAnyo = new brinoria.objetos.ewlabel();
            this.ewnumPeriodo = new brinoria.objetos.ewnumericupdown();
            this.ewlblCambio2 = new brinoria.objetos.ewlabel();
            this.ewlblTitPrevisiones = new brinoria.objetos.ewlabel();
            this.ewlblTitDatosBancariosVencim = new brinoria.objetos.ewlabel();
            this.ewlblNumPrev = new brinoria.objetos.ewlabel();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanelBotonesCabecera.SuspendLayout();
            this.ewpanelPie.SuspendLayout();
            this.ewPanelTituloPrevisionesAgrupacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).BeginInit();
            this.SuspendLayout();
            //
            // btNuevo
            //
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNuevo.FlatAppearance.BorderSize = 0;
            //
            // btBorrar
            //
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBorrar.FlatAppearance.BorderSize = 0;
            //
            // btImprimir
            //
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir.FlatAppearance.BorderSize = 0;
            //
            // btSalir
            //
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir.FlatAppearance.BorderSize = 0;
            //
            // ewPanelBorderCabecera
            //
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(988, 128);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(9, 75);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(990, 130);
            this.ewPanelBorderCabecera.TabIndex = 0;
            //
            // ewPanelContenido
            //
            this.ewPanelContenido.Controls.Add(this.ewlblNumPrev);
            this.ewPanelContenido.Controls.Add(this.divisa);
            this.ewPanelContenido.Controls.Add(this.ewlblCambio2);
            this.ewPanelContenido.Controls.Add(this.ewnumPeriodo);
            this.ewPanelContenido.Controls.Add(this.ewlblAnyo);
            this.ewPanelContenido.Controls.Add(this.ewlblCambio);
            this.ewPanelContenido.Controls.Add(this.ewlblDivisa);
            this.ewPanelContenido.Controls.Add(this.ewchRecc);
            this.ewPanelContenido.Controls.Add(this.txtFechaOperacion);
            this.ewPanelContenido.Controls.Add(this.ewlblFechaOperacion);
            this.ewPanelContenido.Controls.Add(this.ewLblImporteTotalAgrup);
            this.ewPanelContenido.Controls.Add(this.ewlblNumElementosAgrup);
            this.ewPanelContenido.Controls.Add(this.ewLblImpAgrup);
            this.ewPanelContenido.Controls.Add(this.ewlblNumero);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Controls.Add(this.ewlblCuenta);
            this.ewPanelContenido.Size = new System.Drawing.Size(988, 128);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCuenta, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImpAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumElementosAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImporteTotalAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFechaOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewchRecc, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblDivisa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblAnyo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewnumPeriodo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.divisa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumPrev, 0);
            //
            // lbEnUso
            //
            this.lbEnUso.Location = new System.Drawing.Point(411, 98);
            this.lbEnUso.Size = new System.Drawing.Size(85, 27);
            //
            // txtFecha
            //
            this.txtFecha.Location = new System.Drawing.Point(81, 53);
            this.txtFecha.Size = new System.Drawing.Size(112, 24);
            this.txtFecha.TabIndex = 2;
            //
            // ewlabelFecha
            //
            this.ewlabelFecha.Location = new System.Drawing.Point(20, 57);
            this.ewlabelFecha.Size = new System.Drawing.Size(56, 17);
            this.ewlabelFecha.TabIndex = 3;
            this.ewlabelFecha.Text = "Emisión:";
            //
            // mantegridLinies
            //
            this.mantegridLinies._Anadir_Tooltip = "Añadir previsión a la agrupación";
            this.mantegridLinies._Borrar_Tooltip = "Eliminar previsión de la agrupación";
            this.mantegridLinies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.mantegridLinies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridLinies.Location = new System.Drawing.Point(5, 5);
            this.mantegridLinies.Margin = new System.Windows.Forms.Padding(0);
            this.mantegridLinies.Padding = new System.Windows.Forms.Padding(0);
            this.mantegridLinies.Size = new System.Drawing.Size(978, 217);
            //
            // ewpanelLineas
            //
            this.ewpanelLineas._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            this.ewpanelLineas._ShowBorder = true;
            this.ewpanelLineas.BackColor = System.Drawing.Color.White;
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 217);
            this.ewpanelLineas.Size = new System.Drawing.Size(991, 229);
            this.ewpanelLineas.TabIndex = 1;
            this.ewpanelLineas.TabStop = true;
            //
            // ewpanelLineasInterior
            //
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(3, 3);
            this.ewpanelLineasInterior.Padding = new System.Windows.Forms.Padding(5, 5, 2, 1);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(985, 223);
            this.ewpanelLineasInterior.TabStop = true;
            //
            // ewpanelCabecera
            //
            this.ewpanelCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCabecera.Controls.Add(this.ewFlowLayoutPanelBotonesCabecera);
            this.ewpanelCabecera.Location = new System.Drawing.Point(0, 8);
            this.ewpanelCabecera.Size = new System.Drawing.Size(914, 60);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewFlowLayoutPanelBotonesCabecera, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            //
            // ewtabcontrolLineas
            //
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            //
            // ewlblNumero
            //
            this.ewlblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumero.AutoSize = true;
            this.ewlblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNumero.Location = new System.Drawing.Point(20, 19);
            this.ewlblNumero.Name = "ewlblNumero";
            this.ewlblNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlblNumero.TabIndex = 88;
            this.ewlblNumero.Text = "Número:";
            //
            // ewtextboxNumero
            //
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._DescripcionError = "";
            this.ewtextboxNumero._DescripcionOpcional = null;
            this.ewtextboxNumero._EditMode = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._EsOpcionalConfigUser = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PermitirConfigUser = true;
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero._UsuarioPermiteConfigUser = false;
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(81, 15);
            this.ewtextboxNumero.MaxLength = 10;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(112, 24);
            this.ewtextboxNumero.TabIndex = 0;
            this.ewtextboxNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // ewlblCuenta
            //
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(208, 19);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 90;
            this.ewlblCuenta.Text = "Cuenta:";
            //
            // ewLblImpAgrup
            //
            this.ewLblImpAgrup._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImpAgrup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblImpAgrup.AutoSize = true;
            this.ewLblImpAgrup.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblImpAgrup.Location = new System.Drawing.Point(706, 6);
            this.ewLblImpAgrup.Name = "ewLblImpAgrup";
            this.ewLblImpAgrup.Size = new System.Drawing.Size(117, 37);
            this.ewLblImpAgrup.TabIndex = 91;
            this.ewLblImpAgrup.Text = "Importe:";
            //
            // ewlblNumElementosAgrup
            //
            this.ewlblNumElementosAgrup._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumElementosAgrup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblNumElementosAgrup.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumElementosAgrup.Location = new System.Drawing.Point(887, 86);
            this.ewlblNumElementosAgrup.Name = "ewlblNumElementosAgrup";
            this.ewlblNumElementosAgrup.Size = new System.Drawing.Size(96, 25);
            this.ewlblNumElementosAgrup.TabIndex = 93;
            this.ewlblNumElementosAgrup.Text = "0";
            this.ewlblNumElementosAgrup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ewLblImporteTotalAgrup
            //
            this.ewLblImporteTotalAgrup._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImporteTotalAgrup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblImporteTotalAgrup.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblImporteTotalAgrup.Location = new System.Drawing.Point(821, 6);
            this.ewLblImporteTotalAgrup.Name = "ewLblImporteTotalAgrup";
            this.ewLblImporteTotalAgrup.Size = new System.Drawing.Size(164, 37);
            this.ewLblImporteTotalAgrup.TabIndex = 94;
            this.ewLblImporteTotalAgrup.Text = "0,00 €";
            this.ewLblImporteTotalAgrup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // btOpciones
            //
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(155, 3);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 11;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            //
            // btBuscar
            //
            this.btBuscar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBuscar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBuscar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBuscar._Tooltip = "Buscar agrupación";
            this.btBuscar.FlatAppearance.BorderSize = 0;
            this.btBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBuscar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btBuscar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btBuscar.Location = new System.Drawing.Point(3, 3);
            this.btBuscar.Name = "btBuscar";
            this.btBuscar.Size = new System.Drawing.Size(70, 55);
            this.btBuscar.TabIndex = 15;
            this.btBuscar.Text = "Buscar";
            this.btBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btBuscar.UseVisualStyleBackColor = true;
            //
            // ewFlowLayoutPanelBotonesCabecera
            //
            this.ewFlowLayoutPanelBotonesCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanelBotonesCabecera.Controls.Add(this.btBuscar);
            this.ewFlowLayoutPanelBotonesCabecera.Controls.Add(this.btCerrarEditar);
            this.ewFlowLayoutPanelBotonesCabecera.Controls.Add(this.btOpciones);
            this.ewFlowLayoutPanelBotonesCabecera.Location = new System.Drawing.Point(231, 0);
            this.ewFlowLayoutPanelBotonesCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelBotonesCabecera.Name = "ewFlowLayoutPanelBotonesCabecera";
            this.ewFlowLayoutPanelBotonesCabecera.Size = new System.Drawing.Size(683, 60);
            this.ewFlowLayoutPanelBotonesCabecera.TabIndex = 28;
            //
            // btCerrarEditar
            //
            this.btCerrarEditar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCerrarEditar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btCerrarEditar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btCerrarEditar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btCerrarEditar._Tooltip = "Cerrar agrupación";
            this.btCerrarEditar.BackColor = System.Drawing.Color.White;
            this.btCerrarEditar.FlatAppearance.BorderSize = 0;
            this.btCerrarEditar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCerrarEditar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btCerrarEditar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btCerrarEditar.Location = new System.Drawing.Point(79, 3);
            this.btCerrarEditar.Name = "btCerrarEditar";
            this.btCerrarEditar.Size = new System.Drawing.Size(70, 55);
            this.btCerrarEditar.TabIndex = 13;
            this.btCerrarEditar.Text = "Cerrar";
            this.btCerrarEditar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btCerrarEditar.UseVisualStyleBackColor = true;
            //
            // divisa
            //
            this.divisa._Alto_Despleg_Combo = 106;
            this.divisa._Ancho_Despleg_Combo = 176;
            this.divisa._AnchoCombo = 0;
            this.divisa._Autoload_Mante_FirstValue = false;
            this.divisa._CaracterAncho = ' ';
            this.divisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.divisa._CrearManteSiCodigoNoExiste = true;
            this.divisa._DescripcionError = "";
            this.divisa._DescripcionOpcional = null;
            this.divisa._EditMode = false;
            this.divisa._EsOpcionalConfigUser = false;
            this.divisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.divisa._Mostrar_Browser = false;
            this.divisa._Mostrar_Mante = false;
            this.divisa._Mostrar_Mensaje = true;
            this.divisa._PermitirConfigUser = true;
            this.divisa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.divisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.divisa._UsuarioPermiteConfigUser = false;
            this.divisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisa.Location = new System.Drawing.Point(578, 53);
            this.divisa.Margin = new System.Windows.Forms.Padding(2);
            this.divisa.Name = "divisa";
            this.divisa.Size = new System.Drawing.Size(121, 25);
            this.divisa.TabIndex = 97;
            //
            // ewSelloCerrada
            //
            this.ewSelloCerrada._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloCerrada._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloCerrada._Imagen = ((System.Drawing.Image)(resources.GetObject("ewSelloCerrada._Imagen")));
            this.ewSelloCerrada._MarcoSelloTextoAncho = 0;
            this.ewSelloCerrada._MarcoSelloTextoMostrar = false;
            this.ewSelloCerrada._Modo_Diseño = false;
            this.ewSelloCerrada._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloCerrada.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloCerrada.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloCerrada.Location = new System.Drawing.Point(504, 293);
            this.ewSelloCerrada.Name = "ewSelloCerrada";
            this.ewSelloCerrada.Opacity = 100;
            this.ewSelloCerrada.Size = new System.Drawing.Size(200, 200);
            this.ewSelloCerrada.TabIndex = 88;
            this.ewSelloCerrada.TranspKey = System.Drawing.Color.White;
            this.ewSelloCerrada.Visible = false;
            //
            // ewlblFechaOperacion
            //
            this.ewlblFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaOperacion.AutoSize = true;
            this.ewlblFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaOperacion.Location = new System.Drawing.Point(209, 57);
            this.ewlblFechaOperacion.Name = "ewlblFechaOperacion";
            this.ewlblFechaOperacion.Size = new System.Drawing.Size(72, 17);
            this.ewlblFechaOperacion.TabIndex = 96;
            this.ewlblFechaOperacion.Text = "Operación:";
            //
            // txtFechaOperacion
            //
            this.txtFechaOperacion._ErrorValidation = false;
            this.txtFechaOperacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaOperacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaOperacion._Intervalo_Ejercicio = false;
            this.txtFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaOperacion.Location = new System.Drawing.Point(283, 53);
            this.txtFechaOperacion.Name = "txtFechaOperacion";
            this.txtFechaOperacion.Size = new System.Drawing.Size(112, 24);
            this.txtFechaOperacion.TabIndex = 3;
            //
            // ewchRecc
            //
            this.ewchRecc._DescripcionError = "";
            this.ewchRecc._DescripcionOpcional = null;
            this.ewchRecc._EditMode = false;
            this.ewchRecc._EsOpcionalConfigUser = false;
            this.ewchRecc._GuardarEnSettings = false;
            this.ewchRecc._OpcionConfiguracion = "";
            this.ewchRecc._PermitirConfigUser = true;
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchRecc._UsuarioPermiteConfigUser = false;
            this.ewchRecc.AutoSize = true;
            this.ewchRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRecc.Location = new System.Drawing.Point(649, 17);
            this.ewchRecc.Name = "ewchRecc";
            this.ewchRecc.Size = new System.Drawing.Size(54, 21);
            this.ewchRecc.TabIndex = 101;
            this.ewchRecc.Text = "Recc";
            this.ewchRecc.UseVisualStyleBackColor = true;
            //
            // ewlblDivisa
            //
            this.ewlblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa.AutoSize = true;
            this.ewlblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa.Location = new System.Drawing.Point(525, 56);
            this.ewlblDivisa.Name = "ewlblDivisa";
            this.ewlblDivisa.Size = new System.Drawing.Size(45, 17);
            this.ewlblDivisa.TabIndex = 102;
            this.ewlblDivisa.Text = "Divisa:";
            //
            // ewlblCambio
            //
            this.ewlblCambio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCambio._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblCambio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblCambio.AutoSize = true;
            this.ewlblCambio.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCambio.Location = new System.Drawing.Point(707, 52);
            this.ewlblCambio.Name = "ewlblCambio";
            this.ewlblCambio.Size = new System.Drawing.Size(81, 25);
            this.ewlblCambio.TabIndex = 103;
            this.ewlblCambio.Text = "Cambio:";
            //
            // ewpanelPie
            //
            this.ewpanelPie._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            this.ewpanelPie._ShowBorder = true;
            this.ewpanelPie.AllowDrop = true;
            this.ewpanelPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelPie.BackColor = System.Drawing.Color.White;
            this.ewpanelPie.Controls.Add(this.ewchGirosMesesCompletos);
            this.ewpanelPie.Controls.Add(this.ewbtRepartirImporte);
            this.ewpanelPie.Controls.Add(this.mtgPrevisionesGenerar);
            this.ewpanelPie.Controls.Add(this.ewchVencimFormaPago);
            this.ewpanelPie.Controls.Add(this.ewPanelTituloPrevisionesAgrupacion);
            this.ewpanelPie.Controls.Add(this.ewcmbCalcVencim);
            this.ewpanelPie.Controls.Add(this.ewlblCalcVencim);
            this.ewpanelPie.Controls.Add(this.txtFormaPago);
            this.ewpanelPie.Controls.Add(this.ewlblFormaPago);
            this.ewpanelPie.Controls.Add(this.ewlblCuentaBancaria);
            this.ewpanelPie.Controls.Add(this.ewlblEntidad);
            this.ewpanelPie.Controls.Add(this.cmbBancos);
            this.ewpanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPie.Location = new System.Drawing.Point(9, 457);
            this.ewpanelPie.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelPie.Name = "ewpanelPie";
            this.ewpanelPie.Size = new System.Drawing.Size(990, 161);
            this.ewpanelPie.TabIndex = 1;
            this.ewpanelPie.TabStop = true;
            //
            // ewchGirosMesesCompletos
            //
            this.ewchGirosMesesCompletos._DescripcionError = "";
            this.ewchGirosMesesCompletos._DescripcionOpcional = null;
            this.ewchGirosMesesCompletos._EditMode = false;
            this.ewchGirosMesesCompletos._EsOpcionalConfigUser = false;
            this.ewchGirosMesesCompletos._GuardarEnSettings = false;
            this.ewchGirosMesesCompletos._OpcionConfiguracion = "";
            this.ewchGirosMesesCompletos._PermitirConfigUser = true;
            this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchGirosMesesCompletos._UsuarioPermiteConfigUser = false;
            this.ewchGirosMesesCompletos.AutoSize = true;
            this.ewchGirosMesesCompletos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchGirosMesesCompletos.Location = new System.Drawing.Point(540, 92);
            this.ewchGirosMesesCompletos.Name = "ewchGirosMesesCompletos";
            this.ewchGirosMesesCompletos.Size = new System.Drawing.Size(130, 21);
            this.ewchGirosMesesCompletos.TabIndex = 117;
            this.ewchGirosMesesCompletos.Text = "Meses completos";
            this.ewchGirosMesesCompletos.UseVisualStyleBackColor = true;
            //
            // ewbtRepartirImporte
            //
            this.ewbtRepartirImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtRepartirImporte._Tooltip = "Repartir importe total de la agrupación de forma proporcional entre todas las pre" +
    "viones a generar";
            this.ewbtRepartirImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtRepartirImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtRepartirImporte.Location = new System.Drawing.Point(859, 50);
            this.ewbtRepartirImporte.Name = "ewbtRepartirImporte";
            this.ewbtRepartirImporte.Size = new System.Drawing.Size(110, 25);
            this.ewbtRepartirImporte.TabIndex = 116;
            this.ewbtRepartirImporte.Text = "Repartir importe";
            this.ewbtRepartirImporte.UseVisualStyleBackColor = true;
            //
            // mtgPrevisionesGenerar
            //
            this.mtgPrevisionesGenerar._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgPrevisionesGenerar._Anadir_Text = "Añadir";
            this.mtgPrevisionesGenerar._Anadir_Tooltip = "";
            this.mtgPrevisionesGenerar._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgPrevisionesGenerar._Borrar_Text = "Borrar";
            this.mtgPrevisionesGenerar._Borrar_Tooltip = "";
            this.mtgPrevisionesGenerar._CurrentCel = null;
            this.mtgPrevisionesGenerar._Insertar_Text = "Insertar";
            this.mtgPrevisionesGenerar._Insertar_Tooltip = "";
            this.mtgPrevisionesGenerar._InsertarConIntro = true;
            this.mtgPrevisionesGenerar._ManteTRel = null;
            this.mtgPrevisionesGenerar._MostrarBrowMante = false;
            this.mtgPrevisionesGenerar._ReadOnly = false;
            this.mtgPrevisionesGenerar._RecuadroVisible = true;
            this.mtgPrevisionesGenerar._Tactil = false;
            this.mtgPrevisionesGenerar._Texto_Borrar_Registro = "";
            this.mtgPrevisionesGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgPrevisionesGenerar.Location = new System.Drawing.Point(705, 46);
            this.mtgPrevisionesGenerar.Name = "mtgPrevisionesGenerar";
            this.mtgPrevisionesGenerar.Size = new System.Drawing.Size(277, 101);
            this.mtgPrevisionesGenerar.TabIndex = 110;
            //
            // ewchVencimFormaPago
            //
            this.ewchVencimFormaPago._DescripcionError = "";
            this.ewchVencimFormaPago._DescripcionOpcional = null;
            this.ewchVencimFormaPago._EditMode = false;
            this.ewchVencimFormaPago._EsOpcionalConfigUser = false;
            this.ewchVencimFormaPago._GuardarEnSettings = false;
            this.ewchVencimFormaPago._OpcionConfiguracion = "";
            this.ewchVencimFormaPago._PermitirConfigUser = true;
            this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchVencimFormaPago._UsuarioPermiteConfigUser = false;
            this.ewchVencimFormaPago.AutoSize = true;
            this.ewchVencimFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchVencimFormaPago.Location = new System.Drawing.Point(17, 125);
            this.ewchVencimFormaPago.Name = "ewchVencimFormaPago";
            this.ewchVencimFormaPago.Size = new System.Drawing.Size(302, 21);
            this.ewchVencimFormaPago.TabIndex = 3;
            this.ewchVencimFormaPago.Text = "Vencimientos según giros de la forma de pago";
            this.ewchVencimFormaPago.UseVisualStyleBackColor = true;
            //
            // ewPanelTituloPrevisionesAgrupacion
            //
            this.ewPanelTituloPrevisionesAgrupacion._Panel.AllowDrop = true;
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Name = "_Panel";
            this.ewPanelTituloPrevisionesAgrupacion._Panel.Size = new System.Drawing.Size(278, 25);
            this.ewPanelTituloPrevisionesAgrupacion._Panel.TabIndex = 1;
            this.ewPanelTituloPrevisionesAgrupacion._Titulo = "Previsiones de la agrupación";
            this.ewPanelTituloPrevisionesAgrupacion.AllowDrop = true;
            this.ewPanelTituloPrevisionesAgrupacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloPrevisionesAgrupacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPrevisionesAgrupacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPrevisionesAgrupacion.Location = new System.Drawing.Point(704, 12);
            this.ewPanelTituloPrevisionesAgrupacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPrevisionesAgrupacion.Name = "ewPanelTituloPrevisionesAgrupacion";
            this.ewPanelTituloPrevisionesAgrupacion.Size = new System.Drawing.Size(278, 25);
            this.ewPanelTituloPrevisionesAgrupacion.TabIndex = 113;
            //
            // ewcmbCalcVencim
            //
            this.ewcmbCalcVencim._DescripcionError = "";
            this.ewcmbCalcVencim._DescripcionOpcional = null;
            this.ewcmbCalcVencim._EditMode = false;
            this.ewcmbCalcVencim._ErrorValidation = false;
            this.ewcmbCalcVencim._EsOpcionalConfigUser = false;
            this.ewcmbCalcVencim._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbCalcVencim._PermitirConfigUser = true;
            this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbCalcVencim._UsuarioPermiteConfigUser = false;
            this.ewcmbCalcVencim.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbCalcVencim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbCalcVencim.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbCalcVencim.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbCalcVencim.FormattingEnabled = true;
            this.ewcmbCalcVencim.Location = new System.Drawing.Point(573, 123);
            this.ewcmbCalcVencim.Name = "ewcmbCalcVencim";
            this.ewcmbCalcVencim.Size = new System.Drawing.Size(121, 24);
            this.ewcmbCalcVencim.TabIndex = 4;
            //
            // ewlblCalcVencim
            //
            this.ewlblCalcVencim._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCalcVencim.AutoSize = true;
            this.ewlblCalcVencim.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCalcVencim.Location = new System.Drawing.Point(332, 127);
            this.ewlblCalcVencim.Name = "ewlblCalcVencim";
            this.ewlblCalcVencim.Size = new System.Drawing.Size(237, 17);
            this.ewlblCalcVencim.TabIndex = 106;
            this.ewlblCalcVencim.Text = "Calcular vencimientos a partir de fecha:";
            //
            // txtFormaPago
            //
            this.txtFormaPago._Alto_Despleg_Combo = 106;
            this.txtFormaPago._Ancho_Despleg_Combo = 197;
            this.txtFormaPago._AnchoCombo = 0;
            this.txtFormaPago._Autoload_Mante_FirstValue = false;
            this.txtFormaPago._CaracterAncho = ' ';
            this.txtFormaPago._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPago._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPago._DescripcionError = "";
            this.txtFormaPago._DescripcionOpcional = null;
            this.txtFormaPago._Documento = null;
            this.txtFormaPago._EditMode = false;
            this.txtFormaPago._EsOpcionalConfigUser = false;
            this.txtFormaPago._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago._ListaTodosCodigos")));
            this.txtFormaPago._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPago._Mostrar_Mensaje = true;
            this.txtFormaPago._PermitirConfigUser = true;
            this.txtFormaPago._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPago._UsuarioPermiteConfigUser = false;
            this.txtFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago.Location = new System.Drawing.Point(124, 89);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(411, 25);
            this.txtFormaPago.TabIndex = 2;
            //
            // ewlblFormaPago
            //
            this.ewlblFormaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFormaPago.AutoSize = true;
            this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormaPago.Location = new System.Drawing.Point(14, 94);
            this.ewlblFormaPago.Name = "ewlblFormaPago";
            this.ewlblFormaPago.Size = new System.Drawing.Size(102, 17);
            this.ewlblFormaPago.TabIndex = 105;
            this.ewlblFormaPago.Text = "Forma de pago:";
            //
            // ewlblCuentaBancaria
            //
            this.ewlblCuentaBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuentaBancaria.AutoSize = true;
            this.ewlblCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuentaBancaria.Location = new System.Drawing.Point(14, 58);
            this.ewlblCuentaBancaria.Name = "ewlblCuentaBancaria";
            this.ewlblCuentaBancaria.Size = new System.Drawing.Size(105, 17);
            this.ewlblCuentaBancaria.TabIndex = 103;
            this.ewlblCuentaBancaria.Text = "Cuenta bancaria:";
            //
            // ewlblEntidad
            //
            this.ewlblEntidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEntidad.AutoSize = true;
            this.ewlblEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEntidad.Location = new System.Drawing.Point(14, 22);
            this.ewlblEntidad.Name = "ewlblEntidad";
            this.ewlblEntidad.Size = new System.Drawing.Size(55, 17);
            this.ewlblEntidad.TabIndex = 115;
            this.ewlblEntidad.Text = "Entidad:";
            //
            // cmbBancos
            //
            this.cmbBancos._DescripcionError = "";
            this.cmbBancos._DescripcionOpcional = null;
            this.cmbBancos._EditMode = false;
            this.cmbBancos._ErrorValidation = false;
            this.cmbBancos._EsOpcionalConfigUser = false;
            this.cmbBancos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbBancos._PermitirConfigUser = true;
            this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbBancos._UsuarioPermiteConfigUser = false;
            this.cmbBancos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBancos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBancos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBancos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbBancos.FormattingEnabled = true;
            this.cmbBancos.Location = new System.Drawing.Point(124, 20);
            this.cmbBancos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbBancos.Name = "cmbBancos";
            this.cmbBancos.Size = new System.Drawing.Size(442, 24);
            this.cmbBancos.TabIndex = 0;
            //
            // ewlblAnyo
            //
            this.ewlblAnyo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAnyo.AutoSize = true;
            this.ewlblAnyo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAnyo.Location = new System.Drawing.Point(410, 56);
            this.ewlblAnyo.Name = "ewlblAnyo";
            this.ewlblAnyo.Size = new System.Drawing.Size(34, 17);
            this.ewlblAnyo.TabIndex = 105;
            this.ewlblAnyo.Text = "Año:";
            //
            // ewnumPeriodo
            //
            this.ewnumPeriodo._DescripcionError = "";
            this.ewnumPeriodo._DescripcionOpcional = null;
            this.ewnumPeriodo._EditMode = false;
            this.ewnumPeriodo._ErrorValidation = false;
            this.ewnumPeriodo._EsOpcionalConfigUser = false;
            this.ewnumPeriodo._PermitirConfigUser = true;
            this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumPeriodo._ReadOnly = false;
            this.ewnumPeriodo._SelectOnEntry = false;
            this.ewnumPeriodo._Tooltip = "";
            this.ewnumPeriodo._UsuarioPermiteConfigUser = false;
            this.ewnumPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPeriodo.Location = new System.Drawing.Point(446, 53);
            this.ewnumPeriodo.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.ewnumPeriodo.Name = "ewnumPeriodo";
            this.ewnumPeriodo.Size = new System.Drawing.Size(66, 24);
            this.ewnumPeriodo.TabIndex = 4;
            this.ewnumPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPeriodo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // ewlblCambio2
            //
            this.ewlblCambio2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCambio2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblCambio2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblCambio2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCambio2.Location = new System.Drawing.Point(864, 54);
            this.ewlblCambio2.Name = "ewlblCambio2";
            this.ewlblCambio2.Size = new System.Drawing.Size(119, 24);
            this.ewlblCambio2.TabIndex = 107;
            this.ewlblCambio2.Text = "0.000000";
            this.ewlblCambio2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ewlblTitPrevisiones
            //
            this.ewlblTitPrevisiones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTitPrevisiones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblTitPrevisiones.AutoSize = true;
            this.ewlblTitPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTitPrevisiones.Location = new System.Drawing.Point(18, 207);
            this.ewlblTitPrevisiones.Name = "ewlblTitPrevisiones";
            this.ewlblTitPrevisiones.Size = new System.Drawing.Size(73, 17);
            this.ewlblTitPrevisiones.TabIndex = 94;
            this.ewlblTitPrevisiones.Text = "Previsiones";
            //
            // ewlblTitDatosBancariosVencim
            //
            this.ewlblTitDatosBancariosVencim._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTitDatosBancariosVencim._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblTitDatosBancariosVencim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblTitDatosBancariosVencim.AutoSize = true;
            this.ewlblTitDatosBancariosVencim.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTitDatosBancariosVencim.Location = new System.Drawing.Point(18, 450);
            this.ewlblTitDatosBancariosVencim.Name = "ewlblTitDatosBancariosVencim";
            this.ewlblTitDatosBancariosVencim.Size = new System.Drawing.Size(295, 17);
            this.ewlblTitDatosBancariosVencim.TabIndex = 96;
            this.ewlblTitDatosBancariosVencim.Text = "Datos bancarios y vencimientos de la agrupación";
            //
            // ewlblNumPrev
            //
            this.ewlblNumPrev._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblNumPrev.AutoSize = true;
            this.ewlblNumPrev.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumPrev.Location = new System.Drawing.Point(706, 85);
            this.ewlblNumPrev.Name = "ewlblNumPrev";
            this.ewlblNumPrev.Size = new System.Drawing.Size(111, 25);
            this.ewlblNumPrev.TabIndex = 109;
            this.ewlblNumPrev.Text = "Previsiones:";
            //
            // frmAgrupacionPrevisiones
            //
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1115, 626);
            this.Controls.Add(this.ewlblTitDatosBancariosVencim);
            this.Controls.Add(this.ewlblTitPrevisiones);
            this.Controls.Add(this.ewSelloCerrada);
            this.Controls.Add(this.ewpanelPie);
            this.MinimumSize = new System.Drawing.Size(1131, 665);
            this.Name = "frmAgrupacionPrevisiones";
            this.ShowIcon = false;
            this.Text = "Agrupación de previsiones";
            this.Controls.SetChildIndex(this.ewpanelPie, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewSelloCerrada, 0);
            this.Controls.SetChildIndex(this.ewlblTitPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewlblTitDatosBancariosVencim, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanelBotonesCabecera.ResumeLayout(false);
            this.ewpanelPie.ResumeLayout(false);
            this.ewpanelPie.PerformLayout();
            this.ewPanelTituloPrevisionesAgrupacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

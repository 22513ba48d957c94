namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoFormasPago
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCondPagFacturSuperior;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOne;
        private brinoria.objetos.ewpanel ewpanelFpag;
        private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPago;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.objetos.ewpanel ewpanelDiasPago;
        private brinoria.objetos.ewnumericupdown ewnuDiapago2;
        private brinoria.objetos.ewnumericupdown ewnuDiapago1;
        private brinoria.objetos.ewlabel ewlbdiaspago2;
        private brinoria.objetos.ewlabel ewlblDiasPago1;
        private brinoria.objetos.ewpanel ewpanelAgruAutoPrev;
        private brinoria.objetos.ewcheckbox ewchRefundido;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDiasGiros;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTwo;
        private brinoria.objetos.ewpanel ewpanelBancoPrevisto;
        private brinoria.txtbox.UserControls.txtCuenta txtBancoPrevisto;
        private brinoria.objetos.ewlabel ewlblBancoPrevisto;
        private brinoria.objetos.ewpanel ewpanelGestionSep;
        private brinoria.objetos.ewcheckbox ewchCSB;
        private brinoria.objetos.ewpanel ewpanelRecFinan;
        private brinoria.objetos.ewlabel ewlblRecargoFinan;
        private brinoria.objetos.ewnumericupdown ewnuRecargoFinan;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVacaciones;
        private brinoria.objetos.ewpanel ewpanelVacaciones;
        private brinoria.objetos.UserControls.Mantegrid mtgVacaciones;
        private brinoria.objetos.ewcheckbox ewchPrevisionAutomatica;
        private brinoria.objetos.ewpanel ewpanelNoPago;
        private brinoria.objetos.ewtextbox ewtxtNopagofin;
        private brinoria.objetos.ewtextbox ewtxtNopagoinicio;
        private brinoria.objetos.ewlabel ewlblNopagofin;
        private brinoria.objetos.ewlabel ewlblNopagoinicio;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGenerales;
        private brinoria.clientes.UserControls.GirosMante girosMante;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoFormasPago));
            this.ewFlowPanelCondPagFacturSuperior = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelOne = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelFpag = new brinoria.objetos.ewpanel();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.ewpanelDiasPago = new brinoria.objetos.ewpanel();
            this.ewlblDiasPago1 = new brinoria.objetos.ewlabel();
            this.ewnuDiapago1 = new brinoria.objetos.ewnumericupdown();
            this.ewlbdiaspago2 = new brinoria.objetos.ewlabel();
            this.ewnuDiapago2 = new brinoria.objetos.ewnumericupdown();
            this.ewpanelNoPago = new brinoria.objetos.ewpanel();
            this.ewtxtNopagofin = new brinoria.objetos.ewtextbox();
            this.ewtxtNopagoinicio = new brinoria.objetos.ewtextbox();
            this.ewlblNopagofin = new brinoria.objetos.ewlabel();
            this.ewlblNopagoinicio = new brinoria.objetos.ewlabel();
            this.ewpanelAgruAutoPrev = new brinoria.objetos.ewpanel();
            this.ewchRefundido = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloDiasGiros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.girosMante = new brinoria.clientes.UserControls.GirosMante();
            this.ewFlowPanelTwo = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelBancoPrevisto = new brinoria.objetos.ewpanel();
            this.txtBancoPrevisto = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblBancoPrevisto = new brinoria.objetos.ewlabel();
            this.ewpanelGestionSep = new brinoria.objetos.ewpanel();
            this.ewchCSB = new brinoria.objetos.ewcheckbox();
            this.ewpanelRecFinan = new brinoria.objetos.ewpanel();
            this.ewlblRecargoFinan = new brinoria.objetos.ewlabel();
            this.ewnuRecargoFinan = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTituloVacaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelVacaciones = new brinoria.objetos.ewpanel();
            this.mtgVacaciones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewchPrevisionAutomatica = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelCondPagFacturSuperior.SuspendLayout();
            this.ewFlowPanelOne.SuspendLayout();
            this.ewpanelFpag.SuspendLayout();
            this.ewpanelDiasPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).BeginInit();
            this.ewpanelNoPago.SuspendLayout();
            this.ewpanelAgruAutoPrev.SuspendLayout();
            this.ewPanelTituloDiasGiros.SuspendLayout();
            this.ewFlowPanelTwo.SuspendLayout();
            this.ewpanelBancoPrevisto.SuspendLayout();
            this.ewpanelGestionSep.SuspendLayout();
            this.ewpanelRecFinan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRecargoFinan)).BeginInit();
            this.ewPanelTituloVacaciones.SuspendLayout();
            this.ewpanelVacaciones.SuspendLayout();
            this.ewPanelTituloGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelCondPagFacturSuperior
            // 
            this.ewFlowPanelCondPagFacturSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagFacturSuperior.Controls.Add(this.ewFlowPanelOne);
            this.ewFlowPanelCondPagFacturSuperior.Controls.Add(this.ewFlowPanelTwo);
            this.ewFlowPanelCondPagFacturSuperior.Location = new System.Drawing.Point(3, 32);
            this.ewFlowPanelCondPagFacturSuperior.Name = "ewFlowPanelCondPagFacturSuperior";
            this.ewFlowPanelCondPagFacturSuperior.Size = new System.Drawing.Size(890, 564);
            this.ewFlowPanelCondPagFacturSuperior.TabIndex = 7;
            // 
            // ewFlowPanelOne
            // 
            this.ewFlowPanelOne.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelOne.Controls.Add(this.ewpanelFpag);
            this.ewFlowPanelOne.Controls.Add(this.ewpanelDiasPago);
            this.ewFlowPanelOne.Controls.Add(this.ewpanelNoPago);
            this.ewFlowPanelOne.Controls.Add(this.ewpanelAgruAutoPrev);
            this.ewFlowPanelOne.Controls.Add(this.ewPanelTituloDiasGiros);
            this.ewFlowPanelOne.Controls.Add(this.girosMante);
            this.ewFlowPanelOne.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOne.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelOne.Name = "ewFlowPanelOne";
            this.ewFlowPanelOne.Size = new System.Drawing.Size(446, 583);
            this.ewFlowPanelOne.TabIndex = 0;
            // 
            // ewpanelFpag
            // 
            this.ewpanelFpag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFpag.Controls.Add(this.txtFormaPago);
            this.ewpanelFpag.Controls.Add(this.ewlblFormaPago);
            this.ewpanelFpag.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFpag.Location = new System.Drawing.Point(3, 3);
            this.ewpanelFpag.Name = "ewpanelFpag";
            this.ewpanelFpag.Size = new System.Drawing.Size(449, 28);
            this.ewpanelFpag.TabIndex = 0;
            this.ewpanelFpag.TabStop = true;
            // 
            // txtFormaPago
            // 
            this.txtFormaPago._Alto_Despleg_Combo = 106;
            this.txtFormaPago._Ancho_Despleg_Combo = 197;
            this.txtFormaPago._AnchoCombo = 0;
            this.txtFormaPago._Autoload_Mante_FirstValue = false;
            this.txtFormaPago._CaracterAncho = ' ';
            this.txtFormaPago._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaPago._ColumnasMultiLine")));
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
            this.txtFormaPago.Location = new System.Drawing.Point(118, 1);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(329, 25);
            this.txtFormaPago.TabIndex = 1;
            // 
            // ewlblFormaPago
            // 
            this.ewlblFormaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFormaPago.AutoSize = true;
            this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormaPago.Location = new System.Drawing.Point(9, 6);
            this.ewlblFormaPago.Name = "ewlblFormaPago";
            this.ewlblFormaPago.Size = new System.Drawing.Size(102, 17);
            this.ewlblFormaPago.TabIndex = 2;
            this.ewlblFormaPago.Text = "Forma de pago:";
            // 
            // ewpanelDiasPago
            // 
            this.ewpanelDiasPago.AutoSize = true;
            this.ewpanelDiasPago.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDiasPago.Controls.Add(this.ewlblDiasPago1);
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago1);
            this.ewpanelDiasPago.Controls.Add(this.ewlbdiaspago2);
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago2);
            this.ewpanelDiasPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDiasPago.Location = new System.Drawing.Point(3, 37);
            this.ewpanelDiasPago.Name = "ewpanelDiasPago";
            this.ewpanelDiasPago.Size = new System.Drawing.Size(252, 30);
            this.ewpanelDiasPago.TabIndex = 1;
            this.ewpanelDiasPago.TabStop = true;
            // 
            // ewlblDiasPago1
            // 
            this.ewlblDiasPago1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDiasPago1.AutoSize = true;
            this.ewlblDiasPago1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDiasPago1.Location = new System.Drawing.Point(9, 6);
            this.ewlblDiasPago1.Name = "ewlblDiasPago1";
            this.ewlblDiasPago1.Size = new System.Drawing.Size(90, 17);
            this.ewlblDiasPago1.TabIndex = 2;
            this.ewlblDiasPago1.Text = "Días de pago:";
            // 
            // ewnuDiapago1
            // 
            this.ewnuDiapago1._DescripcionError = "";
            this.ewnuDiapago1._DescripcionOpcional = null;
            this.ewnuDiapago1._EditMode = false;
            this.ewnuDiapago1._ErrorValidation = false;
            this.ewnuDiapago1._EsOpcionalConfigUser = false;
            this.ewnuDiapago1._PermitirConfigUser = true;
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuDiapago1._ReadOnly = false;
            this.ewnuDiapago1._SelectOnEntry = true;
            this.ewnuDiapago1._Tooltip = "";
            this.ewnuDiapago1._UsuarioPermiteConfigUser = false;
            this.ewnuDiapago1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDiapago1.Location = new System.Drawing.Point(118, 3);
            this.ewnuDiapago1.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ewnuDiapago1.Name = "ewnuDiapago1";
            this.ewnuDiapago1.Size = new System.Drawing.Size(51, 24);
            this.ewnuDiapago1.TabIndex = 0;
            this.ewnuDiapago1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiapago1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlbdiaspago2
            // 
            this.ewlbdiaspago2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbdiaspago2.AutoSize = true;
            this.ewlbdiaspago2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbdiaspago2.Location = new System.Drawing.Point(178, 6);
            this.ewlbdiaspago2.Name = "ewlbdiaspago2";
            this.ewlbdiaspago2.Size = new System.Drawing.Size(14, 17);
            this.ewlbdiaspago2.TabIndex = 15;
            this.ewlbdiaspago2.Text = "y";
            // 
            // ewnuDiapago2
            // 
            this.ewnuDiapago2._DescripcionError = "";
            this.ewnuDiapago2._DescripcionOpcional = null;
            this.ewnuDiapago2._EditMode = false;
            this.ewnuDiapago2._ErrorValidation = false;
            this.ewnuDiapago2._EsOpcionalConfigUser = false;
            this.ewnuDiapago2._PermitirConfigUser = true;
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuDiapago2._ReadOnly = false;
            this.ewnuDiapago2._SelectOnEntry = true;
            this.ewnuDiapago2._Tooltip = "";
            this.ewnuDiapago2._UsuarioPermiteConfigUser = false;
            this.ewnuDiapago2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDiapago2.Location = new System.Drawing.Point(198, 3);
            this.ewnuDiapago2.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ewnuDiapago2.Name = "ewnuDiapago2";
            this.ewnuDiapago2.Size = new System.Drawing.Size(51, 24);
            this.ewnuDiapago2.TabIndex = 1;
            this.ewnuDiapago2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiapago2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelNoPago
            // 
            this.ewpanelNoPago.AutoSize = true;
            this.ewpanelNoPago.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNoPago.Controls.Add(this.ewtxtNopagofin);
            this.ewpanelNoPago.Controls.Add(this.ewtxtNopagoinicio);
            this.ewpanelNoPago.Controls.Add(this.ewlblNopagofin);
            this.ewpanelNoPago.Controls.Add(this.ewlblNopagoinicio);
            this.ewpanelNoPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNoPago.Location = new System.Drawing.Point(3, 73);
            this.ewpanelNoPago.Name = "ewpanelNoPago";
            this.ewpanelNoPago.Size = new System.Drawing.Size(350, 29);
            this.ewpanelNoPago.TabIndex = 2;
            this.ewpanelNoPago.TabStop = true;
            // 
            // ewtxtNopagofin
            // 
            this.ewtxtNopagofin._CanChangeStyle = false;
            this.ewtxtNopagofin._DescripcionError = "";
            this.ewtxtNopagofin._DescripcionOpcional = null;
            this.ewtxtNopagofin._EditMode = false;
            this.ewtxtNopagofin._ErrorValidation = false;
            this.ewtxtNopagofin._EsOpcionalConfigUser = false;
            this.ewtxtNopagofin._NoMostrarTecladoTactil = false;
            this.ewtxtNopagofin._PasswordChar = '\0';
            this.ewtxtNopagofin._PermitirConfigUser = true;
            this.ewtxtNopagofin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNopagofin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNopagofin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNopagofin._SoloNumeros = false;
            this.ewtxtNopagofin._Tactil_Teclat_Numeric = false;
            this.ewtxtNopagofin._Tooltip = "";
            this.ewtxtNopagofin._UsuarioPermiteConfigUser = false;
            this.ewtxtNopagofin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNopagofin.Location = new System.Drawing.Point(280, 2);
            this.ewtxtNopagofin.MaxLength = 5;
            this.ewtxtNopagofin.Name = "ewtxtNopagofin";
            this.ewtxtNopagofin.Size = new System.Drawing.Size(67, 24);
            this.ewtxtNopagofin.TabIndex = 12;
            // 
            // ewtxtNopagoinicio
            // 
            this.ewtxtNopagoinicio._CanChangeStyle = false;
            this.ewtxtNopagoinicio._DescripcionError = "";
            this.ewtxtNopagoinicio._DescripcionOpcional = null;
            this.ewtxtNopagoinicio._EditMode = false;
            this.ewtxtNopagoinicio._ErrorValidation = false;
            this.ewtxtNopagoinicio._EsOpcionalConfigUser = false;
            this.ewtxtNopagoinicio._NoMostrarTecladoTactil = false;
            this.ewtxtNopagoinicio._PasswordChar = '\0';
            this.ewtxtNopagoinicio._PermitirConfigUser = true;
            this.ewtxtNopagoinicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNopagoinicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNopagoinicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNopagoinicio._SoloNumeros = false;
            this.ewtxtNopagoinicio._Tactil_Teclat_Numeric = false;
            this.ewtxtNopagoinicio._Tooltip = "";
            this.ewtxtNopagoinicio._UsuarioPermiteConfigUser = false;
            this.ewtxtNopagoinicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNopagoinicio.Location = new System.Drawing.Point(118, 2);
            this.ewtxtNopagoinicio.MaxLength = 5;
            this.ewtxtNopagoinicio.Name = "ewtxtNopagoinicio";
            this.ewtxtNopagoinicio.Size = new System.Drawing.Size(67, 24);
            this.ewtxtNopagoinicio.TabIndex = 11;
            // 
            // ewlblNopagofin
            // 
            this.ewlblNopagofin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNopagofin.AutoSize = true;
            this.ewlblNopagofin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNopagofin.Location = new System.Drawing.Point(187, 6);
            this.ewlblNopagofin.Name = "ewlblNopagofin";
            this.ewlblNopagofin.Size = new System.Drawing.Size(81, 17);
            this.ewlblNopagofin.TabIndex = 19;
            this.ewlblNopagofin.Text = "Fin no pago:";
            // 
            // ewlblNopagoinicio
            // 
            this.ewlblNopagoinicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNopagoinicio.AutoSize = true;
            this.ewlblNopagoinicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNopagoinicio.Location = new System.Drawing.Point(10, 6);
            this.ewlblNopagoinicio.Name = "ewlblNopagoinicio";
            this.ewlblNopagoinicio.Size = new System.Drawing.Size(95, 17);
            this.ewlblNopagoinicio.TabIndex = 18;
            this.ewlblNopagoinicio.Text = "Inicio no pago:";
            // 
            // ewpanelAgruAutoPrev
            // 
            this.ewpanelAgruAutoPrev.AutoSize = true;
            this.ewpanelAgruAutoPrev.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAgruAutoPrev.Controls.Add(this.ewchRefundido);
            this.ewpanelAgruAutoPrev.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgruAutoPrev.Location = new System.Drawing.Point(3, 108);
            this.ewpanelAgruAutoPrev.Name = "ewpanelAgruAutoPrev";
            this.ewpanelAgruAutoPrev.Size = new System.Drawing.Size(265, 26);
            this.ewpanelAgruAutoPrev.TabIndex = 3;
            this.ewpanelAgruAutoPrev.TabStop = true;
            // 
            // ewchRefundido
            // 
            this.ewchRefundido._DescripcionError = "";
            this.ewchRefundido._DescripcionOpcional = null;
            this.ewchRefundido._EditMode = false;
            this.ewchRefundido._EsOpcionalConfigUser = false;
            this.ewchRefundido._GuardarEnSettings = false;
            this.ewchRefundido._OpcionConfiguracion = "";
            this.ewchRefundido._PermitirConfigUser = true;
            this.ewchRefundido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRefundido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRefundido._UsuarioPermiteConfigUser = false;
            this.ewchRefundido.AutoSize = true;
            this.ewchRefundido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRefundido.Location = new System.Drawing.Point(11, 2);
            this.ewchRefundido.Name = "ewchRefundido";
            this.ewchRefundido.Size = new System.Drawing.Size(251, 21);
            this.ewchRefundido.TabIndex = 3;
            this.ewchRefundido.Text = "Agrupación automática de previsiones";
            this.ewchRefundido.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloDiasGiros
            // 
            this.ewPanelTituloDiasGiros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDiasGiros._Panel.Name = "_Panel";
            this.ewPanelTituloDiasGiros._Panel.Size = new System.Drawing.Size(450, 72);
            this.ewPanelTituloDiasGiros._Panel.TabIndex = 1;
            this.ewPanelTituloDiasGiros._Titulo = "Días de giros";
            this.ewPanelTituloDiasGiros.AllowDrop = true;
            this.ewPanelTituloDiasGiros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDiasGiros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDiasGiros.Location = new System.Drawing.Point(3, 157);
            this.ewPanelTituloDiasGiros.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.ewPanelTituloDiasGiros.Name = "ewPanelTituloDiasGiros";
            this.ewPanelTituloDiasGiros.Size = new System.Drawing.Size(439, 25);
            this.ewPanelTituloDiasGiros.TabIndex = 19;
            this.ewPanelTituloDiasGiros.TabStop = false;
            // 
            // girosMante
            // 
            this.girosMante.Location = new System.Drawing.Point(5, 185);
            this.girosMante.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.girosMante.Name = "girosMante";
            this.girosMante.Size = new System.Drawing.Size(434, 247);
            this.girosMante.TabIndex = 4;
            // 
            // ewFlowPanelTwo
            // 
            this.ewFlowPanelTwo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelBancoPrevisto);
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelGestionSep);
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelRecFinan);
            this.ewFlowPanelTwo.Controls.Add(this.ewPanelTituloVacaciones);
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelVacaciones);
            this.ewFlowPanelTwo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTwo.Location = new System.Drawing.Point(452, 0);
            this.ewFlowPanelTwo.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTwo.Name = "ewFlowPanelTwo";
            this.ewFlowPanelTwo.Size = new System.Drawing.Size(431, 589);
            this.ewFlowPanelTwo.TabIndex = 1;
            // 
            // ewpanelBancoPrevisto
            // 
            this.ewpanelBancoPrevisto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBancoPrevisto.Controls.Add(this.txtBancoPrevisto);
            this.ewpanelBancoPrevisto.Controls.Add(this.ewlblBancoPrevisto);
            this.ewpanelBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoPrevisto.Location = new System.Drawing.Point(3, 3);
            this.ewpanelBancoPrevisto.Name = "ewpanelBancoPrevisto";
            this.ewpanelBancoPrevisto.Size = new System.Drawing.Size(424, 28);
            this.ewpanelBancoPrevisto.TabIndex = 0;
            this.ewpanelBancoPrevisto.TabStop = true;
            // 
            // txtBancoPrevisto
            // 
            this.txtBancoPrevisto._Alto_Despleg_Combo = 106;
            this.txtBancoPrevisto._Ancho_Despleg_Combo = 197;
            this.txtBancoPrevisto._AnchoCombo = 0;
            this.txtBancoPrevisto._Autoload_Mante_FirstValue = false;
            this.txtBancoPrevisto._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtBancoPrevisto._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtBancoPrevisto._CaracterAncho = ' ';
            this.txtBancoPrevisto._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoPrevisto._ColumnasMultiLine")));
            this.txtBancoPrevisto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoPrevisto._CrearManteSiCodigoNoExiste = true;
            this.txtBancoPrevisto._DescripcionError = "";
            this.txtBancoPrevisto._DescripcionOpcional = null;
            this.txtBancoPrevisto._EditMode = false;
            this.txtBancoPrevisto._EsOpcionalConfigUser = false;
            this.txtBancoPrevisto._Expandir = true;
            this.txtBancoPrevisto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevisto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoPrevisto._ListaTodosCodigos")));
            this.txtBancoPrevisto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoPrevisto._Mostrar_Mensaje = true;
            this.txtBancoPrevisto._MostrarCif = false;
            this.txtBancoPrevisto._PermitirConfigUser = true;
            this.txtBancoPrevisto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoPrevisto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoPrevisto._UsuarioPermiteConfigUser = false;
            this.txtBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevisto.Location = new System.Drawing.Point(111, 2);
            this.txtBancoPrevisto.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoPrevisto.Name = "txtBancoPrevisto";
            this.txtBancoPrevisto.Size = new System.Drawing.Size(309, 25);
            this.txtBancoPrevisto.TabIndex = 14;
            // 
            // ewlblBancoPrevisto
            // 
            this.ewlblBancoPrevisto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoPrevisto.AutoSize = true;
            this.ewlblBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoPrevisto.Location = new System.Drawing.Point(8, 6);
            this.ewlblBancoPrevisto.Name = "ewlblBancoPrevisto";
            this.ewlblBancoPrevisto.Size = new System.Drawing.Size(97, 17);
            this.ewlblBancoPrevisto.TabIndex = 2;
            this.ewlblBancoPrevisto.Text = "Banco previsto:";
            // 
            // ewpanelGestionSep
            // 
            this.ewpanelGestionSep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGestionSep.Controls.Add(this.ewchCSB);
            this.ewpanelGestionSep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGestionSep.Location = new System.Drawing.Point(3, 37);
            this.ewpanelGestionSep.Name = "ewpanelGestionSep";
            this.ewpanelGestionSep.Size = new System.Drawing.Size(425, 28);
            this.ewpanelGestionSep.TabIndex = 2;
            this.ewpanelGestionSep.TabStop = true;
            // 
            // ewchCSB
            // 
            this.ewchCSB._DescripcionError = "";
            this.ewchCSB._DescripcionOpcional = null;
            this.ewchCSB._EditMode = false;
            this.ewchCSB._EsOpcionalConfigUser = false;
            this.ewchCSB._GuardarEnSettings = false;
            this.ewchCSB._OpcionConfiguracion = "";
            this.ewchCSB._PermitirConfigUser = true;
            this.ewchCSB._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCSB._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCSB._UsuarioPermiteConfigUser = false;
            this.ewchCSB.AutoSize = true;
            this.ewchCSB.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCSB.Location = new System.Drawing.Point(12, 6);
            this.ewchCSB.Name = "ewchCSB";
            this.ewchCSB.Size = new System.Drawing.Size(103, 21);
            this.ewchCSB.TabIndex = 11;
            this.ewchCSB.Text = "Gestión SEPA";
            this.ewchCSB.UseVisualStyleBackColor = true;
            // 
            // ewpanelRecFinan
            // 
            this.ewpanelRecFinan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRecFinan.Controls.Add(this.ewlblRecargoFinan);
            this.ewpanelRecFinan.Controls.Add(this.ewnuRecargoFinan);
            this.ewpanelRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecFinan.Location = new System.Drawing.Point(3, 71);
            this.ewpanelRecFinan.Name = "ewpanelRecFinan";
            this.ewpanelRecFinan.Size = new System.Drawing.Size(425, 28);
            this.ewpanelRecFinan.TabIndex = 3;
            this.ewpanelRecFinan.TabStop = true;
            // 
            // ewlblRecargoFinan
            // 
            this.ewlblRecargoFinan._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRecargoFinan.AutoSize = true;
            this.ewlblRecargoFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRecargoFinan.Location = new System.Drawing.Point(9, 5);
            this.ewlblRecargoFinan.Margin = new System.Windows.Forms.Padding(13, 5, 3, 3);
            this.ewlblRecargoFinan.Name = "ewlblRecargoFinan";
            this.ewlblRecargoFinan.Size = new System.Drawing.Size(136, 17);
            this.ewlblRecargoFinan.TabIndex = 14;
            this.ewlblRecargoFinan.Text = "% Recargo financiero:";
            // 
            // ewnuRecargoFinan
            // 
            this.ewnuRecargoFinan._DescripcionError = "";
            this.ewnuRecargoFinan._DescripcionOpcional = null;
            this.ewnuRecargoFinan._EditMode = false;
            this.ewnuRecargoFinan._ErrorValidation = false;
            this.ewnuRecargoFinan._EsOpcionalConfigUser = false;
            this.ewnuRecargoFinan._PermitirConfigUser = true;
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuRecargoFinan._ReadOnly = false;
            this.ewnuRecargoFinan._SelectOnEntry = false;
            this.ewnuRecargoFinan._Tooltip = "";
            this.ewnuRecargoFinan._UsuarioPermiteConfigUser = false;
            this.ewnuRecargoFinan.DecimalPlaces = 2;
            this.ewnuRecargoFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuRecargoFinan.Location = new System.Drawing.Point(151, 1);
            this.ewnuRecargoFinan.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            131072});
            this.ewnuRecargoFinan.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147352576});
            this.ewnuRecargoFinan.Name = "ewnuRecargoFinan";
            this.ewnuRecargoFinan.Size = new System.Drawing.Size(75, 24);
            this.ewnuRecargoFinan.TabIndex = 13;
            this.ewnuRecargoFinan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuRecargoFinan.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloVacaciones
            // 
            this.ewPanelTituloVacaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVacaciones._Panel.Name = "_Panel";
            this.ewPanelTituloVacaciones._Panel.Size = new System.Drawing.Size(417, 68);
            this.ewPanelTituloVacaciones._Panel.TabIndex = 1;
            this.ewPanelTituloVacaciones._Titulo = "Vacaciones";
            this.ewPanelTituloVacaciones.AllowDrop = true;
            this.ewPanelTituloVacaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVacaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloVacaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVacaciones.Location = new System.Drawing.Point(3, 127);
            this.ewPanelTituloVacaciones.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.ewPanelTituloVacaciones.Name = "ewPanelTituloVacaciones";
            this.ewPanelTituloVacaciones.Size = new System.Drawing.Size(425, 25);
            this.ewPanelTituloVacaciones.TabIndex = 16;
            this.ewPanelTituloVacaciones.TabStop = false;
            // 
            // ewpanelVacaciones
            // 
            this.ewpanelVacaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelVacaciones.Controls.Add(this.mtgVacaciones);
            this.ewpanelVacaciones.Controls.Add(this.ewchPrevisionAutomatica);
            this.ewpanelVacaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVacaciones.Location = new System.Drawing.Point(8, 155);
            this.ewpanelVacaciones.Margin = new System.Windows.Forms.Padding(8, 0, 3, 3);
            this.ewpanelVacaciones.Name = "ewpanelVacaciones";
            this.ewpanelVacaciones.Size = new System.Drawing.Size(413, 244);
            this.ewpanelVacaciones.TabIndex = 4;
            this.ewpanelVacaciones.TabStop = true;
            // 
            // mtgVacaciones
            // 
            this.mtgVacaciones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgVacaciones._Anadir_Text = "&Añadir";
            this.mtgVacaciones._Anadir_Tooltip = "";
            this.mtgVacaciones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgVacaciones._Borrar_Text = "&Borrar";
            this.mtgVacaciones._Borrar_Tooltip = "";
            this.mtgVacaciones._CurrentCel = null;
            this.mtgVacaciones._Insertar_Text = "Insertar";
            this.mtgVacaciones._Insertar_Tooltip = "";
            this.mtgVacaciones._InsertarConIntro = true;
            this.mtgVacaciones._ManteTRel = null;
            this.mtgVacaciones._MostrarBrowMante = false;
            this.mtgVacaciones._PrintTitle = null;
            this.mtgVacaciones._ReadOnly = false;
            this.mtgVacaciones._RecuadroVisible = true;
            this.mtgVacaciones._Tactil = false;
            this.mtgVacaciones._Texto_Borrar_Registro = "¿ Desea borrar el registro de vacaciones ?";
            this.mtgVacaciones.Location = new System.Drawing.Point(0, 0);
            this.mtgVacaciones.Name = "mtgVacaciones";
            this.mtgVacaciones.Size = new System.Drawing.Size(413, 216);
            this.mtgVacaciones.TabIndex = 0;
            // 
            // ewchPrevisionAutomatica
            // 
            this.ewchPrevisionAutomatica._DescripcionError = "";
            this.ewchPrevisionAutomatica._DescripcionOpcional = null;
            this.ewchPrevisionAutomatica._EditMode = false;
            this.ewchPrevisionAutomatica._EsOpcionalConfigUser = false;
            this.ewchPrevisionAutomatica._GuardarEnSettings = false;
            this.ewchPrevisionAutomatica._OpcionConfiguracion = "";
            this.ewchPrevisionAutomatica._PermitirConfigUser = true;
            this.ewchPrevisionAutomatica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchPrevisionAutomatica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchPrevisionAutomatica._UsuarioPermiteConfigUser = false;
            this.ewchPrevisionAutomatica.AutoSize = true;
            this.ewchPrevisionAutomatica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchPrevisionAutomatica.Location = new System.Drawing.Point(6, 219);
            this.ewchPrevisionAutomatica.Name = "ewchPrevisionAutomatica";
            this.ewchPrevisionAutomatica.Size = new System.Drawing.Size(147, 21);
            this.ewchPrevisionAutomatica.TabIndex = 1;
            this.ewchPrevisionAutomatica.Text = "Previsión automática";
            this.ewchPrevisionAutomatica.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloGenerales
            // 
            this.ewPanelTituloGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGenerales._Panel.Name = "_Panel";
            this.ewPanelTituloGenerales._Panel.Size = new System.Drawing.Size(878, 44);
            this.ewPanelTituloGenerales._Panel.TabIndex = 1;
            this.ewPanelTituloGenerales._Titulo = "Generales";
            this.ewPanelTituloGenerales.AllowDrop = true;
            this.ewPanelTituloGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGenerales.Location = new System.Drawing.Point(8, 3);
            this.ewPanelTituloGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGenerales.Name = "ewPanelTituloGenerales";
            this.ewPanelTituloGenerales.Size = new System.Drawing.Size(878, 25);
            this.ewPanelTituloGenerales.TabIndex = 25;
            this.ewPanelTituloGenerales.TabStop = false;
            // 
            // ClientesPaginaCondiPagoFormasPago
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloGenerales);
            this.Controls.Add(this.ewFlowPanelCondPagFacturSuperior);
            this.Name = "ClientesPaginaCondiPagoFormasPago";
            this.Size = new System.Drawing.Size(895, 589);
            this.ewFlowPanelCondPagFacturSuperior.ResumeLayout(false);
            this.ewFlowPanelOne.ResumeLayout(false);
            this.ewFlowPanelOne.PerformLayout();
            this.ewpanelFpag.ResumeLayout(false);
            this.ewpanelFpag.PerformLayout();
            this.ewpanelDiasPago.ResumeLayout(false);
            this.ewpanelDiasPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).EndInit();
            this.ewpanelNoPago.ResumeLayout(false);
            this.ewpanelNoPago.PerformLayout();
            this.ewpanelAgruAutoPrev.ResumeLayout(false);
            this.ewpanelAgruAutoPrev.PerformLayout();
            this.ewPanelTituloDiasGiros.ResumeLayout(false);
            this.ewFlowPanelTwo.ResumeLayout(false);
            this.ewpanelBancoPrevisto.ResumeLayout(false);
            this.ewpanelBancoPrevisto.PerformLayout();
            this.ewpanelGestionSep.ResumeLayout(false);
            this.ewpanelGestionSep.PerformLayout();
            this.ewpanelRecFinan.ResumeLayout(false);
            this.ewpanelRecFinan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRecargoFinan)).EndInit();
            this.ewPanelTituloVacaciones.ResumeLayout(false);
            this.ewpanelVacaciones.ResumeLayout(false);
            this.ewpanelVacaciones.PerformLayout();
            this.ewPanelTituloGenerales.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaCondiPagoFormasPago
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProveedorPaginaCondiPagoFormasPago));
            this.ewFlowPanelCondPagFacturSuperior = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelOne = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelFpag = new brinoria.objetos.ewpanel();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoCompras();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.ewpanelDiasPago = new brinoria.objetos.ewpanel();
            this.ewnuDiapago2 = new brinoria.objetos.ewnumericupdown();
            this.ewnuDiapago1 = new brinoria.objetos.ewnumericupdown();
            this.ewlbdiaspago2 = new brinoria.objetos.ewlabel();
            this.ewlblDiasPago1 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDiasGiros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.girosMante = new brinoria.clientes.UserControls.GirosMante();
            this.ewFlowPanelTwo = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelBanco = new brinoria.objetos.ewpanel();
            this.txtFactBanco = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.ewpanelGestionSep = new brinoria.objetos.ewpanel();
            this.ewchSepa = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloVacaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelVacaciones = new brinoria.objetos.ewpanel();
            this.mtgVacaciones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelCondPagFacturSuperior.SuspendLayout();
            this.ewFlowPanelOne.SuspendLayout();
            this.ewpanelFpag.SuspendLayout();
            this.ewpanelDiasPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).BeginInit();
            this.ewPanelTituloDiasGiros.SuspendLayout();
            this.ewFlowPanelTwo.SuspendLayout();
            this.ewpanelBanco.SuspendLayout();
            this.ewpanelGestionSep.SuspendLayout();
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
            this.ewFlowPanelCondPagFacturSuperior.Size = new System.Drawing.Size(954, 564);
            this.ewFlowPanelCondPagFacturSuperior.TabIndex = 7;
            // 
            // ewFlowPanelOne
            // 
            this.ewFlowPanelOne.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelOne.Controls.Add(this.ewpanelFpag);
            this.ewFlowPanelOne.Controls.Add(this.ewpanelDiasPago);
            this.ewFlowPanelOne.Controls.Add(this.ewPanelTituloDiasGiros);
            this.ewFlowPanelOne.Controls.Add(this.girosMante);
            this.ewFlowPanelOne.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOne.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelOne.Name = "ewFlowPanelOne";
            this.ewFlowPanelOne.Size = new System.Drawing.Size(481, 583);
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
            this.ewpanelFpag.Size = new System.Drawing.Size(442, 28);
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
            this.txtFormaPago._DesactivarRespuestasAutomaticas = false;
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
            this.txtFormaPago.Location = new System.Drawing.Point(113, 2);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(325, 25);
            this.txtFormaPago.TabIndex = 0;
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
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago2);
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago1);
            this.ewpanelDiasPago.Controls.Add(this.ewlbdiaspago2);
            this.ewpanelDiasPago.Controls.Add(this.ewlblDiasPago1);
            this.ewpanelDiasPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDiasPago.Location = new System.Drawing.Point(3, 37);
            this.ewpanelDiasPago.Name = "ewpanelDiasPago";
            this.ewpanelDiasPago.Size = new System.Drawing.Size(342, 29);
            this.ewpanelDiasPago.TabIndex = 1;
            this.ewpanelDiasPago.TabStop = true;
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
            this.ewnuDiapago2.Location = new System.Drawing.Point(240, 2);
            this.ewnuDiapago2.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ewnuDiapago2.Name = "ewnuDiapago2";
            this.ewnuDiapago2.Size = new System.Drawing.Size(99, 24);
            this.ewnuDiapago2.TabIndex = 1;
            this.ewnuDiapago2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiapago2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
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
            this.ewnuDiapago1.Location = new System.Drawing.Point(113, 2);
            this.ewnuDiapago1.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ewnuDiapago1.Name = "ewnuDiapago1";
            this.ewnuDiapago1.Size = new System.Drawing.Size(99, 24);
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
            this.ewlbdiaspago2.Location = new System.Drawing.Point(220, 6);
            this.ewlbdiaspago2.Name = "ewlbdiaspago2";
            this.ewlbdiaspago2.Size = new System.Drawing.Size(14, 17);
            this.ewlbdiaspago2.TabIndex = 19;
            this.ewlbdiaspago2.Text = "y";
            // 
            // ewlblDiasPago1
            // 
            this.ewlblDiasPago1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDiasPago1.AutoSize = true;
            this.ewlblDiasPago1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDiasPago1.Location = new System.Drawing.Point(9, 6);
            this.ewlblDiasPago1.Name = "ewlblDiasPago1";
            this.ewlblDiasPago1.Size = new System.Drawing.Size(90, 17);
            this.ewlblDiasPago1.TabIndex = 18;
            this.ewlblDiasPago1.Text = "Días de pago:";
            // 
            // ewPanelTituloDiasGiros
            // 
            this.ewPanelTituloDiasGiros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDiasGiros._Panel.Name = "_Panel";
            this.ewPanelTituloDiasGiros._Panel.Size = new System.Drawing.Size(450, 81);
            this.ewPanelTituloDiasGiros._Panel.TabIndex = 1;
            this.ewPanelTituloDiasGiros._Titulo = "Días de giros";
            this.ewPanelTituloDiasGiros.AllowDrop = true;
            this.ewPanelTituloDiasGiros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDiasGiros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDiasGiros.Location = new System.Drawing.Point(3, 89);
            this.ewPanelTituloDiasGiros.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.ewPanelTituloDiasGiros.Name = "ewPanelTituloDiasGiros";
            this.ewPanelTituloDiasGiros.Size = new System.Drawing.Size(467, 25);
            this.ewPanelTituloDiasGiros.TabIndex = 2;
            this.ewPanelTituloDiasGiros.TabStop = false;
            // 
            // girosMante
            // 
            this.girosMante.Location = new System.Drawing.Point(5, 117);
            this.girosMante.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.girosMante.Name = "girosMante";
            this.girosMante.Size = new System.Drawing.Size(465, 247);
            this.girosMante.TabIndex = 3;
            // 
            // ewFlowPanelTwo
            // 
            this.ewFlowPanelTwo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelBanco);
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelGestionSep);
            this.ewFlowPanelTwo.Controls.Add(this.ewPanelTituloVacaciones);
            this.ewFlowPanelTwo.Controls.Add(this.ewpanelVacaciones);
            this.ewFlowPanelTwo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTwo.Location = new System.Drawing.Point(487, 0);
            this.ewFlowPanelTwo.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTwo.Name = "ewFlowPanelTwo";
            this.ewFlowPanelTwo.Size = new System.Drawing.Size(461, 589);
            this.ewFlowPanelTwo.TabIndex = 1;
            // 
            // ewpanelBanco
            // 
            this.ewpanelBanco.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBanco.Controls.Add(this.txtFactBanco);
            this.ewpanelBanco.Controls.Add(this.ewlblBanco);
            this.ewpanelBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBanco.Location = new System.Drawing.Point(3, 3);
            this.ewpanelBanco.Name = "ewpanelBanco";
            this.ewpanelBanco.Size = new System.Drawing.Size(424, 28);
            this.ewpanelBanco.TabIndex = 0;
            this.ewpanelBanco.TabStop = true;
            // 
            // txtFactBanco
            // 
            this.txtFactBanco._Alto_Despleg_Combo = 106;
            this.txtFactBanco._Ancho_Despleg_Combo = 197;
            this.txtFactBanco._AnchoCombo = 0;
            this.txtFactBanco._Autoload_Mante_FirstValue = false;
            this.txtFactBanco._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtFactBanco._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtFactBanco._CaracterAncho = ' ';
            this.txtFactBanco._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFactBanco._ColumnasMultiLine")));
            this.txtFactBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFactBanco._CrearManteSiCodigoNoExiste = true;
            this.txtFactBanco._DesactivarRespuestasAutomaticas = false;
            this.txtFactBanco._DescripcionError = "";
            this.txtFactBanco._DescripcionOpcional = null;
            this.txtFactBanco._EditMode = false;
            this.txtFactBanco._EsOpcionalConfigUser = false;
            this.txtFactBanco._Expandir = true;
            this.txtFactBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFactBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFactBanco._ListaTodosCodigos")));
            this.txtFactBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFactBanco._Mostrar_Mensaje = true;
            this.txtFactBanco._MostrarCif = false;
            this.txtFactBanco._PermitirConfigUser = true;
            this.txtFactBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFactBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFactBanco._UsuarioPermiteConfigUser = false;
            this.txtFactBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFactBanco.Location = new System.Drawing.Point(59, 2);
            this.txtFactBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtFactBanco.Name = "txtFactBanco";
            this.txtFactBanco.Size = new System.Drawing.Size(357, 25);
            this.txtFactBanco.TabIndex = 0;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(8, 6);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlblBanco.TabIndex = 2;
            this.ewlblBanco.Text = "Banco:";
            // 
            // ewpanelGestionSep
            // 
            this.ewpanelGestionSep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGestionSep.Controls.Add(this.ewchSepa);
            this.ewpanelGestionSep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGestionSep.Location = new System.Drawing.Point(3, 37);
            this.ewpanelGestionSep.Name = "ewpanelGestionSep";
            this.ewpanelGestionSep.Size = new System.Drawing.Size(425, 28);
            this.ewpanelGestionSep.TabIndex = 1;
            this.ewpanelGestionSep.TabStop = true;
            // 
            // ewchSepa
            // 
            this.ewchSepa._DescripcionError = "";
            this.ewchSepa._DescripcionOpcional = null;
            this.ewchSepa._EditMode = false;
            this.ewchSepa._EsOpcionalConfigUser = false;
            this.ewchSepa._GuardarEnSettings = false;
            this.ewchSepa._OpcionConfiguracion = "";
            this.ewchSepa._PermitirConfigUser = true;
            this.ewchSepa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchSepa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchSepa._UsuarioPermiteConfigUser = false;
            this.ewchSepa.AutoSize = true;
            this.ewchSepa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchSepa.Location = new System.Drawing.Point(11, 5);
            this.ewchSepa.Name = "ewchSepa";
            this.ewchSepa.Size = new System.Drawing.Size(122, 21);
            this.ewchSepa.TabIndex = 0;
            this.ewchSepa.Text = "Gestión de SEPA";
            this.ewchSepa.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloVacaciones
            // 
            this.ewPanelTituloVacaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVacaciones._Panel.Name = "_Panel";
            this.ewPanelTituloVacaciones._Panel.Size = new System.Drawing.Size(417, 76);
            this.ewPanelTituloVacaciones._Panel.TabIndex = 1;
            this.ewPanelTituloVacaciones._Titulo = "Vacaciones";
            this.ewPanelTituloVacaciones.AllowDrop = true;
            this.ewPanelTituloVacaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVacaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloVacaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVacaciones.Location = new System.Drawing.Point(3, 93);
            this.ewPanelTituloVacaciones.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.ewPanelTituloVacaciones.Name = "ewPanelTituloVacaciones";
            this.ewPanelTituloVacaciones.Size = new System.Drawing.Size(449, 25);
            this.ewPanelTituloVacaciones.TabIndex = 2;
            this.ewPanelTituloVacaciones.TabStop = false;
            // 
            // ewpanelVacaciones
            // 
            this.ewpanelVacaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelVacaciones.Controls.Add(this.mtgVacaciones);
            this.ewpanelVacaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVacaciones.Location = new System.Drawing.Point(8, 121);
            this.ewpanelVacaciones.Margin = new System.Windows.Forms.Padding(8, 0, 3, 3);
            this.ewpanelVacaciones.Name = "ewpanelVacaciones";
            this.ewpanelVacaciones.Size = new System.Drawing.Size(444, 218);
            this.ewpanelVacaciones.TabIndex = 3;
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
            this.mtgVacaciones.Size = new System.Drawing.Size(444, 216);
            this.mtgVacaciones.TabIndex = 0;
            // 
            // ewPanelTituloGenerales
            // 
            this.ewPanelTituloGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGenerales._Panel.Name = "_Panel";
            this.ewPanelTituloGenerales._Panel.Size = new System.Drawing.Size(878, 47);
            this.ewPanelTituloGenerales._Panel.TabIndex = 1;
            this.ewPanelTituloGenerales._Titulo = "Generales";
            this.ewPanelTituloGenerales.AllowDrop = true;
            this.ewPanelTituloGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGenerales.Location = new System.Drawing.Point(8, 3);
            this.ewPanelTituloGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGenerales.Name = "ewPanelTituloGenerales";
            this.ewPanelTituloGenerales.Size = new System.Drawing.Size(949, 25);
            this.ewPanelTituloGenerales.TabIndex = 25;
            this.ewPanelTituloGenerales.TabStop = false;
            // 
            // ProveedorPaginaCondiPagoFormasPago
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloGenerales);
            this.Controls.Add(this.ewFlowPanelCondPagFacturSuperior);
            this.Name = "ProveedorPaginaCondiPagoFormasPago";
            this.Size = new System.Drawing.Size(973, 589);
            this.ewFlowPanelCondPagFacturSuperior.ResumeLayout(false);
            this.ewFlowPanelOne.ResumeLayout(false);
            this.ewFlowPanelOne.PerformLayout();
            this.ewpanelFpag.ResumeLayout(false);
            this.ewpanelFpag.PerformLayout();
            this.ewpanelDiasPago.ResumeLayout(false);
            this.ewpanelDiasPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).EndInit();
            this.ewPanelTituloDiasGiros.ResumeLayout(false);
            this.ewFlowPanelTwo.ResumeLayout(false);
            this.ewpanelBanco.ResumeLayout(false);
            this.ewpanelBanco.PerformLayout();
            this.ewpanelGestionSep.ResumeLayout(false);
            this.ewpanelGestionSep.PerformLayout();
            this.ewPanelTituloVacaciones.ResumeLayout(false);
            this.ewpanelVacaciones.ResumeLayout(false);
            this.ewPanelTituloGenerales.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCondPagFacturSuperior;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOne;
        private brinoria.objetos.ewpanel ewpanelFpag;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.objetos.ewpanel ewpanelDiasPago;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDiasGiros;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTwo;
        private brinoria.objetos.ewpanel ewpanelBanco;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.objetos.ewpanel ewpanelGestionSep;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVacaciones;
        private brinoria.objetos.ewpanel ewpanelVacaciones;
        private brinoria.objetos.UserControls.Mantegrid mtgVacaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGenerales;
        private brinoria.clientes.UserControls.GirosMante girosMante;
        private brinoria.txtbox.UserControls.txtCuenta txtFactBanco;
        private brinoria.txtbox.UserControls.txtFormaPagoCompras txtFormaPago;
        private brinoria.objetos.ewnumericupdown ewnuDiapago2;
        private brinoria.objetos.ewnumericupdown ewnuDiapago1;
        private brinoria.objetos.ewlabel ewlbdiaspago2;
        private brinoria.objetos.ewlabel ewlblDiasPago1;
        private brinoria.objetos.ewcheckbox ewchSepa;
    }
}

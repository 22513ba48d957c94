namespace brinoria.formul.UserControls
{
    partial class ctCamposAdicionales
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctCamposAdicionales));
            this.ewPanelTituloInfoAdicional = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCamposVarios = new brinoria.objetos.ewpanel();
            this.ewActualizar = new brinoria.objetos.ewbutton();
            this.txtLitros = new brinoria.objetos.ewnumericupdown();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtPeso = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtRuta = new brinoria.txtbox.UserControls.txtRuta();
            this.txtTexto1 = new brinoria.objetos.ewtextbox();
            this.txtTexto2 = new brinoria.objetos.ewtextbox();
            this.txtTexto3 = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloCamposAdicionales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewCamposAdicionales = new brinoria.objetos.ewCamposAdicionales();
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewPanelTituloInfoAdicional.SuspendLayout();
            this.ewpanelCamposVarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLitros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeso)).BeginInit();
            this.ewPanelTituloCamposAdicionales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloInfoAdicional
            // 
            // 
            // ewPanelTituloInfoAdicional._Panel
            // 
            this.ewPanelTituloInfoAdicional._Panel.AllowDrop = true;
            this.ewPanelTituloInfoAdicional._Panel.AutoSize = true;
            this.ewPanelTituloInfoAdicional._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloInfoAdicional._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloInfoAdicional._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloInfoAdicional._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInfoAdicional._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInfoAdicional._Panel.Name = "_Panel";
            this.ewPanelTituloInfoAdicional._Panel.Size = new System.Drawing.Size(601, 30);
            this.ewPanelTituloInfoAdicional._Panel.TabIndex = 1;
            this.ewPanelTituloInfoAdicional._Titulo = "Información adicional";
            this.ewPanelTituloInfoAdicional.AllowDrop = true;
            this.ewPanelTituloInfoAdicional.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInfoAdicional.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInfoAdicional.Location = new System.Drawing.Point(5, 0);
            this.ewPanelTituloInfoAdicional.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInfoAdicional.Name = "ewPanelTituloInfoAdicional";
            this.ewPanelTituloInfoAdicional.Size = new System.Drawing.Size(601, 30);
            this.ewPanelTituloInfoAdicional.TabIndex = 6;
            // 
            // ewpanelCamposVarios
            // 
            this.ewpanelCamposVarios.Controls.Add(this.ewActualizar);
            this.ewpanelCamposVarios.Controls.Add(this.txtLitros);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel3);
            this.ewpanelCamposVarios.Controls.Add(this.txtPeso);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel2);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel1);
            this.ewpanelCamposVarios.Controls.Add(this.txtRuta);
            this.ewpanelCamposVarios.Controls.Add(this.txtTexto1);
            this.ewpanelCamposVarios.Controls.Add(this.txtTexto2);
            this.ewpanelCamposVarios.Controls.Add(this.txtTexto3);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel6);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel5);
            this.ewpanelCamposVarios.Controls.Add(this.ewlabel4);
            this.ewpanelCamposVarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCamposVarios.Location = new System.Drawing.Point(5, 33);
            this.ewpanelCamposVarios.Name = "ewpanelCamposVarios";
            this.ewpanelCamposVarios.Size = new System.Drawing.Size(601, 163);
            this.ewpanelCamposVarios.TabIndex = 27;
            // 
            // ewActualizar
            // 
            this.ewActualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewActualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewActualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewActualizar._Tooltip = "";
            this.ewActualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewActualizar.Location = new System.Drawing.Point(422, 35);
            this.ewActualizar.Name = "ewActualizar";
            this.ewActualizar.Size = new System.Drawing.Size(24, 24);
            this.ewActualizar.TabIndex = 32;
            this.ewActualizar.UseVisualStyleBackColor = true;
            // 
            // txtLitros
            // 
            this.txtLitros._DescripcionError = "";
            this.txtLitros._DescripcionOpcional = null;
            this.txtLitros._EditMode = false;
            this.txtLitros._ErrorValidation = false;
            this.txtLitros._EsOpcionalConfigUser = false;
            this.txtLitros._PermitirConfigUser = true;
            this.txtLitros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtLitros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtLitros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtLitros._ReadOnly = false;
            this.txtLitros._SelectOnEntry = false;
            this.txtLitros._Tooltip = "";
            this.txtLitros._UsuarioPermiteConfigUser = false;
            this.txtLitros.DecimalPlaces = 2;
            this.txtLitros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtLitros.Location = new System.Drawing.Point(286, 36);
            this.txtLitros.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtLitros.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.txtLitros.Name = "txtLitros";
            this.txtLitros.Size = new System.Drawing.Size(120, 22);
            this.txtLitros.TabIndex = 31;
            this.txtLitros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLitros.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(217, 39);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(65, 17);
            this.ewlabel3.TabIndex = 30;
            this.ewlabel3.Text = "Volumen: ";
            // 
            // txtPeso
            // 
            this.txtPeso._DescripcionError = "";
            this.txtPeso._DescripcionOpcional = null;
            this.txtPeso._EditMode = false;
            this.txtPeso._ErrorValidation = false;
            this.txtPeso._EsOpcionalConfigUser = false;
            this.txtPeso._PermitirConfigUser = true;
            this.txtPeso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPeso._ReadOnly = false;
            this.txtPeso._SelectOnEntry = false;
            this.txtPeso._Tooltip = "";
            this.txtPeso._UsuarioPermiteConfigUser = false;
            this.txtPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPeso.Location = new System.Drawing.Point(77, 36);
            this.txtPeso.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtPeso.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.txtPeso.Name = "txtPeso";
            this.txtPeso.Size = new System.Drawing.Size(120, 22);
            this.txtPeso.TabIndex = 29;
            this.txtPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPeso.Value = new decimal(new int[] {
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
            this.ewlabel2.Location = new System.Drawing.Point(17, 39);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(39, 17);
            this.ewlabel2.TabIndex = 28;
            this.ewlabel2.Text = "Peso:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 26;
            this.ewlabel1.Text = "Ruta:";
            // 
            // txtRuta
            // 
            this.txtRuta._Alto_Despleg_Combo = 106;
            this.txtRuta._Ancho_Despleg_Combo = 197;
            this.txtRuta._AnchoCombo = 0;
            this.txtRuta._Autoload_Mante_FirstValue = false;
            this.txtRuta._CaracterAncho = ' ';
            this.txtRuta._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtRuta._ColumnasMultiLine")));
            this.txtRuta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtRuta._CrearManteSiCodigoNoExiste = true;
            this.txtRuta._DesactivarRespuestasAutomaticas = false;
            this.txtRuta._DescripcionError = "";
            this.txtRuta._DescripcionOpcional = null;
            this.txtRuta._Documento = null;
            this.txtRuta._EditMode = false;
            this.txtRuta._EsOpcionalConfigUser = false;
            this.txtRuta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRuta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtRuta._ListaTodosCodigos")));
            this.txtRuta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtRuta._Mostrar_Mensaje = true;
            this.txtRuta._PermitirConfigUser = true;
            this.txtRuta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtRuta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtRuta._UsuarioPermiteConfigUser = false;
            this.txtRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRuta.Location = new System.Drawing.Point(77, 6);
            this.txtRuta.Margin = new System.Windows.Forms.Padding(2);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.Size = new System.Drawing.Size(503, 25);
            this.txtRuta.TabIndex = 27;
            // 
            // txtTexto1
            // 
            this.txtTexto1._CanChangeStyle = false;
            this.txtTexto1._DescripcionError = "";
            this.txtTexto1._DescripcionOpcional = null;
            this.txtTexto1._EditMode = false;
            this.txtTexto1._ErrorValidation = false;
            this.txtTexto1._EsOpcionalConfigUser = false;
            this.txtTexto1._NoMostrarTecladoTactil = false;
            this.txtTexto1._PasswordChar = '\0';
            this.txtTexto1._PermitirConfigUser = true;
            this.txtTexto1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTexto1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTexto1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTexto1._SoloNumeros = false;
            this.txtTexto1._Tactil_Teclat_Numeric = false;
            this.txtTexto1._Tooltip = "";
            this.txtTexto1._UsuarioPermiteConfigUser = false;
            this.txtTexto1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTexto1.Location = new System.Drawing.Point(77, 68);
            this.txtTexto1.Name = "txtTexto1";
            this.txtTexto1.Size = new System.Drawing.Size(508, 22);
            this.txtTexto1.TabIndex = 34;
            // 
            // txtTexto2
            // 
            this.txtTexto2._CanChangeStyle = false;
            this.txtTexto2._DescripcionError = "";
            this.txtTexto2._DescripcionOpcional = null;
            this.txtTexto2._EditMode = false;
            this.txtTexto2._ErrorValidation = false;
            this.txtTexto2._EsOpcionalConfigUser = false;
            this.txtTexto2._NoMostrarTecladoTactil = false;
            this.txtTexto2._PasswordChar = '\0';
            this.txtTexto2._PermitirConfigUser = true;
            this.txtTexto2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTexto2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTexto2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTexto2._SoloNumeros = false;
            this.txtTexto2._Tactil_Teclat_Numeric = false;
            this.txtTexto2._Tooltip = "";
            this.txtTexto2._UsuarioPermiteConfigUser = false;
            this.txtTexto2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTexto2.Location = new System.Drawing.Point(77, 98);
            this.txtTexto2.Name = "txtTexto2";
            this.txtTexto2.Size = new System.Drawing.Size(508, 22);
            this.txtTexto2.TabIndex = 35;
            // 
            // txtTexto3
            // 
            this.txtTexto3._CanChangeStyle = false;
            this.txtTexto3._DescripcionError = "";
            this.txtTexto3._DescripcionOpcional = null;
            this.txtTexto3._EditMode = false;
            this.txtTexto3._ErrorValidation = false;
            this.txtTexto3._EsOpcionalConfigUser = false;
            this.txtTexto3._NoMostrarTecladoTactil = false;
            this.txtTexto3._PasswordChar = '\0';
            this.txtTexto3._PermitirConfigUser = true;
            this.txtTexto3._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTexto3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTexto3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTexto3._SoloNumeros = false;
            this.txtTexto3._Tactil_Teclat_Numeric = false;
            this.txtTexto3._Tooltip = "";
            this.txtTexto3._UsuarioPermiteConfigUser = false;
            this.txtTexto3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTexto3.Location = new System.Drawing.Point(77, 128);
            this.txtTexto3.Name = "txtTexto3";
            this.txtTexto3.Size = new System.Drawing.Size(508, 22);
            this.txtTexto3.TabIndex = 36;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(15, 131);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(57, 17);
            this.ewlabel6.TabIndex = 38;
            this.ewlabel6.Text = "Texto 3: ";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(15, 101);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(57, 17);
            this.ewlabel5.TabIndex = 37;
            this.ewlabel5.Text = "Texto 2: ";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(15, 71);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(57, 17);
            this.ewlabel4.TabIndex = 33;
            this.ewlabel4.Text = "Texto 1: ";
            // 
            // ewPanelTituloCamposAdicionales
            // 
            // 
            // ewPanelTituloCamposAdicionales._Panel
            // 
            this.ewPanelTituloCamposAdicionales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCamposAdicionales._Panel.Name = "_Panel";
            this.ewPanelTituloCamposAdicionales._Panel.Size = new System.Drawing.Size(601, 30);
            this.ewPanelTituloCamposAdicionales._Panel.TabIndex = 1;
            this.ewPanelTituloCamposAdicionales._Titulo = "Campos adicionales";
            this.ewPanelTituloCamposAdicionales.AllowDrop = true;
            this.ewPanelTituloCamposAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCamposAdicionales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCamposAdicionales.Location = new System.Drawing.Point(5, 201);
            this.ewPanelTituloCamposAdicionales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCamposAdicionales.Name = "ewPanelTituloCamposAdicionales";
            this.ewPanelTituloCamposAdicionales.Size = new System.Drawing.Size(601, 30);
            this.ewPanelTituloCamposAdicionales.TabIndex = 5;
            // 
            // ewCamposAdicionales
            // 
            this.ewCamposAdicionales._ListCamposAdicionales = null;
            this.ewCamposAdicionales._PermitirAgregarCampo = false;
            this.ewCamposAdicionales._ReadOnly = false;
            this.ewCamposAdicionales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewCamposAdicionales.AutoSize = true;
            this.ewCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCamposAdicionales.Location = new System.Drawing.Point(22, 233);
            this.ewCamposAdicionales.Margin = new System.Windows.Forms.Padding(0);
            this.ewCamposAdicionales.Name = "ewCamposAdicionales";
            this.ewCamposAdicionales.Size = new System.Drawing.Size(573, 386);
            this.ewCamposAdicionales.TabIndex = 8;
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(200, 100);
            this._Panel.TabIndex = 1;
            // 
            // ctCamposAdicionales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloInfoAdicional);
            this.Controls.Add(this.ewpanelCamposVarios);
            this.Controls.Add(this.ewPanelTituloCamposAdicionales);
            this.Controls.Add(this.ewCamposAdicionales);
            this.Name = "ctCamposAdicionales";
            this.Size = new System.Drawing.Size(618, 645);
            this.ewPanelTituloInfoAdicional.ResumeLayout(false);
            this.ewPanelTituloInfoAdicional.PerformLayout();
            this.ewpanelCamposVarios.ResumeLayout(false);
            this.ewpanelCamposVarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLitros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeso)).EndInit();
            this.ewPanelTituloCamposAdicionales.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCamposAdicionales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInfoAdicional;
        private brinoria.objetos.ewCamposAdicionales ewCamposAdicionales;
        private brinoria.objetos.ewpanel ewpanelCamposVarios;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewbutton ewActualizar;
        private brinoria.objetos.ewtextbox txtTexto3;
        private brinoria.objetos.ewtextbox txtTexto2;
        private brinoria.objetos.ewtextbox txtTexto1;
        private brinoria.objetos.ewnumericupdown txtLitros;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewnumericupdown txtPeso;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtRuta txtRuta;
    }
}

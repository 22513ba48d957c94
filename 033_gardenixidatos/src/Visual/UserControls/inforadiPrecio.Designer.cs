namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiPrecio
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(inforadiPrecio));
            this.ewchkIVAIncluido = new brinoria.objetos.ewcheckbox();
            this.ewlblDecimales = new brinoria.objetos.ewlabel();
            this.ewlblMarca = new brinoria.objetos.ewlabel();
            this.ewlblTarifa = new brinoria.objetos.ewlabel();
            this.ewcmbTarifa = new brinoria.objetos.ewcombobox();
            this.txtDecimales = new brinoria.objetos.ewnumericupdown();
            this.txtMoneda = new brinoria.txtbox.UserControls.txtMoneda();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcmbTallaColor = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimales)).BeginInit();
            this.SuspendLayout();
            // 
            // ewchkIVAIncluido
            // 
            this.ewchkIVAIncluido._GuardarEnSettings = false;
            this.ewchkIVAIncluido._OpcionConfiguracion = "";
            this.ewchkIVAIncluido.AutoSize = true;
            this.ewchkIVAIncluido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkIVAIncluido.Location = new System.Drawing.Point(275, 88);
            this.ewchkIVAIncluido.Name = "ewchkIVAIncluido";
            this.ewchkIVAIncluido.Size = new System.Drawing.Size(155, 21);
            this.ewchkIVAIncluido.TabIndex = 6;
            this.ewchkIVAIncluido.Text = "Tarifa con IVA incluido";
            this.ewchkIVAIncluido.UseVisualStyleBackColor = true;
            this.ewchkIVAIncluido.CheckedChanged += new System.EventHandler(this.ewchkIVAIncluido_CheckedChanged);
            // 
            // ewlblDecimales
            // 
            this.ewlblDecimales._Localizacion = (brinoria.interficies.LocalizacionOpcion)1;
            this.ewlblDecimales.AutoSize = true;
            this.ewlblDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDecimales.Location = new System.Drawing.Point(25, 87);
            this.ewlblDecimales.Name = "ewlblDecimales";
            this.ewlblDecimales.Size = new System.Drawing.Size(137, 17);
            this.ewlblDecimales.TabIndex = 4;
            this.ewlblDecimales.Text = "Decimales de la tarifa:";
            // 
            // ewlblMarca
            // 
            this.ewlblMarca._Localizacion = (brinoria.interficies.LocalizacionOpcion)1;
            this.ewlblMarca.AutoSize = true;
            this.ewlblMarca.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMarca.Location = new System.Drawing.Point(25, 55);
            this.ewlblMarca.Name = "ewlblMarca";
            this.ewlblMarca.Size = new System.Drawing.Size(177, 17);
            this.ewlblMarca.TabIndex = 2;
            this.ewlblMarca.Text = "Código de divisa de la tarifa:";
            // 
            // ewlblTarifa
            // 
            this.ewlblTarifa._Localizacion = (brinoria.interficies.LocalizacionOpcion)1;
            this.ewlblTarifa.AutoSize = true;
            this.ewlblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa.Location = new System.Drawing.Point(23, 17);
            this.ewlblTarifa.Name = "ewlblTarifa";
            this.ewlblTarifa.Size = new System.Drawing.Size(43, 17);
            this.ewlblTarifa.TabIndex = 0;
            this.ewlblTarifa.Text = "Tarifa:";
            // 
            // ewcmbTarifa
            // 
            this.ewcmbTarifa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTarifa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTarifa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTarifa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbTarifa.FormattingEnabled = true;
            this.ewcmbTarifa.Location = new System.Drawing.Point(93, 14);
            this.ewcmbTarifa.Name = "ewcmbTarifa";
            this.ewcmbTarifa.Size = new System.Drawing.Size(155, 28);
            this.ewcmbTarifa.TabIndex = 1;
            this.ewcmbTarifa.SelectedValueChanged += new System.EventHandler(this.ewcmbTarifa_SelectedValueChanged);
            // 
            // txtDecimales
            // 
            this.txtDecimales._ReadOnly = false;
            this.txtDecimales._SelectOnEntry = false;
            this.txtDecimales._Tooltip = "";
            this.txtDecimales.BackColor = System.Drawing.SystemColors.Window;
            this.txtDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDecimales.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDecimales.Location = new System.Drawing.Point(170, 85);
            this.txtDecimales.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.txtDecimales.Name = "txtDecimales";
            this.txtDecimales.Size = new System.Drawing.Size(80, 24);
            this.txtDecimales.TabIndex = 5;
            this.txtDecimales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDecimales.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDecimales.ValueChanged += new System.EventHandler(this.txtDecimales_ValueChanged);
            // 
            // txtMoneda
            // 
            this.txtMoneda._Alto_Despleg_Combo = 106;
            this.txtMoneda._Ancho_Despleg_Combo = 197;
            this.txtMoneda._AnchoCombo = 0;
            this.txtMoneda._Autoload_Mante_FirstValue = false;
            this.txtMoneda._CaracterAncho = ' ';
            this.txtMoneda._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtMoneda._ColumnasMultiLine")));
            this.txtMoneda._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMoneda._CrearManteSiCodigoNoExiste = true;
            this.txtMoneda._DescripcionError = "";
            this.txtMoneda._DescripcionOpcional = null;
            this.txtMoneda._EditMode = false;
            this.txtMoneda._EsOpcionalConfigUser = false;
            this.txtMoneda._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMoneda._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMoneda._ListaTodosCodigos")));
            this.txtMoneda._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtMoneda._Mostrar_Mensaje = true;
            this.txtMoneda._PermitirConfigUser = true;
            this.txtMoneda._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtMoneda._Tipo_Visual = (brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)0;
            this.txtMoneda._UsuarioPermiteConfigUser = false;
            this.txtMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMoneda.Location = new System.Drawing.Point(221, 51);
            this.txtMoneda.Margin = new System.Windows.Forms.Padding(2);
            this.txtMoneda.Name = "txtMoneda";
            this.txtMoneda.Size = new System.Drawing.Size(482, 25);
            this.txtMoneda.TabIndex = 3;
            this.txtMoneda._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtMoneda__Codigo_Cambiado);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = (brinoria.interficies.LocalizacionOpcion)1;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(25, 120);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(312, 17);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Precios para artículos que trabajan con talla y color:";
            // 
            // ewcmbTallaColor
            // 
            this.ewcmbTallaColor._DescripcionError = "";
            this.ewcmbTallaColor._DescripcionOpcional = null;
            this.ewcmbTallaColor._EditMode = false;
            this.ewcmbTallaColor._ErrorValidation = false;
            this.ewcmbTallaColor._EsOpcionalConfigUser = false;
            this.ewcmbTallaColor._Localizacion = (brinoria.interficies.LocalizacionOpcion)1;
            this.ewcmbTallaColor._PermitirConfigUser = true;
            this.ewcmbTallaColor._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTallaColor._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTallaColor._UsuarioPermiteConfigUser = false;
            this.ewcmbTallaColor.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTallaColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTallaColor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbTallaColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTallaColor.FormattingEnabled = true;
            this.ewcmbTallaColor.Location = new System.Drawing.Point(341, 116);
            this.ewcmbTallaColor.Name = "ewcmbTallaColor";
            this.ewcmbTallaColor.Size = new System.Drawing.Size(362, 28);
            this.ewcmbTallaColor.TabIndex = 8;
            this.ewcmbTallaColor.SelectedValueChanged += new System.EventHandler(this.ewcmbTallaColor_SelectedValueChanged);
            // 
            // inforadiPrecio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewcmbTallaColor);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.txtDecimales);
            this.Controls.Add(this.ewcmbTarifa);
            this.Controls.Add(this.ewlblTarifa);
            this.Controls.Add(this.txtMoneda);
            this.Controls.Add(this.ewlblMarca);
            this.Controls.Add(this.ewlblDecimales);
            this.Controls.Add(this.ewchkIVAIncluido);
            this.Name = "inforadiPrecio";
            this.Size = new System.Drawing.Size(721, 157);
            this.Load += new System.EventHandler(this.inforadiPrecio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimales)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewcheckbox ewchkIVAIncluido;
        private brinoria.objetos.ewlabel ewlblDecimales;
        private brinoria.objetos.ewlabel ewlblMarca;
        private brinoria.txtbox.UserControls.txtMoneda txtMoneda;
        private brinoria.objetos.ewlabel ewlblTarifa;
        private brinoria.objetos.ewcombobox ewcmbTarifa;
        private brinoria.objetos.ewnumericupdown txtDecimales;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcombobox ewcmbTallaColor;
    }
}

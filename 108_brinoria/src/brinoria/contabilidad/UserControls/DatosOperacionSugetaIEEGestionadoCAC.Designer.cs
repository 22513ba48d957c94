namespace brinoria.contabilidad.UserControls
{
    partial class DatosOperacionSugetaIEEGestionadoCAC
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewpanelFacturaOriginal = new brinoria.objetos.ewpanel();
            this.ewpanelFechaOper = new brinoria.objetos.ewpanel();
            this.chkIEExenta = new brinoria.objetos.ewcheckbox();
            this.ewpanelEjercicio = new brinoria.objetos.ewpanel();
            this.chkRegimenSuspensivo = new brinoria.objetos.ewcheckbox();
            this.ewdatetime1 = new brinoria.objetos.ewdatetime();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewlabelClaveIE = new brinoria.objetos.ewlabel();
            this.ewComboClaveIE = new brinoria.objetos.ewcombobox();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewnumericupdownCuotaIIEE = new brinoria.objetos.ewnumericupdown();
            this.ewlabelCuotaIIEE = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelFacturaOriginal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFacturaOriginal.SuspendLayout();
            this.ewpanelFechaOper.SuspendLayout();
            this.ewpanelEjercicio.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCuotaIIEE)).BeginInit();
            this.ewtablelayoutpanelFacturaOriginal.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelFacturaOriginal
            // 
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFechaOper);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelEjercicio);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFactura);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelFacturaOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFacturaOriginal.Location = new System.Drawing.Point(0, 26);
            this.ewpanelFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaOriginal.Name = "ewpanelFacturaOriginal";
            this.ewpanelFacturaOriginal.Size = new System.Drawing.Size(610, 261);
            this.ewpanelFacturaOriginal.TabIndex = 15;
            // 
            // ewpanelFechaOper
            // 
            this.ewpanelFechaOper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaOper.Controls.Add(this.chkIEExenta);
            this.ewpanelFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaOper.Location = new System.Drawing.Point(3, 66);
            this.ewpanelFechaOper.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaOper.Name = "ewpanelFechaOper";
            this.ewpanelFechaOper.Size = new System.Drawing.Size(604, 30);
            this.ewpanelFechaOper.TabIndex = 2;
            // 
            // chkIEExenta
            // 
            this.chkIEExenta._DescripcionError = "";
            this.chkIEExenta._DescripcionOpcional = null;
            this.chkIEExenta._EditMode = false;
            this.chkIEExenta._EsOpcionalConfigUser = false;
            this.chkIEExenta._GuardarEnSettings = false;
            this.chkIEExenta._OpcionConfiguracion = "";
            this.chkIEExenta._PermitirConfigUser = true;
            this.chkIEExenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkIEExenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkIEExenta._UsuarioPermiteConfigUser = false;
            this.chkIEExenta.AutoSize = true;
            this.chkIEExenta.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkIEExenta.Location = new System.Drawing.Point(10, 5);
            this.chkIEExenta.Name = "chkIEExenta";
            this.chkIEExenta.Size = new System.Drawing.Size(65, 21);
            this.chkIEExenta.TabIndex = 6;
            this.chkIEExenta.Text = "Exenta";
            this.chkIEExenta.UseVisualStyleBackColor = true;
            // 
            // ewpanelEjercicio
            // 
            this.ewpanelEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEjercicio.Controls.Add(this.chkRegimenSuspensivo);
            this.ewpanelEjercicio.Controls.Add(this.ewdatetime1);
            this.ewpanelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEjercicio.Location = new System.Drawing.Point(3, 99);
            this.ewpanelEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEjercicio.Name = "ewpanelEjercicio";
            this.ewpanelEjercicio.Size = new System.Drawing.Size(604, 30);
            this.ewpanelEjercicio.TabIndex = 3;
            // 
            // chkRegimenSuspensivo
            // 
            this.chkRegimenSuspensivo._DescripcionError = "";
            this.chkRegimenSuspensivo._DescripcionOpcional = null;
            this.chkRegimenSuspensivo._EditMode = false;
            this.chkRegimenSuspensivo._EsOpcionalConfigUser = false;
            this.chkRegimenSuspensivo._GuardarEnSettings = false;
            this.chkRegimenSuspensivo._OpcionConfiguracion = "";
            this.chkRegimenSuspensivo._PermitirConfigUser = true;
            this.chkRegimenSuspensivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkRegimenSuspensivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkRegimenSuspensivo._UsuarioPermiteConfigUser = false;
            this.chkRegimenSuspensivo.AutoSize = true;
            this.chkRegimenSuspensivo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRegimenSuspensivo.Location = new System.Drawing.Point(10, 5);
            this.chkRegimenSuspensivo.Name = "chkRegimenSuspensivo";
            this.chkRegimenSuspensivo.Size = new System.Drawing.Size(146, 21);
            this.chkRegimenSuspensivo.TabIndex = 6;
            this.chkRegimenSuspensivo.Text = "Régimen suspensivo";
            this.chkRegimenSuspensivo.UseVisualStyleBackColor = true;
            // 
            // ewdatetime1
            // 
            this.ewdatetime1._ErrorValidation = false;
            this.ewdatetime1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetime1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdatetime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetime1.Location = new System.Drawing.Point(113, 3);
            this.ewdatetime1.Name = "ewdatetime1";
            this.ewdatetime1.Size = new System.Drawing.Size(0, 24);
            this.ewdatetime1.TabIndex = 1;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewlabelClaveIE);
            this.ewpanelFactura.Controls.Add(this.ewComboClaveIE);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 1);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(604, 30);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewlabelClaveIE
            // 
            this.ewlabelClaveIE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelClaveIE.AutoSize = true;
            this.ewlabelClaveIE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelClaveIE.Location = new System.Drawing.Point(10, 5);
            this.ewlabelClaveIE.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.ewlabelClaveIE.Name = "ewlabelClaveIE";
            this.ewlabelClaveIE.Size = new System.Drawing.Size(148, 17);
            this.ewlabelClaveIE.TabIndex = 84;
            this.ewlabelClaveIE.Text = "Clave impuesto especial";
            // 
            // ewComboClaveIE
            // 
            this.ewComboClaveIE._DescripcionError = "";
            this.ewComboClaveIE._DescripcionOpcional = null;
            this.ewComboClaveIE._EditMode = false;
            this.ewComboClaveIE._ErrorValidation = false;
            this.ewComboClaveIE._EsOpcionalConfigUser = false;
            this.ewComboClaveIE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboClaveIE._PermitirConfigUser = true;
            this.ewComboClaveIE._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboClaveIE._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboClaveIE._UsuarioPermiteConfigUser = false;
            this.ewComboClaveIE.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboClaveIE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewComboClaveIE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboClaveIE.FormattingEnabled = true;
            this.ewComboClaveIE.Location = new System.Drawing.Point(225, 3);
            this.ewComboClaveIE.Name = "ewComboClaveIE";
            this.ewComboClaveIE.Size = new System.Drawing.Size(364, 24);
            this.ewComboClaveIE.TabIndex = 85;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaAsiento.Controls.Add(this.ewnumericupdownCuotaIIEE);
            this.ewpanelFechaAsiento.Controls.Add(this.ewlabelCuotaIIEE);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 33);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(604, 30);
            this.ewpanelFechaAsiento.TabIndex = 1;
            // 
            // ewnumericupdownCuotaIIEE
            // 
            this.ewnumericupdownCuotaIIEE._DescripcionError = "";
            this.ewnumericupdownCuotaIIEE._DescripcionOpcional = null;
            this.ewnumericupdownCuotaIIEE._EditMode = false;
            this.ewnumericupdownCuotaIIEE._ErrorValidation = false;
            this.ewnumericupdownCuotaIIEE._EsOpcionalConfigUser = false;
            this.ewnumericupdownCuotaIIEE._PermitirConfigUser = true;
            this.ewnumericupdownCuotaIIEE._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdownCuotaIIEE._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownCuotaIIEE._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownCuotaIIEE._ReadOnly = false;
            this.ewnumericupdownCuotaIIEE._SelectOnEntry = false;
            this.ewnumericupdownCuotaIIEE._Tooltip = "";
            this.ewnumericupdownCuotaIIEE._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownCuotaIIEE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownCuotaIIEE.Location = new System.Drawing.Point(225, 2);
            this.ewnumericupdownCuotaIIEE.Name = "ewnumericupdownCuotaIIEE";
            this.ewnumericupdownCuotaIIEE.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownCuotaIIEE.TabIndex = 28;
            this.ewnumericupdownCuotaIIEE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownCuotaIIEE.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelCuotaIIEE
            // 
            this.ewlabelCuotaIIEE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCuotaIIEE.AutoSize = true;
            this.ewlabelCuotaIIEE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuotaIIEE.Location = new System.Drawing.Point(10, 6);
            this.ewlabelCuotaIIEE.Name = "ewlabelCuotaIIEE";
            this.ewlabelCuotaIIEE.Size = new System.Drawing.Size(206, 17);
            this.ewlabelCuotaIIEE.TabIndex = 29;
            this.ewlabelCuotaIIEE.Text = "Cuota II.EE gestionado por la CAC";
            // 
            // ewtablelayoutpanelFacturaOriginal
            // 
            this.ewtablelayoutpanelFacturaOriginal.ColumnCount = 1;
            this.ewtablelayoutpanelFacturaOriginal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFacturaOriginal.Controls.Add(this.ewPanelTitulo, 0, 0);
            this.ewtablelayoutpanelFacturaOriginal.Controls.Add(this.ewpanelFacturaOriginal, 0, 1);
            this.ewtablelayoutpanelFacturaOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelFacturaOriginal.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFacturaOriginal.Name = "ewtablelayoutpanelFacturaOriginal";
            this.ewtablelayoutpanelFacturaOriginal.RowCount = 2;
            this.ewtablelayoutpanelFacturaOriginal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelFacturaOriginal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFacturaOriginal.Size = new System.Drawing.Size(610, 287);
            this.ewtablelayoutpanelFacturaOriginal.TabIndex = 32;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(200, 173);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Datos II.EE por CAC";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(610, 24);
            this.ewPanelTitulo.TabIndex = 16;
            this.ewPanelTitulo.TabStop = false;
            // 
            // DatosOperacionSugetaIEEGestionadoCAC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanelFacturaOriginal);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DatosOperacionSugetaIEEGestionadoCAC";
            this.Size = new System.Drawing.Size(610, 287);
            this.ewpanelFacturaOriginal.ResumeLayout(false);
            this.ewpanelFechaOper.ResumeLayout(false);
            this.ewpanelFechaOper.PerformLayout();
            this.ewpanelEjercicio.ResumeLayout(false);
            this.ewpanelEjercicio.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCuotaIIEE)).EndInit();
            this.ewtablelayoutpanelFacturaOriginal.ResumeLayout(false);
            this.ewPanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelFacturaOriginal;
        private brinoria.objetos.ewpanel ewpanelEjercicio;
        private brinoria.objetos.ewdatetime ewdatetime1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFacturaOriginal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewpanel ewpanelFechaOper;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewnumericupdown ewnumericupdownCuotaIIEE;
        private brinoria.objetos.ewlabel ewlabelCuotaIIEE;
        public brinoria.objetos.ewcheckbox chkIEExenta;
        public brinoria.objetos.ewcheckbox chkRegimenSuspensivo;
        private brinoria.objetos.ewlabel ewlabelClaveIE;
        public brinoria.objetos.ewcombobox ewComboClaveIE;
    }
}

namespace gardenix.factucert.Visual.UserControls
{
    partial class DatosAcuerdosFacturaVeriFactu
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
            this.ewToolTipDatos = new brinoria.objetos.ewToolTip();
            this.ewPanelTituloRegistroAcuerdos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAcuerdoFacturacion = new brinoria.objetos.ewpanel();
            this.ewlabelAcuerdoFacturacion = new brinoria.objetos.ewlabel();
            this.ewcmbAcuerdoFacturacion = new brinoria.objetos.ewcombobox();
            this.ewpanelAcuerdoSistemaInformatico = new brinoria.objetos.ewpanel();
            this.ewlabelAcuerdoSistemaInformatico = new brinoria.objetos.ewlabel();
            this.ewcmbAcuerdoSistemaInformatico = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloRegistroAcuerdos.SuspendLayout();
            this.ewpanelAcuerdoFacturacion.SuspendLayout();
            this.ewpanelAcuerdoSistemaInformatico.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloRegistroAcuerdos
            // 
            this.ewPanelTituloRegistroAcuerdos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRegistroAcuerdos._Panel.Name = "_Panel";
            this.ewPanelTituloRegistroAcuerdos._Panel.Size = new System.Drawing.Size(200, 113);
            this.ewPanelTituloRegistroAcuerdos._Panel.TabIndex = 1;
            this.ewPanelTituloRegistroAcuerdos._Titulo = "Registro de acuerdos";
            this.ewPanelTituloRegistroAcuerdos.AllowDrop = true;
            this.ewPanelTituloRegistroAcuerdos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloRegistroAcuerdos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRegistroAcuerdos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRegistroAcuerdos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRegistroAcuerdos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRegistroAcuerdos.Name = "ewPanelTituloRegistroAcuerdos";
            this.ewPanelTituloRegistroAcuerdos.Size = new System.Drawing.Size(541, 29);
            this.ewPanelTituloRegistroAcuerdos.TabIndex = 26;
            this.ewPanelTituloRegistroAcuerdos.TabStop = false;
            // 
            // ewpanelAcuerdoFacturacion
            // 
            this.ewpanelAcuerdoFacturacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelAcuerdoFacturacion.Controls.Add(this.ewlabelAcuerdoFacturacion);
            this.ewpanelAcuerdoFacturacion.Controls.Add(this.ewcmbAcuerdoFacturacion);
            this.ewpanelAcuerdoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelAcuerdoFacturacion.Location = new System.Drawing.Point(6, 32);
            this.ewpanelAcuerdoFacturacion.Name = "ewpanelAcuerdoFacturacion";
            this.ewpanelAcuerdoFacturacion.Size = new System.Drawing.Size(535, 33);
            this.ewpanelAcuerdoFacturacion.TabIndex = 27;
            // 
            // ewlabelAcuerdoFacturacion
            // 
            this.ewlabelAcuerdoFacturacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAcuerdoFacturacion.AutoSize = true;
            this.ewlabelAcuerdoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAcuerdoFacturacion.Location = new System.Drawing.Point(6, 6);
            this.ewlabelAcuerdoFacturacion.Name = "ewlabelAcuerdoFacturacion";
            this.ewlabelAcuerdoFacturacion.Size = new System.Drawing.Size(203, 17);
            this.ewlabelAcuerdoFacturacion.TabIndex = 0;
            this.ewlabelAcuerdoFacturacion.Text = "Registro acuerdo de facturación: ";
            // 
            // ewcmbAcuerdoFacturacion
            // 
            this.ewcmbAcuerdoFacturacion._DescripcionError = "";
            this.ewcmbAcuerdoFacturacion._DescripcionOpcional = null;
            this.ewcmbAcuerdoFacturacion._EditMode = false;
            this.ewcmbAcuerdoFacturacion._ErrorValidation = false;
            this.ewcmbAcuerdoFacturacion._EsOpcionalConfigUser = false;
            this.ewcmbAcuerdoFacturacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbAcuerdoFacturacion._PermitirConfigUser = true;
            this.ewcmbAcuerdoFacturacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbAcuerdoFacturacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbAcuerdoFacturacion._UsuarioPermiteConfigUser = false;
            this.ewcmbAcuerdoFacturacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbAcuerdoFacturacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbAcuerdoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbAcuerdoFacturacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbAcuerdoFacturacion.FormattingEnabled = true;
            this.ewcmbAcuerdoFacturacion.Location = new System.Drawing.Point(220, 3);
            this.ewcmbAcuerdoFacturacion.Name = "ewcmbAcuerdoFacturacion";
            this.ewcmbAcuerdoFacturacion.Size = new System.Drawing.Size(188, 24);
            this.ewcmbAcuerdoFacturacion.TabIndex = 3;
            // 
            // ewpanelAcuerdoSistemaInformatico
            // 
            this.ewpanelAcuerdoSistemaInformatico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelAcuerdoSistemaInformatico.Controls.Add(this.ewlabelAcuerdoSistemaInformatico);
            this.ewpanelAcuerdoSistemaInformatico.Controls.Add(this.ewcmbAcuerdoSistemaInformatico);
            this.ewpanelAcuerdoSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelAcuerdoSistemaInformatico.Location = new System.Drawing.Point(6, 70);
            this.ewpanelAcuerdoSistemaInformatico.Name = "ewpanelAcuerdoSistemaInformatico";
            this.ewpanelAcuerdoSistemaInformatico.Size = new System.Drawing.Size(535, 33);
            this.ewpanelAcuerdoSistemaInformatico.TabIndex = 28;
            // 
            // ewlabelAcuerdoSistemaInformatico
            // 
            this.ewlabelAcuerdoSistemaInformatico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAcuerdoSistemaInformatico.AutoSize = true;
            this.ewlabelAcuerdoSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAcuerdoSistemaInformatico.Location = new System.Drawing.Point(6, 7);
            this.ewlabelAcuerdoSistemaInformatico.Name = "ewlabelAcuerdoSistemaInformatico";
            this.ewlabelAcuerdoSistemaInformatico.Size = new System.Drawing.Size(178, 17);
            this.ewlabelAcuerdoSistemaInformatico.TabIndex = 0;
            this.ewlabelAcuerdoSistemaInformatico.Text = "Acuerdo sistema informático:";
            // 
            // ewcmbAcuerdoSistemaInformatico
            // 
            this.ewcmbAcuerdoSistemaInformatico._DescripcionError = "";
            this.ewcmbAcuerdoSistemaInformatico._DescripcionOpcional = null;
            this.ewcmbAcuerdoSistemaInformatico._EditMode = false;
            this.ewcmbAcuerdoSistemaInformatico._ErrorValidation = false;
            this.ewcmbAcuerdoSistemaInformatico._EsOpcionalConfigUser = false;
            this.ewcmbAcuerdoSistemaInformatico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbAcuerdoSistemaInformatico._PermitirConfigUser = true;
            this.ewcmbAcuerdoSistemaInformatico._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbAcuerdoSistemaInformatico._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbAcuerdoSistemaInformatico._UsuarioPermiteConfigUser = false;
            this.ewcmbAcuerdoSistemaInformatico.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbAcuerdoSistemaInformatico.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbAcuerdoSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbAcuerdoSistemaInformatico.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbAcuerdoSistemaInformatico.FormattingEnabled = true;
            this.ewcmbAcuerdoSistemaInformatico.Location = new System.Drawing.Point(220, 5);
            this.ewcmbAcuerdoSistemaInformatico.Name = "ewcmbAcuerdoSistemaInformatico";
            this.ewcmbAcuerdoSistemaInformatico.Size = new System.Drawing.Size(188, 24);
            this.ewcmbAcuerdoSistemaInformatico.TabIndex = 5;
            // 
            // DatosAcuerdosFacturaVeriFactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloRegistroAcuerdos);
            this.Controls.Add(this.ewpanelAcuerdoSistemaInformatico);
            this.Controls.Add(this.ewpanelAcuerdoFacturacion);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DatosAcuerdosFacturaVeriFactu";
            this.Size = new System.Drawing.Size(558, 119);
            this.ewPanelTituloRegistroAcuerdos.ResumeLayout(false);
            this.ewpanelAcuerdoFacturacion.ResumeLayout(false);
            this.ewpanelAcuerdoFacturacion.PerformLayout();
            this.ewpanelAcuerdoSistemaInformatico.ResumeLayout(false);
            this.ewpanelAcuerdoSistemaInformatico.PerformLayout();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRegistroAcuerdos;
        private brinoria.objetos.ewpanel ewpanelAcuerdoFacturacion;
        private brinoria.objetos.ewlabel ewlabelAcuerdoFacturacion;
        private brinoria.objetos.ewcombobox ewcmbAcuerdoFacturacion;
        private brinoria.objetos.ewpanel ewpanelAcuerdoSistemaInformatico;
        private brinoria.objetos.ewlabel ewlabelAcuerdoSistemaInformatico;
        private brinoria.objetos.ewcombobox ewcmbAcuerdoSistemaInformatico;
    }
}

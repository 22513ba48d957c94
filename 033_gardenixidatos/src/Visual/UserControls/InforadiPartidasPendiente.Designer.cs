namespace gardenix.idatos.Visual.UserControls
{
    partial class InforadiPartidasPendiente
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewcmbCalculoTablaAmortizacion = new brinoria.objetos.ewcombobox();
            this.ewlblCalculoTablaAmortizacion = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewcmbCalculoTablaAmortizacion
            // 
            this.ewcmbCalculoTablaAmortizacion._DescripcionError = "";
            this.ewcmbCalculoTablaAmortizacion._DescripcionOpcional = null;
            this.ewcmbCalculoTablaAmortizacion._EditMode = false;
            this.ewcmbCalculoTablaAmortizacion._ErrorValidation = false;
            this.ewcmbCalculoTablaAmortizacion._EsOpcionalConfigUser = false;
            this.ewcmbCalculoTablaAmortizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.WebMap;
            this.ewcmbCalculoTablaAmortizacion._PermitirConfigUser = true;
            this.ewcmbCalculoTablaAmortizacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbCalculoTablaAmortizacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbCalculoTablaAmortizacion._UsuarioPermiteConfigUser = false;
            this.ewcmbCalculoTablaAmortizacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbCalculoTablaAmortizacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbCalculoTablaAmortizacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbCalculoTablaAmortizacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbCalculoTablaAmortizacion.FormattingEnabled = true;
            this.ewcmbCalculoTablaAmortizacion.Location = new System.Drawing.Point(349, 12);
            this.ewcmbCalculoTablaAmortizacion.Name = "ewcmbCalculoTablaAmortizacion";
            this.ewcmbCalculoTablaAmortizacion.Size = new System.Drawing.Size(313, 24);
            this.ewcmbCalculoTablaAmortizacion.TabIndex = 15;
            this.ewcmbCalculoTablaAmortizacion.SelectedIndexChanged += new System.EventHandler(this.ewcmbCalculoTablaAmortizacion_SelectedIndexChanged);
            // 
            // ewlblCalculoTablaAmortizacion
            // 
            this.ewlblCalculoTablaAmortizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.WebMap;
            this.ewlblCalculoTablaAmortizacion.AutoSize = true;
            this.ewlblCalculoTablaAmortizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCalculoTablaAmortizacion.Location = new System.Drawing.Point(25, 15);
            this.ewlblCalculoTablaAmortizacion.Name = "ewlblCalculoTablaAmortizacion";
            this.ewlblCalculoTablaAmortizacion.Size = new System.Drawing.Size(162, 17);
            this.ewlblCalculoTablaAmortizacion.TabIndex = 14;
            this.ewlblCalculoTablaAmortizacion.Text = "Cálculo importe pendiente";
            // 
            // InforadiPartidasPendiente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewcmbCalculoTablaAmortizacion);
            this.Controls.Add(this.ewlblCalculoTablaAmortizacion);
            this.Name = "InforadiPartidasPendiente";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewcombobox ewcmbCalculoTablaAmortizacion;
        private brinoria.objetos.ewlabel ewlblCalculoTablaAmortizacion;
    }
}

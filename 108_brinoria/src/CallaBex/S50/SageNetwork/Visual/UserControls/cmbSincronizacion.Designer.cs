namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    partial class cmbSincronizacion
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            this.cmbComboDatos = new brinoria.objetos.ewcombobox();
            this.SuspendLayout();
            // 
            // cmbComboDatos
            // 
            this.cmbComboDatos._DescripcionError = "";
            this.cmbComboDatos._DescripcionOpcional = null;
            this.cmbComboDatos._EditMode = false;
            this.cmbComboDatos._ErrorValidation = false;
            this.cmbComboDatos._EsOpcionalConfigUser = false;
            this.cmbComboDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbComboDatos._PermitirConfigUser = true;
            this.cmbComboDatos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbComboDatos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbComboDatos._UsuarioPermiteConfigUser = false;
            this.cmbComboDatos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbComboDatos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComboDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbComboDatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbComboDatos.FormattingEnabled = true;
            this.cmbComboDatos.Location = new System.Drawing.Point(8, 3);
            this.cmbComboDatos.Name = "cmbComboDatos";
            this.cmbComboDatos.Size = new System.Drawing.Size(165, 24);
            this.cmbComboDatos.TabIndex = 71;
            // 
            // cmbSincronizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbComboDatos);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "cmbSincronizacion";
            this.Size = new System.Drawing.Size(184, 31);
            this.ResumeLayout(false);

        }

        #endregion

        protected brinoria.objetos.ewcombobox cmbComboDatos;
    }
}

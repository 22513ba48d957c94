namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiEjercAmort : inforadiBase
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Libere los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si debe desecharse de los recursos administrados; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewcmbEjercicio = new brinoria.objetos.ewcombobox();
            this.ewlblEjercicio = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewcmbEjercicio
            // 
            this.ewcmbEjercicio._DescripcionError = "";
            this.ewcmbEjercicio._DescripcionOpcional = null;
            this.ewcmbEjercicio._EditMode = false;
            this.ewcmbEjercicio._ErrorValidation = false;
            this.ewcmbEjercicio._EsOpcionalConfigUser = false;
            this.ewcmbEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.WebMap;
            this.ewcmbEjercicio._PermitirConfigUser = true;
            this.ewcmbEjercicio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbEjercicio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbEjercicio._UsuarioPermiteConfigUser = false;
            this.ewcmbEjercicio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbEjercicio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbEjercicio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbEjercicio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbEjercicio.FormattingEnabled = true;
            this.ewcmbEjercicio.Location = new System.Drawing.Point(95, 15);
            this.ewcmbEjercicio.Name = "ewcmbEjercicio";
            this.ewcmbEjercicio.Size = new System.Drawing.Size(155, 24);
            this.ewcmbEjercicio.TabIndex = 8;
            this.ewcmbEjercicio.SelectedValueChanged += new System.EventHandler(this.ewcmbEjercicio_SelectedValueChanged);
            // 
            // ewlblEjercicio
            // 
            this.ewlblEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.WebMap;
            this.ewlblEjercicio.AutoSize = true;
            this.ewlblEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEjercicio.Location = new System.Drawing.Point(25, 18);
            this.ewlblEjercicio.Name = "ewlblEjercicio";
            this.ewlblEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewlblEjercicio.TabIndex = 7;
            this.ewlblEjercicio.Text = "Ejercicio:";
            // 
            // inforadiEjercAmort
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewcmbEjercicio);
            this.Controls.Add(this.ewlblEjercicio);
            this.Name = "inforadiEjercAmort";
            this.Size = new System.Drawing.Size(720, 90);
            this.Load += new System.EventHandler(this.inforadiEjercAmort_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewcombobox ewcmbEjercicio;
        private brinoria.objetos.ewlabel ewlblEjercicio;
    }
}

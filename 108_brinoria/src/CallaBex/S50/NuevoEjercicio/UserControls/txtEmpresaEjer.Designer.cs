// Written from its callers (AsistenteDatosDetalle): the designer part of the company filter.
namespace CallaBex.S50.NuevoEjercicio.UserControls {
    partial class txtEmpresaEjer {
        /// <summary>
        ///  Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent() {
            this.ewLabelEmpresa = new brinoria.objetos.ewlabel();
            this.ewcomboEmpresa = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // ewLabelEmpresa
            // 
            this.ewLabelEmpresa.AutoSize = true;
            this.ewLabelEmpresa.Location = new System.Drawing.Point(5, 4);
            this.ewLabelEmpresa.Name = "ewLabelEmpresa";
            this.ewLabelEmpresa.Size = new System.Drawing.Size(60, 17);
            this.ewLabelEmpresa.TabIndex = 0;
            this.ewLabelEmpresa.Text = "Empresa";
            // 
            // ewcomboEmpresa
            // 
            this.ewcomboEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboEmpresa.Location = new System.Drawing.Point(75, 0);
            this.ewcomboEmpresa.Name = "ewcomboEmpresa";
            this.ewcomboEmpresa.Size = new System.Drawing.Size(80, 24);
            this.ewcomboEmpresa.TabIndex = 1;
            // 
            // txtEmpresaEjer
            // 
            this.Controls.Add(this.ewLabelEmpresa);
            this.Controls.Add(this.ewcomboEmpresa);
            this.Name = "txtEmpresaEjer";
            this.Size = new System.Drawing.Size(271, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelEmpresa;
        private System.Windows.Forms.ComboBox ewcomboEmpresa;
    }
}

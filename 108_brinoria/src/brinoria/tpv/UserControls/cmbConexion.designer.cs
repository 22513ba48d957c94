namespace brinoria.tpv.UserControls
{
    partial class cmbConexion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbImpresora = new brinoria.objetos.ewlabel();
            this.cmbTipoConexion = new brinoria.objetos.ewcombobox();
            this.SuspendLayout();
            // 
            // lbImpresora
            // 
            this.lbImpresora.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lbImpresora.Location = new System.Drawing.Point(96, 3);
            this.lbImpresora.Name = "lbImpresora";
            this.lbImpresora.Size = new System.Drawing.Size(290, 21);
            this.lbImpresora.TabIndex = 3;
            // 
            // cmbTipoConexion
            // 
            this.cmbTipoConexion._ErrorValidation = false;
            this.cmbTipoConexion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoConexion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoConexion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoConexion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoConexion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbTipoConexion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoConexion.FormattingEnabled = true;
            this.cmbTipoConexion.Location = new System.Drawing.Point(0, 0);
            this.cmbTipoConexion.Name = "cmbTipoConexion";
            this.cmbTipoConexion.Size = new System.Drawing.Size(92, 24);
            this.cmbTipoConexion.TabIndex = 0;
            this.cmbTipoConexion.SelectedIndexChanged += new System.EventHandler(this.cmbTipoConexion_SelectedIndexChanged);
            // 
            // cmbConexion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lbImpresora);
            this.Controls.Add(this.cmbTipoConexion);
            this.Name = "cmbConexion";
            this.Size = new System.Drawing.Size(402, 22);
            this.ResumeLayout(false);

        }

        #endregion

        public brinoria.objetos.ewcombobox cmbTipoConexion;
        public brinoria.objetos.ewlabel lbImpresora;



    }
}

namespace Instalador.UserControls
{
    partial class LiveUpdate
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblComproba = new System.Windows.Forms.Label();
            this.lblDescarga = new System.Windows.Forms.Label();
            this.lblInstala = new System.Windows.Forms.Label();
            this.ewLblTitulo = new System.Windows.Forms.Label();
            this.txtHoraInstala = new Instalador.UserControls.txtHoras();
            this.txtHorasDescarga = new Instalador.UserControls.txtHoras();
            this.txtHoraComproba = new Instalador.UserControls.txtHoras();
            this.cmbTipoActua = new System.Windows.Forms.ComboBox();
            this.lblTipoActualizacion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblComproba
            // 
            this.lblComproba.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComproba.Location = new System.Drawing.Point(2, 86);
            this.lblComproba.Name = "lblComproba";
            this.lblComproba.Size = new System.Drawing.Size(285, 26);
            this.lblComproba.TabIndex = 59;
            this.lblComproba.Text = "Comprobar actualizaciones disponibles";
            // 
            // lblDescarga
            // 
            this.lblDescarga.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescarga.Location = new System.Drawing.Point(2, 116);
            this.lblDescarga.Name = "lblDescarga";
            this.lblDescarga.Size = new System.Drawing.Size(299, 26);
            this.lblDescarga.TabIndex = 61;
            this.lblDescarga.Text = "Descarga de actualizaciones disponibles";
            // 
            // lblInstala
            // 
            this.lblInstala.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstala.Location = new System.Drawing.Point(2, 146);
            this.lblInstala.Name = "lblInstala";
            this.lblInstala.Size = new System.Drawing.Size(197, 26);
            this.lblInstala.TabIndex = 63;
            this.lblInstala.Text = "Instalación actualizaciones";
            // 
            // ewLblTitulo
            // 
            this.ewLblTitulo.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLblTitulo.Name = "ewLblTitulo";
            this.ewLblTitulo.Size = new System.Drawing.Size(504, 48);
            this.ewLblTitulo.TabIndex = 56;
            this.ewLblTitulo.Text = "Configuración actualizaciones de Sage";
            // 
            // txtHoraInstala
            // 
            this.txtHoraInstala._Tipo = "";
            this.txtHoraInstala.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtHoraInstala.Location = new System.Drawing.Point(251, 137);
            this.txtHoraInstala.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtHoraInstala.Name = "txtHoraInstala";
            this.txtHoraInstala.Size = new System.Drawing.Size(136, 33);
            this.txtHoraInstala.TabIndex = 64;
            // 
            // txtHorasDescarga
            // 
            this.txtHorasDescarga._Tipo = "";
            this.txtHorasDescarga.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtHorasDescarga.Location = new System.Drawing.Point(251, 108);
            this.txtHorasDescarga.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtHorasDescarga.Name = "txtHorasDescarga";
            this.txtHorasDescarga.Size = new System.Drawing.Size(143, 32);
            this.txtHorasDescarga.TabIndex = 62;
            // 
            // txtHoraComproba
            // 
            this.txtHoraComproba._Tipo = "";
            this.txtHoraComproba.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtHoraComproba.Location = new System.Drawing.Point(251, 79);
            this.txtHoraComproba.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtHoraComproba.Name = "txtHoraComproba";
            this.txtHoraComproba.Size = new System.Drawing.Size(181, 31);
            this.txtHoraComproba.TabIndex = 60;
            // 
            // cmbTipoActua
            // 
            this.cmbTipoActua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoActua.FormattingEnabled = true;
            this.cmbTipoActua.Location = new System.Drawing.Point(251, 52);
            this.cmbTipoActua.Name = "cmbTipoActua";
            this.cmbTipoActua.Size = new System.Drawing.Size(128, 25);
            this.cmbTipoActua.TabIndex = 58;
            this.cmbTipoActua.SelectedValueChanged += new System.EventHandler(this.cmbTipoActua_SelectedValueChanged);
            // 
            // lblTipoActualizacion
            // 
            this.lblTipoActualizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipoActualizacion.Location = new System.Drawing.Point(3, 52);
            this.lblTipoActualizacion.Name = "lblTipoActualizacion";
            this.lblTipoActualizacion.Size = new System.Drawing.Size(166, 26);
            this.lblTipoActualizacion.TabIndex = 57;
            this.lblTipoActualizacion.Text = "Tipo actualización";
            // 
            // LiveUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTipoActualizacion);
            this.Controls.Add(this.cmbTipoActua);
            this.Controls.Add(this.ewLblTitulo);
            this.Controls.Add(this.txtHoraInstala);
            this.Controls.Add(this.txtHorasDescarga);
            this.Controls.Add(this.txtHoraComproba);
            this.Controls.Add(this.lblInstala);
            this.Controls.Add(this.lblDescarga);
            this.Controls.Add(this.lblComproba);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LiveUpdate";
            this.Size = new System.Drawing.Size(618, 207);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblComproba;
        private System.Windows.Forms.Label lblDescarga;
        private System.Windows.Forms.Label lblInstala;
        private txtHoras txtHoraComproba;
        private txtHoras txtHorasDescarga;
        private txtHoras txtHoraInstala;
        private System.Windows.Forms.Label ewLblTitulo;
        private System.Windows.Forms.ComboBox cmbTipoActua;
        private System.Windows.Forms.Label lblTipoActualizacion;
    }
}

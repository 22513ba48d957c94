namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineComunicaciones
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.UserControls.EmailConfig _oEmailConfig;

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
            this._oEmailConfig = new brinoria.objetos.UserControls.EmailConfig();
            this.SuspendLayout();
            // 
            // _oEmailConfig
            // 
            this._oEmailConfig._Email = "";
            this._oEmailConfig._Firma = "";
            this._oEmailConfig._Nombre = "";
            this._oEmailConfig._Password = "";
            this._oEmailConfig._ReadOnly = false;
            this._oEmailConfig._Requiere_Autentificacion = false;
            this._oEmailConfig._ServerPort = 0;
            this._oEmailConfig._Servidor_SMTP = "";
            this._oEmailConfig._SubRutaFirmas = "inforaut\\";
            this._oEmailConfig._Usar_Cifrado = false;
            this._oEmailConfig._Usuario = "";
            this._oEmailConfig.AutoSize = true;
            this._oEmailConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oEmailConfig.Location = new System.Drawing.Point(3, 3);
            this._oEmailConfig.MinimumSize = new System.Drawing.Size(550, 318);
            this._oEmailConfig.Name = "_oEmailConfig";
            this._oEmailConfig.Size = new System.Drawing.Size(565, 324);
            this._oEmailConfig.TabIndex = 0;
            // 
            // ConfigOfflineComunicaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oEmailConfig);
            this.Name = "ConfigOfflineComunicaciones";
            this.Size = new System.Drawing.Size(994, 361);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineEnvioPaso3
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewtextLog = new brinoria.objetos.ewtextbox();
            this.btLog = new brinoria.objetos.ewbutton();
            this.lblProgreso = new brinoria.objetos.ewlabel();
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.SuspendLayout();
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Ano;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(98, 32);
            this.ewLabelConf.TabIndex = 1;
            this.ewLabelConf.Text = "Proceso";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Ano;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(18, 71);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(746, 24);
            this.ewLabelTitulo.TabIndex = 6;
            this.ewLabelTitulo.Text = "Pulse el botón Ejecutar para realizar el envío de datos:";
            // 
            // ewtextLog
            // 
            this.ewtextLog._CanChangeStyle = false;
            this.ewtextLog._DescripcionError = "";
            this.ewtextLog._DescripcionOpcional = null;
            this.ewtextLog._EditMode = false;
            this.ewtextLog._ErrorValidation = false;
            this.ewtextLog._EsOpcionalConfigUser = false;
            this.ewtextLog._NoMostrarTecladoTactil = false;
            this.ewtextLog._PasswordChar = '\0';
            this.ewtextLog._PermitirConfigUser = true;
            this.ewtextLog._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextLog._SoloNumeros = false;
            this.ewtextLog._Tactil_Teclat_Numeric = false;
            this.ewtextLog._Tooltip = "";
            this.ewtextLog._UsuarioPermiteConfigUser = false;
            this.ewtextLog.Enabled = false;
            this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextLog.Location = new System.Drawing.Point(43, 110);
            this.ewtextLog.Multiline = true;
            this.ewtextLog.Name = "ewtextLog";
            this.ewtextLog.ReadOnly = true;
            this.ewtextLog.Size = new System.Drawing.Size(674, 357);
            this.ewtextLog.TabIndex = 8;
            // 
            // btLog
            // 
            this.btLog._Localizacion = brinoria.interficies.LocalizacionOpcion.Ano;
            this.btLog._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btLog._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btLog._Tooltip = "";
            this.btLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btLog.Location = new System.Drawing.Point(58, 482);
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(165, 26);
            this.btLog.TabIndex = 9;
            this.btLog.Text = "Registro comunicaciones";
            this.btLog.UseVisualStyleBackColor = true;
            this.btLog.Click += new System.EventHandler(this.btLog_Click);
            // 
            // lblProgreso
            // 
            this.lblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.Ano;
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProgreso.Location = new System.Drawing.Point(40, 521);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(746, 24);
            this.lblProgreso.TabIndex = 15;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new System.Drawing.Point(39, 548);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(832, 32);
            this.ewProgressBar.TabIndex = 14;
            // 
            // AsistenteOfflineEnvioPaso3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.btLog);
            this.Controls.Add(this.ewtextLog);
            this.Controls.Add(this.ewLabelTitulo);
            this.Controls.Add(this.ewLabelConf);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineEnvioPaso3";
            this.Size = new System.Drawing.Size(927, 620);
            this.Enter += new System.EventHandler(this.AsistenteOfflineEnvioPaso3_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewtextbox ewtextLog;
        private brinoria.objetos.ewbutton btLog;
        private brinoria.objetos.ewlabel lblProgreso;
        private brinoria.objetos.ewprogressbar ewProgressBar;
    }
}

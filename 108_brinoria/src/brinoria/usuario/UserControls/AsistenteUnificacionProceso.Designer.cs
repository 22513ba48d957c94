namespace brinoria.usuario.UserControls
{
    partial class AsistenteUnificacionProceso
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

        #region Código generado por el diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.usuario.UserControls.AsistenteUnificacionProceso));
            this.lblFileLog = new System.Windows.Forms.Label();
            this.lblFicheroRegistro = new brinoria.objetos.ewlabel();
            this.ewtextLog = new brinoria.objetos.ewtextbox();
            this.lblInicio = new brinoria.objetos.ewlabel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblUnifica = new brinoria.objetos.ewlabel();
            this.lblUnifica2 = new brinoria.objetos.ewlabel();
            this.chNuevoUsuario = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblFileLog
            // 
            this.lblFileLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileLog.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblFileLog.Location = new System.Drawing.Point(13, 407);
            this.lblFileLog.Name = "lblFileLog";
            this.lblFileLog.Size = new System.Drawing.Size(586, 40);
            this.lblFileLog.TabIndex = 37;
            this.lblFileLog.Text = "Fichero log";
            this.lblFileLog.Click += new System.EventHandler(this.lblFileLog_Click);
            // 
            // lblFicheroRegistro
            // 
            this.lblFicheroRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFicheroRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFicheroRegistro.Location = new System.Drawing.Point(13, 383);
            this.lblFicheroRegistro.Name = "lblFicheroRegistro";
            this.lblFicheroRegistro.Size = new System.Drawing.Size(232, 24);
            this.lblFicheroRegistro.TabIndex = 36;
            this.lblFicheroRegistro.Text = "Fichero registro:";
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
            this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextLog.Location = new System.Drawing.Point(17, 78);
            this.ewtextLog.Multiline = true;
            this.ewtextLog.Name = "ewtextLog";
            this.ewtextLog.ReadOnly = true;
            this.ewtextLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextLog.Size = new System.Drawing.Size(722, 294);
            this.ewtextLog.TabIndex = 34;
            this.ewtextLog.TabStop = false;
            // 
            // lblInicio
            // 
            this.lblInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInicio.AutoSize = true;
            this.lblInicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInicio.Location = new System.Drawing.Point(14, -25);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new System.Drawing.Size(360, 17);
            this.lblInicio.TabIndex = 33;
            this.lblInicio.Text = "Pulse el botón Ejecutar para iniciar el proceso de migración:";
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(11, -78);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(419, 25);
            this.lblTitulo.TabIndex = 32;
            this.lblTitulo.Text = "Migración de Add-on Comunicaciones Offline";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(11, 15);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(98, 32);
            this.ewLabelConf.TabIndex = 38;
            this.ewLabelConf.Text = "Proceso";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(15, 51);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(238, 24);
            this.ewlabel1.TabIndex = 39;
            this.ewlabel1.Text = "Pulse finalizar para ejecutar el proceso:";
            // 
            // lblUnifica
            // 
            this.lblUnifica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUnifica.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnifica.Location = new System.Drawing.Point(15, 447);
            this.lblUnifica.Name = "lblUnifica";
            this.lblUnifica.Size = new System.Drawing.Size(724, 51);
            this.lblUnifica.TabIndex = 40;
            this.lblUnifica.Text = resources.GetString("lblUnifica.Text");
            // 
            // lblUnifica2
            // 
            this.lblUnifica2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUnifica2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnifica2.Location = new System.Drawing.Point(205, 464);
            this.lblUnifica2.Name = "lblUnifica2";
            this.lblUnifica2.Size = new System.Drawing.Size(132, 24);
            this.lblUnifica2.TabIndex = 41;
            this.lblUnifica2.Text = "Crear nuevo usuario";
            // 
            // chNuevoUsuario
            // 
            this.chNuevoUsuario.AutoSize = true;
            this.chNuevoUsuario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chNuevoUsuario.Location = new System.Drawing.Point(18, 490);
            this.chNuevoUsuario.Name = "chNuevoUsuario";
            this.chNuevoUsuario.Size = new System.Drawing.Size(145, 21);
            this.chNuevoUsuario.TabIndex = 42;
            this.chNuevoUsuario.Text = "Crear usuario nuevo";
            this.chNuevoUsuario.UseVisualStyleBackColor = true;
            this.chNuevoUsuario.Click += new System.EventHandler(this.chNuevoUsuario_Click);
            // 
            // AsistenteUnificacionProceso
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chNuevoUsuario);
            this.Controls.Add(this.lblUnifica2);
            this.Controls.Add(this.lblUnifica);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.lblFileLog);
            this.Controls.Add(this.lblFicheroRegistro);
            this.Controls.Add(this.ewtextLog);
            this.Controls.Add(this.lblInicio);
            this.Controls.Add(this.lblTitulo);
            this.Name = "AsistenteUnificacionProceso";
            this.Size = new System.Drawing.Size(771, 548);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFileLog;
        private objetos.ewlabel lblFicheroRegistro;
        private objetos.ewtextbox ewtextLog;
        private objetos.ewlabel lblInicio;
        private objetos.ewlabel lblTitulo;
        private objetos.ewlabel ewLabelConf;
        private objetos.ewlabel ewlabel1;
        private objetos.ewlabel lblUnifica;
        private objetos.ewlabel lblUnifica2;
        private System.Windows.Forms.CheckBox chNuevoUsuario;
    }
}

namespace gardenix.imexasi.Visual.Forms
{
    partial class frmISVExportacion
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmISVExportacion));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ewPanelTituloRutaExportacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.buttonFolder = new brinoria.objetos.ewbutton();
            this.ewtbFileToSave = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloInfo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtextboxInformacion = new brinoria.objetos.ewtextbox();
            this.ewcheckboxAsientosExportados = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxAdap_AsiC = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloRutaExportacion._Panel.SuspendLayout();
            this.ewPanelTituloRutaExportacion.SuspendLayout();
            this.ewPanelTituloInfo._Panel.SuspendLayout();
            this.ewPanelTituloInfo.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(465, 462);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(486, 462);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(340, 462);
            // 
            // ewPanelTituloRutaExportacion
            // 
            this.ewPanelTituloRutaExportacion.AllowDrop = true;
            // 
            // ewPanelTituloRutaExportacion._Panel
            // 
            this.ewPanelTituloRutaExportacion._Panel.AllowDrop = true;
            this.ewPanelTituloRutaExportacion._Panel.Controls.Add(this.buttonFolder);
            this.ewPanelTituloRutaExportacion._Panel.Controls.Add(this.ewtbFileToSave);
            this.ewPanelTituloRutaExportacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRutaExportacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloRutaExportacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRutaExportacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloRutaExportacion._Panel.Name = "_Panel";
            this.ewPanelTituloRutaExportacion._Panel.Size = new System.Drawing.Size(576, 60);
            this.ewPanelTituloRutaExportacion._Panel.TabIndex = 1;
            this.ewPanelTituloRutaExportacion._Titulo = "Ruta de exportación";
            this.ewPanelTituloRutaExportacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRutaExportacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRutaExportacion.Location = new System.Drawing.Point(9, 306);
            this.ewPanelTituloRutaExportacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRutaExportacion.Name = "ewPanelTituloRutaExportacion";
            this.ewPanelTituloRutaExportacion.Size = new System.Drawing.Size(576, 60);
            this.ewPanelTituloRutaExportacion.TabIndex = 4;
            // 
            // buttonFolder
            // 
            this.buttonFolder._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.buttonFolder._PropiedadesDeEstilos._AplicarEstilos = false;
            this.buttonFolder._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.buttonFolder._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.buttonFolder._Tooltip = "";
            this.buttonFolder.Font = new System.Drawing.Font("Arial", 9.5F);
            this.buttonFolder.Location = new System.Drawing.Point(545, 32);
            this.buttonFolder.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(20, 20);
            this.buttonFolder.TabIndex = 16;
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // ewtbFileToSave
            // 
            this.ewtbFileToSave._CanChangeStyle = false;
            this.ewtbFileToSave._DescripcionError = "";
            this.ewtbFileToSave._DescripcionOpcional = null;
            this.ewtbFileToSave._EditMode = false;
            this.ewtbFileToSave._ErrorValidation = false;
            this.ewtbFileToSave._EsOpcionalConfigUser = false;
            this.ewtbFileToSave._NoMostrarTecladoTactil = false;
            this.ewtbFileToSave._PasswordChar = '\0';
            this.ewtbFileToSave._PermitirConfigUser = true;
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbFileToSave._SoloNumeros = false;
            this.ewtbFileToSave._Tactil_Teclat_Numeric = false;
            this.ewtbFileToSave._Tooltip = "";
            this.ewtbFileToSave._UsuarioPermiteConfigUser = false;
            this.ewtbFileToSave.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbFileToSave.Location = new System.Drawing.Point(13, 31);
            this.ewtbFileToSave.Name = "ewtbFileToSave";
            this.ewtbFileToSave.Size = new System.Drawing.Size(521, 22);
            this.ewtbFileToSave.TabIndex = 15;
            // 
            // ewPanelTituloInfo
            // 
            this.ewPanelTituloInfo.AllowDrop = true;
            // 
            // ewPanelTituloInfo._Panel
            // 
            this.ewPanelTituloInfo._Panel.AllowDrop = true;
            this.ewPanelTituloInfo._Panel.Controls.Add(this.ewtextboxInformacion);
            this.ewPanelTituloInfo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloInfo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloInfo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInfo._Panel.Name = "_Panel";
            this.ewPanelTituloInfo._Panel.Padding = new System.Windows.Forms.Padding(12, 25, 12, 0);
            this.ewPanelTituloInfo._Panel.Size = new System.Drawing.Size(576, 286);
            this.ewPanelTituloInfo._Panel.TabIndex = 1;
            this.ewPanelTituloInfo._Titulo = "Información";
            this.ewPanelTituloInfo.AllowDrop = true;
            this.ewPanelTituloInfo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInfo.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInfo.Name = "ewPanelTituloInfo";
            this.ewPanelTituloInfo.Size = new System.Drawing.Size(576, 286);
            this.ewPanelTituloInfo.TabIndex = 3;
            // 
            // ewtextboxInformacion
            // 
            this.ewtextboxInformacion._CanChangeStyle = false;
            this.ewtextboxInformacion._DescripcionError = "";
            this.ewtextboxInformacion._DescripcionOpcional = null;
            this.ewtextboxInformacion._EditMode = false;
            this.ewtextboxInformacion._ErrorValidation = false;
            this.ewtextboxInformacion._EsOpcionalConfigUser = false;
            this.ewtextboxInformacion._NoMostrarTecladoTactil = false;
            this.ewtextboxInformacion._PasswordChar = '\0';
            this.ewtextboxInformacion._PermitirConfigUser = true;
            this.ewtextboxInformacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxInformacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxInformacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxInformacion._SoloNumeros = false;
            this.ewtextboxInformacion._Tactil_Teclat_Numeric = false;
            this.ewtextboxInformacion._Tooltip = "";
            this.ewtextboxInformacion._UsuarioPermiteConfigUser = false;
            this.ewtextboxInformacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxInformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxInformacion.Location = new System.Drawing.Point(12, 25);
            this.ewtextboxInformacion.Multiline = true;
            this.ewtextboxInformacion.Name = "ewtextboxInformacion";
            this.ewtextboxInformacion.ReadOnly = true;
            this.ewtextboxInformacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxInformacion.Size = new System.Drawing.Size(552, 261);
            this.ewtextboxInformacion.TabIndex = 0;
            // 
            // ewcheckboxAsientosExportados
            // 
            this.ewcheckboxAsientosExportados._DescripcionError = "";
            this.ewcheckboxAsientosExportados._DescripcionOpcional = null;
            this.ewcheckboxAsientosExportados._EditMode = false;
            this.ewcheckboxAsientosExportados._EsOpcionalConfigUser = false;
            this.ewcheckboxAsientosExportados._GuardarEnSettings = false;
            this.ewcheckboxAsientosExportados._OpcionConfiguracion = "";
            this.ewcheckboxAsientosExportados._PermitirConfigUser = true;
            this.ewcheckboxAsientosExportados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAsientosExportados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAsientosExportados._UsuarioPermiteConfigUser = false;
            this.ewcheckboxAsientosExportados.AutoSize = true;
            this.ewcheckboxAsientosExportados.Checked = true;
            this.ewcheckboxAsientosExportados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxAsientosExportados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxAsientosExportados.Location = new System.Drawing.Point(24, 409);
            this.ewcheckboxAsientosExportados.Name = "ewcheckboxAsientosExportados";
            this.ewcheckboxAsientosExportados.Size = new System.Drawing.Size(202, 21);
            this.ewcheckboxAsientosExportados.TabIndex = 5;
            this.ewcheckboxAsientosExportados.Text = "Bloquear asientos exportados";
            this.ewcheckboxAsientosExportados.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAdap_AsiC
            // 
            this.ewcheckboxAdap_AsiC._DescripcionError = "";
            this.ewcheckboxAdap_AsiC._DescripcionOpcional = null;
            this.ewcheckboxAdap_AsiC._EditMode = false;
            this.ewcheckboxAdap_AsiC._EsOpcionalConfigUser = false;
            this.ewcheckboxAdap_AsiC._GuardarEnSettings = false;
            this.ewcheckboxAdap_AsiC._OpcionConfiguracion = "";
            this.ewcheckboxAdap_AsiC._PermitirConfigUser = true;
            this.ewcheckboxAdap_AsiC._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAdap_AsiC._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAdap_AsiC._UsuarioPermiteConfigUser = false;
            this.ewcheckboxAdap_AsiC.AutoSize = true;
            this.ewcheckboxAdap_AsiC.Checked = true;
            this.ewcheckboxAdap_AsiC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxAdap_AsiC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxAdap_AsiC.Location = new System.Drawing.Point(24, 434);
            this.ewcheckboxAdap_AsiC.Name = "ewcheckboxAdap_AsiC";
            this.ewcheckboxAdap_AsiC.Size = new System.Drawing.Size(430, 21);
            this.ewcheckboxAdap_AsiC.TabIndex = 6;
            this.ewcheckboxAdap_AsiC.Text = "Adaptar asientos en el fichero para que sea importable en ContaPlus";
            this.ewcheckboxAdap_AsiC.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(576, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(10, 375);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(576, 28);
            this.ewPanelTitulo1.TabIndex = 5;
            // 
            // frmISVExportacion
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(594, 515);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewcheckboxAdap_AsiC);
            this.Controls.Add(this.ewcheckboxAsientosExportados);
            this.Controls.Add(this.ewPanelTituloRutaExportacion);
            this.Controls.Add(this.ewPanelTituloInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmISVExportacion";
            this.Text = "Exportación de asientos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloInfo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloRutaExportacion, 0);
            this.Controls.SetChildIndex(this.ewcheckboxAsientosExportados, 0);
            this.Controls.SetChildIndex(this.ewcheckboxAdap_AsiC, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloRutaExportacion._Panel.ResumeLayout(false);
            this.ewPanelTituloRutaExportacion._Panel.PerformLayout();
            this.ewPanelTituloRutaExportacion.ResumeLayout(false);
            this.ewPanelTituloInfo._Panel.ResumeLayout(false);
            this.ewPanelTituloInfo._Panel.PerformLayout();
            this.ewPanelTituloInfo.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInfo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRutaExportacion;
        private brinoria.objetos.ewbutton buttonFolder;
        private brinoria.objetos.ewtextbox ewtbFileToSave;
        private brinoria.objetos.ewtextbox ewtextboxInformacion;
        private brinoria.objetos.ewcheckbox ewcheckboxAsientosExportados;
        private brinoria.objetos.ewcheckbox ewcheckboxAdap_AsiC;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
    }
}

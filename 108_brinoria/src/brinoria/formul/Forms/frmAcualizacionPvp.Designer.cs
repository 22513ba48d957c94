namespace brinoria.formul.Forms
{
    partial class frmAcualizacionPvp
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcualizacionPvp));
            this.ewPanelTituloOpcActu = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewrdbActuPvp = new brinoria.objetos.ewradiobutton();
            this.ewrdbActuPvpFecha = new brinoria.objetos.ewradiobutton();
            this.ewrdbGuardarPrecNotifFecha = new brinoria.objetos.ewradiobutton();
            this.ewdtActuPvpFecha = new brinoria.objetos.ewdatetime();
            this.ewdtGuardarPrecNotifFecha = new brinoria.objetos.ewdatetime();
            this.ewchActuPvpTariRela = new brinoria.objetos.ewcheckbox();
            this.ewchActuPvpTariRelaFecha = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloTarifa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifaComboCodigoNombre();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloOpcActu.SuspendLayout();
            this.ewPanelTituloTarifa.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(526, 310);
            this.btDocCancelar1.TabIndex = 8;
            this.btDocCancelar1.Text = " &Cancelar";
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(520, 298);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(402, 310);
            this.btDocAceptar1.TabIndex = 7;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloOpcActu
            // 
            this.ewPanelTituloOpcActu._Panel.AllowDrop = true;
            this.ewPanelTituloOpcActu._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcActu._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloOpcActu._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcActu._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpcActu._Panel.Name = "_Panel";
            this.ewPanelTituloOpcActu._Panel.Size = new System.Drawing.Size(641, 27);
            this.ewPanelTituloOpcActu._Panel.TabIndex = 1;
            this.ewPanelTituloOpcActu._Titulo = "Opciones de actualización de precios";
            this.ewPanelTituloOpcActu.AllowDrop = true;
            this.ewPanelTituloOpcActu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOpcActu.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcActu.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcActu.Location = new System.Drawing.Point(7, 78);
            this.ewPanelTituloOpcActu.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcActu.Name = "ewPanelTituloOpcActu";
            this.ewPanelTituloOpcActu.Size = new System.Drawing.Size(641, 27);
            this.ewPanelTituloOpcActu.TabIndex = 3;
            // 
            // ewrdbActuPvp
            // 
            this.ewrdbActuPvp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbActuPvp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbActuPvp.AutoSize = true;
            this.ewrdbActuPvp.Checked = true;
            this.ewrdbActuPvp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbActuPvp.Location = new System.Drawing.Point(41, 118);
            this.ewrdbActuPvp.Name = "ewrdbActuPvp";
            this.ewrdbActuPvp.Size = new System.Drawing.Size(129, 21);
            this.ewrdbActuPvp.TabIndex = 0;
            this.ewrdbActuPvp.TabStop = true;
            this.ewrdbActuPvp.Text = "Actualizar precios";
            this.ewrdbActuPvp.UseVisualStyleBackColor = true;
            // 
            // ewrdbActuPvpFecha
            // 
            this.ewrdbActuPvpFecha._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbActuPvpFecha._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbActuPvpFecha.AutoSize = true;
            this.ewrdbActuPvpFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbActuPvpFecha.Location = new System.Drawing.Point(41, 190);
            this.ewrdbActuPvpFecha.Name = "ewrdbActuPvpFecha";
            this.ewrdbActuPvpFecha.Size = new System.Drawing.Size(269, 21);
            this.ewrdbActuPvpFecha.TabIndex = 2;
            this.ewrdbActuPvpFecha.Text = "Actualizar precios automáticamente el día";
            this.ewrdbActuPvpFecha.UseVisualStyleBackColor = true;
            // 
            // ewrdbGuardarPrecNotifFecha
            // 
            this.ewrdbGuardarPrecNotifFecha._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbGuardarPrecNotifFecha._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbGuardarPrecNotifFecha.AutoSize = true;
            this.ewrdbGuardarPrecNotifFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbGuardarPrecNotifFecha.Location = new System.Drawing.Point(41, 262);
            this.ewrdbGuardarPrecNotifFecha.Name = "ewrdbGuardarPrecNotifFecha";
            this.ewrdbGuardarPrecNotifFecha.Size = new System.Drawing.Size(394, 21);
            this.ewrdbGuardarPrecNotifFecha.TabIndex = 5;
            this.ewrdbGuardarPrecNotifFecha.Text = "Guardar precios modificados y generar notificación para el día";
            // 
            // ewdtActuPvpFecha
            // 
            this.ewdtActuPvpFecha._ErrorValidation = false;
            this.ewdtActuPvpFecha.CustomFormat = "dd/MM/yyyy";
            this.ewdtActuPvpFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdtActuPvpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdtActuPvpFecha.Location = new System.Drawing.Point(322, 189);
            this.ewdtActuPvpFecha.Name = "ewdtActuPvpFecha";
            this.ewdtActuPvpFecha.Size = new System.Drawing.Size(107, 24);
            this.ewdtActuPvpFecha.TabIndex = 3;
            // 
            // ewdtGuardarPrecNotifFecha
            // 
            this.ewdtGuardarPrecNotifFecha._ErrorValidation = false;
            this.ewdtGuardarPrecNotifFecha.CustomFormat = "dd/MM/yyyy";
            this.ewdtGuardarPrecNotifFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdtGuardarPrecNotifFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdtGuardarPrecNotifFecha.Location = new System.Drawing.Point(447, 261);
            this.ewdtGuardarPrecNotifFecha.Name = "ewdtGuardarPrecNotifFecha";
            this.ewdtGuardarPrecNotifFecha.Size = new System.Drawing.Size(107, 24);
            this.ewdtGuardarPrecNotifFecha.TabIndex = 6;
            // 
            // ewchActuPvpTariRela
            // 
            this.ewchActuPvpTariRela._GuardarEnSettings = false;
            this.ewchActuPvpTariRela._OpcionConfiguracion = "";
            this.ewchActuPvpTariRela._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchActuPvpTariRela._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchActuPvpTariRela.AutoSize = true;
            this.ewchActuPvpTariRela.Checked = true;
            this.ewchActuPvpTariRela.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchActuPvpTariRela.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchActuPvpTariRela.Location = new System.Drawing.Point(78, 147);
            this.ewchActuPvpTariRela.Name = "ewchActuPvpTariRela";
            this.ewchActuPvpTariRela.Size = new System.Drawing.Size(267, 21);
            this.ewchActuPvpTariRela.TabIndex = 1;
            this.ewchActuPvpTariRela.Text = "Actualizar precios de tarifas relacionadas";
            this.ewchActuPvpTariRela.UseVisualStyleBackColor = true;
            // 
            // ewchActuPvpTariRelaFecha
            // 
            this.ewchActuPvpTariRelaFecha._GuardarEnSettings = false;
            this.ewchActuPvpTariRelaFecha._OpcionConfiguracion = "";
            this.ewchActuPvpTariRelaFecha._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchActuPvpTariRelaFecha._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchActuPvpTariRelaFecha.AutoSize = true;
            this.ewchActuPvpTariRelaFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchActuPvpTariRelaFecha.Location = new System.Drawing.Point(78, 218);
            this.ewchActuPvpTariRelaFecha.Name = "ewchActuPvpTariRelaFecha";
            this.ewchActuPvpTariRelaFecha.Size = new System.Drawing.Size(267, 21);
            this.ewchActuPvpTariRelaFecha.TabIndex = 4;
            this.ewchActuPvpTariRelaFecha.Text = "Actualizar precios de tarifas relacionadas";
            this.ewchActuPvpTariRelaFecha.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloTarifa
            // 
            this.ewPanelTituloTarifa._Panel.AllowDrop = true;
            this.ewPanelTituloTarifa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTarifa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloTarifa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTarifa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTarifa._Panel.Name = "_Panel";
            this.ewPanelTituloTarifa._Panel.Size = new System.Drawing.Size(641, 27);
            this.ewPanelTituloTarifa._Panel.TabIndex = 1;
            this.ewPanelTituloTarifa._Titulo = "Tarifa a actualizar";
            this.ewPanelTituloTarifa.AllowDrop = true;
            this.ewPanelTituloTarifa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTarifa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTarifa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTarifa.Location = new System.Drawing.Point(7, 7);
            this.ewPanelTituloTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTarifa.Name = "ewPanelTituloTarifa";
            this.ewPanelTituloTarifa.Size = new System.Drawing.Size(641, 27);
            this.ewPanelTituloTarifa.TabIndex = 9;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 524;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Clave = "codigo";
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mostrar_Mante = false;
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(42, 41);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(524, 25);
            this.txtTarifa.TabIndex = 10;
            // 
            // frmAcualizacionPvp
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(651, 359);
            this.Controls.Add(this.txtTarifa);
            this.Controls.Add(this.ewPanelTituloTarifa);
            this.Controls.Add(this.ewPanelTituloOpcActu);
            this.Controls.Add(this.ewrdbActuPvp);
            this.Controls.Add(this.ewchActuPvpTariRela);
            this.Controls.Add(this.ewrdbActuPvpFecha);
            this.Controls.Add(this.ewdtActuPvpFecha);
            this.Controls.Add(this.ewchActuPvpTariRelaFecha);
            this.Controls.Add(this.ewrdbGuardarPrecNotifFecha);
            this.Controls.Add(this.ewdtGuardarPrecNotifFecha);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmAcualizacionPvp";
            this.ShowInTaskbar = false;
            this.Text = "Actualización de precios";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewdtGuardarPrecNotifFecha, 0);
            this.Controls.SetChildIndex(this.ewrdbGuardarPrecNotifFecha, 0);
            this.Controls.SetChildIndex(this.ewchActuPvpTariRelaFecha, 0);
            this.Controls.SetChildIndex(this.ewdtActuPvpFecha, 0);
            this.Controls.SetChildIndex(this.ewrdbActuPvpFecha, 0);
            this.Controls.SetChildIndex(this.ewchActuPvpTariRela, 0);
            this.Controls.SetChildIndex(this.ewrdbActuPvp, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpcActu, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloTarifa, 0);
            this.Controls.SetChildIndex(this.txtTarifa, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloOpcActu.ResumeLayout(false);
            this.ewPanelTituloTarifa.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpcActu;
        private brinoria.objetos.ewradiobutton ewrdbActuPvp;
        private brinoria.objetos.ewradiobutton ewrdbActuPvpFecha;
        private brinoria.objetos.ewradiobutton ewrdbGuardarPrecNotifFecha;
        private brinoria.objetos.ewdatetime ewdtActuPvpFecha;
        private brinoria.objetos.ewdatetime ewdtGuardarPrecNotifFecha;
        private brinoria.objetos.ewcheckbox ewchActuPvpTariRela;
        private brinoria.objetos.ewcheckbox ewchActuPvpTariRelaFecha;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTarifa;
        private brinoria.txtbox.UserControls.txtTarifaComboCodigoNombre txtTarifa;
    }
}

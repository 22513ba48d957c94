namespace gardenix.imexasi.Visual.UserControls
{
    partial class AsistenteImportacionFicheros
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
            this.chkCuentas = new brinoria.objetos.ewcheckbox();
            this.chkAsientos = new brinoria.objetos.ewcheckbox();
            this.chkObservaciones = new brinoria.objetos.ewcheckbox();
            this.lblCuentas = new brinoria.objetos.ewlabel();
            this.lblAsientos = new brinoria.objetos.ewlabel();
            this.lblObservaciones = new brinoria.objetos.ewlabel();
            this.ewPanelTituloFicheros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtSelFicheroCuentas = new brinoria.txtbox.UserControls.txtSelFichero();
            this.txtSelFicheroObservaciones = new brinoria.txtbox.UserControls.txtSelFichero();
            this.txtSelFicheroAsientos = new brinoria.txtbox.UserControls.txtSelFichero();
            this.imgCuentasOk = new brinoria.objetos.ewImagen();
            this.imgCuentasError = new brinoria.objetos.ewImagen();
            this.imgAsientosOk = new brinoria.objetos.ewImagen();
            this.imgAsientosError = new brinoria.objetos.ewImagen();
            this.imgObservaOk = new brinoria.objetos.ewImagen();
            this.imgObservaError = new brinoria.objetos.ewImagen();
            this.txtDetalle = new brinoria.objetos.ewtextbox();
            this.lblTituloDetalle = new brinoria.objetos.ewlabel();
            this.cmdBorrar = new brinoria.objetos.ewbutton();
            this.ewPanelTituloFicheros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCuentasOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCuentasError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAsientosOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAsientosError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgObservaOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgObservaError)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCuentas
            // 
            this.chkCuentas._GuardarEnSettings = false;
            this.chkCuentas._OpcionConfiguracion = "";
            this.chkCuentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCuentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCuentas.AutoSize = true;
            this.chkCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkCuentas.Location = new System.Drawing.Point(19, 59);
            this.chkCuentas.Name = "chkCuentas";
            this.chkCuentas.Size = new System.Drawing.Size(73, 21);
            this.chkCuentas.TabIndex = 0;
            this.chkCuentas.Text = "Cuentas";
            this.chkCuentas.UseVisualStyleBackColor = true;
            // 
            // chkAsientos
            // 
            this.chkAsientos._GuardarEnSettings = false;
            this.chkAsientos._OpcionConfiguracion = "";
            this.chkAsientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkAsientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkAsientos.AutoSize = true;
            this.chkAsientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkAsientos.Location = new System.Drawing.Point(19, 126);
            this.chkAsientos.Name = "chkAsientos";
            this.chkAsientos.Size = new System.Drawing.Size(76, 21);
            this.chkAsientos.TabIndex = 1;
            this.chkAsientos.Text = "Asientos";
            this.chkAsientos.UseVisualStyleBackColor = true;
            // 
            // chkObservaciones
            // 
            this.chkObservaciones._GuardarEnSettings = false;
            this.chkObservaciones._OpcionConfiguracion = "";
            this.chkObservaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkObservaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkObservaciones.AutoSize = true;
            this.chkObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkObservaciones.Location = new System.Drawing.Point(19, 192);
            this.chkObservaciones.Name = "chkObservaciones";
            this.chkObservaciones.Size = new System.Drawing.Size(113, 21);
            this.chkObservaciones.TabIndex = 10;
            this.chkObservaciones.Text = "Observaciones";
            this.chkObservaciones.UseVisualStyleBackColor = true;
            // 
            // lblCuentas
            // 
            this.lblCuentas.AutoSize = true;
            this.lblCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentas.Location = new System.Drawing.Point(169, 89);
            this.lblCuentas.Name = "lblCuentas";
            this.lblCuentas.Size = new System.Drawing.Size(406, 17);
            this.lblCuentas.TabIndex = 12;
            this.lblCuentas.Text = "Tipo de estructura:  Subcuentas Contaplus o Estructura desconocida";
            this.lblCuentas.Visible = false;
            // 
            // lblAsientos
            // 
            this.lblAsientos.AutoSize = true;
            this.lblAsientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAsientos.Location = new System.Drawing.Point(169, 156);
            this.lblAsientos.Name = "lblAsientos";
            this.lblAsientos.Size = new System.Drawing.Size(490, 17);
            this.lblAsientos.TabIndex = 13;
            this.lblAsientos.Text = "Tipo de estructura:  Diario Contaplus o Asientos Zallavia o Estructura desconocida";
            this.lblAsientos.Visible = false;
            // 
            // lblObservaciones
            // 
            this.lblObservaciones.AutoSize = true;
            this.lblObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblObservaciones.Location = new System.Drawing.Point(169, 222);
            this.lblObservaciones.Name = "lblObservaciones";
            this.lblObservaciones.Size = new System.Drawing.Size(485, 17);
            this.lblObservaciones.TabIndex = 14;
            this.lblObservaciones.Text = "Tipo de estructura:  Comentarios de asientos Contaplus o Estructura desconocida";
            this.lblObservaciones.Visible = false;
            // 
            // ewPanelTituloFicheros
            // 
            // 
            // ewPanelTituloFicheros._Panel
            // 
            this.ewPanelTituloFicheros._Panel.AllowDrop = true;
            this.ewPanelTituloFicheros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFicheros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFicheros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFicheros._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFicheros._Panel.Name = "_Panel";
            this.ewPanelTituloFicheros._Panel.Size = new System.Drawing.Size(554, 28);
            this.ewPanelTituloFicheros._Panel.TabIndex = 1;
            this.ewPanelTituloFicheros._Titulo = "Selección de ficheros para la importación";
            this.ewPanelTituloFicheros.AllowDrop = true;
            this.ewPanelTituloFicheros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFicheros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFicheros.Location = new System.Drawing.Point(10, 15);
            this.ewPanelTituloFicheros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFicheros.Name = "ewPanelTituloFicheros";
            this.ewPanelTituloFicheros.Size = new System.Drawing.Size(554, 28);
            this.ewPanelTituloFicheros.TabIndex = 15;
            // 
            // txtSelFicheroCuentas
            // 
            this.txtSelFicheroCuentas._EsconderBotonBorrar = false;
            this.txtSelFicheroCuentas._Tipo_Archivos = default(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos);
            this.txtSelFicheroCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelFicheroCuentas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelFicheroCuentas.Location = new System.Drawing.Point(145, 56);
            this.txtSelFicheroCuentas.Name = "txtSelFicheroCuentas";
            this.txtSelFicheroCuentas.Size = new System.Drawing.Size(487, 27);
            this.txtSelFicheroCuentas.TabIndex = 0;
            // 
            // txtSelFicheroObservaciones
            // 
            this.txtSelFicheroObservaciones._EsconderBotonBorrar = false;
            this.txtSelFicheroObservaciones._Tipo_Archivos = default(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos);
            this.txtSelFicheroObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelFicheroObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtSelFicheroObservaciones.Location = new System.Drawing.Point(145, 189);
            this.txtSelFicheroObservaciones.Name = "txtSelFicheroObservaciones";
            this.txtSelFicheroObservaciones.Size = new System.Drawing.Size(487, 27);
            this.txtSelFicheroObservaciones.TabIndex = 2;
            // 
            // txtSelFicheroAsientos
            // 
            this.txtSelFicheroAsientos._EsconderBotonBorrar = false;
            this.txtSelFicheroAsientos._Tipo_Archivos = default(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos);
            this.txtSelFicheroAsientos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelFicheroAsientos.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtSelFicheroAsientos.Location = new System.Drawing.Point(145, 123);
            this.txtSelFicheroAsientos.Name = "txtSelFicheroAsientos";
            this.txtSelFicheroAsientos.Size = new System.Drawing.Size(487, 27);
            this.txtSelFicheroAsientos.TabIndex = 1;
            // 
            // imgCuentasOk
            // 
            this.imgCuentasOk.Location = new System.Drawing.Point(148, 89);
            this.imgCuentasOk.Name = "imgCuentasOk";
            this.imgCuentasOk.Size = new System.Drawing.Size(20, 22);
            this.imgCuentasOk.TabIndex = 16;
            this.imgCuentasOk.TabStop = false;
            // 
            // imgCuentasError
            // 
            this.imgCuentasError.Location = new System.Drawing.Point(148, 89);
            this.imgCuentasError.Name = "imgCuentasError";
            this.imgCuentasError.Size = new System.Drawing.Size(20, 22);
            this.imgCuentasError.TabIndex = 17;
            this.imgCuentasError.TabStop = false;
            // 
            // imgAsientosOk
            // 
            this.imgAsientosOk.Location = new System.Drawing.Point(148, 156);
            this.imgAsientosOk.Name = "imgAsientosOk";
            this.imgAsientosOk.Size = new System.Drawing.Size(20, 22);
            this.imgAsientosOk.TabIndex = 19;
            this.imgAsientosOk.TabStop = false;
            // 
            // imgAsientosError
            // 
            this.imgAsientosError.Location = new System.Drawing.Point(148, 156);
            this.imgAsientosError.Name = "imgAsientosError";
            this.imgAsientosError.Size = new System.Drawing.Size(20, 22);
            this.imgAsientosError.TabIndex = 18;
            this.imgAsientosError.TabStop = false;
            // 
            // imgObservaOk
            // 
            this.imgObservaOk.Location = new System.Drawing.Point(148, 222);
            this.imgObservaOk.Name = "imgObservaOk";
            this.imgObservaOk.Size = new System.Drawing.Size(20, 22);
            this.imgObservaOk.TabIndex = 21;
            this.imgObservaOk.TabStop = false;
            // 
            // imgObservaError
            // 
            this.imgObservaError.Location = new System.Drawing.Point(148, 222);
            this.imgObservaError.Name = "imgObservaError";
            this.imgObservaError.Size = new System.Drawing.Size(20, 22);
            this.imgObservaError.TabIndex = 20;
            this.imgObservaError.TabStop = false;
            // 
            // txtDetalle
            // 
            this.txtDetalle._CanChangeStyle = false;
            this.txtDetalle._ErrorValidation = false;
            this.txtDetalle._NoMostrarTecladoTactil = false;
            this.txtDetalle._PasswordChar = '\0';
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDetalle._SoloNumeros = false;
            this.txtDetalle._Tactil_Teclat_Numeric = false;
            this.txtDetalle._Tooltip = "";
            this.txtDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetalle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDetalle.Location = new System.Drawing.Point(19, 282);
            this.txtDetalle.Multiline = true;
            this.txtDetalle.Name = "txtDetalle";
            this.txtDetalle.ReadOnly = true;
            this.txtDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetalle.Size = new System.Drawing.Size(613, 180);
            this.txtDetalle.TabIndex = 23;
            // 
            // lblTituloDetalle
            // 
            this.lblTituloDetalle.AutoSize = true;
            this.lblTituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloDetalle.Location = new System.Drawing.Point(15, 260);
            this.lblTituloDetalle.Name = "lblTituloDetalle";
            this.lblTituloDetalle.Size = new System.Drawing.Size(158, 17);
            this.lblTituloDetalle.TabIndex = 22;
            this.lblTituloDetalle.Text = "Incidencias de estructuras";
            // 
            // cmdBorrar
            // 
            this.cmdBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.cmdBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.cmdBorrar._Tooltip = "";
            this.cmdBorrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmdBorrar.Location = new System.Drawing.Point(607, 255);
            this.cmdBorrar.Name = "cmdBorrar";
            this.cmdBorrar.Size = new System.Drawing.Size(26, 25);
            this.cmdBorrar.TabIndex = 25;
            this.cmdBorrar.UseVisualStyleBackColor = true;
            this.cmdBorrar.Click += new System.EventHandler(this.cmdBorrar_Click);
            // 
            // AsistenteImportacionFicheros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdBorrar);
            this.Controls.Add(this.txtDetalle);
            this.Controls.Add(this.lblTituloDetalle);
            this.Controls.Add(this.imgObservaOk);
            this.Controls.Add(this.imgObservaError);
            this.Controls.Add(this.imgAsientosOk);
            this.Controls.Add(this.imgAsientosError);
            this.Controls.Add(this.imgCuentasError);
            this.Controls.Add(this.imgCuentasOk);
            this.Controls.Add(this.txtSelFicheroCuentas);
            this.Controls.Add(this.lblCuentas);
            this.Controls.Add(this.ewPanelTituloFicheros);
            this.Controls.Add(this.txtSelFicheroObservaciones);
            this.Controls.Add(this.chkObservaciones);
            this.Controls.Add(this.txtSelFicheroAsientos);
            this.Controls.Add(this.chkAsientos);
            this.Controls.Add(this.chkCuentas);
            this.Controls.Add(this.lblAsientos);
            this.Controls.Add(this.lblObservaciones);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteImportacionFicheros";
            this.Size = new System.Drawing.Size(650, 484);
            this.ewPanelTituloFicheros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgCuentasOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCuentasError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAsientosOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAsientosError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgObservaOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgObservaError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewcheckbox chkCuentas;
        private brinoria.objetos.ewcheckbox chkAsientos;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroCuentas;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroAsientos;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroObservaciones;
        private brinoria.objetos.ewcheckbox chkObservaciones;
        private brinoria.objetos.ewlabel lblCuentas;
        private brinoria.objetos.ewlabel lblAsientos;
        private brinoria.objetos.ewlabel lblObservaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFicheros;
        private brinoria.objetos.ewImagen imgCuentasOk;
        private brinoria.objetos.ewImagen imgCuentasError;
        private brinoria.objetos.ewImagen imgAsientosOk;
        private brinoria.objetos.ewImagen imgAsientosError;
        private brinoria.objetos.ewImagen imgObservaOk;
        private brinoria.objetos.ewImagen imgObservaError;
        private brinoria.objetos.ewtextbox txtDetalle;
        private brinoria.objetos.ewlabel lblTituloDetalle;
        private brinoria.objetos.ewbutton cmdBorrar;
    }
}

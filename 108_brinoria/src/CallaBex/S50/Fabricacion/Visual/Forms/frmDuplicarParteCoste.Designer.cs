namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    partial class frmDuplicarParteCoste
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewlabel lblInformacion;
        private brinoria.objetos.UserControls.ewPanelTitulo panelNumero;
        private brinoria.objetos.ewlabel lblNumero;
        private brinoria.objetos.UserControls.ewPanelTitulo panelOpciones;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewdate dtFecha;
        private brinoria.objetos.ewtextbox txtNumero;
        private brinoria.objetos.ewpicturebox pInformacion;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDuplicarParteCoste));
            this.lblInformacion = new brinoria.objetos.ewlabel();
            this.panelNumero = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.lblNumero = new brinoria.objetos.ewlabel();
            this.panelOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.pInformacion = new brinoria.objetos.ewpicturebox();
            this.dtFecha = new brinoria.objetos.ewdate();
            this.lblFecha = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelNumero._Panel.SuspendLayout();
            this.panelNumero.SuspendLayout();
            this.panelOpciones._Panel.SuspendLayout();
            this.panelOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pInformacion)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(392, 239);
            this.btDocCancelar1.TabIndex = 9;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(77, 239);
            this.btSalir1.Size = new System.Drawing.Size(109, 44);
            this.btSalir1.TabIndex = 0;
            this.btSalir1.TabStop = false;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(267, 239);
            this.btDocAceptar1.TabIndex = 8;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblInformacion
            // 
            this.lblInformacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInformacion.AutoSize = true;
            this.lblInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInformacion.Location = new System.Drawing.Point(13, 18);
            this.lblInformacion.Name = "lblInformacion";
            this.lblInformacion.Size = new System.Drawing.Size(474, 17);
            this.lblInformacion.TabIndex = 0;
            this.lblInformacion.Text = "Este proceso creará un nuevo documento a partir del documento seleccionado.";
            // 
            // panelNumero
            // 
            this.panelNumero._Panel.AllowDrop = true;
            this.panelNumero._Panel.Controls.Add(this.txtNumero);
            this.panelNumero._Panel.Controls.Add(this.lblNumero);
            this.panelNumero._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNumero._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelNumero._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelNumero._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelNumero._Panel.Name = "_Panel";
            this.panelNumero._Panel.Size = new System.Drawing.Size(502, 82);
            this.panelNumero._Panel.TabIndex = 1;
            this.panelNumero._Titulo = "Número para el nuevo parte de coste";
            this.panelNumero.AllowDrop = true;
            this.panelNumero.BackColor = System.Drawing.SystemColors.Control;
            this.panelNumero.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelNumero.Location = new System.Drawing.Point(13, 53);
            this.panelNumero.Margin = new System.Windows.Forms.Padding(0);
            this.panelNumero.Name = "panelNumero";
            this.panelNumero.Size = new System.Drawing.Size(502, 82);
            this.panelNumero.TabIndex = 0;
            this.panelNumero.Load += new System.EventHandler(this.ewPanelNumero_Load);
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(97, 42);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 24);
            this.txtNumero.TabIndex = 3;
            // 
            // lblNumero
            // 
            this.lblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumero.AutoSize = true;
            this.lblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumero.Location = new System.Drawing.Point(15, 44);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(59, 17);
            this.lblNumero.TabIndex = 2;
            this.lblNumero.Text = "Número:";
            // 
            // panelOpciones
            // 
            this.panelOpciones._Panel.AllowDrop = true;
            this.panelOpciones._Panel.Controls.Add(this.pInformacion);
            this.panelOpciones._Panel.Controls.Add(this.dtFecha);
            this.panelOpciones._Panel.Controls.Add(this.lblFecha);
            this.panelOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelOpciones._Panel.Name = "_Panel";
            this.panelOpciones._Panel.Size = new System.Drawing.Size(502, 88);
            this.panelOpciones._Panel.TabIndex = 5;
            this.panelOpciones._Titulo = "Opciones";
            this.panelOpciones.AllowDrop = true;
            this.panelOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.panelOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOpciones.Location = new System.Drawing.Point(13, 137);
            this.panelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.panelOpciones.Name = "panelOpciones";
            this.panelOpciones.Size = new System.Drawing.Size(502, 88);
            this.panelOpciones.TabIndex = 4;
            // 
            // pInformacion
            // 
            this.pInformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.pInformacion.Location = new System.Drawing.Point(72, 49);
            this.pInformacion.Name = "pInformacion";
            this.pInformacion.Size = new System.Drawing.Size(16, 16);
            this.pInformacion.TabIndex = 5;
            this.pInformacion.TabStop = false;
            // 
            // dtFecha
            // 
            this.dtFecha._ErrorValidation = false;
            this.dtFecha._FechaFinIntervalo = new System.DateTime(0L);
            this.dtFecha._FechaIniIntervalo = new System.DateTime(0L);
            this.dtFecha._Intervalo_Ejercicio = false;
            this.dtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFecha.Location = new System.Drawing.Point(97, 45);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Size = new System.Drawing.Size(113, 24);
            this.dtFecha.TabIndex = 7;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(15, 47);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(44, 17);
            this.lblFecha.TabIndex = 6;
            this.lblFecha.Text = "Fecha:";
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmDuplicarParteCoste
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 295);
            this.Controls.Add(this.panelOpciones);
            this.Controls.Add(this.panelNumero);
            this.Controls.Add(this.lblInformacion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmDuplicarParteCoste";
            this.Text = "Duplicar parte de coste";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDuplicarParteCoste_FormClosing);
            this.Shown += new System.EventHandler(this.frmDuplicarParteCoste_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblInformacion, 0);
            this.Controls.SetChildIndex(this.panelNumero, 0);
            this.Controls.SetChildIndex(this.panelOpciones, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelNumero._Panel.ResumeLayout(false);
            this.panelNumero._Panel.PerformLayout();
            this.panelNumero.ResumeLayout(false);
            this.panelOpciones._Panel.ResumeLayout(false);
            this.panelOpciones._Panel.PerformLayout();
            this.panelOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pInformacion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
